/*
 * Two Revit commands that wrap the command data in Hi_TCommandData and open a dialog. The
 * base-point command opens its dialog modelessly. The project-information command first checks the
 * licence and that the model has been saved, then opens its dialog modally.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using Autodesk.Revit.Attributes;
using System.Windows.Forms;

using RevitTool;
using RevitTool.Element;
using RevitTool.Geo;

namespace RevitModel
{
    /// <summary>
    /// Manual mode means Revit opens no transaction for the command, so any change to the model
    /// must happen in a transaction the called code starts.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtBasePoint : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);

            Hi_BpOperation doc = new Hi_BpOperation(tAppParameter);

            Hi_DlgBasePoint dlg = new Hi_DlgBasePoint(doc);
            // Show is modeless, so PlugIn returns while the base-point window stays open.
            dlg.Show();
        }
    }

    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtProjectInfo : Hi_ExtApplication
    {
        public override bool IsCorrect()
        {
            return Hi_TSystem.IsLicense();
        }
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Document doc = tAppParameter.Doc;

            // Revit reports an empty PathName for a document that has never been saved, so the
            // command stops before Hi_PiParameter is built.
            if (doc.PathName == "")
            {
                MessageBox.Show("未找到模型保存路劲个，请先保存模型！");
                return;
            }

            Hi_PiParameter pinfo = new Hi_PiParameter(tAppParameter);

            Hi_DlgProjectInfo dlg = new Hi_DlgProjectInfo(pinfo);
            dlg.ShowDialog();
        }
    }
}
