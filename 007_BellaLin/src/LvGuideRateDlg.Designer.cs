namespace BellaLin
{
    partial class LvGuideRateDlg
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox guideLineRateOn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDown_rate_w;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDown_rate_h;
        private System.Windows.Forms.Label colorLabel;
        private System.Windows.Forms.PictureBox colorPicBox;
        private CustomControl.BitmapButton btnColor;
        private System.Windows.Forms.Label widthLabel;
        private System.Windows.Forms.NumericUpDown numericUpDown_width;
        private System.Windows.Forms.ColorDialog guideLineColorDialog;
        private CustomControl.BitmapButton btnCancel;
        private CustomControl.BitmapButton btnOK;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvGuideRateDlg));
            this.guideLineRateOn = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown_rate_w = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numericUpDown_rate_h = new System.Windows.Forms.NumericUpDown();
            this.colorLabel = new System.Windows.Forms.Label();
            this.colorPicBox = new System.Windows.Forms.PictureBox();
            this.widthLabel = new System.Windows.Forms.Label();
            this.numericUpDown_width = new System.Windows.Forms.NumericUpDown();
            this.guideLineColorDialog = new System.Windows.Forms.ColorDialog();
            this.label3 = new System.Windows.Forms.Label();
            this.btnOK = new CustomControl.BitmapButton();
            this.btnCancel = new CustomControl.BitmapButton();
            this.btnColor = new CustomControl.BitmapButton();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_rate_w)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_rate_h)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPicBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_width)).BeginInit();
            this.SuspendLayout();
            // 
            // guideLineRateOn
            // 
            this.guideLineRateOn.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.guideLineRateOn, "guideLineRateOn");
            this.guideLineRateOn.Name = "guideLineRateOn";
            this.guideLineRateOn.UseVisualStyleBackColor = true;
            this.guideLineRateOn.CheckedChanged += new System.EventHandler(this.guideLineRateOn_CheckedChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericUpDown_rate_w
            // 
            resources.ApplyResources(this.numericUpDown_rate_w, "numericUpDown_rate_w");
            this.numericUpDown_rate_w.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDown_rate_w.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_rate_w.Name = "numericUpDown_rate_w";
            this.numericUpDown_rate_w.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_rate_w.ValueChanged += new System.EventHandler(this.numericUpDown_rate_w_ValueChanged);
            this.numericUpDown_rate_w.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpdownInt_KeyPress);
            this.numericUpDown_rate_w.Leave += new System.EventHandler(this.numericUpDown_Leave);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numericUpDown_rate_h
            // 
            resources.ApplyResources(this.numericUpDown_rate_h, "numericUpDown_rate_h");
            this.numericUpDown_rate_h.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDown_rate_h.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_rate_h.Name = "numericUpDown_rate_h";
            this.numericUpDown_rate_h.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_rate_h.ValueChanged += new System.EventHandler(this.numericUpDown_rate_h_ValueChanged);
            this.numericUpDown_rate_h.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpdownInt_KeyPress);
            this.numericUpDown_rate_h.Leave += new System.EventHandler(this.numericUpDown_Leave);
            // 
            // colorLabel
            // 
            this.colorLabel.BackColor = System.Drawing.Color.Transparent;
            this.colorLabel.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.colorLabel, "colorLabel");
            this.colorLabel.Name = "colorLabel";
            // 
            // colorPicBox
            // 
            resources.ApplyResources(this.colorPicBox, "colorPicBox");
            this.colorPicBox.Name = "colorPicBox";
            this.colorPicBox.TabStop = false;
            // 
            // widthLabel
            // 
            this.widthLabel.BackColor = System.Drawing.Color.Transparent;
            this.widthLabel.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.widthLabel, "widthLabel");
            this.widthLabel.Name = "widthLabel";
            // 
            // numericUpDown_width
            // 
            resources.ApplyResources(this.numericUpDown_width, "numericUpDown_width");
            this.numericUpDown_width.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown_width.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_width.Name = "numericUpDown_width";
            this.numericUpDown_width.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_width.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpdownInt_KeyPress);
            this.numericUpDown_width.Leave += new System.EventHandler(this.numericUpDown_Leave);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.ImageClicked = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_C;
            this.btnOK.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_D;
            this.btnOK.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_FO;
            this.btnOK.ImageMask = null;
            this.btnOK.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_R;
            this.btnOK.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_N;
            this.btnOK.Name = "btnOK";
            this.btnOK.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnOK.TransparentColor = System.Drawing.Color.Empty;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.ImageClicked = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_C;
            this.btnCancel.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_D;
            this.btnCancel.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_FO;
            this.btnCancel.ImageMask = null;
            this.btnCancel.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_R;
            this.btnCancel.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_GRID_SETTING_CLOSE_N;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCancel.TransparentColor = System.Drawing.Color.Empty;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnColor
            // 
            this.btnColor.BackColor = System.Drawing.Color.Transparent;
            this.btnColor.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnColor, "btnColor");
            this.btnColor.ForeColor = System.Drawing.Color.Black;
            this.btnColor.ImageClicked = global::BellaLin.LiveViewResource.LV_GRID_COLOR_SETTING_C;
            this.btnColor.ImageDisabled = global::BellaLin.LiveViewResource.LV_GRID_COLOR_SETTING_D;
            this.btnColor.ImageFocused = global::BellaLin.LiveViewResource.LV_GRID_COLOR_SETTING_FO;
            this.btnColor.ImageMask = null;
            this.btnColor.ImageMouseOver = global::BellaLin.LiveViewResource.LV_GRID_COLOR_SETTING_R;
            this.btnColor.ImageNormal = global::BellaLin.LiveViewResource.LV_GRID_COLOR_SETTING_N;
            this.btnColor.Name = "btnColor";
            this.btnColor.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnColor.TransparentColor = System.Drawing.Color.Empty;
            this.btnColor.UseVisualStyleBackColor = true;
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // LvGuideRateDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.numericUpDown_width);
            this.Controls.Add(this.widthLabel);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.colorPicBox);
            this.Controls.Add(this.colorLabel);
            this.Controls.Add(this.numericUpDown_rate_h);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDown_rate_w);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.guideLineRateOn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LvGuideRateDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_rate_w)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_rate_h)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPicBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_width)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
