namespace BellaLin
{
    partial class SetOlcStrbCount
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
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.Panel1 = new CustomControl.NonWheelPanel();
            this.SuspendLayout();
            // 
            // antiAliasLabel1
            // 
            this.antiAliasLabel1.ForeColor = System.Drawing.Color.White;
            this.antiAliasLabel1.Location = new System.Drawing.Point(7, 7);
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.Size = new System.Drawing.Size(95, 16);
            this.antiAliasLabel1.TabIndex = 36;
            this.antiAliasLabel1.Text = "antiAliasLabel1";
            this.antiAliasLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // Panel1
            // 
            this.Panel1.AutoScroll = true;
            this.Panel1.Location = new System.Drawing.Point(15, 27);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(87, 320);
            this.Panel1.TabIndex = 37;
            // 
            // SetOlcStrbCount
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
            this.ClientSize = new System.Drawing.Size(109, 354);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.antiAliasLabel1);
            this.DoubleBuffered = true;
            this.Name = "SetOlcStrbCount";
            this.Load += new System.EventHandler(this.SetOlcStrbCount_Load);
            this.ResumeLayout(false);
        }

        private CustomControl.AntiAliasLabel antiAliasLabel1;
        private CustomControl.NonWheelPanel Panel1;
    }
}
