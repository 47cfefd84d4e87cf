/*
 * Shows a settings dialog for placing a drawing as a backdrop and writes the user's choices back
 * into the shared Hi_LinerMapPara object. On load it takes the path passed to the constructor,
 * fills a checkbox grid with the layer names that m_LnPara returns for that path, and guesses the
 * drawing's kind and floor from the folder and file name. Nothing is saved while the dialog is
 * open. When it closes, the checked layers, insert point, scale ratio and six content flags are
 * copied into m_LnPara, so the caller reads them after the form has closed.
 */
using RevitGeo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace RevitModel
{
    public class Hi_DlgLinerMap : Form
    {
        private Hi_LinerMapPara m_LnPara;
        private Hi_LinerMapDraw m_LnDraw;

        private IContainer components = null;

        private GroupBox groupBox1;
        private DataGridView dgv_SelectLay;
        private Button btn_SelRev;
        private Button btn_SelAll;
        private DataGridViewCheckBoxColumn SelectLay;
        private DataGridViewTextBoxColumn LayName;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Label label2;
        private TextBox tbx_InsertY;
        private Label label3;
        private TextBox tbx_InsertX;
        private GroupBox groupBox5;
        private Label label4;
        private TextBox tbx_ControlRatio;
        private GroupBox groupBox6;
        private TextBox tbx_IndentifyDraw;
        private GroupBox groupBox7;
        private CheckBox chk_SelCurve;
        private CheckBox chk_SelPolyCurve;
        private CheckBox chk_SelText;
        private CheckBox chk_SelMutiText;
        private CheckBox chk_SelFill;
        private CheckBox chk_SelDim;
        private GroupBox groupBox2;
        private Label label1;
        private TextBox tbx_DwyPath;
        /// <summary>
        /// Path given to the constructor; it only reaches the read-only path box in the Load
        /// handler.
        /// </summary>
        string m_Path = "";
        public Hi_DlgLinerMap(Hi_LinerMapPara LnPara, Hi_LinerMapDraw LnDraw,string strPath)
        {
            m_LnPara = LnPara;
            m_LnDraw = LnDraw;
            m_Path=strPath;
            InitializeComponent();
        }

        private void Hi_DlgLinerMap_Load(object sender, EventArgs e)
        {
            tbx_DwyPath.Text = m_Path;

            // With no path the grid and identification box stay empty, so closing then leaves
            // strLays empty.
            if (tbx_DwyPath.Text == "")
                return;
            FillDrawLayTable();
            IndentifyDwy();


        }

        private void btn_SelAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgv_SelectLay.Rows.Count; i++)
            {
                dgv_SelectLay.Rows[i].Cells[0].Value = true;
            }
        }

        private void btn_SelRev_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgv_SelectLay.Rows.Count; i++)
            {
                // EditedFormattedValue gives the state the user sees, including a checkbox still
                // being edited, which Value may not have yet.
                bool bChecked = Convert.ToBoolean(dgv_SelectLay.Rows[i].Cells[0].EditedFormattedValue);
                dgv_SelectLay.Rows[i].Cells[0].Value = !bChecked;
            }
        }

        void FillDrawLayTable()
        {
            dgv_SelectLay.Rows.Clear();
            // The path is stored on the parameter object before ReturnLayNames is called.
            m_LnPara.strDwyPath = tbx_DwyPath.Text;
            List<string> layerNames = m_LnPara.ReturnLayNames(); 
            // Rows.Add(int) throws for counts below one, so an empty layer list adds no rows. Each
            // row starts checked.
            if (layerNames.Count > 0)
                dgv_SelectLay.Rows.Add( layerNames.Count);
            for (int i = 0; i < layerNames.Count; i++)
            {
                dgv_SelectLay.Rows[i].Cells[0].Value =true;
                dgv_SelectLay.Rows[i].Cells[1].Value = layerNames[i];
            }
        }

        /// <summary>
        /// Splits the path on both separators and takes the parent folder and the file name. Four
        /// characters, such as ".dwy", are cut from the name. Every digit goes into the floor and
        /// every other character into the type. For example, "...\施工图\BeamPlan3.dwy" gives the
        /// floor "3" and the type "BeamPlan", which becomes "梁施工图". "Wall2P" gives the floor "2"
        /// and the type "WallP".
        /// </summary>
        void IndentifyDwy()
        {
            string tempS = tbx_DwyPath.Text;
            // The drawing folder may end with '/' before 施工图 (Hi_TFilePath under Mono).
            string[] infos = tempS.Split('\\', '/');
            string strType = infos[infos.Length - 2];
            string strName = infos[infos.Length - 1];
            strName = strName.Remove(strName.Length - 4);
            string drawType = "";
            string floor = "";
            for (int i = 0; i < strName.Length; i++)
            {
                if (strName[i] <= '9' & strName[i] >= '0')
                {
                    floor += strName[i];
                }
                else
                {
                    drawType += strName[i];
                }
            }
            string str = "未成功识别";
            if (strType == "施工图")
            {
                str = "施工图：\r\n";
                // A type not listed here is shown as its raw letters.
                switch (drawType)
                {
                    case "BeamPlan":
                        drawType = "梁施工图";
                        break;
                    case "ColList":
                        drawType = "柱施工图-列表注写法";
                        break;
                    case "ColPlan":
                        drawType = "柱施工图-截面注写法";
                        break;
                    case "Detail":
                        drawType = "墙梁板柱整体施工图";
                        break;
                    case "Precast":
                        drawType = "预制构件施工图";
                        break;
                    case "SlabPm":
                        drawType = "楼板施工图";
                        break;
                    case "WallP":
                        drawType = "墙施工图-平面整体法";
                        break;
                    case "WallS":
                        drawType = "墙施工图-截面注写法";
                        break;
                    case "WallT":
                        drawType = "墙施工图-列表注写法";
                        break;
                }
                str = str + "    类型：" + drawType + "\r\n";
                str = str + "    楼层：第" + floor + "层";
            }
            else if (strType == "设计结果")
            {
                str = "设计结果：\r\n";
                str = str + "    类型：" + drawType + "\r\n";
                str = str + "    楼层：第" + floor + "层";
            }
                tbx_IndentifyDraw.Text = str;
        }

        private void Hi_DlgLinerMap_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_LnPara.strDwyPath =tbx_DwyPath.Text;
            m_LnPara.strLays.Clear();
            // AllowUserToAddRows is false, so Rows.Count equals the number of layers, with no
            // blank new-row entry.
            for (int i = 0; i < dgv_SelectLay.Rows.Count; i++)
            {
                bool bChecked = Convert.ToBoolean(dgv_SelectLay.Rows[i].Cells[0].EditedFormattedValue);
                string layName = Convert.ToString(dgv_SelectLay.Rows[i].Cells[1].Value);
                if (bChecked)
                {
                    // The checked layers replace those chosen before, so an unchecked one is
                    // left out.
                    m_LnPara.strLays.Add(layName);
                }
            }

            // Text that fails to parse in the current culture leaves the earlier value in m_LnPara
            // unchanged. The boxes start at "0", "0" and "1".
            double dVal;
            if (double.TryParse(tbx_InsertX.Text, out dVal))
                m_LnPara.dX = dVal;
            if (double.TryParse(tbx_InsertY.Text, out dVal))
                m_LnPara.dY = dVal;
            if (double.TryParse(tbx_ControlRatio.Text, out dVal))
                m_LnPara.Ratio = dVal;
            // The index order of bContent is line, polyline, single-line text, multi-line text,
            // fill, then dimension, and whoever reads the array must use the same order.
            m_LnPara.bContent[0] = chk_SelCurve.Checked;
            m_LnPara.bContent[1] = chk_SelPolyCurve.Checked;
            m_LnPara.bContent[2] = chk_SelText.Checked;
            m_LnPara.bContent[3] = chk_SelMutiText.Checked;
            m_LnPara.bContent[4] = chk_SelFill.Checked;
            m_LnPara.bContent[5] = chk_SelDim.Checked;
        }



        #region 窗体设计区域
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the layout. The path box is read-only, so the path comes only from the
        /// constructor. Every content checkbox starts checked, and the form stays on top of other
        /// windows.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hi_DlgLinerMap));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_SelRev = new System.Windows.Forms.Button();
            this.btn_SelAll = new System.Windows.Forms.Button();
            this.dgv_SelectLay = new System.Windows.Forms.DataGridView();
            this.SelectLay = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.LayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.tbx_ControlRatio = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tbx_InsertY = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbx_InsertX = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.tbx_IndentifyDraw = new System.Windows.Forms.TextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.chk_SelDim = new System.Windows.Forms.CheckBox();
            this.chk_SelFill = new System.Windows.Forms.CheckBox();
            this.chk_SelMutiText = new System.Windows.Forms.CheckBox();
            this.chk_SelText = new System.Windows.Forms.CheckBox();
            this.chk_SelPolyCurve = new System.Windows.Forms.CheckBox();
            this.chk_SelCurve = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbx_DwyPath = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_SelectLay)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_SelRev);
            this.groupBox1.Controls.Add(this.btn_SelAll);
            this.groupBox1.Controls.Add(this.dgv_SelectLay);
            this.groupBox1.Location = new System.Drawing.Point(12, 68);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(373, 389);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "图层列表";
            // 
            // btn_SelRev
            // 
            this.btn_SelRev.Location = new System.Drawing.Point(63, 360);
            this.btn_SelRev.Name = "btn_SelRev";
            this.btn_SelRev.Size = new System.Drawing.Size(52, 23);
            this.btn_SelRev.TabIndex = 2;
            this.btn_SelRev.Text = "反选";
            this.btn_SelRev.UseVisualStyleBackColor = true;
            this.btn_SelRev.Click += new System.EventHandler(this.btn_SelRev_Click);
            // 
            // btn_SelAll
            // 
            this.btn_SelAll.Location = new System.Drawing.Point(5, 360);
            this.btn_SelAll.Name = "btn_SelAll";
            this.btn_SelAll.Size = new System.Drawing.Size(52, 23);
            this.btn_SelAll.TabIndex = 1;
            this.btn_SelAll.Text = "全选";
            this.btn_SelAll.UseVisualStyleBackColor = true;
            this.btn_SelAll.Click += new System.EventHandler(this.btn_SelAll_Click);
            // 
            // dgv_SelectLay
            // 
            this.dgv_SelectLay.AllowUserToAddRows = false;
            this.dgv_SelectLay.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_SelectLay.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv_SelectLay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_SelectLay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SelectLay,
            this.LayName});
            this.dgv_SelectLay.Location = new System.Drawing.Point(6, 20);
            this.dgv_SelectLay.Name = "dgv_SelectLay";
            this.dgv_SelectLay.RowHeadersVisible = false;
            this.dgv_SelectLay.RowTemplate.Height = 23;
            this.dgv_SelectLay.Size = new System.Drawing.Size(360, 334);
            this.dgv_SelectLay.TabIndex = 0;
            // 
            // SelectLay
            // 
            this.SelectLay.FillWeight = 50.76142F;
            this.SelectLay.HeaderText = "捕捉状态";
            this.SelectLay.Name = "SelectLay";
            // 
            // LayName
            // 
            this.LayName.FillWeight = 149.2386F;
            this.LayName.HeaderText = "图层名称";
            this.LayName.Name = "LayName";
            this.LayName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.LayName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Location = new System.Drawing.Point(391, 162);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(203, 169);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "衬图参数";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.tbx_ControlRatio);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Location = new System.Drawing.Point(6, 108);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(191, 54);
            this.groupBox5.TabIndex = 1;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "图形控制参数";
            // 
            // tbx_ControlRatio
            // 
            this.tbx_ControlRatio.Location = new System.Drawing.Point(71, 22);
            this.tbx_ControlRatio.Name = "tbx_ControlRatio";
            this.tbx_ControlRatio.Size = new System.Drawing.Size(42, 21);
            this.tbx_ControlRatio.TabIndex = 1;
            this.tbx_ControlRatio.Text = "1";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "比例: 1：";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tbx_InsertY);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.tbx_InsertX);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Location = new System.Drawing.Point(6, 21);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(191, 81);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "插入原点坐标";
            // 
            // tbx_InsertY
            // 
            this.tbx_InsertY.Location = new System.Drawing.Point(38, 48);
            this.tbx_InsertY.Name = "tbx_InsertY";
            this.tbx_InsertY.Size = new System.Drawing.Size(120, 21);
            this.tbx_InsertY.TabIndex = 3;
            this.tbx_InsertY.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "Y:";
            // 
            // tbx_InsertX
            // 
            this.tbx_InsertX.Location = new System.Drawing.Point(38, 22);
            this.tbx_InsertX.Name = "tbx_InsertX";
            this.tbx_InsertX.Size = new System.Drawing.Size(120, 21);
            this.tbx_InsertX.TabIndex = 1;
            this.tbx_InsertX.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "X:";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.tbx_IndentifyDraw);
            this.groupBox6.Location = new System.Drawing.Point(391, 337);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(203, 103);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "图形识别";
            // 
            // tbx_IndentifyDraw
            // 
            this.tbx_IndentifyDraw.Location = new System.Drawing.Point(6, 20);
            this.tbx_IndentifyDraw.Multiline = true;
            this.tbx_IndentifyDraw.Name = "tbx_IndentifyDraw";
            this.tbx_IndentifyDraw.ReadOnly = true;
            this.tbx_IndentifyDraw.Size = new System.Drawing.Size(191, 75);
            this.tbx_IndentifyDraw.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.chk_SelDim);
            this.groupBox7.Controls.Add(this.chk_SelFill);
            this.groupBox7.Controls.Add(this.chk_SelMutiText);
            this.groupBox7.Controls.Add(this.chk_SelText);
            this.groupBox7.Controls.Add(this.chk_SelPolyCurve);
            this.groupBox7.Controls.Add(this.chk_SelCurve);
            this.groupBox7.Location = new System.Drawing.Point(391, 68);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(203, 94);
            this.groupBox7.TabIndex = 9;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "衬图内容";
            // 
            // chk_SelDim
            // 
            this.chk_SelDim.AutoSize = true;
            this.chk_SelDim.Checked = true;
            this.chk_SelDim.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelDim.Location = new System.Drawing.Point(106, 65);
            this.chk_SelDim.Name = "chk_SelDim";
            this.chk_SelDim.Size = new System.Drawing.Size(72, 16);
            this.chk_SelDim.TabIndex = 5;
            this.chk_SelDim.Text = "尺寸标注";
            this.chk_SelDim.UseVisualStyleBackColor = true;
            // 
            // chk_SelFill
            // 
            this.chk_SelFill.AutoSize = true;
            this.chk_SelFill.Checked = true;
            this.chk_SelFill.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelFill.Location = new System.Drawing.Point(19, 65);
            this.chk_SelFill.Name = "chk_SelFill";
            this.chk_SelFill.Size = new System.Drawing.Size(48, 16);
            this.chk_SelFill.TabIndex = 4;
            this.chk_SelFill.Text = "填充";
            this.chk_SelFill.UseVisualStyleBackColor = true;
            // 
            // chk_SelMutiText
            // 
            this.chk_SelMutiText.AutoSize = true;
            this.chk_SelMutiText.Checked = true;
            this.chk_SelMutiText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelMutiText.Location = new System.Drawing.Point(106, 43);
            this.chk_SelMutiText.Name = "chk_SelMutiText";
            this.chk_SelMutiText.Size = new System.Drawing.Size(72, 16);
            this.chk_SelMutiText.TabIndex = 3;
            this.chk_SelMutiText.Text = "多行文字";
            this.chk_SelMutiText.UseVisualStyleBackColor = true;
            // 
            // chk_SelText
            // 
            this.chk_SelText.AutoSize = true;
            this.chk_SelText.Checked = true;
            this.chk_SelText.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelText.Location = new System.Drawing.Point(19, 43);
            this.chk_SelText.Name = "chk_SelText";
            this.chk_SelText.Size = new System.Drawing.Size(72, 16);
            this.chk_SelText.TabIndex = 2;
            this.chk_SelText.Text = "单行文字";
            this.chk_SelText.UseVisualStyleBackColor = true;
            // 
            // chk_SelPolyCurve
            // 
            this.chk_SelPolyCurve.AutoSize = true;
            this.chk_SelPolyCurve.Checked = true;
            this.chk_SelPolyCurve.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelPolyCurve.Location = new System.Drawing.Point(106, 21);
            this.chk_SelPolyCurve.Name = "chk_SelPolyCurve";
            this.chk_SelPolyCurve.Size = new System.Drawing.Size(60, 16);
            this.chk_SelPolyCurve.TabIndex = 1;
            this.chk_SelPolyCurve.Text = "多段线";
            this.chk_SelPolyCurve.UseVisualStyleBackColor = true;
            // 
            // chk_SelCurve
            // 
            this.chk_SelCurve.AutoSize = true;
            this.chk_SelCurve.Checked = true;
            this.chk_SelCurve.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelCurve.Location = new System.Drawing.Point(19, 21);
            this.chk_SelCurve.Name = "chk_SelCurve";
            this.chk_SelCurve.Size = new System.Drawing.Size(48, 16);
            this.chk_SelCurve.TabIndex = 0;
            this.chk_SelCurve.Text = "线段";
            this.chk_SelCurve.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.tbx_DwyPath);
            this.groupBox2.Location = new System.Drawing.Point(12, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(582, 56);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "路径加载";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "图形文件路径(DWY文件):";
            // 
            // tbx_DwyPath
            // 
            this.tbx_DwyPath.Location = new System.Drawing.Point(157, 22);
            this.tbx_DwyPath.Name = "tbx_DwyPath";
            this.tbx_DwyPath.ReadOnly = true;
            this.tbx_DwyPath.Size = new System.Drawing.Size(419, 21);
            this.tbx_DwyPath.TabIndex = 1;
            // 
            // Hi_DlgLinerMap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 465);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Hi_DlgLinerMap";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "视图设置";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Hi_DlgLinerMap_FormClosed);
            this.Load += new System.EventHandler(this.Hi_DlgLinerMap_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_SelectLay)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
