namespace BellaLin
{
    partial class ColorModeDlg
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorModeDlg));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelTitle = new CustomControl.AntiAliasLabel();
            this.btnPictureStyle = new CameraSettingTextBox();
            this.btnColorFilter = new CameraSettingTextBox();
            this.btnCustomPicture = new CameraSettingTextBox();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // labelTitle
            // 
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.UseCompatibleTextRendering = true;
            // 
            // btnPictureStyle
            // 
            this.btnPictureStyle.DrawEdge = false;
            this.btnPictureStyle.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnPictureStyle, "btnPictureStyle");
            this.btnPictureStyle.MouseOverColor = System.Drawing.Color.Empty;
            this.btnPictureStyle.Name = "btnPictureStyle";
            this.btnPictureStyle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPictureStyle.Click += new System.EventHandler(this.setColorMode);
            // 
            // btnColorFilter
            // 
            this.btnColorFilter.DrawEdge = false;
            this.btnColorFilter.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnColorFilter, "btnColorFilter");
            this.btnColorFilter.MouseOverColor = System.Drawing.Color.Empty;
            this.btnColorFilter.Name = "btnColorFilter";
            this.btnColorFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnColorFilter.Click += new System.EventHandler(this.setColorMode);
            // 
            // btnCustomPicture
            // 
            this.btnCustomPicture.DrawEdge = false;
            this.btnCustomPicture.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnCustomPicture, "btnCustomPicture");
            this.btnCustomPicture.MouseOverColor = System.Drawing.Color.Empty;
            this.btnCustomPicture.Name = "btnCustomPicture";
            this.btnCustomPicture.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCustomPicture.Click += new System.EventHandler(this.setColorMode);
            // 
            // ColorModeDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(12, 12, 12);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.btnCustomPicture);
            this.Controls.Add(this.btnPictureStyle);
            this.Controls.Add(this.btnColorFilter);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ColorModeDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ColorModeDlg_FormClosing);
            this.Load += new System.EventHandler(this.ColorModeDlg_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Timer timer1;
        private CustomControl.AntiAliasLabel labelTitle;
        private CameraSettingTextBox btnPictureStyle;
        private CameraSettingTextBox btnColorFilter;
        private CameraSettingTextBox btnCustomPicture;
    }
}
