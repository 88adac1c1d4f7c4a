/*
 * Builds the panel's child controls, timers and event wiring.
 */
namespace BellaLin
{
    partial class LvFitPanel
    {
        /// <summary>
        /// Layouts stay suspended until all children are configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvFitPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbHdrPOIcon = new System.Windows.Forms.PictureBox();
            this.SelnevelLogDisp = new System.Windows.Forms.PictureBox();
            this.lvCPGammaColorSpaceDisp1 = new BellaLin.LvCPGammaColorSpaceDisp();
            this.labelLRFocusAdjustMode = new System.Windows.Forms.Label();
            this.red_frame_bottom = new System.Windows.Forms.PictureBox();
            this.red_frame_right = new System.Windows.Forms.PictureBox();
            this.red_frame_left = new System.Windows.Forms.PictureBox();
            this.red_frame_upper = new System.Windows.Forms.PictureBox();
            this.pbTeleconIcon = new System.Windows.Forms.PictureBox();
            this.lvPreRecDisp1 = new BellaLin.LvPreRecDisp();
            this.lvTempWarningMovie1 = new BellaLin.LvTempWarningMovie();
            this.labelPopeyeGuideL = new System.Windows.Forms.Label();
            this.labelPopeyeGuideR = new System.Windows.Forms.Label();
            this.lvViewModeDisp1 = new BellaLin.LvViewModeDisp();
            this.picLensDistance = new System.Windows.Forms.PictureBox();
            this.lvShutterTypeES = new System.Windows.Forms.PictureBox();
            this.pbVAssistIcon = new System.Windows.Forms.PictureBox();
            this.guide_h_panel = new System.Windows.Forms.Panel();
            this.guide_right = new System.Windows.Forms.PictureBox();
            this.guide_left = new System.Windows.Forms.PictureBox();
            this.guide_h_label = new CustomControl.AntiAliasLabel();
            this.inPanel_h = new System.Windows.Forms.Panel();
            this.guide_w_panel = new System.Windows.Forms.Panel();
            this.guide_down = new System.Windows.Forms.PictureBox();
            this.guide_up = new System.Windows.Forms.PictureBox();
            this.guide_w_label = new CustomControl.AntiAliasLabel();
            this.inPanel_w = new System.Windows.Forms.Panel();
            this.guideCross4 = new System.Windows.Forms.UserControl();
            this.guideCross3 = new System.Windows.Forms.UserControl();
            this.guideCross2 = new System.Windows.Forms.UserControl();
            this.guideCross1 = new System.Windows.Forms.UserControl();
            this.lvGuideLine_h2 = new BellaLin.LvGuideLine();
            this.lvGuideLine_h1 = new BellaLin.LvGuideLine();
            this.lvGuideLine_v2 = new BellaLin.LvGuideLine();
            this.lvGuideLine_v1 = new BellaLin.LvGuideLine();
            this.lvCFilterKind1 = new BellaLin.LvCFilterKind();
            this.lvTempWarning1 = new BellaLin.LvTempWarning();
            this.lvRecDisp1 = new BellaLin.LvRecDisp();
            this.lvMovieRecSize1 = new BellaLin.LvMovieRecSize();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.lvTempWarningBar1 = new BellaLin.LvTempWarningBar();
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
            this.toolTipLevel = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipAutoRotate = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipViewAssist = new System.Windows.Forms.ToolTip(this.components);
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.panelBackToolBar = new System.Windows.Forms.Panel();
            this.btnTransLR = new CustomControl.BitmapToggleButton();
            this.btnTransEq = new CustomControl.BitmapToggleButton();
            this.btnLensDistance = new CustomControl.BitmapButton();
            this.btnZoomFrame = new CustomControl.BitmapToggleButton();
            this.btnHDRViewAssist = new CustomControl.BitmapButton();
            this.btnPZA = new CustomControl.BitmapButton();
            this.btnRec = new CustomControl.BitmapToggleButton();
            this.btnAfFrame = new CustomControl.BitmapToggleButton();
            this.btnViewAssist = new CustomControl.BitmapToggleButton();
            this.btnLevel = new CustomControl.BitmapToggleButton();
            this.checkAutoRotete = new CustomControl.BitmapToggleButton();
            this.btnZoomX10 = new CustomControl.BitmapToggleButton();
            this.btnZoomX5 = new CustomControl.BitmapToggleButton();
            this.btnZoomX1 = new CustomControl.BitmapToggleButton();
            this.btnAspect = new CustomControl.BitmapButton();
            this.btnRotateL = new CustomControl.BitmapButton();
            this.btnRotateR = new CustomControl.BitmapButton();
            this.toolTipZoom_5 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipZoom_10 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipZoomFrame = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipRec = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipPZA = new System.Windows.Forms.ToolTip(this.components);
            this.guideLineTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTipHdrViewAssist = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipLensInfo = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipLRTrans = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipEQTrans = new System.Windows.Forms.ToolTip(this.components);
            this.red_frame_flash_timer = new System.Windows.Forms.Timer(this.components);
            this.aspectMenuStrip = new BellaLin.AspectMenuStrip(this.components);
            this.aspectMenuStripEX = new BellaLin.AspectMenuStripEX(this.components);
            this.hdrViewAssistMenuStrip1 = new BellaLin.HdrViewAssistMenuStrip(this.components);
            this.lvLensDistansMenuStrip1 = new BellaLin.LvLensDistansMenuStrip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHdrPOIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelnevelLogDisp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.red_frame_bottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.red_frame_right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.red_frame_left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.red_frame_upper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTeleconIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvPreRecDisp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTempWarningMovie1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLensDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvShutterTypeES)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVAssistIcon)).BeginInit();
            this.guide_h_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.guide_right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guide_left)).BeginInit();
            this.guide_w_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.guide_down)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guide_up)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvCFilterKind1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTempWarning1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.contextMenuStripOverlay.SuspendLayout();
            this.panelBackToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.panel1.Controls.Add(this.labelLRFocusAdjustMode);
            this.panel1.Controls.Add(this.pbHdrPOIcon);
            this.panel1.Controls.Add(this.SelnevelLogDisp);
            this.panel1.Controls.Add(this.lvCPGammaColorSpaceDisp1);
            this.panel1.Controls.Add(this.red_frame_bottom);
            this.panel1.Controls.Add(this.red_frame_right);
            this.panel1.Controls.Add(this.red_frame_left);
            this.panel1.Controls.Add(this.red_frame_upper);
            this.panel1.Controls.Add(this.pbTeleconIcon);
            this.panel1.Controls.Add(this.lvPreRecDisp1);
            this.panel1.Controls.Add(this.lvTempWarningMovie1);
            this.panel1.Controls.Add(this.labelPopeyeGuideL);
            this.panel1.Controls.Add(this.labelPopeyeGuideR);
            this.panel1.Controls.Add(this.lvViewModeDisp1);
            this.panel1.Controls.Add(this.picLensDistance);
            this.panel1.Controls.Add(this.lvShutterTypeES);
            this.panel1.Controls.Add(this.pbVAssistIcon);
            this.panel1.Controls.Add(this.guide_h_panel);
            this.panel1.Controls.Add(this.guide_w_panel);
            this.panel1.Controls.Add(this.guideCross4);
            this.panel1.Controls.Add(this.guideCross3);
            this.panel1.Controls.Add(this.guideCross2);
            this.panel1.Controls.Add(this.guideCross1);
            this.panel1.Controls.Add(this.lvGuideLine_h2);
            this.panel1.Controls.Add(this.lvGuideLine_h1);
            this.panel1.Controls.Add(this.lvGuideLine_v2);
            this.panel1.Controls.Add(this.lvGuideLine_v1);
            this.panel1.Controls.Add(this.lvCFilterKind1);
            this.panel1.Controls.Add(this.lvTempWarning1);
            this.panel1.Controls.Add(this.lvRecDisp1);
            this.panel1.Controls.Add(this.lvMovieRecSize1);
            this.panel1.Controls.Add(this.pictureBox);
            this.panel1.Controls.Add(this.lvTempWarningBar1);
            this.panel1.Name = "panel1";
            this.panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FitView_MouseClick);
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseUp);
            // 
            // labelLRFocusAdjustMode
            // 
            resources.ApplyResources(this.labelLRFocusAdjustMode, "labelLRFocusAdjustMode");
            this.labelLRFocusAdjustMode.BackColor = System.Drawing.Color.Gold;
            this.labelLRFocusAdjustMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelLRFocusAdjustMode.Name = "labelLRFocusAdjustMode";
            // 
            // pbHdrPOIcon
            // 
            resources.ApplyResources(this.pbHdrPOIcon, "pbHdrPOIcon");
            this.pbHdrPOIcon.Image = LiveViewResource.EU_LV_HDR_PQ_DISP;
            this.pbHdrPOIcon.Name = "pbHdrPOIcon";
            this.pbHdrPOIcon.TabStop = false;
            // 
            // SelnevelLogDisp
            // 
            resources.ApplyResources(this.SelnevelLogDisp, "SelnevelLogDisp");
            this.SelnevelLogDisp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.SelnevelLogDisp.Image = LiveViewResource.EU_LV_CANONLOG;
            this.SelnevelLogDisp.Name = "SelnevelLogDisp";
            this.SelnevelLogDisp.TabStop = false;
            // 
            // lvCPGammaColorSpaceDisp1
            // 
            resources.ApplyResources(this.lvCPGammaColorSpaceDisp1, "lvCPGammaColorSpaceDisp1");
            this.lvCPGammaColorSpaceDisp1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lvCPGammaColorSpaceDisp1.Name = "lvCPGammaColorSpaceDisp1";
            this.lvCPGammaColorSpaceDisp1.TabStop = false;
            // 
            // red_frame_bottom
            // 
            resources.ApplyResources(this.red_frame_bottom, "red_frame_bottom");
            this.red_frame_bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(43)))), ((int)(((byte)(0)))));
            this.red_frame_bottom.Name = "red_frame_bottom";
            this.red_frame_bottom.TabStop = false;
            // 
            // red_frame_right
            // 
            resources.ApplyResources(this.red_frame_right, "red_frame_right");
            this.red_frame_right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(43)))), ((int)(((byte)(0)))));
            this.red_frame_right.Name = "red_frame_right";
            this.red_frame_right.TabStop = false;
            // 
            // red_frame_left
            // 
            resources.ApplyResources(this.red_frame_left, "red_frame_left");
            this.red_frame_left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(43)))), ((int)(((byte)(0)))));
            this.red_frame_left.Name = "red_frame_left";
            this.red_frame_left.TabStop = false;
            // 
            // red_frame_upper
            // 
            resources.ApplyResources(this.red_frame_upper, "red_frame_upper");
            this.red_frame_upper.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(43)))), ((int)(((byte)(0)))));
            this.red_frame_upper.Name = "red_frame_upper";
            this.red_frame_upper.TabStop = false;
            // 
            // pbTeleconIcon
            // 
            resources.ApplyResources(this.pbTeleconIcon, "pbTeleconIcon");
            this.pbTeleconIcon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.pbTeleconIcon.Image = LiveViewResource.EU_LV_TELECON_2_0X;
            this.pbTeleconIcon.Name = "pbTeleconIcon";
            this.pbTeleconIcon.TabStop = false;
            // 
            // lvPreRecDisp1
            // 
            this.lvPreRecDisp1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lvPreRecDisp1, "lvPreRecDisp1");
            this.lvPreRecDisp1.Name = "lvPreRecDisp1";
            this.lvPreRecDisp1.TabStop = false;
            // 
            // lvTempWarningMovie1
            // 
            resources.ApplyResources(this.lvTempWarningMovie1, "lvTempWarningMovie1");
            this.lvTempWarningMovie1.Image = LiveViewResource.EU_LV_TEMP_WARN_MOVIE_W;
            this.lvTempWarningMovie1.Name = "lvTempWarningMovie1";
            this.lvTempWarningMovie1.TabStop = false;
            // 
            // labelPopeyeGuideL
            // 
            resources.ApplyResources(this.labelPopeyeGuideL, "labelPopeyeGuideL");
            this.labelPopeyeGuideL.Name = "labelPopeyeGuideL";
            // 
            // labelPopeyeGuideR
            // 
            resources.ApplyResources(this.labelPopeyeGuideR, "labelPopeyeGuideR");
            this.labelPopeyeGuideR.Name = "labelPopeyeGuideR";
            // 
            // lvViewModeDisp1
            // 
            resources.ApplyResources(this.lvViewModeDisp1, "lvViewModeDisp1");
            this.lvViewModeDisp1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lvViewModeDisp1.Name = "lvViewModeDisp1";
            this.lvViewModeDisp1.TabStop = false;
            // 
            // picLensDistance
            // 
            resources.ApplyResources(this.picLensDistance, "picLensDistance");
            this.picLensDistance.BackColor = System.Drawing.Color.YellowGreen;
            this.picLensDistance.Name = "picLensDistance";
            this.picLensDistance.TabStop = false;
            // 
            // lvShutterTypeES
            // 
            resources.ApplyResources(this.lvShutterTypeES, "lvShutterTypeES");
            this.lvShutterTypeES.Image = LiveViewResource.EU_LV_SHUTTER_TYPE_ELECTRONIC;
            this.lvShutterTypeES.Name = "lvShutterTypeES";
            this.lvShutterTypeES.TabStop = false;
            // 
            // pbVAssistIcon
            // 
            resources.ApplyResources(this.pbVAssistIcon, "pbVAssistIcon");
            this.pbVAssistIcon.Image = LiveViewResource.EU_LV_VA1_DISP;
            this.pbVAssistIcon.Name = "pbVAssistIcon";
            this.pbVAssistIcon.TabStop = false;
            // 
            // guide_h_panel
            // 
            this.guide_h_panel.BackColor = System.Drawing.Color.White;
            this.guide_h_panel.Controls.Add(this.guide_right);
            this.guide_h_panel.Controls.Add(this.guide_left);
            this.guide_h_panel.Controls.Add(this.guide_h_label);
            this.guide_h_panel.Controls.Add(this.inPanel_h);
            resources.ApplyResources(this.guide_h_panel, "guide_h_panel");
            this.guide_h_panel.Name = "guide_h_panel";
            // 
            // guide_right
            // 
            this.guide_right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.guide_right, "guide_right");
            this.guide_right.Image = LiveViewResource.LV_GUIDE_RIGHT;
            this.guide_right.Name = "guide_right";
            this.guide_right.TabStop = false;
            // 
            // guide_left
            // 
            this.guide_left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.guide_left, "guide_left");
            this.guide_left.Image = LiveViewResource.LV_GUIDE_LEFT;
            this.guide_left.Name = "guide_left";
            this.guide_left.TabStop = false;
            // 
            // guide_h_label
            // 
            this.guide_h_label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.guide_h_label, "guide_h_label");
            this.guide_h_label.ForeColor = System.Drawing.Color.White;
            this.guide_h_label.Name = "guide_h_label";
            this.guide_h_label.UseCompatibleTextRendering = true;
            // 
            // inPanel_h
            // 
            resources.ApplyResources(this.inPanel_h, "inPanel_h");
            this.inPanel_h.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.inPanel_h.Name = "inPanel_h";
            // 
            // guide_w_panel
            // 
            this.guide_w_panel.BackColor = System.Drawing.Color.White;
            this.guide_w_panel.Controls.Add(this.guide_down);
            this.guide_w_panel.Controls.Add(this.guide_up);
            this.guide_w_panel.Controls.Add(this.guide_w_label);
            this.guide_w_panel.Controls.Add(this.inPanel_w);
            resources.ApplyResources(this.guide_w_panel, "guide_w_panel");
            this.guide_w_panel.Name = "guide_w_panel";
            // 
            // guide_down
            // 
            this.guide_down.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.guide_down, "guide_down");
            this.guide_down.Image = LiveViewResource.LV_GUIDE_DOWN;
            this.guide_down.Name = "guide_down";
            this.guide_down.TabStop = false;
            // 
            // guide_up
            // 
            this.guide_up.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.guide_up, "guide_up");
            this.guide_up.Image = LiveViewResource.LV_GUIDE_UP;
            this.guide_up.Name = "guide_up";
            this.guide_up.TabStop = false;
            // 
            // guide_w_label
            // 
            this.guide_w_label.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.guide_w_label, "guide_w_label");
            this.guide_w_label.ForeColor = System.Drawing.Color.White;
            this.guide_w_label.Name = "guide_w_label";
            this.guide_w_label.UseCompatibleTextRendering = true;
            // 
            // inPanel_w
            // 
            this.inPanel_w.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            resources.ApplyResources(this.inPanel_w, "inPanel_w");
            this.inPanel_w.Name = "inPanel_w";
            // 
            // guideCross4
            // 
            this.guideCross4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.guideCross4, "guideCross4");
            this.guideCross4.Name = "guideCross4";
            // 
            // guideCross3
            // 
            this.guideCross3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.guideCross3, "guideCross3");
            this.guideCross3.Name = "guideCross3";
            // 
            // guideCross2
            // 
            this.guideCross2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.guideCross2, "guideCross2");
            this.guideCross2.Name = "guideCross2";
            // 
            // guideCross1
            // 
            this.guideCross1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.guideCross1, "guideCross1");
            this.guideCross1.Name = "guideCross1";
            // 
            // lvGuideLine_h2
            // 
            this.lvGuideLine_h2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            resources.ApplyResources(this.lvGuideLine_h2, "lvGuideLine_h2");
            this.lvGuideLine_h2.ForeColor = System.Drawing.Color.Transparent;
            this.lvGuideLine_h2.Name = "lvGuideLine_h2";
            this.lvGuideLine_h2.Orientation = BellaLin.LvGuideLine.ORIENTATION.HORIZONTAL;
            // 
            // lvGuideLine_h1
            // 
            this.lvGuideLine_h1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            resources.ApplyResources(this.lvGuideLine_h1, "lvGuideLine_h1");
            this.lvGuideLine_h1.ForeColor = System.Drawing.Color.Transparent;
            this.lvGuideLine_h1.Name = "lvGuideLine_h1";
            this.lvGuideLine_h1.Orientation = BellaLin.LvGuideLine.ORIENTATION.HORIZONTAL;
            // 
            // lvGuideLine_v2
            // 
            this.lvGuideLine_v2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            resources.ApplyResources(this.lvGuideLine_v2, "lvGuideLine_v2");
            this.lvGuideLine_v2.ForeColor = System.Drawing.Color.Transparent;
            this.lvGuideLine_v2.Name = "lvGuideLine_v2";
            this.lvGuideLine_v2.Orientation = BellaLin.LvGuideLine.ORIENTATION.VERTICAL;
            // 
            // lvGuideLine_v1
            // 
            this.lvGuideLine_v1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            resources.ApplyResources(this.lvGuideLine_v1, "lvGuideLine_v1");
            this.lvGuideLine_v1.ForeColor = System.Drawing.Color.Transparent;
            this.lvGuideLine_v1.Name = "lvGuideLine_v1";
            this.lvGuideLine_v1.Orientation = BellaLin.LvGuideLine.ORIENTATION.VERTICAL;
            // 
            // lvCFilterKind1
            // 
            resources.ApplyResources(this.lvCFilterKind1, "lvCFilterKind1");
            this.lvCFilterKind1.BackColor = System.Drawing.Color.Transparent;
            this.lvCFilterKind1.Name = "lvCFilterKind1";
            this.lvCFilterKind1.TabStop = false;
            // 
            // lvTempWarning1
            // 
            resources.ApplyResources(this.lvTempWarning1, "lvTempWarning1");
            this.lvTempWarning1.Name = "lvTempWarning1";
            this.lvTempWarning1.TabStop = false;
            // 
            // lvRecDisp1
            // 
            this.lvRecDisp1.Image = LiveViewResource.EU_LV_MOVIE_REC_N;
            resources.ApplyResources(this.lvRecDisp1, "lvRecDisp1");
            this.lvRecDisp1.Name = "lvRecDisp1";
            this.lvRecDisp1.UseCompatibleTextRendering = true;
            // 
            // lvMovieRecSize1
            // 
            resources.ApplyResources(this.lvMovieRecSize1, "lvMovieRecSize1");
            this.lvMovieRecSize1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lvMovieRecSize1.BackgroundImage = LiveViewResource.EU_LV_MOVIE_BACK;
            this.lvMovieRecSize1.Name = "lvMovieRecSize1";
            this.lvMovieRecSize1.TabStop = false;
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.BackColor = System.Drawing.Color.Transparent;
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
            // lvTempWarningBar1
            // 
            resources.ApplyResources(this.lvTempWarningBar1, "lvTempWarningBar1");
            this.lvTempWarningBar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.lvTempWarningBar1.ForeColor = System.Drawing.Color.Black;
            this.lvTempWarningBar1.Name = "lvTempWarningBar1";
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
            this.contextMenuStripOverlay.ImageScalingSize = new System.Drawing.Size(20, 20);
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
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.TabStop = false;
            this.textBox2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FitView_MouseClick);
            // 
            // panelBackToolBar
            // 
            resources.ApplyResources(this.panelBackToolBar, "panelBackToolBar");
            this.panelBackToolBar.Controls.Add(this.btnTransLR);
            this.panelBackToolBar.Controls.Add(this.btnTransEq);
            this.panelBackToolBar.Controls.Add(this.btnLensDistance);
            this.panelBackToolBar.Controls.Add(this.btnZoomFrame);
            this.panelBackToolBar.Controls.Add(this.btnHDRViewAssist);
            this.panelBackToolBar.Controls.Add(this.btnPZA);
            this.panelBackToolBar.Controls.Add(this.btnRec);
            this.panelBackToolBar.Controls.Add(this.btnAfFrame);
            this.panelBackToolBar.Controls.Add(this.btnViewAssist);
            this.panelBackToolBar.Controls.Add(this.btnLevel);
            this.panelBackToolBar.Controls.Add(this.checkAutoRotete);
            this.panelBackToolBar.Controls.Add(this.btnZoomX10);
            this.panelBackToolBar.Controls.Add(this.btnZoomX5);
            this.panelBackToolBar.Controls.Add(this.btnZoomX1);
            this.panelBackToolBar.Controls.Add(this.btnAspect);
            this.panelBackToolBar.Controls.Add(this.btnRotateL);
            this.panelBackToolBar.Controls.Add(this.btnRotateR);
            this.panelBackToolBar.Controls.Add(this.textBox2);
            this.panelBackToolBar.Name = "panelBackToolBar";
            this.panelBackToolBar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FitView_MouseClick);
            // 
            // btnTransLR
            // 
            resources.ApplyResources(this.btnTransLR, "btnTransLR");
            this.btnTransLR.AutoToggle = true;
            this.btnTransLR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.btnTransLR.Checked = false;
            this.btnTransLR.FlatAppearance.BorderSize = 0;
            this.btnTransLR.ForeColor = System.Drawing.Color.Transparent;
            this.btnTransLR.ImageClicked = null;
            this.btnTransLR.ImageDisabled = LiveViewResource.EU_LV_TRANSLR_D;
            this.btnTransLR.ImageFocused = LiveViewResource.EU_LV_TRANSLR_FO;
            this.btnTransLR.ImageFocusedChecked = LiveViewResource.EU_LV_TRANSLR_SC;
            this.btnTransLR.ImageFocusedUnChecked = LiveViewResource.EU_LV_TRANSLR_FO;
            this.btnTransLR.ImageMask = null;
            this.btnTransLR.ImageMouseOver = LiveViewResource.EU_LV_TRANSLR_R;
            this.btnTransLR.ImageMouseOverChecked = LiveViewResource.EU_LV_TRANSLR_SC;
            this.btnTransLR.ImageMouseOverUnChecked = LiveViewResource.EU_LV_TRANSLR_R;
            this.btnTransLR.ImageNormal = LiveViewResource.EU_LV_TRANSLR_N;
            this.btnTransLR.ImageNormalChecked = LiveViewResource.EU_LV_TRANSLR_F;
            this.btnTransLR.ImageNormalUnChecked = LiveViewResource.EU_LV_TRANSLR_N;
            this.btnTransLR.Name = "btnTransLR";
            this.btnTransLR.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnTransLR.TransparentColor = System.Drawing.Color.Empty;
            this.btnTransLR.UseVisualStyleBackColor = false;
            this.btnTransLR.Click += new System.EventHandler(this.btnTransLR_Click);
            // 
            // btnTransEq
            // 
            resources.ApplyResources(this.btnTransEq, "btnTransEq");
            this.btnTransEq.AutoToggle = true;
            this.btnTransEq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.btnTransEq.Checked = false;
            this.btnTransEq.FlatAppearance.BorderSize = 0;
            this.btnTransEq.ForeColor = System.Drawing.Color.Transparent;
            this.btnTransEq.ImageClicked = null;
            this.btnTransEq.ImageDisabled = LiveViewResource.EU_LV_TRANSEQ_D;
            this.btnTransEq.ImageFocused = LiveViewResource.EU_LV_TRANSEQ_FO;
            this.btnTransEq.ImageFocusedChecked = LiveViewResource.EU_LV_TRANSEQ_SC;
            this.btnTransEq.ImageFocusedUnChecked = LiveViewResource.EU_LV_TRANSEQ_FO;
            this.btnTransEq.ImageMask = null;
            this.btnTransEq.ImageMouseOver = LiveViewResource.EU_LV_TRANSEQ_R;
            this.btnTransEq.ImageMouseOverChecked = LiveViewResource.EU_LV_TRANSEQ_SC;
            this.btnTransEq.ImageMouseOverUnChecked = LiveViewResource.EU_LV_TRANSEQ_R;
            this.btnTransEq.ImageNormal = LiveViewResource.EU_LV_TRANSEQ_N;
            this.btnTransEq.ImageNormalChecked = LiveViewResource.EU_LV_TRANSEQ_F;
            this.btnTransEq.ImageNormalUnChecked = LiveViewResource.EU_LV_TRANSEQ_N;
            this.btnTransEq.Name = "btnTransEq";
            this.btnTransEq.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnTransEq.TransparentColor = System.Drawing.Color.Empty;
            this.btnTransEq.UseVisualStyleBackColor = false;
            this.btnTransEq.Click += new System.EventHandler(this.btnTransEq_Click);
            // 
            // btnLensDistance
            // 
            resources.ApplyResources(this.btnLensDistance, "btnLensDistance");
            this.btnLensDistance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.btnLensDistance.FlatAppearance.BorderSize = 0;
            this.btnLensDistance.ForeColor = System.Drawing.Color.Transparent;
            this.btnLensDistance.ImageClicked = LiveViewResource.EU_LV_LENS_DIST_C;
            this.btnLensDistance.ImageDisabled = LiveViewResource.EU_LV_LENS_DIST_D;
            this.btnLensDistance.ImageFocused = LiveViewResource.EU_LV_LENS_DIST_FO;
            this.btnLensDistance.ImageMask = null;
            this.btnLensDistance.ImageMouseOver = LiveViewResource.EU_LV_LENS_DIST_R;
            this.btnLensDistance.ImageNormal = LiveViewResource.EU_LV_LENS_DIST_N;
            this.btnLensDistance.Name = "btnLensDistance";
            this.btnLensDistance.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnLensDistance.TransparentColor = System.Drawing.Color.Empty;
            this.btnLensDistance.UseVisualStyleBackColor = false;
            this.btnLensDistance.Click += new System.EventHandler(this.btnLensDistance_Click);
            // 
            // btnZoomFrame
            // 
            resources.ApplyResources(this.btnZoomFrame, "btnZoomFrame");
            this.btnZoomFrame.AutoToggle = true;
            this.btnZoomFrame.BackColor = System.Drawing.Color.Black;
            this.btnZoomFrame.Checked = true;
            this.btnZoomFrame.FlatAppearance.BorderSize = 0;
            this.btnZoomFrame.ForeColor = System.Drawing.Color.Transparent;
            this.btnZoomFrame.ImageClicked = null;
            this.btnZoomFrame.ImageDisabled = LiveViewResource.EU_LV_ZOOM_LINE_DISP_D;
            this.btnZoomFrame.ImageFocused = LiveViewResource.EU_LV_ZOOM_LINE_DISP_SC;
            this.btnZoomFrame.ImageFocusedChecked = LiveViewResource.EU_LV_ZOOM_LINE_DISP_SC;
            this.btnZoomFrame.ImageFocusedUnChecked = LiveViewResource.EU_LV_ZOOM_LINE_DISP_FO;
            this.btnZoomFrame.ImageMask = null;
            this.btnZoomFrame.ImageMouseOver = LiveViewResource.EU_LV_ZOOM_LINE_DISP_SC;
            this.btnZoomFrame.ImageMouseOverChecked = LiveViewResource.EU_LV_ZOOM_LINE_DISP_SC;
            this.btnZoomFrame.ImageMouseOverUnChecked = LiveViewResource.EU_LV_ZOOM_LINE_DISP_R;
            this.btnZoomFrame.ImageNormal = LiveViewResource.EU_LV_ZOOM_LINE_DISP_F;
            this.btnZoomFrame.ImageNormalChecked = LiveViewResource.EU_LV_ZOOM_LINE_DISP_F;
            this.btnZoomFrame.ImageNormalUnChecked = LiveViewResource.EU_LV_ZOOM_LINE_DISP_N;
            this.btnZoomFrame.Name = "btnZoomFrame";
            this.btnZoomFrame.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnZoomFrame.TransparentColor = System.Drawing.Color.Empty;
            this.btnZoomFrame.UseVisualStyleBackColor = true;
            // 
            // btnHDRViewAssist
            // 
            resources.ApplyResources(this.btnHDRViewAssist, "btnHDRViewAssist");
            this.btnHDRViewAssist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.btnHDRViewAssist.FlatAppearance.BorderSize = 0;
            this.btnHDRViewAssist.ForeColor = System.Drawing.Color.Transparent;
            this.btnHDRViewAssist.ImageClicked = LiveViewResource.EU_LV_HDR_VASSIST_1_C;
            this.btnHDRViewAssist.ImageDisabled = LiveViewResource.EU_LV_HDR_VASSIST_1_D;
            this.btnHDRViewAssist.ImageFocused = LiveViewResource.EU_LV_HDR_VASSIST_1_FO;
            this.btnHDRViewAssist.ImageMask = null;
            this.btnHDRViewAssist.ImageMouseOver = LiveViewResource.EU_LV_HDR_VASSIST_1_R;
            this.btnHDRViewAssist.ImageNormal = LiveViewResource.EU_LV_HDR_VASSIST_1_N;
            this.btnHDRViewAssist.Name = "btnHDRViewAssist";
            this.btnHDRViewAssist.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnHDRViewAssist.TransparentColor = System.Drawing.Color.Empty;
            this.btnHDRViewAssist.UseVisualStyleBackColor = false;
            this.btnHDRViewAssist.Click += new System.EventHandler(this.btnHdrVAssist_Click);
            // 
            // btnPZA
            // 
            resources.ApplyResources(this.btnPZA, "btnPZA");
            this.btnPZA.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.btnPZA.FlatAppearance.BorderSize = 0;
            this.btnPZA.ForeColor = System.Drawing.Color.Transparent;
            this.btnPZA.ImageClicked = LiveViewResource.EU_LV_PZA_C;
            this.btnPZA.ImageDisabled = LiveViewResource.EU_LV_PZA_D;
            this.btnPZA.ImageFocused = LiveViewResource.EU_LV_PZA_FO;
            this.btnPZA.ImageMask = null;
            this.btnPZA.ImageMouseOver = LiveViewResource.EU_LV_PZA_R;
            this.btnPZA.ImageNormal = LiveViewResource.EU_LV_PZA_N;
            this.btnPZA.Name = "btnPZA";
            this.btnPZA.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnPZA.TransparentColor = System.Drawing.Color.Empty;
            this.btnPZA.UseVisualStyleBackColor = false;
            this.btnPZA.Click += new System.EventHandler(this.btnPZA_Click);
            // 
            // btnRec
            // 
            resources.ApplyResources(this.btnRec, "btnRec");
            this.btnRec.AutoToggle = true;
            this.btnRec.BackColor = System.Drawing.Color.Transparent;
            this.btnRec.Checked = false;
            this.btnRec.FlatAppearance.BorderSize = 0;
            this.btnRec.ForeColor = System.Drawing.Color.Transparent;
            this.btnRec.ImageClicked = null;
            this.btnRec.ImageDisabled = LiveViewResource.EU_LV_REC_D;
            this.btnRec.ImageFocused = LiveViewResource.EU_LV_REC_FO;
            this.btnRec.ImageFocusedChecked = LiveViewResource.EU_LV_REC_R;
            this.btnRec.ImageFocusedUnChecked = LiveViewResource.EU_LV_REC_FO;
            this.btnRec.ImageMask = null;
            this.btnRec.ImageMouseOver = LiveViewResource.EU_LV_REC_R;
            this.btnRec.ImageMouseOverChecked = LiveViewResource.EU_LV_REC_R;
            this.btnRec.ImageMouseOverUnChecked = LiveViewResource.EU_LV_REC_R;
            this.btnRec.ImageNormal = LiveViewResource.EU_LV_REC_N;
            this.btnRec.ImageNormalChecked = LiveViewResource.EU_LV_REC_N;
            this.btnRec.ImageNormalUnChecked = LiveViewResource.EU_LV_REC_N;
            this.btnRec.Name = "btnRec";
            this.btnRec.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnRec.TransparentColor = System.Drawing.Color.Empty;
            this.btnRec.UseVisualStyleBackColor = true;
            this.btnRec.Click += new System.EventHandler(this.btnRec_Click);
            // 
            // btnAfFrame
            // 
            resources.ApplyResources(this.btnAfFrame, "btnAfFrame");
            this.btnAfFrame.AutoToggle = true;
            this.btnAfFrame.BackColor = System.Drawing.Color.Transparent;
            this.btnAfFrame.Checked = true;
            this.btnAfFrame.FlatAppearance.BorderSize = 0;
            this.btnAfFrame.ForeColor = System.Drawing.Color.Transparent;
            this.btnAfFrame.ImageClicked = null;
            this.btnAfFrame.ImageDisabled = LiveViewResource.EU_LV_AFFRAME_D;
            this.btnAfFrame.ImageFocused = LiveViewResource.EU_LV_AFFRAME_SC;
            this.btnAfFrame.ImageFocusedChecked = LiveViewResource.EU_LV_AFFRAME_SC;
            this.btnAfFrame.ImageFocusedUnChecked = LiveViewResource.EU_LV_AFFRAME_FO;
            this.btnAfFrame.ImageMask = null;
            this.btnAfFrame.ImageMouseOver = LiveViewResource.EU_LV_AFFRAME_SC;
            this.btnAfFrame.ImageMouseOverChecked = LiveViewResource.EU_LV_AFFRAME_SC;
            this.btnAfFrame.ImageMouseOverUnChecked = LiveViewResource.EU_LV_AFFRAME_R;
            this.btnAfFrame.ImageNormal = LiveViewResource.EU_LV_AFFRAME_F;
            this.btnAfFrame.ImageNormalChecked = LiveViewResource.EU_LV_AFFRAME_F;
            this.btnAfFrame.ImageNormalUnChecked = LiveViewResource.EU_LV_AFFRAME_N;
            this.btnAfFrame.Name = "btnAfFrame";
            this.btnAfFrame.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnAfFrame.TransparentColor = System.Drawing.Color.Empty;
            this.btnAfFrame.UseVisualStyleBackColor = true;
            this.btnAfFrame.Click += new System.EventHandler(this.btnAfFrame_Click);
            // 
            // btnViewAssist
            // 
            resources.ApplyResources(this.btnViewAssist, "btnViewAssist");
            this.btnViewAssist.AutoToggle = true;
            this.btnViewAssist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.btnViewAssist.Checked = false;
            this.btnViewAssist.FlatAppearance.BorderSize = 0;
            this.btnViewAssist.ForeColor = System.Drawing.Color.Transparent;
            this.btnViewAssist.ImageClicked = null;
            this.btnViewAssist.ImageDisabled = LiveViewResource.EU_LV_VASSIST_D;
            this.btnViewAssist.ImageFocused = LiveViewResource.EU_LV_VASSIST_FO;
            this.btnViewAssist.ImageFocusedChecked = LiveViewResource.EU_LV_VASSIST_C;
            this.btnViewAssist.ImageFocusedUnChecked = LiveViewResource.EU_LV_VASSIST_FO;
            this.btnViewAssist.ImageMask = null;
            this.btnViewAssist.ImageMouseOver = LiveViewResource.EU_LV_VASSIST_R;
            this.btnViewAssist.ImageMouseOverChecked = LiveViewResource.EU_LV_VASSIST_SR;
            this.btnViewAssist.ImageMouseOverUnChecked = LiveViewResource.EU_LV_VASSIST_R;
            this.btnViewAssist.ImageNormal = LiveViewResource.EU_LV_VASSIST_N;
            this.btnViewAssist.ImageNormalChecked = LiveViewResource.EU_LV_VASSIST_SC;
            this.btnViewAssist.ImageNormalUnChecked = LiveViewResource.EU_LV_VASSIST_N;
            this.btnViewAssist.Name = "btnViewAssist";
            this.btnViewAssist.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnViewAssist.TransparentColor = System.Drawing.Color.Empty;
            this.btnViewAssist.UseVisualStyleBackColor = false;
            this.btnViewAssist.Click += new System.EventHandler(this.ViewAssistButton_Click);
            // 
            // btnLevel
            // 
            resources.ApplyResources(this.btnLevel, "btnLevel");
            this.btnLevel.AutoToggle = true;
            this.btnLevel.BackColor = System.Drawing.Color.Transparent;
            this.btnLevel.Checked = false;
            this.btnLevel.FlatAppearance.BorderSize = 0;
            this.btnLevel.ForeColor = System.Drawing.Color.Transparent;
            this.btnLevel.ImageClicked = null;
            this.btnLevel.ImageDisabled = LiveViewResource.EU_LV_LEVEL_D;
            this.btnLevel.ImageFocused = LiveViewResource.EU_LV_LEVEL_FO;
            this.btnLevel.ImageFocusedChecked = LiveViewResource.EU_LV_LEVEL_C;
            this.btnLevel.ImageFocusedUnChecked = LiveViewResource.EU_LV_LEVEL_FO;
            this.btnLevel.ImageMask = null;
            this.btnLevel.ImageMouseOver = LiveViewResource.EU_LV_LEVEL_R;
            this.btnLevel.ImageMouseOverChecked = LiveViewResource.EU_LV_LEVEL_SR;
            this.btnLevel.ImageMouseOverUnChecked = LiveViewResource.EU_LV_LEVEL_R;
            this.btnLevel.ImageNormal = LiveViewResource.EU_LV_LEVEL_N;
            this.btnLevel.ImageNormalChecked = LiveViewResource.EU_LV_LEVEL_SC;
            this.btnLevel.ImageNormalUnChecked = LiveViewResource.EU_LV_LEVEL_N;
            this.btnLevel.Name = "btnLevel";
            this.btnLevel.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnLevel.TransparentColor = System.Drawing.Color.Empty;
            this.btnLevel.UseVisualStyleBackColor = false;
            this.btnLevel.Click += new System.EventHandler(this.LevelButton_Click);
            // 
            // checkAutoRotete
            // 
            resources.ApplyResources(this.checkAutoRotete, "checkAutoRotete");
            this.checkAutoRotete.AutoToggle = true;
            this.checkAutoRotete.BackColor = System.Drawing.Color.Transparent;
            this.checkAutoRotete.Checked = false;
            this.checkAutoRotete.FlatAppearance.BorderSize = 0;
            this.checkAutoRotete.ForeColor = System.Drawing.Color.Transparent;
            this.checkAutoRotete.ImageClicked = null;
            this.checkAutoRotete.ImageDisabled = LiveViewResource.TS_AUTO_ROTATE_D;
            this.checkAutoRotete.ImageFocused = LiveViewResource.TS_AUTO_ROTATE_FO;
            this.checkAutoRotete.ImageFocusedChecked = LiveViewResource.TS_AUTO_ROTATE_SC;
            this.checkAutoRotete.ImageFocusedUnChecked = LiveViewResource.TS_AUTO_ROTATE_FO;
            this.checkAutoRotete.ImageMask = null;
            this.checkAutoRotete.ImageMouseOver = LiveViewResource.TS_AUTO_ROTATE_R;
            this.checkAutoRotete.ImageMouseOverChecked = LiveViewResource.TS_AUTO_ROTATE_SR;
            this.checkAutoRotete.ImageMouseOverUnChecked = LiveViewResource.TS_AUTO_ROTATE_R;
            this.checkAutoRotete.ImageNormal = LiveViewResource.TS_AUTO_ROTATE_N;
            this.checkAutoRotete.ImageNormalChecked = LiveViewResource.TS_AUTO_ROTATE_C;
            this.checkAutoRotete.ImageNormalUnChecked = LiveViewResource.TS_AUTO_ROTATE_N;
            this.checkAutoRotete.Name = "checkAutoRotete";
            this.checkAutoRotete.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.checkAutoRotete.TransparentColor = System.Drawing.Color.Empty;
            this.checkAutoRotete.UseVisualStyleBackColor = true;
            this.checkAutoRotete.Click += new System.EventHandler(this.checkAutoRotete_CheckedChanged);
            // 
            // btnZoomX10
            // 
            resources.ApplyResources(this.btnZoomX10, "btnZoomX10");
            this.btnZoomX10.AutoToggle = false;
            this.btnZoomX10.BackColor = System.Drawing.Color.Transparent;
            this.btnZoomX10.Checked = false;
            this.btnZoomX10.FlatAppearance.BorderSize = 0;
            this.btnZoomX10.ForeColor = System.Drawing.Color.Transparent;
            this.btnZoomX10.ImageClicked = null;
            this.btnZoomX10.ImageDisabled = LiveViewResource.EU_LV_ZOOM10_D;
            this.btnZoomX10.ImageFocused = LiveViewResource.EU_LV_ZOOM10_FO;
            this.btnZoomX10.ImageFocusedChecked = LiveViewResource.EU_LV_ZOOM10_C;
            this.btnZoomX10.ImageFocusedUnChecked = LiveViewResource.EU_LV_ZOOM10_FO;
            this.btnZoomX10.ImageMask = null;
            this.btnZoomX10.ImageMouseOver = LiveViewResource.EU_LV_ZOOM10_R;
            this.btnZoomX10.ImageMouseOverChecked = LiveViewResource.EU_LV_ZOOM10_SR;
            this.btnZoomX10.ImageMouseOverUnChecked = LiveViewResource.EU_LV_ZOOM10_R;
            this.btnZoomX10.ImageNormal = LiveViewResource.EU_LV_ZOOM10_N;
            this.btnZoomX10.ImageNormalChecked = LiveViewResource.EU_LV_ZOOM10_SF;
            this.btnZoomX10.ImageNormalUnChecked = LiveViewResource.EU_LV_ZOOM10_N;
            this.btnZoomX10.Name = "btnZoomX10";
            this.btnZoomX10.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnZoomX10.TransparentColor = System.Drawing.Color.Empty;
            this.btnZoomX10.UseVisualStyleBackColor = true;
            this.btnZoomX10.Click += new System.EventHandler(this.btnZoom_x10_Click);
            // 
            // btnZoomX5
            // 
            resources.ApplyResources(this.btnZoomX5, "btnZoomX5");
            this.btnZoomX5.AutoToggle = false;
            this.btnZoomX5.BackColor = System.Drawing.Color.Transparent;
            this.btnZoomX5.Checked = false;
            this.btnZoomX5.FlatAppearance.BorderSize = 0;
            this.btnZoomX5.ForeColor = System.Drawing.Color.Transparent;
            this.btnZoomX5.ImageClicked = null;
            this.btnZoomX5.ImageDisabled = LiveViewResource.EU_LV_ZOOM5_D;
            this.btnZoomX5.ImageFocused = LiveViewResource.EU_LV_ZOOM5_FO;
            this.btnZoomX5.ImageFocusedChecked = LiveViewResource.EU_LV_ZOOM5_C;
            this.btnZoomX5.ImageFocusedUnChecked = LiveViewResource.EU_LV_ZOOM5_FO;
            this.btnZoomX5.ImageMask = null;
            this.btnZoomX5.ImageMouseOver = LiveViewResource.EU_LV_ZOOM5_R;
            this.btnZoomX5.ImageMouseOverChecked = LiveViewResource.EU_LV_ZOOM5_SR;
            this.btnZoomX5.ImageMouseOverUnChecked = LiveViewResource.EU_LV_ZOOM5_R;
            this.btnZoomX5.ImageNormal = LiveViewResource.EU_LV_ZOOM5_N;
            this.btnZoomX5.ImageNormalChecked = LiveViewResource.EU_LV_ZOOM5_SF;
            this.btnZoomX5.ImageNormalUnChecked = LiveViewResource.EU_LV_ZOOM5_N;
            this.btnZoomX5.Name = "btnZoomX5";
            this.btnZoomX5.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnZoomX5.TransparentColor = System.Drawing.Color.Empty;
            this.btnZoomX5.UseVisualStyleBackColor = true;
            this.btnZoomX5.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // btnZoomX1
            // 
            resources.ApplyResources(this.btnZoomX1, "btnZoomX1");
            this.btnZoomX1.AutoToggle = false;
            this.btnZoomX1.BackColor = System.Drawing.Color.Transparent;
            this.btnZoomX1.Checked = false;
            this.btnZoomX1.FlatAppearance.BorderSize = 0;
            this.btnZoomX1.ForeColor = System.Drawing.Color.Transparent;
            this.btnZoomX1.ImageClicked = null;
            this.btnZoomX1.ImageDisabled = LiveViewResource.EU_LV_ZOOM1_D;
            this.btnZoomX1.ImageFocused = LiveViewResource.EU_LV_ZOOM1_FO;
            this.btnZoomX1.ImageFocusedChecked = LiveViewResource.EU_LV_ZOOM1_C;
            this.btnZoomX1.ImageFocusedUnChecked = LiveViewResource.EU_LV_ZOOM1_FO;
            this.btnZoomX1.ImageMask = null;
            this.btnZoomX1.ImageMouseOver = LiveViewResource.EU_LV_ZOOM1_R;
            this.btnZoomX1.ImageMouseOverChecked = LiveViewResource.EU_LV_ZOOM1_SR;
            this.btnZoomX1.ImageMouseOverUnChecked = LiveViewResource.EU_LV_ZOOM1_R;
            this.btnZoomX1.ImageNormal = LiveViewResource.EU_LV_ZOOM1_N;
            this.btnZoomX1.ImageNormalChecked = LiveViewResource.EU_LV_ZOOM1_SF;
            this.btnZoomX1.ImageNormalUnChecked = LiveViewResource.EU_LV_ZOOM1_N;
            this.btnZoomX1.Name = "btnZoomX1";
            this.btnZoomX1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnZoomX1.TransparentColor = System.Drawing.Color.Empty;
            this.btnZoomX1.UseVisualStyleBackColor = true;
            this.btnZoomX1.Click += new System.EventHandler(this.btnHisto_Click);
            // 
            // btnAspect
            // 
            resources.ApplyResources(this.btnAspect, "btnAspect");
            this.btnAspect.BackColor = System.Drawing.Color.Transparent;
            this.btnAspect.FlatAppearance.BorderSize = 0;
            this.btnAspect.ForeColor = System.Drawing.Color.Transparent;
            this.btnAspect.ImageClicked = LiveViewResource.EU_LV_ASPECT_C;
            this.btnAspect.ImageDisabled = LiveViewResource.EU_LV_ASPECT_D;
            this.btnAspect.ImageFocused = LiveViewResource.EU_LV_ASPECT_FO;
            this.btnAspect.ImageMask = null;
            this.btnAspect.ImageMouseOver = LiveViewResource.EU_LV_ASPECT_R;
            this.btnAspect.ImageNormal = LiveViewResource.EU_LV_ASPECT_N;
            this.btnAspect.Name = "btnAspect";
            this.btnAspect.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnAspect.TransparentColor = System.Drawing.Color.Empty;
            this.btnAspect.UseVisualStyleBackColor = true;
            this.btnAspect.Click += new System.EventHandler(this.btnAspect_Click);
            // 
            // btnRotateL
            // 
            resources.ApplyResources(this.btnRotateL, "btnRotateL");
            this.btnRotateL.BackColor = System.Drawing.Color.Transparent;
            this.btnRotateL.FlatAppearance.BorderSize = 0;
            this.btnRotateL.ForeColor = System.Drawing.Color.Transparent;
            this.btnRotateL.ImageClicked = LiveViewResource.EU_ROTATE_LEFT_C;
            this.btnRotateL.ImageDisabled = LiveViewResource.EU_ROTATE_LEFT_D;
            this.btnRotateL.ImageFocused = LiveViewResource.EU_ROTATE_LEFT_FO;
            this.btnRotateL.ImageMask = null;
            this.btnRotateL.ImageMouseOver = LiveViewResource.EU_ROTATE_LEFT_R;
            this.btnRotateL.ImageNormal = LiveViewResource.EU_ROTATE_LEFT_N;
            this.btnRotateL.Name = "btnRotateL";
            this.btnRotateL.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnRotateL.TransparentColor = System.Drawing.Color.Empty;
            this.btnRotateL.UseVisualStyleBackColor = true;
            this.btnRotateL.Click += new System.EventHandler(this.btnRotateL_Click);
            // 
            // btnRotateR
            // 
            resources.ApplyResources(this.btnRotateR, "btnRotateR");
            this.btnRotateR.BackColor = System.Drawing.Color.Transparent;
            this.btnRotateR.FlatAppearance.BorderSize = 0;
            this.btnRotateR.ForeColor = System.Drawing.Color.Transparent;
            this.btnRotateR.ImageClicked = LiveViewResource.EU_ROTATE_RIGHT_C;
            this.btnRotateR.ImageDisabled = LiveViewResource.EU_ROTATE_RIGHT_D;
            this.btnRotateR.ImageFocused = LiveViewResource.EU_ROTATE_RIGHT_FO;
            this.btnRotateR.ImageMask = null;
            this.btnRotateR.ImageMouseOver = LiveViewResource.EU_ROTATE_RIGHT_R;
            this.btnRotateR.ImageNormal = LiveViewResource.EU_ROTATE_RIGHT_N;
            this.btnRotateR.Name = "btnRotateR";
            this.btnRotateR.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnRotateR.TransparentColor = System.Drawing.Color.Empty;
            this.btnRotateR.UseVisualStyleBackColor = true;
            this.btnRotateR.Click += new System.EventHandler(this.btnRotateR_Click);
            // 
            // guideLineTimer
            // 
            this.guideLineTimer.Interval = 2000;
            this.guideLineTimer.Tick += new System.EventHandler(this.guideLineTimer_Tick);
            // 
            // red_frame_flash_timer
            // 
            this.red_frame_flash_timer.Interval = 1000;
            this.red_frame_flash_timer.Tick += new System.EventHandler(this.red_frame_flash_timer_Tick);
            // 
            // aspectMenuStrip
            // 
            this.aspectMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.aspectMenuStrip.Name = "contextAspect";
            resources.ApplyResources(this.aspectMenuStrip, "aspectMenuStrip");
            // 
            // aspectMenuStripEX
            // 
            this.aspectMenuStripEX.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.aspectMenuStripEX.Name = "contextAspect";
            resources.ApplyResources(this.aspectMenuStripEX, "aspectMenuStripEX");
            // 
            // hdrViewAssistMenuStrip1
            // 
            this.hdrViewAssistMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.hdrViewAssistMenuStrip1.Name = "contextAspect";
            resources.ApplyResources(this.hdrViewAssistMenuStrip1, "hdrViewAssistMenuStrip1");
            // 
            // lvLensDistansMenuStrip1
            // 
            this.lvLensDistansMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.lvLensDistansMenuStrip1.Name = "contextLensDist";
            resources.ApplyResources(this.lvLensDistansMenuStrip1, "lvLensDistansMenuStrip1");
            // 
            // LvFitPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelBackToolBar);
            resources.ApplyResources(this, "$this");
            this.Name = "LvFitPanel";
            this.LocationChanged += new System.EventHandler(this.FitView_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.LvFitPanel_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FitView_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FitView_KeyUp);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FitView_MouseClick);
            this.Move += new System.EventHandler(this.FitView_Move);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbHdrPOIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelnevelLogDisp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.red_frame_bottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.red_frame_right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.red_frame_left)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.red_frame_upper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTeleconIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvPreRecDisp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTempWarningMovie1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLensDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvShutterTypeES)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVAssistIcon)).EndInit();
            this.guide_h_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.guide_right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guide_left)).EndInit();
            this.guide_w_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.guide_down)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guide_up)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvCFilterKind1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTempWarning1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.contextMenuStripOverlay.ResumeLayout(false);
            this.panelBackToolBar.ResumeLayout(false);
            this.panelBackToolBar.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
