/*
 * Pairs of Revit commands for beams, columns, walls and slabs, each pair sharing one integer code
 * from 0 to 3. The draw command of a pair builds Hi_OperaDrawingDwy and hands it, with the code,
 * to Hi_DlgDrawingDwy, which is shown modally. The delete command skips the dialog and calls
 * DeleteDraw on a Hi_OperaDrawingDwy with the same code. Changing one number in a pair without the
 * other leaves the two commands working on different codes.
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
    public class Hi_ExtDrawingBeam : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            // A new Hi_OperaDrawingDwy is made on each run, so draw and delete commands never
            // share an instance here.
            Hi_OperaDrawingDwy dwy = new Hi_OperaDrawingDwy(tAppParameter);
            // The dialog takes the code as its first argument and the operation object second;
            // Hi_ExtDelDrawingBeam passes the same 0 to DeleteDraw.
            Hi_DlgDrawingDwy dlg = new Hi_DlgDrawingDwy(0, dwy);
            dlg.ShowDialog();
        }
    }

    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtDelDrawingBeam : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_OperaDrawingDwy dwy = new Hi_OperaDrawingDwy(tAppParameter);
            // No dialog or confirmation is shown before DeleteDraw runs, so any prompt would have
            // to come from DeleteDraw itself.
            dwy.DeleteDraw(0);
        }
    }

    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtDrawingColumn : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_OperaDrawingDwy dwy = new Hi_OperaDrawingDwy(tAppParameter);
            // Code 1 matches the one Hi_ExtDelDrawingColumn passes to DeleteDraw.
            Hi_DlgDrawingDwy dlg = new Hi_DlgDrawingDwy(1, dwy);
            dlg.ShowDialog();
        }
    }

    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtDelDrawingColumn : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_OperaDrawingDwy dwy = new Hi_OperaDrawingDwy(tAppParameter);
            dwy.DeleteDraw(1);
        }
    }

    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtDrawingWall : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_OperaDrawingDwy dwy = new Hi_OperaDrawingDwy(tAppParameter);
            // Code 2 matches Hi_ExtDelDrawingWall.
            Hi_DlgDrawingDwy dlg = new Hi_DlgDrawingDwy(2, dwy);
            dlg.ShowDialog();
        }
    }

    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtDelDrawingWall : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_OperaDrawingDwy dwy = new Hi_OperaDrawingDwy(tAppParameter);
            dwy.DeleteDraw(2);
        }
    }

    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtDrawingSlab : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_OperaDrawingDwy dwy = new Hi_OperaDrawingDwy(tAppParameter);
            // Code 3 matches Hi_ExtDelDrawingSlab and is the highest code in use.
            Hi_DlgDrawingDwy dlg = new Hi_DlgDrawingDwy(3, dwy);
            dlg.ShowDialog();
        }
    }

    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtDelDrawingSlab : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_OperaDrawingDwy dwy = new Hi_OperaDrawingDwy(tAppParameter);
            dwy.DeleteDraw(3);
        }
    }
}
