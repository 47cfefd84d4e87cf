/*
 * Revit commands whose IsCorrect returns Hi_TSystem.IsLicense. The export command also requires a
 * saved model and then opens Hi_DlgExtModel modally over a Hi_NewExtModel built from the command
 * data.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using RevitTool;
using RevitTool.Element;
using RevitTool.Geo;

namespace RevitModel
{
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtExportModel : Hi_ExtApplication
    {
        public override bool IsCorrect()
        {
            return RevitTool.Hi_TSystem.IsLicense();
        }
        public override void PlugIn()
        {
            Hi_TCommandData cmd = new Hi_TCommandData(m_commandData);

            // An unsaved document has no path to name the export's files after.
            if (cmd.Doc.PathName == "")
            {
                MessageBox.Show("未找到模型保存路劲个，请先保存模型！");
                return;
            }

            // Hi_NewExtModel is built only after the path check has passed, so it can rely on
            // Doc.PathName being non-empty.
            Hi_NewExtModel ne = new Hi_NewExtModel(cmd);

            Hi_DlgExtModel dlg = new Hi_DlgExtModel(ne);
            dlg.ShowDialog();
        }
    }

    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtCreateStair : Hi_ExtApplication
    {
        public override bool IsCorrect()
        {
            return RevitTool.Hi_TSystem.IsLicense();
        }
        public override void PlugIn()
        {
        }
    }
}
