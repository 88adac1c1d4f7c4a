namespace BellaLin
{
    partial class LvGridCtrlPanel
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvGridCtrlPanel));
            this.gridOn = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.gridLabel = new CustomControl.AntiAliasLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSetup = new CustomControl.BitmapButton();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridOn
            // 
            resources.ApplyResources(this.gridOn, "gridOn");
            this.gridOn.BackColor = System.Drawing.Color.Transparent;
            this.gridOn.ForeColor = System.Drawing.SystemColors.Control;
            this.gridOn.Name = "gridOn";
            this.gridOn.UseVisualStyleBackColor = false;
            this.gridOn.CheckedChanged += new System.EventHandler(this.overlayOn_CheckedChanged);
            this.gridOn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridOn_KeyDown);
            // 
            // comboBox1
            // 
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Name = "comboBox1";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.panel4.BackgroundImage = LiveViewResource.EU_LIST_TITLE_TOP;
            this.panel4.Controls.Add(this.gridLabel);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // gridLabel
            // 
            resources.ApplyResources(this.gridLabel, "gridLabel");
            this.gridLabel.BackColor = System.Drawing.Color.Transparent;
            this.gridLabel.ForeColor = System.Drawing.Color.White;
            this.gridLabel.Name = "gridLabel";
            this.gridLabel.UseCompatibleTextRendering = true;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = LiveViewResource.LV_OVERLAY_BACKGROUND1;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnSetup);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.gridOn);
            this.panel1.ForeColor = System.Drawing.SystemColors.Control;
            this.panel1.Name = "panel1";
            this.panel1.TabStop = true;
            // 
            // btnSetup
            // 
            this.btnSetup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnSetup.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnSetup, "btnSetup");
            this.btnSetup.ForeColor = System.Drawing.Color.Transparent;
            this.btnSetup.ImageClicked = LiveViewResource.EU_LV_SETUP_C;
            this.btnSetup.ImageDisabled = LiveViewResource.EU_LV_SETUP_D;
            this.btnSetup.ImageFocused = LiveViewResource.EU_LV_SETUP_FD;
            this.btnSetup.ImageMask = null;
            this.btnSetup.ImageMouseOver = LiveViewResource.EU_LV_SETUP_R;
            this.btnSetup.ImageNormal = LiveViewResource.EU_LV_SETUP_N;
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnSetup.TransparentColor = System.Drawing.Color.Empty;
            this.btnSetup.UseVisualStyleBackColor = false;
            this.btnSetup.Click += new System.EventHandler(this.btn_customize_Click);
            // 
            // LvGridCtrlPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel4);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.Name = "LvGridCtrlPanel";
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.CheckBox gridOn;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Panel panel4;
        private CustomControl.AntiAliasLabel gridLabel;
        private System.Windows.Forms.Panel panel1;
        private CustomControl.BitmapButton btnSetup;
    }
}
