/*
 * Shows a grid for editing the height, width factor and font of each label text style held by
 * Hi_MarkParaData. On load, the grid gets one row per stored style, and every font cell is filled
 * with the system font list. When the form closes, the grid rows are read back into new style
 * objects, which replace the stored ones. Those styles are then saved through SaveLabSty. Row
 * order must match the stored style order, because unparsable numbers fall back to the old style
 * at the same index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using RevitTool;

namespace RevitModel
{
    /// <summary>
    /// 标注样式设置对话框
    /// </summary>
    public class Hi_DlgTdElemSize : System.Windows.Forms.Form
    {
        Hi_TCommandData m_tCmd = null;
        Hi_MarkParaData m_mPara = null;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgv_ElemSizeType;
        private System.Windows.Forms.DataGridViewTextBoxColumn LabelType;
        private System.Windows.Forms.DataGridViewTextBoxColumn TextHeight;
        private System.Windows.Forms.DataGridViewTextBoxColumn TextWidthFactor;
        private System.Windows.Forms.DataGridViewComboBoxColumn TextFont;

        public Hi_DlgTdElemSize(RevitTool.Hi_TCommandData cmd)
        {
            InitializeComponent();
            this.m_tCmd = cmd;
            // Style data is loaded by IntiDataGrid and saved on close through this same instance.
            m_mPara = new Hi_MarkParaData(m_tCmd);
        }

        private void Hi_DlgTdElemSize_Load(object sender, EventArgs e)
        {
            IntiDataGrid();
        }

        /// <summary>
        /// 关闭对话框时，
        /// </summary>
        private void Hi_DlgTdElemSize_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Grid values must be copied into m_mPara before SaveLabSty runs, or the old styles
            // would be saved.
            SaveDlgToVar();
            m_mPara.SaveLabSty();
        }

        #region 界面于变量之间的数据传递与转换

        /// <summary>
        /// 初始化数据网格
        /// </summary>
        private void IntiDataGrid()
        {
            // Styles are loaded before counting, so the number of rows matches the style list used
            // below.
            m_mPara.GetLabSty();
            int LabelCount = m_mPara.GetTextStyle().Count;
            List<string> fontlist = Hi_TString.GetSystemFont();

            this.dgv_ElemSizeType.Rows.Clear();
            // Because AllowUserToAddRows is false, the grid never gains a blank new row, and the
            // row count stays equal to the style count.
            this.dgv_ElemSizeType.Rows.Add(LabelCount);
            
            for (int i = 0; i < this.dgv_ElemSizeType.RowCount; i++)
            {
                // Each combo cell receives the font list before any value is set, so the font
                // assigned below is one of its items.
                DataGridViewComboBoxCell comboBoxCell = this.dgv_ElemSizeType.Rows[i].Cells[3] as DataGridViewComboBoxCell;
                comboBoxCell.Items.AddRange(fontlist.ToArray());
            }


            int k = 0;
            foreach (Hi_TextStyle lsty in m_mPara.GetTextStyle())
            {
                // Cells 0 to 3 follow the column order LabelType, TextHeight, TextWidthFactor,
                // TextFont.
                this.dgv_ElemSizeType.Rows[k].Cells[0].Value = lsty.strLabSty;
                this.dgv_ElemSizeType.Rows[k].Cells[1].Value = lsty.fTextHt;
                this.dgv_ElemSizeType.Rows[k].Cells[2].Value = lsty.fWidthRt;
                this.dgv_ElemSizeType.Rows[k].Cells[3].Value = lsty.strFont;
                ++k;
            }
        }

        /// <summary>
        /// 把更新后的数据网格的数据保存到变量中
        /// </summary>
        private void SaveDlgToVar()
        {
            int n = this.dgv_ElemSizeType.Rows.Count;
            // The copy is taken before ClearData so that the previous values are still there to
            // fall back on by index.
            List<Hi_TextStyle> oldStyles = new List<Hi_TextStyle>(m_mPara.GetTextStyle());
            m_mPara.ClearData();
            for (int i = 0; i < n; i++)
            {
                Hi_TextStyle labsty=new Hi_TextStyle();
                // EditedFormattedValue includes text the user is still typing in a cell, which
                // EditOnEnter leaves open.
                labsty.strLabSty = this.dgv_ElemSizeType.Rows[i].Cells[0].EditedFormattedValue.ToString();
                // float.TryParse uses the current culture; text that is not a number there keeps
                // the previous value of that style.
                float fVal;
                labsty.fTextHt = float.TryParse(Convert.ToString(this.dgv_ElemSizeType.Rows[i].Cells[1].EditedFormattedValue), out fVal) ? fVal : oldStyles[i].fTextHt;
                labsty.fWidthRt = float.TryParse(Convert.ToString(this.dgv_ElemSizeType.Rows[i].Cells[2].EditedFormattedValue), out fVal) ? fVal : oldStyles[i].fWidthRt;
                // The font is taken as shown, with no check that it is one of the listed system
                // fonts.
                labsty.strFont = this.dgv_ElemSizeType.Rows[i].Cells[3].EditedFormattedValue.ToString();
                m_mPara.AddTextStyle(labsty);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dgv_ElemSizeType = new System.Windows.Forms.DataGridView();
            this.LabelType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TextHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TextWidthFactor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TextFont = new System.Windows.Forms.DataGridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ElemSizeType)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_ElemSizeType
            // 
            this.dgv_ElemSizeType.AllowUserToAddRows = false;
            this.dgv_ElemSizeType.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dgv_ElemSizeType.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_ElemSizeType.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LabelType,
            this.TextHeight,
            this.TextWidthFactor,
            this.TextFont});
            this.dgv_ElemSizeType.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv_ElemSizeType.Location = new System.Drawing.Point(12, 12);
            this.dgv_ElemSizeType.Name = "dgv_ElemSizeType";
            this.dgv_ElemSizeType.RowHeadersVisible = false;
            this.dgv_ElemSizeType.RowTemplate.Height = 23;
            this.dgv_ElemSizeType.Size = new System.Drawing.Size(395, 268);
            this.dgv_ElemSizeType.TabIndex = 0;
            // 
            // LabelType
            // 
            this.LabelType.HeaderText = "标注类型";
            this.LabelType.Name = "LabelType";
            this.LabelType.ReadOnly = true;
            this.LabelType.Width = 90;
            // 
            // TextHeight
            // 
            this.TextHeight.HeaderText = "文字高度(mm)";
            this.TextHeight.Name = "TextHeight";
            // 
            // TextWidthFactor
            // 
            this.TextWidthFactor.HeaderText = "宽度系数";
            this.TextWidthFactor.Name = "TextWidthFactor";
            this.TextWidthFactor.Width = 90;
            // 
            // TextFont
            // 
            this.TextFont.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.TextFont.HeaderText = "文字字体";
            this.TextFont.Name = "TextFont";
            // 
            // Hi_DlgTdElemSize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 292);
            this.Controls.Add(this.dgv_ElemSizeType);
            this.Name = "Hi_DlgTdElemSize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "标注样式定义";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Hi_DlgTdElemSize_FormClosed);
            this.Load += new System.EventHandler(this.Hi_DlgTdElemSize_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ElemSizeType)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
