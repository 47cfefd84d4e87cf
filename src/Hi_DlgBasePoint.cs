/*
 * Lets the user edit two base points held by a Hi_BpOperation: a Revit point and a second point
 * plus rotation, shown in the "YJK坐标" group. On load the operation object reads its stored values
 * and UpdataFalse copies them into the text boxes. Pick and project-base-point buttons fill only
 * the Revit boxes. OK parses every box back into the operation object through UpdataTrue, then
 * writes to the store. A parse error keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RevitTool;
using RevitGeo;

namespace RevitModel
{
	/// <summary>
	/// Edits the model base point and the NORRATRO base point held by m_bo. Values are saved to its text
	/// store only on OK.
	/// </summary>
	public class Hi_DlgBasePoint : Form
	{
		/// <summary>
		/// Shared operation object. It owns both points and the rotation that the dialog reads on
		/// load and writes on OK.
		/// </summary>
		private Hi_BpOperation m_bo;

		private IContainer components;

		private Button btn_ResDefault;

		private Button btn_Cancle;

		private Button btn_OK;

		private GroupBox groupBox2;

		private TextBox tbx_YBaseJdAng;

		private Label label4;

		private TextBox tbx_YBaseJdZ;

		private TextBox tbx_YBaseJdY;

		private Label label3;

		private TextBox tbx_YBaseJdX;

		private Label label2;

		private Label label1;

		private GroupBox groupBox1;

		private Button btn_SelectPt;

		private TextBox tbx_RBaseJdZ;

		private TextBox tbx_RBaseJdY;

		private TextBox tbx_RBaseJdX;

		private Label label9;

		private Label label11;

		private Label label10;
		private Button btn_BasePoint;

		public Hi_DlgBasePoint(Hi_BpOperation op)
		{
			this.InitializeComponent();
            this.m_bo = op;        
        }

        private void Hi_DlgBasePoint_Load(object sender, EventArgs e)
        {
            Hi_DlgControl.MoveDlgPosLT(this);
            // Must run before UpdataFalse so the boxes show stored values rather than the designer
            // defaults of "0".
            m_bo.ReadParaFromTxt();
            UpdataFalse();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            try
            {
                // Setters run in order, so a bad entry in a later box leaves earlier values
                // already changed in m_bo. WriteParaToTxt is still skipped.
                UpdataTrue();
            }
            catch (FormatException)
            {
                MessageBox.Show("输入的数值格式不正确！");
                return;
            }
            m_bo.WriteParaToTxt();
            this.Close();
        }

        private void btn_SelectPt_Click(object sender, EventArgs e)
        {
            Mi_XYZ pt = new Mi_XYZ();
            // The form is TopMost, so it is hidden to let the user pick in the model. It is shown
            // again on both success and any exception, such as a cancelled pick.
            this.Hide();
            try
            {
                pt = m_bo.SelectionPoint();
            }
            catch
            {
                this.Show();
                return;
            }
            this.Show();
            // Picked coordinates are rounded to whole numbers, e.g. 1234.6 becomes 1235.
            tbx_RBaseJdX.Text = ((int)Math.Round(pt.X)).ToString();
            tbx_RBaseJdY.Text = ((int)Math.Round(pt.Y)).ToString();
            tbx_RBaseJdZ.Text = ((int)Math.Round(pt.Z)).ToString();
        }
        private void btn_ResDefault_Click(object sender, EventArgs e)
        {
            // Resets only the text; m_bo is unchanged until OK.
            tbx_RBaseJdX.Text = ("0").ToString();
            tbx_RBaseJdY.Text = ("0").ToString();
            tbx_RBaseJdZ.Text = ("0").ToString();
            tbx_YBaseJdX.Text = ("0").ToString();
            tbx_YBaseJdY.Text = ("0").ToString();
            tbx_YBaseJdZ.Text = ("0").ToString();
            tbx_YBaseJdAng.Text = ("0").ToString();
        }


        private void UpdataFalse()
        {
            tbx_RBaseJdX.Text = (m_bo.rvtPt.X).ToString();
            tbx_RBaseJdY.Text = (m_bo.rvtPt.Y).ToString();
            tbx_RBaseJdZ.Text = (m_bo.rvtPt.Z).ToString();
            tbx_YBaseJdX.Text = (m_bo.norratroPt.X).ToString();
            tbx_YBaseJdY.Text = (m_bo.norratroPt.Y).ToString();
            tbx_YBaseJdZ.Text = (m_bo.norratroPt.Z).ToString();
            // Rotation is stored in the unit converted by RTA and shown rounded to an integer. The
            // box and its label are hidden, so it normally round-trips unchanged.
            tbx_YBaseJdAng.Text = ((int)Math.Round(m_bo.norratroRot * Mi_Angle.RTA)).ToString();
        }
        private void UpdataTrue()
        {
            m_bo.rvtPt.SetX(Convert.ToDouble(tbx_RBaseJdX.Text));
            m_bo.rvtPt.SetY(Convert.ToDouble(tbx_RBaseJdY.Text));
            m_bo.rvtPt.SetZ(Convert.ToDouble(tbx_RBaseJdZ.Text));
            m_bo.norratroPt.SetX(Convert.ToDouble(tbx_YBaseJdX.Text));
            m_bo.norratroPt.SetY(Convert.ToDouble(tbx_YBaseJdY.Text));
            m_bo.norratroPt.SetZ(Convert.ToDouble(tbx_YBaseJdZ.Text));
            // ATR reverses the RTA conversion used in UpdataFalse.
            m_bo.norratroRot = Convert.ToDouble(tbx_YBaseJdAng.Text) * Mi_Angle.ATR;
        }

		private void btn_BasePoint_Click(object sender, EventArgs e)
		{
			// The fields get the negated base point coordinate, e.g. (100, -50, 0) gives -100, 50,
			// 0.
			Mi_XYZ basePointCoord = this.m_bo.BasePointCoord() * -1.0;
            // Math.Round with no mode rounds halves to even, so 2.5 shows as 2 and 3.5 as 4.
            tbx_RBaseJdX.Text = Math.Round(basePointCoord.X).ToString();
            tbx_RBaseJdY.Text = Math.Round(basePointCoord.Y).ToString();
            tbx_RBaseJdZ.Text = Math.Round(basePointCoord.Z).ToString();
		}

        

		private void btn_Cancle_Click(object sender, EventArgs e)
		{
            // Nothing is written to m_bo or the text store on cancel.
            this.Close();
            this.Dispose();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Hi_DlgBasePoint));
            this.btn_ResDefault = new System.Windows.Forms.Button();
            this.btn_Cancle = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tbx_YBaseJdAng = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbx_YBaseJdZ = new System.Windows.Forms.TextBox();
            this.tbx_YBaseJdY = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbx_YBaseJdX = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btn_BasePoint = new System.Windows.Forms.Button();
            this.btn_SelectPt = new System.Windows.Forms.Button();
            this.tbx_RBaseJdZ = new System.Windows.Forms.TextBox();
            this.tbx_RBaseJdY = new System.Windows.Forms.TextBox();
            this.tbx_RBaseJdX = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_ResDefault
            // 
            this.btn_ResDefault.Location = new System.Drawing.Point(12, 127);
            this.btn_ResDefault.Name = "btn_ResDefault";
            this.btn_ResDefault.Size = new System.Drawing.Size(111, 23);
            this.btn_ResDefault.TabIndex = 33;
            this.btn_ResDefault.Text = "恢复默认";
            this.btn_ResDefault.UseVisualStyleBackColor = true;
            this.btn_ResDefault.Click += new System.EventHandler(this.btn_ResDefault_Click);
            // 
            // btn_Cancle
            // 
            this.btn_Cancle.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancle.Location = new System.Drawing.Point(324, 127);
            this.btn_Cancle.Name = "btn_Cancle";
            this.btn_Cancle.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancle.TabIndex = 32;
            this.btn_Cancle.Text = "取消";
            this.btn_Cancle.UseVisualStyleBackColor = true;
            this.btn_Cancle.Click += new System.EventHandler(this.btn_Cancle_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(243, 127);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 31;
            this.btn_OK.Text = "确认";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tbx_YBaseJdAng);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.tbx_YBaseJdZ);
            this.groupBox2.Controls.Add(this.tbx_YBaseJdY);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.tbx_YBaseJdX);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(12, 70);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(392, 51);
            this.groupBox2.TabIndex = 30;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "YJK坐标";
            // 
            // tbx_YBaseJdAng
            // 
            this.tbx_YBaseJdAng.Location = new System.Drawing.Point(322, 20);
            this.tbx_YBaseJdAng.Name = "tbx_YBaseJdAng";
            this.tbx_YBaseJdAng.Size = new System.Drawing.Size(56, 21);
            this.tbx_YBaseJdAng.TabIndex = 25;
            this.tbx_YBaseJdAng.Text = "0";
            this.tbx_YBaseJdAng.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(275, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 24;
            this.label4.Text = "角度:";
            this.label4.Visible = false;
            // 
            // tbx_YBaseJdZ
            // 
            this.tbx_YBaseJdZ.Location = new System.Drawing.Point(200, 20);
            this.tbx_YBaseJdZ.Name = "tbx_YBaseJdZ";
            this.tbx_YBaseJdZ.Size = new System.Drawing.Size(56, 21);
            this.tbx_YBaseJdZ.TabIndex = 23;
            this.tbx_YBaseJdZ.Text = "0";
            // 
            // tbx_YBaseJdY
            // 
            this.tbx_YBaseJdY.Location = new System.Drawing.Point(115, 20);
            this.tbx_YBaseJdY.Name = "tbx_YBaseJdY";
            this.tbx_YBaseJdY.Size = new System.Drawing.Size(56, 21);
            this.tbx_YBaseJdY.TabIndex = 22;
            this.tbx_YBaseJdY.Text = "0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(94, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 20;
            this.label3.Text = "Y:";
            // 
            // tbx_YBaseJdX
            // 
            this.tbx_YBaseJdX.Location = new System.Drawing.Point(32, 20);
            this.tbx_YBaseJdX.Name = "tbx_YBaseJdX";
            this.tbx_YBaseJdX.Size = new System.Drawing.Size(56, 21);
            this.tbx_YBaseJdX.TabIndex = 18;
            this.tbx_YBaseJdX.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "X:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(177, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 21;
            this.label1.Text = "Z:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btn_BasePoint);
            this.groupBox1.Controls.Add(this.btn_SelectPt);
            this.groupBox1.Controls.Add(this.tbx_RBaseJdZ);
            this.groupBox1.Controls.Add(this.tbx_RBaseJdY);
            this.groupBox1.Controls.Add(this.tbx_RBaseJdX);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(392, 52);
            this.groupBox1.TabIndex = 29;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Revit坐标点";
            // 
            // btn_BasePoint
            // 
            this.btn_BasePoint.Location = new System.Drawing.Point(316, 17);
            this.btn_BasePoint.Name = "btn_BasePoint";
            this.btn_BasePoint.Size = new System.Drawing.Size(66, 23);
            this.btn_BasePoint.TabIndex = 18;
            this.btn_BasePoint.Text = "项目基点";
            this.btn_BasePoint.UseVisualStyleBackColor = true;
            this.btn_BasePoint.Click += new System.EventHandler(this.btn_BasePoint_Click);
            // 
            // btn_SelectPt
            // 
            this.btn_SelectPt.Location = new System.Drawing.Point(264, 17);
            this.btn_SelectPt.Name = "btn_SelectPt";
            this.btn_SelectPt.Size = new System.Drawing.Size(46, 23);
            this.btn_SelectPt.TabIndex = 1;
            this.btn_SelectPt.Text = "拾取";
            this.btn_SelectPt.UseVisualStyleBackColor = true;
            this.btn_SelectPt.Click += new System.EventHandler(this.btn_SelectPt_Click);
            // 
            // tbx_RBaseJdZ
            // 
            this.tbx_RBaseJdZ.Location = new System.Drawing.Point(200, 19);
            this.tbx_RBaseJdZ.Name = "tbx_RBaseJdZ";
            this.tbx_RBaseJdZ.Size = new System.Drawing.Size(56, 21);
            this.tbx_RBaseJdZ.TabIndex = 17;
            this.tbx_RBaseJdZ.Text = "0";
            // 
            // tbx_RBaseJdY
            // 
            this.tbx_RBaseJdY.Location = new System.Drawing.Point(115, 19);
            this.tbx_RBaseJdY.Name = "tbx_RBaseJdY";
            this.tbx_RBaseJdY.Size = new System.Drawing.Size(56, 21);
            this.tbx_RBaseJdY.TabIndex = 16;
            this.tbx_RBaseJdY.Text = "0";
            // 
            // tbx_RBaseJdX
            // 
            this.tbx_RBaseJdX.Location = new System.Drawing.Point(32, 19);
            this.tbx_RBaseJdX.Name = "tbx_RBaseJdX";
            this.tbx_RBaseJdX.Size = new System.Drawing.Size(56, 21);
            this.tbx_RBaseJdX.TabIndex = 10;
            this.tbx_RBaseJdX.Text = "0";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(177, 22);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 15;
            this.label9.Text = "Z:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 12);
            this.label11.TabIndex = 13;
            this.label11.Text = "X:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(94, 22);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 14;
            this.label10.Text = "Y:";
            // 
            // Hi_DlgBasePoint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(416, 161);
            this.Controls.Add(this.btn_ResDefault);
            this.Controls.Add(this.btn_Cancle);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Hi_DlgBasePoint";
            this.Text = "基点对位";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Hi_DlgBasePoint_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
	}
}
