/*
 * Lets the user pair each Revit type, grouped under seven category nodes in a tree, with a section
 * definition kept in the shared Hi_PiParameter object. On load, stored pairings are read and the
 * tree is built, with paired types drawn in bold green. Selecting a node rebuilds both images and
 * both grids, either from the type's category or from its stored section. The match button turns
 * the left grid's rows into a PiSection and stores it for every checked type, and the cancel
 * button deletes those pairings. Closing the form exports every pairing through the same parameter
 * object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Color = System.Drawing.Color;

namespace RevitModel
{
    /// <summary>
    /// Apart from node colors, per-type state lives only in the tree: handlers read the selected or
    /// checked node's PiRvttype tag and pass its element id integer to m_Para.
    /// </summary>
    public class Hi_DlgProjectInfo : Form
    {
        private IContainer components;
        private TreeView tv_RevitFamily;
        private GroupBox Group1;
        private Button btn_CancleMs;
        private Button btn_MatchSection;
        /// <summary>
        /// Left section grid. Column 0 holds read-only labels. Column 1 starts as combo box cells
        /// from its column type, and RefreshParaList swaps some of them for text cells.
        /// </summary>
        private DataGridView dgv_NorratroPara;
        private GroupBox groupBox6;
        private Panel pnl_RevitFamily;
        private GroupBox groupBox7;
        private Panel pnl_NorratroPara;
        private GroupBox groupBox8;
        /// <summary>
        /// Set by the constructor before any handler runs. Pairings are keyed by element id
        /// integer, and it also supplies thicknesses, images and symbol parameter names and values.
        /// </summary>
        private Hi_PiParameter m_Para;
        private GroupBox groupBox1;
        /// <summary>
        /// Right grid: each row holds a Revit dimension parameter name and the value of the symbol
        /// chosen in cbx_RevitPara.
        /// </summary>
        private DataGridView dgv_FamilySymbolPara;
        private DataGridViewTextBoxColumn FamilyParaName;
        private DataGridViewTextBoxColumn FamilyParaValue;
        private ComboBox cbx_RevitPara;
        private Label label1;
        private DataGridViewTextBoxColumn NORRATROSecPara;
        /// <summary>
        /// Combo box column, so every row added to dgv_NorratroPara starts with a combo cell in
        /// column 1 unless that cell is replaced.
        /// </summary>
        private DataGridViewComboBoxColumn NORRATROSectionValue;

        /// <summary>
        /// m_Para is assigned before InitializeComponent, so the Load handler wired there can use
        /// it.
        /// </summary>
        public Hi_DlgProjectInfo(Hi_PiParameter para)
        {
            m_Para = para;
            InitializeComponent();
        }

        /// <summary>
        /// ReadMatchPara must run before the tree is built, because IntiTreeView colors nodes from
        /// ReturnMatchPara.
        /// </summary>
        private void Hi_DlgProjectInfo_Load(object sender, EventArgs e)
        {
            m_Para.ReadMatchPara();
            IntiTreeView();
        }

        /// <summary>
        /// Builds one parent node per category and one child per Revit type. Each child's Tag holds
        /// its PiRvttype. Parent nodes get no tag, and RefreshForm and ReturnSelectTn rely on that
        /// to skip them.
        /// </summary>
        private void IntiTreeView()
        {
            // Casts 0 to 6 to EN_PIRVTTYPE, so the first seven enum values are the tree's
            // categories.
            for (int i = 0; i < 7; i++)
            {
                var eType = (EN_PIRVTTYPE)i;
                var tnParent = new TreeNode();
                tnParent.Text = this.m_Para.GetNameByEnum(eType);

                var rvtTypes = this.m_Para.GetRevitType(eType);
                foreach (var x in rvtTypes)
                {
                    var tn = new TreeNode();
                    tn.Text = x.strName;
                    tn.Tag = x;
                    tnParent.Nodes.Add(tn);
                    var isMatch = false;
                    // Checked once for each child. While the file is absent, every base wall,
                    // opening and slab type gets a default section stored through SetMatchPara and
                    // is highlighted. Other categories stay unpaired.
                    if (!File.Exists(m_Para.ReturnParaPath()))
                    {
                        if (x.type == EN_PIRVTTYPE.PI_BASEWALL || x.type == EN_PIRVTTYPE.PI_OPENING || x.type == EN_PIRVTTYPE.PI_SLAB)
                        {
                            var sec = new PiSection();
                            var id = x.elemID.IntegerValue;
                            if (x.type == EN_PIRVTTYPE.PI_BASEWALL)
                            {
                                // -1 for walls, -2 for openings and -3 for slabs, the same codes
                                // RefreshForm and btn_MatchSection use.
                                sec.secType = -1;
                                sec.paraValue.Add("截面类型", "矩形");
                                var z = m_Para.ReturnWallThick(id).ToString();
                                sec.paraValue.Add("厚度(mm)", z);
                                sec.paraValue.Add("材料类别", "混凝土");
                            }
                            else if (x.type == EN_PIRVTTYPE.PI_SLAB)
                            {
                                sec.secType = -3;
                                sec.paraValue.Add("截面类型", "矩形");
                                var z = m_Para.ReturnSlabThick(id).ToString();
                                sec.paraValue.Add("厚度(mm)", z);
                                sec.paraValue.Add("材料类别", "混凝土");
                            }
                            else if (x.type == EN_PIRVTTYPE.PI_OPENING)
                            {
                                sec.secType = -2;
                                sec.paraValue.Add("洞口类型", "矩形");
                                // Opening names are split at an uppercase 'X': "1000X2100" gives
                                // width "1000" and height "2100". A name without 'X' makes index
                                // [1] throw IndexOutOfRangeException.
                                sec.paraValue.Add("洞口宽度", x.strName.Split('X')[0]);
                                sec.paraValue.Add("洞口高度", x.strName.Split('X')[1]);
                            }
                            m_Para.SetMatchPara(id, sec);
                            isMatch = true;
                        }

                    }
                    else
                    {
                        // With the file present, no defaults are made; a node is highlighted only
                        // when a pairing was read for its id.
                        var psec = m_Para.ReturnMatchPara(x.elemID.IntegerValue);
                        if (psec != null) isMatch = true;
                    }
                    if (isMatch)
                    {
                        // Bold green marks a paired type. btn_CancleMs_Click resets it to black
                        // regular.
                        tn.ForeColor = Color.Green;
                        tn.NodeFont = new Font(this.Font, FontStyle.Bold);
                    }
                }
                tnParent.Expand();
                this.tv_RevitFamily.Nodes.Add(tnParent);
            }
        }

        /// <summary>
        /// Clears both images and grids, then picks a default section code from the category. A
        /// stored pairing's secType overrides that code. The refresh order matters: FillParaList
        /// writes into rows that RefreshParaList has just built.
        /// </summary>
        private void RefreshForm()
        {
            this.pnl_NorratroPara.BackgroundImage = null;
            this.pnl_RevitFamily.BackgroundImage = null;

            dgv_NorratroPara.Rows.Clear();
            dgv_FamilySymbolPara.Rows.Clear();
            var tn = this.tv_RevitFamily.SelectedNode;
            // Parent nodes carry no tag, so selecting one leaves the cleared view.
            if (tn.Tag == null) return;
            var pi = (PiRvttype)tn.Tag;
            if (pi == null) return;

            // Categories not listed below, if any, keep this default of -1.
            int secType = -1;
            if (pi.type == EN_PIRVTTYPE.PI_BASEWALL)
            {
                secType = -1;
            }
            else if (pi.type == EN_PIRVTTYPE.PI_DOOR||
                   pi.type == EN_PIRVTTYPE.PI_WINDOWS ||
                   pi.type == EN_PIRVTTYPE.PI_OPENING)
            {
                secType = -2;
            }
            else if (pi.type == EN_PIRVTTYPE.PI_SLAB)
            {
                secType = -3;
            }
            else if (pi.type == EN_PIRVTTYPE.PI_STRUCTCOLUMN ||
                   pi.type == EN_PIRVTTYPE.PI_STRUCTFRAMING)
            {
                // Columns and framing start at 1, which RefreshParaList's last branch casts to
                // RevitTool.EN_SECTIONTYPE.
                secType = 1;
            }

            // A stored pairing decides the layout. A framing type stored with a different section
            // type shows that type's rows, not the default ones.
            var psec = m_Para.ReturnMatchPara(pi.elemID.IntegerValue);
            if (psec != null)
            {
                secType = psec.secType;
            }
            RefreshRevitImg(pi);
            RefreshNorratroImg(secType);
            RefreshParaList(secType);
            // psec is passed so stored values are shown in place of defaults.
            FillParaList(secType, psec);
            RefreshRevitLengthPara(secType);
        }

        private void RefreshRevitImg(PiRvttype pi)
        {
            this.pnl_RevitFamily.BackgroundImage = m_Para.ReturnSymbolPic(pi.elemID);
        }

        /// <summary>
        /// Same image lookup by section code that ComboBox_SelectedIndexChanged uses after the
        /// section type changes.
        /// </summary>
        private void RefreshNorratroImg(int secType)
        {
            this.pnl_NorratroPara.BackgroundImage = m_Para.ReturnNorratroImage(secType);
        }

        /// <summary>
        /// strColumn1 becomes the labels in column 0, strColumn2 the choices for row 0's combo, and
        /// strEdit1 the choices for the last row's combo. Cell values are left to FillParaList.
        /// </summary>
        private void RefreshParaList(int secType)
        {
            dgv_NorratroPara.Rows.Clear();
            List<string> strColumn1 = new List<string>();
            int id = ((PiRvttype)tv_RevitFamily.SelectedNode.Tag).elemID.IntegerValue;
            EN_PIRVTTYPE eType = ((PiRvttype)tv_RevitFamily.SelectedNode.Tag).type;
            List<string> strColumn2 = new List<string>();
            List<string> strEdit1 = new List<string>();
            List<string> strEdit2 = new List<string>();
            if (secType == -1)
            {
                var strCol = new string[] { "截面类型", "厚度(mm)", "材料类别" };
                strColumn1.AddRange(strCol);
                strColumn2.AddRange(new string[] { "矩形", "钢板砼剪力墙", "双层钢板砼墙" });
                // Wall material choices come from SectionSize for i = 84 to 90, seven entries.
                for (int i = 84; i < 91; i++)
                {
                    strEdit1.Add(RevitTool.Hi_TString.SectionSize(i));
                }
                int thick = m_Para.ReturnWallThick(id);
                string paraValue = thick.ToString();
                strEdit2.Add(paraValue);

            }
            else if (secType == -2)
            {
                var strCol = new string[] { "洞口类型", "洞口宽度", "洞口高度" };
                strColumn1.AddRange(strCol);
                strColumn2.AddRange(new string[] { "矩形" });

                // Doors and windows also use this layout but have no name to split, so they draw
                // on the symbol's length parameters.
                if (eType != EN_PIRVTTYPE.PI_OPENING)
                {
                    strEdit2 = m_Para.ReturnSymbolLenPara(id);
                }
                else
                {
                    string strConvert = tv_RevitFamily.SelectedNode.Text;
                    strEdit2.AddRange(strConvert.Split('X'));
                }

            }
            else if (secType == -3)
            {
                var strCol = new string[] { "截面类型", "厚度(mm)", "材料类别" };
                strColumn1.AddRange(strCol);
                // Slabs offer a single material choice.
                strColumn2.Add("矩形"); strEdit1.Add("混凝土");
                string paraValue = m_Para.ReturnSlabThick(id).ToString();
                strEdit2.Add(paraValue);
            }
            else
            {
                // Bar layout: row 0 for section type, one row per text/char pair from the section
                // definition, then a material row. Two pairs give four rows. slabChar must be at
                // least as long as slabText.
                strColumn1.Add("截面类型");
                List<string> slabText = RevitTool.Hi_TString.GetSecTextByType((RevitTool.EN_SECTIONTYPE)secType);
                List<string> slabChar = RevitTool.Hi_TString.GetSecCharByType((RevitTool.EN_SECTIONTYPE)secType);
                for (int i = 0; i < slabText.Count; i++)
                {
                    string bSec = slabText[i] + slabChar[i];
                    strColumn1.Add(bSec);
                }
                strColumn1.Add("材料类别");

                // Row 0 choices come from GetSectionTypeText(1) to GetSectionTypeText(25), 25
                // entries.
                for (int i = 1; i < 26; i++)
                {
                    strColumn2.Add(RevitTool.Hi_TString.GetSectionTypeText(i));
                }
                // Material choices come from SectionSize for i = 87 to 90, four entries.
                // ComboBox_SelectedIndexChanged uses the same range.
                for (int i = 87; i < 91; i++)
                {
                    strEdit1.Add(RevitTool.Hi_TString.SectionSize(i));
                }
                strEdit2 = m_Para.ReturnSymbolLenPara(id);
            }
            // Middle rows become text cells so the user can type values. Row 0 and the last row
            // keep their combo cells, except under -2, where the last row is text too. A three-row
            // wall has combos in rows 0 and 2; a three-row opening has a combo only in row 0.
            for (int i = 0; i < strColumn1.Count; i++)
            {
                dgv_NorratroPara.Rows.Add();
                if (i != 0 && i != strColumn1.Count - 1)
                {
                    dgv_NorratroPara.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                }
                if (secType == -2 && i == strColumn1.Count - 1)
                {
                    dgv_NorratroPara.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                }
                dgv_NorratroPara.Rows[i].Cells[0].Value = strColumn1[i];
            }

            // Row 0 is never replaced, so this cast always finds a combo cell.
            DataGridViewComboBoxCell cb1 = dgv_NorratroPara.Rows[0].Cells[1] as DataGridViewComboBoxCell;
            cb1.Items.AddRange(strColumn2.ToArray());

            // Skipped for -2 because the last row is a text cell there and the 'as' cast would
            // give null.
            if (secType != -2)
            {
                int last = strColumn1.Count - 1;
                DataGridViewComboBoxCell cb2 = dgv_NorratroPara.Rows[last].Cells[1] as DataGridViewComboBoxCell;
                cb2.Items.AddRange(strEdit1.ToArray());
            }
        }

        /// <summary>
        /// With a stored pairing, each row whose label is a key in paraValue gets that value, and
        /// unmatched rows stay empty. Without one, defaults go in at fixed row indexes that follow
        /// the layouts built by RefreshParaList.
        /// </summary>
        private void FillParaList(int secType, PiSection pSec)
        {
            int rows = dgv_NorratroPara.Rows.Count;

            int id = ((PiRvttype)tv_RevitFamily.SelectedNode.Tag).elemID.IntegerValue;
            if (pSec != null)
            {
                for (int i = 0; i < rows; i++)
                {
                    // Every row has a label from RefreshParaList, so Value is set when ToString is
                    // called.
                    string strCol = dgv_NorratroPara.Rows[i].Cells[0].Value.ToString();
                    if (pSec.paraValue.ContainsKey(strCol))
                    {
                        dgv_NorratroPara.Rows[i].Cells[1].Value = pSec.paraValue[strCol];
                    }
                }

                return;
            }
            if (secType == -1 || secType == -3)
            {
                // The wall and slab layouts have exactly three rows: type, thickness and material.
                dgv_NorratroPara.Rows[0].Cells[1].Value = "矩形";
                dgv_NorratroPara.Rows[2].Cells[1].Value = "混凝土";
                string strVal = "0";
                if (secType == -1)
                {
                    int wtick = m_Para.ReturnWallThick(id);
                    strVal = wtick.ToString();
                }
                else if (secType == -3)
                {
                    strVal = m_Para.ReturnSlabThick(id).ToString();
                }
                dgv_NorratroPara.Rows[1].Cells[1].Value = strVal;
            }
            else if (secType == -2)
            {
                dgv_NorratroPara.Rows[0].Cells[1].Value = "矩形";
                // Width and height come from the node name only when the id integer is -1.
                // Otherwise rows 1 and 2 stay blank.
                if (id == -1)
                {
                    string strConvert = tv_RevitFamily.SelectedNode.Text;
                    var strs = strConvert.Split('X');
                    dgv_NorratroPara.Rows[1].Cells[1].Value = strs[0];
                    dgv_NorratroPara.Rows[2].Cells[1].Value = strs[1];
                }
            }
            else
            {
                // Writes rows 0 to 3, so the bar layout built for this section code needs at least
                // four rows.
                dgv_NorratroPara.Rows[0].Cells[1].Value = "矩形";
                dgv_NorratroPara.Rows[1].Cells[1].Value = "b";
                dgv_NorratroPara.Rows[2].Cells[1].Value = "h";
                dgv_NorratroPara.Rows[3].Cells[1].Value = "混凝土";
            }
        }

        /// <summary>
        /// For walls, openings and slabs, the combo holds only the node's own name, and the grid
        /// gets one or two rows from m_Para or the name. For other types, the combo lists the
        /// type's symbols, and the grid pairs the ReturnSymbolLenPara names with the first symbol's
        /// values.
        /// </summary>
        private void RefreshRevitLengthPara(int secType)
        {
            cbx_RevitPara.Items.Clear();
            var id = ((PiRvttype)tv_RevitFamily.SelectedNode.Tag).elemID.IntegerValue;
            var strConvert = tv_RevitFamily.SelectedNode.Text;

            List<string> strCol = new List<string>();
            List<string> strVal = new List<string>();
            if (secType == -1)
            {
                cbx_RevitPara.Items.Add(strConvert);
                // Setting SelectedIndex raises cbx_RevitPara_SelectedIndexChanged, which returns
                // early for base wall, opening and slab types.
                cbx_RevitPara.SelectedIndex = 0;
                strCol.Add("墙体厚度");
                int thick = m_Para.ReturnWallThick(id);
                strVal.Add(thick.ToString());
            }
            else if (tv_RevitFamily.SelectedNode.Parent.Text == "洞口")
            {
                cbx_RevitPara.Items.Add(strConvert);
                cbx_RevitPara.SelectedIndex = 0;
                strCol.AddRange(new string[] { "洞口宽度", "洞口高度" });
                strVal.AddRange(strConvert.Split('X'));
            }
            else if (secType == -3)
            {
                cbx_RevitPara.Items.Add(strConvert);
                cbx_RevitPara.SelectedIndex = 0;
                strCol.Add("楼板厚度");
                int thick = m_Para.ReturnSlabThick(id);
                strVal.Add(thick.ToString());
            }
            else
            {
                // Symbol ids become integers here, and the combo items keep the same order, so a
                // combo index can index ids.
                var ids = m_Para.ReturnSymbolList(id).ConvertAll(e => e.IntegerValue);
                var items = ids.ConvertAll(e => this.m_Para.ReturnElementName(e));
                cbx_RevitPara.Items.AddRange(items.ToArray());
                strCol = m_Para.ReturnSymbolLenPara(id);
                if (items.Count != 0)
                {
                    // This also raises the combo's handler, which fills the grid for the same
                    // symbol before the loop below rebuilds it.
                    cbx_RevitPara.SelectedIndex = 0;
                    for (int i = 0; i < strCol.Count; i++)
                    {
                        var val = m_Para.ReturnSymbolValue(ids[0], strCol[i]);
                        strVal.Add(val);
                    }
                }
            }
            // ReturnSymbolLenPara's result is tested for null only here, after the branches.
            if (strCol == null) return;

            dgv_FamilySymbolPara.Rows.Clear();
            for (int i = 0; i < strCol.Count; i++)
            {
                dgv_FamilySymbolPara.Rows.Add();
                dgv_FamilySymbolPara.Rows[i].Cells[0].Value = strCol[i];
                dgv_FamilySymbolPara.Rows[i].Cells[1].Value = strVal[i];
            }
        }
        /// <summary>
        /// Collects checked child nodes that carry a tag. Parent nodes are never returned, even
        /// when checked.
        /// </summary>
        private List<TreeNode> ReturnSelectTn()
        {
            var list = new List<TreeNode>();
            foreach (TreeNode tnParent in this.tv_RevitFamily.Nodes)
            {
                foreach (TreeNode tn in tnParent.Nodes)
                {
                    if (tn.Checked)
                    {
                        var tag = (PiRvttype)tn.Tag;
                        if (tag != null)
                        {
                            list.Add(tn);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Also runs when tv_RevitFamily_AfterCheck moves the selection to the checked node.
        /// </summary>
        private void tv_RevitFamily_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RefreshForm();
        }

        /// <summary>
        /// Attached to the grid's editing combo, and acts only for cell (0,1), the section type.
        /// For columns and framing it rebuilds rows 1 onward for the newly chosen section, sets a
        /// default material and swaps the image. Changes for other categories are ignored.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.dgv_NorratroPara.CurrentCell.RowIndex != 0 || this.dgv_NorratroPara.CurrentCell.ColumnIndex != 1) return;
            var sender1 = (ComboBox)sender;
            var item = (String)sender1.SelectedItem;
            var secType = RevitTool.Hi_TString.GetBarSectionID(item);
            var eType = ((PiRvttype)tv_RevitFamily.SelectedNode.Tag).type;
            var id = ((PiRvttype)tv_RevitFamily.SelectedNode.Tag).elemID.IntegerValue;

            if (eType == EN_PIRVTTYPE.PI_STRUCTCOLUMN || eType == EN_PIRVTTYPE.PI_STRUCTFRAMING)
            {
                int rows = dgv_NorratroPara.Rows.Count;
                // Removes at index 1 each time because the rows shift up. Four rows take three
                // removals and leave only row 0.
                for (int i = 1; i < rows; i++)
                {
                    dgv_NorratroPara.Rows.RemoveAt(1);
                }
                List<String> strCol = new List<string>();
                List<String> slabText = RevitTool.Hi_TString.GetSecTextByType(secType);
                List<String> slabChar = RevitTool.Hi_TString.GetSecCharByType(secType);
                for (int i = 0; i < slabText.Count; i++)
                {
                    string bSec = slabText[i] + slabChar[i];
                    strCol.Add(bSec);
                }
                strCol.Add("材料类别");

                // Row i holds label i-1. With two text/char pairs, strCol has three entries: rows
                // 1 and 2 become text cells and row 3 keeps its combo for material.
                for (int i = 1; i < strCol.Count + 1; i++)
                {
                    dgv_NorratroPara.Rows.Add();
                    dgv_NorratroPara.Rows[i].Cells[0].Value = strCol[i - 1];
                    if (i != strCol.Count)
                    {
                        dgv_NorratroPara.Rows[i].Cells[1] = new DataGridViewTextBoxCell();
                        // The default value is the char in lower case, so a char "B" gives "b".
                        dgv_NorratroPara.Rows[i].Cells[1].Value = slabChar[i - 1].ToLower();
                    }
                }

                DataGridViewComboBoxCell cbc =
                    dgv_NorratroPara.Rows[strCol.Count].Cells[1] as DataGridViewComboBoxCell;

                for (int i = 87; i < 91; i++)
                {
                    cbc.Items.Add(RevitTool.Hi_TString.SectionSize(i));
                }

                // The listed section types default to SectionSize(87) and every other type to
                // SectionSize(88).
                if (secType == RevitTool.EN_SECTIONTYPE.TYPE_ISHAPE ||
                    secType == RevitTool.EN_SECTIONTYPE.TYPE_CIRCLETUBE ||
                    secType == RevitTool.EN_SECTIONTYPE.TYPE_REINRECT ||
                    secType == RevitTool.EN_SECTIONTYPE.TYPE_REINBOX ||
                    secType == RevitTool.EN_SECTIONTYPE.TYPE_REINCNG ||
                    secType == RevitTool.EN_SECTIONTYPE.TYPE_REINBCI ||
                    secType == RevitTool.EN_SECTIONTYPE.TYPE_REINBCII)
                {
                    cbc.Value = RevitTool.Hi_TString.SectionSize(87);
                }
                else
                {
                    cbc.Value = RevitTool.Hi_TString.SectionSize(88);
                }
                this.pnl_NorratroPara.BackgroundImage = m_Para.ReturnNorratroImage((int)secType);
            }
        }

        /// <summary>
        /// The grid can reuse the same editing combo, so the handler is removed before it is added
        /// to keep one subscription. Text box editing controls fail the cast and return.
        /// </summary>
        private void dgv_NorratroPara_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox comboBox = null;
            try
            {
                comboBox = (ComboBox)e.Control;
            }
            catch
            {
                return;
            }
            comboBox.SelectedIndexChanged -= new EventHandler(ComboBox_SelectedIndexChanged);
            comboBox.SelectedIndexChanged += new EventHandler(ComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Exports every pairing, including defaults created in IntiTreeView.
        /// </summary>
        private void Hi_DlgProjectInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_Para.ExportMatchPara();
        }

        /// <summary>
        /// For each checked type, first checks that the grid layout fits the type's category, using
        /// the row 1 label. It then builds a PiSection from the rows and stores it. The first
        /// failure shows a message and returns, and types handled earlier in the loop stay stored.
        /// The success message also appears when nothing was checked.
        /// </summary>
        private void btn_MatchSection_Click(object sender, EventArgs e)
        {
            var tns = ReturnSelectTn();
            foreach (var tn in tns)
            {
                if (tn.Parent != null)
                {
                    bool checkPara = true;
                    if (this.dgv_NorratroPara.Rows.Count == 0)
                    {
                        checkPara = false;
                    }
                    else
                    {
                        // The row 1 label tells which layout is in the grid: thickness for walls
                        // and slabs, opening width for openings, doors and windows, anything else
                        // for bar types.
                        var text = this.dgv_NorratroPara.Rows[1].Cells[0].Value.ToString();
                        if (tn.Parent.Text == "基本墙" || tn.Parent.Text == "楼板")
                        {
                            if (text != "厚度(mm)") checkPara = false;
                        }
                        else if (tn.Parent.Text == "洞口" ||
                                 tn.Parent.Text == "门" || tn.Parent.Text == "窗")
                        {
                            if (text != "洞口宽度") checkPara = false;
                        }
                        else
                        {
                            if (text == "厚度(mm)" || text == "洞口宽度") checkPara = false;
                        }
                    }
                    if (!checkPara)
                    {
                        MessageBox.Show("匹配信息选择错误，请选择正确的匹配信息项！");
                        return;
                    }

                    // A new PiSection for each node gives every type its own values.
                    var sec = new PiSection();
                    var rows = this.dgv_NorratroPara.Rows.Count;
                    var id = ((PiRvttype)tn.Tag).elemID.IntegerValue;
                    for (int i = 0; i < rows; i++)
                    {
                        var strCol = this.dgv_NorratroPara.Rows[i].Cells[0].Value.ToString();
                        var val = this.dgv_NorratroPara.Rows[i].Cells[1].Value;
                        // An empty cell stops the whole loop, not just this type.
                        if (val == null)
                        {
                            MessageBox.Show("参数" + strCol + "并没有选择匹配项！");
                            return;
                        }
                        var strVal = val.ToString();
                       
                        if (tn.Parent.Text == "基本墙")
                        {
                            // Each wall stores its own thickness instead of the grid's. A grid
                            // filled from a 200 wall stores "300" for a checked 300 wall.
                            if (i == 1)
                            {
                                int thick = m_Para.ReturnWallThick(id);
                                string paraValue = thick.ToString();
                                sec.paraValue.Add("厚度(mm)", paraValue);
                                continue;
                            }
                        }
                        else if (tn.Parent.Text == "楼板")
                        {
                            if (i == 1)
                            {
                                string paraValue = m_Para.ReturnSlabThick(id).ToString();
                                sec.paraValue.Add("厚度(mm)", paraValue);
                                continue;
                            }
                        }
                        else if (tn.Parent.Text == "洞口")
                        {
                            if (i == 1)
                            {
                                // Each opening's width and height come from its own node name,
                                // split at 'X'.
                                string paraValue = tn.Text.Split('X')[0];
                                sec.paraValue.Add("洞口宽度", paraValue);
                                continue;
                            }
                            else if (i == 2)
                            {
                                string paraValue = tn.Text.Split('X')[1];
                                sec.paraValue.Add("洞口高度", paraValue);
                                continue;
                            }
                        }
                        else if (i > 0 && i < rows - 1)
                        {
                            var strColFami = m_Para.ReturnSymbolLenPara(id);

                            List<String> words = new List<String>();
                            List<char> operators = new List<char>();
                            sec.SplitParaString(strVal, ref words, ref operators);
                            bool lexicon = true;
                            foreach (var x in words)
                            {
                                if (!strColFami.Contains(x))
                                {
                                    lexicon = false;
                                    break;
                                }
                            }
                            // A value that yields no words is rejected too.
                            if (lexicon == false || words.Count == 0)
                            {
                                MessageBox.Show(tn.Text + "不存在名称为" + strVal + "的参数，请检查!");
                                return;
                            }

                        }
                        sec.paraValue.Add(strCol, strVal);
                    }

                    // The section code follows the parent category. For bar types it is looked up
                    // from the value under "截面类型", the label row 0 carries in those layouts.
                    if (tn.Parent.Text == "基本墙") sec.secType = -1;
                    else if (tn.Parent.Text == "门" || tn.Parent.Text == "窗" ||
                             tn.Parent.Text == "洞口") sec.secType = -2;
                    else if (tn.Parent.Text == "楼板") sec.secType = -3;
                    else
                    {
                        var strType = sec.paraValue["截面类型"];
                        sec.secType = (int)RevitTool.Hi_TString.GetBarSectionID(strType);
                    }

                    // Replaces any earlier pairing for the id, then highlights the node the same
                    // way IntiTreeView does.
                    m_Para.SetMatchPara(id, sec);
                    tn.ForeColor = Color.Green;
                    tn.NodeFont = new Font(this.Font, FontStyle.Bold);
                }
            }
            MessageBox.Show("匹配成功");
        }

        /// <summary>
        /// Needs at least one checked type. Deletes each one's pairing and restores normal node
        /// style, but leaves the grids as they are.
        /// </summary>
        private void btn_CancleMs_Click(object sender, EventArgs e)
        {
            var tns = ReturnSelectTn();
            if (tns.Count == 0)
            {
                MessageBox.Show("请选择一个类型！");
                return;
            }
            foreach (var tn in tns)
            {
                var id = ((PiRvttype)tn.Tag).elemID.IntegerValue;
                m_Para.DeleteMatchPara(id);
                tn.ForeColor = Color.Black;
                tn.NodeFont = new Font(this.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Programmatic check changes arrive with TreeViewAction.Unknown and return at once. That
        /// stops recursion when this method sets Checked on other nodes.
        /// </summary>
        private void tv_RevitFamily_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.Unknown) return;
            // Selecting the node raises AfterSelect, so the grids show the type just checked.
            this.tv_RevitFamily.SelectedNode = e.Node;
            //去除选中状态
            string strCkType = "";
            if (e.Node.Parent == null)
            {
                strCkType = e.Node.Text;
            }
            else
            {
                strCkType = e.Node.Parent.Text;
            }
            // Unchecks every node outside the clicked category, so checked types always share one
            // parent. btn_MatchSection_Click depends on this.
            foreach (TreeNode tnParent in this.tv_RevitFamily.Nodes)
            {
                if (tnParent.Checked)
                {
                    if (tnParent.Text != strCkType)
                    {
                        tnParent.Checked = false;
                    }
                }
                foreach (TreeNode tn in tnParent.Nodes)
                {
                    if (tn.Checked)
                    {
                        if (tnParent.Text != strCkType)
                        {
                            tn.Checked = false;
                        }
                    }
                }
            }
            if (e.Node.Parent == null)
            {
                // Checking or unchecking a parent applies to all of its children.
                foreach (TreeNode tn in e.Node.Nodes)
                {
                    tn.Checked = e.Node.Checked;
                }
            }
            else
            {
                var tn1 = e.Node.Parent;
                bool ckSame = true;
                foreach (TreeNode tn in tn1.Nodes)
                {
                    if (tn.Checked != e.Node.Checked)
                    {
                        ckSame = false;
                        break;
                    }
                }
                if (ckSame)
                {
                    // The parent follows only when all siblings agree. Unchecking one of three
                    // checked children leaves the parent checked until all three are unchecked.
                    tn1.Checked = e.Node.Checked;
                }
            }
        }

        /// <summary>
        /// Re-reads the parameter values for the chosen symbol. ids[index] works because ids has
        /// the same order as the combo items built in RefreshRevitLengthPara.
        /// </summary>
        private void cbx_RevitPara_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tv_RevitFamily.SelectedNode.Tag == null) return;
            var eType = ((PiRvttype)tv_RevitFamily.SelectedNode.Tag).type;
            if (eType == EN_PIRVTTYPE.PI_BASEWALL || eType == EN_PIRVTTYPE.PI_OPENING || eType == EN_PIRVTTYPE.PI_SLAB) return;
            var paraNames = new List<string>();
            var paravals = new List<string>();
            var id = ((PiRvttype)tv_RevitFamily.SelectedNode.Tag).elemID.IntegerValue;
            var ids = m_Para.ReturnSymbolList(id).ConvertAll(t => t.IntegerValue);
            paraNames = m_Para.ReturnSymbolLenPara(id);
            var index = cbx_RevitPara.SelectedIndex;
            for (int i = 0; i < paraNames.Count; i++)
            {
                var val = m_Para.ReturnSymbolValue(ids[index],paraNames[i]);
                paravals.Add(val);
            }
            if (paraNames == null) return;

            dgv_FamilySymbolPara.Rows.Clear();
            for (int i = 0; i < paraNames.Count; i++)
            {
                dgv_FamilySymbolPara.Rows.Add();
                dgv_FamilySymbolPara.Rows[i].Cells[0].Value = paraNames[i];
                dgv_FamilySymbolPara.Rows[i].Cells[1].Value = paravals[i];
            }
        }
        
        /// <summary>
        /// components is disposed only when it was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Form Designer generated code
        /// <summary>
        /// Turns on checkboxes in the tree and sets EditOnEnter on the section grid, so entering a
        /// cell shows its editing combo and raises EditingControlShowing. Also wires the Load,
        /// FormClosed, tree, button and combo handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hi_DlgProjectInfo));
            this.tv_RevitFamily = new System.Windows.Forms.TreeView();
            this.Group1 = new System.Windows.Forms.GroupBox();
            this.btn_CancleMs = new System.Windows.Forms.Button();
            this.btn_MatchSection = new System.Windows.Forms.Button();
            this.dgv_NorratroPara = new System.Windows.Forms.DataGridView();
            this.NORRATROSecPara = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NORRATROSectionValue = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.pnl_RevitFamily = new System.Windows.Forms.Panel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.pnl_NorratroPara = new System.Windows.Forms.Panel();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbx_RevitPara = new System.Windows.Forms.ComboBox();
            this.dgv_FamilySymbolPara = new System.Windows.Forms.DataGridView();
            this.FamilyParaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FamilyParaValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Group1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_NorratroPara)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FamilySymbolPara)).BeginInit();
            this.SuspendLayout();
            // 
            // tv_RevitFamily
            // 
            this.tv_RevitFamily.CheckBoxes = true;
            this.tv_RevitFamily.HideSelection = false;
            this.tv_RevitFamily.Location = new System.Drawing.Point(6, 17);
            this.tv_RevitFamily.Name = "tv_RevitFamily";
            this.tv_RevitFamily.Size = new System.Drawing.Size(174, 397);
            this.tv_RevitFamily.TabIndex = 0;
            this.tv_RevitFamily.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tv_RevitFamily_AfterCheck);
            this.tv_RevitFamily.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tv_RevitFamily_AfterSelect);
            // 
            // Group1
            // 
            this.Group1.Controls.Add(this.tv_RevitFamily);
            this.Group1.Controls.Add(this.btn_CancleMs);
            this.Group1.Controls.Add(this.btn_MatchSection);
            this.Group1.Location = new System.Drawing.Point(12, 12);
            this.Group1.Name = "Group1";
            this.Group1.Size = new System.Drawing.Size(186, 449);
            this.Group1.TabIndex = 5;
            this.Group1.TabStop = false;
            this.Group1.Text = "项目信息(结构)";
            // 
            // btn_CancleMs
            // 
            this.btn_CancleMs.Location = new System.Drawing.Point(94, 420);
            this.btn_CancleMs.Name = "btn_CancleMs";
            this.btn_CancleMs.Size = new System.Drawing.Size(86, 23);
            this.btn_CancleMs.TabIndex = 2;
            this.btn_CancleMs.Text = "取消匹配";
            this.btn_CancleMs.UseVisualStyleBackColor = true;
            this.btn_CancleMs.Click += new System.EventHandler(this.btn_CancleMs_Click);
            // 
            // btn_MatchSection
            // 
            this.btn_MatchSection.Location = new System.Drawing.Point(6, 420);
            this.btn_MatchSection.Name = "btn_MatchSection";
            this.btn_MatchSection.Size = new System.Drawing.Size(82, 23);
            this.btn_MatchSection.TabIndex = 1;
            this.btn_MatchSection.Text = "截面匹配";
            this.btn_MatchSection.UseVisualStyleBackColor = true;
            this.btn_MatchSection.Click += new System.EventHandler(this.btn_MatchSection_Click);
            // 
            // dgv_NorratroPara
            // 
            this.dgv_NorratroPara.AllowUserToAddRows = false;
            this.dgv_NorratroPara.AllowUserToDeleteRows = false;
            this.dgv_NorratroPara.BackgroundColor = System.Drawing.Color.White;
            this.dgv_NorratroPara.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_NorratroPara.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NORRATROSecPara,
            this.NORRATROSectionValue});
            this.dgv_NorratroPara.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_NorratroPara.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv_NorratroPara.Location = new System.Drawing.Point(3, 17);
            this.dgv_NorratroPara.Name = "dgv_NorratroPara";
            this.dgv_NorratroPara.RowHeadersVisible = false;
            this.dgv_NorratroPara.RowTemplate.Height = 23;
            this.dgv_NorratroPara.Size = new System.Drawing.Size(214, 203);
            this.dgv_NorratroPara.TabIndex = 0;
            this.dgv_NorratroPara.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_NorratroPara_EditingControlShowing);
            // 
            // NORRATROSecPara
            // 
            this.NORRATROSecPara.HeaderText = "截面定义";
            this.NORRATROSecPara.Name = "NORRATROSecPara";
            this.NORRATROSecPara.ReadOnly = true;
            this.NORRATROSecPara.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.NORRATROSecPara.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // NORRATROSectionValue
            // 
            this.NORRATROSectionValue.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.NORRATROSectionValue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NORRATROSectionValue.HeaderText = "参数";
            this.NORRATROSectionValue.Name = "NORRATROSectionValue";
            this.NORRATROSectionValue.Width = 90;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.dgv_NorratroPara);
            this.groupBox6.Location = new System.Drawing.Point(431, 12);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(220, 223);
            this.groupBox6.TabIndex = 7;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "YJK匹配信息(参数支持“+-”运算)";
            // 
            // pnl_RevitFamily
            // 
            this.pnl_RevitFamily.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_RevitFamily.Location = new System.Drawing.Point(3, 17);
            this.pnl_RevitFamily.Name = "pnl_RevitFamily";
            this.pnl_RevitFamily.Size = new System.Drawing.Size(215, 203);
            this.pnl_RevitFamily.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.pnl_RevitFamily);
            this.groupBox7.Location = new System.Drawing.Point(204, 238);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(221, 223);
            this.groupBox7.TabIndex = 8;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Revit族预览图";
            // 
            // pnl_NorratroPara
            // 
            this.pnl_NorratroPara.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnl_NorratroPara.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_NorratroPara.Location = new System.Drawing.Point(3, 17);
            this.pnl_NorratroPara.Name = "pnl_NorratroPara";
            this.pnl_NorratroPara.Size = new System.Drawing.Size(215, 203);
            this.pnl_NorratroPara.TabIndex = 0;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.pnl_NorratroPara);
            this.groupBox8.Location = new System.Drawing.Point(204, 12);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(221, 223);
            this.groupBox8.TabIndex = 9;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "YJK构件截面定义";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbx_RevitPara);
            this.groupBox1.Controls.Add(this.dgv_FamilySymbolPara);
            this.groupBox1.Location = new System.Drawing.Point(428, 238);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(221, 223);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Revit尺寸参数";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "族类型:";
            // 
            // cbx_RevitPara
            // 
            this.cbx_RevitPara.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_RevitPara.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbx_RevitPara.FormattingEnabled = true;
            this.cbx_RevitPara.Location = new System.Drawing.Point(60, 17);
            this.cbx_RevitPara.Name = "cbx_RevitPara";
            this.cbx_RevitPara.Size = new System.Drawing.Size(153, 20);
            this.cbx_RevitPara.TabIndex = 1;
            this.cbx_RevitPara.SelectedIndexChanged += new System.EventHandler(this.cbx_RevitPara_SelectedIndexChanged);
            // 
            // dgv_FamilySymbolPara
            // 
            this.dgv_FamilySymbolPara.AllowUserToAddRows = false;
            this.dgv_FamilySymbolPara.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv_FamilySymbolPara.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_FamilySymbolPara.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FamilyParaName,
            this.FamilyParaValue});
            this.dgv_FamilySymbolPara.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv_FamilySymbolPara.Location = new System.Drawing.Point(6, 43);
            this.dgv_FamilySymbolPara.Name = "dgv_FamilySymbolPara";
            this.dgv_FamilySymbolPara.RowHeadersVisible = false;
            this.dgv_FamilySymbolPara.RowTemplate.Height = 23;
            this.dgv_FamilySymbolPara.Size = new System.Drawing.Size(209, 177);
            this.dgv_FamilySymbolPara.TabIndex = 0;
            // 
            // FamilyParaName
            // 
            this.FamilyParaName.HeaderText = "参数名称";
            this.FamilyParaName.Name = "FamilyParaName";
            this.FamilyParaName.Width = 95;
            // 
            // FamilyParaValue
            // 
            this.FamilyParaValue.HeaderText = "参数值";
            this.FamilyParaValue.Name = "FamilyParaValue";
            this.FamilyParaValue.Width = 95;
            // 
            // Hi_DlgProjectInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 466);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Group1);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox8);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Hi_DlgProjectInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "项目信息";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Hi_DlgProjectInfo_FormClosed);
            this.Load += new System.EventHandler(this.Hi_DlgProjectInfo_Load);
            this.Group1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_NorratroPara)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FamilySymbolPara)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
