/*
 * Edits the export settings held by a Hi_NewExtModel. On load the form copies them into the
 * controls. The user checks levels, which form standard floors between consecutive checked levels,
 * then stacks natural floors from those standard floors. 确认 writes everything back, saves it and
 * calls CreateModel. The level grid feeds the standard-floor list box, which feeds the
 * natural-floor grid, and an edit to one rebuilds those below it. A natural-floor refresh that
 * finds any standard floor ends in UpdateFalse, so the shared fields follow the controls while the
 * user works, not only on 确认. Standard floors travel as display strings and are turned back into
 * levels by AnalysisStdFlrString.
 */
using Autodesk.Revit.DB;
using RevitElment;
using RevitGeo;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
namespace RevitModel
{
    public partial class Hi_DlgExtModel : Form
    {
        /// <summary>
        /// Settings object shared with the caller: the form reads it on load and writes into it
        /// through UpdateFalse, and ReadParaFile, SaveParaFile and CreateModel all act on it.
        /// </summary>
        private Hi_NewExtModel m_Opera;
        public Hi_DlgExtModel(Hi_NewExtModel opera)
        {
            InitializeComponent();
            m_Opera = opera;
        }
        private void Hi_DlgExtModel_Load(object sender, EventArgs e)
        {
            IntiForm();
        }
        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void IntiForm()
        {
            // The order is required. Parameters are read before IntiElementPara copies them into
            // the controls. Controls and level grid are filled before IntiStandardFloor, whose
            // natural-floor refresh runs UpdateFalse and copies every control back into m_Opera;
            // run earlier, it would overwrite the loaded values with designer defaults.
            m_Opera.ReadParaFile();
            IntiElementPara();
            IntiPhase();
            IntiRevitLevel();
            IntiStandardFloor();
            IntiNaturaFloor();
            // Index 0 is the item "1", so inserting a standard floor adds one natural floor unless
            // the user picks more.
            cbx_InstertSf.SelectedIndex = 0;
        }
        /// <summary>
        /// 初始化参数
        /// </summary>
        private void IntiElementPara()
        {
            // If an access throws partway, the empty catch leaves the controls after that point at
            // their designer defaults. Slots 0 to 7 of m_seList map in order to beam, column,
            // brace, wall, wall hole, slab, stair and load.
            try
            {
                rbt_FloorByRefFlr.Checked = m_Opera.m_isByRefFlr;
                rbt_FloorByLevel.Checked = !m_Opera.m_isByRefFlr;
                chk_DividByFloor.Checked = m_Opera.m_dividByFloor;
                chk_SelGrid.Checked = m_Opera.m_isFollowAxis;
                chk_SelBeam.Checked = m_Opera.m_seList[0];
                chk_SelCol.Checked = m_Opera.m_seList[1];
                chk_SelBrace.Checked = m_Opera.m_seList[2];
                chk_SelWall.Checked = m_Opera.m_seList[3];
                chk_SelWallHole.Checked = m_Opera.m_seList[4];
                chk_SelSlab.Checked = m_Opera.m_seList[5];
                chk_SelStair.Checked = m_Opera.m_seList[6];
                chk_SelLoad.Checked = m_Opera.m_seList[7];
                tbx_MoveX.Text = m_Opera.m_MoveX.ToString();
                tbx_MoveY.Text = m_Opera.m_MoveY.ToString();
            }
            catch { }
        }
        /// <summary>
        /// 初始化Revit标高
        /// </summary>
        private void IntiRevitLevel()
        {
            // Rows keep the order of ReturnExistLevel; UpdateFalse later matches row i to item i
            // of a fresh ReturnExistLevel call by position alone.
            dgv_LevelInfo.Rows.Clear();
            List<Hi_RcLevel> lselList = m_Opera.ReturnExistLevel();
            int rowIndex = 0;
            bool isSelect;
            foreach (Hi_RcLevel level in lselList)
            {
                dgv_LevelInfo.Rows.Add();
                // A level is preselected when IsStructural is non-zero or its id was saved in
                // m_slList; the space column is checked only from m_spaceList.
                isSelect = level.IsStructural == 0 ? false : true;
                if (m_Opera.m_slList.Contains(level.rvtLevel.Id.IntegerValue))
                {
                    isSelect = true;
                }
                this.dgv_LevelInfo.Rows[rowIndex].Cells[0].Value = isSelect;
                this.dgv_LevelInfo.Rows[rowIndex].Cells[1].Value = level.Name;
                this.dgv_LevelInfo.Rows[rowIndex].Cells[2].Value = level.Elevation;
                isSelect = false;
                if (m_Opera.m_spaceList.Contains(level.rvtLevel.Id.IntegerValue))
                {
                    isSelect = true;
                }
                this.dgv_LevelInfo.Rows[rowIndex].Cells[3].Value = isSelect;
                rowIndex++;
            }
            ControlSpaceEnable();//控制空间层可选
        }
        /// <summary>
        /// 初始化阶段
        /// </summary>
        private void IntiPhase()
        {
            // Only the last phase in the list starts checked, which matches the default m_phaseIdx
            // chosen in UpdateFalse.
            List<string> phaseNames = m_Opera.ReturnPhaseList();
            int rowIndex = 0;
            foreach (string strName in phaseNames)
            {
                dgv_Phase.Rows.Add();
                dgv_Phase.Rows[rowIndex].Cells[0].Value = false;
                if (rowIndex == phaseNames.Count - 1)
                {
                    dgv_Phase.Rows[rowIndex].Cells[0].Value = true;
                }
                dgv_Phase.Rows[rowIndex].Cells[1].Value = strName;
                rowIndex++;
            }
        }
        /// <summary>
        /// 初始化标准层
        /// </summary>
        private void IntiStandardFloor()
        {
            //通过获取的标高列表生成标准层列表
            List<string> firstStdFlr = new List<string>();
            List<string> topStdFlr = new List<string>();
            // EditedFormattedValue is read instead of Value so that a checkbox the user has just
            // clicked counts before its edit is committed, which matters when this runs from
            // CellContentClick.
            for (int i = 0; i < dgv_LevelInfo.Rows.Count; i++)
            {
                //选中标识
                bool isSel = Convert.ToBoolean(dgv_LevelInfo.Rows[i].Cells[0].EditedFormattedValue);
                bool isSp = Convert.ToBoolean(dgv_LevelInfo.Rows[i].Cells[3].EditedFormattedValue);
                string levName = dgv_LevelInfo.Rows[i].Cells[1].Value.ToString();
                // Checked levels without the space flag bound regular standard floors; checked
                // levels with the flag become space floors; unchecked rows are ignored whatever
                // their space flag.
                if (isSel)
                {
                    if (!isSp)
                    {
                        firstStdFlr.Add(levName);
                    }
                    else
                    {
                        topStdFlr.Add(levName);
                    }
                }
            }
            if (firstStdFlr.Count == 0)
            {
                lbx_StdFlr.Items.Clear();
            }
            // N regular levels give N-1 floors numbered from 1, each spanning one checked level to
            // the next in row order; space floors follow. Example: checked L1, L2, L3 plus space
            // level R gives "1:L1～L2", "2:L2～L3", "空间层:R". The ':' and '～' separators are what
            // AnalysisStdFlrString splits on.
            if (firstStdFlr.Count > 1 || topStdFlr.Count > 0)
            {
                lbx_StdFlr.Items.Clear();
                for (int i = 0; i < firstStdFlr.Count - 1; i++)
                {
                    string strValue = (i + 1).ToString() + ":";
                    strValue += firstStdFlr[i] + "～" + firstStdFlr[i + 1];
                    lbx_StdFlr.Items.Add(strValue);
                }
                for (int i = 0; i < topStdFlr.Count; i++)
                {
                    string strValue = "空间层:" + topStdFlr[i];
                    lbx_StdFlr.Items.Add(strValue);
                }
                // Either condition into this block adds at least one item, so index 0 exists.
                lbx_StdFlr.SelectedIndex = 0;
            }
            // The natural-floor grid refers to standard floors by number, so it is redrawn from
            // m_ntrFlr against the new list.
            IntiNaturaFloor();
        }
        /// <summary>
        /// 初始化自然层
        /// </summary>
        private void IntiNaturaFloor()
        {
            // Gathers the bottom (tempLvList) and top (reallvList) level of each two-level
            // standard floor in list order, so index k in both lists is standard floor k+1. Space
            // floors yield one level and are skipped. baseElevation starts at the bottom of the
            // first item.
            List<Hi_RcLevel> reallvList = new List<Hi_RcLevel>();
            List<Hi_RcLevel> tempLvList = new List<Hi_RcLevel>();
            double baseElevation = 0;
            for (int i = 0; i < lbx_StdFlr.Items.Count; i++)
            {
                string strValue = lbx_StdFlr.Items[i].ToString();
                List<Hi_RcLevel> tempList = AnalysisStdFlrString(strValue);
                if (tempList.Count >= 2)
                {
                    tempLvList.Add(tempList[0]);
                    reallvList.Add(tempList[1]);
                    if (i == 0) { baseElevation = tempLvList[0].Elevation; }
                }
            }
            dgv_FloorList.Rows.Clear();
            if (reallvList.Count == 0) { return; }
            int gridIndex = 0;
            // Each id in m_ntrFlr names the bottom level of a standard floor. A row is added only
            // for ids that still match one. Unmatched ids vanish from the grid, and once
            // UpdateFalse rebuilds m_ntrFlr from the grid, they vanish from m_Opera too.
            foreach (int nFlr in m_Opera.m_ntrFlr)
            {
                int index = tempLvList.FindIndex(e => e.rvtLevel.Id.IntegerValue.Equals(nFlr));
                //添加自然层
                if (index != -1)
                {
                    dgv_FloorList.Rows.Add();
                    this.dgv_FloorList.Rows[gridIndex].Cells[0].Value = gridIndex + 1;
                    this.dgv_FloorList.Rows[gridIndex].Cells[1].Value = index + 1;
                    // Height is top minus bottom elevation, rounded. The bottom-elevation column
                    // is a running sum from the first standard floor's bottom, not the level's own
                    // elevation. Example: floors 1 (0 to 3000) and 2 (3000 to 6600), with m_ntrFlr
                    // holding bottoms of 1, 1, 2, give heights 3000, 3000, 3600 and bottoms 0,
                    // 3000, 6000.
                    int stdFlrHeight = (int)Math.Round(reallvList[index].Elevation - tempLvList[index].Elevation);
                    this.dgv_FloorList.Rows[gridIndex].Cells[2].Value = stdFlrHeight;
                    this.dgv_FloorList.Rows[gridIndex].Cells[3].Value = (int)Math.Round(baseElevation);
                    baseElevation += stdFlrHeight;
                    gridIndex++;
                }
            }
            // A shift box holding no number is left to 确认, which says so.
            try
            {
                UpdateFalse();
            }
            catch (FormatException)
            {
            }
        }
        /// <summary>
        /// 更新Falses
        /// </summary>
        private void UpdateFalse()
        {
            // Copies the whole form state into m_Opera: rule flags, element types, shift, selected
            // and space level ids, standard-floor levels, natural-floor ids and phase index.
            m_Opera.m_isByRefFlr = rbt_FloorByRefFlr.Checked;
            m_Opera.m_dividByFloor = chk_DividByFloor.Checked;
            m_Opera.m_isFollowAxis = chk_SelGrid.Checked;
            m_Opera.m_seList[0] = chk_SelBeam.Checked;
            m_Opera.m_seList[1] = chk_SelCol.Checked;
            m_Opera.m_seList[2] = chk_SelBrace.Checked;
            m_Opera.m_seList[3] = chk_SelWall.Checked;
            m_Opera.m_seList[4] = chk_SelWallHole.Checked;
            m_Opera.m_seList[5] = chk_SelSlab.Checked;
            // The stair slot is stored as false whatever its check box holds; that box is hidden
            // in the designer.
            m_Opera.m_seList[6] = false;
            m_Opera.m_seList[7] = chk_SelLoad.Checked;
            // Empty or non-numeric text throws a FormatException here; the settings after it are
            // then left as they were.
            m_Opera.m_MoveX = Convert.ToDouble(tbx_MoveX.Text);
            m_Opera.m_MoveY = Convert.ToDouble(tbx_MoveY.Text);
            // Row i of dgv_LevelInfo is paired with lvList[i] by position, which assumes
            // ReturnExistLevel returns levels in the same order as when the grid was filled.
            List<Hi_RcLevel> lvList = m_Opera.ReturnExistLevel();
            m_Opera.m_slList.Clear();
            m_Opera.m_spaceList.Clear();
            for (int i = 0; i < dgv_LevelInfo.Rows.Count; i++)
            {
                bool isSel = Convert.ToBoolean(dgv_LevelInfo.Rows[i].Cells[0].EditedFormattedValue);
                if (isSel)
                {
                    m_Opera.m_slList.Add(lvList[i].rvtLevel.Id.IntegerValue);
                }
                isSel = Convert.ToBoolean(dgv_LevelInfo.Rows[i].Cells[3].EditedFormattedValue);
                if (isSel)
                {
                    m_Opera.m_spaceList.Add(lvList[i].rvtLevel.Id.IntegerValue);
                }
            }
            // One-level items go to m_spaceLev. Two-level items go to the parallel m_btnLev and
            // m_topLev, so m_btnLev[k] is the bottom of standard floor k+1.
            m_Opera.m_topLev.Clear();
            m_Opera.m_btnLev.Clear();
            m_Opera.m_spaceLev.Clear();
            for (int i = 0; i < lbx_StdFlr.Items.Count; i++)
            {
                string strValue = lbx_StdFlr.Items[i].ToString();
                List<Hi_RcLevel> tempList = AnalysisStdFlrString(strValue);
                if (tempList.Count == 1)
                {
                    m_Opera.m_spaceLev.Add(tempList[0]);
                }
                else if (tempList.Count == 2)
                {
                    m_Opera.m_btnLev.Add(tempList[0]);
                    m_Opera.m_topLev.Add(tempList[1]);
                }
            }
            // Column 1 holds the 1-based standard-floor number, mapped through m_btnLev back to a
            // level id; this keeps m_ntrFlr in step with the grid rows.
            m_Opera.m_ntrFlr.Clear();
            for (int i = 0; i < dgv_FloorList.Rows.Count; i++)
            {
                int index = Convert.ToInt32(dgv_FloorList.Rows[i].Cells[1].Value);
                m_Opera.m_ntrFlr.Add(m_Opera.m_btnLev[index - 1].rvtLevel.Id.IntegerValue);
            }
            // Defaults to the last phase. When several rows are checked, the last checked one
            // wins; with no rows at all the index is -1.
            m_Opera.m_phaseIdx = dgv_Phase.Rows.Count - 1;
            for (int i = 0; i < dgv_Phase.Rows.Count; i++)
            {
                bool isSel = Convert.ToBoolean(dgv_Phase.Rows[i].Cells[0].EditedFormattedValue);
                if (isSel)
                {
                    m_Opera.m_phaseIdx = i;
                }
            }
        }
        /// <summary>
        /// 全选事件处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SelAll_Click(object sender, EventArgs e)
        {
            // Only column 0 changes; rebuilding the standard floors also redraws the natural
            // floors.
            for (int i = 0; i < this.dgv_LevelInfo.Rows.Count; i++)
            {
                this.dgv_LevelInfo.Rows[i].Cells[0].Value = true;
            }
            IntiStandardFloor();
        }
        /// <summary>
        /// 全消事件处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SelNothing_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dgv_LevelInfo.Rows.Count; i++)
            {
                this.dgv_LevelInfo.Rows[i].Cells[0].Value = false;
            }
            IntiStandardFloor();
        }
        /// <summary>
        /// 空间层全选事件处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SpaceAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dgv_LevelInfo.Rows.Count; i++)
            {
                this.dgv_LevelInfo.Rows[i].Cells[3].Value = true;
            }
            // The first checked level stays the bottom of the first standard floor.
            ControlSpaceEnable();
            IntiStandardFloor();
        }
        /// <summary>
        /// 空间层全消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_SpaceNull_Click(object sender, EventArgs e)
        {
            // No ControlSpaceEnable call follows, since clearing space flags cannot put one on the
            // first checked level.
            for (int i = 0; i < this.dgv_LevelInfo.Rows.Count; i++)
            {
                this.dgv_LevelInfo.Rows[i].Cells[3].Value = false;
            }
            IntiStandardFloor();
        }
        /// <summary>
        /// 窗体关闭事件处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Hi_DlgExtModel_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        /// <summary>
        /// 链接事件处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_OpenNorratroModelFile_Click(object sender, EventArgs e)
        {
            // Explorer's "/select," switch opens the containing folder with the file highlighted.
            string strPath = m_Opera.GetFilePath();
            if (!File.Exists(strPath))
            {
                MessageBox.Show("未找到生成的YJK模型文件");
                return;
            }
            Process.Start("Explorer.exe", @"/select," + strPath);
        }
        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // A FormatException from the shift boxes stops here, before anything is saved or
            // built; the dialog stays open either way.
            try
            {
                UpdateFalse();
            }
            catch (FormatException)
            {
                MessageBox.Show("输入的数值格式不正确！");
                return;
            }
            m_Opera.SaveParaFile();
            m_Opera.CreateModel();
            MessageBox.Show("模型数据生成完毕，请在YJK软件中导入");
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Cancle_Click(object sender, EventArgs e)
        {
            // Saves whatever m_Opera holds. Refreshes that reached UpdateFalse have already pushed
            // the form state, so changes up to the last such refresh are kept even on cancel;
            // later control changes are not.
            m_Opera.SaveParaFile();
            Close();
            Dispose();
        }
        /// <summary>
        /// 插入标准层数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_InstertSF_Click(object sender, EventArgs e)
        {
            // Exactly one selected row is required unless the grid is empty. Floors then go at
            // position 0, otherwise just after the selected row.
            if (dgv_FloorList.SelectedRows.Count != 1 && dgv_FloorList.Rows.Count != 0)
            {
                MessageBox.Show("请选择一行进行插入");
                return;
            }
            int index = 0;
            if (dgv_FloorList.Rows.Count != 0)
            {
                index = dgv_FloorList.SelectedRows[0].Index + 1;
            }
            if (lbx_StdFlr.SelectedItem == null) { return; }
            string strValue = lbx_StdFlr.SelectedItem.ToString();
            // Space floors parse to a single level and are refused; what m_ntrFlr stores is the
            // bottom level id of the chosen standard floor.
            List<Hi_RcLevel> lvList = AnalysisStdFlrString(strValue);
            if (lvList.Count < 2) { return; }
            int layerID = lvList[0].rvtLevel.Id.IntegerValue;
            int intValue = Convert.ToInt32(cbx_InstertSf.Text);
            List<int> insList = new List<int>();
            for (int i = 0; i < intValue; i++)
            {
                insList.Add(layerID);
            }
            // Grid rows and m_ntrFlr entries line up one to one, because each refresh that
            // completes UpdateFalse rebuilds m_ntrFlr from the grid, so a grid position is a valid
            // list position here.
            m_Opera.m_ntrFlr.InsertRange(index, insList);
            IntiNaturaFloor();
            try
            {
                // Selects the last inserted row. Example: selected row index 1 and count 3 insert
                // at 2, 3 and 4, so row 4 is selected and row 0 deselected. One floor into an
                // empty grid gives insetEnd 0 and returns early.
                int insetEnd = index + intValue - 1;
                if (insetEnd > 0)
                {
                    dgv_FloorList.Rows[0].Selected = false;
                }
                else
                {
                    return;
                }
                dgv_FloorList.Rows[insetEnd].Selected = true;
            }
            catch { }
        }
        /// <summary>
        /// 删除自然层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_DeleteNF_Click(object sender, EventArgs e)
        {
            if (dgv_FloorList.SelectedRows.Count != 1)
            {
                MessageBox.Show("请选择一行进行删除");
                return;
            }
            int index = dgv_FloorList.SelectedRows[0].Index;
            // Uses the same row-to-list alignment as insertion. Afterwards the preceding row is
            // selected, or row 0 when the first row was removed; the catch covers a grid left
            // empty.
            m_Opera.m_ntrFlr.RemoveAt(index);
            IntiNaturaFloor();
            try
            {
                dgv_FloorList.Rows[0].Selected = false;
                int newSel = index - 1;
                if (newSel < 0)
                {
                    newSel = 0;
                }
                dgv_FloorList.Rows[newSel].Selected = true;
            }
            catch { }
        }
        /// <summary>
        /// 删除所有自然层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_DeleteNFAll_Click(object sender, EventArgs e)
        {
            // If any standard floor exists, the refresh also pushes the emptied list to m_Opera
            // through UpdateFalse.
            m_Opera.m_ntrFlr.Clear();
            IntiNaturaFloor();
        }
        /// <summary>
        /// 报表中标准层级的checkbox事件处理程序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_LevelInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks report row index -1.
            if (e.RowIndex < 0) { return; }
            if (dgv_LevelInfo.Rows[e.RowIndex].IsNewRow) { return; }
            // Only the select and space columns change the standard floors. ControlSpaceEnable
            // then reapplies the rule that the first checked level cannot be a space level.
            if (e.ColumnIndex == 3 || e.ColumnIndex == 0)
            {
                IntiStandardFloor();
            }
            ControlSpaceEnable();
        }
        /// <summary>
        /// 一键插入自然层按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_AllInsertNf_Click(object sender, EventArgs e)
        {
            // Replaces the natural floors with one per regular standard floor, in list order,
            // skipping space floors. Example: three regular standard floors give natural floors 1,
            // 2 and 3 using standard floors 1, 2 and 3.
            m_Opera.m_ntrFlr.Clear();
            for (int i = 0; i < lbx_StdFlr.Items.Count; i++)
            {
                string strValue = lbx_StdFlr.Items[i].ToString();
                List<Hi_RcLevel> lvList = AnalysisStdFlrString(strValue);
                if (lvList.Count < 2)
                {
                    continue;
                }
                m_Opera.m_ntrFlr.Add(lvList[0].rvtLevel.Id.IntegerValue);
            }
            IntiNaturaFloor();
        }
        /// <summary>
        /// 返回标准层配置的两个标高
        /// </summary>
        /// <param name="strValue"></param>
        private List<Hi_RcLevel> AnalysisStdFlrString(string strValue)
        {
            //标准层  
            List<Hi_RcLevel> hi_RcLevels = new List<Hi_RcLevel>();
            // Reverses the strings built by IntiStandardFloor, matching names against a fresh
            // ReturnExistLevel and taking the first match. It returns null when there is no ':'.
            // "空间层:name" yields one entry, null if the name matches no level. "n:a～b" yields
            // bottom and top. The result is empty when either name is missing.
            string[] stdFlrStr = strValue.Split(':');
            //若列表为空返回null
            if (stdFlrStr.Length < 2)
            {
                return null;
            }
            List<Hi_RcLevel> lvList = m_Opera.ReturnExistLevel();
            if (stdFlrStr[0].Equals("空间层"))
            {
                Hi_RcLevel hi_RcLevel = lvList.FirstOrDefault(t => t.Name.Equals(stdFlrStr[1]));
                hi_RcLevels.Add(hi_RcLevel);
                return hi_RcLevels;
            }
            string[] levName = stdFlrStr[1].Split('～');
            if (levName.Length < 2)
            {
                return hi_RcLevels;
            }
            Hi_RcLevel btnRcLevel = lvList.FirstOrDefault(t => t.Name.Equals(levName[0]));
            Hi_RcLevel tpRcLevel = lvList.FirstOrDefault(t => t.Name.Equals(levName[1]));
            if (btnRcLevel == null || tpRcLevel == null)
            {
                return hi_RcLevels;
            }
            hi_RcLevels.Add(btnRcLevel);
            hi_RcLevels.Add(tpRcLevel);
            return hi_RcLevels;
        }
        /// <summary>
        /// 控制空间层不可选
        /// </summary>
        private void ControlSpaceEnable()
        {
            // The first row with column 0 checked gets its space cell cleared, locked and grayed,
            // so the lowest boundary in row order always starts a regular standard floor. Every
            // other row's space cell is unlocked and white.
            bool isSel = false;
            for (int i = 0; i < dgv_LevelInfo.RowCount; i++)
            {
                bool isStd = Convert.ToBoolean(dgv_LevelInfo.Rows[i].Cells[0].EditedFormattedValue);
                if (isStd && !isSel)
                {
                    dgv_LevelInfo.Rows[i].Cells[3].Value = false;
                    dgv_LevelInfo.Rows[i].Cells[3].ReadOnly = true;
                    dgv_LevelInfo.Rows[i].Cells[3].Style.BackColor = System.Drawing.Color.Gray;
                    isSel = true;
                    continue;
                }
                dgv_LevelInfo.Rows[i].Cells[3].ReadOnly = false;
                dgv_LevelInfo.Rows[i].Cells[3].Style.BackColor = System.Drawing.Color.White;
            }
        }

        private void btn_SetBasePoint_Click(object sender, EventArgs e)
        {
            // Fills the shift boxes with the base point coordinates scaled by -1 and rounded to
            // whole numbers; m_Opera sees them only at the next UpdateFalse.
            Mi_XYZ point = m_Opera.BasePointCoord() * -1;
            tbx_MoveX.Text = Math.Round(point.X).ToString();
            tbx_MoveY.Text = Math.Round(point.Y).ToString();
        }
    }
}
