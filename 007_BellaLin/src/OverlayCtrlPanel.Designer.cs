namespace BellaLin
{
    partial class OverlayCtrlPanel
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverlayCtrlPanel));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toopTipFileName = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDelete = new CustomControl.BitmapButton();
            this.openOverlay = new CustomControl.BitmapButton();
            this.btnSetup = new CustomControl.BitmapButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.overlayOn = new System.Windows.Forms.CheckBox();
            this.overlayImgName = new System.Windows.Forms.TextBox();
            this.resetOverlay = new CustomControl.BitmapButton();
            this.MoveOverlayImg = new CustomControl.BitmapToggleButton();
            this.zoomSlider = new System.Windows.Forms.TrackBar();
            this.rotateValueUpDown = new System.Windows.Forms.NumericUpDown();
            this.alphaValueUpDown = new System.Windows.Forms.NumericUpDown();
            this.zoomValueUpDown = new System.Windows.Forms.NumericUpDown();
            this.rotateSlider = new System.Windows.Forms.TrackBar();
            this.alphaSlider = new System.Windows.Forms.TrackBar();
            this.panel4 = new System.Windows.Forms.Panel();
            this.antiAliasLabel2 = new CustomControl.AntiAliasLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rotateValueUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaValueUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomValueUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rotateSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaSlider)).BeginInit();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::BellaLin.LiveViewResource.LV_OVERLAY_BACKGROUND1;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.openOverlay);
            this.panel1.Controls.Add(this.btnSetup);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.overlayOn);
            this.panel1.Controls.Add(this.overlayImgName);
            this.panel1.Controls.Add(this.resetOverlay);
            this.panel1.Controls.Add(this.MoveOverlayImg);
            this.panel1.Controls.Add(this.zoomSlider);
            this.panel1.Controls.Add(this.rotateValueUpDown);
            this.panel1.Controls.Add(this.alphaValueUpDown);
            this.panel1.Controls.Add(this.zoomValueUpDown);
            this.panel1.Controls.Add(this.rotateSlider);
            this.panel1.Controls.Add(this.alphaSlider);
            this.panel1.ForeColor = System.Drawing.SystemColors.Control;
            this.panel1.Name = "panel1";
            this.panel1.TabStop = true;
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnDelete.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ForeColor = System.Drawing.Color.Transparent;
            this.btnDelete.ImageClicked = global::BellaLin.LiveViewResource.EU_LV_OVERLAY_CLEAR_C;
            this.btnDelete.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_OVERLAY_CLEAR_D;
            this.btnDelete.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_OVERLAY_CLEAR_FD;
            this.btnDelete.ImageMask = null;
            this.btnDelete.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_OVERLAY_CLEAR_R;
            this.btnDelete.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_OVERLAY_CLEAR_N;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnDelete.TransparentColor = System.Drawing.Color.Empty;
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.clearOverlay_Click);
            // 
            // openOverlay
            // 
            this.openOverlay.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.openOverlay.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.openOverlay, "openOverlay");
            this.openOverlay.ForeColor = System.Drawing.Color.Black;
            this.openOverlay.ImageClicked = global::BellaLin.LiveViewResource.EU_LV_OVERLAY_FOLDER_C;
            this.openOverlay.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_OVERLAY_FOLDER_D;
            this.openOverlay.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_OVERLAY_FOLDER_FD;
            this.openOverlay.ImageMask = null;
            this.openOverlay.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_OVERLAY_FOLDER_R;
            this.openOverlay.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_OVERLAY_FOLDER_N;
            this.openOverlay.Name = "openOverlay";
            this.openOverlay.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.openOverlay.TransparentColor = System.Drawing.Color.Empty;
            this.openOverlay.UseVisualStyleBackColor = false;
            this.openOverlay.Click += new System.EventHandler(this.openOverlayImg_Click);
            // 
            // btnSetup
            // 
            this.btnSetup.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.btnSetup.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnSetup, "btnSetup");
            this.btnSetup.ForeColor = System.Drawing.Color.Transparent;
            this.btnSetup.ImageClicked = global::BellaLin.LiveViewResource.EU_LV_SETUP_C;
            this.btnSetup.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_SETUP_D;
            this.btnSetup.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_SETUP_FD;
            this.btnSetup.ImageMask = null;
            this.btnSetup.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_SETUP_R;
            this.btnSetup.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_SETUP_N;
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnSetup.TransparentColor = System.Drawing.Color.Empty;
            this.btnSetup.UseVisualStyleBackColor = false;
            this.btnSetup.Click += new System.EventHandler(this.bitmapButton1_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.Control;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.SystemColors.Control;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.SystemColors.Control;
            this.label3.Name = "label3";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // overlayOn
            // 
            resources.ApplyResources(this.overlayOn, "overlayOn");
            this.overlayOn.BackColor = System.Drawing.Color.Transparent;
            this.overlayOn.ForeColor = System.Drawing.SystemColors.Control;
            this.overlayOn.Name = "overlayOn";
            this.overlayOn.UseVisualStyleBackColor = false;
            this.overlayOn.CheckedChanged += new System.EventHandler(this.overlayOn_CheckedChanged);
            this.overlayOn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.overlayOn_KeyDown);
            // 
            // overlayImgName
            // 
            resources.ApplyResources(this.overlayImgName, "overlayImgName");
            this.overlayImgName.Name = "overlayImgName";
            this.overlayImgName.ReadOnly = true;
            this.overlayImgName.TabStop = false;
            // 
            // resetOverlay
            // 
            this.resetOverlay.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.resetOverlay.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.resetOverlay, "resetOverlay");
            this.resetOverlay.ForeColor = System.Drawing.Color.Black;
            this.resetOverlay.ImageClicked = global::BellaLin.LiveViewResource.EU_LV_RESET_C;
            this.resetOverlay.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_RESET_D;
            this.resetOverlay.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_RESET_FD;
            this.resetOverlay.ImageMask = null;
            this.resetOverlay.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_RESET_R;
            this.resetOverlay.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_RESET_N;
            this.resetOverlay.Name = "resetOverlay";
            this.resetOverlay.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.resetOverlay.TransparentColor = System.Drawing.Color.Empty;
            this.resetOverlay.UseVisualStyleBackColor = false;
            this.resetOverlay.Click += new System.EventHandler(this.resetOverlay_Click);
            // 
            // MoveOverlayImg
            // 
            this.MoveOverlayImg.AutoToggle = true;
            this.MoveOverlayImg.BackColor = System.Drawing.Color.Transparent;
            this.MoveOverlayImg.Checked = false;
            this.MoveOverlayImg.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.MoveOverlayImg, "MoveOverlayImg");
            this.MoveOverlayImg.ForeColor = System.Drawing.Color.Black;
            this.MoveOverlayImg.ImageClicked = null;
            this.MoveOverlayImg.ImageDisabled = global::BellaLin.LiveViewResource.LV_OVERLAY_MOVE_D;
            this.MoveOverlayImg.ImageFocused = global::BellaLin.LiveViewResource.LV_OVERLAY_MOVE_FO;
            this.MoveOverlayImg.ImageFocusedChecked = global::BellaLin.LiveViewResource.LV_OVERLAY_MOVE_SC;
            this.MoveOverlayImg.ImageFocusedUnChecked = global::BellaLin.LiveViewResource.LV_OVERLAY_MOVE_FO;
            this.MoveOverlayImg.ImageMask = null;
            this.MoveOverlayImg.ImageMouseOver = global::BellaLin.LiveViewResource.LV_OVERLAY_MOVE_R;
            this.MoveOverlayImg.ImageMouseOverChecked = global::BellaLin.LiveViewResource.LV_OVERLAY_MOVE_C;
            this.MoveOverlayImg.ImageMouseOverUnChecked = global::BellaLin.LiveViewResource.LV_OVERLAY_MOVE_R;
            this.MoveOverlayImg.ImageNormal = global::BellaLin.LiveViewResource.LV_OVERLAY_MOVE_N;
            this.MoveOverlayImg.ImageNormalChecked = global::BellaLin.LiveViewResource.LV_OVERLAY_MOVE_F;
            this.MoveOverlayImg.ImageNormalUnChecked = global::BellaLin.LiveViewResource.LV_OVERLAY_MOVE_N;
            this.MoveOverlayImg.Name = "MoveOverlayImg";
            this.MoveOverlayImg.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.MoveOverlayImg.TransparentColor = System.Drawing.Color.Empty;
            this.MoveOverlayImg.UseVisualStyleBackColor = true;
            this.MoveOverlayImg.Click += new System.EventHandler(this.MoveOverlayImg_Click);
            // 
            // zoomSlider
            // 
            this.zoomSlider.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
            resources.ApplyResources(this.zoomSlider, "zoomSlider");
            this.zoomSlider.Maximum = 200;
            this.zoomSlider.Minimum = 25;
            this.zoomSlider.Name = "zoomSlider";
            this.zoomSlider.TickFrequency = 25;
            this.zoomSlider.Value = 100;
            this.zoomSlider.Scroll += new System.EventHandler(this.zoomSlider_Scroll);
            // 
            // rotateValueUpDown
            // 
            resources.ApplyResources(this.rotateValueUpDown, "rotateValueUpDown");
            this.rotateValueUpDown.Name = "rotateValueUpDown";
            this.rotateValueUpDown.ValueChanged += new System.EventHandler(this.rotateValueUpDown_ValueChanged);
            // 
            // alphaValueUpDown
            // 
            resources.ApplyResources(this.alphaValueUpDown, "alphaValueUpDown");
            this.alphaValueUpDown.Name = "alphaValueUpDown";
            this.alphaValueUpDown.ValueChanged += new System.EventHandler(this.alphaValueUpDown_ValueChanged);
            // 
            // zoomValueUpDown
            // 
            resources.ApplyResources(this.zoomValueUpDown, "zoomValueUpDown");
            this.zoomValueUpDown.Name = "zoomValueUpDown";
            this.zoomValueUpDown.ValueChanged += new System.EventHandler(this.zoomValueUpDown_ValueChanged);
            // 
            // rotateSlider
            // 
            this.rotateSlider.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
            resources.ApplyResources(this.rotateSlider, "rotateSlider");
            this.rotateSlider.Maximum = 1800;
            this.rotateSlider.Minimum = -1800;
            this.rotateSlider.Name = "rotateSlider";
            this.rotateSlider.TickFrequency = 450;
            this.rotateSlider.Scroll += new System.EventHandler(this.rotateSlider_Scroll);
            // 
            // alphaSlider
            // 
            this.alphaSlider.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
            resources.ApplyResources(this.alphaSlider, "alphaSlider");
            this.alphaSlider.Maximum = 100;
            this.alphaSlider.Name = "alphaSlider";
            this.alphaSlider.TickFrequency = 10;
            this.alphaSlider.Value = 50;
            this.alphaSlider.Scroll += new System.EventHandler(this.transparentRate_Scroll);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(25, 25, 25);
            this.panel4.BackgroundImage = global::BellaLin.LiveViewResource.EU_LIST_TITLE_TOP;
            this.panel4.Controls.Add(this.antiAliasLabel2);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // antiAliasLabel2
            // 
            resources.ApplyResources(this.antiAliasLabel2, "antiAliasLabel2");
            this.antiAliasLabel2.BackColor = System.Drawing.Color.Transparent;
            this.antiAliasLabel2.ForeColor = System.Drawing.Color.White;
            this.antiAliasLabel2.Name = "antiAliasLabel2";
            this.antiAliasLabel2.UseCompatibleTextRendering = true;
            // 
            // OverlayCtrlPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(62, 62, 62);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel4);
            resources.ApplyResources(this, "$this");
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.Name = "OverlayCtrlPanel";
            this.Load += new System.EventHandler(this.OverlayCtrlPanel_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.zoomSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rotateValueUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaValueUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomValueUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rotateSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alphaSlider)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TrackBar alphaSlider;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar rotateSlider;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar zoomSlider;
        private CustomControl.BitmapToggleButton MoveOverlayImg;
        private System.Windows.Forms.TextBox overlayImgName;
        private System.Windows.Forms.CheckBox overlayOn;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.NumericUpDown zoomValueUpDown;
        private System.Windows.Forms.NumericUpDown alphaValueUpDown;
        private System.Windows.Forms.NumericUpDown rotateValueUpDown;
        private System.Windows.Forms.ToolTip toopTipFileName;
        private CustomControl.BitmapButton resetOverlay;
        private System.Windows.Forms.Panel panel4;
        private CustomControl.AntiAliasLabel antiAliasLabel2;
        private System.Windows.Forms.Panel panel1;
        private CustomControl.BitmapButton btnSetup;
        private CustomControl.BitmapButton openOverlay;
        private CustomControl.BitmapButton btnDelete;

        
    }
}
