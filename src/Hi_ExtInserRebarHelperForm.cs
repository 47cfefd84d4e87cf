/*
 * Seven Revit commands that open the same Hi_DlgInsertPreInfo dialog and differ only in the
 * integer stored in its m_Type field, 6 through 12, one per class. The numbering continues the 0
 * to 5 used by the Hi_ExtInsertPreInfo commands, so each of the thirteen commands hands the dialog
 * a distinct value. Each dialog is modal, so PlugIn returns after it closes.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using System.Windows.Forms;


using RevitTool;
using RevitTool.Element;
using RevitTool.Geo;

using System.Data.OleDb;

namespace RevitModel
{
    /// <summary>
    /// As with every command here, Manual mode leaves opening any transaction to the dialog's own
    /// code.
    /// </summary>
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtInsertRebarInfoColumn : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgInsertPreInfo dlg = new Hi_DlgInsertPreInfo(tAppParameter);
            // m_Type is assigned after the constructor has run, so the dialog's constructor cannot
            // see this value; only code that runs from ShowDialog onward gets it.
            dlg.m_Type = 6;
            dlg.ShowDialog();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtInsertRebarInfoBeam : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgInsertPreInfo dlg = new Hi_DlgInsertPreInfo(tAppParameter);
            // A new command of this kind needs a value not already used by any
            // Hi_ExtInsertRebarInfo or Hi_ExtInsertPreInfo class.
            dlg.m_Type = 7;
            dlg.ShowDialog();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtInsertRebarInfoWallBody : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgInsertPreInfo dlg = new Hi_DlgInsertPreInfo(tAppParameter);
            dlg.m_Type = 8;
            dlg.ShowDialog();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtInsertRebarInfoWallBeam : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgInsertPreInfo dlg = new Hi_DlgInsertPreInfo(tAppParameter);
            dlg.m_Type = 9;
            dlg.ShowDialog();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtInsertRebarInfoEdgeM : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgInsertPreInfo dlg = new Hi_DlgInsertPreInfo(tAppParameter);
            dlg.m_Type = 10;
            dlg.ShowDialog();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtInsertRebarInfoEdgeColumn : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgInsertPreInfo dlg = new Hi_DlgInsertPreInfo(tAppParameter);
            dlg.m_Type = 11;
            dlg.ShowDialog();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtInsertRebarInfoSlab : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgInsertPreInfo dlg = new Hi_DlgInsertPreInfo(tAppParameter);
            dlg.m_Type = 12;
            dlg.ShowDialog();
        }
    }
}
