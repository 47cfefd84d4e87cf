/*
 * Two Revit commands over a Hi_MmWallHoleInfo built from the command data. One runs
 * Hi_DlgMatchModel once Hi_PiParameter.bFileExist returns true; the other runs Hi_DlgMatchResult
 * without that check. Both use Show, so neither blocks the command.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using System.Windows.Forms;
using Autodesk.Revit.Attributes;

using RevitTool;

namespace RevitModel
{
    //墙洞口钢筋配筋
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtWallHoleMatch : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_PiParameter pinfo = new Hi_PiParameter(tAppParameter);
            // A false result returns silently, so any notice to the user is left to bFileExist.
            if (!pinfo.bFileExist())
            {
                return;
            }

            Hi_MmWallHoleInfo hole = new Hi_MmWallHoleInfo(tAppParameter);
            Hi_DlgMatchModel dlg = new Hi_DlgMatchModel(hole);
            // Being modeless, the window stays open after PlugIn has returned.
            dlg.Show();
        }
    }
    //墙洞口钢筋配筋结果查看
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtWallHoleMatchRst : Hi_ExtApplication
    {
        /// <summary>
        /// This command skips the bFileExist check and opens the results window over a fresh
        /// Hi_MmWallHoleInfo.
        /// </summary>
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_MmWallHoleInfo hole = new Hi_MmWallHoleInfo(tAppParameter);

            Hi_DlgMatchResult dlg = new Hi_DlgMatchResult(hole);
            dlg.Show();
        }
    }
}
