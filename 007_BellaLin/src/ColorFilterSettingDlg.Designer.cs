namespace BellaLin
{
    partial class ColorFilterSettingDlg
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorFilterSettingDlg));
            this.label_colorFilter = new System.Windows.Forms.Label();
            this.label_colorFilterValue = new System.Windows.Forms.Label();
            this.label_settingOnCamera = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_colorFilter
            // 
            resources.ApplyResources(this.label_colorFilter, "label_colorFilter");
            this.label_colorFilter.ForeColor = System.Drawing.Color.White;
            this.label_colorFilter.Name = "label_colorFilter";
            // 
            // label_colorFilterValue
            // 
            resources.ApplyResources(this.label_colorFilterValue, "label_colorFilterValue");
            this.label_colorFilterValue.ForeColor = System.Drawing.Color.White;
            this.label_colorFilterValue.Name = "label_colorFilterValue";
            // 
            // label_settingOnCamera
            // 
            resources.ApplyResources(this.label_settingOnCamera, "label_settingOnCamera");
            this.label_settingOnCamera.ForeColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.label_settingOnCamera.Name = "label_settingOnCamera";
            // 
            // ColorFilterSettingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label_settingOnCamera);
            this.Controls.Add(this.label_colorFilterValue);
            this.Controls.Add(this.label_colorFilter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorFilterSettingDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.ColorFilterSettingDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_colorFilter;
        private System.Windows.Forms.Label label_colorFilterValue;
        private System.Windows.Forms.Label label_settingOnCamera;
    }
}
