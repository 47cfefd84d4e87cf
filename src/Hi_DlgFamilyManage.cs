/*
 * Implements a dialog for browsing and editing a library of family records, split by element
 * category, section shape and material. The tree on the left sets the category and shape strings,
 * and the radio buttons set the material. SetQueryCondition passes these three strings to m_DbFm
 * as query conditions, and the results fill the family list grid. Selecting a family row asks
 * m_ExtFm to open the family document, which then fills the preview, the dimension mapping grid,
 * the type grid and the type parameter grid. The database is opened in Load and closed in
 * FormClosing, so every handler in between works against an open database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using RevitTool;

namespace RevitModel
{
    public partial class Hi_DlgFamilyManage : Form
    {
        /// <summary>
        /// Stores the Revit-side helper before the controls are built; the handlers use m_ExtFm for
        /// every model, document and preview operation.
        /// </summary>
        public Hi_DlgFamilyManage(Hi_RvtFamilyManage rvtFm)
        {
            m_ExtFm = rvtFm;
            InitializeComponent();
        }
        #region healthy
        /// <summary>
        /// The tree is built before the database opens, but nothing queries the database until a
        /// node is clicked, so this order is harmless.
        /// </summary>
        private void Hi_DlgFamilyManage_Load(object sender, EventArgs e)
        {
            IntiTreeView();
            m_DbFm.OpenDataBase();
        }

        private void Hi_DlgFamilyManage_FormClosing(object sender, FormClosingEventArgs e)
        {
            m_DbFm.CloseDataBase();
        }
        #endregion

        #region GUI feedback
        /// <summary>
        /// A root node has no parent, so the category becomes "" and ShowFamilyListContent just
        /// empties the list. For a child node, the node text is the shape and the parent text is
        /// the category. For example, "基本墙" under "墙" gives category "墙" and shape "基本墙".
        /// </summary>
        private void tv_FamilySymbol_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode tn = e.Node;
            m_FamilyParaShape = tn.Text;
            if (tn.Parent == null)
            {
                m_FamilyParaType = "";
            }
            else
            {
                m_FamilyParaType = tn.Parent.Text;
            }
            // Re-reads the radio buttons so the material condition matches what is on screen
            // before the list is queried.
            GetMateState();
            ShowFamilyListContent();

            // For wall and floor entries, the add, delete and open-path buttons are turned off;
            // only editing and the mapping tools remain available.
            if (m_FamilyParaType == "墙" || m_FamilyParaType == "楼板")
            {
                btn_AddFamilyList.Enabled = false;
                btn_DeleteFamilyList.Enabled = false;
                btn_OpenFamilyPath.Enabled = false;
            }
            else
            {
                btn_AddFamilyList.Enabled = true;
                btn_DeleteFamilyList.Enabled = true;
                btn_OpenFamilyPath.Enabled = true;
            }
        }

        /// <summary>
        /// The literal is the same as the radio button's Text in the designer, so this matches what
        /// GetMateState would produce.
        /// </summary>
        private void rdb_FamilyMc_Click(object sender, EventArgs e)
        {
            m_FamilyParaMat = "混凝土";
            ShowFamilyListContent();
        }

        private void rdb_FamilyMs_Click(object sender, EventArgs e)
        {
            m_FamilyParaMat = "钢";
            ShowFamilyListContent();
        }

        private void dgv_FamilyList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicking a column header gives a RowIndex of -1, which has no record behind it.
            if (e.RowIndex < 0)
            {
                return;
            }
            // Re-queries with the current conditions and matches the clicked row by its displayed
            // name; if no record has that name, the detail panes are left as they are.
            SetQueryCondition();
            List<DbFamilySection> sqlResult = m_DbFm.FindFamilyInfo();

            string strName = dgv_FamilyList.Rows[e.RowIndex].Cells["FamilyName"].Value.ToString();
            DbFamilySection dbFs = sqlResult.FirstOrDefault(f => f.Name ==
                strName);
            if (dbFs != null)
            {
                ShowFamilyAttribute(dbFs);
            }
        }

        private void dgv_FamilySymbol_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The type name comes from the clicked row, and the family name from column 1
            // (FamilyName) of the first selected family row; both go to m_ExtFm to read that
            // type's size parameters.
            string strFs = dgv_FamilySymbol.Rows[e.RowIndex].Cells[0].Value.ToString();
            string strName = dgv_FamilyList.SelectedRows[0].Cells[1].Value.ToString();

            Dictionary<string, string>  strFsPara = m_ExtFm.FindFamilyParaSize(strName, strFs);

            ShowFamilySymbolSize(strFsPara);
        }

        private void btn_Default_Click(object sender, EventArgs e)
        {
            DialogResult rType = MessageBox.Show("恢复默认会删除所有的设置，是否继续？", "提示", MessageBoxButtons.OKCancel);
            if (rType == DialogResult.OK)
            {
                // The tree is rebuilt and the database file is deleted and recreated. Closing
                // first and reopening afterwards leaves the form with an open database for the
                // queries that follow.
                IntiTreeView();
                m_DbFm.CloseDataBase();
                m_DbFm.DeleteDataBase();
                m_DbFm.OpenDataBase();
                MessageBox.Show("恢复成功!");
            }
        }

        private void btn_ParaFile_Click(object sender, EventArgs e)
        {
            m_DbFm.DirectDbFile();
        }

        private void btn_AddFamilyList_Click(object sender, EventArgs e)
        {
            // Families are only added under a shape node; the parent text passes the category to
            // the edit dialog.
            if (tv_FamilySymbol.SelectedNode.Parent == null)
            {
                return;
            }

            Hi_DlgEditFamilyManage m_newFm = new Hi_DlgEditFamilyManage(m_ExtFm, tv_FamilySymbol.SelectedNode.Parent.Text);
            DialogResult rType = m_newFm.ShowDialog();
            if (rType == DialogResult.OK)
            {
                if (!m_newFm.bIsSuccess)
                {
                    return;
                }
                // Checks that the name is unique within the same category, shape and material,
                // using the conditions plus "Name"; a match aborts with a message.
                SetQueryCondition();
                m_DbFm.AddCondition("Name", m_newFm.strName);
                List<DbFamilySection> sqlResult = m_DbFm.FindFamilyInfo();
                if (sqlResult.Count != 0)
                {
                    MessageBox.Show("命名重复，请重新修改族名称");
                    return;
                }
                else
                {
                    DbFamilySection dbFs = new DbFamilySection();
                    // The grid holds the records for the current conditions. The first family
                    // added to an empty group becomes the representative ("是"), and later ones get
                    // "否".
                    if (dgv_FamilyList.RowCount != 0)
                    {
                        dbFs.Dep = "否";
                    }
                    else
                    {
                        dbFs.Dep = "是";
                    }
                    dbFs.Name = m_newFm.strName;
                    dbFs.NOTE = m_newFm.strNote;
                    dbFs.PATH = m_newFm.strPath;
                    dbFs.BarType = m_FamilyParaType;
                    dbFs.Kind = m_FamilyParaShape;
                    dbFs.Mat = m_FamilyParaMat;
                    m_DbFm.AddRecordValue(dbFs);
                }
            }
            // Runs whether or not the dialog returned OK, so the list always shows the database
            // state afterwards.
            ShowFamilyListContent();
        }

        private void btn_DeleteFamilyList_Click(object sender, EventArgs e)
        {
            if (tv_FamilySymbol.SelectedNode.Parent == null)
            {
                return;
            }

            // One query serves all selected rows; each row is matched by its displayed name, and
            // names with no matching record are skipped.
            SetQueryCondition();
            List<DbFamilySection> sqlResult = m_DbFm.FindFamilyInfo();

            foreach (DataGridViewRow row in dgv_FamilyList.SelectedRows)
            {
                string strName = row.Cells["FamilyName"].Value.ToString();
                DbFamilySection dbFs = sqlResult.FirstOrDefault(f => f.Name ==
                    strName);
                if (dbFs != null)
                {
                    m_DbFm.DeleteRecordValue(dbFs);
                }
            }
            ShowFamilyListContent();
        }

        private void btn_EditFamilyList_Click(object sender, EventArgs e)
        {
            if (tv_FamilySymbol.SelectedNode == null)
            {
                return;
            }

            if (tv_FamilySymbol.SelectedNode.Parent == null)
            {
                return;
            }
            // ReturnSelRowIdx counts rows that have any selected cell, so exactly one row must be
            // involved.
            List<int> rowsIdx = ReturnSelRowIdx();
            if (rowsIdx.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("未选中任何条目");
                return;
            }
            else if (rowsIdx.Count > 1)
            {
                System.Windows.Forms.MessageBox.Show("选中条目不能多于1条");
                return;
            }

            Hi_DlgEditFamilyManage dlg = new Hi_DlgEditFamilyManage(m_ExtFm, tv_FamilySymbol.SelectedNode.Parent.Text);
            int rowIdx = rowsIdx[0];
            // Convert.ToString turns a null cell value into an empty string instead of throwing.
            string strName = Convert.ToString(dgv_FamilyList.Rows[rowIdx].Cells["FamilyName"].Value);
            dlg.strName = strName;
            dlg.strPath = Convert.ToString(dgv_FamilyList.Rows[rowIdx].Cells["FamilyPath"].Value);
            dlg.strNote = Convert.ToString(dgv_FamilyList.Rows[rowIdx].Cells["FamilyNote"].Value);
            dlg.Text = "编辑族";
            DialogResult rType = dlg.ShowDialog();
            if (rType == DialogResult.OK)
            {
                SetQueryCondition();
                // Wall and floor names shown in the grid may have been filled in from the model
                // when the stored name was empty (see ShowFamilyListContent). For those, the
                // lookup uses only category, shape and material.
                if (m_FamilyParaType != "墙" && m_FamilyParaType != "楼板")
                {
                    m_DbFm.AddCondition("Name", strName);
                }

                List<DbFamilySection> sqlResult = m_DbFm.FindFamilyInfo();
                // Updates only when the lookup is unambiguous; zero or several matches leave the
                // database unchanged.
                if (sqlResult.Count != 1)
                {
                    return;
                }
                DbFamilySection dbFs = sqlResult[0];
                dbFs.Name = dlg.strName;
                dbFs.PATH = dlg.strPath;
                dbFs.NOTE = dlg.strNote;
                m_DbFm.ModifyRecordValue(dbFs);
            }
            // Reloads the list and reselects the edited row's index. ShowFamilyListContent falls
            // back to row 0 if that index is no longer valid.
            ShowFamilyListContent(rowIdx);
        }

        private void btn_OpenFamilyPath_Click(object sender, EventArgs e)
        {
            if (tv_FamilySymbol.SelectedNode.Parent == null)
            {
                return;
            }
            List<string> strFullName = new List<string>();
            // A row counts as selected when any of its four cells (representative, name, path,
            // note) is selected; its path is then collected once.
            int nFsCount = dgv_FamilyList.Rows.Count;
            for (int i = 0; i < nFsCount; i++)
            {
                string strFmName = Convert.ToString(dgv_FamilyList.Rows[i].Cells["FamilyPath"].Value);
                for (int j = 0; j < 4; j++)
                {
                    if (dgv_FamilyList.Rows[i].Cells[j].Selected)
                    {
                        strFullName.Add(strFmName);
                        break;
                    }
                }
            }
            foreach (string filename in strFullName)
            {
                // The /Select switch makes Explorer open the containing folder with the file
                // highlighted; one Explorer process starts for each collected path.
                string args = string.Format("/Select, {0}", filename);
                Process.Start("explorer.exe", args);
            }
        }

        private void btn_SelDepFamily_Click(object sender, EventArgs e)
        {
            if (tv_FamilySymbol.SelectedNode.Parent == null)
            {
                return;
            }
            List<int> selRowIdx = ReturnSelRowIdx();
            if (selRowIdx.Count == 0)
            {
                MessageBox.Show("请选择一个族条目！");
                return;
            }
            else if (selRowIdx.Count > 1)
            {
                MessageBox.Show("选择的条目过多！");
                return;
            }

            // Fetches the chosen record before the reset loop. That loop may also reset this same
            // record, which is why "是" is set on it only afterwards.
            DbFamilySection dbFs = ReturnGvFsAttribute(selRowIdx[0]);
            if (dbFs == null)
            {
                return;
            }

            // Clears the representative flag on every row of the current group, so at most one
            // representative remains once the chosen record is marked.
            for (int i = 0; i < dgv_FamilyList.RowCount; i++)
            {
                string strRep = Convert.ToString(dgv_FamilyList.Rows[i].Cells["FamilyRep"].Value);
                if (strRep == "是")
                {
                    DbFamilySection dbFsTemp = ReturnGvFsAttribute(i);
                    if (dbFsTemp != null)
                    {
                        dbFsTemp.Dep = "否";
                        m_DbFm.ModifyRecordValue(dbFsTemp);
                    }
                }
            }

            dbFs.Dep = "是";
            m_DbFm.ModifyRecordValue(dbFs);
            // Re-reads the selection so the reload keeps the same row highlighted.
            List<int> rowsIdx = ReturnSelRowIdx();
            if (rowsIdx.Count > 0)
            {
                ShowFamilyListContent(rowsIdx[0]);
            }
        }

        private void btn_FamilySecDone_Click(object sender, EventArgs e)
        {
            if (tv_FamilySymbol.SelectedNode == null)
            {
                return;
            }
            if (tv_FamilySymbol.SelectedNode.Parent == null)
            {
                return;
            }
            List<int> rowsIdx = ReturnSelRowIdx();
            if (rowsIdx.Count != 1)
            {
                MessageBox.Show("选择的条目数不正确，请选择一个族类型进行修改");
                return;
            }

            DbFamilySection dbFs = ReturnGvFsAttribute(rowsIdx[0]);
            if (dbFs == null)
            {
                return;
            }
            
            // Works out the section type from the selected tree node. Its dimension field keys
            // (strSec) line up by index with the mapping grid rows, which ShowFamilyAttribute
            // built from the same section type.
            string strSectionText = tv_FamilySymbol.SelectedNode.Text;
            EN_SECTIONTYPE enSec = Hi_TString.GetBarSectionID(strSectionText);
            List<string> strSec = Hi_TString.GetSecCharByType(enSec);

            int nRow = dgv_FamilyCompare.Rows.Count;
            for (int i = 0; i < nRow; i++)
            {
                // Row i of the mapping grid supplies the value for field strSec[i]. Column 1 holds
                // the Revit parameter name entered by the user.
                string strColValue = dgv_FamilyCompare.Rows[i].Cells[1].Value.ToString();
                m_DbFm.AddCondition(strSec[i], strColValue);
            }
            // Every dimension field this section does not use is written as an empty string. For
            // example, if strSec is {"B","H"}, the other eight keys are set to "".
            List<string> strBreakBar = new List<string>() { "B", "H", "U", "T", "D", "F",
                    "U1", "T1", "D1", "F1" };
            foreach (string str in strBreakBar)
            {
                if (!strSec.Contains(str))
                {
                    m_DbFm.AddCondition(str, "");
                }
            }

            // Writes the collected field conditions onto the chosen record, then redraws its panes
            // so the grid shows the stored values.
            m_DbFm.ModifyRecordValueBySQL(dbFs);
            ShowFamilyAttribute(dbFs);

            MessageBox.Show("设置完成");
        }

        private void cbx_FamilyViewList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the chosen view of the open family document in the hosted WPF control.
            string strViewName = cbx_FamilyViewList.Text;
            m_ExtFm.SetHostElement(eH_FamilyView, strViewName);
        }
        #endregion

        #region Private function
        private void GetMateState()
        {
            // Starts empty so the material is "" when neither radio button is checked.
            m_FamilyParaMat = "";
            if (rdb_FamilyMc.Checked)
            {
                m_FamilyParaMat = rdb_FamilyMc.Text;
            }
            else if(rdb_FamilyMs.Checked)
            {
                m_FamilyParaMat = rdb_FamilyMs.Text;
            }
        }

        private void IntiTreeView ()
        {
            // Clearing first keeps the reset button from adding a second copy of the four root
            // categories.
            tv_FamilySymbol.Nodes.Clear();

            //墙
            TreeNode tn = new TreeNode();
            tn.Text = "墙";
            TreeNode tnWallBase = new TreeNode();
            tnWallBase.Text = "基本墙";
            tn.Nodes.Add(tnWallBase);

            //楼板
            TreeNode tnFloor = new TreeNode();
            tnFloor.Text = "楼板";
            TreeNode tnFlorNormal = new TreeNode();
            tnFlorNormal.Text = "楼板";
            tnFloor.Nodes.Add(tnFlorNormal);

            //结构框架
            TreeNode tnBeam = new TreeNode();
            tnBeam.Text = "结构框架";
            // The beam and column shape nodes come from the section types listed for GIRDER_BEAM
            // and RECTANGLE_COLUMN. The node text is the section's display text, which
            // GetBarSectionID later maps back to the type.
            List<EN_SECTIONTYPE> enBar = Hi_TString.GetBeamSectionEnum(EN_ELEMENTTYPE.GIRDER_BEAM);
            foreach (EN_SECTIONTYPE en in enBar)
            {
                TreeNode tnType = new TreeNode();
                tnType.Text = Hi_TString.GetBarSectionText(en);
                tnBeam.Nodes.Add(tnType);
            }

            //结构柱
            TreeNode tnColumn = new TreeNode();
            tnColumn.Text = "结构柱";
            List<EN_SECTIONTYPE> enColumn = Hi_TString.GetBeamSectionEnum(EN_ELEMENTTYPE.RECTANGLE_COLUMN);
            foreach (EN_SECTIONTYPE en in enColumn)
            {
                TreeNode tnType = new TreeNode();
                tnType.Text = Hi_TString.GetBarSectionText(en);
                tnColumn.Nodes.Add(tnType);
            }

            tv_FamilySymbol.Nodes.Add(tn);
            tv_FamilySymbol.Nodes.Add(tnFloor);
            tv_FamilySymbol.Nodes.Add(tnBeam);
            tv_FamilySymbol.Nodes.Add(tnColumn);

            // Expands all four categories and scrolls the first one into view.
            tn.ExpandAll();
            tnFloor.ExpandAll();
            tnBeam.ExpandAll();
            tnColumn.ExpandAll();

            tn.EnsureVisible();
        }

        /// <summary>
        /// nSelIdx is the row to select after reloading; its default of 0 selects the first family.
        /// </summary>
        private void ShowFamilyListContent(int nSelIdx = 0)
        {
            ClearPropertyForm();
            // An empty category means a root node is selected, so no group is defined and the list
            // is emptied.
            if (m_FamilyParaType == "")
            {
                dgv_FamilyList.Rows.Clear();
                return;
            }

            List<DbFamilySection> sqlResult = null;

            SetQueryCondition();
            sqlResult = m_DbFm.FindFamilyInfo();

            // For wall and slab categories, records with an empty stored name are given a display
            // name looked up from the model for that category.
            if (m_FamilyParaType.Contains("墙") || m_FamilyParaType.Contains("板"))
            {
                for (int i = 0; i < sqlResult.Count; i++)
                {
                    if (sqlResult[i].Name == "")
                    {
                        sqlResult[i].Name = m_ExtFm.FindWallSlabInfo(m_FamilyParaType);
                    }
                }
            }

            dgv_FamilyList.Rows.Clear();
            if (sqlResult.Count == 0)
            {
                return;
            }
            
            // Adds that many empty rows at once; they are then filled by index in query order.
            dgv_FamilyList.Rows.Add(sqlResult.Count);
            for (int i = 0; i < sqlResult.Count; i++)
            {
                DbFamilySection dbFs = sqlResult[i];
                dgv_FamilyList.Rows[i].Cells["FamilyRep"].Value = dbFs.Dep;
                dgv_FamilyList.Rows[i].Cells["FamilyName"].Value = dbFs.Name;
                dgv_FamilyList.Rows[i].Cells["FamilyPath"].Value = dbFs.PATH;
                dgv_FamilyList.Rows[i].Cells["FamilyNote"].Value = dbFs.NOTE;
            }
            dgv_FamilyList.Refresh();

            // Clamps an out-of-range selection to the first row. For example, with 3 rows and
            // nSelIdx 5, row 0 is selected.
            if (nSelIdx >= dgv_FamilyList.Rows.Count)
            {
                nSelIdx = 0;
            }
            for (int i = 0; i < dgv_FamilyList.RowCount; i++)
            {
                if (i == nSelIdx)
                {
                    dgv_FamilyList.Rows[i].Selected = true;
                }
                else
                {
                    dgv_FamilyList.Rows[i].Selected = false;
                }
            }
            if (sqlResult.Count != 0)
            {
                // Loads the detail panes for the record behind the selected row; grid rows and
                // query results share the same index.
                ShowFamilyAttribute(sqlResult[nSelIdx]);
            }
        }

        private void ShowFamilyAttribute(DbFamilySection dbFs)
        {
            cbx_FamilyViewList.Items.Clear();
            dgv_FamilyCompare.Rows.Clear();
            dgv_FamilySymbol.Rows.Clear();

            // A PATH of "从样板" means the family has no file of its own. m_FmyDoc is then set to
            // null, and the later lookups go by family name instead of by document.
            if (dbFs.PATH != "从样板")
            {
                bool bVal = m_ExtFm.OpenFamilyDocument(dbFs.PATH);
                if (!bVal)
                {
                    // If the family document fails to open, the panes stay empty after being
                    // cleared above.
                    return;
                } 
            }
            else
            {
                m_ExtFm.m_FmyDoc = null;
            }

            // Refreshes the material so that SetQueryCondition, used in the loop below, queries
            // the right group.
            GetMateState();
            if (m_ExtFm.m_FmyDoc != null)
            {
                List<string> strViewList = m_ExtFm.FindViewList();
                m_ExtFm.SetHostElement(eH_FamilyView, "");
                cbx_FamilyViewList.Items.AddRange(strViewList.ToArray());
                // Setting the index raises SelectedIndexChanged, which shows the first view in the
                // preview host.
                cbx_FamilyViewList.SelectedIndex = 0;
            }
            else
            {
                cbx_FamilyViewList.Items.Clear();
                eH_FamilyView.Child = null;
            }

            //参数对照
            if (dbFs.BarType == "墙" || dbFs.BarType == "楼板")
            {
                // Walls and floors have a single fixed mapping: thickness to the structural layer
                // thickness.
                dgv_FamilyCompare.Rows.Add();
                dgv_FamilyCompare.Rows[0].Cells[0].Value = "厚度";
                dgv_FamilyCompare.Rows[0].Cells[1].Value = "结构层厚度";
            }
            else
            {
                // Beam and column sections get one row per dimension label. Each value is the
                // stored field for that dimension, read with fresh conditions plus the family
                // name.
                EN_SECTIONTYPE enSec = Hi_TString.GetBarSectionID(dbFs.Kind);
                List<string> strText = Hi_TString.GetSecTextByType(enSec);
                List<string> strSec = Hi_TString.GetSecCharByType(enSec);
                for (int i = 0; i < strText.Count; i++)
                {
                    dgv_FamilyCompare.Rows.Add();
                    dgv_FamilyCompare.Rows[i].Cells[0].Value = strText[i];

                    SetQueryCondition();
                    m_DbFm.AddCondition("Name", dbFs.Name);
                    string strValue = m_DbFm.FindFieldInfo(strSec[i]);
                    dgv_FamilyCompare.Rows[i].Cells[1].Value = strValue;
                }
            }
            dgv_FamilyCompare.Refresh();

            //类型
            List<string> strFsymbol = null;
            // Type names come from the open family document, or by family name when there is no
            // document.
            if (m_ExtFm.m_FmyDoc != null)
            {
                strFsymbol = m_ExtFm.FindFamilySymbolList();
            }
            else
            {
                strFsymbol = m_ExtFm.FindFamilySymbolList(dbFs.Name);
            }
            for (int i = 0; i < strFsymbol.Count; i++)
            {
                dgv_FamilySymbol.Rows.Add();
                dgv_FamilySymbol.Rows[i].Cells[0].Value = strFsymbol[i];
            }

            //类型参数
            string strCurSymbol = "";
            // The parameters of the first type are shown by default; with no types, an empty type
            // name is passed.
            if (strFsymbol.Count != 0)
            {
                strCurSymbol = strFsymbol[0];
            }
            
            Dictionary<string, string> strFsPara = null;
            if (m_ExtFm.m_FmyDoc != null)
            {
                strFsPara = m_ExtFm.FindFamilyParaSize(dbFs.Name, strCurSymbol);
            }
            else
            {
                strFsPara = m_ExtFm.FindFamilyParaSize(dbFs.Name, strCurSymbol);
            }
            ShowFamilySymbolSize(strFsPara);
        }

        private void ShowFamilySymbolSize(Dictionary<string, string> strFsPara)
        {
            dgv_FamilySymbolPara.Rows.Clear();
            // Dictionary Keys and Values enumerate in the same order, so index i pairs a parameter
            // name with its value.
            for (int i = 0; i < strFsPara.Count; i++)
            {
                dgv_FamilySymbolPara.Rows.Add();
                dgv_FamilySymbolPara.Rows[i].Cells[0].Value = strFsPara.Keys.ToList()[i];
                dgv_FamilySymbolPara.Rows[i].Cells[1].Value = strFsPara.Values.ToList()[i];
            }            
        }

        private void SetQueryCondition()
        {
            // These three conditions define the current group. Callers that need a single record
            // add a "Name" condition afterwards, before querying.
            m_DbFm.AddCondition("BarType", m_FamilyParaType);
            m_DbFm.AddCondition("Kind", m_FamilyParaShape);
            m_DbFm.AddCondition("Mat", m_FamilyParaMat);
        }

        private void ClearPropertyForm()
        {
            // Empties the preview and the three detail grids; the view combo is cleared separately
            // by ShowFamilyAttribute.
            m_ExtFm.ClearHostElement(eH_FamilyView);
            dgv_FamilyCompare.Rows.Clear();
            dgv_FamilySymbol.Rows.Clear();
            dgv_FamilySymbolPara.Rows.Clear();
        }

        private List<int> ReturnSelRowIdx()
        {
            List<int> rowsIdx = new List<int>();
            // Collects each row index once, however many of its cells are selected. A fully
            // selected row therefore counts as one row.
            foreach (DataGridViewCell cell in dgv_FamilyList.SelectedCells)
            {
                int nRowIdx = cell.RowIndex;
                if (!rowsIdx.Contains(nRowIdx))
                {
                    rowsIdx.Add(nRowIdx);
                }
            }

            return rowsIdx;
        }

        private string  ReturnGvFsName(int nRowsIdx)
        {
            // An index past the last row gives "", so the record lookup that follows finds nothing
            // for it.
            if (nRowsIdx >= dgv_FamilyList.RowCount)
            {
                return "";
            }
            string strName = Convert.ToString(dgv_FamilyList.Rows[nRowsIdx].Cells["FamilyName"].Value);
            return strName;
        }

        /// <summary>
        /// Returns the first record in the current group with that row's name, or null if none
        /// matches.
        /// </summary>
        private DbFamilySection ReturnGvFsAttribute(int nRowsIdx)
        {
            string strName = ReturnGvFsName(nRowsIdx);
            SetQueryCondition();
            m_DbFm.AddCondition("Name", strName);
            List<DbFamilySection> dbFsList = m_DbFm.FindFamilyInfo();
            if (dbFsList.Count == 0)
            {
                return null;
            }
            return dbFsList[0];
        }
        #endregion

        #region Variables
        /// <summary>
        /// Revit-side helper supplied by the caller; it owns the open family document (m_FmyDoc)
        /// and the preview content.
        /// </summary>
        private Hi_RvtFamilyManage m_ExtFm;
        /// <summary>
        /// Database helper owned by this form: opened on Load, closed on FormClosing, and recreated
        /// by the reset button.
        /// </summary>
        private Hi_DbFamilyManage m_DbFm = new Hi_DbFamilyManage();
        /// <summary>
        /// The category, shape and material strings are the group currently shown;
        /// SetQueryCondition turns them into query conditions.
        /// </summary>
        private string m_FamilyParaType = "";
        private string m_FamilyParaShape = "";
        private string m_FamilyParaMat = "";
        #endregion
    }
}
