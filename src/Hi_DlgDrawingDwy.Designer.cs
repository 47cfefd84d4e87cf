namespace RevitModel
{
    partial class Hi_DlgDrawingDwy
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
            System.Windows.Forms.DataGridViewCellStyle floorNoCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hi_DlgDrawingDwy));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbt_Type3 = new System.Windows.Forms.RadioButton();
            this.rbt_Type2 = new System.Windows.Forms.RadioButton();
            this.rbt_Type1 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dgv_DrawingList = new System.Windows.Forms.DataGridView();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_UnSelAll = new System.Windows.Forms.Button();
            this.btn_SelAll = new System.Windows.Forms.Button();
            this.selDrawing = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.FloorNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.RevitView = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.DrawingPaper = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_DrawingList)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbt_Type3);
            this.groupBox1.Controls.Add(this.rbt_Type2);
            this.groupBox1.Controls.Add(this.rbt_Type1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(549, 46);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "画法";
            // 
            // rbt_Type3
            // 
            this.rbt_Type3.AutoSize = true;
            this.rbt_Type3.Location = new System.Drawing.Point(343, 20);
            this.rbt_Type3.Name = "rbt_Type3";
            this.rbt_Type3.Size = new System.Drawing.Size(95, 16);
            this.rbt_Type3.TabIndex = 2;
            this.rbt_Type3.TabStop = true;
            this.rbt_Type3.Text = "radioButton1";
            this.rbt_Type3.UseVisualStyleBackColor = true;
            this.rbt_Type3.Click += new System.EventHandler(this.rbt_Type3_Click);
            // 
            // rbt_Type2
            // 
            this.rbt_Type2.AutoSize = true;
            this.rbt_Type2.Location = new System.Drawing.Point(185, 20);
            this.rbt_Type2.Name = "rbt_Type2";
            this.rbt_Type2.Size = new System.Drawing.Size(95, 16);
            this.rbt_Type2.TabIndex = 1;
            this.rbt_Type2.TabStop = true;
            this.rbt_Type2.Text = "radioButton1";
            this.rbt_Type2.UseVisualStyleBackColor = true;
            this.rbt_Type2.Click += new System.EventHandler(this.rbt_Type2_Click);
            // 
            // rbt_Type1
            // 
            this.rbt_Type1.AutoSize = true;
            this.rbt_Type1.Location = new System.Drawing.Point(27, 20);
            this.rbt_Type1.Name = "rbt_Type1";
            this.rbt_Type1.Size = new System.Drawing.Size(95, 16);
            this.rbt_Type1.TabIndex = 0;
            this.rbt_Type1.TabStop = true;
            this.rbt_Type1.Text = "radioButton1";
            this.rbt_Type1.UseVisualStyleBackColor = true;
            this.rbt_Type1.Click += new System.EventHandler(this.rbt_Type1_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dgv_DrawingList);
            this.groupBox2.Location = new System.Drawing.Point(12, 64);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(549, 351);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "绘制列表";
            // 
            // dgv_DrawingList
            // 
            this.dgv_DrawingList.AllowUserToAddRows = false;
            this.dgv_DrawingList.AllowUserToDeleteRows = false;
            this.dgv_DrawingList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_DrawingList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selDrawing,
            this.FloorNo,
            this.LevelName,
            this.RevitView,
            this.DrawingPaper});
            this.dgv_DrawingList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv_DrawingList.Location = new System.Drawing.Point(6, 20);
            this.dgv_DrawingList.Name = "dgv_DrawingList";
            this.dgv_DrawingList.RowHeadersWidth = 10;
            this.dgv_DrawingList.RowTemplate.Height = 23;
            this.dgv_DrawingList.Size = new System.Drawing.Size(532, 325);
            this.dgv_DrawingList.TabIndex = 0;
            this.dgv_DrawingList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_DrawingList_CellContentClick);
            this.dgv_DrawingList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_DrawingList_CellValueChanged);
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(409, 421);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(73, 23);
            this.btn_OK.TabIndex = 3;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(488, 421);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(73, 23);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // btn_UnSelAll
            // 
            this.btn_UnSelAll.Location = new System.Drawing.Point(92, 421);
            this.btn_UnSelAll.Name = "btn_UnSelAll";
            this.btn_UnSelAll.Size = new System.Drawing.Size(75, 23);
            this.btn_UnSelAll.TabIndex = 4;
            this.btn_UnSelAll.Text = "反选";
            this.btn_UnSelAll.UseVisualStyleBackColor = true;
            this.btn_UnSelAll.Click += new System.EventHandler(this.btn_UnSelAll_Click);
            // 
            // btn_SelAll
            // 
            this.btn_SelAll.Location = new System.Drawing.Point(11, 421);
            this.btn_SelAll.Name = "btn_SelAll";
            this.btn_SelAll.Size = new System.Drawing.Size(75, 23);
            this.btn_SelAll.TabIndex = 3;
            this.btn_SelAll.Text = "全选";
            this.btn_SelAll.UseVisualStyleBackColor = true;
            this.btn_SelAll.Click += new System.EventHandler(this.btn_SelAll_Click);
            // 
            // selDrawing
            // 
            this.selDrawing.HeaderText = "选择";
            this.selDrawing.Name = "selDrawing";
            this.selDrawing.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.selDrawing.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.selDrawing.Width = 60;
            // 
            // FloorNo
            // 
            floorNoCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.FloorNo.DefaultCellStyle = floorNoCellStyle;
            this.FloorNo.HeaderText = "层号";
            this.FloorNo.Name = "FloorNo";
            this.FloorNo.ReadOnly = true;
            this.FloorNo.Width = 60;
            // 
            // LevelName
            // 
            this.LevelName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LevelName.HeaderText = "Revit标高";
            this.LevelName.Name = "LevelName";
            this.LevelName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.LevelName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // RevitView
            // 
            this.RevitView.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RevitView.HeaderText = "Revit视图";
            this.RevitView.Name = "RevitView";
            this.RevitView.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.RevitView.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.RevitView.Width = 130;
            // 
            // DrawingPaper
            // 
            this.DrawingPaper.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DrawingPaper.HeaderText = "施工图图纸";
            this.DrawingPaper.Name = "DrawingPaper";
            this.DrawingPaper.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DrawingPaper.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.DrawingPaper.Width = 130;
            // 
            // Hi_DlgDrawingDwy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 451);
            this.Controls.Add(this.btn_UnSelAll);
            this.Controls.Add(this.btn_SelAll);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Hi_DlgDrawingDwy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "施工图绘制";
            this.Load += new System.EventHandler(this.Hi_DlgDrawingDwy_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_DrawingList)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbt_Type1;
        private System.Windows.Forms.RadioButton rbt_Type3;
        private System.Windows.Forms.RadioButton rbt_Type2;
        private System.Windows.Forms.DataGridView dgv_DrawingList;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_UnSelAll;
        private System.Windows.Forms.Button btn_SelAll;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selDrawing;
        private System.Windows.Forms.DataGridViewTextBoxColumn FloorNo;
        private System.Windows.Forms.DataGridViewComboBoxColumn LevelName;
        private System.Windows.Forms.DataGridViewComboBoxColumn RevitView;
        private System.Windows.Forms.DataGridViewComboBoxColumn DrawingPaper;
    }
}
