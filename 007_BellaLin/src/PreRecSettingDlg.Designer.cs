namespace BellaLin
{
    partial class PreRecSettingDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreRecSettingDlg));
            this.comboPreRecTime = new System.Windows.Forms.ComboBox();
            this.preRecTimeLabel = new System.Windows.Forms.Label();
            this.preRecSettingLabel = new System.Windows.Forms.Label();
            this.comboPreRecSetting = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // comboPreRecTime
            // 
            this.comboPreRecTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPreRecTime.FormattingEnabled = true;
            resources.ApplyResources(this.comboPreRecTime, "comboPreRecTime");
            this.comboPreRecTime.Name = "comboPreRecTime";
            this.comboPreRecTime.SelectedIndexChanged += new System.EventHandler(this.comboPreRecTime_SelectedIndexChanged);
            // 
            // preRecTimeLabel
            // 
            resources.ApplyResources(this.preRecTimeLabel, "preRecTimeLabel");
            this.preRecTimeLabel.Name = "preRecTimeLabel";
            // 
            // preRecSettingLabel
            // 
            resources.ApplyResources(this.preRecSettingLabel, "preRecSettingLabel");
            this.preRecSettingLabel.Name = "preRecSettingLabel";
            // 
            // comboPreRecSetting
            // 
            this.comboPreRecSetting.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPreRecSetting.FormattingEnabled = true;
            resources.ApplyResources(this.comboPreRecSetting, "comboPreRecSetting");
            this.comboPreRecSetting.Name = "comboPreRecSetting";
            this.comboPreRecSetting.SelectedIndexChanged += new System.EventHandler(this.comboPreRecSetting_SelectedIndexChanged);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // PreRecSettingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.comboPreRecSetting);
            this.Controls.Add(this.comboPreRecTime);
            this.Controls.Add(this.preRecSettingLabel);
            this.Controls.Add(this.preRecTimeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreRecSettingDlg";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PreRecSettingDlg_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox comboPreRecTime;
        private System.Windows.Forms.Label preRecTimeLabel;
        private System.Windows.Forms.Label preRecSettingLabel;
        private System.Windows.Forms.ComboBox comboPreRecSetting;
        private System.Windows.Forms.Button btnOK;
    }
}
