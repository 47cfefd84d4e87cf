/*
 * Lets the user choose, for each floor, a Revit level, a view on that level and a .dwy drawing,
 * then hands every row to the Hi_OperaDrawingDwy object that supplies all the data. The
 * constructor stores the drawing kind and that object. On Load, the radio buttons and title are
 * labelled for kinds 0 to 3, and one grid row is built per floor. Changing a row's level refills
 * its views, and clicking a style button refills every row's drawing list; each of these paths
 * reports the chosen drawing through IntiParaPathValue with the row index. OK copies the rows into
 * DateGridViewPara objects, closes the form and calls OnDraw per row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RevitTool;
using RevitElment;

namespace RevitModel
{
    public partial class Hi_DlgDrawingDwy : Form
    {
        /// <summary>
        /// Snapshot of one grid row, taken in btn_OK_Click so the values outlive the form. nFlrNo
        /// is the 1-based floor number from column 1, and the three strings are the displayed texts
        /// of the level, view and drawing cells.
        /// </summary>
        public class DateGridViewPara
        {
            /// <summary>
            /// Defaults to selected, matching the check state IntiGridView gives each new row.
            /// </summary>
            public bool bSel = true;
            public int nFlrNo;
            public string strLevelName = "";
            public string strViewName = "";
            public string strDrawing = "";
        }

        /// <summary>
        /// Drawing kind chosen by the caller. IntiFormInfo labels kinds 0 to 3, and the same number
        /// is passed to GetDwyFilePath, GetShowDwyInfo and OnDraw. Any other value leaves the
        /// designer labels in place.
        /// </summary>
        private int m_Type;
        /// <summary>
        /// Supplies the floor count, levels, views and drawing files, and receives each chosen
        /// drawing and the final draw calls. It is set in the constructor because Load uses it at
        /// once.
        /// </summary>
        private Hi_OperaDrawingDwy m_Opdr;

        public Hi_DlgDrawingDwy(int nType,Hi_OperaDrawingDwy opera)
        {
            InitializeComponent();
            this.m_Type = nType;
            this.m_Opdr = opera;
          
        }

        //---------------------------------------------------------------UI事件-----------------------------////
       
        private void Hi_DlgDrawingDwy_Load(object sender, EventArgs e)
        {
            //内置化
            IntiFormInfo();
            //初始化数据表格
            IntiGridView();
        }

        //--------------------------------------------------------------初始化窗体信息---------------
        private void IntiFormInfo()
        {
            // Kinds 0 and 3 show one style button, kind 1 shows two and kind 2 shows three. Hidden
            // buttons can't be clicked, so IntiDrawSetting only receives styles that the current
            // kind shows.
            switch (this.m_Type)
            {
                case 0:
                    rbt_Type1.Text = "平面表示法";
                    rbt_Type2.Visible = false;
                    rbt_Type3.Visible = false;
                    this.Text = "梁施工图绘制";
                    break;
                case 1:
                    rbt_Type1.Text = "截面注写法";
                    rbt_Type2.Text = "列表注写法";
                    rbt_Type3.Visible = false;
                    this.Text = "柱施工图绘制";
                    break;
                case 2:
                    rbt_Type1.Text = "截面注写法";
                    rbt_Type2.Text = "列表注写法";
                    rbt_Type3.Text = "平面整体法";
                    this.Text = "墙施工图绘制";
                    break;
                case 3:
                    rbt_Type1.Text = "平面表示法";
                    rbt_Type2.Visible = false;
                    rbt_Type3.Visible = false;
                    this.Text = "板施工图绘制";
                    break;
                default:
                    break;
            }
        }

        //---------------------------------------------------------初始化数据表格-----------------------
        private void IntiGridView()
        {
            //清空数据
            dgv_DrawingList.Rows.Clear();
            //获取工程层数
            int nFloor = this.m_Opdr.ReturnFloorNum();
            //遍历层数
            for (int i = 0; i < nFloor; i++)
            {
                //添加一行记录
                dgv_DrawingList.Rows.Add();
                //设置显示选择 默认选择
                dgv_DrawingList.Rows[i].Cells[0].Value = true;
                //设置层号
                dgv_DrawingList.Rows[i].Cells[1].Value = i + 1;
                //设置Revit的标高列表
                DataGridViewComboBoxCell LevelCell = dgv_DrawingList.Rows[i].Cells[2] as DataGridViewComboBoxCell;
                // With no Revit levels, the row keeps only its check box and floor number, and its
                // level, view and drawing cells stay empty.
                if (this.m_Opdr.ReturnLevelList().Count == 0)
                {
                    continue;
                }

                // Every row gets the full level list as choices, and the floor's own level, from
                // ReturnLevelNameByEve with the 0-based row index, is then selected.
                LevelCell.Items.AddRange(this.m_Opdr.ReturnLevelList().ToArray());
                //根据当前构件获取相应的Level名称
                string strLevelName = this.m_Opdr.ReturnLevelNameByEve(i);
                if (this.m_Opdr.ReturnLevelList().Count != 0)
                {
                    this.dgv_DrawingList.Rows[i].Cells[2].Value = strLevelName;
                }

                //根据标高名获取视图列表
                DataGridViewComboBoxCell ViewCell = dgv_DrawingList.Rows[i].Cells[3] as DataGridViewComboBoxCell;
                // The view choices follow the selected level, and the first view returned is
                // selected by default.
                ViewCell.Items.Clear();
                List<string> viewList = this.m_Opdr.ReturnViewList(strLevelName);
                ViewCell.Items.AddRange(viewList.ToArray());
                dgv_DrawingList.Rows[i].Cells[3].Value = viewList[0];
                //获取施工图纸列表
               
                //使用存储app文件夹下文件名称
                DataGridViewComboBoxCell drawingCell = this.dgv_DrawingList.Rows[i].Cells[4] as DataGridViewComboBoxCell;

                // Files are looked up by kind and 1-based floor. Each choice is the name from
                // Hi_TFilePath.ReturnFileName plus .dwy, and the fixed missing-drawing text is
                // always appended last, so the list is never empty.
                List<string> AppPath = this.m_Opdr.GetDwyFilePath(m_Type, i + 1);
                drawingCell.Items.Clear();
                for (int k = 0; k < AppPath.Count; k++)
                {
                    string dwyName = Hi_TFilePath.ReturnFileName(AppPath[k]);
                    drawingCell.Items.Add(dwyName + ".dwy");
                }
                drawingCell.Items.Add("图纸不存在");
                // The style is 0, 1 or 2 depending on which radio button is checked, and stays 0
                // when none is checked.
                int style = 0;
                if (this.rbt_Type1.Checked)
                {
                    style = 0;
                }
                else if (this.rbt_Type2.Checked)
                {
                    style = 1;
                }
                else if (this.rbt_Type3.Checked)
                {
                    style = 2;
                }
                // GetShowDwyInfo returns either one of the paths or the missing-drawing text. A
                // real path is reduced the same way as the list items, so the cell value matches
                // one of the choices.
                string strName = this.m_Opdr.GetShowDwyInfo(AppPath,m_Type,style);
                string strExist = strName;
                if (strName != "图纸不存在")
                {
                    strExist = Hi_TFilePath.ReturnFileName(strName)+".dwy";
                }
                this.dgv_DrawingList.Rows[i].Cells[4].Value = strExist;
                if (strExist != "图纸不存在")
                {
                    // Only a real drawing name is reported, keyed by the 0-based row index.
                    this.m_Opdr.IntiParaPathValue(i, strExist);
                }
              
            }
          
        }
       
        //--------------------------------------------------------------------------------------
        //全选设置
        private void btn_SelAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dgv_DrawingList.Rows.Count; i++)
            {
                dgv_DrawingList.Rows[i].Cells[0].Value = true;
            }
        }
        //反选设置
        private void btn_UnSelAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.dgv_DrawingList.Rows.Count; i++)
            {
                // Convert.ToBoolean turns a null cell into false, so an unset box becomes checked;
                // every other box flips.
                bool bState = Convert.ToBoolean(dgv_DrawingList.Rows[i].Cells[0].Value);
                dgv_DrawingList.Rows[i].Cells[0].Value = !bState;
            }
        }
        //DrawingList 对话框
        private void dgv_DrawingList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            //判断是不是选中
            //content变化
            // A click on a row's drawing (column 4; the grid has no column 5) opens its settings,
            // which take that drawing for the floor when closed.
            if (e.ColumnIndex == 4 && e.RowIndex != -1)
            {
                string strPath = this.dgv_DrawingList.Rows[e.RowIndex].Cells[4].Value.ToString();
               
                // The missing-drawing entry opens nothing; any other name goes to ShowLineDialog
                // with the 0-based row index.
                if (strPath == "图纸不存在")
                {
                    return;
                }
                this.m_Opdr.ShowLineDialog(e.RowIndex, strPath);

            }
        }
        //标高变化时更新视图列表
        private void dgv_DrawingList_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            //判断是不是选中层号列,并且判断是否有行的数据
            if (e.ColumnIndex == 2 && e.RowIndex != -1)
            {
                //获取层号数据
                int nFloorNo = Convert.ToInt32(this.dgv_DrawingList.Rows[e.RowIndex].Cells[1].Value);
                // The row is found from its floor number minus one, not from e.RowIndex. The two
                // agree while rows stay in the order IntiGridView created them, with floor i+1 at
                // row i.
                DataGridViewComboBoxCell ViewCell = this.dgv_DrawingList.Rows[nFloorNo - 1].Cells[3] as DataGridViewComboBoxCell;
          
                if(ViewCell == null)
                {
                    return;
                }
                //根据标高设置视图列表
                string strLevel = this.dgv_DrawingList.Rows[nFloorNo - 1].Cells[2].Value.ToString();
                ViewCell.Items.Clear();
                List<string> viewList = this.m_Opdr.ReturnViewList(strLevel);
                ViewCell.Items.AddRange(viewList.ToArray());
                // Picking a new level always resets the view to the first one for that level,
                // replacing any earlier view choice in the row.
                this.dgv_DrawingList.Rows[nFloorNo - 1].Cells[3].Value = viewList[0];
                //根据当前施工图图纸初始化参数
                object objName = this.dgv_DrawingList.Rows[nFloorNo - 1].Cells[4].Value ;
                if (objName != null && objName.ToString() != "图纸不存在")
                {
                    string strPath = objName.ToString();
                    // This re-applies the row's current drawing after the level change; a floor
                    // without one has no file to read.
                    this.m_Opdr.IntiParaPathValue(nFloorNo - 1, strPath);
                }
            }
        }
        //-------------------------------------------------点击确定按钮
        private void btn_OK_Click(object sender, EventArgs e)
        {
            //获得数据表中的数据
            List<DateGridViewPara> dataa = new List<DateGridViewPara>();
            // Every row is copied, checked or not, and bSel carries the check state on to OnDraw.
            int Count = this.dgv_DrawingList.Rows.Count;
            //用于存储数据
            for (int i = 0; i < Count; i++)
            {
                DateGridViewPara para = new DateGridViewPara();
                //添加是否选择
                para.bSel = Convert.ToBoolean(this.dgv_DrawingList.Rows[i].Cells[0].Value);
                //添加控件层号数据
                para.nFlrNo = Convert.ToInt32(this.dgv_DrawingList.Rows[i].Cells[1].Value);
                //添加标高名
                para.strLevelName = this.dgv_DrawingList.Rows[i].Cells[2].Value.ToString();
                //添加视图名称
                para.strViewName = this.dgv_DrawingList.Rows[i].Cells[3].Value.ToString();
                //添加施工图名称
                para.strDrawing = this.dgv_DrawingList.Rows[i].Cells[4].Value.ToString();
                dataa.Add(para);
            }
            //先对窗口进行关闭，再进行绘制
            this.Close();
            // The rows were copied into dataa first because the grid is gone once the form is
            // closed. The form is not disposed here, inside its own click handler: under Mono the
            // message box below then never showed and ShowDialog never returned.
          
            //逐层绘制数据
            foreach (var par in dataa)
            {
                // OnDraw runs once per row, in row order, after the form is closed, with the same
                // kind used throughout the dialog.
                this.m_Opdr.OnDraw(par, m_Type);
            }

            MessageBox.Show("绘制完毕");

        }

        //-------------------------内部函数----------------------------------
        //根据绘图样式属性内置化窗体
        private void IntiDrawSetting(int nStyle)
        {
            //获取工程层数
            int nFloor = this.m_Opdr.ReturnFloorNum();
            //遍历层数
            for (int i = 0; i < nFloor; i++)
            { 
                //获取施工图纸列表
                DataGridViewComboBoxCell drawingCell = this.dgv_DrawingList.Rows[i].Cells[4] as DataGridViewComboBoxCell;

                // Walks ReturnFloorNum rows, the count IntiGridView created, and refills only the
                // drawing cells. Unlike IntiGridView, it takes the style from the clicked button
                // rather than the checked one, and leaves the level and view cells as they are.
                List<string> AppPath = this.m_Opdr.GetDwyFilePath(m_Type, i + 1);
                drawingCell.Items.Clear();
                for (int k = 0; k < AppPath.Count; k++)
                {
                    string dwyName = Hi_TFilePath.ReturnFileName(AppPath[k]);
                    drawingCell.Items.Add(dwyName + ".dwy");
                }
                drawingCell.Items.Add("图纸不存在");
                
                string strName = this.m_Opdr.GetShowDwyInfo(AppPath, m_Type, nStyle);
                string strExist = strName;
                if (strName != "图纸不存在")
                {
                    strExist = Hi_TFilePath.ReturnFileName(strName) + ".dwy";
                }
                this.dgv_DrawingList.Rows[i].Cells[4].Value = strExist;
                 object ObjStrName = this.dgv_DrawingList.Rows[i].Cells[4].Value;
                // As in IntiGridView, only a real drawing name is passed on.
                if (ObjStrName != null && strExist != "图纸不存在")
                {
                    string strPath = ObjStrName.ToString();
                    this.m_Opdr.IntiParaPathValue(i, strPath);
                }
            }
          
        }

        /// <summary>
        /// Each style button rebuilds every row's drawing choices for its own style: 0 here, 1 and
        /// 2 for the other two buttons.
        /// </summary>
        private void rbt_Type1_Click(object sender, EventArgs e)
        {
            //改变DataCell中施工图显示的结果
            this.IntiDrawSetting(0);
        }

        private void rbt_Type2_Click(object sender, EventArgs e)
        {
            this.IntiDrawSetting(1);
        }

        private void rbt_Type3_Click(object sender, EventArgs e)
        {
            this.IntiDrawSetting(2);
        }


    }
}
