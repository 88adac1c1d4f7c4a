namespace BellaLin
{
    partial class LvPZSpeedSetPanel
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private CustomControl.BitmapButton btn_wide;
        private CustomControl.BitmapButton btn_tele;
        private CustomControl.AntiAliasLabel speedLabel;
        private System.Windows.Forms.ComboBox comboBox;
        private LvPZlimitSwBtn lvPZlimitSwBtn;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvPZSpeedSetPanel));
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.lvPZlimitSwBtn = new LvPZlimitSwBtn();
            this.speedLabel = new CustomControl.AntiAliasLabel();
            this.btn_tele = new CustomControl.BitmapButton();
            this.btn_wide = new CustomControl.BitmapButton();
            this.SuspendLayout();
            //
            // comboBox
            //
            this.comboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.comboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox, "comboBox");
            this.comboBox.Name = "comboBox";
            this.comboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            //
            // lvPZlimitSwBtn
            //
            resources.ApplyResources(this.lvPZlimitSwBtn, "lvPZlimitSwBtn");
            this.lvPZlimitSwBtn.BackColor = System.Drawing.Color.Transparent;
            this.lvPZlimitSwBtn.Name = "lvPZlimitSwBtn";
            //
            // speedLabel
            //
            resources.ApplyResources(this.speedLabel, "speedLabel");
            this.speedLabel.BackColor = System.Drawing.Color.Transparent;
            this.speedLabel.ForeColor = System.Drawing.Color.White;
            this.speedLabel.Name = "speedLabel";
            this.speedLabel.UseCompatibleTextRendering = true;
            //
            // btn_tele
            //
            this.btn_tele.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.btn_tele.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btn_tele, "btn_tele");
            this.btn_tele.ForeColor = System.Drawing.Color.White;
            this.btn_tele.ImageClicked = LiveViewResource.EU_PZA_BTN_TELE_C;
            this.btn_tele.ImageDisabled = LiveViewResource.EU_PZA_BTN_TELE_D;
            this.btn_tele.ImageFocused = LiveViewResource.EU_PZA_BTN_TELE_F;
            this.btn_tele.ImageMask = null;
            this.btn_tele.ImageMouseOver = LiveViewResource.EU_PZA_BTN_TELE_R;
            this.btn_tele.ImageNormal = LiveViewResource.EU_PZA_BTN_TELE_N;
            this.btn_tele.Name = "btn_tele";
            this.btn_tele.Tag = "";
            this.btn_tele.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btn_tele.TransparentColor = System.Drawing.Color.Empty;
            this.btn_tele.UseVisualStyleBackColor = false;
            this.btn_tele.EnabledChanged += new System.EventHandler(this.btn_tele_EnabledChanged);
            this.btn_tele.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
            this.btn_tele.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_MouseUp);
            this.btn_tele.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btn_tw_PreviewKeyDown);
            //
            // btn_wide
            //
            this.btn_wide.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.btn_wide.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btn_wide, "btn_wide");
            this.btn_wide.ForeColor = System.Drawing.Color.White;
            this.btn_wide.ImageClicked = LiveViewResource.EU_PZA_BTN_WIDE_C;
            this.btn_wide.ImageDisabled = LiveViewResource.EU_PZA_BTN_WIDE_D;
            this.btn_wide.ImageFocused = LiveViewResource.EU_PZA_BTN_WIDE_F;
            this.btn_wide.ImageMask = null;
            this.btn_wide.ImageMouseOver = LiveViewResource.EU_PZA_BTN_WIDE_R;
            this.btn_wide.ImageNormal = LiveViewResource.EU_PZA_BTN_WIDE_N;
            this.btn_wide.Name = "btn_wide";
            this.btn_wide.Tag = "";
            this.btn_wide.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btn_wide.TransparentColor = System.Drawing.Color.Empty;
            this.btn_wide.UseVisualStyleBackColor = false;
            this.btn_wide.EnabledChanged += new System.EventHandler(this.btn_wide_EnabledChanged);
            this.btn_wide.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_MouseDown);
            this.btn_wide.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btn_MouseUp);
            this.btn_wide.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btn_tw_PreviewKeyDown);
            //
            // LvPZSpeedSetPanel
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(26, 26, 26);
            this.Controls.Add(this.lvPZlimitSwBtn);
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.speedLabel);
            this.Controls.Add(this.btn_tele);
            this.Controls.Add(this.btn_wide);
            this.Name = "LvPZSpeedSetPanel";
            resources.ApplyResources(this, "$this");
            this.EnabledChanged += new System.EventHandler(this.LvPZSpeedSetPanel_EnabledChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
