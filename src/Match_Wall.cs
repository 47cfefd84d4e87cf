/*
 * Two Revit commands over a Hi_MmWallInfo built from the command data. The matching command
 * proceeds only when Hi_PiParameter.bFileExist returns true. The result command opens
 * Hi_DlgMatchResult directly. Both windows are shown modelessly, so PlugIn returns while they are
 * open.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using System.Windows.Forms;
using Autodesk.Revit.Attributes;

//文档结构命名空间
using RevitTool;
using RevitTool.Element;
using RevitTool.Geo;

using Hi.GeR.CrtTable;

namespace RevitModel
{
    //墙钢筋配筋
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtWallMatch : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_PiParameter pinfo = new Hi_PiParameter(tAppParameter);
            // When the check fails the command stops with no message of its own and no wall object
            // is built.
            if (!pinfo.bFileExist())
            {
                return;
            }

            Hi_MmWallInfo wall = new Hi_MmWallInfo(tAppParameter);
            Hi_DlgMatchModel dlg = new Hi_DlgMatchModel(wall);
            // The same Hi_DlgMatchModel class serves beams, columns, slabs, walls and wall holes,
            // told apart only by the info object passed in.
            dlg.Show();
        }
    }
    //钢筋配筋结果查看
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtWallMatchRst : Hi_ExtApplication
    {
        /// <summary>
        /// No bFileExist check here, so the results window opens even when the matching command
        /// would stop.
        /// </summary>
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_MmWallInfo wall = new Hi_MmWallInfo(tAppParameter);

            Hi_DlgMatchResult dlg = new Hi_DlgMatchResult(wall);
            dlg.Show();
        }
    }
}
