namespace BellaLin
{
    partial class LiveView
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LiveView));
            this.panelBackBottom = new System.Windows.Forms.Panel();
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.antiAliasMessage = new CustomControl.AntiAliasLabel();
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
            this.lvCtrlPanel = new LVControlPanel();
            this.pictHandleBar = new System.Windows.Forms.PictureBox();
            this.panelHandle = new System.Windows.Forms.Panel();
            this.toolTipLevel = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipAutoRotate = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipViewAssist = new System.Windows.Forms.ToolTip(this.components);
            this.lvZoomPanel = new LvZoomPanel();
            this.lvFitPanel = new LvFitPanel();
            this.aspectMenuStrip = new AspectMenuStrip(this.components);
            this.aspectMenuStripEX = new AspectMenuStripEX(this.components);
            this.panelBackBottom.SuspendLayout();
            this.contextMenuStripOverlay.SuspendLayout();
            this.panelBackRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictHandleBar)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBackBottom
            // 
            resources.ApplyResources(this.panelBackBottom, "panelBackBottom");
            this.panelBackBottom.Controls.Add(this.antiAliasLabel1);
            this.panelBackBottom.Controls.Add(this.antiAliasMessage);
            this.panelBackBottom.Controls.Add(this.btnClose);
            this.panelBackBottom.Name = "panelBackBottom";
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
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ImageClicked = global::BellaLin.Properties.Resources.EU_BTN_C;
            this.btnClose.ImageDisabled = global::BellaLin.Properties.Resources.EU_BTN_D;
            this.btnClose.ImageFocused = global::BellaLin.Properties.Resources.EU_BTN_FO;
            this.btnClose.ImageMask = null;
            this.btnClose.ImageMouseOver = global::BellaLin.Properties.Resources.EU_BTN_R;
            this.btnClose.ImageNormal = global::BellaLin.Properties.Resources.EU_BTN_N;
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
            this.contextMenuStripOverlay.ImageScalingSize = new System.Drawing.Size(24, 24);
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
            // 
            // panelBackRight
            // 
            resources.ApplyResources(this.panelBackRight, "panelBackRight");
            this.panelBackRight.BackgroundImage = LiveViewResource.EU_LV_BACK_RIGHT;
            this.panelBackRight.Controls.Add(this.lvCtrlPanel);
            this.panelBackRight.Controls.Add(this.pictHandleBar);
            this.panelBackRight.Controls.Add(this.panelHandle);
            this.panelBackRight.Name = "panelBackRight";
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
            this.lvCtrlPanel.IsClickWB = false;
            this.lvCtrlPanel.Name = "lvCtrlPanel";
            this.lvCtrlPanel.NeedDrawHist = false;
            this.lvCtrlPanel.RotateValue = 0F;
            this.lvCtrlPanel.SelectedTabIndex = 0;
            this.lvCtrlPanel.ZoomValue = 1F;
            // 
            // pictHandleBar
            // 
            this.pictHandleBar.BackgroundImage = LiveViewResource.EU_LV_HANDLE_BAR_R;
            resources.ApplyResources(this.pictHandleBar, "pictHandleBar");
            this.pictHandleBar.Name = "pictHandleBar";
            this.pictHandleBar.TabStop = false;
            // 
            // panelHandle
            // 
            this.panelHandle.BackgroundImage = LiveViewResource.EU_LV_HANDLE;
            resources.ApplyResources(this.panelHandle, "panelHandle");
            this.panelHandle.Name = "panelHandle";
            this.panelHandle.Click += new System.EventHandler(this.Handle_Click);
            // 
            // lvZoomPanel
            // 
            resources.ApplyResources(this.lvZoomPanel, "lvZoomPanel");
            this.lvZoomPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.lvZoomPanel.BaseSize = new System.Drawing.Size(0, 0);
            this.lvZoomPanel.BtnAfFrameChecked = true;
            this.lvZoomPanel.FocusPoint = new System.Drawing.Point(0, 0);
            this.lvZoomPanel.ImagePoint = new System.Drawing.Point(0, 0);
            this.lvZoomPanel.LvCtrlPanel = null;
            this.lvZoomPanel.Name = "lvZoomPanel";
            this.lvZoomPanel.ZommRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.lvZoomPanel.ZoomFactor = 1;
            // 
            // lvFitPanel
            // 
            resources.ApplyResources(this.lvFitPanel, "lvFitPanel");
            this.lvFitPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.lvFitPanel.BaseSize = new System.Drawing.Size(0, 0);
            this.lvFitPanel.BtnAfFrameChecked = true;
            this.lvFitPanel.FocusPoint = new System.Drawing.Point(0, 0);
            this.lvFitPanel.LvCtrlPanel = null;
            this.lvFitPanel.MessageLabel = null;
            this.lvFitPanel.Name = "lvFitPanel";
            this.lvFitPanel.WarningLabel = null;
            this.lvFitPanel.ZommRect = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.lvFitPanel.ZoomFactor = 1;
            // 
            // aspectMenuStrip
            // 
            this.aspectMenuStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.aspectMenuStrip.Name = "contextAspect";
            resources.ApplyResources(this.aspectMenuStrip, "aspectMenuStrip");
            // 
            // aspectMenuStripEX
            // 
            this.aspectMenuStripEX.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.aspectMenuStripEX.Name = "contextAspect";
            resources.ApplyResources(this.aspectMenuStripEX, "aspectMenuStripEX");
            // 
            // LiveView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lvZoomPanel);
            this.Controls.Add(this.lvFitPanel);
            this.Controls.Add(this.panelFooterLine);
            this.Controls.Add(this.panelBackRight);
            this.Controls.Add(this.panelBackBottom);
            this.KeyPreview = true;
            this.Name = "LiveView";
            this.Activated += new System.EventHandler(this.FitView_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FitView_FormClosing);
            this.Load += new System.EventHandler(this.FitView_Load);
            this.ResizeEnd += new System.EventHandler(this.FitView_ResizeEnd);
            this.LocationChanged += new System.EventHandler(this.FitView_LocationChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LiveView_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LiveView_KeyUp);
            this.Move += new System.EventHandler(this.FitView_Move);
            this.panelBackBottom.ResumeLayout(false);
            this.panelBackBottom.PerformLayout();
            this.contextMenuStripOverlay.ResumeLayout(false);
            this.panelBackRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictHandleBar)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelBackBottom;
        private System.Windows.Forms.Panel panelFooterLine;
        private System.Windows.Forms.ImageList imageListHistoNormal;
        private System.Windows.Forms.ImageList imageListHistoFocused;
        private System.Windows.Forms.ImageList imageListHistoSelected;
        private AspectMenuStrip aspectMenuStrip;
        private System.Windows.Forms.Panel panelHandle;
        private System.Windows.Forms.Panel panelBackRight;
        private CustomControl.BitmapButton btnClose;
        private System.Windows.Forms.PictureBox pictHandleBar;
        private System.Windows.Forms.ToolTip toolTipCapture;
        private System.Windows.Forms.ToolTip toolTipAspect;
        private System.Windows.Forms.ToolTip toolTipHisto;
        private System.Windows.Forms.ToolTip toolTipGrid;
        private System.Windows.Forms.ToolTip toolTipZoom;
        private System.Windows.Forms.ToolTip toolTipRotateL;
        private System.Windows.Forms.ToolTip toolTipRotateR;
        private System.Windows.Forms.ToolTip toolTipRecStandby;
        private CustomControl.AntiAliasLabel antiAliasMessage;
        private System.Windows.Forms.ToolTip toolTiplvAfFrame;
        private CustomControl.AntiAliasLabel antiAliasLabel1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripOverlay;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOff;
        private System.Windows.Forms.ToolTip toolTipOverlay;
        private AspectMenuStripEX aspectMenuStripEX;
        private LVControlPanel lvCtrlPanel;
        private System.Windows.Forms.ToolTip toolTipLevel;
        private System.Windows.Forms.ToolTip toolTipAutoRotate;
        private System.Windows.Forms.ToolTip toolTipViewAssist;
        private LvFitPanel lvFitPanel;
        private LvZoomPanel lvZoomPanel;
    }
}
