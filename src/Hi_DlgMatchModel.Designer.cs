namespace RevitModel
{
    partial class Hi_DlgMatchModel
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hi_DlgMatchModel));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbx_NtrlFlr = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lab_Flr = new System.Windows.Forms.Label();
            this.btn_FrameRange = new System.Windows.Forms.Button();
            this.tbx_RightBY = new System.Windows.Forms.TextBox();
            this.tbx_RightBX = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbx_LeftTY = new System.Windows.Forms.TextBox();
            this.tbx_LeftTX = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chk_ChkRange = new System.Windows.Forms.CheckBox();
            this.cbx_FlrInfo = new System.Windows.Forms.ComboBox();
            this.rad_ChkPartFlr = new System.Windows.Forms.RadioButton();
            this.rad_ChkAllFlr = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbx_filterRange = new System.Windows.Forms.TextBox();
            this.lab_filter = new System.Windows.Forms.Label();
            this.tbx_tolRange = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pnl_Control = new System.Windows.Forms.Panel();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbx_NtrlFlr);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lab_Flr);
            this.groupBox1.Controls.Add(this.btn_FrameRange);
            this.groupBox1.Controls.Add(this.tbx_RightBY);
            this.groupBox1.Controls.Add(this.tbx_RightBX);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbx_LeftTY);
            this.groupBox1.Controls.Add(this.tbx_LeftTX);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chk_ChkRange);
            this.groupBox1.Controls.Add(this.cbx_FlrInfo);
            this.groupBox1.Controls.Add(this.rad_ChkPartFlr);
            this.groupBox1.Controls.Add(this.rad_ChkAllFlr);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(288, 249);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "检查范围";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(181, 214);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 17;
            this.label3.Text = "Y";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(181, 187);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(11, 12);
            this.label2.TabIndex = 16;
            this.label2.Text = "Y";
            // 
            // cbx_NtrlFlr
            // 
            this.cbx_NtrlFlr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_NtrlFlr.Enabled = false;
            this.cbx_NtrlFlr.FormattingEnabled = true;
            this.cbx_NtrlFlr.Location = new System.Drawing.Point(103, 115);
            this.cbx_NtrlFlr.Name = "cbx_NtrlFlr";
            this.cbx_NtrlFlr.Size = new System.Drawing.Size(115, 20);
            this.cbx_NtrlFlr.TabIndex = 15;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 118);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 12);
            this.label6.TabIndex = 14;
            this.label6.Text = "结构自然层:";
            // 
            // lab_Flr
            // 
            this.lab_Flr.AutoSize = true;
            this.lab_Flr.Location = new System.Drawing.Point(17, 87);
            this.lab_Flr.Name = "lab_Flr";
            this.lab_Flr.Size = new System.Drawing.Size(65, 12);
            this.lab_Flr.TabIndex = 13;
            this.lab_Flr.Text = "楼层范围：";
            // 
            // btn_FrameRange
            // 
            this.btn_FrameRange.Enabled = false;
            this.btn_FrameRange.Location = new System.Drawing.Point(102, 150);
            this.btn_FrameRange.Name = "btn_FrameRange";
            this.btn_FrameRange.Size = new System.Drawing.Size(75, 23);
            this.btn_FrameRange.TabIndex = 12;
            this.btn_FrameRange.Text = "框选范围";
            this.btn_FrameRange.UseVisualStyleBackColor = true;
            this.btn_FrameRange.Click += new System.EventHandler(this.btn_FrameRange_Click);
            // 
            // tbx_RightBY
            // 
            this.tbx_RightBY.Enabled = false;
            this.tbx_RightBY.Location = new System.Drawing.Point(198, 211);
            this.tbx_RightBY.Name = "tbx_RightBY";
            this.tbx_RightBY.Size = new System.Drawing.Size(75, 21);
            this.tbx_RightBY.TabIndex = 11;
            // 
            // tbx_RightBX
            // 
            this.tbx_RightBX.Enabled = false;
            this.tbx_RightBX.Location = new System.Drawing.Point(92, 211);
            this.tbx_RightBX.Name = "tbx_RightBX";
            this.tbx_RightBX.Size = new System.Drawing.Size(75, 21);
            this.tbx_RightBX.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(27, 218);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "右下： X";
            // 
            // tbx_LeftTY
            // 
            this.tbx_LeftTY.Enabled = false;
            this.tbx_LeftTY.Location = new System.Drawing.Point(198, 184);
            this.tbx_LeftTY.Name = "tbx_LeftTY";
            this.tbx_LeftTY.Size = new System.Drawing.Size(75, 21);
            this.tbx_LeftTY.TabIndex = 7;
            // 
            // tbx_LeftTX
            // 
            this.tbx_LeftTX.Enabled = false;
            this.tbx_LeftTX.Location = new System.Drawing.Point(92, 184);
            this.tbx_LeftTX.Name = "tbx_LeftTX";
            this.tbx_LeftTX.Size = new System.Drawing.Size(75, 21);
            this.tbx_LeftTX.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 188);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "左上： X";
            // 
            // chk_ChkRange
            // 
            this.chk_ChkRange.AutoSize = true;
            this.chk_ChkRange.Enabled = false;
            this.chk_ChkRange.Location = new System.Drawing.Point(21, 154);
            this.chk_ChkRange.Name = "chk_ChkRange";
            this.chk_ChkRange.Size = new System.Drawing.Size(60, 16);
            this.chk_ChkRange.TabIndex = 3;
            this.chk_ChkRange.Text = "范围框";
            this.chk_ChkRange.UseVisualStyleBackColor = true;
            this.chk_ChkRange.Click += new System.EventHandler(this.chk_ChkRange_Click);
            // 
            // cbx_FlrInfo
            // 
            this.cbx_FlrInfo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_FlrInfo.Enabled = false;
            this.cbx_FlrInfo.FormattingEnabled = true;
            this.cbx_FlrInfo.Location = new System.Drawing.Point(103, 84);
            this.cbx_FlrInfo.Name = "cbx_FlrInfo";
            this.cbx_FlrInfo.Size = new System.Drawing.Size(115, 20);
            this.cbx_FlrInfo.TabIndex = 2;
            // 
            // rad_ChkPartFlr
            // 
            this.rad_ChkPartFlr.AutoSize = true;
            this.rad_ChkPartFlr.Location = new System.Drawing.Point(17, 52);
            this.rad_ChkPartFlr.Name = "rad_ChkPartFlr";
            this.rad_ChkPartFlr.Size = new System.Drawing.Size(71, 16);
            this.rad_ChkPartFlr.TabIndex = 1;
            this.rad_ChkPartFlr.Text = "部分楼层";
            this.rad_ChkPartFlr.UseVisualStyleBackColor = true;
            this.rad_ChkPartFlr.Click += new System.EventHandler(this.rad_ChkPartFlr_Click);
            // 
            // rad_ChkAllFlr
            // 
            this.rad_ChkAllFlr.AutoSize = true;
            this.rad_ChkAllFlr.Checked = true;
            this.rad_ChkAllFlr.Location = new System.Drawing.Point(17, 26);
            this.rad_ChkAllFlr.Name = "rad_ChkAllFlr";
            this.rad_ChkAllFlr.Size = new System.Drawing.Size(71, 16);
            this.rad_ChkAllFlr.TabIndex = 0;
            this.rad_ChkAllFlr.TabStop = true;
            this.rad_ChkAllFlr.Text = "全楼范围";
            this.rad_ChkAllFlr.UseVisualStyleBackColor = true;
            this.rad_ChkAllFlr.Click += new System.EventHandler(this.rad_ChkAllFlr_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbx_filterRange);
            this.groupBox2.Controls.Add(this.lab_filter);
            this.groupBox2.Controls.Add(this.tbx_tolRange);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Location = new System.Drawing.Point(12, 267);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(467, 57);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "精度控制";
            // 
            // tbx_filterRange
            // 
            this.tbx_filterRange.Location = new System.Drawing.Point(268, 23);
            this.tbx_filterRange.Name = "tbx_filterRange";
            this.tbx_filterRange.Size = new System.Drawing.Size(57, 21);
            this.tbx_filterRange.TabIndex = 3;
            this.tbx_filterRange.Text = "200";
            // 
            // lab_filter
            // 
            this.lab_filter.AutoSize = true;
            this.lab_filter.Location = new System.Drawing.Point(181, 26);
            this.lab_filter.Name = "lab_filter";
            this.lab_filter.Size = new System.Drawing.Size(83, 12);
            this.lab_filter.TabIndex = 2;
            this.lab_filter.Text = "构件过滤(mm):";
            // 
            // tbx_tolRange
            // 
            this.tbx_tolRange.Location = new System.Drawing.Point(103, 23);
            this.tbx_tolRange.Name = "tbx_tolRange";
            this.tbx_tolRange.Size = new System.Drawing.Size(57, 21);
            this.tbx_tolRange.TabIndex = 1;
            this.tbx_tolRange.Text = "500";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "容差范围(mm):";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.pnl_Control);
            this.groupBox3.Location = new System.Drawing.Point(303, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(176, 249);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "检查内容";
            // 
            // pnl_Control
            // 
            this.pnl_Control.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_Control.Location = new System.Drawing.Point(3, 17);
            this.pnl_Control.Name = "pnl_Control";
            this.pnl_Control.Size = new System.Drawing.Size(170, 229);
            this.pnl_Control.TabIndex = 0;
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(320, 330);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 3;
            this.btn_OK.Text = "确认";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(401, 330);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // Hi_DlgMatchModel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(487, 359);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Hi_DlgMatchModel";
            this.Text = "模型匹配";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Hi_DlgMatchModel_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.RadioButton rad_ChkAllFlr;
        private System.Windows.Forms.RadioButton rad_ChkPartFlr;
        private System.Windows.Forms.CheckBox chk_ChkRange;
        private System.Windows.Forms.ComboBox cbx_FlrInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbx_LeftTX;
        private System.Windows.Forms.TextBox tbx_RightBY;
        private System.Windows.Forms.TextBox tbx_RightBX;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbx_LeftTY;
        private System.Windows.Forms.Button btn_FrameRange;
        private System.Windows.Forms.Label lab_Flr;
        private System.Windows.Forms.TextBox tbx_tolRange;
        private System.Windows.Forms.Panel pnl_Control;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cbx_NtrlFlr;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lab_filter;
        private System.Windows.Forms.TextBox tbx_filterRange;
    }
}
