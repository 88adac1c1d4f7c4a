using System;

namespace BellaLin
{
    partial class LvZoomPanel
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

        #region コンポーネント デザイナ で生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LvZoomPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelLRFocusAdjustMode = new System.Windows.Forms.Label();
            this.lvTempWarning1 = new BellaLin.LvTempWarning();
            this.lvTempWarningMovie1 = new BellaLin.LvTempWarningMovie();
            this.lvTempWarningBar1 = new BellaLin.LvTempWarningBar();
            this.labelPopeyeGuideR = new System.Windows.Forms.Label();
            this.CanonLogDisp = new System.Windows.Forms.PictureBox();
            this.lvViewModeDisp1 = new BellaLin.LvViewModeDisp();
            this.pbVAssistIcon = new System.Windows.Forms.PictureBox();
            this.pbHdrPOIcon = new System.Windows.Forms.PictureBox();
            this.labelPopeyeGuideL = new System.Windows.Forms.Label();
            this.tableLayoutLeft = new System.Windows.Forms.TableLayoutPanel();
            this.btnLeft = new CustomControl.BitmapButton();
            this.tableLayoutRight = new System.Windows.Forms.TableLayoutPanel();
            this.btnRight = new CustomControl.BitmapButton();
            this.tableLayoutBottom = new System.Windows.Forms.TableLayoutPanel();
            this.btnDown = new CustomControl.BitmapButton();
            this.tableLayoutTop = new System.Windows.Forms.TableLayoutPanel();
            this.btnUp = new CustomControl.BitmapButton();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolTipCapture = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipRotateL = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipRotateR = new System.Windows.Forms.ToolTip(this.components);
            this.panelBackToolBar = new System.Windows.Forms.Panel();
            this.btnChangeLR = new CustomControl.BitmapButton();
            this.btnHDRViewAssist = new CustomControl.BitmapButton();
            this.btnPZA = new CustomControl.BitmapButton();
            this.btnAfFrame = new CustomControl.BitmapToggleButton();
            this.btnZoomX10 = new CustomControl.BitmapToggleButton();
            this.btnZoomX5 = new CustomControl.BitmapToggleButton();
            this.btnZoomX1 = new CustomControl.BitmapToggleButton();
            this.btnViewAssist = new CustomControl.BitmapToggleButton();
            this.checkAutoRotete = new CustomControl.BitmapToggleButton();
            this.btnRotateL = new CustomControl.BitmapButton();
            this.btnRotateR = new CustomControl.BitmapButton();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.toolTiplvAfFrame = new System.Windows.Forms.ToolTip(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTipAutoRotate = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipViewAssist = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipZoom = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipZoom_5 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipZoom_10 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipPZA = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipHdrViewAssist = new System.Windows.Forms.ToolTip(this.components);
            this.bitmapButton1 = new CustomControl.BitmapButton();
            this.hdrViewAssistMenuStrip1 = new BellaLin.HdrViewAssistMenuStrip(this.components);
            this.toolTipLRJump = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvTempWarning1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTempWarningMovie1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CanonLogDisp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVAssistIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHdrPOIcon)).BeginInit();
            this.tableLayoutLeft.SuspendLayout();
            this.tableLayoutRight.SuspendLayout();
            this.tableLayoutBottom.SuspendLayout();
            this.tableLayoutTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panelBackToolBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.panel1.Controls.Add(this.labelLRFocusAdjustMode);
            this.panel1.Controls.Add(this.lvTempWarning1);
            this.panel1.Controls.Add(this.lvTempWarningMovie1);
            this.panel1.Controls.Add(this.lvTempWarningBar1);
            this.panel1.Controls.Add(this.labelPopeyeGuideR);
            this.panel1.Controls.Add(this.CanonLogDisp);
            this.panel1.Controls.Add(this.lvViewModeDisp1);
            this.panel1.Controls.Add(this.pbVAssistIcon);
            this.panel1.Controls.Add(this.pbHdrPOIcon);
            this.panel1.Controls.Add(this.labelPopeyeGuideL);
            this.panel1.Controls.Add(this.tableLayoutLeft);
            this.panel1.Controls.Add(this.tableLayoutRight);
            this.panel1.Controls.Add(this.tableLayoutBottom);
            this.panel1.Controls.Add(this.tableLayoutTop);
            this.panel1.Controls.Add(this.pictureBox);
            this.panel1.Name = "panel1";
            this.panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ZoomView_MouseClick);
            // 
            // labelLRFocusAdjustMode
            // 
            resources.ApplyResources(this.labelLRFocusAdjustMode, "labelLRFocusAdjustMode");
            this.labelLRFocusAdjustMode.BackColor = System.Drawing.Color.Gold;
            this.labelLRFocusAdjustMode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelLRFocusAdjustMode.Name = "labelLRFocusAdjustMode";
            // 
            // lvTempWarning1
            // 
            resources.ApplyResources(this.lvTempWarning1, "lvTempWarning1");
            this.lvTempWarning1.Image = global::BellaLin.LiveViewResource.EU_LV_TEMPERATURE;
            this.lvTempWarning1.Name = "lvTempWarning1";
            this.lvTempWarning1.TabStop = false;
            // 
            // lvTempWarningMovie1
            // 
            resources.ApplyResources(this.lvTempWarningMovie1, "lvTempWarningMovie1");
            this.lvTempWarningMovie1.Image = global::BellaLin.LiveViewResource.EU_LV_TEMP_WARN_MOVIE_W;
            this.lvTempWarningMovie1.Name = "lvTempWarningMovie1";
            this.lvTempWarningMovie1.TabStop = false;
            // 
            // lvTempWarningBar1
            // 
            resources.ApplyResources(this.lvTempWarningBar1, "lvTempWarningBar1");
            this.lvTempWarningBar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.lvTempWarningBar1.ForeColor = System.Drawing.Color.Black;
            this.lvTempWarningBar1.Name = "lvTempWarningBar1";
            // 
            // labelPopeyeGuideR
            // 
            resources.ApplyResources(this.labelPopeyeGuideR, "labelPopeyeGuideR");
            this.labelPopeyeGuideR.Name = "labelPopeyeGuideR";
            // 
            // CanonLogDisp
            // 
            resources.ApplyResources(this.CanonLogDisp, "CanonLogDisp");
            this.CanonLogDisp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.CanonLogDisp.Image = global::BellaLin.LiveViewResource.EU_LV_CANONLOG;
            this.CanonLogDisp.Name = "CanonLogDisp";
            this.CanonLogDisp.TabStop = false;
            // 
            // lvViewModeDisp1
            // 
            resources.ApplyResources(this.lvViewModeDisp1, "lvViewModeDisp1");
            this.lvViewModeDisp1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lvViewModeDisp1.Name = "lvViewModeDisp1";
            // 
            // pbVAssistIcon
            // 
            resources.ApplyResources(this.pbVAssistIcon, "pbVAssistIcon");
            this.pbVAssistIcon.Image = global::BellaLin.LiveViewResource.EU_LV_VA1_DISP;
            this.pbVAssistIcon.Name = "pbVAssistIcon";
            this.pbVAssistIcon.TabStop = false;
            // 
            // pbHdrPOIcon
            // 
            resources.ApplyResources(this.pbHdrPOIcon, "pbHdrPOIcon");
            this.pbHdrPOIcon.Image = global::BellaLin.LiveViewResource.EU_LV_HDR_PQ_DISP;
            this.pbHdrPOIcon.Name = "pbHdrPOIcon";
            this.pbHdrPOIcon.TabStop = false;
            // 
            // labelPopeyeGuideL
            // 
            resources.ApplyResources(this.labelPopeyeGuideL, "labelPopeyeGuideL");
            this.labelPopeyeGuideL.Name = "labelPopeyeGuideL";
            // 
            // tableLayoutLeft
            // 
            resources.ApplyResources(this.tableLayoutLeft, "tableLayoutLeft");
            this.tableLayoutLeft.Controls.Add(this.btnLeft, 0, 1);
            this.tableLayoutLeft.Name = "tableLayoutLeft";
            this.tableLayoutLeft.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ZoomView_MouseClick);
            // 
            // btnLeft
            // 
            resources.ApplyResources(this.btnLeft, "btnLeft");
            this.btnLeft.BackColor = System.Drawing.Color.Transparent;
            this.btnLeft.FlatAppearance.BorderSize = 0;
            this.btnLeft.ForeColor = System.Drawing.Color.Transparent;
            this.btnLeft.ImageClicked = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_LEFT_01_C;
            this.btnLeft.ImageDisabled = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_LEFT_01_B;
            this.btnLeft.ImageFocused = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_LEFT_01_R;
            this.btnLeft.ImageMask = null;
            this.btnLeft.ImageMouseOver = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_LEFT_01_R;
            this.btnLeft.ImageNormal = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_LEFT_01_S;
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.TabStop = false;
            this.btnLeft.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnLeft.TransparentColor = System.Drawing.Color.Empty;
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            // 
            // tableLayoutRight
            // 
            resources.ApplyResources(this.tableLayoutRight, "tableLayoutRight");
            this.tableLayoutRight.Controls.Add(this.btnRight, 0, 1);
            this.tableLayoutRight.Name = "tableLayoutRight";
            this.tableLayoutRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ZoomView_MouseClick);
            // 
            // btnRight
            // 
            resources.ApplyResources(this.btnRight, "btnRight");
            this.btnRight.BackColor = System.Drawing.Color.Transparent;
            this.btnRight.FlatAppearance.BorderSize = 0;
            this.btnRight.ForeColor = System.Drawing.Color.Transparent;
            this.btnRight.ImageClicked = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_RIGHT_01_C;
            this.btnRight.ImageDisabled = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_RIGHT_01_B;
            this.btnRight.ImageFocused = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_RIGHT_01_R;
            this.btnRight.ImageMask = null;
            this.btnRight.ImageMouseOver = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_RIGHT_01_R;
            this.btnRight.ImageNormal = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_RIGHT_01_S;
            this.btnRight.Name = "btnRight";
            this.btnRight.TabStop = false;
            this.btnRight.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnRight.TransparentColor = System.Drawing.Color.Empty;
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            // 
            // tableLayoutBottom
            // 
            resources.ApplyResources(this.tableLayoutBottom, "tableLayoutBottom");
            this.tableLayoutBottom.Controls.Add(this.btnDown, 1, 0);
            this.tableLayoutBottom.Name = "tableLayoutBottom";
            this.tableLayoutBottom.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ZoomView_MouseClick);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.BackColor = System.Drawing.Color.Transparent;
            this.btnDown.FlatAppearance.BorderSize = 0;
            this.btnDown.ForeColor = System.Drawing.Color.Transparent;
            this.btnDown.ImageClicked = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_DOWN_01_C;
            this.btnDown.ImageDisabled = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_DOWN_01_B;
            this.btnDown.ImageFocused = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_DOWN_01_R;
            this.btnDown.ImageMask = null;
            this.btnDown.ImageMouseOver = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_DOWN_01_R;
            this.btnDown.ImageNormal = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_DOWN_01_S;
            this.btnDown.Name = "btnDown";
            this.btnDown.TabStop = false;
            this.btnDown.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnDown.TransparentColor = System.Drawing.Color.Empty;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // tableLayoutTop
            // 
            resources.ApplyResources(this.tableLayoutTop, "tableLayoutTop");
            this.tableLayoutTop.Controls.Add(this.btnUp, 1, 0);
            this.tableLayoutTop.Name = "tableLayoutTop";
            this.tableLayoutTop.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ZoomView_MouseClick);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.BackColor = System.Drawing.Color.Transparent;
            this.btnUp.FlatAppearance.BorderSize = 0;
            this.btnUp.ForeColor = System.Drawing.Color.Transparent;
            this.btnUp.ImageClicked = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_UP_01_C;
            this.btnUp.ImageDisabled = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_UP_01_B;
            this.btnUp.ImageFocused = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_UP_01_R;
            this.btnUp.ImageMask = null;
            this.btnUp.ImageMouseOver = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_UP_01_R;
            this.btnUp.ImageNormal = global::BellaLin.LiveViewResource.EU_SW_ZV_MOVENAVI_UP_01_S;
            this.btnUp.Name = "btnUp";
            this.btnUp.TabStop = false;
            this.btnUp.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnUp.TransparentColor = System.Drawing.Color.Empty;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            this.pictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDoubleClick);
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxZoom_MouseDown);
            this.pictureBox.MouseLeave += new System.EventHandler(this.pictureBoxZoom_MouseLeave);
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxZoom_MouseMove);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxZoom_MouseUp);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panelBackToolBar
            // 
            resources.ApplyResources(this.panelBackToolBar, "panelBackToolBar");
            this.panelBackToolBar.Controls.Add(this.btnChangeLR);
            this.panelBackToolBar.Controls.Add(this.btnHDRViewAssist);
            this.panelBackToolBar.Controls.Add(this.btnPZA);
            this.panelBackToolBar.Controls.Add(this.btnAfFrame);
            this.panelBackToolBar.Controls.Add(this.btnZoomX10);
            this.panelBackToolBar.Controls.Add(this.btnZoomX5);
            this.panelBackToolBar.Controls.Add(this.btnZoomX1);
            this.panelBackToolBar.Controls.Add(this.btnViewAssist);
            this.panelBackToolBar.Controls.Add(this.checkAutoRotete);
            this.panelBackToolBar.Controls.Add(this.btnRotateL);
            this.panelBackToolBar.Controls.Add(this.btnRotateR);
            this.panelBackToolBar.Controls.Add(this.textBox2);
            this.panelBackToolBar.Name = "panelBackToolBar";
            this.panelBackToolBar.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ZoomView_MouseClick);
            // 
            // btnChangeLR
            // 
            resources.ApplyResources(this.btnChangeLR, "btnChangeLR");
            this.btnChangeLR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.btnChangeLR.FlatAppearance.BorderSize = 0;
            this.btnChangeLR.ForeColor = System.Drawing.Color.Transparent;
            this.btnChangeLR.ImageClicked = global::BellaLin.LiveViewResource.EU_LV_JUMPLR_C;
            this.btnChangeLR.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_JUMPLR_D;
            this.btnChangeLR.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_JUMPLR_FO;
            this.btnChangeLR.ImageMask = null;
            this.btnChangeLR.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_JUMPLR_R;
            this.btnChangeLR.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_JUMPLR_N;
            this.btnChangeLR.Name = "btnChangeLR";
            this.btnChangeLR.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnChangeLR.TransparentColor = System.Drawing.Color.Empty;
            this.btnChangeLR.UseVisualStyleBackColor = false;
            this.btnChangeLR.Click += new System.EventHandler(this.btnChangeLR_Click);
            // 
            // btnHDRViewAssist
            // 
            resources.ApplyResources(this.btnHDRViewAssist, "btnHDRViewAssist");
            this.btnHDRViewAssist.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.btnHDRViewAssist.FlatAppearance.BorderSize = 0;
            this.btnHDRViewAssist.ForeColor = System.Drawing.Color.Black;
            this.btnHDRViewAssist.ImageClicked = global::BellaLin.LiveViewResource.EU_LV_HDR_VASSIST_1_C;
            this.btnHDRViewAssist.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_HDR_VASSIST_1_D;
            this.btnHDRViewAssist.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_HDR_VASSIST_1_FO;
            this.btnHDRViewAssist.ImageMask = null;
            this.btnHDRViewAssist.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_HDR_VASSIST_1_R;
            this.btnHDRViewAssist.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_HDR_VASSIST_1_N;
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
            this.btnPZA.ImageClicked = global::BellaLin.LiveViewResource.EU_LV_PZA_C;
            this.btnPZA.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_PZA_D;
            this.btnPZA.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_PZA_FO;
            this.btnPZA.ImageMask = null;
            this.btnPZA.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_PZA_R;
            this.btnPZA.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_PZA_N;
            this.btnPZA.Name = "btnPZA";
            this.btnPZA.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnPZA.TransparentColor = System.Drawing.Color.Empty;
            this.btnPZA.UseVisualStyleBackColor = false;
            this.btnPZA.Click += new System.EventHandler(this.btnPZA_Click);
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
            this.btnAfFrame.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_D;
            this.btnAfFrame.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_SR;
            this.btnAfFrame.ImageFocusedChecked = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_SR;
            this.btnAfFrame.ImageFocusedUnChecked = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_FO;
            this.btnAfFrame.ImageMask = null;
            this.btnAfFrame.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_SC;
            this.btnAfFrame.ImageMouseOverChecked = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_SC;
            this.btnAfFrame.ImageMouseOverUnChecked = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_R;
            this.btnAfFrame.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_F;
            this.btnAfFrame.ImageNormalChecked = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_F;
            this.btnAfFrame.ImageNormalUnChecked = global::BellaLin.LiveViewResource.EU_LV_AFFRAME_N;
            this.btnAfFrame.Name = "btnAfFrame";
            this.btnAfFrame.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnAfFrame.TransparentColor = System.Drawing.Color.Empty;
            this.btnAfFrame.UseVisualStyleBackColor = true;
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
            this.btnZoomX10.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_ZOOM10_D;
            this.btnZoomX10.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_ZOOM10_FO;
            this.btnZoomX10.ImageFocusedChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM10_C;
            this.btnZoomX10.ImageFocusedUnChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM10_FO;
            this.btnZoomX10.ImageMask = null;
            this.btnZoomX10.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_ZOOM10_R;
            this.btnZoomX10.ImageMouseOverChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM10_SR;
            this.btnZoomX10.ImageMouseOverUnChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM10_R;
            this.btnZoomX10.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_ZOOM10_N;
            this.btnZoomX10.ImageNormalChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM10_SF;
            this.btnZoomX10.ImageNormalUnChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM10_N;
            this.btnZoomX10.Name = "btnZoomX10";
            this.btnZoomX10.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnZoomX10.TransparentColor = System.Drawing.Color.Empty;
            this.btnZoomX10.UseVisualStyleBackColor = true;
            this.btnZoomX10.Click += new System.EventHandler(this.btnLiveView_x10_Click);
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
            this.btnZoomX5.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_ZOOM5_D;
            this.btnZoomX5.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_ZOOM5_FO;
            this.btnZoomX5.ImageFocusedChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM5_C;
            this.btnZoomX5.ImageFocusedUnChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM5_FO;
            this.btnZoomX5.ImageMask = null;
            this.btnZoomX5.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_ZOOM5_R;
            this.btnZoomX5.ImageMouseOverChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM5_SR;
            this.btnZoomX5.ImageMouseOverUnChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM5_R;
            this.btnZoomX5.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_ZOOM5_N;
            this.btnZoomX5.ImageNormalChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM5_SF;
            this.btnZoomX5.ImageNormalUnChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM5_N;
            this.btnZoomX5.Name = "btnZoomX5";
            this.btnZoomX5.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnZoomX5.TransparentColor = System.Drawing.Color.Empty;
            this.btnZoomX5.UseVisualStyleBackColor = true;
            this.btnZoomX5.Click += new System.EventHandler(this.btnLiveView_x5_Click);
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
            this.btnZoomX1.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_ZOOM1_D;
            this.btnZoomX1.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_ZOOM1_FO;
            this.btnZoomX1.ImageFocusedChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM1_C;
            this.btnZoomX1.ImageFocusedUnChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM1_FO;
            this.btnZoomX1.ImageMask = null;
            this.btnZoomX1.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_ZOOM1_R;
            this.btnZoomX1.ImageMouseOverChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM1_SR;
            this.btnZoomX1.ImageMouseOverUnChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM1_R;
            this.btnZoomX1.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_ZOOM1_N;
            this.btnZoomX1.ImageNormalChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM1_SF;
            this.btnZoomX1.ImageNormalUnChecked = global::BellaLin.LiveViewResource.EU_LV_ZOOM1_N;
            this.btnZoomX1.Name = "btnZoomX1";
            this.btnZoomX1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnZoomX1.TransparentColor = System.Drawing.Color.Empty;
            this.btnZoomX1.UseVisualStyleBackColor = true;
            this.btnZoomX1.Click += new System.EventHandler(this.btnLiveView_Click);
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
            this.btnViewAssist.ImageDisabled = global::BellaLin.LiveViewResource.EU_LV_VASSIST_D;
            this.btnViewAssist.ImageFocused = global::BellaLin.LiveViewResource.EU_LV_VASSIST_FO;
            this.btnViewAssist.ImageFocusedChecked = global::BellaLin.LiveViewResource.EU_LV_VASSIST_C;
            this.btnViewAssist.ImageFocusedUnChecked = global::BellaLin.LiveViewResource.EU_LV_VASSIST_FO;
            this.btnViewAssist.ImageMask = null;
            this.btnViewAssist.ImageMouseOver = global::BellaLin.LiveViewResource.EU_LV_VASSIST_R;
            this.btnViewAssist.ImageMouseOverChecked = global::BellaLin.LiveViewResource.EU_LV_VASSIST_SR;
            this.btnViewAssist.ImageMouseOverUnChecked = global::BellaLin.LiveViewResource.EU_LV_VASSIST_R;
            this.btnViewAssist.ImageNormal = global::BellaLin.LiveViewResource.EU_LV_VASSIST_N;
            this.btnViewAssist.ImageNormalChecked = global::BellaLin.LiveViewResource.EU_LV_VASSIST_SC;
            this.btnViewAssist.ImageNormalUnChecked = global::BellaLin.LiveViewResource.EU_LV_VASSIST_N;
            this.btnViewAssist.Name = "btnViewAssist";
            this.btnViewAssist.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnViewAssist.TransparentColor = System.Drawing.Color.Empty;
            this.btnViewAssist.UseVisualStyleBackColor = false;
            this.btnViewAssist.Click += new System.EventHandler(this.ViewAssistButton_Click);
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
            this.checkAutoRotete.ImageDisabled = global::BellaLin.LiveViewResource.TS_AUTO_ROTATE_D;
            this.checkAutoRotete.ImageFocused = global::BellaLin.LiveViewResource.TS_AUTO_ROTATE_FO;
            this.checkAutoRotete.ImageFocusedChecked = global::BellaLin.LiveViewResource.TS_AUTO_ROTATE_SC;
            this.checkAutoRotete.ImageFocusedUnChecked = global::BellaLin.LiveViewResource.TS_AUTO_ROTATE_FO;
            this.checkAutoRotete.ImageMask = null;
            this.checkAutoRotete.ImageMouseOver = global::BellaLin.LiveViewResource.TS_AUTO_ROTATE_R;
            this.checkAutoRotete.ImageMouseOverChecked = global::BellaLin.LiveViewResource.TS_AUTO_ROTATE_SR;
            this.checkAutoRotete.ImageMouseOverUnChecked = global::BellaLin.LiveViewResource.TS_AUTO_ROTATE_R;
            this.checkAutoRotete.ImageNormal = global::BellaLin.LiveViewResource.TS_AUTO_ROTATE_N;
            this.checkAutoRotete.ImageNormalChecked = global::BellaLin.LiveViewResource.TS_AUTO_ROTATE_C;
            this.checkAutoRotete.ImageNormalUnChecked = global::BellaLin.LiveViewResource.TS_AUTO_ROTATE_N;
            this.checkAutoRotete.Name = "checkAutoRotete";
            this.checkAutoRotete.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.checkAutoRotete.TransparentColor = System.Drawing.Color.Empty;
            this.checkAutoRotete.UseVisualStyleBackColor = true;
            // 
            // btnRotateL
            // 
            resources.ApplyResources(this.btnRotateL, "btnRotateL");
            this.btnRotateL.BackColor = System.Drawing.Color.Transparent;
            this.btnRotateL.FlatAppearance.BorderSize = 0;
            this.btnRotateL.ForeColor = System.Drawing.Color.Transparent;
            this.btnRotateL.ImageClicked = global::BellaLin.LiveViewResource.EU_ROTATE_LEFT_C;
            this.btnRotateL.ImageDisabled = global::BellaLin.LiveViewResource.EU_ROTATE_LEFT_D;
            this.btnRotateL.ImageFocused = global::BellaLin.LiveViewResource.EU_ROTATE_LEFT_FO;
            this.btnRotateL.ImageMask = null;
            this.btnRotateL.ImageMouseOver = global::BellaLin.LiveViewResource.EU_ROTATE_LEFT_R;
            this.btnRotateL.ImageNormal = global::BellaLin.LiveViewResource.EU_ROTATE_LEFT_N;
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
            this.btnRotateR.ImageClicked = global::BellaLin.LiveViewResource.EU_ROTATE_RIGHT_C;
            this.btnRotateR.ImageDisabled = global::BellaLin.LiveViewResource.EU_ROTATE_RIGHT_D;
            this.btnRotateR.ImageFocused = global::BellaLin.LiveViewResource.EU_ROTATE_RIGHT_FO;
            this.btnRotateR.ImageMask = null;
            this.btnRotateR.ImageMouseOver = global::BellaLin.LiveViewResource.EU_ROTATE_RIGHT_R;
            this.btnRotateR.ImageNormal = global::BellaLin.LiveViewResource.EU_ROTATE_RIGHT_N;
            this.btnRotateR.Name = "btnRotateR";
            this.btnRotateR.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnRotateR.TransparentColor = System.Drawing.Color.Empty;
            this.btnRotateR.UseVisualStyleBackColor = true;
            this.btnRotateR.Click += new System.EventHandler(this.btnRotateR_Click);
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.TabStop = false;
            this.textBox2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ZoomView_MouseClick);
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // bitmapButton1
            // 
            resources.ApplyResources(this.bitmapButton1, "bitmapButton1");
            this.bitmapButton1.BackColor = System.Drawing.Color.Transparent;
            this.bitmapButton1.FlatAppearance.BorderSize = 0;
            this.bitmapButton1.ForeColor = System.Drawing.Color.Transparent;
            this.bitmapButton1.ImageClicked = null;
            this.bitmapButton1.ImageDisabled = null;
            this.bitmapButton1.ImageFocused = null;
            this.bitmapButton1.ImageMask = null;
            this.bitmapButton1.ImageMouseOver = null;
            this.bitmapButton1.ImageNormal = null;
            this.bitmapButton1.Name = "bitmapButton1";
            this.bitmapButton1.TabStop = false;
            this.bitmapButton1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.bitmapButton1.TransparentColor = System.Drawing.Color.Empty;
            this.bitmapButton1.UseVisualStyleBackColor = true;
            // 
            // hdrViewAssistMenuStrip1
            // 
            this.hdrViewAssistMenuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.hdrViewAssistMenuStrip1.Name = "contextAspect";
            resources.ApplyResources(this.hdrViewAssistMenuStrip1, "hdrViewAssistMenuStrip1");
            // 
            // LvZoomPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(27)))), ((int)(((byte)(27)))), ((int)(((byte)(27)))));
            this.Controls.Add(this.panelBackToolBar);
            this.Controls.Add(this.panel1);
            resources.ApplyResources(this, "$this");
            this.Name = "LvZoomPanel";
            this.LocationChanged += new System.EventHandler(this.ZoomView_LocationChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ZoomView_KeyDown);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ZoomView_MouseClick);
            this.Move += new System.EventHandler(this.ZoomView_Move);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lvTempWarning1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvTempWarningMovie1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CanonLogDisp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbVAssistIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHdrPOIcon)).EndInit();
            this.tableLayoutLeft.ResumeLayout(false);
            this.tableLayoutRight.ResumeLayout(false);
            this.tableLayoutBottom.ResumeLayout(false);
            this.tableLayoutTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panelBackToolBar.ResumeLayout(false);
            this.panelBackToolBar.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Panel panelBackToolBar;
        private CustomControl.BitmapButton btnRotateL;
        private CustomControl.BitmapButton btnRotateR;
        private System.Windows.Forms.TextBox textBox2;
        private CustomControl.BitmapButton btnUp;
        private CustomControl.BitmapButton btnLeft;
        private CustomControl.BitmapButton btnRight;
        private CustomControl.BitmapButton btnDown;
        private System.Windows.Forms.TableLayoutPanel tableLayoutTop;
        private System.Windows.Forms.TableLayoutPanel tableLayoutBottom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private CustomControl.BitmapButton bitmapButton1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutLeft;
        private System.Windows.Forms.TableLayoutPanel tableLayoutRight;

        private System.Windows.Forms.ToolTip toolTipCapture;
        private System.Windows.Forms.ToolTip toolTipRotateL;
        private System.Windows.Forms.ToolTip toolTipRotateR;

        private System.Windows.Forms.ToolTip toolTiplvAfFrame;
        private System.Windows.Forms.Timer timer1;
        private LvTempWarning lvTempWarning1;

        private CustomControl.BitmapToggleButton checkAutoRotete;
        private System.Windows.Forms.ToolTip toolTipAutoRotate;
        private CustomControl.BitmapToggleButton btnViewAssist;
        private System.Windows.Forms.ToolTip toolTipViewAssist;
        private CustomControl.BitmapToggleButton btnZoomX10;
        private CustomControl.BitmapToggleButton btnZoomX5;
        private CustomControl.BitmapToggleButton btnZoomX1;
        private System.Windows.Forms.ToolTip toolTipZoom;
        private System.Windows.Forms.ToolTip toolTipZoom_5;
        private System.Windows.Forms.ToolTip toolTipZoom_10;
        private CustomControl.BitmapToggleButton btnAfFrame;
        private CustomControl.BitmapButton btnPZA;
        private System.Windows.Forms.ToolTip toolTipPZA;
        private CustomControl.BitmapButton btnHDRViewAssist;
        private HdrViewAssistMenuStrip hdrViewAssistMenuStrip1;
        private System.Windows.Forms.ToolTip toolTipHdrViewAssist;
        private System.Windows.Forms.PictureBox pbVAssistIcon;
        private System.Windows.Forms.PictureBox pbHdrPOIcon;
        private LvViewModeDisp lvViewModeDisp1;
        private System.Windows.Forms.PictureBox CanonLogDisp;
        private System.Windows.Forms.Label labelPopeyeGuideL;
        private LvTempWarningMovie lvTempWarningMovie1;
        private CustomControl.BitmapButton btnChangeLR;
        private System.Windows.Forms.Label labelPopeyeGuideR;
        private System.Windows.Forms.ToolTip toolTipLRJump;
        private LvTempWarningBar lvTempWarningBar1;
        private System.Windows.Forms.Label labelLRFocusAdjustMode;
    }
}
