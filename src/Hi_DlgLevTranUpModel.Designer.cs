namespace RevitModel
{
    partial class Hi_DlgLevTranUpModel
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle levelNoStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle levelNameStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle stdLevelStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle levelHghStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle levelBtnStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hi_DlgLevTranUpModel));
            this.gbFlrInfo = new System.Windows.Forms.GroupBox();
            this.btn_ReSelItems = new System.Windows.Forms.Button();
            this.btn_SelAllItems = new System.Windows.Forms.Button();
            this.Dgv_FlrInfo = new System.Windows.Forms.DataGridView();
            this.LevelSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.LevelNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StdLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelHgh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelBtn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelStart = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.LevelEnd = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.chk_pcElement = new System.Windows.Forms.CheckBox();
            this.gbFlrInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_FlrInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // gbFlrInfo
            // 
            this.gbFlrInfo.Controls.Add(this.btn_ReSelItems);
            this.gbFlrInfo.Controls.Add(this.btn_SelAllItems);
            this.gbFlrInfo.Controls.Add(this.Dgv_FlrInfo);
            this.gbFlrInfo.Location = new System.Drawing.Point(12, 12);
            this.gbFlrInfo.Name = "gbFlrInfo";
            this.gbFlrInfo.Size = new System.Drawing.Size(617, 359);
            this.gbFlrInfo.TabIndex = 27;
            this.gbFlrInfo.TabStop = false;
            this.gbFlrInfo.Text = "楼层信息";
            // 
            // btn_ReSelItems
            // 
            this.btn_ReSelItems.Location = new System.Drawing.Point(561, 330);
            this.btn_ReSelItems.Name = "btn_ReSelItems";
            this.btn_ReSelItems.Size = new System.Drawing.Size(50, 23);
            this.btn_ReSelItems.TabIndex = 25;
            this.btn_ReSelItems.Text = "反选";
            this.btn_ReSelItems.UseVisualStyleBackColor = true;
            this.btn_ReSelItems.Click += new System.EventHandler(this.btn_ReSelItems_Click);
            // 
            // btn_SelAllItems
            // 
            this.btn_SelAllItems.Location = new System.Drawing.Point(505, 330);
            this.btn_SelAllItems.Name = "btn_SelAllItems";
            this.btn_SelAllItems.Size = new System.Drawing.Size(50, 23);
            this.btn_SelAllItems.TabIndex = 24;
            this.btn_SelAllItems.Text = "全选";
            this.btn_SelAllItems.UseVisualStyleBackColor = true;
            this.btn_SelAllItems.Click += new System.EventHandler(this.btn_SelAllItems_Click);
            // 
            // Dgv_FlrInfo
            // 
            this.Dgv_FlrInfo.AllowUserToAddRows = false;
            this.Dgv_FlrInfo.AllowUserToDeleteRows = false;
            this.Dgv_FlrInfo.AllowUserToResizeColumns = false;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Dgv_FlrInfo.ColumnHeadersDefaultCellStyle = headerStyle;
            this.Dgv_FlrInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Dgv_FlrInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LevelSelect,
            this.LevelNo,
            this.LevelName,
            this.StdLevel,
            this.LevelHgh,
            this.LevelBtn,
            this.LevelStart,
            this.LevelEnd});
            this.Dgv_FlrInfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.Dgv_FlrInfo.Location = new System.Drawing.Point(6, 18);
            this.Dgv_FlrInfo.Name = "Dgv_FlrInfo";
            this.Dgv_FlrInfo.RowHeadersVisible = false;
            this.Dgv_FlrInfo.RowHeadersWidth = 20;
            rowsStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.Dgv_FlrInfo.RowsDefaultCellStyle = rowsStyle;
            this.Dgv_FlrInfo.RowTemplate.Height = 23;
            this.Dgv_FlrInfo.Size = new System.Drawing.Size(605, 306);
            this.Dgv_FlrInfo.TabIndex = 23;
            // 
            // LevelSelect
            // 
            this.LevelSelect.FalseValue = "false";
            this.LevelSelect.HeaderText = "选择";
            this.LevelSelect.MinimumWidth = 20;
            this.LevelSelect.Name = "LevelSelect";
            this.LevelSelect.TrueValue = "true";
            this.LevelSelect.Width = 50;
            // 
            // LevelNo
            // 
            levelNoStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LevelNo.DefaultCellStyle = levelNoStyle;
            this.LevelNo.HeaderText = "层号";
            this.LevelNo.Name = "LevelNo";
            this.LevelNo.ReadOnly = true;
            this.LevelNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LevelNo.Width = 50;
            // 
            // LevelName
            // 
            levelNameStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LevelName.DefaultCellStyle = levelNameStyle;
            this.LevelName.HeaderText = "层名";
            this.LevelName.MinimumWidth = 20;
            this.LevelName.Name = "LevelName";
            this.LevelName.ReadOnly = true;
            this.LevelName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.LevelName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LevelName.Width = 80;
            // 
            // StdLevel
            // 
            stdLevelStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.StdLevel.DefaultCellStyle = stdLevelStyle;
            this.StdLevel.HeaderText = "标准层";
            this.StdLevel.Name = "StdLevel";
            this.StdLevel.ReadOnly = true;
            this.StdLevel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StdLevel.Width = 50;
            // 
            // LevelHgh
            // 
            levelHghStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LevelHgh.DefaultCellStyle = levelHghStyle;
            this.LevelHgh.HeaderText = "层高";
            this.LevelHgh.Name = "LevelHgh";
            this.LevelHgh.ReadOnly = true;
            this.LevelHgh.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LevelHgh.Width = 70;
            // 
            // LevelBtn
            // 
            levelBtnStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.LevelBtn.DefaultCellStyle = levelBtnStyle;
            this.LevelBtn.HeaderText = "层底标高";
            this.LevelBtn.Name = "LevelBtn";
            this.LevelBtn.ReadOnly = true;
            this.LevelBtn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.LevelBtn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LevelBtn.Width = 90;
            // 
            // LevelStart
            // 
            this.LevelStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LevelStart.HeaderText = "起始标高";
            this.LevelStart.Name = "LevelStart";
            this.LevelStart.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.LevelStart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.LevelStart.Width = 90;
            // 
            // LevelEnd
            // 
            this.LevelEnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LevelEnd.HeaderText = "终止标高";
            this.LevelEnd.Name = "LevelEnd";
            this.LevelEnd.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.LevelEnd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.LevelEnd.Width = 90;
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(467, 377);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 28;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(548, 377);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 29;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // chk_pcElement
            // 
            this.chk_pcElement.AutoSize = true;
            this.chk_pcElement.Location = new System.Drawing.Point(12, 378);
            this.chk_pcElement.Name = "chk_pcElement";
            this.chk_pcElement.Size = new System.Drawing.Size(96, 16);
            this.chk_pcElement.TabIndex = 30;
            this.chk_pcElement.Text = "过滤预制构件";
            this.chk_pcElement.UseVisualStyleBackColor = true;
            // 
            // Hi_DlgLevTranUpModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 406);
            this.Controls.Add(this.chk_pcElement);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.gbFlrInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Hi_DlgLevTranUpModel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "楼层选择";
            this.Load += new System.EventHandler(this.Hi_DlgTranModelPara_Load);
            this.gbFlrInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Dgv_FlrInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbFlrInfo;
        private System.Windows.Forms.Button btn_ReSelItems;
        private System.Windows.Forms.Button btn_SelAllItems;
        private System.Windows.Forms.DataGridView Dgv_FlrInfo;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.DataGridViewCheckBoxColumn LevelSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelName;
        private System.Windows.Forms.DataGridViewTextBoxColumn StdLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelHgh;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelBtn;
        private System.Windows.Forms.DataGridViewComboBoxColumn LevelStart;
        private System.Windows.Forms.DataGridViewComboBoxColumn LevelEnd;
        private System.Windows.Forms.CheckBox chk_pcElement;
    }
}
