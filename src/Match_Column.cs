/*
 * Two Revit commands over a Hi_MmColumnInfo built from the command data. One opens
 * Hi_DlgMatchModel after Hi_PiParameter.bFileExist returns true; the other opens Hi_DlgMatchResult
 * with no such check. Both windows are modeless.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using System.Windows.Forms;
using Autodesk.Revit.Attributes;

using RevitTool;

namespace RevitModel
{
    //柱钢筋配筋
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtColumnMatch : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_PiParameter pinfo = new Hi_PiParameter(tAppParameter);
            // A false result ends the command silently here, before any column object or window is
            // created.
            if (!pinfo.bFileExist())
            {
                return;
            }

            Hi_MmColumnInfo column = new Hi_MmColumnInfo(tAppParameter);
            Hi_DlgMatchModel dlg = new Hi_DlgMatchModel(column);
            dlg.Show();
        }
    }
    //柱钢筋配筋结果查看
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtColumnMatchRst : Hi_ExtApplication
    {
        /// <summary>
        /// Unlike Hi_ExtColumnMatch, no bFileExist check runs before the results window opens.
        /// </summary>
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_MmColumnInfo column = new Hi_MmColumnInfo(tAppParameter);

            Hi_DlgMatchResult dlg = new Hi_DlgMatchResult(column);
            dlg.Show();
        }
    }
}
