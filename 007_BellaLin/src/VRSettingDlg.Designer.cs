namespace BellaLin
{
    partial class VRSettingDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VRSettingDlg));
            this.comboTransAFOP = new System.Windows.Forms.ComboBox();
            this.labelTransAFOP = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboTransAFOP
            // 
            this.comboTransAFOP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTransAFOP.FormattingEnabled = true;
            resources.ApplyResources(this.comboTransAFOP, "comboTransAFOP");
            this.comboTransAFOP.Name = "comboTransAFOP";
            // 
            // labelTransAFOP
            // 
            resources.ApplyResources(this.labelTransAFOP, "labelTransAFOP");
            this.labelTransAFOP.Name = "labelTransAFOP";
            // 
            // VRSettingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.comboTransAFOP);
            this.Controls.Add(this.labelTransAFOP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VRSettingDlg";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.VRSettingDlg_FormClosed);
            this.Load += new System.EventHandler(this.VRSettingDlg_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox comboTransAFOP;
        private System.Windows.Forms.Label labelTransAFOP;
    }
}
