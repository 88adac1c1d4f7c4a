namespace BellaLin
{
    partial class WhiteBalanceShift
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhiteBalanceShift));
            this.panel1 = new System.Windows.Forms.Panel();
            this.wbShiftBox = new System.Windows.Forms.PictureBox();
            this.labelGM = new CustomControl.AntiAliasLabel();
            this.labelAB = new CustomControl.AntiAliasLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnReturn = new CameraSettingTextBox();
            this.labelTitle = new CustomControl.AntiAliasLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wbShiftBox)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = CameraSettingResource.EU_CAM_SET_WB_SHIFT_N;
            this.panel1.Controls.Add(this.wbShiftBox);
            this.panel1.Controls.Add(this.labelGM);
            this.panel1.Controls.Add(this.labelAB);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.TabStop = true;
            // 
            // wbShiftBox
            // 
            this.wbShiftBox.Image = CameraSettingResource.EU_WB_SHIFT_N;
            resources.ApplyResources(this.wbShiftBox, "wbShiftBox");
            this.wbShiftBox.Name = "wbShiftBox";
            this.wbShiftBox.TabStop = false;
            this.wbShiftBox.MouseLeave += new System.EventHandler(this.WBShift_MouseLeave);
            this.wbShiftBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WBShift_MouseDown);
            this.wbShiftBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.WBShift_MouseMove);
            this.wbShiftBox.Paint += new System.Windows.Forms.PaintEventHandler(this.WBShift_Paint);
            this.wbShiftBox.MouseEnter += new System.EventHandler(this.WBShift_MouseEnter);
            // 
            // labelGM
            // 
            this.labelGM.ForeColor = System.Drawing.Color.Black;
            this.labelGM.Image = CameraSettingResource.EU_WB_SHIFT_VALUE;
            resources.ApplyResources(this.labelGM, "labelGM");
            this.labelGM.Name = "labelGM";
            this.labelGM.UseCompatibleTextRendering = true;
            // 
            // labelAB
            // 
            this.labelAB.ForeColor = System.Drawing.Color.Black;
            this.labelAB.Image = CameraSettingResource.EU_WB_SHIFT_VALUE;
            resources.ApplyResources(this.labelAB, "labelAB");
            this.labelAB.Name = "labelAB";
            this.labelAB.UseCompatibleTextRendering = true;
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = CameraSettingResource.EU_CAM_SET__A_BOTTOM;
            this.panel2.Controls.Add(this.btnReturn);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnReturn
            // 
            this.btnReturn.BackColor = System.Drawing.Color.Transparent;
            this.btnReturn.DrawEdge = true;
            this.btnReturn.FocusColor = System.Drawing.Color.FromArgb(218, 38, 39);
            this.btnReturn.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.btnReturn, "btnReturn");
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.Image = CameraSettingResource.EU_SET_BAR_TITLE;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.UseCompatibleTextRendering = true;
            // 
            // WhiteBalanceShift
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.labelTitle);
            resources.ApplyResources(this, "$this");
            this.Name = "WhiteBalanceShift";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wbShiftBox)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CameraSettingTextBox btnReturn;
        private CustomControl.AntiAliasLabel labelTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private CustomControl.AntiAliasLabel labelAB;
        private CustomControl.AntiAliasLabel labelGM;
        private System.Windows.Forms.PictureBox wbShiftBox;
    }
}
