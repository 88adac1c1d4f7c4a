namespace BellaLin
{
    partial class SetOlcStrbOutputLevel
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
            this.btnLevelM = new BitmapOlcSetButton();
            this.btnLevelS = new BitmapOlcSetButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnLevelL = new BitmapOlcSetButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnLevelM
            // 
            this.btnLevelM.BackColor = System.Drawing.Color.Gray;
            this.btnLevelM.FlatAppearance.BorderSize = 0;
            this.btnLevelM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLevelM.ForeColor = System.Drawing.Color.White;
            this.btnLevelM.Image = null;
            this.btnLevelM.ImageClicked = null;
            this.btnLevelM.ImageDisabled = null;
            this.btnLevelM.ImageFocused = null;
            this.btnLevelM.ImageMask = null;
            this.btnLevelM.ImageMouseOver = null;
            this.btnLevelM.ImageNormal = null;
            this.btnLevelM.Location = new System.Drawing.Point(122, 49);
            this.btnLevelM.Name = "btnLevelM";
            this.btnLevelM.Size = new System.Drawing.Size(110, 32);
            this.btnLevelM.TabIndex = 1;
            this.btnLevelM.TextOffset = new System.Drawing.Point(0, 0);
            this.btnLevelM.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnLevelM.TransparentColor = System.Drawing.Color.Empty;
            this.btnLevelM.UseVisualStyleBackColor = false;
            this.btnLevelM.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnLevelS
            // 
            this.btnLevelS.BackColor = System.Drawing.Color.Gray;
            this.btnLevelS.FlatAppearance.BorderSize = 0;
            this.btnLevelS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLevelS.ForeColor = System.Drawing.Color.White;
            this.btnLevelS.Image = null;
            this.btnLevelS.ImageClicked = null;
            this.btnLevelS.ImageDisabled = null;
            this.btnLevelS.ImageFocused = null;
            this.btnLevelS.ImageMask = null;
            this.btnLevelS.ImageMouseOver = null;
            this.btnLevelS.ImageNormal = null;
            this.btnLevelS.Location = new System.Drawing.Point(9, 49);
            this.btnLevelS.Name = "btnLevelS";
            this.btnLevelS.Size = new System.Drawing.Size(110, 32);
            this.btnLevelS.TabIndex = 0;
            this.btnLevelS.TextOffset = new System.Drawing.Point(0, 0);
            this.btnLevelS.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnLevelS.TransparentColor = System.Drawing.Color.Empty;
            this.btnLevelS.UseVisualStyleBackColor = false;
            this.btnLevelS.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = StroboResource.EU_FLASH_SET_TITLE_SHORT;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(10, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(335, 34);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.titlePaint);
            // 
            // btnLevelL
            // 
            this.btnLevelL.BackColor = System.Drawing.Color.Gray;
            this.btnLevelL.FlatAppearance.BorderSize = 0;
            this.btnLevelL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLevelL.ForeColor = System.Drawing.Color.White;
            this.btnLevelL.Image = null;
            this.btnLevelL.ImageClicked = null;
            this.btnLevelL.ImageDisabled = null;
            this.btnLevelL.ImageFocused = null;
            this.btnLevelL.ImageMask = null;
            this.btnLevelL.ImageMouseOver = null;
            this.btnLevelL.ImageNormal = null;
            this.btnLevelL.Location = new System.Drawing.Point(235, 49);
            this.btnLevelL.Name = "btnLevelL";
            this.btnLevelL.Size = new System.Drawing.Size(110, 32);
            this.btnLevelL.TabIndex = 2;
            this.btnLevelL.TextOffset = new System.Drawing.Point(0, 0);
            this.btnLevelL.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnLevelL.TransparentColor = System.Drawing.Color.Empty;
            this.btnLevelL.UseVisualStyleBackColor = false;
            this.btnLevelL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // SetOlcStrbOutputLevel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
            this.ClientSize = new System.Drawing.Size(358, 90);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnLevelL);
            this.Controls.Add(this.btnLevelM);
            this.Controls.Add(this.btnLevelS);
            this.DoubleBuffered = true;
            this.Name = "SetOlcStrbOutputLevel";
            this.Load += new System.EventHandler(this.SetOlcStrbOutputLevel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private BitmapOlcSetButton btnLevelS;
        private BitmapOlcSetButton btnLevelM;
        private System.Windows.Forms.PictureBox pictureBox1;
        private BitmapOlcSetButton btnLevelL;
    }
}
