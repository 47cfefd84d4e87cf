using System.Collections.Generic;

namespace RevitModel
{
    partial class Hi_DlgInsertPreInfo
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgv_InsertInfo;
        private System.Windows.Forms.Button btn_SelAll;
        private System.Windows.Forms.Button btn_UnSelAll;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_RestoreDefault;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Col_Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col_Def;
        private System.Windows.Forms.DataGridViewComboBoxColumn Col_Revit;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hi_DlgInsertPreInfo));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_RestoreDefault = new System.Windows.Forms.Button();
            this.dgv_InsertInfo = new System.Windows.Forms.DataGridView();
            this.Col_Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Col_Def = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col_Revit = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.btn_SelAll = new System.Windows.Forms.Button();
            this.btn_UnSelAll = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_InsertInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_RestoreDefault);
            this.groupBox2.Controls.Add(this.dgv_InsertInfo);
            this.groupBox2.Controls.Add(this.btn_SelAll);
            this.groupBox2.Controls.Add(this.btn_UnSelAll);
            this.groupBox2.Location = new System.Drawing.Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(399, 410);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "参数设定";
            // 
            // btn_RestoreDefault
            // 
            this.btn_RestoreDefault.Location = new System.Drawing.Point(6, 377);
            this.btn_RestoreDefault.Name = "btn_RestoreDefault";
            this.btn_RestoreDefault.Size = new System.Drawing.Size(75, 23);
            this.btn_RestoreDefault.TabIndex = 4;
            this.btn_RestoreDefault.Text = "恢复默认";
            this.btn_RestoreDefault.UseVisualStyleBackColor = true;
            this.btn_RestoreDefault.Click += new System.EventHandler(this.btn_RestoreDefault_Click);
            // 
            // dgv_InsertInfo
            // 
            this.dgv_InsertInfo.AllowUserToAddRows = false;
            this.dgv_InsertInfo.AllowUserToDeleteRows = false;
            this.dgv_InsertInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgv_InsertInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgv_InsertInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_InsertInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Col_Select,
            this.Col_Def,
            this.Col_Revit});
            this.dgv_InsertInfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv_InsertInfo.Location = new System.Drawing.Point(6, 20);
            this.dgv_InsertInfo.Name = "dgv_InsertInfo";
            this.dgv_InsertInfo.RowHeadersVisible = false;
            this.dgv_InsertInfo.RowTemplate.Height = 23;
            this.dgv_InsertInfo.Size = new System.Drawing.Size(387, 351);
            this.dgv_InsertInfo.TabIndex = 0;
            this.dgv_InsertInfo.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgv_InsertInfo_EditingControlShowing);
            // 
            // Col_Select
            // 
            this.Col_Select.HeaderText = "选择";
            this.Col_Select.Name = "Col_Select";
            this.Col_Select.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Col_Select.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Col_Select.Width = 55;
            // 
            // Col_Def
            // 
            this.Col_Def.HeaderText = "YJK定义";
            this.Col_Def.Name = "Col_Def";
            this.Col_Def.Width = 155;
            // 
            // Col_Revit
            // 
            this.Col_Revit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Col_Revit.HeaderText = "Revit实例参数";
            this.Col_Revit.Name = "Col_Revit";
            this.Col_Revit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Col_Revit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Col_Revit.Width = 155;
            // 
            // btn_SelAll
            // 
            this.btn_SelAll.Location = new System.Drawing.Point(237, 377);
            this.btn_SelAll.Name = "btn_SelAll";
            this.btn_SelAll.Size = new System.Drawing.Size(75, 23);
            this.btn_SelAll.TabIndex = 2;
            this.btn_SelAll.Text = "全选";
            this.btn_SelAll.UseVisualStyleBackColor = true;
            this.btn_SelAll.Click += new System.EventHandler(this.btn_SelAll_Click);
            // 
            // btn_UnSelAll
            // 
            this.btn_UnSelAll.Location = new System.Drawing.Point(318, 377);
            this.btn_UnSelAll.Name = "btn_UnSelAll";
            this.btn_UnSelAll.Size = new System.Drawing.Size(75, 23);
            this.btn_UnSelAll.TabIndex = 3;
            this.btn_UnSelAll.Text = "全消";
            this.btn_UnSelAll.UseVisualStyleBackColor = true;
            this.btn_UnSelAll.Click += new System.EventHandler(this.btn_UnSelAll_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(255, 428);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 4;
            this.btn_OK.Text = "确认";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(336, 428);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // Hi_DlgInsertPreInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 466);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.groupBox2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Hi_DlgInsertPreInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导入特殊构件定义";
            this.Load += new System.EventHandler(this.Hi_DlgInsertPreInfo_Load);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_InsertInfo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
