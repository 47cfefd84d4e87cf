/*
 * Two Revit commands over a Hi_MmSlabInfo built from the command data. Both open a modeless
 * window: Hi_DlgMatchModel, guarded by Hi_PiParameter.bFileExist, or Hi_DlgMatchResult, unguarded.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using System.Windows.Forms;
using Autodesk.Revit.Attributes;

using RevitTool;

namespace RevitModel
{
    //板钢筋配筋
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtSlabMatch : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_PiParameter pinfo = new Hi_PiParameter(tAppParameter);
            // Hi_PiParameter is used only for this check and is not passed on to the slab object
            // or the dialog.
            if (!pinfo.bFileExist())
            {
                return;
            }

            Hi_MmSlabInfo slab = new Hi_MmSlabInfo(tAppParameter);
            Hi_DlgMatchModel dlg = new Hi_DlgMatchModel(slab);
            // Show returns immediately, so the window outlives this call to PlugIn.
            dlg.Show();
        }
    }
    //板钢筋配筋结果查看
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtSlabMatchRst : Hi_ExtApplication
    {
        /// <summary>
        /// The results command builds its own Hi_MmSlabInfo and does not check bFileExist first.
        /// </summary>
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_MmSlabInfo slab = new Hi_MmSlabInfo(tAppParameter);

            Hi_DlgMatchResult dlg = new Hi_DlgMatchResult(slab);
            dlg.Show();
        }
    }
}
