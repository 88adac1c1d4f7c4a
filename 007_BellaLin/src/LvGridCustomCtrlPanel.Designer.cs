namespace BellaLin
{
    partial class LvGridCustomCtrlPanel
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を設定し、その他の場合は false を設定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。 
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvGridCustomCtrlPanel));
            this.verticalSlider = new System.Windows.Forms.TrackBar();
            this.horizonalSlider = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.numericLineNum = new System.Windows.Forms.NumericUpDown();
            this.checkTriangle = new System.Windows.Forms.CheckBox();
            this.numericVertical = new System.Windows.Forms.NumericUpDown();
            this.numericHorizon = new System.Windows.Forms.NumericUpDown();
            this.colorPicBox = new System.Windows.Forms.PictureBox();
            this.btnColor = new CustomControl.BitmapButton();
            ((System.ComponentModel.ISupportInitialize)(this.verticalSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizonalSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLineNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVertical)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHorizon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // verticalSlider
            // 
            resources.ApplyResources(this.verticalSlider, "verticalSlider");
            this.verticalSlider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.verticalSlider.Maximum = 90;
            this.verticalSlider.Minimum = 2;
            this.verticalSlider.Name = "verticalSlider";
            this.verticalSlider.TickFrequency = 10;
            this.verticalSlider.Value = 2;
            // 
            // horizonalSlider
            // 
            resources.ApplyResources(this.horizonalSlider, "horizonalSlider");
            this.horizonalSlider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.horizonalSlider.Maximum = 90;
            this.horizonalSlider.Minimum = 2;
            this.horizonalSlider.Name = "horizonalSlider";
            this.horizonalSlider.TickFrequency = 10;
            this.horizonalSlider.Value = 2;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.SystemColors.Control;
            this.label2.Name = "label2";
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.Control;
            this.label1.Name = "label1";
            // 
            // numericLineNum
            // 
            resources.ApplyResources(this.numericLineNum, "numericLineNum");
            this.numericLineNum.Name = "numericLineNum";
            // 
            // checkTriangle
            // 
            resources.ApplyResources(this.checkTriangle, "checkTriangle");
            this.checkTriangle.BackColor = System.Drawing.Color.Transparent;
            this.checkTriangle.ForeColor = System.Drawing.SystemColors.Control;
            this.checkTriangle.Name = "checkTriangle";
            this.checkTriangle.TabStop = false;
            this.checkTriangle.UseVisualStyleBackColor = false;
            this.checkTriangle.CheckedChanged += new System.EventHandler(this.checkTriangle_CheckedChanged);
            // 
            // numericVertical
            // 
            resources.ApplyResources(this.numericVertical, "numericVertical");
            this.numericVertical.Name = "numericVertical";
            // 
            // numericHorizon
            // 
            resources.ApplyResources(this.numericHorizon, "numericHorizon");
            this.numericHorizon.Name = "numericHorizon";
            // 
            // colorPicBox
            // 
            resources.ApplyResources(this.colorPicBox, "colorPicBox");
            this.colorPicBox.Name = "colorPicBox";
            this.colorPicBox.TabStop = false;
            // 
            // btnColor
            // 
            resources.ApplyResources(this.btnColor, "btnColor");
            this.btnColor.BackColor = System.Drawing.Color.Transparent;
            this.btnColor.FlatAppearance.BorderSize = 0;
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
            // LvGridCustomCtrlPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(62)))), ((int)(((byte)(62)))));
            this.Controls.Add(this.numericVertical);
            this.Controls.Add(this.numericHorizon);
            this.Controls.Add(this.checkTriangle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericLineNum);
            this.Controls.Add(this.btnColor);
            this.Controls.Add(this.colorPicBox);
            this.Controls.Add(this.verticalSlider);
            this.Controls.Add(this.horizonalSlider);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.Name = "LvGridCustomCtrlPanel";
            ((System.ComponentModel.ISupportInitialize)(this.verticalSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.horizonalSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericLineNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericVertical)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHorizon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPicBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TrackBar verticalSlider;
        private System.Windows.Forms.TrackBar horizonalSlider;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericLineNum;
        private CustomControl.BitmapButton btnColor;
        private System.Windows.Forms.PictureBox colorPicBox;
        private System.Windows.Forms.CheckBox checkTriangle;
        private System.Windows.Forms.NumericUpDown numericVertical;
        private System.Windows.Forms.NumericUpDown numericHorizon;
    }
}
