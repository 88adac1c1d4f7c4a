/*
 * A live-view panel that shows the camera image with zoom, rotation, guide lines, an overlay
 * image, HDR display and a lens-distance bar. The constructor builds the custom cursors from
 * embedded resource bytes, sets the tooltips and restores the overlay centre from AppSettings,
 * writing it back when the control is disposed. lvFitPanel_Load must run after LvCtrlPanel has
 * been assigned, because it subscribes to that panel's events. It also inserts an HDRPictureBox
 * next to pictureBox and wires it to the same handlers. OperationFrame derives the active frame
 * from the focus info or the zoom rectangle, and dispUserMessage routes text to one of two events
 * by message type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EDSDKLib;
using BellaLin.Properties;
using CustomControl;
using System.Drawing.Imaging;

namespace BellaLin
{
    public partial class LvFitPanel : UserControl
    {
        /// <summary>
        /// The Init methods null-check this before use, but IsZoomEnableAfMode dereferences it
        /// directly, so it must be set before zoom logic runs.
        /// </summary>
        private CameraController cameraController;
        private Cursor spoitCursor;
        private Cursor OLIVETouchFocusCursor;
        private Cursor moveCursor;
		private Cursor rotateCursor;

		/// <summary>
		/// Seeded from LiveViewAdopter.RotateType in the constructor.
		/// </summary>
		private RotateFlipType rotateType;
		private bool isControlMinimized;
        private bool isDrawGrid;
        private Point imagePoint;
        private EDSDK.EdsRect imageClipRect;
        /// <summary>
        /// Scratch rectangle that ZoomDispRect fills from zoomRect on every read.
        /// </summary>
        private Rectangle tempZoomRect;

        private Size baseSize;
        private Point focus;
        /// <summary>
        /// Starts at 1, which is the unmagnified state.
        /// </summary>
        private int zoomFactor = 1;
        private float gScale = 1.0f;
        private Rectangle zoomRect;
        private Rectangle visibleRect;
        private Rectangle dioramaArea;
        private Rectangle rubberBand;

        private int latestZoomFactor;

        private uint movieSize;
        /// <summary>
        /// Read by OperationFrame, where 8u selects the focus-info frame instead of the zoom
        /// rectangle. It is written through the MovieMode setter.
        /// </summary>
        private uint movieMode;
        private uint movieParam;
        private ulong movieParamEx;
        private uint evfMode;
        private uint evfViewType;
        private uint lensStatus;
        private uint evfError;
        private EDSDK.EdsVRLensData VRLensData;

        private Size imageSize;
        private Point moveStartPoint;
        private bool isKeyAPressed;
        private bool isKeyShift;
        private Point draggMousePoint;
        private EDSDK.EdsCameraPos cameraPos;
        private EDSDK.EdsFocusInfo quickFocusInfo;
		private bool autoQuickFocus;
		/// <summary>
		/// OperationFrame uses only focusPoint[0] of this, and only when pointNumber is above zero.
		/// </summary>
		private EDSDK.EdsFocusInfo liveFocusInfo;
        private Point zoomCenter;
        /// <summary>
        /// This and afMode together decide IsZoomEnableAfMode.
        /// </summary>
        private uint lvAfMode;
        private uint afMode;
        private uint recordStatus;
		private uint lvCreativeFiltersKind;
		private double zoomBase;
        private double zoomAtan;
        private bool isStop;
        private uint saveto;
        private Point imageLocation;
        private Point previousMouseMovePoint;
        private Cursor preCursor;
        private bool uiLocking;
        private Rectangle[] afFrames;
        private int[] afFrameIndex;

        private LVControlPanel lvCtrlPanel;
        private AntiAliasLabel antiAliasMessage;
        private AntiAliasLabel antiAliasLabel1;

        //Guide Line
        private double pitch;
        private double roll;
        private bool isDrawGuideLine;

        private LvGuideLine draggingGuideLine;
        private bool updateGuideExceptMove;

        private int draggingGuideCrossIndex;
        private Point draggingGuideCrossPoint;
        private Point draggingH1Point;
        private Point draggingH2Point;
        private Point draggingV1Point;
        private Point draggingV2Point;
        private double draggingGuideCrossAspect;

        private Cursor guideGrabOnCursor;
        private Cursor guideGrabOffCursor;
        private Cursor guideULCursor;
        private Cursor guideURCursor;

        // HDR PQ by SDK
        private HDRPictureBox hdrPictureBox1;
        // Guide Line Cursor
        private Cursor LRCursor;
        private Cursor UDCursor;
        private Cursor diagonalLRCursor;
        private Cursor diagonalUDCursor;
        private Cursor diagonalTopCursor;
        private Cursor diagonalBottomCursor;
        private Cursor diagonalLeftCursor;
        private Cursor diagonalRightCursor;

        //Lens Distance
        private bool isDrawLensDistance;
        /// <summary>
        /// Bar, scale, infinity-mark and indicator geometry for the lens-distance picture. All of
        /// it is assigned together in InitLensDist, and each Y value is relative to
        /// picLensDistance.
        /// </summary>
        private int m_barPosX;
        private int m_barPosY;
        private int m_barWidth;
        private int m_barHeight;
        private int m_scalePosY;
        private int m_scaleHeight;
        private int m_scaleMagPosY;
        private int m_scaleMagHeight;
        private int m_infinityPosY;
        private int m_infinityWidth;
        private int m_infinityHeight;
        private int m_indicatorPosY;
        private int m_indicatorWidth;
        private int m_indicatorHeight;
        private int m_limitsHeight;
        private int m_impossibleBarHeight;
        private int InfinityStringPosX;
        private int IndicatorPosX;
        /// <summary>
        /// The left four fifths of picLensDistance, which hold the distance bar.
        /// </summary>
        private Rectangle mLensDistViewBarRegion;
        /// <summary>
        /// The remaining fifth, to the right of a 6-pixel gap after the bar region.
        /// </summary>
        private Rectangle mLensDistViewFocalRegion;
        private bool isLVDoubleClicking;

        private MouseOperationMode mouseOperateMode;
        private bool isInitPanel;
		/// <summary>
		/// Can hold the union of every screen's bounds, which is the value GetRectAllWindow
		/// returns.
		/// </summary>
		private Rectangle rectAllWindow;

        private Image imgOverLay;
        /// <summary>
        /// Overlay position stored as a fraction of the image, defaulting to 0.5/0.5 (the centre).
        /// It is persisted through AppSettings.
        /// </summary>
        private PointF overlayImageCenter;
        private Point overlayCenterMoveStart;
        private bool bOverlayMoveMode;
        private int queCtr;
        /// <summary>
        /// Set to 10x10 in the constructor.
        /// </summary>
        private Size overlyaAnchorSize;
        /// <summary>
        /// Win32 message-queue access: PeekMessage with PM_REMOVE takes a message off the queue and
        /// PM_NOREMOVE only inspects it, while TranslateMessage and DispatchMessage deliver a
        /// removed message to its window procedure.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool PeekMessage(ref MSG msg, int hwnd,
            int wMsgFilterMin, int wMsgFilterMax, int RemoveMsg);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool TranslateMessage(ref MSG lpMsg);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int DispatchMessage(ref MSG lpMsg);
        /// <summary>
        /// WM_PAINT is the Win32 paint message id, usable as both filter bounds in PeekMessage.
        /// </summary>
        private const int WM_PAINT = 0x000f;
        private const int PM_NOREMOVE = 0x0000;
        private const int PM_REMOVE = 0x0001;

        private bool noPaint;
        private AntiAliasLabel msgLabel;

        private int diagonalEditOffset;

        private float diagonalScaleErr;

        /// <summary>
        /// Holds -1 until a diagonal target is chosen.
        /// </summary>
        private int diagonalTargetIndex = -1;
        private Bitmap hdrLevelCircleImage;
        private int pitch_base_x = 15;
        private int level_circle_width = 400;
        private int pitch_yline_length = 100;
        private float pitch_unit_ratio = 3.3f;
        private int diagonalLineShift = -1;

        /// <summary>
        /// Designer container for the tooltips, timers and menu strips.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        private PictureBox pictureBox;
        private ImageList imageListHistoNormal;
        private ImageList imageListHistoFocused;
        private ImageList imageListHistoSelected;
        private AspectMenuStrip aspectMenuStrip;
        private ToolTip toolTipCapture;
        private ToolTip toolTipAspect;
        private ToolTip toolTipHisto;
        private ToolTip toolTipGrid;
        private ToolTip toolTipZoom;
        private ToolTip toolTipRotateL;
        private ToolTip toolTipRotateR;
        private ToolTip toolTipRecStandby;
        private LvMovieRecSize lvMovieRecSize1;
        private LvRecDisp lvRecDisp1;
        private ToolTip toolTiplvAfFrame;
        private Timer timer1;
        private ContextMenuStrip contextMenuStripOverlay;
        private ToolStripMenuItem toolStripMenuItemOpen;
        private ToolStripMenuItem toolStripMenuItemOff;
        private ToolTip toolTipOverlay;
        private AspectMenuStripEX aspectMenuStripEX;
        private LvTempWarning lvTempWarning1;
        private ToolTip toolTipLevel;
        private ToolTip toolTipAutoRotate;
        private ToolTip toolTipViewAssist;
        private LvCFilterKind lvCFilterKind1;
        private TextBox textBox2;
        private BitmapButton btnRotateR;
        private BitmapButton btnRotateL;
        private BitmapButton btnAspect;
        private BitmapToggleButton btnZoomX1;
        private BitmapToggleButton btnZoomX5;
        private BitmapToggleButton btnZoomX10;
        private BitmapToggleButton checkAutoRotete;
        private BitmapToggleButton btnLevel;
        private BitmapToggleButton btnViewAssist;
        private Panel panelBackToolBar;
        private ToolTip toolTipZoom_5;
        private ToolTip toolTipZoom_10;
        private BitmapToggleButton btnAfFrame;
        private BitmapToggleButton btnRec;
        private ToolTip toolTipRec;
        private LvGuideLine lvGuideLine_h2;
        private LvGuideLine lvGuideLine_h1;
        private LvGuideLine lvGuideLine_v2;
        private LvGuideLine lvGuideLine_v1;
        private BitmapButton btnPZA;
        private ToolTip toolTipPZA;
        private AntiAliasLabel guide_h_label;
        private Panel guide_h_panel;
        private Panel guide_w_panel;
        private AntiAliasLabel guide_w_label;
        private PictureBox guide_up;
        private PictureBox guide_down;
        private PictureBox guide_right;
        private PictureBox guide_left;
        private Timer guideLineTimer;
        private Panel inPanel_w;
        private Panel inPanel_h;
        private UserControl guideCross1;
        private UserControl guideCross4;
        private UserControl guideCross3;
        private UserControl guideCross2;
        private BitmapButton btnHDRViewAssist;
        private HdrViewAssistMenuStrip hdrViewAssistMenuStrip1;
        private ToolTip toolTipHdrViewAssist;
        private BitmapToggleButton btnZoomFrame;
        private ToolTip toolTipZoomFrame;
        private PictureBox pbVAssistIcon;
        private PictureBox lvShutterTypeES;
        private PictureBox picLensDistance;
        private BitmapButton btnLensDistance;
        private LvLensDistansMenuStrip lvLensDistansMenuStrip1;
        private Label labelPopeyeGuideL;
        private Label labelPopeyeGuideR;
        private LvViewModeDisp lvViewModeDisp1;
        private ToolTip toolTipLensInfo;
        private LvTempWarningMovie lvTempWarningMovie1;
        private BitmapToggleButton btnTransLR;
        private BitmapToggleButton btnTransEq;
        private ToolTip toolTipLRTrans;
        private ToolTip toolTipEQTrans;
        private LvTempWarningBar lvTempWarningBar1;
        private LvPreRecDisp lvPreRecDisp1;
        private PictureBox pbTeleconIcon;
        private Timer red_frame_flash_timer;
        private PictureBox red_frame_upper;
        private PictureBox red_frame_bottom;
        private PictureBox red_frame_right;
        private PictureBox red_frame_left;
        private PictureBox pbHdrPOIcon;
        private PictureBox SelnevelLogDisp;
        private LvCPGammaColorSpaceDisp lvCPGammaColorSpaceDisp1;
        private Label labelLRFocusAdjustMode;

        /// <summary>
        /// Raised by dispUserMessage for UserMessageType.Message.
        /// </summary>
        public event LVDispUserMessageHandler dispUserMessageForMessage;
        /// <summary>
        /// Raised by dispUserMessage for UserMessageType.Warning.
        /// </summary>
        public event LVDispUserMessageHandler dispUserMessageForWarning;
        public event EventHandler dispPZADlgHandler;
        public event EventHandler closePZADlgHandler;
        public event EventHandler ShowOwnerWindow;

        /// <summary>
        /// Write-only. It calls btnZoomInUpdate only when the mode actually changes, so repeating
        /// the same value costs nothing.
        /// </summary>
        private uint MovieMode
        {
            set
            {
                // The old value is captured first because the comparison must happen after the
                // field is overwritten.
                uint oldMode = movieMode;
                movieMode = value;
                if (oldMode != value)
                {
                    btnZoomInUpdate();
                }
            }
        }

        public LvFitPanel()
        {
            InitializeComponent();
            overlayImageCenter.X = 0.5f;
            overlayImageCenter.Y = 0.5f;
            // Each cursor is built from a byte array resource wrapped in a MemoryStream.
            spoitCursor = new Cursor(new MemoryStream(Resources.spoitCursor));
            OLIVETouchFocusCursor = new Cursor(new MemoryStream(Resources.OLIVETouchFocusCursor));
            moveCursor = new Cursor(new MemoryStream(Resources.Grab));
            rotateCursor = new Cursor(new MemoryStream(Resources.EU_LV_Rotate_TOOL_N));
            guideGrabOnCursor = new Cursor(new MemoryStream(Resources.EU_CUR_GRAB_ON));
            guideGrabOffCursor = new Cursor(new MemoryStream(Resources.EU_CUR_GRAB_OFF));
            guideULCursor = new Cursor(new MemoryStream(Resources.EU_CUR_GUIDE_MOVE_UL_DR));
            guideURCursor = new Cursor(new MemoryStream(Resources.EU_CUR_GUIDE_MOVE_UR_DL));
            LRCursor = new Cursor(new MemoryStream(Resources.EU_CUR_GUIDE_MOVE_LR));
            UDCursor = new Cursor(new MemoryStream(Resources.EU_CUR_GUIDE_MOVE_UD));
            diagonalLRCursor = new Cursor(new MemoryStream(Resources.EU_CUR_GUIDE_ANGLE_MOVE_LR));
            diagonalUDCursor = new Cursor(new MemoryStream(Resources.EU_CUR_GUIDE_ANGLE_MOVE_UD));
            diagonalTopCursor = new Cursor(new MemoryStream(Resources.EU_CUR_GUIDE_ANGLE_TOP));
            diagonalBottomCursor = new Cursor(new MemoryStream(Resources.EU_CUR_GUIDE_ANGLE_BOTTOM));
            diagonalLeftCursor = new Cursor(new MemoryStream(Resources.EU_CUR_GUIDE_ANGLE_LEFT));
            diagonalRightCursor = new Cursor(new MemoryStream(Resources.EU_CUR_GUIDE_ANGLE_RIGHT));
            rotateType = LiveViewAdopter.RotateType;

            // Tooltip text comes from StringTable, so the language follows whatever StringTable
            // supplies.
            toolTipAspect.SetToolTip(btnAspect, StringTable.STR_ASPECT);
            toolTipZoom.SetToolTip(btnZoomX1, StringTable.STR_NO_MAGNIFICATION);
            toolTipZoom_5.SetToolTip(btnZoomX5, StringTable.STR_5_MAGNIFICATION);
            toolTipZoom_10.SetToolTip(btnZoomX10, StringTable.STR_10_MAGNIFICATION);
            toolTipZoomFrame.SetToolTip(btnZoomFrame, StringTable.STR_MAGNIFICATION_FRAME_DISP);
            toolTipRotateL.SetToolTip(btnRotateL, StringTable.STR_ROTATE_L);
            toolTipRotateR.SetToolTip(btnRotateR, StringTable.STR_ROTATE_R);
            toolTipLevel.SetToolTip(btnLevel, StringTable.STR_DISP_LEVEL);
            toolTipAutoRotate.SetToolTip(checkAutoRotete, StringTable.STR_AUTO_ROTATE);
            toolTipViewAssist.SetToolTip(btnViewAssist, StringTable.STR_VIEW_ASSIST);
            toolTipHdrViewAssist.SetToolTip(btnHDRViewAssist, StringTable.STR_HDR_VIEW_ASSIST);
            toolTiplvAfFrame.SetToolTip(btnAfFrame, StringTable.STR_AF_FRAME_DISP);
            toolTipRec.SetToolTip(btnRec, StringTable.STR_RECORD);
            toolTipPZA.SetToolTip(btnPZA, StringTable.STR_PZA_TOOLTIP);
            toolTipLensInfo.SetToolTip(btnLensDistance, StringTable.STR_LENSINFO_TIPS);
            toolTipLRTrans.SetToolTip(btnTransLR, StringTable.STR_TOOLTIP_POPEYE_LR_TRANS);
            toolTipEQTrans.SetToolTip(btnTransEq, StringTable.STR_TOOLTIP_POPEYE_EQ_TRANS);

            // Fixed size used for overlay anchor handles.
            overlyaAnchorSize = new Size(10, 10);

            // The AF-frame and record buttons get their state images here rather than in the
            // designer.
            btnAfFrame.ImageFocused = LiveViewResource.EU_LV_AFFRAME_SC;
            btnAfFrame.ImageMouseOver = LiveViewResource.EU_LV_AFFRAME_SC;
            btnAfFrame.ImageNormal = LiveViewResource.EU_LV_AFFRAME_F;
            btnRec.ImageClicked = LiveViewResource.EU_LV_REC_C;
            btnRec.ImageFocused = LiveViewResource.EU_LV_REC_R;
            btnRec.ImageMouseOver = LiveViewResource.EU_LV_REC_R;
            btnRec.ImageNormal = LiveViewResource.EU_LV_REC_N;

            // Tags let shared handlers tell which of the four guide lines raised an event.
            lvGuideLine_h1.Tag = LvGuideLineCtrlPanel.TAG_GUIDELINE.LINE_H1;
            lvGuideLine_h2.Tag = LvGuideLineCtrlPanel.TAG_GUIDELINE.LINE_H2;
            lvGuideLine_v1.Tag = LvGuideLineCtrlPanel.TAG_GUIDELINE.LINE_V1;
            lvGuideLine_v2.Tag = LvGuideLineCtrlPanel.TAG_GUIDELINE.LINE_V2;

            // Crosses 1 and 4 share the upper-left/lower-right diagonal cursor and crosses 2 and 3
            // share the upper-right/lower-left one, so each pair is treated as diagonally opposite
            // corners.
            guideCross1.Cursor = guideULCursor;
            guideCross4.Cursor = guideULCursor;
            guideCross2.Cursor = guideURCursor;
            guideCross3.Cursor = guideURCursor;

            // Overrides the 0.5/0.5 defaults set above with the last saved overlay centre.
            overlayImageCenter.X = AppSettings.Default.OverlayCenterX;
            overlayImageCenter.Y = AppSettings.Default.OverlayCenterY;
            // On dispose the current centre is copied back into AppSettings.Default, so moves made
            // during the session carry into the settings object.
            this.Disposed += (sender, args) =>
            {
                AppSettings.Default.OverlayCenterX = overlayImageCenter.X;
                AppSettings.Default.OverlayCenterY = overlayImageCenter.Y;
            };

            labelLRFocusAdjustMode.Text = StringTable.STR_VR_LR_FOCUS_DIFF_ADJUST_MODE;
        }

        /// <summary>
        /// lvFitPanel_Load and OnUnloadControl use this without a null check, so it must be
        /// assigned before Load.
        /// </summary>
        public LVControlPanel LvCtrlPanel
        {
            get { return lvCtrlPanel; }
            set { lvCtrlPanel = value; }
        }

        public AntiAliasLabel MessageLabel
        {
            get { return antiAliasMessage; }
            set { antiAliasMessage = value; }
        }

        public AntiAliasLabel WarningLabel
        {
            get { return antiAliasLabel1; }
            set { antiAliasLabel1 = value; }
        }

        public Point FocusPoint
        {
            get { return focus; }
            set { focus = value; }
        }

        /// <summary>
        /// Picks the frame in one of three ways. If movieMode is 8, it returns the first live focus
        /// point converted from EdsRect, or Rectangle.Empty when pointNumber is 0. Otherwise, if
        /// the LR transform button is checked, it returns the zoom rectangle with only its Location
        /// mapped through VRLensUtilty.TransImagePointLR. In every other case it returns the zoom
        /// rectangle unchanged.
        /// </summary>
        public Rectangle OperationFrame
        {
            get
            {
                if (movieMode == 8u)
                {
                    if (liveFocusInfo.pointNumber <= 0u)
                    {
                        return Rectangle.Empty;
                    }
                    return new Rectangle(liveFocusInfo.focusPoint[0].rect.x,
                        liveFocusInfo.focusPoint[0].rect.y,
                        liveFocusInfo.focusPoint[0].rect.width,
                        liveFocusInfo.focusPoint[0].rect.height);
                }
                if (btnTransLR.Checked)
                {
                    // Rectangle is a struct, so moving frame's Location below does not touch
                    // zoomRect or tempZoomRect.
                    Rectangle frame = ZoomDispRect;
                    frame.Location = VRLensUtilty.TransImagePointLR(frame.Location, VRLensData);
                    return frame;
                }
                return ZoomDispRect;
            }
        }

        /// <summary>
        /// Returns zoomRect by way of tempZoomRect. As a struct, the caller gets its own copy
        /// either way.
        /// </summary>
        private Rectangle ZoomDispRect
        {
            get
            {
                tempZoomRect.X = zoomRect.X;
                tempZoomRect.Y = zoomRect.Y;
                tempZoomRect.Width = zoomRect.Width;
                tempZoomRect.Height = zoomRect.Height;
                return tempZoomRect;
            }
        }

        /// <summary>
        /// Raw access to zoomRect, with no translation for the LR view.
        /// </summary>
        public Rectangle ZommRect
        {
            get { return zoomRect; }
            set { zoomRect = value; }
        }

        public int ZoomFactor
        {
            get { return zoomFactor; }
            set { zoomFactor = value; }
        }

        public Size BaseSize
        {
            get { return baseSize; }
            set { baseSize = value; }
        }

        /// <summary>
        /// Zoom is refused only when lvAfMode is 2, the lens is not a VR lens, and afMode is not 3.
        /// For example, lvAfMode 2 with afMode 1 on a normal lens gives false, while the same modes
        /// on a VR lens give true. Reaching the second test already implies lvAfMode is 2.
        /// </summary>
        private bool IsZoomEnableAfMode()
        {
            if (lvAfMode != 2u || VRLensUtilty.IsVRLens(cameraController.CameraModel))
            {
                return true;
            }
            if (lvAfMode == 2u && afMode == 3u)
            {
                return true;
            }
            return false;
        }

        public bool BtnAfFrameChecked
        {
            get { return btnAfFrame.Checked; }
            set { btnAfFrame.Checked = value; }
        }

        /// <summary>
        /// Unions the bounds of all screens, starting from Rectangle.Empty, which keeps the point
        /// (0,0) inside the result. For example, screens at (0,0,1920,1080) and (1920,0,1280,1024)
        /// give (0,0,3200,1080).
        /// </summary>
        private Rectangle GetRectAllWindow()
        {
            Rectangle allRect = Rectangle.Empty;
            foreach (Screen screen in Screen.AllScreens)
            {
                allRect = Rectangle.Union(allRect, screen.Bounds);
            }
            return allRect;
        }

        /// <summary>
        /// One-time setup after construction. It applies the saved panel and grid settings, hooks
        /// the control panel's overlay and grid events and the static guide-line size query, and
        /// builds the HDR picture box. isInitPanel is set here, and OnUnloadControl is attached to
        /// Disposed so the hooks are removed later.
        /// </summary>
        public void lvFitPanel_Load()
        {
            ModifyWindowParam();
            controlPanelMinimize(AppSettings.Default.LvFitHideControlPanel);
            isDrawGrid = AppSettings.Default.LvGridDisp;
            lvCtrlPanel.CheckEvfWB();
            lvCtrlPanel.overlayImgInfoChanged += new OverlayImageEventHandler(overlayImgInfoChangedHandler);
            lvCtrlPanel.gridDispChanged += new EventHandler(gridDispChanged);
            InitRollingPitchingLevel();
            setVisible();
            isInitPanel = true;

            // The four guide-line corner handles stay disabled until something enables them.
            guideCross1.Enabled = false;
            guideCross2.Enabled = false;
            guideCross3.Enabled = false;
            guideCross4.Enabled = false;

            // The event is declared static on LvGuideLineCtrlPanel, so this subscription keeps the
            // panel reachable until OnUnloadControl removes it.
            LvGuideLineCtrlPanel.getGuideLineImaheSize += new GetPixelSizeHandler(getLvImageSize);
            this.Disposed += new EventHandler(OnUnloadControl);

            // The HDR box copies pictureBox's anchor, bounds and size mode so the two overlap
            // exactly.
            hdrPictureBox1 = new HDRPictureBox();
            hdrPictureBox1.Anchor = pictureBox.Anchor;
            hdrPictureBox1.Location = pictureBox.Location;
            hdrPictureBox1.Size = pictureBox.Size;
            hdrPictureBox1.SizeMode = pictureBox.SizeMode;
            // In WinForms a lower control index is drawn in front. Removing pictureBox and
            // re-adding it after the HDR box puts the HDR box directly in front of pictureBox,
            // with both behind every other control already in panel1.
            panel1.Controls.Remove(pictureBox);
            panel1.Controls.Add(hdrPictureBox1);
            panel1.Controls.Add(pictureBox);
            hdrPictureBox1.Initialize();
            hdrPictureBox1.BackColor = Color.FromArgb(230, 230, 230);
            // The HDR box and its icon start hidden.
            hdrPictureBox1.Visible = false;
            pbHdrPOIcon.Visible = false;

            toolTipHdrViewAssist.SetToolTip(btnHDRViewAssist, StringTable.STR_HDR_VIEW_ASSIST);
            // Both view-assist buttons occupy the same spot.
            btnHDRViewAssist.Location = btnViewAssist.Location;

            // The HDR box shares the pictureBox1_* paint and mouse handlers, so input on it runs
            // the same code.
            hdrPictureBox1.Paint += new PaintEventHandler(pictureBox1_Paint);
            hdrPictureBox1.MouseDoubleClick += new MouseEventHandler(pictureBox_MouseDoubleClick);
            hdrPictureBox1.MouseDown += new MouseEventHandler(pictureBox1_MouseDown);
            hdrPictureBox1.MouseEnter += new EventHandler(pictureBox1_MouseEnter);
            hdrPictureBox1.MouseLeave += new EventHandler(pictureBox1_MouseLeave);
            hdrPictureBox1.MouseMove += new MouseEventHandler(pictureBox1_MouseMove);
            hdrPictureBox1.MouseUp += new MouseEventHandler(pictureBox1_MouseUp);

            // These refresh the log-gamma display, the rotate buttons and the teleconverter icon
            // once the controls exist.
            updateSelnevelLogGannma();
            updateRotateButton();
            updateTeleconIcon();
        }

        /// <summary>
        /// Removing with a new delegate instance works because delegates compare by target and
        /// method. This detaches the control-panel and static guide-line hooks added in
        /// lvFitPanel_Load.
        /// </summary>
        private void OnUnloadControl(object sender, EventArgs e)
        {
            lvCtrlPanel.overlayImgInfoChanged -= new OverlayImageEventHandler(overlayImgInfoChangedHandler);
            lvCtrlPanel.gridDispChanged -= new EventHandler(gridDispChanged);
            LvGuideLineCtrlPanel.getGuideLineImaheSize -= new GetPixelSizeHandler(getLvImageSize);
            this.Disposed -= new EventHandler(OnUnloadControl);
        }

        /// <summary>
        /// Can be raised off the UI thread. In that case it re-posts itself with BeginInvoke and
        /// returns, and the real work runs later on the control's thread.
        /// </summary>
        public void ReloadLensDistanceSetting(object sender, StateEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new StateEventHandler(ReloadLensDistanceSetting), sender, e);
                return;
            }
            // State 0 turns drawing off, hides picLensDistance and sets the normal button images.
            // Any other state turns drawing on and sets the selected images, and this method does
            // not show the picture.
            if (e.State == 0u)
            {
                isDrawLensDistance = false;
                picLensDistance.Visible = false;
                btnLensDistance.ImageNormal = LiveViewResource.EU_LV_LENS_DIST_N;
                btnLensDistance.ImageDisabled = LiveViewResource.EU_LV_LENS_DIST_D;
                btnLensDistance.ImageFocused = LiveViewResource.EU_LV_LENS_DIST_FO;
                btnLensDistance.ImageMouseOver = LiveViewResource.EU_LV_LENS_DIST_R;
                btnLensDistance.ImageClicked = LiveViewResource.EU_LV_LENS_DIST_C;
            }
            else
            {
                isDrawLensDistance = true;
                btnLensDistance.ImageNormal = LiveViewResource.EU_LV_LENS_DIST_F;
                btnLensDistance.ImageDisabled = LiveViewResource.EU_LV_LENS_DIST_D;
                btnLensDistance.ImageFocused = LiveViewResource.EU_LV_LENS_DIST_SR;
                btnLensDistance.ImageMouseOver = LiveViewResource.EU_LV_LENS_DIST_SR;
                btnLensDistance.ImageClicked = LiveViewResource.EU_LV_LENS_DIST_SF;
            }
            btnLensDistance.Invalidate();
        }

        /// <summary>
        /// Reports the flag kept by ReloadLensDistanceSetting and InitLensDist.
        /// </summary>
        public bool IsShowingLensDist()
        {
            return isDrawLensDistance;
        }

        /// <summary>
        /// Leaves the caller's size untouched when pictureBox has no image.
        /// </summary>
        private void getLvImageSize(ref Size size)
        {
            if (pictureBox.Image != null)
            {
                size = pictureBox.Image.Size;
            }
        }

        /// <summary>
        /// Only for models that support the rolling/pitching level. The rotate buttons are enabled
        /// only while auto-rotate is off, so manual and automatic rotation cannot both be active.
        /// </summary>
        private void InitRollingPitchingLevel()
        {
            if (cameraController != null && cameraController.CameraModel.IsSupportRollingPitchingLevel)
            {
                btnLevel.Checked = AppSettings.Default.LvDispRollingPitchingLevel;
                checkAutoRotete.Checked = AppSettings.Default.LvAutoRotateWindow;
                btnRotateL.Enabled = btnRotateR.Enabled = !checkAutoRotete.Checked;
            }
        }

        /// <summary>
        /// Refreshes the view-assist button only on models that support the log mode.
        /// </summary>
        private void InitSelnevelLog()
        {
            if (cameraController != null && cameraController.CameraModel.IsSupportSelnevelLog)
            {
                btnViewAssistUpdate();
            }
        }

        /// <summary>
        /// Lays out the lens-distance picture with integer math. With a width of 250 and a height
        /// of 40, the bar region is 200 wide and the focal region starts at 206 with a width of 44.
        /// The bar is then 160 wide at X 10 and Y 32 (40-6-2), and m_limitsHeight is 5.
        /// </summary>
        private void InitLensDist()
        {
            isDrawLensDistance = false;
            int focalMargin = 6;
            mLensDistViewBarRegion = new Rectangle(0, 0,
                picLensDistance.Size.Width / 5 * 4, picLensDistance.Size.Height);
            mLensDistViewFocalRegion = new Rectangle(picLensDistance.Size.Width / 5 * 4 + focalMargin, 0,
                picLensDistance.Size.Width / 5 - focalMargin, picLensDistance.Size.Height);

            m_barHeight = 6;
            m_barWidth = mLensDistViewBarRegion.Size.Width - 40;
            m_barPosX = mLensDistViewBarRegion.Location.X + 10;
            // This keeps the bar 2 pixels above the bottom edge of the region.
            m_barPosY = mLensDistViewBarRegion.Size.Height - m_barHeight - 2;
            m_scaleMagPosY = 0;
            m_scaleMagHeight = 5;
            m_scalePosY = 10;
            m_scaleHeight = 5;
            m_infinityPosY = m_scalePosY;
            m_infinityWidth = 3;
            m_infinityHeight = 5;
            m_indicatorPosY = m_barPosY;
            m_indicatorHeight = m_barHeight;
            m_indicatorWidth = 3;
            InfinityStringPosX = 0;
            IndicatorPosX = 0;
            m_impossibleBarHeight = 1;
            // The limits band is the bar height minus the 1-pixel impossible band.
            m_limitsHeight = m_barHeight - m_impossibleBarHeight;

            // Saved status 1 or 2 is sent to the camera as 0 or 1 with property 0x01000466. Every
            // status then updates the menu checks and the button images through
            // ReloadLensDistanceSetting. For example, status 2 sends 1 and shows the selected
            // images, while status 0 sends nothing and hides the picture.
            if (cameraController != null && cameraController.CameraModel.IsLensDistDispCam)
            {
                int lensDistStatus = AppSettings.Default.LensDistStatus;
                if (lensDistStatus == 1 || lensDistStatus == 2)
                {
                    cameraController.actionPerformed("setproperty",
                        new PropertyChangedEventArgs(0x01000466u, 0, 4, lensDistStatus - 1));
                    isDrawLensDistance = true;
                }
                lvLensDistansMenuStrip1.updateCheckStatus(lensDistStatus);
                ReloadLensDistanceSetting(this, new StateEventArgs((uint)lensDistStatus));
            }
        }

        /// <summary>
        /// Wraps the text once and raises only the event that matches the type. Nothing happens
        /// when that event has no subscribers or the type is neither Message nor Warning.
        /// </summary>
        private void dispUserMessage(UserMessageType type, string str)
        {
            LVDispUserMessageArgs args = new LVDispUserMessageArgs(str);
            switch (type)
            {
                case UserMessageType.Message:
                    if (dispUserMessageForMessage != null)
                    {
                        dispUserMessageForMessage(this, args);
                    }
                    break;
                case UserMessageType.Warning:
                    if (dispUserMessageForWarning != null)
                    {
                        dispUserMessageForWarning(this, args);
                    }
                    break;
            }
        }
    }
}
