using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace RevitModel {
	partial class Hi_DlgMatchResult : Form  {
		#region 成员
		private List<int> selList = new List<int>();
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)   {
			if (disposing && (components != null))  {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hi_DlgMatchResult));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.chk_sizeInfo = new System.Windows.Forms.CheckBox();
			this.chk_secInfo = new System.Windows.Forms.CheckBox();
			this.btn_UnSelAll = new System.Windows.Forms.Button();
			this.btn_SelAll = new System.Windows.Forms.Button();
			this.lBox_RstList = new System.Windows.Forms.CheckedListBox();
			this.btn_ModifyAll = new System.Windows.Forms.Button();
			this.btn_ModifyPart = new System.Windows.Forms.Button();
			this.btn_ShowALL = new System.Windows.Forms.Button();
			this.btn_ShowPart = new System.Windows.Forms.Button();
			this.cbx_MatchRst = new System.Windows.Forms.ComboBox();
			this.lev_RevitLevel = new System.Windows.Forms.Label();
			this.tbx_RLevel = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbx_rCoord1X = new System.Windows.Forms.TextBox();
			this.tbx_rCoord1Y = new System.Windows.Forms.TextBox();
			this.tbx_rCoord1Z = new System.Windows.Forms.TextBox();
			this.tbx_rCoord2X = new System.Windows.Forms.TextBox();
			this.tbx_rCoord2Y = new System.Windows.Forms.TextBox();
			this.tbx_rCoord2Z = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.tbx_yCoord2Z = new System.Windows.Forms.TextBox();
			this.tbx_yCoord2Y = new System.Windows.Forms.TextBox();
			this.tbx_yCoord2X = new System.Windows.Forms.TextBox();
			this.tbx_yCoord1Z = new System.Windows.Forms.TextBox();
			this.tbx_yCoord1Y = new System.Windows.Forms.TextBox();
			this.tbx_yCoord1X = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tbx_YFlr = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.tbx_DetailInfo = new System.Windows.Forms.TextBox();
			this.btn_PutAway = new System.Windows.Forms.Button();
			this.dgv_RstList = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.groupBox1.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_RstList)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dgv_RstList);
			this.groupBox1.Controls.Add(this.groupBox5);
			this.groupBox1.Controls.Add(this.btn_UnSelAll);
			this.groupBox1.Controls.Add(this.btn_SelAll);
			this.groupBox1.Controls.Add(this.btn_ModifyAll);
			this.groupBox1.Controls.Add(this.btn_ModifyPart);
			this.groupBox1.Controls.Add(this.btn_ShowALL);
			this.groupBox1.Controls.Add(this.btn_ShowPart);
			this.groupBox1.Controls.Add(this.cbx_MatchRst);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(450, 455);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "结果列表";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.chk_sizeInfo);
			this.groupBox5.Controls.Add(this.chk_secInfo);
			this.groupBox5.Location = new System.Drawing.Point(6, 392);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(177, 53);
			this.groupBox5.TabIndex = 11;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "列表显示内容";
			// 
			// chk_sizeInfo
			// 
			this.chk_sizeInfo.AutoSize = true;
			this.chk_sizeInfo.Location = new System.Drawing.Point(92, 23);
			this.chk_sizeInfo.Name = "chk_sizeInfo";
			this.chk_sizeInfo.Size = new System.Drawing.Size(72, 16);
			this.chk_sizeInfo.TabIndex = 12;
			this.chk_sizeInfo.Text = "构件长度";
			this.chk_sizeInfo.UseVisualStyleBackColor = true;
			this.chk_sizeInfo.Click += new System.EventHandler(this.chk_sizeInfo_Click);
			// 
			// chk_secInfo
			// 
			this.chk_secInfo.AutoSize = true;
			this.chk_secInfo.Checked = true;
			this.chk_secInfo.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chk_secInfo.Location = new System.Drawing.Point(14, 23);
			this.chk_secInfo.Name = "chk_secInfo";
			this.chk_secInfo.Size = new System.Drawing.Size(72, 16);
			this.chk_secInfo.TabIndex = 11;
			this.chk_secInfo.Text = "截面类型";
			this.chk_secInfo.UseVisualStyleBackColor = true;
			this.chk_secInfo.Click += new System.EventHandler(this.chk_secInfo_Click);
			// 
			// btn_UnSelAll
			// 
			this.btn_UnSelAll.Location = new System.Drawing.Point(380, 393);
			this.btn_UnSelAll.Name = "btn_UnSelAll";
			this.btn_UnSelAll.Size = new System.Drawing.Size(62, 23);
			this.btn_UnSelAll.TabIndex = 8;
			this.btn_UnSelAll.Text = "全消";
			this.btn_UnSelAll.UseVisualStyleBackColor = true;
			this.btn_UnSelAll.Click += new System.EventHandler(this.btn_UnSelAll_Click);
			// 
			// btn_SelAll
			// 
			this.btn_SelAll.Location = new System.Drawing.Point(312, 392);
			this.btn_SelAll.Name = "btn_SelAll";
			this.btn_SelAll.Size = new System.Drawing.Size(62, 23);
			this.btn_SelAll.TabIndex = 7;
			this.btn_SelAll.Text = "全选";
			this.btn_SelAll.UseVisualStyleBackColor = true;
			this.btn_SelAll.Click += new System.EventHandler(this.btn_SelAll_Click);
			// 
			// lBox_RstList
			// 
			this.lBox_RstList.FormattingEnabled = true;
			this.lBox_RstList.Location = new System.Drawing.Point(12, 520);
			this.lBox_RstList.Name = "lBox_RstList";
			this.lBox_RstList.Size = new System.Drawing.Size(438, 196);
			this.lBox_RstList.TabIndex = 6;
			this.lBox_RstList.SelectedIndexChanged += new System.EventHandler(this.lBox_RstList_SelectedIndexChanged);
			// 
			// btn_ModifyAll
			// 
			this.btn_ModifyAll.Location = new System.Drawing.Point(144, 479);
			this.btn_ModifyAll.Name = "btn_ModifyAll";
			this.btn_ModifyAll.Size = new System.Drawing.Size(63, 23);
			this.btn_ModifyAll.TabIndex = 5;
			this.btn_ModifyAll.Text = "全部修正";
			this.btn_ModifyAll.UseVisualStyleBackColor = true;
			this.btn_ModifyAll.Click += new System.EventHandler(this.btn_ModifyAll_Click);
			// 
			// btn_ModifyPart
			// 
			this.btn_ModifyPart.Location = new System.Drawing.Point(380, 422);
			this.btn_ModifyPart.Name = "btn_ModifyPart";
			this.btn_ModifyPart.Size = new System.Drawing.Size(63, 23);
			this.btn_ModifyPart.TabIndex = 4;
			this.btn_ModifyPart.Text = "修正选中";
			this.btn_ModifyPart.UseVisualStyleBackColor = true;
			this.btn_ModifyPart.Click += new System.EventHandler(this.btn_ModifyPart_Click);
			// 
			// btn_ShowALL
			// 
			this.btn_ShowALL.Location = new System.Drawing.Point(75, 479);
			this.btn_ShowALL.Name = "btn_ShowALL";
			this.btn_ShowALL.Size = new System.Drawing.Size(63, 23);
			this.btn_ShowALL.TabIndex = 3;
			this.btn_ShowALL.Text = "全部显示";
			this.btn_ShowALL.UseVisualStyleBackColor = true;
			this.btn_ShowALL.Click += new System.EventHandler(this.btn_ShowALL_Click);
			// 
			// btn_ShowPart
			// 
			this.btn_ShowPart.Location = new System.Drawing.Point(312, 422);
			this.btn_ShowPart.Name = "btn_ShowPart";
			this.btn_ShowPart.Size = new System.Drawing.Size(63, 23);
			this.btn_ShowPart.TabIndex = 2;
			this.btn_ShowPart.Text = "显示选中";
			this.btn_ShowPart.UseVisualStyleBackColor = true;
			this.btn_ShowPart.Click += new System.EventHandler(this.btn_ShowPart_Click);
			// 
			// cbx_MatchRst
			// 
			this.cbx_MatchRst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbx_MatchRst.FormattingEnabled = true;
			this.cbx_MatchRst.Location = new System.Drawing.Point(6, 20);
			this.cbx_MatchRst.Name = "cbx_MatchRst";
			this.cbx_MatchRst.Size = new System.Drawing.Size(212, 20);
			this.cbx_MatchRst.TabIndex = 0;
			this.cbx_MatchRst.SelectedIndexChanged += new System.EventHandler(this.cbx_MatchRst_SelectedIndexChanged);
			// 
			// lev_RevitLevel
			// 
			this.lev_RevitLevel.AutoSize = true;
			this.lev_RevitLevel.Location = new System.Drawing.Point(15, 33);
			this.lev_RevitLevel.Name = "lev_RevitLevel";
			this.lev_RevitLevel.Size = new System.Drawing.Size(59, 12);
			this.lev_RevitLevel.TabIndex = 0;
			this.lev_RevitLevel.Text = "定位标高:";
			// 
			// tbx_RLevel
			// 
			this.tbx_RLevel.Location = new System.Drawing.Point(80, 30);
			this.tbx_RLevel.Name = "tbx_RLevel";
			this.tbx_RLevel.ReadOnly = true;
			this.tbx_RLevel.Size = new System.Drawing.Size(246, 21);
			this.tbx_RLevel.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 70);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 2;
			this.label1.Text = "定位点1 X:";
			// 
			// tbx_rCoord1X
			// 
			this.tbx_rCoord1X.Location = new System.Drawing.Point(88, 66);
			this.tbx_rCoord1X.Name = "tbx_rCoord1X";
			this.tbx_rCoord1X.ReadOnly = true;
			this.tbx_rCoord1X.Size = new System.Drawing.Size(73, 21);
			this.tbx_rCoord1X.TabIndex = 3;
			// 
			// tbx_rCoord1Y
			// 
			this.tbx_rCoord1Y.Location = new System.Drawing.Point(88, 93);
			this.tbx_rCoord1Y.Name = "tbx_rCoord1Y";
			this.tbx_rCoord1Y.ReadOnly = true;
			this.tbx_rCoord1Y.Size = new System.Drawing.Size(73, 21);
			this.tbx_rCoord1Y.TabIndex = 4;
			// 
			// tbx_rCoord1Z
			// 
			this.tbx_rCoord1Z.Location = new System.Drawing.Point(88, 120);
			this.tbx_rCoord1Z.Name = "tbx_rCoord1Z";
			this.tbx_rCoord1Z.ReadOnly = true;
			this.tbx_rCoord1Z.Size = new System.Drawing.Size(73, 21);
			this.tbx_rCoord1Z.TabIndex = 5;
			// 
			// tbx_rCoord2X
			// 
			this.tbx_rCoord2X.Location = new System.Drawing.Point(253, 66);
			this.tbx_rCoord2X.Name = "tbx_rCoord2X";
			this.tbx_rCoord2X.ReadOnly = true;
			this.tbx_rCoord2X.Size = new System.Drawing.Size(73, 21);
			this.tbx_rCoord2X.TabIndex = 7;
			// 
			// tbx_rCoord2Y
			// 
			this.tbx_rCoord2Y.Location = new System.Drawing.Point(253, 93);
			this.tbx_rCoord2Y.Name = "tbx_rCoord2Y";
			this.tbx_rCoord2Y.ReadOnly = true;
			this.tbx_rCoord2Y.Size = new System.Drawing.Size(73, 21);
			this.tbx_rCoord2Y.TabIndex = 8;
			// 
			// tbx_rCoord2Z
			// 
			this.tbx_rCoord2Z.Location = new System.Drawing.Point(253, 120);
			this.tbx_rCoord2Z.Name = "tbx_rCoord2Z";
			this.tbx_rCoord2Z.ReadOnly = true;
			this.tbx_rCoord2Z.Size = new System.Drawing.Size(73, 21);
			this.tbx_rCoord2Z.TabIndex = 9;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.tbx_rCoord2Z);
			this.groupBox2.Controls.Add(this.tbx_rCoord2Y);
			this.groupBox2.Controls.Add(this.tbx_rCoord2X);
			this.groupBox2.Controls.Add(this.tbx_rCoord1Z);
			this.groupBox2.Controls.Add(this.tbx_rCoord1Y);
			this.groupBox2.Controls.Add(this.tbx_rCoord1X);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.tbx_RLevel);
			this.groupBox2.Controls.Add(this.lev_RevitLevel);
			this.groupBox2.Location = new System.Drawing.Point(510, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(358, 154);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Revit模型";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(182, 123);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(65, 12);
			this.label8.TabIndex = 14;
			this.label8.Text = "        Z:";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(182, 96);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(65, 12);
			this.label9.TabIndex = 13;
			this.label9.Text = "        Y:";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(17, 123);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(65, 12);
			this.label7.TabIndex = 12;
			this.label7.Text = "        Z:";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(17, 96);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 12);
			this.label6.TabIndex = 11;
			this.label6.Text = "        Y:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(182, 70);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 10;
			this.label2.Text = "定位点1 X:";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label12);
			this.groupBox3.Controls.Add(this.label13);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.label11);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.tbx_yCoord2Z);
			this.groupBox3.Controls.Add(this.tbx_yCoord2Y);
			this.groupBox3.Controls.Add(this.tbx_yCoord2X);
			this.groupBox3.Controls.Add(this.tbx_yCoord1Z);
			this.groupBox3.Controls.Add(this.tbx_yCoord1Y);
			this.groupBox3.Controls.Add(this.tbx_yCoord1X);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.tbx_YFlr);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Location = new System.Drawing.Point(510, 172);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(358, 154);
			this.groupBox3.TabIndex = 11;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "YJK模型";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(182, 123);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(65, 12);
			this.label12.TabIndex = 18;
			this.label12.Text = "        Z:";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(182, 96);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(65, 12);
			this.label13.TabIndex = 17;
			this.label13.Text = "        Y:";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(17, 124);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(65, 12);
			this.label10.TabIndex = 16;
			this.label10.Text = "        Z:";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(17, 97);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(65, 12);
			this.label11.TabIndex = 15;
			this.label11.Text = "        Y:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(182, 70);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 12);
			this.label3.TabIndex = 10;
			this.label3.Text = "定位点1 X:";
			// 
			// tbx_yCoord2Z
			// 
			this.tbx_yCoord2Z.Location = new System.Drawing.Point(253, 120);
			this.tbx_yCoord2Z.Name = "tbx_yCoord2Z";
			this.tbx_yCoord2Z.ReadOnly = true;
			this.tbx_yCoord2Z.Size = new System.Drawing.Size(73, 21);
			this.tbx_yCoord2Z.TabIndex = 9;
			// 
			// tbx_yCoord2Y
			// 
			this.tbx_yCoord2Y.Location = new System.Drawing.Point(253, 93);
			this.tbx_yCoord2Y.Name = "tbx_yCoord2Y";
			this.tbx_yCoord2Y.ReadOnly = true;
			this.tbx_yCoord2Y.Size = new System.Drawing.Size(73, 21);
			this.tbx_yCoord2Y.TabIndex = 8;
			// 
			// tbx_yCoord2X
			// 
			this.tbx_yCoord2X.Location = new System.Drawing.Point(253, 66);
			this.tbx_yCoord2X.Name = "tbx_yCoord2X";
			this.tbx_yCoord2X.ReadOnly = true;
			this.tbx_yCoord2X.Size = new System.Drawing.Size(73, 21);
			this.tbx_yCoord2X.TabIndex = 7;
			// 
			// tbx_yCoord1Z
			// 
			this.tbx_yCoord1Z.Location = new System.Drawing.Point(88, 120);
			this.tbx_yCoord1Z.Name = "tbx_yCoord1Z";
			this.tbx_yCoord1Z.ReadOnly = true;
			this.tbx_yCoord1Z.Size = new System.Drawing.Size(73, 21);
			this.tbx_yCoord1Z.TabIndex = 5;
			// 
			// tbx_yCoord1Y
			// 
			this.tbx_yCoord1Y.Location = new System.Drawing.Point(88, 93);
			this.tbx_yCoord1Y.Name = "tbx_yCoord1Y";
			this.tbx_yCoord1Y.ReadOnly = true;
			this.tbx_yCoord1Y.Size = new System.Drawing.Size(73, 21);
			this.tbx_yCoord1Y.TabIndex = 4;
			// 
			// tbx_yCoord1X
			// 
			this.tbx_yCoord1X.Location = new System.Drawing.Point(88, 66);
			this.tbx_yCoord1X.Name = "tbx_yCoord1X";
			this.tbx_yCoord1X.ReadOnly = true;
			this.tbx_yCoord1X.Size = new System.Drawing.Size(73, 21);
			this.tbx_yCoord1X.TabIndex = 3;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(17, 70);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 12);
			this.label4.TabIndex = 2;
			this.label4.Text = "定位点1 X:";
			// 
			// tbx_YFlr
			// 
			this.tbx_YFlr.Location = new System.Drawing.Point(69, 30);
			this.tbx_YFlr.Name = "tbx_YFlr";
			this.tbx_YFlr.ReadOnly = true;
			this.tbx_YFlr.Size = new System.Drawing.Size(154, 21);
			this.tbx_YFlr.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(15, 33);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(47, 12);
			this.label5.TabIndex = 0;
			this.label5.Text = "自然层:";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.tbx_DetailInfo);
			this.groupBox4.Location = new System.Drawing.Point(511, 332);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(357, 103);
			this.groupBox4.TabIndex = 12;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "详细信息";
			// 
			// tbx_DetailInfo
			// 
			this.tbx_DetailInfo.Location = new System.Drawing.Point(6, 21);
			this.tbx_DetailInfo.Multiline = true;
			this.tbx_DetailInfo.Name = "tbx_DetailInfo";
			this.tbx_DetailInfo.ReadOnly = true;
			this.tbx_DetailInfo.Size = new System.Drawing.Size(345, 76);
			this.tbx_DetailInfo.TabIndex = 0;
			// 
			// btn_PutAway
			// 
			this.btn_PutAway.Location = new System.Drawing.Point(470, 155);
			this.btn_PutAway.Name = "btn_PutAway";
			this.btn_PutAway.Size = new System.Drawing.Size(30, 140);
			this.btn_PutAway.TabIndex = 13;
			this.btn_PutAway.Text = "->";
			this.btn_PutAway.UseVisualStyleBackColor = true;
			this.btn_PutAway.Click += new System.EventHandler(this.btn_PutAway_Click);
			// 
			// dgv_RstList
			// 
			this.dgv_RstList.AllowUserToAddRows = false;
			this.dgv_RstList.AllowUserToDeleteRows = false;
			this.dgv_RstList.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dgv_RstList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgv_RstList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
			this.dgv_RstList.Location = new System.Drawing.Point(6, 46);
			this.dgv_RstList.Name = "dgv_RstList";
			this.dgv_RstList.RowHeadersWidth = 10;
			this.dgv_RstList.RowTemplate.Height = 23;
			this.dgv_RstList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgv_RstList.Size = new System.Drawing.Size(432, 340);
			this.dgv_RstList.TabIndex = 12;
			this.dgv_RstList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_RstList_CellClick);
			// 
			// Column1
			// 
			this.Column1.HeaderText = "选择";
			this.Column1.Name = "Column1";
			this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.Column1.Width = 60;
			// 
			// Column2
			// 
			this.Column2.HeaderText = "结果列表";
			this.Column2.Name = "Column2";
			this.Column2.Width = 330;
			// 
			// Hi_DlgMatchResult
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(507, 474);
			this.Controls.Add(this.btn_PutAway);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.lBox_RstList);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Hi_DlgMatchResult";
			this.Text = "匹配结果";
			this.TopMost = true;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Hi_DlgMatchResult_FormClosed);
			this.Load += new System.EventHandler(this.Hi_DlgMatchResult_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgv_RstList)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private GroupBox groupBox1;
		private ComboBox cbx_MatchRst;
		private Button btn_ShowPart;
		private Label lev_RevitLevel;
		private TextBox tbx_RLevel;
		private Label label1;
		private TextBox tbx_rCoord1X;
		private TextBox tbx_rCoord1Y;
		private TextBox tbx_rCoord1Z;
		private TextBox tbx_rCoord2X;
		private TextBox tbx_rCoord2Y;
		private TextBox tbx_rCoord2Z;
		private GroupBox groupBox2;
		private Label label2;
		private GroupBox groupBox3;
		private Label label3;
		private TextBox tbx_yCoord2Z;
		private TextBox tbx_yCoord2Y;
		private TextBox tbx_yCoord2X;
		private TextBox tbx_yCoord1Z;
		private TextBox tbx_yCoord1Y;
		private TextBox tbx_yCoord1X;
		private Label label4;
		private TextBox tbx_YFlr;
		private Label label5;
		private GroupBox groupBox4;
		private TextBox tbx_DetailInfo;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label label9;
		private Label label12;
		private Label label13;
		private Label label10;
		private Label label11;
		private Button btn_ModifyAll;
		private Button btn_ModifyPart;
		private Button btn_PutAway;
		private CheckedListBox lBox_RstList;
		private Button btn_ShowALL;
		private Button btn_UnSelAll;
		private Button btn_SelAll;
		private GroupBox groupBox5;
		private CheckBox chk_sizeInfo;
		private CheckBox chk_secInfo;
		private DataGridView dgv_RstList;
        private DataGridViewCheckBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
    }
}
