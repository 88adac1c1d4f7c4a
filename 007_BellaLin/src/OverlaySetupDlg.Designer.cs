namespace BellaLin
{
    partial class OverlaySetupDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverlaySetupDlg));
            this.radioButtonForever = new System.Windows.Forms.RadioButton();
            this.radioButtonAppEnd = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // radioButtonForever
            // 
            resources.ApplyResources(this.radioButtonForever, "radioButtonForever");
            this.radioButtonForever.ForeColor = System.Drawing.SystemColors.Control;
            this.radioButtonForever.Name = "radioButtonForever";
            this.radioButtonForever.TabStop = true;
            this.radioButtonForever.UseVisualStyleBackColor = true;
            // 
            // radioButtonAppEnd
            // 
            resources.ApplyResources(this.radioButtonAppEnd, "radioButtonAppEnd");
            this.radioButtonAppEnd.ForeColor = System.Drawing.SystemColors.Control;
            this.radioButtonAppEnd.Name = "radioButtonAppEnd";
            this.radioButtonAppEnd.TabStop = true;
            this.radioButtonAppEnd.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.Control;
            this.label1.Name = "label1";
            // 
            // OverlaySetupDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioButtonAppEnd);
            this.Controls.Add(this.radioButtonForever);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OverlaySetupDlg";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OverlaySetupDlg_FormClosed);
            this.Load += new System.EventHandler(this.OverlaySetupDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton radioButtonForever;
        private System.Windows.Forms.RadioButton radioButtonAppEnd;
        private System.Windows.Forms.Label label1;
    }
}
