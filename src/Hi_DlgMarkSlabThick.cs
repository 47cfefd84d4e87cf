/*
 * Shows a dialog that proposes a default slab thickness for the active plan view and then asks
 * Hi_MarkSection to mark slabs. When the form loads, it counts the thickness of every floor
 * collected in the view and puts the most common value in the text box. The OK button reads that
 * value back. It passes the value on only when the "only mark differing slabs" box is checked;
 * otherwise it passes -1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using RevitModel;
using RevitElment;
using RevitTool;

namespace RevitModel
{
    /// <summary>
    /// 楼板厚度标注对话
    /// </summary>
    public class Hi_DlgMarkSlabThick:System.Windows.Forms.Form
    {
        /// <summary>
        /// Command context that is kept from the constructor and used by both Load and OK.
        /// </summary>
        RevitTool.Hi_TCommandData m_rcCommandData = null;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.CheckBox chk_OnlyMarkDifSlab;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbx_LevelSbThick;

        public Hi_DlgMarkSlabThick(RevitTool.Hi_TCommandData rcCommandData)
        {
            this.m_rcCommandData = rcCommandData;
            InitializeComponent();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            ///标高板厚的处理，按板上的顶标高统一处理：
            ///a1. 标高板厚的设置：选择当前标高的出现最多的板厚
            ///a2. 只需要标注出厚度与标高板厚不同的板的厚度
            Hi_MarkSection markSection = new Hi_MarkSection(m_rcCommandData);
            // Stays -1 when the checkbox is cleared, which tells MarkSlab there is no level
            // thickness to compare against.
            int LevelSlabThick = -1;
            if (chk_OnlyMarkDifSlab.Checked)
            { 
                // int.TryParse rejects empty or non-integer text such as "120.5".
                if (!int.TryParse(tbx_LevelSbThick.Text, out LevelSlabThick))
                {
                    // The dialog stays open after this message, so the user can correct the value
                    // and press OK again.
                    MessageBox.Show("请输入整数板厚！");
                    return;
                }
            }

            markSection.MarkSlab(0, LevelSlabThick);
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Hi_DlgMarkSlabThick_Load(object sender, EventArgs e)
        {
            // If the view is not a plan view, the method returns after the message and leaves the
            // text box empty.
            ViewPlan activeView = m_rcCommandData.Doc.ActiveView as ViewPlan;
            if (activeView == null)
            {
                MessageBox.Show("请在平面视图中插入截面标注！");
                return;
            }

            List<Element> listSlab = Hi_TElement.ErgodicElement<Floor>(m_rcCommandData.Doc, activeView);
            // Maps each thickness to the number of floors that have it; for thicknesses 100, 120
            // and 120 it holds {100:1, 120:2}.
            Dictionary<int, int> dicSlabThic = new Dictionary<int, int>();
            foreach (Element slab in listSlab)
            {
                Floor floor = slab as Floor;
                if (floor != null)
                {
                    Hi_RcFloor rcFloor = new Hi_RcFloor(m_rcCommandData.commandData, floor);
                    int SlabThick = rcFloor.Type.Thick;
                    if (dicSlabThic.ContainsKey(SlabThick))
                    {
                        dicSlabThic[SlabThick] += 1;
                    }
                    else
                    {
                        dicSlabThic.Add(SlabThick, 1);
                    }

                }
            }

            // 120 is shown when no floors are found, because maxCount then never rises above 0.
            int thick = 120;
            int maxCount = 0;
            foreach (KeyValuePair<int, int> perSlab in dicSlabThic)
            {
                // The strict comparison means that, on a tie in count, the entry met first in
                // enumeration keeps the default. With {100:1, 120:2}, 120 wins with a count of 2.
                if (perSlab.Value > maxCount)
                {
                    thick = perSlab.Key;
                    maxCount = perSlab.Value;
                }
            }

            tbx_LevelSbThick.Text = thick.ToString();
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
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.chk_OnlyMarkDifSlab = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbx_LevelSbThick = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(237, 65);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "确认";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(318, 65);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 2;
            this.btn_Cancel.Text = "取消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // chk_OnlyMarkDifSlab
            // 
            this.chk_OnlyMarkDifSlab.AutoSize = true;
            this.chk_OnlyMarkDifSlab.Checked = true;
            this.chk_OnlyMarkDifSlab.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_OnlyMarkDifSlab.Location = new System.Drawing.Point(21, 20);
            this.chk_OnlyMarkDifSlab.Name = "chk_OnlyMarkDifSlab";
            this.chk_OnlyMarkDifSlab.Size = new System.Drawing.Size(132, 16);
            this.chk_OnlyMarkDifSlab.TabIndex = 0;
            this.chk_OnlyMarkDifSlab.Text = "只标注板厚不同楼板";
            this.chk_OnlyMarkDifSlab.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbx_LevelSbThick);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chk_OnlyMarkDifSlab);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(381, 47);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "标注参数";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(176, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "当前标高默认板厚:";
            // 
            // tbx_LevelSbThick
            // 
            this.tbx_LevelSbThick.Location = new System.Drawing.Point(289, 15);
            this.tbx_LevelSbThick.Name = "tbx_LevelSbThick";
            this.tbx_LevelSbThick.Size = new System.Drawing.Size(76, 21);
            this.tbx_LevelSbThick.TabIndex = 2;
            // 
            // Hi_DlgMarkSlabThick
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 97);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Hi_DlgMarkSlabThick";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "楼板标注";
            this.Load += new System.EventHandler(this.Hi_DlgMarkSlabThick_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
