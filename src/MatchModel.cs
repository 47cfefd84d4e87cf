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
        /// <summary>
        /// Exporting the model requires a valid licence.
        /// </summary>
        public override bool IsCorrect()
        {
            return RevitTool.Hi_TSystem.IsLicense();
        }
        public override void PlugIn()
        {
            Hi_TCommandData cmd = new Hi_TCommandData(m_commandData);

            Hi_NewExtModel ne = new Hi_NewExtModel(cmd);

            Hi_DlgExtModel dlg = new Hi_DlgExtModel(ne);
            dlg.ShowDialog();
        }
    }

    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtCreateStair : Hi_ExtApplication
    {
        /// <summary>
        /// Licence check for the stair command; the command itself performs no work.
        /// </summary>
        public override bool IsCorrect()
        {
            return RevitTool.Hi_TSystem.IsLicense();
        }
        public override void PlugIn()
        {
        }
    }
}
