/*
 * Edits one family entry for the caller, which seeds strName, strPath and strNote and reads them
 * back after DialogResult is OK. In template mode the list shows names that m_DbFm returns for
 * m_rootType, and choosing one fills the name. In file mode an .rfa file chosen in an open-file
 * dialog fills both path and name. The name box is read-only, so the name comes only from the
 * list, the file or the seed. OK stores either the file path or the template marker text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using RevitTool;

namespace RevitModel
{
    public class Hi_DlgEditFamilyManage : Form
    {
        public Hi_RvtFamilyManage m_DbFm;
        private IContainer components;
        private Label label1;
        private TextBox tbx_FamilyName;
        private TextBox tbx_FamilyPath;
        private Button btn_LoadFamilyFile;
        private GroupBox groupBox2;
        private TextBox tbx_FamilyNote;
        private Button btn_OK;
        private Button btn_Cancel;
        private ListView lv_FamilyList;
        private GroupBox groupBox1;
        private RadioButton rbt_FromFile;
        private RadioButton rbt_FromTemplete;
	/// <summary>
	/// Type key passed to ReturnFamilyNameByType to fill the template list.
	/// </summary>
	public string m_rootType = "";
        public string strName = "";
        public string strPath = "";
        public string strNote = "";
	/// <summary>
	/// Set on each OK and cleared when it is pressed with a missing name or a bad file path. The
	/// dialog then stays open.
	/// </summary>
	public bool bIsSuccess = true;

        public Hi_DlgEditFamilyManage(Hi_RvtFamilyManage dbFm, string strRoot)
        {
            this.InitializeComponent();
            this.m_rootType = strRoot;
            this.m_DbFm = dbFm;
        }

        private void Hi_DlgEditFamilyManage_Load(object sender, EventArgs e)
        {
            this.tbx_FamilyName.Text = this.strName;
            this.tbx_FamilyPath.Text = this.strPath;
            this.tbx_FamilyNote.Text = this.strNote;
            this.IntiFamilyList();
            // A family kept with a file path opens in file mode, so that OK keeps its path.
            if (this.strPath != "" && this.strPath != "从样板")
            {
                this.rbt_FromFile.Checked = true;
                // Setting Checked in code does not raise Click, so the handler is called directly
                // to switch the controls to file mode.
                this.rbt_FromFile_Click(sender, e);
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            this.bIsSuccess = true;
            this.strName = this.tbx_FamilyName.Text;
            this.strPath = this.tbx_FamilyPath.Text;
	    // In template mode the path box is ignored and the marker text is stored as the path.
	    if(this.rbt_FromTemplete.Checked)
	    {
		this.strPath = "从样板";
	    }
            this.strNote = this.tbx_FamilyNote.Text;
	    if(strName == "")
	    {
		MessageBox.Show("名称不能为空");
		this.bIsSuccess = false;
		return;
	    }
	    // The file must exist only in file mode. A template entry never has a real path to check.
	    if(!File.Exists(strPath)&&this.rbt_FromFile.Checked)
	    {
	        MessageBox.Show("路径错误，请重新加载");
		this.bIsSuccess = false;
		return;
	    }
	    if(strPath=="")
	    {
		strPath="从样板";
	    }
            // btn_OK has no DialogResult of its own, so the form closes as OK only here. On a
            // failed check it stays open.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void IntiFamilyList()
        {
            // The list is rebuilt from m_DbFm on each call, so it reflects the current entries for
            // m_rootType.
            List<string> list = this.m_DbFm.ReturnFamilyNameByType(this.m_rootType);
            this.lv_FamilyList.Items.Clear();
            foreach (string str in list)
            {
                this.lv_FamilyList.Items.Add(str);
            }
        }

        private void btn_LoadFamilyFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog1 = new OpenFileDialog();
            dialog1.Title = "选择.rfa族文件(*.rfa)";
            dialog1.Filter = "rfa files (*.rfa)|*.rfa";
            dialog1.FilterIndex = 1;
            dialog1.RestoreDirectory = true;
            if (dialog1.ShowDialog() == DialogResult.OK)
            {
                this.tbx_FamilyPath.Text = dialog1.FileName;
                // The name follows the chosen file and replaces any name picked from the template
                // list.
                this.tbx_FamilyName.Text = Hi_TFilePath.ReturnFileName(dialog1.FileName);
            }
        }



	private void rbt_FromFile_Click(object sender, System.EventArgs e)
	{
	    this.btn_LoadFamilyFile.Enabled = true;
	    this.lv_FamilyList.Enabled = false;
	    // The list is emptied and disabled, so no stale template name can be picked in file mode.
	    this.lv_FamilyList.Items.Clear();
	}

	private void rbt_FromTemplete_Click(object sender, System.EventArgs e)
	{
	    this.btn_LoadFamilyFile.Enabled = false;
	    this.lv_FamilyList.Enabled = true;
	    this.IntiFamilyList();
	    // The path is cleared so a file path from file mode is not kept. OK then stores the marker
	    // instead.
	    this.tbx_FamilyPath.Text = "";
	}	



        private void lv_FamilyList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event also fires when the selection is cleared. The name is kept in that case.
            if (this.lv_FamilyList.SelectedItems.Count == 0)
            {
                return;
            }
            this.tbx_FamilyName.Text = this.lv_FamilyList.SelectedItems[0].Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {

	   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hi_DlgEditFamilyManage));
            this.label1 = new System.Windows.Forms.Label();
            this.tbx_FamilyName = new System.Windows.Forms.TextBox();
            this.btn_LoadFamilyFile = new System.Windows.Forms.Button();
            this.tbx_FamilyPath = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbx_FamilyNote = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.lv_FamilyList = new System.Windows.Forms.ListView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbt_FromTemplete = new System.Windows.Forms.RadioButton();
            this.rbt_FromFile = new System.Windows.Forms.RadioButton();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x23, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名称:";
            this.tbx_FamilyName.Location = new System.Drawing.Point(0x3e, 0x12);
            this.tbx_FamilyName.Name = "tbx_FamilyName";
            this.tbx_FamilyName.ReadOnly = true;
            this.tbx_FamilyName.Size = new System.Drawing.Size(0xea, 0x15);
            this.tbx_FamilyName.TabIndex = 1;
            this.btn_LoadFamilyFile.Enabled = false;
            this.btn_LoadFamilyFile.Location = new System.Drawing.Point(0x9c, 250);
            this.btn_LoadFamilyFile.Name = "btn_LoadFamilyFile";
            this.btn_LoadFamilyFile.Size = new System.Drawing.Size(0x67, 0x17);
            this.btn_LoadFamilyFile.TabIndex = 1;
            this.btn_LoadFamilyFile.Text = "加载族文件";
            this.btn_LoadFamilyFile.UseVisualStyleBackColor = true;
            this.btn_LoadFamilyFile.Click += new System.EventHandler(this.btn_LoadFamilyFile_Click);
            this.tbx_FamilyPath.Location = new System.Drawing.Point(0x90, 0x26);
            this.tbx_FamilyPath.Multiline = true;
            this.tbx_FamilyPath.Name = "tbx_FamilyPath";
            this.tbx_FamilyPath.ReadOnly = true;
            this.tbx_FamilyPath.Size = new System.Drawing.Size(0x7d, 0xce);
            this.tbx_FamilyPath.TabIndex = 0;
            this.groupBox2.Controls.Add(this.tbx_FamilyNote);
            this.groupBox2.Location = new System.Drawing.Point(0x17, 0x14e);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(0x111, 0x34);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "备注";
            this.tbx_FamilyNote.Location = new System.Drawing.Point(6, 20);
            this.tbx_FamilyNote.Name = "tbx_FamilyNote";
            this.tbx_FamilyNote.Size = new System.Drawing.Size(0x105, 0x15);
            this.tbx_FamilyNote.TabIndex = 0;
            this.btn_OK.Location = new System.Drawing.Point(0x8e, 0x188);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(0x4b, 0x17);
            this.btn_OK.TabIndex = 4;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(0xdf, 0x188);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(0x4b, 0x17);
            this.btn_Cancel.TabIndex = 5;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.lv_FamilyList.Location = new System.Drawing.Point(8, 0x26);
            this.lv_FamilyList.Name = "lv_FamilyList";
            this.lv_FamilyList.Size = new System.Drawing.Size(130, 0xeb);
            this.lv_FamilyList.TabIndex = 6;
            this.lv_FamilyList.UseCompatibleStateImageBehavior = false;
            this.lv_FamilyList.View = System.Windows.Forms.View.List;
            this.lv_FamilyList.SelectedIndexChanged += new System.EventHandler(this.lv_FamilyList_SelectedIndexChanged);
            this.groupBox1.Controls.Add(this.rbt_FromTemplete);
            this.groupBox1.Controls.Add(this.btn_LoadFamilyFile);
            this.groupBox1.Controls.Add(this.tbx_FamilyPath);
            this.groupBox1.Controls.Add(this.lv_FamilyList);
            this.groupBox1.Controls.Add(this.rbt_FromFile);
            this.groupBox1.Location = new System.Drawing.Point(0x15, 0x2d);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(0x115, 0x11b);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "加载族";
            this.rbt_FromTemplete.AutoSize = true;
            this.rbt_FromTemplete.Checked = true;
            this.rbt_FromTemplete.Location = new System.Drawing.Point(0x2b, 0x10);
            this.rbt_FromTemplete.Name = "rbt_FromTemplete";
            this.rbt_FromTemplete.Size = new System.Drawing.Size(0x3b, 0x10);
            this.rbt_FromTemplete.TabIndex = 1;
            this.rbt_FromTemplete.TabStop = true;
            this.rbt_FromTemplete.Text = "从样板";
            this.rbt_FromTemplete.UseVisualStyleBackColor = true;
	    this.rbt_FromTemplete.Click +=new System.EventHandler(this.rbt_FromTemplete_Click);
            this.rbt_FromFile.AutoSize = true;
            this.rbt_FromFile.Location = new System.Drawing.Point(0xb3, 0x10);
            this.rbt_FromFile.Name = "rbt_FromFile";
            this.rbt_FromFile.Size = new System.Drawing.Size(0x3b, 0x10);
            this.rbt_FromFile.TabIndex = 0;
            this.rbt_FromFile.Text = "从文件";
            this.rbt_FromFile.UseVisualStyleBackColor = true;
            this.rbt_FromFile.Click += new System.EventHandler(this.rbt_FromFile_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x139, 0x1a7);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btn_Cancel);
            base.Controls.Add(this.btn_OK);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.tbx_FamilyName);
            base.Controls.Add(this.label1);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.Icon =  ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Hi_DlgEditFamilyManage";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "添加族";
            base.Load += new EventHandler(this.Hi_DlgEditFamilyManage_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
