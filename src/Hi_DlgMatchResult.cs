/*
 * Lists the differences found between a Revit model and a structural model, grouped by category,
 * and lets the user check entries to highlight them in Revit or correct them. On Load, m_mi reads
 * its data, the combo box gets one item per category, and the grid is filled. On close, m_mi
 * exports. The combo box index picks a result list from m_mi, and grid row i always stands for
 * entry i of that list. Any change to the list must therefore be followed by RefreshListBox, or
 * rows and entries drift apart. The modify handlers remove corrected entries from the returned
 * list, then rebuild the grid and the category count.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RevitTool;

namespace RevitModel {  
    public partial class Hi_DlgMatchResult : Form {
        /// <summary>
        /// Source of every list, detail text and Revit action; it is set in the constructor, so it
        /// is ready before Load.
        /// </summary>
        Hi_MmModelInfo m_mi;
        public Hi_DlgMatchResult(Hi_MmModelInfo mi) {
            this.InitializeComponent();
            m_mi = mi;
        }

        /// <summary>
        /// ReadFile must come before IntiFormPara, which builds the combo box from m_mi data;
        /// StartEvent runs only after the form is filled.
        /// </summary>
        private void Hi_DlgMatchResult_Load(object sender, EventArgs e) {
            Hi_DlgControl.MoveDlgPosLT(this);
            m_mi.ReadFile();
            IntiFormPara();
            m_mi.StartEvent();
        }        

        /// <summary>
        /// Each item is the category name plus its count. For example, a name "X" with
        /// ReturnDifferentInfo 3 becomes "X(3个)". With no categories, nothing is selected and the
        /// grid stays empty.
        /// </summary>
        void IntiFormPara() {
            cbx_MatchRst.Items.Clear();
            int num = m_mi.ReturnTypeNum();
            for (int i = 0; i < num; i++) {
                string str = m_mi.ReturnTypeName(i);
                str += "(" + m_mi.ReturnDifferentInfo(i) + "个)";
                cbx_MatchRst.Items.Add(str);
            }
            if (cbx_MatchRst.Items.Count != 0) {
                cbx_MatchRst.SelectedIndex = 0;
                RefreshListBox();
            }
            // Slab and WallHole results offer no length text, so that list option is disabled for
            // them.
            if (m_mi.GetElementType() == "Slab" ||
                m_mi.GetElementType() == "WallHole") {
                chk_sizeInfo.Enabled = false;
            }
        }

		/// <summary>
		/// Only the selected item is rewritten, so after a correction its count drops. For example,
		/// "X(3个)" becomes "X(1个)" once two entries are removed.
		/// </summary>
		void RefreshCbxList() {
			int index = cbx_MatchRst.SelectedIndex;
			string str = m_mi.ReturnTypeName(index);
			str += "(" + m_mi.ReturnDifferentInfo(index) + "个)";
			cbx_MatchRst.Items[index] = str;
		}
		
        /// <summary>
        /// Rebuilds the grid from the current category's list in the same order, with every row
        /// checked. Row text depends on the two display boxes. With section "A" and length "B" both
        /// on, it is "A  B"; with only length on, it is "B"; with both off, it is empty.
        /// </summary>
        private void RefreshListBox() {
            int index = cbx_MatchRst.SelectedIndex;
            dgv_RstList.Rows.Clear();
            List<Hi_MmRst> rstList = m_mi.ReturnValueList(index);
            if (rstList.Count == 0) {
                RefreshTextBox();
                return;
            }        
            for (int i = 0; i < rstList.Count; i++)
            {
                Hi_MmRst rst = rstList[i];
                string str = "";         
                if (chk_secInfo.Checked) {
                    str += rst.secTip;
                }
                if (chk_sizeInfo.Checked) {
                    if (str != "") {
                        str += "  ";
                    }
                    str += rst.lenTip;
                }                
                dgv_RstList.Rows.Add();
                dgv_RstList.Rows[i].Cells[0].Value = true;
                dgv_RstList.Rows[i].Cells[1].Value = str;
            }
            RefreshTextBox();
        }

        /// <summary>
        /// Every field is cleared first, so an entry without Revit or structural data never shows
        /// stale values from the last selection.
        /// </summary>
        void RefreshTextBox() {
            tbx_RLevel.Text =
                tbx_rCoord1X.Text = tbx_rCoord1Y.Text = tbx_rCoord1Z.Text =
                    tbx_rCoord2X.Text = tbx_rCoord2Y.Text = tbx_rCoord2Z.Text = "";
            tbx_YFlr.Text =
                tbx_yCoord1X.Text = tbx_yCoord1Y.Text = tbx_yCoord1Z.Text =
                    tbx_yCoord2X.Text = tbx_yCoord2Y.Text = tbx_yCoord2Z.Text = "";
			tbx_DetailInfo.Text = "";
			int index = cbx_MatchRst.SelectedIndex;
            List<Hi_MmRst> rstList = m_mi.ReturnValueList(index);
			if (rstList.Count == 0) {
                return;
            }
            if (dgv_RstList.SelectedRows.Count == 0) {
                return;
            }
            // The selected row's index is used directly as the position in the list, which relies
            // on the grid order matching the list order.
            int index1 = dgv_RstList.SelectedRows[0].Index;
            Hi_MmRst rst = rstList[index1];
            // An ID of -1 means this side has no element, and its fields stay blank. A second
            // point of (-10000, -10000, -10000) is likewise left blank.
            if (rst.nRvtID != -1) {
                tbx_RLevel.Text = rst.rLevel;
                tbx_rCoord1X.Text = rst.rPt1.X.ToString();
                tbx_rCoord1Y.Text = rst.rPt1.Y.ToString();
                tbx_rCoord1Z.Text = rst.rPt1.Z.ToString();
                if (rst.rPt2.X != -10000 || rst.rPt2.Y != -10000 || rst.rPt2.Z != -10000) {
                    tbx_rCoord2X.Text = rst.rPt2.X.ToString();
                    tbx_rCoord2Y.Text = rst.rPt2.Y.ToString();
                    tbx_rCoord2Z.Text = rst.rPt2.Z.ToString();
                }
            }
            if (rst.nNorratroID != -1) {
                // For example, floor number 3 shows as "第3自然层".
                tbx_YFlr.Text = "第" + rst.yFlrNo + "自然层";
                tbx_yCoord1X.Text = rst.yPt1.X.ToString();
                tbx_yCoord1Y.Text = rst.yPt1.Y.ToString();
                tbx_yCoord1Z.Text = rst.yPt1.Z.ToString();
                if (rst.yPt2.X != -10000 || rst.yPt2.Y != -10000 || rst.yPt2.Z != -10000) {
                    tbx_yCoord2X.Text = rst.yPt2.X.ToString();
                    tbx_yCoord2Y.Text = rst.yPt2.Y.ToString();
                    tbx_yCoord2Z.Text = rst.yPt2.Z.ToString();
                }
            }
            tbx_DetailInfo.Text = m_mi.ReturnDetailInfo(index, rst);
        }

        #region 控件操作事件

        /// <summary>
        /// The grid is rebuilt first. For categories whose name contains "几何定位", Revit-side results
        /// can only be shown and the others can only be corrected in bulk. btn_ModifyPart is never
        /// disabled here.
        /// </summary>
        private void cbx_MatchRst_SelectedIndexChanged(object sender, EventArgs e) {
            RefreshListBox();
            string str = (string)cbx_MatchRst.SelectedItem;
            bool bModify = true;
            bool bShow = true;
            if (str.Contains("几何定位")) {
                bool bRvt = str.Contains("Revit模型");
                bModify = !bRvt;
                bShow = bRvt;
            } else {
                bModify = true;
                bShow = true;
            }
            btn_ModifyAll.Enabled = bModify;
            btn_ShowPart.Enabled = bShow;
            btn_ShowALL.Enabled = bShow;
        }

        private void lBox_RstList_SelectedIndexChanged(object sender, EventArgs e) {
            RefreshTextBox();
        }

        /// <summary>
        /// Only the check column changes; row selection and the detail fields are untouched.
        /// </summary>
        private void btn_UnSelAll_Click(object sender, EventArgs e) {
            int num = dgv_RstList.Rows.Count;
            for (int i = 0; i < num; i++) {
                dgv_RstList.Rows[i].Cells[0].Value = false;
            }
        }

        private void btn_SelAll_Click(object sender, EventArgs e) {
            int num = dgv_RstList.Rows.Count;
            for (int i = 0; i < num; i++) {
                dgv_RstList.Rows[i].Cells[0].Value = true;
            }
        }

        /// <summary>
        /// Checked rows map by index into rstList. If any checked entry fails bCorrect, nothing is
        /// shown at all. Revit IDs are collected without duplicates, so two entries for one element
        /// produce a single ID.
        /// </summary>
        private void btn_ShowPart_Click(object sender, EventArgs e) {
            int index = cbx_MatchRst.SelectedIndex;
            List<Hi_MmRst> rstList = m_mi.ReturnValueList(index);
            if (rstList.Count == 0) {
                return;
            }
            List<int> rvList = new List<int>();
            for (int i = 0; i < dgv_RstList.Rows.Count; i++) {
                bool bcheck = Convert.ToBoolean(dgv_RstList.Rows[i].Cells[0].Value);
                if (bcheck) {
                    Hi_MmRst rst = rstList[i];
                    if (!m_mi.bCorrect(rst)) {
                        return;
                    }
                    if (!rvList.Contains(rst.nRvtID)) {
                        rvList.Add(rst.nRvtID);
                    }
                }
            }
            if (rvList.Count > 0) {
                m_mi.ShowElement(rvList);
            }
        }

        /// <summary>
        /// This works like the partial show, but it runs over every entry regardless of check
        /// state. A non-empty list that passes bCorrect always yields at least one ID.
        /// </summary>
        private void btn_ShowALL_Click(object sender, EventArgs e) {
            int index = cbx_MatchRst.SelectedIndex;
            List<Hi_MmRst> rstList = m_mi.ReturnValueList(index);
            if (rstList.Count == 0) {
                return;
            }
            List<int> rvList = new List<int>();
            for (int i = 0; i < rstList.Count; i++) {
                Hi_MmRst rst = rstList[i];
                if (!m_mi.bCorrect(rst)) {
                    return;
                }
                if (!rvList.Contains(rst.nRvtID)) {
                    rvList.Add(rst.nRvtID);
                }
            }
            m_mi.ShowElement(rvList);
        }

        /// <summary>
        /// Entries that bIgnore rejects are skipped. An entry is keyed by its Revit ID if it has
        /// one, and otherwise by its structural ID. Entries with both IDs at -1 are dropped.
        /// </summary>
        private void btn_ModifyPart_Click(object sender, EventArgs e) {
            int index = cbx_MatchRst.SelectedIndex;
            List<Hi_MmRst> rstList = m_mi.ReturnValueList(index);
            if (rstList.Count == 0) {
                return;
            }
            List<int> rvList = new List<int>();
            List<int> norratroList = new List<int>();
            List<Hi_MmRst> mRstList = new List<Hi_MmRst>();
            for (int i = 0; i < dgv_RstList.Rows.Count; i++) {
                bool bcheck = Convert.ToBoolean(dgv_RstList.Rows[i].Cells[0].Value);
                if (bcheck) {
                    Hi_MmRst rst = rstList[i];
                    if (m_mi.bIgnore(index, rst)) {
                        continue;
                    }
                    if (rst.nRvtID != -1) {
                        mRstList.Add(rst);
                        if (!rvList.Contains(rst.nRvtID)) {
                            rvList.Add(rst.nRvtID);
                        }
                    } else if (rst.nNorratroID != -1) {
                        mRstList.Add(rst);
                        if (!norratroList.Contains(rst.nNorratroID)) {
                            norratroList.Add(rst.nNorratroID);
                        }
                    }
                }
            }
            if (rvList.Count > 0 || norratroList.Count > 0) {
                m_mi.ModifyElement(index, mRstList);
                // Removal goes by the collected IDs, not by check state. An unchecked entry that
                // shares an ID with a corrected one disappears too. Removal must come before
                // RefreshListBox, which rebuilds the rows from this list.
                rstList.RemoveAll(t => rvList.Contains(t.nRvtID) || norratroList.Contains(t.nNorratroID));
                RefreshListBox();
                RefreshCbxList();
				return;
            }
            // This is reached only when no checked entry produced an ID, so ModifyElement was not
            // called.
            MessageBox.Show("未选中任何需要修正的模型！");
		}

        private void btn_ModifyAll_Click(object sender, EventArgs e) {
            int index = cbx_MatchRst.SelectedIndex;
            List<Hi_MmRst> rstList = m_mi.ReturnValueList(index);
            if (rstList.Count == 0) {
                return;
            }
            List<int> rvList = new List<int>();
            List<Hi_MmRst> mRstList = new List<Hi_MmRst>();
            for (int i = 0; i < rstList.Count; i++) {
                Hi_MmRst rst = rstList[i];
                // One failing entry cancels the whole run before anything is modified; a member
                // only in the structural model has no Revit element (ID -1) to check.
                if (rst.nRvtID != -1 && !m_mi.bCorrect(rst)) {
                    return;
                }
                if (m_mi.bIgnore(index, rst)) {
                    continue;
                }
                // Only the first entry per Revit ID goes to ModifyElement, and every one without a
                // Revit element. Later duplicates are still removed from the list by ID.
                if (rst.nRvtID == -1 || !rvList.Contains(rst.nRvtID)) {
                    rvList.Add(rst.nRvtID);
                    mRstList.Add(rst);
                }
            }
            m_mi.ModifyElement(index, mRstList);
            // rvList holds -1 as soon as one modified entry lacks a Revit element. In that case,
            // every entry with ID -1 is removed, including ignored ones. Ignored entries that
            // share a modified Revit ID are removed as well.
            rstList.RemoveAll(t => rvList.Contains(t.nRvtID));
            RefreshListBox();
            RefreshCbxList();
        }

        /// <summary>
        /// The window width grows or shrinks by 370 to reveal or hide the detail panels to the
        /// right. "-&gt;" means collapsed, which is the starting state, since the initial client
        /// width only covers the result list. For example, a width of 520 becomes 890 and the label
        /// becomes "&lt;-".
        /// </summary>
        private void btn_PutAway_Click(object sender, EventArgs e) {
            System.Drawing.Size size = this.Size;
            if (btn_PutAway.Text == "<-") {
                btn_PutAway.Text = "->";
                size.Width -= 370;
            } else {
                btn_PutAway.Text = "<-";
                size.Width += 370;
            }
            this.Size = size;
        }

        /// <summary>
        /// Runs on every close, however the form is dismissed, so m_mi's export happens exactly
        /// once per dialog.
        /// </summary>
        private void Hi_DlgMatchResult_FormClosed(object sender, FormClosedEventArgs e) {
            m_mi.ExportFile();
        }

        private void chk_secInfo_Click(object sender, EventArgs e) {
            RefreshListBox();
        }

        private void chk_sizeInfo_Click(object sender, EventArgs e) {
            RefreshListBox();
        }

		/// <summary>
		/// Clicking outside the check column records the currently selected rows in selList.
		/// Clicking a check cell of one of those rows then sets every recorded row to the opposite
		/// of the value read from the clicked row. For example, rows 2, 4 and 5 are recorded, and
		/// row 4 reads true, so all three become false. A check cell outside the recorded rows
		/// leaves the others alone.
		/// </summary>
		private void dgv_RstList_CellClick(object sender, DataGridViewCellEventArgs e) {
			RefreshTextBox();
			if (e.ColumnIndex == 0) {
				if (!selList.Contains(e.RowIndex)) {
					return;
				}
				bool bSelected = Convert.ToBoolean(dgv_RstList.Rows[e.RowIndex].Cells[0].Value);
				foreach (int index in selList) {
					dgv_RstList.Rows[index].Cells[0].Value = !bSelected;
				}
			} else {
				selList.Clear();
				foreach (DataGridViewRow row in dgv_RstList.SelectedRows) {
					selList.Add(row.Index);
				}
			}
		}
		#endregion
	}
}
