/*
 * A WinForms panel of six checkboxes, all checked at start, whose states are copied by
 * SetParaValue into the beam-info object given to the constructor, so the caller reads the choices
 * from that object.
 */
using System.ComponentModel;
using System.Windows.Forms;
namespace RevitModel
{
    public class Hi_UcMatchBeam : UserControl
    {
        private Hi_MmBeamInfo m_beInfo;
        public Hi_UcMatchBeam(Hi_MmBeamInfo beInfo)
        {
            InitializeComponent();
            m_beInfo = beInfo;
        }
        /// <summary>
        /// Writes GeoDir, Section, Hiddf1, Hiddf2 and Rotation to indices 0 to 4 in that order, so
        /// m_pUcPara needs at least five slots.
        /// </summary>
        public void SetParaValue()
        {
            m_beInfo.m_pUcPara[0] = chk_GeoDir.Checked;
            m_beInfo.m_pUcPara[1] = chk_Section.Checked;
            m_beInfo.m_pUcPara[2] = chk_Hiddf1.Checked;
            m_beInfo.m_pUcPara[3] = chk_Hiddf2.Checked;
            m_beInfo.m_pUcPara[4] = chk_Rotation.Checked;
        }
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 组件设计器生成的代码
        private CheckBox chk_Rotation;
        private CheckBox chk_Hiddf2;
        private CheckBox chk_Hiddf1;
        private CheckBox chk_Section;
        private CheckBox chk_GeoDir;
        private CheckBox chk_Ecc;
        /// <summary>
        /// Every checkbox starts checked, so calling SetParaValue untouched writes true at each
        /// index.
        /// </summary>
        private void InitializeComponent()
        {
            this.chk_Rotation = new System.Windows.Forms.CheckBox();
            this.chk_Hiddf2 = new System.Windows.Forms.CheckBox();
            this.chk_Hiddf1 = new System.Windows.Forms.CheckBox();
            this.chk_Section = new System.Windows.Forms.CheckBox();
            this.chk_GeoDir = new System.Windows.Forms.CheckBox();
            this.chk_Ecc = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chk_Rotation
            // 
            this.chk_Rotation.AutoSize = true;
            this.chk_Rotation.Checked = true;
            this.chk_Rotation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Rotation.Location = new System.Drawing.Point(16, 143);
            this.chk_Rotation.Name = "chk_Rotation";
            this.chk_Rotation.Size = new System.Drawing.Size(48, 16);
            this.chk_Rotation.TabIndex = 9;
            this.chk_Rotation.Text = "转角";
            this.chk_Rotation.UseVisualStyleBackColor = true;
            // 
            // chk_Hiddf2
            // 
            this.chk_Hiddf2.AutoSize = true;
            this.chk_Hiddf2.Checked = true;
            this.chk_Hiddf2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Hiddf2.Location = new System.Drawing.Point(16, 111);
            this.chk_Hiddf2.Name = "chk_Hiddf2";
            this.chk_Hiddf2.Size = new System.Drawing.Size(78, 16);
            this.chk_Hiddf2.TabIndex = 8;
            this.chk_Hiddf2.Text = "梁顶标高2";
            this.chk_Hiddf2.UseVisualStyleBackColor = true;
            // 
            // chk_Hiddf1
            // 
            this.chk_Hiddf1.AutoSize = true;
            this.chk_Hiddf1.Checked = true;
            this.chk_Hiddf1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Hiddf1.Location = new System.Drawing.Point(16, 78);
            this.chk_Hiddf1.Name = "chk_Hiddf1";
            this.chk_Hiddf1.Size = new System.Drawing.Size(78, 16);
            this.chk_Hiddf1.TabIndex = 7;
            this.chk_Hiddf1.Text = "梁顶标高1";
            this.chk_Hiddf1.UseVisualStyleBackColor = true;
            // 
            // chk_Section
            // 
            this.chk_Section.AutoSize = true;
            this.chk_Section.Checked = true;
            this.chk_Section.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Section.Location = new System.Drawing.Point(16, 46);
            this.chk_Section.Name = "chk_Section";
            this.chk_Section.Size = new System.Drawing.Size(48, 16);
            this.chk_Section.TabIndex = 6;
            this.chk_Section.Text = "截面";
            this.chk_Section.UseVisualStyleBackColor = true;
            // 
            // chk_GeoDir
            // 
            this.chk_GeoDir.AutoSize = true;
            this.chk_GeoDir.Checked = true;
            this.chk_GeoDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_GeoDir.Location = new System.Drawing.Point(16, 15);
            this.chk_GeoDir.Name = "chk_GeoDir";
            this.chk_GeoDir.Size = new System.Drawing.Size(72, 16);
            this.chk_GeoDir.TabIndex = 5;
            this.chk_GeoDir.Text = "几何定位";
            this.chk_GeoDir.UseVisualStyleBackColor = true;
            // 
            // chk_Ecc
            // 
            this.chk_Ecc.AutoSize = true;
            this.chk_Ecc.Checked = true;
            this.chk_Ecc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Ecc.Location = new System.Drawing.Point(16, 175);
            this.chk_Ecc.Name = "chk_Ecc";
            this.chk_Ecc.Size = new System.Drawing.Size(72, 16);
            this.chk_Ecc.TabIndex = 10;
            this.chk_Ecc.Text = "水平偏心";
            this.chk_Ecc.UseVisualStyleBackColor = true;
            // 
            // Hi_UcMatchBeam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chk_Ecc);
            this.Controls.Add(this.chk_Rotation);
            this.Controls.Add(this.chk_Hiddf2);
            this.Controls.Add(this.chk_Hiddf1);
            this.Controls.Add(this.chk_Section);
            this.Controls.Add(this.chk_GeoDir);
            this.Name = "Hi_UcMatchBeam";
            this.Size = new System.Drawing.Size(190, 276);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
