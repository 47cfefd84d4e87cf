/*
 * Revit command that builds the same two objects as Hi_ExtTransUpModel and opens
 * Hi_DlgParaTranUpModel over them modally, with no follow-up step after the dialog.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Autodesk.Revit.Attributes;
using RevitTool;

namespace RevitModel
{
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtTuModelPara : Hi_ExtApplication
    {
        
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_PvTransUpModel pi = new Hi_PvTransUpModel(tAppParameter);
            Hi_RvtTransUpModel model = new Hi_RvtTransUpModel(tAppParameter);
            // The argument order puts Hi_PvTransUpModel first, the reverse of
            // Hi_DlgLevTranUpModel.
            Hi_DlgParaTranUpModel dlg = new Hi_DlgParaTranUpModel(pi, model);
            dlg.ShowDialog();
        }
    }
}
