/*
 * Revit command that builds Hi_RvtFamilyManage from the inherited m_uiDoc and m_Apc fields and
 * shows the family-management dialog over it modally, so PlugIn returns only after the dialog
 * closes.
 */
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Hi.TData;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using RevitTool;
using RevitTool.Element;
using RevitTool.Geo;

namespace RevitModel
{
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtFamilyManage : RevitTool.Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_RvtFamilyManage fm = new Hi_RvtFamilyManage(m_uiDoc, m_Apc);
            Hi_DlgFamilyManage dlgTs = new Hi_DlgFamilyManage(fm);
            dlgTs.ShowDialog();
        }
    }
}
