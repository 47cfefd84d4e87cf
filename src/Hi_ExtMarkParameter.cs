/*
 * Revit command that wraps the command data and opens Hi_DlgTdElemSize modally; PlugIn does no
 * work of its own beyond building the dialog.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

using RevitTool;

namespace RevitModel
{
    /// <summary>
    /// 截面标识
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtMarkParameter : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgTdElemSize tdElem = new Hi_DlgTdElemSize(tAppParameter);
            tdElem.ShowDialog();
        }
    }
}
