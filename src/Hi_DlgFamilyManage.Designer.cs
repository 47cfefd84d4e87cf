namespace RevitModel
{
    partial class Hi_DlgFamilyManage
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hi_DlgFamilyManage));
            this.tv_FamilySymbol = new System.Windows.Forms.TreeView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_ParaFile = new System.Windows.Forms.Button();
            this.btn_Default = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdb_FamilyMs = new System.Windows.Forms.RadioButton();
            this.rdb_FamilyMc = new System.Windows.Forms.RadioButton();
            this.btn_EditFamilyList = new System.Windows.Forms.Button();
            this.btn_SelDepFamily = new System.Windows.Forms.Button();
            this.btn_OpenFamilyPath = new System.Windows.Forms.Button();
            this.btn_DeleteFamilyList = new System.Windows.Forms.Button();
            this.btn_AddFamilyList = new System.Windows.Forms.Button();
            this.dgv_FamilyList = new System.Windows.Forms.DataGridView();
            this.FamilyRep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FamilyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FamilyPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FamilyNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.cbx_FamilyViewList = new System.Windows.Forms.ComboBox();
            this.eH_FamilyView = new System.Windows.Forms.Integration.ElementHost();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btn_FamilySecDone = new System.Windows.Forms.Button();
            this.dgv_FamilyCompare = new System.Windows.Forms.DataGridView();
            this.SectionPare = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RevitSection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.dgv_FamilySymbolPara = new System.Windows.Forms.DataGridView();
            this.FamilyParaName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FamilyParaValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dgv_FamilySymbol = new System.Windows.Forms.DataGridView();
            this.FamilySymbolList = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FamilyList)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FamilyCompare)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FamilySymbolPara)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FamilySymbol)).BeginInit();
            this.SuspendLayout();
            // 
            // tv_FamilySymbol
            // 
            this.tv_FamilySymbol.HideSelection = false;
            this.tv_FamilySymbol.Location = new System.Drawing.Point(6, 20);
            this.tv_FamilySymbol.Name = "tv_FamilySymbol";
            this.tv_FamilySymbol.Size = new System.Drawing.Size(165, 456);
            this.tv_FamilySymbol.TabIndex = 0;
            this.tv_FamilySymbol.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tv_FamilySymbol_NodeMouseClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_ParaFile);
            this.groupBox1.Controls.Add(this.btn_Default);
            this.groupBox1.Controls.Add(this.tv_FamilySymbol);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(181, 515);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "类型";
            // 
            // btn_ParaFile
            // 
            this.btn_ParaFile.Location = new System.Drawing.Point(93, 482);
            this.btn_ParaFile.Name = "btn_ParaFile";
            this.btn_ParaFile.Size = new System.Drawing.Size(78, 23);
            this.btn_ParaFile.TabIndex = 2;
            this.btn_ParaFile.Text = "参数文件";
            this.btn_ParaFile.UseVisualStyleBackColor = true;
            this.btn_ParaFile.Click += new System.EventHandler(this.btn_ParaFile_Click);
            // 
            // btn_Default
            // 
            this.btn_Default.Location = new System.Drawing.Point(6, 482);
            this.btn_Default.Name = "btn_Default";
            this.btn_Default.Size = new System.Drawing.Size(78, 23);
            this.btn_Default.TabIndex = 1;
            this.btn_Default.Text = "恢复默认";
            this.btn_Default.UseVisualStyleBackColor = true;
            this.btn_Default.Click += new System.EventHandler(this.btn_Default_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.btn_EditFamilyList);
            this.groupBox2.Controls.Add(this.btn_SelDepFamily);
            this.groupBox2.Controls.Add(this.btn_OpenFamilyPath);
            this.groupBox2.Controls.Add(this.btn_DeleteFamilyList);
            this.groupBox2.Controls.Add(this.btn_AddFamilyList);
            this.groupBox2.Controls.Add(this.dgv_FamilyList);
            this.groupBox2.Location = new System.Drawing.Point(199, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(486, 201);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "族列表";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdb_FamilyMs);
            this.groupBox3.Controls.Add(this.rdb_FamilyMc);
            this.groupBox3.Location = new System.Drawing.Point(6, 15);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(73, 148);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            // 
            // rdb_FamilyMs
            // 
            this.rdb_FamilyMs.AutoSize = true;
            this.rdb_FamilyMs.Location = new System.Drawing.Point(8, 88);
            this.rdb_FamilyMs.Name = "rdb_FamilyMs";
            this.rdb_FamilyMs.Size = new System.Drawing.Size(35, 16);
            this.rdb_FamilyMs.TabIndex = 1;
            this.rdb_FamilyMs.Text = "钢";
            this.rdb_FamilyMs.UseVisualStyleBackColor = true;
            this.rdb_FamilyMs.Click += new System.EventHandler(this.rdb_FamilyMs_Click);
            // 
            // rdb_FamilyMc
            // 
            this.rdb_FamilyMc.AutoSize = true;
            this.rdb_FamilyMc.Checked = true;
            this.rdb_FamilyMc.Location = new System.Drawing.Point(8, 42);
            this.rdb_FamilyMc.Name = "rdb_FamilyMc";
            this.rdb_FamilyMc.Size = new System.Drawing.Size(59, 16);
            this.rdb_FamilyMc.TabIndex = 0;
            this.rdb_FamilyMc.TabStop = true;
            this.rdb_FamilyMc.Text = "混凝土";
            this.rdb_FamilyMc.UseVisualStyleBackColor = true;
            this.rdb_FamilyMc.Click += new System.EventHandler(this.rdb_FamilyMc_Click);
            // 
            // btn_EditFamilyList
            // 
            this.btn_EditFamilyList.Location = new System.Drawing.Point(138, 169);
            this.btn_EditFamilyList.Name = "btn_EditFamilyList";
            this.btn_EditFamilyList.Size = new System.Drawing.Size(60, 23);
            this.btn_EditFamilyList.TabIndex = 5;
            this.btn_EditFamilyList.Text = "编辑族";
            this.btn_EditFamilyList.UseVisualStyleBackColor = true;
            this.btn_EditFamilyList.Click += new System.EventHandler(this.btn_EditFamilyList_Click);
            // 
            // btn_SelDepFamily
            // 
            this.btn_SelDepFamily.Location = new System.Drawing.Point(401, 169);
            this.btn_SelDepFamily.Name = "btn_SelDepFamily";
            this.btn_SelDepFamily.Size = new System.Drawing.Size(75, 23);
            this.btn_SelDepFamily.TabIndex = 4;
            this.btn_SelDepFamily.Text = "设为代表族";
            this.btn_SelDepFamily.UseVisualStyleBackColor = true;
            this.btn_SelDepFamily.Click += new System.EventHandler(this.btn_SelDepFamily_Click);
            // 
            // btn_OpenFamilyPath
            // 
            this.btn_OpenFamilyPath.Location = new System.Drawing.Point(320, 169);
            this.btn_OpenFamilyPath.Name = "btn_OpenFamilyPath";
            this.btn_OpenFamilyPath.Size = new System.Drawing.Size(75, 23);
            this.btn_OpenFamilyPath.TabIndex = 3;
            this.btn_OpenFamilyPath.Text = "打开路径";
            this.btn_OpenFamilyPath.UseVisualStyleBackColor = true;
            this.btn_OpenFamilyPath.Click += new System.EventHandler(this.btn_OpenFamilyPath_Click);
            // 
            // btn_DeleteFamilyList
            // 
            this.btn_DeleteFamilyList.Location = new System.Drawing.Point(72, 169);
            this.btn_DeleteFamilyList.Name = "btn_DeleteFamilyList";
            this.btn_DeleteFamilyList.Size = new System.Drawing.Size(60, 23);
            this.btn_DeleteFamilyList.TabIndex = 2;
            this.btn_DeleteFamilyList.Text = "删除族";
            this.btn_DeleteFamilyList.UseVisualStyleBackColor = true;
            this.btn_DeleteFamilyList.Click += new System.EventHandler(this.btn_DeleteFamilyList_Click);
            // 
            // btn_AddFamilyList
            // 
            this.btn_AddFamilyList.Location = new System.Drawing.Point(6, 169);
            this.btn_AddFamilyList.Name = "btn_AddFamilyList";
            this.btn_AddFamilyList.Size = new System.Drawing.Size(60, 23);
            this.btn_AddFamilyList.TabIndex = 1;
            this.btn_AddFamilyList.Text = "添加族";
            this.btn_AddFamilyList.UseVisualStyleBackColor = true;
            this.btn_AddFamilyList.Click += new System.EventHandler(this.btn_AddFamilyList_Click);
            // 
            // dgv_FamilyList
            // 
            this.dgv_FamilyList.AllowUserToAddRows = false;
            this.dgv_FamilyList.BackgroundColor = System.Drawing.Color.White;
            this.dgv_FamilyList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_FamilyList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FamilyRep,
            this.FamilyName,
            this.FamilyPath,
            this.FamilyNote});
            this.dgv_FamilyList.Location = new System.Drawing.Point(85, 22);
            this.dgv_FamilyList.Name = "dgv_FamilyList";
            this.dgv_FamilyList.ReadOnly = true;
            this.dgv_FamilyList.RowHeadersWidth = 20;
            this.dgv_FamilyList.RowTemplate.Height = 23;
            this.dgv_FamilyList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_FamilyList.Size = new System.Drawing.Size(395, 141);
            this.dgv_FamilyList.TabIndex = 0;
            this.dgv_FamilyList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_FamilyList_CellClick);
            // 
            // FamilyRep
            // 
            this.FamilyRep.HeaderText = "代表族";
            this.FamilyRep.Name = "FamilyRep";
            this.FamilyRep.ReadOnly = true;
            this.FamilyRep.Width = 70;
            // 
            // FamilyName
            // 
            this.FamilyName.HeaderText = "名称";
            this.FamilyName.Name = "FamilyName";
            this.FamilyName.ReadOnly = true;
            this.FamilyName.Width = 120;
            // 
            // FamilyPath
            // 
            this.FamilyPath.HeaderText = "来源";
            this.FamilyPath.Name = "FamilyPath";
            this.FamilyPath.ReadOnly = true;
            this.FamilyPath.Width = 300;
            // 
            // FamilyNote
            // 
            this.FamilyNote.HeaderText = "备注";
            this.FamilyNote.Name = "FamilyNote";
            this.FamilyNote.ReadOnly = true;
            this.FamilyNote.Width = 150;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(199, 219);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(486, 308);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Controls.Add(this.groupBox7);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(478, 282);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "参数对照表";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.cbx_FamilyViewList);
            this.groupBox8.Controls.Add(this.eH_FamilyView);
            this.groupBox8.Location = new System.Drawing.Point(10, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(239, 270);
            this.groupBox8.TabIndex = 4;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "缩略图";
            // 
            // cbx_FamilyViewList
            // 
            this.cbx_FamilyViewList.FormattingEnabled = true;
            this.cbx_FamilyViewList.Location = new System.Drawing.Point(6, 244);
            this.cbx_FamilyViewList.Name = "cbx_FamilyViewList";
            this.cbx_FamilyViewList.Size = new System.Drawing.Size(225, 20);
            this.cbx_FamilyViewList.TabIndex = 1;
            this.cbx_FamilyViewList.SelectedIndexChanged += new System.EventHandler(this.cbx_FamilyViewList_SelectedIndexChanged);
            // 
            // eH_FamilyView
            // 
            this.eH_FamilyView.Location = new System.Drawing.Point(6, 20);
            this.eH_FamilyView.Name = "eH_FamilyView";
            this.eH_FamilyView.Size = new System.Drawing.Size(225, 218);
            this.eH_FamilyView.TabIndex = 0;
            this.eH_FamilyView.Text = "elementHost1";
            this.eH_FamilyView.Child = null;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btn_FamilySecDone);
            this.groupBox7.Controls.Add(this.dgv_FamilyCompare);
            this.groupBox7.Location = new System.Drawing.Point(255, 6);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(217, 270);
            this.groupBox7.TabIndex = 1;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "参数对照表";
            // 
            // btn_FamilySecDone
            // 
            this.btn_FamilySecDone.Location = new System.Drawing.Point(6, 242);
            this.btn_FamilySecDone.Name = "btn_FamilySecDone";
            this.btn_FamilySecDone.Size = new System.Drawing.Size(205, 22);
            this.btn_FamilySecDone.TabIndex = 1;
            this.btn_FamilySecDone.Text = "设置完成";
            this.btn_FamilySecDone.UseVisualStyleBackColor = true;
            this.btn_FamilySecDone.Click += new System.EventHandler(this.btn_FamilySecDone_Click);
            // 
            // dgv_FamilyCompare
            // 
            this.dgv_FamilyCompare.AllowUserToAddRows = false;
            this.dgv_FamilyCompare.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv_FamilyCompare.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_FamilyCompare.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SectionPare,
            this.RevitSection});
            this.dgv_FamilyCompare.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv_FamilyCompare.Location = new System.Drawing.Point(6, 20);
            this.dgv_FamilyCompare.Name = "dgv_FamilyCompare";
            this.dgv_FamilyCompare.RowHeadersVisible = false;
            this.dgv_FamilyCompare.RowTemplate.Height = 23;
            this.dgv_FamilyCompare.Size = new System.Drawing.Size(205, 218);
            this.dgv_FamilyCompare.TabIndex = 0;
            // 
            // SectionPare
            // 
            this.SectionPare.HeaderText = "截面定义";
            this.SectionPare.Name = "SectionPare";
            this.SectionPare.ReadOnly = true;
            // 
            // RevitSection
            // 
            this.RevitSection.HeaderText = "尺寸参数";
            this.RevitSection.Name = "RevitSection";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.groupBox6);
            this.tabPage3.Controls.Add(this.groupBox4);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(478, 282);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "族详情";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.dgv_FamilySymbolPara);
            this.groupBox6.Location = new System.Drawing.Point(197, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(221, 270);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "尺寸参数";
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
            this.dgv_FamilySymbolPara.Location = new System.Drawing.Point(6, 21);
            this.dgv_FamilySymbolPara.Name = "dgv_FamilySymbolPara";
            this.dgv_FamilySymbolPara.RowHeadersVisible = false;
            this.dgv_FamilySymbolPara.RowTemplate.Height = 23;
            this.dgv_FamilySymbolPara.Size = new System.Drawing.Size(209, 244);
            this.dgv_FamilySymbolPara.TabIndex = 0;
            // 
            // FamilyParaName
            // 
            this.FamilyParaName.HeaderText = "参数名称";
            this.FamilyParaName.Name = "FamilyParaName";
            // 
            // FamilyParaValue
            // 
            this.FamilyParaValue.HeaderText = "参数值";
            this.FamilyParaValue.Name = "FamilyParaValue";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dgv_FamilySymbol);
            this.groupBox4.Location = new System.Drawing.Point(10, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(181, 270);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "类型";
            // 
            // dgv_FamilySymbol
            // 
            this.dgv_FamilySymbol.AllowUserToAddRows = false;
            this.dgv_FamilySymbol.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv_FamilySymbol.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_FamilySymbol.ColumnHeadersVisible = false;
            this.dgv_FamilySymbol.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FamilySymbolList});
            this.dgv_FamilySymbol.Location = new System.Drawing.Point(6, 20);
            this.dgv_FamilySymbol.Name = "dgv_FamilySymbol";
            this.dgv_FamilySymbol.ReadOnly = true;
            this.dgv_FamilySymbol.RowHeadersVisible = false;
            this.dgv_FamilySymbol.RowTemplate.Height = 23;
            this.dgv_FamilySymbol.Size = new System.Drawing.Size(169, 244);
            this.dgv_FamilySymbol.TabIndex = 0;
            this.dgv_FamilySymbol.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_FamilySymbol_CellClick);
            // 
            // FamilySymbolList
            // 
            this.FamilySymbolList.HeaderText = "族类型";
            this.FamilySymbolList.Name = "FamilySymbolList";
            this.FamilySymbolList.ReadOnly = true;
            this.FamilySymbolList.Width = 165;
            // 
            // Hi_DlgFamilyManage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(691, 533);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Hi_DlgFamilyManage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "族库管理器";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Hi_DlgFamilyManage_FormClosing);
            this.Load += new System.EventHandler(this.Hi_DlgFamilyManage_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FamilyList)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FamilyCompare)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FamilySymbolPara)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FamilySymbol)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TreeView tv_FamilySymbol;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dgv_FamilyList;
        private System.Windows.Forms.Button btn_AddFamilyList;
        private System.Windows.Forms.Button btn_DeleteFamilyList;
        private System.Windows.Forms.Button btn_OpenFamilyPath;
        private System.Windows.Forms.Button btn_SelDepFamily;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btn_EditFamilyList;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rdb_FamilyMc;
        private System.Windows.Forms.RadioButton rdb_FamilyMs;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.ComboBox cbx_FamilyViewList;
        private System.Windows.Forms.Integration.ElementHost eH_FamilyView;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.DataGridView dgv_FamilyCompare;
        private System.Windows.Forms.DataGridViewTextBoxColumn SectionPare;
        private System.Windows.Forms.DataGridViewTextBoxColumn RevitSection;
        private System.Windows.Forms.Button btn_FamilySecDone;
        private System.Windows.Forms.DataGridView dgv_FamilySymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn FamilySymbolList;
        private System.Windows.Forms.DataGridView dgv_FamilySymbolPara;
        private System.Windows.Forms.DataGridViewTextBoxColumn FamilyParaName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FamilyParaValue;
        private System.Windows.Forms.Button btn_Default;
        private System.Windows.Forms.Button btn_ParaFile;
        private System.Windows.Forms.DataGridViewTextBoxColumn FamilyRep;
        private System.Windows.Forms.DataGridViewTextBoxColumn FamilyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FamilyPath;
        private System.Windows.Forms.DataGridViewTextBoxColumn FamilyNote;
    }
}
