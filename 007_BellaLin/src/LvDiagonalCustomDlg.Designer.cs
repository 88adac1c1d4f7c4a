namespace BellaLin
{
    partial class LVDiagonalCustomDlg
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LVDiagonalCustomDlg));
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numericLineNum = new System.Windows.Forms.NumericUpDown();
            this.colorPicBox = new System.Windows.Forms.PictureBox();
            this.checkBoxV1 = new System.Windows.Forms.CheckBox();
            this.checkBoxV2 = new System.Windows.Forms.CheckBox();
            this.checkBoxH1 = new System.Windows.Forms.CheckBox();
            this.checkBoxH2 = new System.Windows.Forms.CheckBox();
            this.btnH2Reset = new CustomControl.BitmapButton();
            this.btnH1Reset = new CustomControl.BitmapButton();
            this.btnV2Reset = new CustomControl.BitmapButton();
            this.btnV1Reset = new CustomControl.BitmapButton();
            this.btnColor = new CustomControl.BitmapButton();
            ((System.ComponentModel.ISupportInitialize)(this.numericLineNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.SystemColors.Control;
            this.label6.Name = "label6";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.SystemColors.Control;
            this.label3.Name = "label3";
            // 
            // numericLineNum
            // 
            resources.ApplyResources(this.numericLineNum, "numericLineNum");
            this.numericLineNum.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericLineNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericLineNum.Name = "numericLineNum";
            this.numericLineNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericLineNum.ValueChanged += new System.EventHandler(this.numericValueChanged);
            // 
            // colorPicBox
            // 
            resources.ApplyResources(this.colorPicBox, "colorPicBox");
            this.colorPicBox.Name = "colorPicBox";
            this.colorPicBox.TabStop = false;
            // 
            // checkBoxV1
            // 
            resources.ApplyResources(this.checkBoxV1, "checkBoxV1");
            this.checkBoxV1.ForeColor = System.Drawing.SystemColors.Control;
            this.checkBoxV1.Name = "checkBoxV1";
            this.checkBoxV1.UseVisualStyleBackColor = true;
            this.checkBoxV1.CheckedChanged += new System.EventHandler(this.checkBoxV1_CheckedChanged);
            // 
            // checkBoxV2
            // 
            resources.ApplyResources(this.checkBoxV2, "checkBoxV2");
            this.checkBoxV2.ForeColor = System.Drawing.SystemColors.Control;
            this.checkBoxV2.Name = "checkBoxV2";
            this.checkBoxV2.UseVisualStyleBackColor = true;
            this.checkBoxV2.CheckedChanged += new System.EventHandler(this.checkBoxV2_CheckedChanged);
            // 
            // checkBoxH1
            // 
            resources.ApplyResources(this.checkBoxH1, "checkBoxH1");
            this.checkBoxH1.ForeColor = System.Drawing.SystemColors.Control;
            this.checkBoxH1.Name = "checkBoxH1";
            this.checkBoxH1.UseVisualStyleBackColor = true;
            this.checkBoxH1.CheckedChanged += new System.EventHandler(this.checkBoxH1_CheckedChanged);
            // 
            // checkBoxH2
            // 
            resources.ApplyResources(this.checkBoxH2, "checkBoxH2");
            this.checkBoxH2.ForeColor = System.Drawing.SystemColors.Control;
            this.checkBoxH2.Name = "checkBoxH2";
            this.checkBoxH2.UseVisualStyleBackColor = true;
            this.checkBoxH2.CheckedChanged += new System.EventHandler(this.checkBoxH2_CheckedChanged);
            // 
            // btnH2Reset
            // 
            this.btnH2Reset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnH2Reset.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnH2Reset, "btnH2Reset");
            this.btnH2Reset.ForeColor = System.Drawing.Color.Transparent;
            this.btnH2Reset.ImageClicked = LiveViewResource.EU_LV_RESET_C;
            this.btnH2Reset.ImageDisabled = LiveViewResource.EU_LV_RESET_D;
            this.btnH2Reset.ImageFocused = LiveViewResource.EU_LV_RESET_FD;
            this.btnH2Reset.ImageMask = null;
            this.btnH2Reset.ImageMouseOver = LiveViewResource.EU_LV_RESET_R;
            this.btnH2Reset.ImageNormal = LiveViewResource.EU_LV_RESET_N;
            this.btnH2Reset.Name = "btnH2Reset";
            this.btnH2Reset.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnH2Reset.TransparentColor = System.Drawing.Color.Empty;
            this.btnH2Reset.UseVisualStyleBackColor = false;
            this.btnH2Reset.Click += new System.EventHandler(this.btnH2Reset_Click);
            // 
            // btnH1Reset
            // 
            this.btnH1Reset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnH1Reset.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnH1Reset, "btnH1Reset");
            this.btnH1Reset.ForeColor = System.Drawing.Color.Transparent;
            this.btnH1Reset.ImageClicked = LiveViewResource.EU_LV_RESET_C;
            this.btnH1Reset.ImageDisabled = LiveViewResource.EU_LV_RESET_D;
            this.btnH1Reset.ImageFocused = LiveViewResource.EU_LV_RESET_FD;
            this.btnH1Reset.ImageMask = null;
            this.btnH1Reset.ImageMouseOver = LiveViewResource.EU_LV_RESET_R;
            this.btnH1Reset.ImageNormal = LiveViewResource.EU_LV_RESET_N;
            this.btnH1Reset.Name = "btnH1Reset";
            this.btnH1Reset.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnH1Reset.TransparentColor = System.Drawing.Color.Empty;
            this.btnH1Reset.UseVisualStyleBackColor = false;
            this.btnH1Reset.Click += new System.EventHandler(this.btnH1Reset_Click);
            // 
            // btnV2Reset
            // 
            this.btnV2Reset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnV2Reset.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnV2Reset, "btnV2Reset");
            this.btnV2Reset.ForeColor = System.Drawing.Color.Transparent;
            this.btnV2Reset.ImageClicked = LiveViewResource.EU_LV_RESET_C;
            this.btnV2Reset.ImageDisabled = LiveViewResource.EU_LV_RESET_D;
            this.btnV2Reset.ImageFocused = LiveViewResource.EU_LV_RESET_FD;
            this.btnV2Reset.ImageMask = null;
            this.btnV2Reset.ImageMouseOver = LiveViewResource.EU_LV_RESET_R;
            this.btnV2Reset.ImageNormal = LiveViewResource.EU_LV_RESET_N;
            this.btnV2Reset.Name = "btnV2Reset";
            this.btnV2Reset.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnV2Reset.TransparentColor = System.Drawing.Color.Empty;
            this.btnV2Reset.UseVisualStyleBackColor = false;
            this.btnV2Reset.Click += new System.EventHandler(this.btnV2Reset_Click);
            // 
            // btnV1Reset
            // 
            this.btnV1Reset.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnV1Reset.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnV1Reset, "btnV1Reset");
            this.btnV1Reset.ForeColor = System.Drawing.Color.Transparent;
            this.btnV1Reset.ImageClicked = LiveViewResource.EU_LV_RESET_C;
            this.btnV1Reset.ImageDisabled = LiveViewResource.EU_LV_RESET_D;
            this.btnV1Reset.ImageFocused = LiveViewResource.EU_LV_RESET_FD;
            this.btnV1Reset.ImageMask = null;
            this.btnV1Reset.ImageMouseOver = LiveViewResource.EU_LV_RESET_R;
            this.btnV1Reset.ImageNormal = LiveViewResource.EU_LV_RESET_N;
            this.btnV1Reset.Name = "btnV1Reset";
            this.btnV1Reset.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnV1Reset.TransparentColor = System.Drawing.Color.Empty;
            this.btnV1Reset.UseVisualStyleBackColor = false;
            this.btnV1Reset.Click += new System.EventHandler(this.btnV1Reset_Click);
            // 
            // btnColor
            // 
            this.btnColor.BackColor = System.Drawing.Color.Transparent;
            this.btnColor.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnColor, "btnColor");
            this.btnColor.ForeColor = System.Drawing.Color.Black;
            this.btnColor.ImageClicked = LiveViewResource.LV_GRID_COLOR_SETTING_C;
            this.btnColor.ImageDisabled = LiveViewResource.LV_GRID_COLOR_SETTING_D;
            this.btnColor.ImageFocused = LiveViewResource.LV_GRID_COLOR_SETTING_FO;
            this.btnColor.ImageMask = null;
            this.btnColor.ImageMouseOver = LiveViewResource.LV_GRID_COLOR_SETTING_R;
            this.btnColor.ImageNormal = LiveViewResource.LV_GRID_COLOR_SETTING_N;
            this.btnColor.Name = "btnColor";
            this.btnColor.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnColor.TransparentColor = System.Drawing.Color.Empty;
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // LVDiagonalCustomDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnH2Reset);
            this.Controls.Add(this.btnH1Reset);
            this.Controls.Add(this.btnV2Reset);
            this.Controls.Add(this.btnV1Reset);
            this.Controls.Add(this.checkBoxH2);
            this.Controls.Add(this.checkBoxH1);
            this.Controls.Add(this.checkBoxV2);
            this.Controls.Add(this.checkBoxV1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.numericLineNum);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.colorPicBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LVDiagonalCustomDlg";
            this.Load += new System.EventHandler(this.LVDiagonalCustomDlg_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LVGirdCustomDlg_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LVGirdCustomDlg_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.numericLineNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPicBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericLineNum;
        private CustomControl.BitmapButton btnColor;
        private System.Windows.Forms.PictureBox colorPicBox;
        private System.Windows.Forms.CheckBox checkBoxV1;
        private System.Windows.Forms.CheckBox checkBoxV2;
        private System.Windows.Forms.CheckBox checkBoxH1;
        private System.Windows.Forms.CheckBox checkBoxH2;
        private CustomControl.BitmapButton btnV1Reset;
        private CustomControl.BitmapButton btnV2Reset;
        private CustomControl.BitmapButton btnH1Reset;
        private CustomControl.BitmapButton btnH2Reset;
    }
}
