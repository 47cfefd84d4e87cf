/*
 * Revit commands that add and remove section marks on beams, columns, walls and slabs, most of
 * them built on a fresh Hi_MarkSection over the wrapped command data. Marking calls a
 * member-specific method on Hi_MarkSection. Every delete command calls the shared DeleteMark with
 * the EN_ENELEMTYPE value for its member kind. Slab thickness marking is the one case that goes
 * through a dialog, Hi_DlgMarkSlabThick, instead of Hi_MarkSection. None of these commands shows
 * its own message or uses a returned result.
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
    public class Hi_ExtMarkBeamSec : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_MarkSection mark = new Hi_MarkSection(tAppParameter);
            // MarkBeam, MarkColumn and MarkWall take no arguments, so Hi_MarkSection alone decides
            // what gets marked.
            mark.MarkBeam();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtDeleteBeamMark : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_MarkSection mark = new Hi_MarkSection(tAppParameter);
            // The enum value decides which marks are removed. The beam deleter passes
            // BEAM_SEC_MARK, and the column, wall and slab deleters pass their own values the same
            // way.
            mark.DeleteMark(EN_ENELEMTYPE.BEAM_SEC_MARK);
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtMarkColumnSec : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_MarkSection mark = new Hi_MarkSection(tAppParameter);
            mark.MarkColumn();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtDeleteColumnMark: Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_MarkSection mark = new Hi_MarkSection(tAppParameter);
            mark.DeleteMark(EN_ENELEMTYPE.COLUMN_SEC_MARK);
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtMarkWallSec : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_MarkSection mark = new Hi_MarkSection(tAppParameter);
            mark.MarkWall();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtDeleteWallMark : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_MarkSection mark = new Hi_MarkSection(tAppParameter);
            mark.DeleteMark(EN_ENELEMTYPE.WALL_SEC_MARK);
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtMarkSlabSec : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            // Hi_DlgMarkSlabThick receives the command data directly and no Hi_MarkSection is
            // created here. The dialog is modal, so the command ends when it closes.
            Hi_DlgMarkSlabThick dlg = new Hi_DlgMarkSlabThick(tAppParameter);
            dlg.ShowDialog();
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtMarkSlabEcc : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_MarkSection mark = new Hi_MarkSection(tAppParameter);
            // Both arguments are fixed literals, so this command offers no input for them;
            // changing them changes every run of this command.
            mark.MarkSlab(1, -1);
        }
    }
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtDeleteSlabMark : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_MarkSection mark = new Hi_MarkSection(tAppParameter);
            mark.DeleteMark(EN_ENELEMTYPE.SLAB_SEC_MARK);
        }
    }
}
