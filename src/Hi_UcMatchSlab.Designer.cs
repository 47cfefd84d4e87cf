namespace RevitModel
{
    partial class Hi_UcMatchSlab
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.chk_HiddfB = new System.Windows.Forms.CheckBox();
            this.chk_Thick = new System.Windows.Forms.CheckBox();
            this.chk_GeoDir = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chk_HiddfB
            // 
            this.chk_HiddfB.AutoSize = true;
            this.chk_HiddfB.Checked = true;
            this.chk_HiddfB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_HiddfB.Location = new System.Drawing.Point(28, 83);
            this.chk_HiddfB.Name = "chk_HiddfB";
            this.chk_HiddfB.Size = new System.Drawing.Size(72, 16);
            this.chk_HiddfB.TabIndex = 5;
            this.chk_HiddfB.Text = "楼板错层";
            this.chk_HiddfB.UseVisualStyleBackColor = true;
            // 
            // chk_Thick
            // 
            this.chk_Thick.AutoSize = true;
            this.chk_Thick.Checked = true;
            this.chk_Thick.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Thick.Location = new System.Drawing.Point(28, 51);
            this.chk_Thick.Name = "chk_Thick";
            this.chk_Thick.Size = new System.Drawing.Size(84, 16);
            this.chk_Thick.TabIndex = 4;
            this.chk_Thick.Text = "结构层厚度";
            this.chk_Thick.UseVisualStyleBackColor = true;
            // 
            // chk_GeoDir
            // 
            this.chk_GeoDir.AutoSize = true;
            this.chk_GeoDir.Checked = true;
            this.chk_GeoDir.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_GeoDir.Location = new System.Drawing.Point(28, 20);
            this.chk_GeoDir.Name = "chk_GeoDir";
            this.chk_GeoDir.Size = new System.Drawing.Size(72, 16);
            this.chk_GeoDir.TabIndex = 3;
            this.chk_GeoDir.Text = "几何定位";
            this.chk_GeoDir.UseVisualStyleBackColor = true;
            // 
            // Hi_UcMatchSlab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chk_HiddfB);
            this.Controls.Add(this.chk_Thick);
            this.Controls.Add(this.chk_GeoDir);
            this.Name = "Hi_UcMatchSlab";
            this.Size = new System.Drawing.Size(207, 253);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chk_HiddfB;
        private System.Windows.Forms.CheckBox chk_Thick;
        private System.Windows.Forms.CheckBox chk_GeoDir;
    }
}
