namespace BellaLin
{
    partial class CinemaViewSettingDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CinemaViewSettingDlg));
            this.comboCameraViewSetting = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboCameraViewSetting
            // 
            this.comboCameraViewSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCameraViewSetting.FormattingEnabled = true;
            resources.ApplyResources(this.comboCameraViewSetting, "comboCameraViewSetting");
            this.comboCameraViewSetting.Name = "comboCameraViewSetting";
            this.comboCameraViewSetting.SelectedIndexChanged += new System.EventHandler(this.comboDigitalTelecon_SelectedIndexChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // CinemaViewSettingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.comboCameraViewSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CinemaViewSettingDlg";
            this.ShowIcon = false;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox comboCameraViewSetting;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
