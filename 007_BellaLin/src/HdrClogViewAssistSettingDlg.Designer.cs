namespace BellaLin
{
    partial class HdrClogViewAssistSettingDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HdrClogViewAssistSettingDlg));
            this.labelHdrClogViewAssistSetting = new System.Windows.Forms.Label();
            this.comboHdrClogViewAssistSetting = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelHdrClogViewAssistSetting
            // 
            resources.ApplyResources(this.labelHdrClogViewAssistSetting, "labelHdrClogViewAssistSetting");
            this.labelHdrClogViewAssistSetting.Name = "labelHdrClogViewAssistSetting";
            // 
            // comboHdrClogViewAssistSetting
            // 
            this.comboHdrClogViewAssistSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHdrClogViewAssistSetting.FormattingEnabled = true;
            resources.ApplyResources(this.comboHdrClogViewAssistSetting, "comboHdrClogViewAssistSetting");
            this.comboHdrClogViewAssistSetting.Name = "comboHdrClogViewAssistSetting";
            this.comboHdrClogViewAssistSetting.SelectionChangeCommitted += new System.EventHandler(this.comboHdrClogViewAssistSetting_SelectionChangeCommitted);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // HdrClogViewAssistSettingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.comboHdrClogViewAssistSetting);
            this.Controls.Add(this.labelHdrClogViewAssistSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HdrClogViewAssistSettingDlg";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PreRecSettingDlg_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelHdrClogViewAssistSetting;
        private System.Windows.Forms.ComboBox comboHdrClogViewAssistSetting;
        private System.Windows.Forms.Button btnOK;
    }
}
