/*
 * Six Revit commands that each open Hi_DlgInsertPreInfo modally with m_Type set to a fixed value
 * from 0 to 5, one value per class. The Hi_ExtInsertRebarInfo commands reuse the same dialog with
 * 6 to 12. Nothing else differs between the classes, so the dialog alone decides what each value
 * does.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Windows.Forms;


using RevitTool;
using RevitTool.Element;
using RevitTool.Geo;

using System.Data.OleDb;
namespace RevitModel
{
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtInsertPreInfoBeam : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgInsertPreInfo dlg = new Hi_DlgInsertPreInfo(tAppParameter);
            // The field is set after construction, so code in the dialog's constructor does not
            // see this value; it is visible from ShowDialog on.
            dlg.m_Type = 0;
            // ShowDialog blocks until the user closes the window, so the command finishes only
            // after the dialog's work is done.
            dlg.ShowDialog();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtInsertPreInfoColumn : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgInsertPreInfo dlg = new Hi_DlgInsertPreInfo(tAppParameter);
            dlg.m_Type = 1;
            dlg.ShowDialog();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtInsertPreInfoBrace : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgInsertPreInfo dlg = new Hi_DlgInsertPreInfo(tAppParameter);
            dlg.m_Type = 2;
            dlg.ShowDialog();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtInsertPreInfoWallBeam : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgInsertPreInfo dlg = new Hi_DlgInsertPreInfo(tAppParameter);
            dlg.m_Type = 3;
            dlg.ShowDialog();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtInsertPreInfoWallColumn : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgInsertPreInfo dlg = new Hi_DlgInsertPreInfo(tAppParameter);
            dlg.m_Type = 4;
            dlg.ShowDialog();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtInsertPreInfoSlab : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_DlgInsertPreInfo dlg = new Hi_DlgInsertPreInfo(tAppParameter);
            // Value 5 is the highest in this group and 6 is taken by Hi_ExtInsertRebarInfoColumn,
            // so a new command here needs a number used by neither group.
            dlg.m_Type = 5;
            dlg.ShowDialog();
        }
    }
}
