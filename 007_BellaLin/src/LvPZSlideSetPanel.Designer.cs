namespace BellaLin
{
    partial class LvPZSlideSetPanel
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.slideBack = new System.Windows.Forms.Panel();
            this.slider = new CustomControl.BitmapButton();
            this.antiAliasLabel5 = new CustomControl.AntiAliasLabel();
            this.antiAliasLabel4 = new CustomControl.AntiAliasLabel();
            this.lvPZlimitSwBtn = new BellaLin.LvPZlimitSwBtn();
            this.slideBack.SuspendLayout();
            this.SuspendLayout();
            // 
            // slideBack
            // 
            this.slideBack.BackColor = System.Drawing.Color.Transparent;
            this.slideBack.BackgroundImage = LiveViewResource.EU_PZA_SLIDER_BACK_N;
            this.slideBack.Controls.Add(this.slider);
            this.slideBack.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.slideBack.Location = new System.Drawing.Point(133, 9);
            this.slideBack.Name = "slideBack";
            this.slideBack.Size = new System.Drawing.Size(218, 52);
            this.slideBack.TabIndex = 0;
            // 
            // slider
            // 
            this.slider.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(57)))), ((int)(((byte)(57)))));
            this.slider.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.slider.FlatAppearance.BorderSize = 0;
            this.slider.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.slider.Font = new System.Drawing.Font("Arial", 9F);
            this.slider.ForeColor = System.Drawing.Color.Transparent;
            this.slider.Image = null;
            this.slider.ImageClicked = LiveViewResource.EU_PZA_SLIDER_C;
            this.slider.ImageDisabled = LiveViewResource.EU_PZA_SLIDER_D;
            this.slider.ImageFocused = null;
            this.slider.ImageMask = null;
            this.slider.ImageMouseOver = LiveViewResource.EU_PZA_SLIDER_R;
            this.slider.ImageNormal = LiveViewResource.EU_PZA_SLIDER_N;
            this.slider.Location = new System.Drawing.Point(81, 7);
            this.slider.Name = "slider";
            this.slider.Size = new System.Drawing.Size(56, 38);
            this.slider.TabIndex = 0;
            this.slider.TabStop = false;
            this.slider.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.slider.TransparentColor = System.Drawing.Color.Empty;
            this.slider.UseVisualStyleBackColor = false;
            this.slider.MouseDown += new System.Windows.Forms.MouseEventHandler(this.slider_MouseDown);
            this.slider.MouseMove += new System.Windows.Forms.MouseEventHandler(this.slider_MouseMove);
            this.slider.MouseUp += new System.Windows.Forms.MouseEventHandler(this.slider_MouseUp);
            // 
            // antiAliasLabel5
            // 
            this.antiAliasLabel5.AutoSize = true;
            this.antiAliasLabel5.ForeColor = System.Drawing.Color.White;
            this.antiAliasLabel5.Location = new System.Drawing.Point(356, 29);
            this.antiAliasLabel5.Name = "antiAliasLabel5";
            this.antiAliasLabel5.Size = new System.Drawing.Size(12, 17);
            this.antiAliasLabel5.TabIndex = 0;
            this.antiAliasLabel5.Text = "T";
            this.antiAliasLabel5.UseCompatibleTextRendering = true;
            // 
            // antiAliasLabel4
            // 
            this.antiAliasLabel4.AutoSize = true;
            this.antiAliasLabel4.ForeColor = System.Drawing.Color.White;
            this.antiAliasLabel4.Location = new System.Drawing.Point(116, 29);
            this.antiAliasLabel4.Name = "antiAliasLabel4";
            this.antiAliasLabel4.Size = new System.Drawing.Size(14, 17);
            this.antiAliasLabel4.TabIndex = 0;
            this.antiAliasLabel4.Text = "W";
            this.antiAliasLabel4.UseCompatibleTextRendering = true;
            // 
            // lvPZlimitSwBtn
            // 
            this.lvPZlimitSwBtn.AutoSize = true;
            this.lvPZlimitSwBtn.BackColor = System.Drawing.Color.Transparent;
            this.lvPZlimitSwBtn.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvPZlimitSwBtn.Location = new System.Drawing.Point(4, 15);
            this.lvPZlimitSwBtn.Name = "lvPZlimitSwBtn";
            this.lvPZlimitSwBtn.Size = new System.Drawing.Size(108, 43);
            this.lvPZlimitSwBtn.TabIndex = 0;
            // 
            // LvPZSlideSetPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.Controls.Add(this.lvPZlimitSwBtn);
            this.Controls.Add(this.antiAliasLabel5);
            this.Controls.Add(this.antiAliasLabel4);
            this.Controls.Add(this.slideBack);
            this.Name = "LvPZSlideSetPanel";
            this.Size = new System.Drawing.Size(383, 65);
            this.EnabledChanged += new System.EventHandler(this.LvPZSlideSetPanel_EnabledChanged);
            this.slideBack.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Panel slideBack;
        private CustomControl.BitmapButton slider;
        private CustomControl.AntiAliasLabel antiAliasLabel4;
        private CustomControl.AntiAliasLabel antiAliasLabel5;
        private LvPZlimitSwBtn lvPZlimitSwBtn;
    }
}
