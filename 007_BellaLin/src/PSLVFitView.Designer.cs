using CustomControl;
namespace BellaLin
{
    partial class PSLVFitView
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BellaLin.PSLVFitView));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lvTempWarning1 = new BellaLin.LvTempWarning();
            this.lvMovieRecSize1 = new BellaLin.LvMovieRecSize();
            this.panelConerBR = new System.Windows.Forms.Panel();
            this.panelConerTR = new System.Windows.Forms.Panel();
            this.panelConerBL = new System.Windows.Forms.Panel();
            this.panelConerTL = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panelBackBottom = new System.Windows.Forms.Panel();
            this.antiAliasLabel1 = new AntiAliasLabel();
            this.antiAliasMessage = new AntiAliasLabel();
            this.btnPSregist = new CustomControl.BitmapButton();
            this.btnClose = new CustomControl.BitmapButton();
            this.imageListHistoNormal = new System.Windows.Forms.ImageList(this.components);
            this.imageListHistoFocused = new System.Windows.Forms.ImageList(this.components);
            this.imageListHistoSelected = new System.Windows.Forms.ImageList(this.components);
            this.toolTipCapture = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipAspect = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipHisto = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipGrid = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipZoom = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipRotateL = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipRotateR = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipRecStandby = new System.Windows.Forms.ToolTip(this.components);
            this.toolTiplvAfFrame = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStripOverlay = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOff = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipOverlay = new System.Windows.Forms.ToolTip(this.components);
            this.panelFooterLine = new System.Windows.Forms.Panel();
            this.panelBackRight = new System.Windows.Forms.Panel();
            this.lvCtrlPanel = new BellaLin.LVControlPanel();
            this.pictHandleBar = new System.Windows.Forms.PictureBox();
            this.panelHandle = new System.Windows.Forms.Panel();
            this.panelBackToolBar = new System.Windows.Forms.Panel();
            this.btnHisto = new CustomControl.BitmapToggleButton();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.aspectMenuStrip = new BellaLin.AspectMenuStrip(this.components);
            this.aspectMenuStripEX = new BellaLin.AspectMenuStripEX(this.components);
            this.toolTipLevel = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipAutoRotate = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvTempWarning1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panelBackBottom.SuspendLayout();
            this.contextMenuStripOverlay.SuspendLayout();
            this.panelBackRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictHandleBar)).BeginInit();
            this.panelBackToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.panel1.Controls.Add(this.lvTempWarning1);
            this.panel1.Controls.Add(this.lvMovieRecSize1);
            this.panel1.Controls.Add(this.panelConerBR);
            this.panel1.Controls.Add(this.panelConerTR);
            this.panel1.Controls.Add(this.panelConerBL);
            this.panel1.Controls.Add(this.panelConerTL);
            this.panel1.Controls.Add(this.pictureBox);
            this.panel1.Name = "panel1";
            this.panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PSLVFitView_MouseClick);
            // 
            // lvTempWarning1
            // 
            resources.ApplyResources(this.lvTempWarning1, "lvTempWarning1");
            this.lvTempWarning1.Image = LiveViewResource.EU_LV_TEMPERATURE;
            this.lvTempWarning1.Name = "lvTempWarning1";
            this.lvTempWarning1.TabStop = false;
            // 
            // lvMovieRecSize1
            // 
            resources.ApplyResources(this.lvMovieRecSize1, "lvMovieRecSize1");
            this.lvMovieRecSize1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lvMovieRecSize1.BackgroundImage = LiveViewResource.EU_LV_MOVIE_BACK;
            this.lvMovieRecSize1.Name = "lvMovieRecSize1";
            this.lvMovieRecSize1.TabStop = false;
            // 
            // panelConerBR
            // 
            resources.ApplyResources(this.panelConerBR, "panelConerBR");
            this.panelConerBR.BackgroundImage = LiveViewResource.EU_LV_PANEL_BOTTOM_RIGHT;
            this.panelConerBR.Name = "panelConerBR";
            this.panelConerBR.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PSLVFitView_MouseClick);
            // 
            // panelConerTR
            // 
            resources.ApplyResources(this.panelConerTR, "panelConerTR");
            this.panelConerTR.BackgroundImage = LiveViewResource.EU_LV_PANEL_TOP_RIGHT;
            this.panelConerTR.Name = "panelConerTR";
            this.panelConerTR.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PSLVFitView_MouseClick);
            // 
            // panelConerBL
            // 
            resources.ApplyResources(this.panelConerBL, "panelConerBL");
            this.panelConerBL.BackgroundImage = LiveViewResource.EU_LV_PANEL_BOTTOM_LEFT;
            this.panelConerBL.Name = "panelConerBL";
            this.panelConerBL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PSLVFitView_MouseClick);
            // 
            // panelConerTL
            // 
            this.panelConerTL.BackgroundImage = LiveViewResource.EU_LV_PANEL_TOP_LEFT;
            resources.ApplyResources(this.panelConerTL, "panelConerTL");
            this.panelConerTL.Name = "panelConerTL";
            this.panelConerTL.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PSLVFitView_MouseClick);
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDoubleClick);
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            this.pictureBox.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // panelBackBottom
            // 
            resources.ApplyResources(this.panelBackBottom, "panelBackBottom");
            this.panelBackBottom.Controls.Add(this.antiAliasLabel1);
            this.panelBackBottom.Controls.Add(this.antiAliasMessage);
            this.panelBackBottom.Controls.Add(this.btnPSregist);
            this.panelBackBottom.Controls.Add(this.btnClose);
            
            this.panelBackBottom.Name = "panelBackBottom";
            this.panelBackBottom.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PSLVFitView_MouseClick);
            // 
            // antiAliasLabel1
            // 
            resources.ApplyResources(this.antiAliasLabel1, "antiAliasLabel1");
            this.antiAliasLabel1.ForeColor = System.Drawing.Color.Red;
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // antiAliasMessage
            // 
            resources.ApplyResources(this.antiAliasMessage, "antiAliasMessage");
            this.antiAliasMessage.ForeColor = System.Drawing.Color.White;
            this.antiAliasMessage.Name = "antiAliasMessage";
            this.antiAliasMessage.UseCompatibleTextRendering = true;
            // 
            // btnPSregist
            // 
            this.btnPSregist.BackColor = System.Drawing.Color.Transparent;
            this.btnPSregist.FlatAppearance.BorderSize = 0;
            this.btnPSregist.ForeColor = System.Drawing.Color.Black;
            this.btnPSregist.ImageClicked = global::BellaLin.Properties.Resources.EU_BTN_C;
            this.btnPSregist.ImageDisabled = global::BellaLin.Properties.Resources.EU_BTN_D;
            this.btnPSregist.ImageFocused = global::BellaLin.Properties.Resources.EU_BTN_FO;
            this.btnPSregist.ImageMask = null;
            this.btnPSregist.ImageMouseOver = global::BellaLin.Properties.Resources.EU_BTN_R;
            this.btnPSregist.ImageNormal = global::BellaLin.Properties.Resources.EU_BTN_N;
            resources.ApplyResources(this.btnPSregist, "btnPSregist");
            this.btnPSregist.Name = "btnPSregist";
            this.btnPSregist.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnPSregist.TransparentColor = System.Drawing.Color.Empty;
            this.btnPSregist.UseVisualStyleBackColor = true;
            this.btnPSregist.Click += new System.EventHandler(this.btnRegist_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ImageClicked = global::BellaLin.Properties.Resources.EU_BTN_C;
            this.btnClose.ImageDisabled = global::BellaLin.Properties.Resources.EU_BTN_D;
            this.btnClose.ImageFocused = global::BellaLin.Properties.Resources.EU_BTN_FO;
            this.btnClose.ImageMask = null;
            this.btnClose.ImageMouseOver = global::BellaLin.Properties.Resources.EU_BTN_R;
            this.btnClose.ImageNormal = global::BellaLin.Properties.Resources.EU_BTN_N;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnClose.TransparentColor = System.Drawing.Color.Empty;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // imageListHistoNormal
            // 
            this.imageListHistoNormal.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHistoNormal.ImageStream")));
            this.imageListHistoNormal.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHistoNormal.Images.SetKeyName(0, "EU_BTN_N.bmp");
            this.imageListHistoNormal.Images.SetKeyName(1, "EU_BTN_N.bmp");
            // 
            // imageListHistoFocused
            // 
            this.imageListHistoFocused.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHistoFocused.ImageStream")));
            this.imageListHistoFocused.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHistoFocused.Images.SetKeyName(0, "EU_BTN_C.bmp");
            this.imageListHistoFocused.Images.SetKeyName(1, "EU_BTN_C.bmp");
            // 
            // imageListHistoSelected
            // 
            this.imageListHistoSelected.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListHistoSelected.ImageStream")));
            this.imageListHistoSelected.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListHistoSelected.Images.SetKeyName(0, "EU_BTN_S.bmp");
            this.imageListHistoSelected.Images.SetKeyName(1, "EU_BTN_S.bmp");
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // contextMenuStripOverlay
            // 
            this.contextMenuStripOverlay.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemOpen,
            this.toolStripMenuItemOff});
            this.contextMenuStripOverlay.Name = "contextMenuStripOverlay";
            resources.ApplyResources(this.contextMenuStripOverlay, "contextMenuStripOverlay");
            // 
            // toolStripMenuItemOpen
            // 
            this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
            resources.ApplyResources(this.toolStripMenuItemOpen, "toolStripMenuItemOpen");
            // 
            // toolStripMenuItemOff
            // 
            this.toolStripMenuItemOff.Name = "toolStripMenuItemOff";
            resources.ApplyResources(this.toolStripMenuItemOff, "toolStripMenuItemOff");
            // 
            // panelFooterLine
            // 
            resources.ApplyResources(this.panelFooterLine, "panelFooterLine");
            this.panelFooterLine.BackgroundImage = LiveViewResource.EU_FOOTERLINE;
            this.panelFooterLine.Name = "panelFooterLine";
            this.panelFooterLine.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PSLVFitView_MouseClick);
            // 
            // panelBackRight
            // 
            resources.ApplyResources(this.panelBackRight, "panelBackRight");
            this.panelBackRight.BackgroundImage = LiveViewResource.EU_LV_BACK_RIGHT;
            this.panelBackRight.Controls.Add(this.lvCtrlPanel);
            this.panelBackRight.Controls.Add(this.pictHandleBar);
            this.panelBackRight.Controls.Add(this.panelHandle);
            this.panelBackRight.Name = "panelBackRight";
            this.panelBackRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PSLVFitView_MouseClick);
            // 
            // lvCtrlPanel
            // 
            resources.ApplyResources(this.lvCtrlPanel, "lvCtrlPanel");
            this.lvCtrlPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.lvCtrlPanel.BaseImageSize = new System.Drawing.Size(1024, 682);
            this.lvCtrlPanel.HistogramB = null;
            this.lvCtrlPanel.HistogramG = null;
            this.lvCtrlPanel.HistogramR = null;
            this.lvCtrlPanel.HistogramStatus = ((uint)(0u));
            this.lvCtrlPanel.HistogramY = null;
            this.lvCtrlPanel.HistogramDRL = new EDSDKLib.EDSDK.EdsDynamicRangeLevel() { scale = 0, min = 0, max = 0 };
            this.lvCtrlPanel.IsClickWB = false;
            this.lvCtrlPanel.Name = "lvCtrlPanel";
            this.lvCtrlPanel.NeedDrawHist = false;
            this.lvCtrlPanel.SelectedTabIndex = 0;
            // 
            // pictHandleBar
            // 
            this.pictHandleBar.BackgroundImage = LiveViewResource.EU_LV_HANDLE_BAR_R;
            resources.ApplyResources(this.pictHandleBar, "pictHandleBar");
            this.pictHandleBar.Name = "pictHandleBar";
            this.pictHandleBar.TabStop = false;
            this.pictHandleBar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PSLVFitView_MouseClick);
            // 
            // panelHandle
            // 
            this.panelHandle.BackgroundImage = LiveViewResource.EU_LV_HANDLE;
            resources.ApplyResources(this.panelHandle, "panelHandle");
            this.panelHandle.Name = "panelHandle";
            this.panelHandle.Click += new System.EventHandler(this.Handle_Click);
            // 
            // panelBackToolBar
            // 
            this.panelBackToolBar.BackgroundImage = LiveViewResource.EU_LV_BACK_TOOLBAR;
            this.panelBackToolBar.Controls.Add(this.btnHisto);
            this.panelBackToolBar.Controls.Add(this.textBox2);
            resources.ApplyResources(this.panelBackToolBar, "panelBackToolBar");
            this.panelBackToolBar.Name = "panelBackToolBar";
            this.panelBackToolBar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PSLVFitView_MouseClick);
            // 
            // btnHisto
            // 
            this.btnHisto.AutoToggle = true;
            this.btnHisto.BackColor = System.Drawing.Color.Transparent;
            this.btnHisto.Checked = false;
            this.btnHisto.FlatAppearance.BorderSize = 0;
            this.btnHisto.ForeColor = System.Drawing.Color.Transparent;
            this.btnHisto.ImageClicked = null;
            this.btnHisto.ImageDisabled = LiveViewResource.EU_LV_HISTO_D;
            this.btnHisto.ImageFocused = LiveViewResource.EU_LV_HISTO_R;
            this.btnHisto.ImageFocusedChecked = LiveViewResource.EU_LV_HISTO_SC;
            this.btnHisto.ImageFocusedUnChecked = LiveViewResource.EU_LV_HISTO_R;
            this.btnHisto.ImageMask = null;
            this.btnHisto.ImageMouseOver = LiveViewResource.EU_LV_HISTO_R;
            this.btnHisto.ImageMouseOverChecked = LiveViewResource.EU_LV_HISTO_SR;
            this.btnHisto.ImageMouseOverUnChecked = LiveViewResource.EU_LV_HISTO_R;
            this.btnHisto.ImageNormal = LiveViewResource.EU_LV_HISTO_N;
            this.btnHisto.ImageNormalChecked = LiveViewResource.EU_LV_HISTO_SF;
            this.btnHisto.ImageNormalUnChecked = LiveViewResource.EU_LV_HISTO_N;
            resources.ApplyResources(this.btnHisto, "btnHisto");
            this.btnHisto.Name = "btnHisto";
            this.btnHisto.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnHisto.TransparentColor = System.Drawing.Color.Empty;
            this.btnHisto.UseVisualStyleBackColor = true;
            this.btnHisto.Click += new System.EventHandler(this.btnHisto_Click);
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.TabStop = false;
            this.textBox2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PSLVFitView_MouseClick);
            // 
            // aspectMenuStrip
            // 
            this.aspectMenuStrip.Name = "contextAspect";
            resources.ApplyResources(this.aspectMenuStrip, "aspectMenuStrip");
            // 
            // aspectMenuStripEX
            // 
            this.aspectMenuStripEX.Name = "contextAspect";
            resources.ApplyResources(this.aspectMenuStripEX, "aspectMenuStripEX");
            // 
            // PSLVFitView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelFooterLine);
            this.Controls.Add(this.panelBackRight);
            this.Controls.Add(this.panelBackBottom);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelBackToolBar);
            this.KeyPreview = true;
            this.Name = "PSLVFitView";
            this.Activated += new System.EventHandler(this.PSLVFitView_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PSLVFitView_FormClosing);
            this.Load += new System.EventHandler(this.PSLVFitView_Load);
            this.ResizeEnd += new System.EventHandler(this.PSLVFitView_ResizeEnd);
            this.LocationChanged += new System.EventHandler(this.PSLVFitView_LocationChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PSLVFitView_KeyDown);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PSLVFitView_MouseClick);
            this.Move += new System.EventHandler(this.PSLVFitView_Move);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lvTempWarning1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panelBackBottom.ResumeLayout(false);
            this.panelBackBottom.PerformLayout();
            this.contextMenuStripOverlay.ResumeLayout(false);
            this.panelBackRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictHandleBar)).EndInit();
            this.panelBackToolBar.ResumeLayout(false);
            this.panelBackToolBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion 

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Panel panelBackBottom;
        private System.Windows.Forms.Panel panelFooterLine;
        private System.Windows.Forms.Panel panelBackToolBar;
        private System.Windows.Forms.Panel panelConerTL;
        private System.Windows.Forms.Panel panelConerBR;
        private System.Windows.Forms.Panel panelConerTR;
        private System.Windows.Forms.Panel panelConerBL;
        private System.Windows.Forms.ImageList imageListHistoNormal;
        private System.Windows.Forms.ImageList imageListHistoFocused;
        private System.Windows.Forms.ImageList imageListHistoSelected;
        private System.Windows.Forms.Panel panelBackRight;
        private System.Windows.Forms.ToolTip toolTipCapture;
        private System.Windows.Forms.ToolTip toolTipAspect;
        private System.Windows.Forms.ToolTip toolTipHisto;
        private System.Windows.Forms.ToolTip toolTipGrid;
        private BellaLin.AspectMenuStrip aspectMenuStrip;
        private System.Windows.Forms.ToolTip toolTipZoom;
        private System.Windows.Forms.ToolTip toolTipRotateL;
        private System.Windows.Forms.ToolTip toolTipRotateR;
        private BellaLin.LvMovieRecSize lvMovieRecSize1;
        private System.Windows.Forms.Panel panelHandle;
        private BitmapToggleButton btnHisto;
        private BitmapButton btnClose;
        private System.Windows.Forms.PictureBox pictHandleBar;
        private System.Windows.Forms.ToolTip toolTipRecStandby;
        private System.Windows.Forms.ToolTip toolTiplvAfFrame;
        private AntiAliasLabel antiAliasLabel1;
        private AntiAliasLabel antiAliasMessage;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripOverlay;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOff;
        private System.Windows.Forms.ToolTip toolTipOverlay;
        private BellaLin.AspectMenuStripEX aspectMenuStripEX;
        private LvTempWarning lvTempWarning1;
        private LVControlPanel lvCtrlPanel;
        private System.Windows.Forms.ToolTip toolTipLevel;
        private System.Windows.Forms.ToolTip toolTipAutoRotate;
        private BitmapButton btnPSregist;
    }
}
