namespace RevitModel
{
    partial class Hi_UcMatchWallHole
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.chk_HiddfB = new System.Windows.Forms.CheckBox();
            this.chk_Section = new System.Windows.Forms.CheckBox();
            this.chk_GeoDir = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chk_HiddfB
            // 
            this.chk_HiddfB.AutoSize = true;
            this.chk_HiddfB.Checked = true;
            this.chk_HiddfB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_HiddfB.Location = new System.Drawing.Point(19, 81);
            this.chk_HiddfB.Name = "chk_HiddfB";
            this.chk_HiddfB.Size = new System.Drawing.Size(72, 16);
            this.chk_HiddfB.TabIndex = 10;
            this.chk_HiddfB.Text = "底部标高";
            this.chk_HiddfB.UseVisualStyleBackColor = true;
            // 
            // chk_Section
            // 
            this.chk_Section.AutoSize = true;
            this.chk_Section.Checked = true;
            this.chk_Section.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Section.Location = new System.Drawing.Point(19, 49);
            this.chk_Section.Name = "chk_Section";
            this.chk_Section.Size = new System.Drawing.Size(48, 16);
            this.chk_Section.TabIndex = 9;
            this.chk_Section.Text = "截面";
            this.chk_Section.UseVisualStyleBackColor = true;
            // 
            // chk_GeoDir
            // 
            this.chk_GeoDir.AutoSize = true;
            this.chk_GeoDir.Checked = true;
            this.chk_GeoDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_GeoDir.Location = new System.Drawing.Point(19, 18);
            this.chk_GeoDir.Name = "chk_GeoDir";
            this.chk_GeoDir.Size = new System.Drawing.Size(72, 16);
            this.chk_GeoDir.TabIndex = 8;
            this.chk_GeoDir.Text = "几何定位";
            this.chk_GeoDir.UseVisualStyleBackColor = true;
            // 
            // Hi_UcMatchWallHole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chk_HiddfB);
            this.Controls.Add(this.chk_Section);
            this.Controls.Add(this.chk_GeoDir);
            this.Name = "Hi_UcMatchWallHole";
            this.Size = new System.Drawing.Size(228, 273);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chk_HiddfB;
        private System.Windows.Forms.CheckBox chk_Section;
        private System.Windows.Forms.CheckBox chk_GeoDir;

    }
}
