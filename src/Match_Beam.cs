/*
 * Two Revit commands over a Hi_MmBeamInfo built from the command data, one opening
 * Hi_DlgMatchModel and the other Hi_DlgMatchResult, both modelessly. Only the first requires
 * Hi_PiParameter.bFileExist to return true.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using System.Windows.Forms;
using Autodesk.Revit.Attributes;

using RevitTool;

namespace RevitModel
{
    //梁钢筋配筋
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtBeamMatch : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_PiParameter pinfo = new Hi_PiParameter(tAppParameter);
            // On failure the command returns without a message of its own, so any notice to the
            // user comes from bFileExist.
            if (!pinfo.bFileExist())
            {
                return;
            }

            Hi_MmBeamInfo beam = new Hi_MmBeamInfo(tAppParameter);
            Hi_DlgMatchModel dlg = new Hi_DlgMatchModel(beam);
            // Show is modeless: PlugIn returns at once and the window stays open after the command
            // has finished.
            dlg.Show();
        }
    }
    //梁钢筋配筋结果查看
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtBeamMatchRst : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_MmBeamInfo beam = new Hi_MmBeamInfo(tAppParameter);

            Hi_DlgMatchResult dlg = new Hi_DlgMatchResult(beam);
            dlg.Show();
        }
    }
}
