namespace BellaLin
{
    partial class HdrSettingDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HdrSettingDlg));
            this.buttonOK = new System.Windows.Forms.Button();
            this.comboHDRType = new System.Windows.Forms.ComboBox();
            this.comboHDRFunc = new System.Windows.Forms.ComboBox();
            this.effectLabel = new System.Windows.Forms.Label();
            this.drengeLabel = new System.Windows.Forms.Label();
            this.alignLabel = new System.Windows.Forms.Label();
            this.comboHDRRepeat = new System.Windows.Forms.ComboBox();
            this.comboHDRAlign = new System.Windows.Forms.ComboBox();
            this.hdrSavelabel = new System.Windows.Forms.Label();
            this.comboEachImage = new System.Windows.Forms.ComboBox();
            this.hdrContiLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboHDRGhost = new System.Windows.Forms.ComboBox();
            this.labelHDRGhost = new System.Windows.Forms.Label();
            this.comboHDRMaxLuminance = new System.Windows.Forms.ComboBox();
            this.labelHDRMaxLuminance = new System.Windows.Forms.Label();
            this.comboHDRMode = new System.Windows.Forms.ComboBox();
            this.labelHDRMode = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // comboHDRType
            // 
            resources.ApplyResources(this.comboHDRType, "comboHDRType");
            this.comboHDRType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHDRType.FormattingEnabled = true;
            this.comboHDRType.Name = "comboHDRType";
            this.comboHDRType.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // comboHDRFunc
            // 
            resources.ApplyResources(this.comboHDRFunc, "comboHDRFunc");
            this.comboHDRFunc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHDRFunc.FormattingEnabled = true;
            this.comboHDRFunc.Name = "comboHDRFunc";
            this.comboHDRFunc.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // effectLabel
            // 
            resources.ApplyResources(this.effectLabel, "effectLabel");
            this.effectLabel.Name = "effectLabel";
            // 
            // drengeLabel
            // 
            resources.ApplyResources(this.drengeLabel, "drengeLabel");
            this.drengeLabel.Name = "drengeLabel";
            // 
            // alignLabel
            // 
            resources.ApplyResources(this.alignLabel, "alignLabel");
            this.alignLabel.Name = "alignLabel";
            // 
            // comboHDRRepeat
            // 
            resources.ApplyResources(this.comboHDRRepeat, "comboHDRRepeat");
            this.comboHDRRepeat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHDRRepeat.FormattingEnabled = true;
            this.comboHDRRepeat.Name = "comboHDRRepeat";
            this.comboHDRRepeat.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // comboHDRAlign
            // 
            resources.ApplyResources(this.comboHDRAlign, "comboHDRAlign");
            this.comboHDRAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHDRAlign.FormattingEnabled = true;
            this.comboHDRAlign.Name = "comboHDRAlign";
            this.comboHDRAlign.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // hdrSavelabel
            // 
            resources.ApplyResources(this.hdrSavelabel, "hdrSavelabel");
            this.hdrSavelabel.Name = "hdrSavelabel";
            // 
            // comboEachImage
            // 
            resources.ApplyResources(this.comboEachImage, "comboEachImage");
            this.comboEachImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEachImage.FormattingEnabled = true;
            this.comboEachImage.Name = "comboEachImage";
            this.comboEachImage.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // hdrContiLabel
            // 
            resources.ApplyResources(this.hdrContiLabel, "hdrContiLabel");
            this.hdrContiLabel.Name = "hdrContiLabel";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // comboHDRGhost
            // 
            resources.ApplyResources(this.comboHDRGhost, "comboHDRGhost");
            this.comboHDRGhost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHDRGhost.FormattingEnabled = true;
            this.comboHDRGhost.Name = "comboHDRGhost";
            this.comboHDRGhost.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // labelHDRGhost
            // 
            resources.ApplyResources(this.labelHDRGhost, "labelHDRGhost");
            this.labelHDRGhost.Name = "labelHDRGhost";
            // 
            // comboHDRMaxLuminance
            // 
            resources.ApplyResources(this.comboHDRMaxLuminance, "comboHDRMaxLuminance");
            this.comboHDRMaxLuminance.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHDRMaxLuminance.FormattingEnabled = true;
            this.comboHDRMaxLuminance.Name = "comboHDRMaxLuminance";
            this.comboHDRMaxLuminance.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // labelHDRMaxLuminance
            // 
            resources.ApplyResources(this.labelHDRMaxLuminance, "labelHDRMaxLuminance");
            this.labelHDRMaxLuminance.Name = "labelHDRMaxLuminance";
            // 
            // comboHDRMode
            // 
            resources.ApplyResources(this.comboHDRMode, "comboHDRMode");
            this.comboHDRMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHDRMode.FormattingEnabled = true;
            this.comboHDRMode.Name = "comboHDRMode";
            this.comboHDRMode.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // labelHDRMode
            // 
            resources.ApplyResources(this.labelHDRMode, "labelHDRMode");
            this.labelHDRMode.Name = "labelHDRMode";
            // 
            // HdrSettingDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboHDRMode);
            this.Controls.Add(this.labelHDRMode);
            this.Controls.Add(this.comboHDRMaxLuminance);
            this.Controls.Add(this.labelHDRMaxLuminance);
            this.Controls.Add(this.comboHDRGhost);
            this.Controls.Add(this.labelHDRGhost);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.comboEachImage);
            this.Controls.Add(this.comboHDRAlign);
            this.Controls.Add(this.comboHDRRepeat);
            this.Controls.Add(this.comboHDRType);
            this.Controls.Add(this.hdrSavelabel);
            this.Controls.Add(this.comboHDRFunc);
            this.Controls.Add(this.hdrContiLabel);
            this.Controls.Add(this.alignLabel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.effectLabel);
            this.Controls.Add(this.drengeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HdrSettingDlg";
            this.ShowIcon = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HdrSettingDlg_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.ComboBox comboHDRType;
        private System.Windows.Forms.ComboBox comboHDRFunc;
        private System.Windows.Forms.Label effectLabel;
        private System.Windows.Forms.Label drengeLabel;
        private System.Windows.Forms.Label alignLabel;
        private System.Windows.Forms.ComboBox comboHDRRepeat;
        private System.Windows.Forms.ComboBox comboHDRAlign;
        private System.Windows.Forms.Label hdrSavelabel;
        private System.Windows.Forms.ComboBox comboEachImage;
        private System.Windows.Forms.Label hdrContiLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboHDRGhost;
        private System.Windows.Forms.Label labelHDRGhost;
        private System.Windows.Forms.ComboBox comboHDRMaxLuminance;
        private System.Windows.Forms.Label labelHDRMaxLuminance;
        private System.Windows.Forms.ComboBox comboHDRMode;
        private System.Windows.Forms.Label labelHDRMode;
    }
}
