namespace RevitModel
{
    partial class Hi_DlgExtModel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hi_DlgExtModel));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chk_SelLoad = new System.Windows.Forms.CheckBox();
            this.chk_SelStair = new System.Windows.Forms.CheckBox();
            this.chk_SelSlab = new System.Windows.Forms.CheckBox();
            this.chk_SelWallHole = new System.Windows.Forms.CheckBox();
            this.chk_SelWall = new System.Windows.Forms.CheckBox();
            this.chk_SelBrace = new System.Windows.Forms.CheckBox();
            this.chk_SelCol = new System.Windows.Forms.CheckBox();
            this.chk_SelBeam = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_SpaceNull = new System.Windows.Forms.Button();
            this.btn_SelNothing = new System.Windows.Forms.Button();
            this.btn_SelAll = new System.Windows.Forms.Button();
            this.btn_SpaceAll = new System.Windows.Forms.Button();
            this.dgv_LevelInfo = new System.Windows.Forms.DataGridView();
            this.SelectLevel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.LevelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LevelValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SelectSpace = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.btn_OpenNorratroModelFile = new System.Windows.Forms.Button();
            this.btn_Cancle = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btn_DeleteNFAll = new System.Windows.Forms.Button();
            this.cbx_InstertSf = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_DeleteNF = new System.Windows.Forms.Button();
            this.btn_InstertSF = new System.Windows.Forms.Button();
            this.dgv_FloorList = new System.Windows.Forms.DataGridView();
            this.FloorNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FloorName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FloorHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FloorEve = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btn_AllInsertNf = new System.Windows.Forms.Button();
            this.lbx_StdFlr = new System.Windows.Forms.ListBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.dgv_Phase = new System.Windows.Forms.DataGridView();
            this.selection = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.phase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chk_DividByFloor = new System.Windows.Forms.CheckBox();
            this.chk_SelGrid = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.rbt_FloorByRefFlr = new System.Windows.Forms.RadioButton();
            this.rbt_FloorByLevel = new System.Windows.Forms.RadioButton();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.btn_SetBasePoint = new System.Windows.Forms.Button();
            this.tbx_MoveY = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbx_MoveX = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_LevelInfo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FloorList)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Phase)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chk_SelLoad);
            this.groupBox3.Controls.Add(this.chk_SelStair);
            this.groupBox3.Controls.Add(this.chk_SelSlab);
            this.groupBox3.Controls.Add(this.chk_SelWallHole);
            this.groupBox3.Controls.Add(this.chk_SelWall);
            this.groupBox3.Controls.Add(this.chk_SelBrace);
            this.groupBox3.Controls.Add(this.chk_SelCol);
            this.groupBox3.Controls.Add(this.chk_SelBeam);
            this.groupBox3.Location = new System.Drawing.Point(6, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(255, 65);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "构件类别";
            // 
            // chk_SelLoad
            // 
            this.chk_SelLoad.AutoSize = true;
            this.chk_SelLoad.Location = new System.Drawing.Point(64, 40);
            this.chk_SelLoad.Name = "chk_SelLoad";
            this.chk_SelLoad.Size = new System.Drawing.Size(48, 16);
            this.chk_SelLoad.TabIndex = 8;
            this.chk_SelLoad.Text = "荷载";
            this.chk_SelLoad.UseVisualStyleBackColor = true;
            // 
            // chk_SelStair
            // 
            this.chk_SelStair.AutoSize = true;
            this.chk_SelStair.Checked = true;
            this.chk_SelStair.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelStair.Location = new System.Drawing.Point(118, 40);
            this.chk_SelStair.Name = "chk_SelStair";
            this.chk_SelStair.Size = new System.Drawing.Size(48, 16);
            this.chk_SelStair.TabIndex = 7;
            this.chk_SelStair.Text = "楼梯";
            this.chk_SelStair.UseVisualStyleBackColor = true;
            this.chk_SelStair.Visible = false;
            // 
            // chk_SelSlab
            // 
            this.chk_SelSlab.AutoSize = true;
            this.chk_SelSlab.Checked = true;
            this.chk_SelSlab.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelSlab.Location = new System.Drawing.Point(98, 18);
            this.chk_SelSlab.Name = "chk_SelSlab";
            this.chk_SelSlab.Size = new System.Drawing.Size(48, 16);
            this.chk_SelSlab.TabIndex = 6;
            this.chk_SelSlab.Text = "楼板";
            this.chk_SelSlab.UseVisualStyleBackColor = true;
            // 
            // chk_SelWallHole
            // 
            this.chk_SelWallHole.AutoSize = true;
            this.chk_SelWallHole.Checked = true;
            this.chk_SelWallHole.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelWallHole.Location = new System.Drawing.Point(10, 40);
            this.chk_SelWallHole.Name = "chk_SelWallHole";
            this.chk_SelWallHole.Size = new System.Drawing.Size(48, 16);
            this.chk_SelWallHole.TabIndex = 5;
            this.chk_SelWallHole.Text = "墙洞";
            this.chk_SelWallHole.UseVisualStyleBackColor = true;
            // 
            // chk_SelWall
            // 
            this.chk_SelWall.AutoSize = true;
            this.chk_SelWall.Checked = true;
            this.chk_SelWall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelWall.Location = new System.Drawing.Point(54, 18);
            this.chk_SelWall.Name = "chk_SelWall";
            this.chk_SelWall.Size = new System.Drawing.Size(36, 16);
            this.chk_SelWall.TabIndex = 4;
            this.chk_SelWall.Text = "墙";
            this.chk_SelWall.UseVisualStyleBackColor = true;
            // 
            // chk_SelBrace
            // 
            this.chk_SelBrace.AutoSize = true;
            this.chk_SelBrace.Checked = true;
            this.chk_SelBrace.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelBrace.Location = new System.Drawing.Point(198, 18);
            this.chk_SelBrace.Name = "chk_SelBrace";
            this.chk_SelBrace.Size = new System.Drawing.Size(48, 16);
            this.chk_SelBrace.TabIndex = 3;
            this.chk_SelBrace.Text = "斜杆";
            this.chk_SelBrace.UseVisualStyleBackColor = true;
            // 
            // chk_SelCol
            // 
            this.chk_SelCol.AutoSize = true;
            this.chk_SelCol.Checked = true;
            this.chk_SelCol.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelCol.Location = new System.Drawing.Point(10, 18);
            this.chk_SelCol.Name = "chk_SelCol";
            this.chk_SelCol.Size = new System.Drawing.Size(36, 16);
            this.chk_SelCol.TabIndex = 2;
            this.chk_SelCol.Text = "柱";
            this.chk_SelCol.UseVisualStyleBackColor = true;
            // 
            // chk_SelBeam
            // 
            this.chk_SelBeam.AutoSize = true;
            this.chk_SelBeam.Checked = true;
            this.chk_SelBeam.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_SelBeam.Location = new System.Drawing.Point(154, 18);
            this.chk_SelBeam.Name = "chk_SelBeam";
            this.chk_SelBeam.Size = new System.Drawing.Size(36, 16);
            this.chk_SelBeam.TabIndex = 1;
            this.chk_SelBeam.Text = "梁";
            this.chk_SelBeam.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_SpaceNull);
            this.groupBox2.Controls.Add(this.btn_SelNothing);
            this.groupBox2.Controls.Add(this.btn_SelAll);
            this.groupBox2.Controls.Add(this.btn_SpaceAll);
            this.groupBox2.Controls.Add(this.dgv_LevelInfo);
            this.groupBox2.Location = new System.Drawing.Point(6, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(319, 390);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Revit标高";
            // 
            // btn_SpaceNull
            // 
            this.btn_SpaceNull.Location = new System.Drawing.Point(231, 357);
            this.btn_SpaceNull.Name = "btn_SpaceNull";
            this.btn_SpaceNull.Size = new System.Drawing.Size(82, 22);
            this.btn_SpaceNull.TabIndex = 9;
            this.btn_SpaceNull.Text = "空间层全消";
            this.btn_SpaceNull.UseVisualStyleBackColor = true;
            this.btn_SpaceNull.Click += new System.EventHandler(this.btn_SpaceNull_Click);
            // 
            // btn_SelNothing
            // 
            this.btn_SelNothing.Location = new System.Drawing.Point(63, 357);
            this.btn_SelNothing.Name = "btn_SelNothing";
            this.btn_SelNothing.Size = new System.Drawing.Size(47, 22);
            this.btn_SelNothing.TabIndex = 8;
            this.btn_SelNothing.Text = "全消";
            this.btn_SelNothing.UseVisualStyleBackColor = true;
            this.btn_SelNothing.Click += new System.EventHandler(this.btn_SelNothing_Click);
            // 
            // btn_SelAll
            // 
            this.btn_SelAll.Location = new System.Drawing.Point(10, 357);
            this.btn_SelAll.Name = "btn_SelAll";
            this.btn_SelAll.Size = new System.Drawing.Size(47, 22);
            this.btn_SelAll.TabIndex = 7;
            this.btn_SelAll.Text = "全选";
            this.btn_SelAll.UseVisualStyleBackColor = true;
            this.btn_SelAll.Click += new System.EventHandler(this.btn_SelAll_Click);
            // 
            // btn_SpaceAll
            // 
            this.btn_SpaceAll.Location = new System.Drawing.Point(145, 357);
            this.btn_SpaceAll.Name = "btn_SpaceAll";
            this.btn_SpaceAll.Size = new System.Drawing.Size(80, 22);
            this.btn_SpaceAll.TabIndex = 4;
            this.btn_SpaceAll.Text = "空间层全选";
            this.btn_SpaceAll.UseVisualStyleBackColor = true;
            this.btn_SpaceAll.Click += new System.EventHandler(this.btn_SpaceAll_Click);
            // 
            // dgv_LevelInfo
            // 
            this.dgv_LevelInfo.AllowUserToAddRows = false;
            this.dgv_LevelInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv_LevelInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_LevelInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SelectLevel,
            this.LevelName,
            this.LevelValue,
            this.SelectSpace});
            this.dgv_LevelInfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv_LevelInfo.Location = new System.Drawing.Point(10, 19);
            this.dgv_LevelInfo.Name = "dgv_LevelInfo";
            this.dgv_LevelInfo.RowHeadersVisible = false;
            this.dgv_LevelInfo.RowHeadersWidth = 40;
            this.dgv_LevelInfo.RowTemplate.Height = 23;
            this.dgv_LevelInfo.Size = new System.Drawing.Size(303, 332);
            this.dgv_LevelInfo.TabIndex = 2;
            this.dgv_LevelInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_LevelInfo_CellContentClick);
            // 
            // SelectLevel
            // 
            this.SelectLevel.HeaderText = "选择";
            this.SelectLevel.Name = "SelectLevel";
            this.SelectLevel.Width = 50;
            // 
            // LevelName
            // 
            this.LevelName.HeaderText = "标高名称";
            this.LevelName.Name = "LevelName";
            this.LevelName.ReadOnly = true;
            this.LevelName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.LevelName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // LevelValue
            // 
            this.LevelValue.HeaderText = "标高";
            this.LevelValue.Name = "LevelValue";
            this.LevelValue.ReadOnly = true;
            this.LevelValue.Width = 60;
            // 
            // SelectSpace
            // 
            this.SelectSpace.HeaderText = "空间层";
            this.SelectSpace.Name = "SelectSpace";
            this.SelectSpace.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.SelectSpace.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.SelectSpace.Width = 70;
            // 
            // btn_OpenNorratroModelFile
            // 
            this.btn_OpenNorratroModelFile.Location = new System.Drawing.Point(658, 450);
            this.btn_OpenNorratroModelFile.Name = "btn_OpenNorratroModelFile";
            this.btn_OpenNorratroModelFile.Size = new System.Drawing.Size(94, 22);
            this.btn_OpenNorratroModelFile.TabIndex = 10;
            this.btn_OpenNorratroModelFile.Text = "打开模型文件";
            this.btn_OpenNorratroModelFile.UseVisualStyleBackColor = true;
            this.btn_OpenNorratroModelFile.Click += new System.EventHandler(this.btn_OpenNorratroModelFile_Click);
            // 
            // btn_Cancle
            // 
            this.btn_Cancle.Location = new System.Drawing.Point(820, 449);
            this.btn_Cancle.Name = "btn_Cancle";
            this.btn_Cancle.Size = new System.Drawing.Size(55, 23);
            this.btn_Cancle.TabIndex = 9;
            this.btn_Cancle.Text = "取消";
            this.btn_Cancle.UseVisualStyleBackColor = true;
            this.btn_Cancle.Click += new System.EventHandler(this.btn_Cancle_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(758, 449);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(56, 23);
            this.btn_OK.TabIndex = 8;
            this.btn_OK.Text = "确认";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Location = new System.Drawing.Point(331, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(513, 390);
            this.groupBox1.TabIndex = 11;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "结构楼层";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btn_DeleteNFAll);
            this.groupBox5.Controls.Add(this.cbx_InstertSf);
            this.groupBox5.Controls.Add(this.label1);
            this.groupBox5.Controls.Add(this.btn_DeleteNF);
            this.groupBox5.Controls.Add(this.btn_InstertSF);
            this.groupBox5.Controls.Add(this.dgv_FloorList);
            this.groupBox5.Location = new System.Drawing.Point(185, 19);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(320, 365);
            this.groupBox5.TabIndex = 10;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "自然层";
            // 
            // btn_DeleteNFAll
            // 
            this.btn_DeleteNFAll.Location = new System.Drawing.Point(155, 337);
            this.btn_DeleteNFAll.Name = "btn_DeleteNFAll";
            this.btn_DeleteNFAll.Size = new System.Drawing.Size(75, 22);
            this.btn_DeleteNFAll.TabIndex = 9;
            this.btn_DeleteNFAll.Text = "自然层全清";
            this.btn_DeleteNFAll.UseVisualStyleBackColor = true;
            this.btn_DeleteNFAll.Click += new System.EventHandler(this.btn_DeleteNFAll_Click);
            // 
            // cbx_InstertSf
            // 
            this.cbx_InstertSf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_InstertSf.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbx_InstertSf.FormattingEnabled = true;
            this.cbx_InstertSf.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cbx_InstertSf.Location = new System.Drawing.Point(160, 313);
            this.cbx_InstertSf.Name = "cbx_InstertSf";
            this.cbx_InstertSf.Size = new System.Drawing.Size(68, 20);
            this.cbx_InstertSf.TabIndex = 8;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(69, 316);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "插入标准层数:";
            // 
            // btn_DeleteNF
            // 
            this.btn_DeleteNF.Location = new System.Drawing.Point(236, 337);
            this.btn_DeleteNF.Name = "btn_DeleteNF";
            this.btn_DeleteNF.Size = new System.Drawing.Size(75, 22);
            this.btn_DeleteNF.TabIndex = 6;
            this.btn_DeleteNF.Text = "删除自然层";
            this.btn_DeleteNF.UseVisualStyleBackColor = true;
            this.btn_DeleteNF.Click += new System.EventHandler(this.btn_DeleteNF_Click);
            // 
            // btn_InstertSF
            // 
            this.btn_InstertSF.Location = new System.Drawing.Point(236, 311);
            this.btn_InstertSF.Name = "btn_InstertSF";
            this.btn_InstertSF.Size = new System.Drawing.Size(76, 22);
            this.btn_InstertSF.TabIndex = 5;
            this.btn_InstertSF.Text = "插入标准层";
            this.btn_InstertSF.UseVisualStyleBackColor = true;
            this.btn_InstertSF.Click += new System.EventHandler(this.btn_InstertSF_Click);
            // 
            // dgv_FloorList
            // 
            this.dgv_FloorList.AllowUserToAddRows = false;
            this.dgv_FloorList.AllowUserToDeleteRows = false;
            this.dgv_FloorList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv_FloorList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_FloorList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FloorNo,
            this.FloorName,
            this.FloorHeight,
            this.FloorEve});
            this.dgv_FloorList.Location = new System.Drawing.Point(6, 16);
            this.dgv_FloorList.Name = "dgv_FloorList";
            this.dgv_FloorList.RowHeadersVisible = false;
            this.dgv_FloorList.RowTemplate.Height = 23;
            this.dgv_FloorList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_FloorList.Size = new System.Drawing.Size(305, 289);
            this.dgv_FloorList.TabIndex = 1;
            // 
            // FloorNo
            // 
            this.FloorNo.HeaderText = "层号";
            this.FloorNo.Name = "FloorNo";
            this.FloorNo.ReadOnly = true;
            this.FloorNo.Width = 60;
            // 
            // FloorName
            // 
            this.FloorName.HeaderText = "标准层";
            this.FloorName.Name = "FloorName";
            this.FloorName.ReadOnly = true;
            this.FloorName.Width = 75;
            // 
            // FloorHeight
            // 
            this.FloorHeight.HeaderText = "层高";
            this.FloorHeight.Name = "FloorHeight";
            this.FloorHeight.ReadOnly = true;
            this.FloorHeight.Width = 80;
            // 
            // FloorEve
            // 
            this.FloorEve.HeaderText = "底标高";
            this.FloorEve.Name = "FloorEve";
            this.FloorEve.ReadOnly = true;
            this.FloorEve.Width = 75;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btn_AllInsertNf);
            this.groupBox4.Controls.Add(this.lbx_StdFlr);
            this.groupBox4.Location = new System.Drawing.Point(6, 18);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(173, 366);
            this.groupBox4.TabIndex = 9;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "标准层";
            // 
            // btn_AllInsertNf
            // 
            this.btn_AllInsertNf.Location = new System.Drawing.Point(6, 338);
            this.btn_AllInsertNf.Name = "btn_AllInsertNf";
            this.btn_AllInsertNf.Size = new System.Drawing.Size(161, 22);
            this.btn_AllInsertNf.TabIndex = 6;
            this.btn_AllInsertNf.Text = "一键插入自然层";
            this.btn_AllInsertNf.UseVisualStyleBackColor = true;
            this.btn_AllInsertNf.Click += new System.EventHandler(this.btn_AllInsertNf_Click);
            // 
            // lbx_StdFlr
            // 
            this.lbx_StdFlr.FormattingEnabled = true;
            this.lbx_StdFlr.ItemHeight = 12;
            this.lbx_StdFlr.Location = new System.Drawing.Point(6, 17);
            this.lbx_StdFlr.Name = "lbx_StdFlr";
            this.lbx_StdFlr.Size = new System.Drawing.Size(162, 316);
            this.lbx_StdFlr.TabIndex = 1;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.dgv_Phase);
            this.groupBox7.Location = new System.Drawing.Point(6, 128);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(173, 186);
            this.groupBox7.TabIndex = 11;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "阶段";
            // 
            // dgv_Phase
            // 
            this.dgv_Phase.AllowUserToAddRows = false;
            this.dgv_Phase.AllowUserToDeleteRows = false;
            this.dgv_Phase.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv_Phase.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Phase.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selection,
            this.phase});
            this.dgv_Phase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_Phase.Location = new System.Drawing.Point(3, 17);
            this.dgv_Phase.Name = "dgv_Phase";
            this.dgv_Phase.RowHeadersVisible = false;
            this.dgv_Phase.RowTemplate.Height = 23;
            this.dgv_Phase.Size = new System.Drawing.Size(167, 166);
            this.dgv_Phase.TabIndex = 0;
            // 
            // selection
            // 
            this.selection.HeaderText = "选择";
            this.selection.Name = "selection";
            this.selection.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.selection.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.selection.Width = 55;
            // 
            // phase
            // 
            this.phase.HeaderText = "阶段";
            this.phase.Name = "phase";
            this.phase.Width = 90;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.chk_DividByFloor);
            this.groupBox6.Controls.Add(this.chk_SelGrid);
            this.groupBox6.Location = new System.Drawing.Point(267, 57);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(284, 44);
            this.groupBox6.TabIndex = 13;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "转换参数";
            // 
            // chk_DividByFloor
            // 
            this.chk_DividByFloor.AutoSize = true;
            this.chk_DividByFloor.Location = new System.Drawing.Point(155, 20);
            this.chk_DividByFloor.Name = "chk_DividByFloor";
            this.chk_DividByFloor.Size = new System.Drawing.Size(120, 16);
            this.chk_DividByFloor.TabIndex = 14;
            this.chk_DividByFloor.Text = "竖向构件跃层打断";
            this.chk_DividByFloor.UseVisualStyleBackColor = true;
            // 
            // chk_SelGrid
            // 
            this.chk_SelGrid.AutoSize = true;
            this.chk_SelGrid.Location = new System.Drawing.Point(21, 20);
            this.chk_SelGrid.Name = "chk_SelGrid";
            this.chk_SelGrid.Size = new System.Drawing.Size(84, 16);
            this.chk_SelGrid.TabIndex = 13;
            this.chk_SelGrid.Text = "定位随轴网";
            this.chk_SelGrid.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.rbt_FloorByRefFlr);
            this.groupBox8.Controls.Add(this.rbt_FloorByLevel);
            this.groupBox8.Location = new System.Drawing.Point(6, 77);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(255, 45);
            this.groupBox8.TabIndex = 14;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "分层规则";
            // 
            // rbt_FloorByRefFlr
            // 
            this.rbt_FloorByRefFlr.AutoSize = true;
            this.rbt_FloorByRefFlr.Checked = true;
            this.rbt_FloorByRefFlr.Location = new System.Drawing.Point(21, 19);
            this.rbt_FloorByRefFlr.Name = "rbt_FloorByRefFlr";
            this.rbt_FloorByRefFlr.Size = new System.Drawing.Size(95, 16);
            this.rbt_FloorByRefFlr.TabIndex = 1;
            this.rbt_FloorByRefFlr.TabStop = true;
            this.rbt_FloorByRefFlr.Text = "构件参照标高";
            this.rbt_FloorByRefFlr.UseVisualStyleBackColor = true;
            // 
            // rbt_FloorByLevel
            // 
            this.rbt_FloorByLevel.AutoSize = true;
            this.rbt_FloorByLevel.Location = new System.Drawing.Point(175, 19);
            this.rbt_FloorByLevel.Name = "rbt_FloorByLevel";
            this.rbt_FloorByLevel.Size = new System.Drawing.Size(71, 16);
            this.rbt_FloorByLevel.TabIndex = 0;
            this.rbt_FloorByLevel.Text = "楼层标高";
            this.rbt_FloorByLevel.UseVisualStyleBackColor = true;
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.btn_SetBasePoint);
            this.groupBox9.Controls.Add(this.tbx_MoveY);
            this.groupBox9.Controls.Add(this.label3);
            this.groupBox9.Controls.Add(this.tbx_MoveX);
            this.groupBox9.Controls.Add(this.label2);
            this.groupBox9.Location = new System.Drawing.Point(267, 6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(323, 45);
            this.groupBox9.TabIndex = 15;
            this.groupBox9.TabStop = false;
            this.groupBox9.Text = "基点坐标";
            // 
            // btn_SetBasePoint
            // 
            this.btn_SetBasePoint.Location = new System.Drawing.Point(234, 15);
            this.btn_SetBasePoint.Name = "btn_SetBasePoint";
            this.btn_SetBasePoint.Size = new System.Drawing.Size(75, 23);
            this.btn_SetBasePoint.TabIndex = 4;
            this.btn_SetBasePoint.Text = "项目基点";
            this.btn_SetBasePoint.UseVisualStyleBackColor = true;
            this.btn_SetBasePoint.Click += new System.EventHandler(this.btn_SetBasePoint_Click);
            // 
            // tbx_MoveY
            // 
            this.tbx_MoveY.Location = new System.Drawing.Point(148, 16);
            this.tbx_MoveY.Name = "tbx_MoveY";
            this.tbx_MoveY.Size = new System.Drawing.Size(80, 21);
            this.tbx_MoveY.TabIndex = 3;
            this.tbx_MoveY.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(125, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "Y:";
            // 
            // tbx_MoveX
            // 
            this.tbx_MoveX.Location = new System.Drawing.Point(39, 16);
            this.tbx_MoveX.Name = "tbx_MoveX";
            this.tbx_MoveX.Size = new System.Drawing.Size(73, 21);
            this.tbx_MoveX.TabIndex = 1;
            this.tbx_MoveX.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "X:";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(863, 432);
            this.tabControl1.TabIndex = 16;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(855, 406);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "楼层参数";
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Controls.Add(this.groupBox9);
            this.tabPage2.Controls.Add(this.groupBox8);
            this.tabPage2.Controls.Add(this.groupBox7);
            this.tabPage2.Controls.Add(this.groupBox6);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(855, 406);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "转换参数";
            // 
            // Hi_DlgExtModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(882, 484);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btn_OpenNorratroModelFile);
            this.Controls.Add(this.btn_Cancle);
            this.Controls.Add(this.btn_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Hi_DlgExtModel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "生成结构模型";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Hi_DlgExtModel_FormClosing);
            this.Load += new System.EventHandler(this.Hi_DlgExtModel_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_LevelInfo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_FloorList)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Phase)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox chk_SelSlab;
        private System.Windows.Forms.CheckBox chk_SelWallHole;
        private System.Windows.Forms.CheckBox chk_SelWall;
        private System.Windows.Forms.CheckBox chk_SelBrace;
        private System.Windows.Forms.CheckBox chk_SelCol;
        private System.Windows.Forms.CheckBox chk_SelBeam;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btn_SelAll;
        private System.Windows.Forms.DataGridView dgv_LevelInfo;
        private System.Windows.Forms.Button btn_OpenNorratroModelFile;
        private System.Windows.Forms.Button btn_Cancle;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.CheckBox chk_SelStair;
        private System.Windows.Forms.Button btn_SelNothing;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dgv_FloorList;
        private System.Windows.Forms.DataGridViewTextBoxColumn FloorNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn FloorName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FloorHeight;
        private System.Windows.Forms.DataGridViewTextBoxColumn FloorEve;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ListBox lbx_StdFlr;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btn_InstertSF;
        private System.Windows.Forms.Button btn_DeleteNF;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbx_InstertSf;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Column1;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.CheckBox chk_SelGrid;
        private System.Windows.Forms.Button btn_AllInsertNf;
        private System.Windows.Forms.Button btn_SpaceAll;
        private System.Windows.Forms.Button btn_SpaceNull;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SelectLevel;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LevelValue;
        private System.Windows.Forms.DataGridViewCheckBoxColumn SelectSpace;
        private System.Windows.Forms.Button btn_DeleteNFAll;
        private System.Windows.Forms.CheckBox chk_SelLoad;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.DataGridView dgv_Phase;
        private System.Windows.Forms.DataGridViewCheckBoxColumn selection;
        private System.Windows.Forms.DataGridViewTextBoxColumn phase;
        private System.Windows.Forms.CheckBox chk_DividByFloor;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.RadioButton rbt_FloorByRefFlr;
        private System.Windows.Forms.RadioButton rbt_FloorByLevel;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbx_MoveY;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbx_MoveX;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btn_SetBasePoint;
    }
}
