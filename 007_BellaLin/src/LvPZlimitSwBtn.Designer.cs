namespace BellaLin
{
    partial class LvPZlimitSwBtn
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
            this.img_scale = new System.Windows.Forms.PictureBox();
            this.limitToggleBtn = new CustomControl.BitmapToggleButton();
            this.label_fast = new CustomControl.AntiAliasLabel();
            this.label_slow = new CustomControl.AntiAliasLabel();
            ((System.ComponentModel.ISupportInitialize)(this.img_scale)).BeginInit();
            this.SuspendLayout();
            // 
            // img_scale
            // 
            this.img_scale.Image = LiveViewResource.EU_PZA_SW_SCALE_N;
            this.img_scale.Location = new System.Drawing.Point(47, 3);
            this.img_scale.Name = "img_scale";
            this.img_scale.Size = new System.Drawing.Size(16, 9);
            this.img_scale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.img_scale.TabIndex = 12;
            this.img_scale.TabStop = false;
            this.img_scale.Paint += new System.Windows.Forms.PaintEventHandler(this.img_scale_Paint);
            // 
            // limitToggleBtn
            // 
            this.limitToggleBtn.AutoToggle = true;
            this.limitToggleBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(26)))), ((int)(((byte)(26)))));
            this.limitToggleBtn.Checked = false;
            this.limitToggleBtn.FlatAppearance.BorderSize = 0;
            this.limitToggleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.limitToggleBtn.ForeColor = System.Drawing.Color.Black;
            this.limitToggleBtn.Image = null;
            this.limitToggleBtn.ImageClicked = null;
            this.limitToggleBtn.ImageDisabled = LiveViewResource.EU_PZA_BTN_SW_FAST_D;
            this.limitToggleBtn.ImageFocused = LiveViewResource.EU_PZA_BTN_SW_FAST_F;
            this.limitToggleBtn.ImageFocusedChecked = LiveViewResource.EU_PZA_BTN_SW_SLOW_F;
            this.limitToggleBtn.ImageFocusedUnChecked = LiveViewResource.EU_PZA_BTN_SW_FAST_F;
            this.limitToggleBtn.ImageMask = null;
            this.limitToggleBtn.ImageMouseOver = LiveViewResource.EU_PZA_BTN_SW_FAST_R;
            this.limitToggleBtn.ImageMouseOverChecked = LiveViewResource.EU_PZA_BTN_SW_SLOW_R;
            this.limitToggleBtn.ImageMouseOverUnChecked = LiveViewResource.EU_PZA_BTN_SW_FAST_R;
            this.limitToggleBtn.ImageNormal = LiveViewResource.EU_PZA_BTN_SW_FAST_N;
            this.limitToggleBtn.ImageNormalChecked = LiveViewResource.EU_PZA_BTN_SW_SLOW_N;
            this.limitToggleBtn.ImageNormalUnChecked = LiveViewResource.EU_PZA_BTN_SW_FAST_N;
            this.limitToggleBtn.Location = new System.Drawing.Point(28, 14);
            this.limitToggleBtn.Name = "limitToggleBtn";
            this.limitToggleBtn.Size = new System.Drawing.Size(52, 26);
            this.limitToggleBtn.TabIndex = 0;
            this.limitToggleBtn.Tag = "　";
            this.limitToggleBtn.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.limitToggleBtn.TransparentColor = System.Drawing.Color.Empty;
            this.limitToggleBtn.UseVisualStyleBackColor = false;
            this.limitToggleBtn.Click += new System.EventHandler(this.limitToggleBtn_Click);
            this.limitToggleBtn.KeyUp += new System.Windows.Forms.KeyEventHandler(this.limitToggleBtn_KeyUp);
            this.limitToggleBtn.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.limitToggleBtn_PreviewKeyDown);
            // 
            // label_fast
            // 
            this.label_fast.BackColor = System.Drawing.Color.Transparent;
            this.label_fast.Font = new System.Drawing.Font("Arial", 9F);
            this.label_fast.ForeColor = System.Drawing.Color.White;
            this.label_fast.Location = new System.Drawing.Point(63, -1);
            this.label_fast.Margin = new System.Windows.Forms.Padding(0);
            this.label_fast.Name = "label_fast";
            this.label_fast.Size = new System.Drawing.Size(45, 18);
            this.label_fast.TabIndex = 0;
            this.label_fast.Text = "FAST";
            this.label_fast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_fast.UseCompatibleTextRendering = true;
            // 
            // label_slow
            // 
            this.label_slow.BackColor = System.Drawing.Color.Transparent;
            this.label_slow.Font = new System.Drawing.Font("Arial", 9F);
            this.label_slow.ForeColor = System.Drawing.Color.White;
            this.label_slow.Location = new System.Drawing.Point(-4, -1);
            this.label_slow.Margin = new System.Windows.Forms.Padding(0);
            this.label_slow.Name = "label_slow";
            this.label_slow.Size = new System.Drawing.Size(51, 18);
            this.label_slow.TabIndex = 0;
            this.label_slow.Text = "SLOW";
            this.label_slow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_slow.UseCompatibleTextRendering = true;
            // 
            // LvPZlimitSwBtn
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.img_scale);
            this.Controls.Add(this.limitToggleBtn);
            this.Controls.Add(this.label_fast);
            this.Controls.Add(this.label_slow);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "LvPZlimitSwBtn";
            this.Size = new System.Drawing.Size(108, 43);
            this.EnabledChanged += new System.EventHandler(this.LvPZlimitSwBtn_EnabledChanged);
            ((System.ComponentModel.ISupportInitialize)(this.img_scale)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private CustomControl.BitmapToggleButton limitToggleBtn;
        private CustomControl.AntiAliasLabel label_fast;
        private CustomControl.AntiAliasLabel label_slow;
        private System.Windows.Forms.PictureBox img_scale;
    }
}
