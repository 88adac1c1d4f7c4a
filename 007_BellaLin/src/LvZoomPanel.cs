/*
 * Shows the magnified live-view frame from a connected camera and lets the user move the magnified
 * area, change the zoom step, rotate the view, pick a white-balance point and trigger AF. The host
 * must call SetCameraController and assign LvCtrlPanel before ZoomPanel_Load, which adds an HDR
 * picture box over the normal one. OnUpdateImage is then fed each frame and copies its zoom
 * factor, area rectangle, focus info and rotation into fields that every helper reads. Camera
 * property, warning, AF and power-zoom events may arrive off the UI thread and are marshalled onto
 * it before they touch those fields or controls. Navigation buttons, number-pad keys and mouse
 * drags all compute a new top-left in sensor coordinates, clamp it with clipPosition and send it
 * through setFocusPosition, while painting maps sensor AF rectangles back onto the screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using EDSDKLib;
using static EDSDKLib.EDSDK;
using System.Runtime.InteropServices;
using BellaLin.Properties;
using System.Resources;

namespace BellaLin
{
    /// <summary>
    /// ライブビュー拡大を実装している。
    /// </summary>
    public partial class LvZoomPanel : UserControl
    {
        /// <summary>
        /// Set only through SetCameraController; most methods dereference it without a null check,
        /// so they assume it was set before any event or click reaches them.
        /// </summary>
        private CameraController cameraController;
        /// <summary>
        /// Eyedropper cursor shown over the image while click-to-set white balance is active;
        /// MouseDown compares the picture box's current cursor with this instance to decide whether
        /// a click may set WB.
        /// </summary>
        private Cursor spoitCursor;
        /// <summary>
        /// Current rotation of the displayed frame, taken from each frame in OnUpdateImage and
        /// possibly overridden by auto-rotate. Every coordinate helper (Move*, getClickPosition,
        /// rotateRect, drag handling) branches on it, and a flip value matches none of their
        /// branches.
        /// </summary>
        private RotateFlipType rotateType = RotateFlipType.RotateNoneFlipNone;

        /// <summary>
        /// Written to AppSettings by Handle_Click.
        /// </summary>
        private bool isControlMinimized = false;

	    /// <summary>
	    /// Top-left of the magnified area in sensor coordinates as last reported by a frame; all
	    /// navigation starts from it.
	    /// </summary>
	    private Point focusPoint;
	    private Point imagePoint = new Point(0,	0);		// 通常ライブビュー表示左上からの位置
	    /// <summary>
	    /// Magnified area in sensor coordinates from the latest frame; clipPosition uses its size
	    /// to keep the area inside BaseSize.
	    /// </summary>
	    private Rectangle zoomRect = new Rectangle();

        /// <summary>
        /// Zoom factor of the most recent frame, recorded before OnUpdateImage's early returns. 1
        /// is unmagnified, 5 or 6 the middle step and 10, 15 or 16 the top step; zoom buttons, WB
        /// clicks and the scaling helpers choose their branch from it.
        /// </summary>
        private int latestZoomFactor;
        /// <summary>
        /// Message filter values for PeekMessage in DoPaintEvent; PM_REMOVE takes the message off
        /// the queue so dispatching it does not leave a copy behind.
        /// </summary>
        private const int WM_PAINT = 0x000F;
        private const int PM_NOREMOVE = 0x0000;
        private const int PM_REMOVE = 0x0001;
        /// <summary>
        /// Full image size in sensor coordinates, first the large JPEG size and then each frame's
        /// ImageSize; clipPosition bounds the magnified area by it.
        /// </summary>
        private Size baseSize;
        /// <summary>
        /// Last position sent by the key handler or set through FocusPoint; ZoomView_KeyDown sends
        /// only when its result differs from this, so a key that cannot move the area sends
        /// nothing.
        /// </summary>
        private Point previousPoint;
        private EdsVRLensData VRLensData = new EdsVRLensData();
        /// <summary>
        /// Union of all screen bounds, computed on the first CheckContainWindow call and reused
        /// afterwards.
        /// </summary>
        private Rectangle rectAllWindow;

        /// <summary>
        /// Selects which of the two message events dispUserMessage raises.
        /// </summary>
        private enum UserMessageType
        {
            /// <summary>
            /// メッセージ
            /// </summary>
            Message = 0,
            /// <summary>
            /// ワーニング
            /// </summary>
            Warning=1,
        }
        /// <summary>
        /// Raised by dispUserMessage with the text to show; an empty string is sent to clear a
        /// warning that is on screen.
        /// </summary>
        public event LVDispUserMessageHandler dispUserMessageForMessage;
        public event LVDispUserMessageHandler dispUserMessageForWarning;
        
        /// <summary>
        /// PZAメニュー表示処理ハンドラ
        /// </summary>
        public event EventHandler dispPZADlgHandler;

        /// <summary>
        /// PZAメニュー閉じる処理ハンドラ
        /// </summary>
        public event EventHandler closePZADlgHandler;

        /// <summary>
        /// Focus info delivered through property 260 in the property-change handler; OnUpdateImage
        /// checks it instead of liveFocusInfo when lvAfMode is 0.
        /// </summary>
        private EdsFocusInfo quickFocusInfo;
        /// <summary>
        /// Focus info copied from each processed frame; pictureBox_Paint draws its valid points as
        /// AF frames.
        /// </summary>
        private EdsFocusInfo liveFocusInfo;
        /// <summary>
        /// Cached camera AF settings, seeded in SetCameraController and refreshed by property
        /// events; they decide how frames are handled, whether AF frames are drawn and whether
        /// btnAfFrame is enabled.
        /// </summary>
        private uint lvAfMode;
        private uint afMode;
        /// <summary>
        /// AF frame rectangles in picture-box client coordinates from the last paint, or null when
        /// none were drawn; double-click hit-tests against them.
        /// </summary>
        private Rectangle[] afFrames;
        /// <summary>
        /// Lens state; the value 1 counts as ready for power zoom and also triggers a rotate-button
        /// refresh.
        /// </summary>
        private uint lensStatus = 0;
        private uint evfViewType = 0;

        /// <summary>
        /// Mouse position where a drag started; MouseUp measures the drag from it.
        /// </summary>
        private Point draggPoint = new Point(0, 0);
        /// <summary>
        /// Hand cursor shown during a drag; MouseUp treats the release as a drag only while the
        /// picture box still shows this instance.
        /// </summary>
        private Cursor draggHandCursor;

        /// <summary>
        /// Camera orientation from the latest frame, read by updateImageRoteteType when auto-rotate
        /// is on.
        /// </summary>
        private EdsCameraPos cameraPos=new EdsCameraPos();
	    private LVControlPanel lvCtrlPanel;
        /// <summary>
        /// Second picture box created in ZoomPanel_Load and shown over the normal one for HDR
        /// frames; it is null until that method runs.
        /// </summary>
        private HDRPictureBox hdrPictureBoxZoom;

        public LVControlPanel LvCtrlPanel
        {
            get { return lvCtrlPanel; }
            set { lvCtrlPanel = value; }
        }
        /// <summary>
        /// Loads both custom cursors from embedded resource bytes, sets the tooltip texts and
        /// starts with the rotation currently held in LiveViewAdopter.
        /// </summary>
        public LvZoomPanel()
        {
            InitializeComponent();
            Stream msCurSpoit = new MemoryStream(BellaLin.Properties.Resources.spoitCursor);
            this.spoitCursor = new Cursor(msCurSpoit);

            this.draggHandCursor = new Cursor(new MemoryStream(BellaLin.Properties.Resources.EU_LV_HAND_TOOL_N));

            this.toolTipZoom.SetToolTip(this.btnZoomX1, StringTable.STR_NO_MAGNIFICATION);
            this.toolTipZoom_5.SetToolTip(this.btnZoomX5, StringTable.STR_5_MAGNIFICATION);
            this.toolTipZoom_10.SetToolTip(this.btnZoomX10, StringTable.STR_10_MAGNIFICATION);
            this.toolTipRotateL.SetToolTip(this.btnRotateL, StringTable.STR_ROTATE_L);
            this.toolTipRotateR.SetToolTip(this.btnRotateR, StringTable.STR_ROTATE_R);
            this.toolTiplvAfFrame.SetToolTip(this.btnAfFrame, StringTable.STR_AF_FRAME_DISP);
            this.toolTipAutoRotate.SetToolTip(this.checkAutoRotete, StringTable.STR_AUTO_ROTATE);
            this.toolTipViewAssist.SetToolTip(this.btnViewAssist, StringTable.STR_VIEW_ASSIST);
            this.toolTipPZA.SetToolTip(this.btnPZA, StringTable.STR_PZA_TOOLTIP);
            this.toolTipHdrViewAssist.SetToolTip(this.btnHDRViewAssist, StringTable.STR_HDR_VIEW_ASSIST);
            this.toolTipLRJump.SetToolTip(this.btnChangeLR, StringTable.STR_TOOLTIP_POPEYE_JUMP);

            // The HDR view-assist button occupies the same slot as the view-assist button; the
            // visibility rules elsewhere decide which of the two appears.
            this.btnHDRViewAssist.Location = this.btnViewAssist.Location;

            // Replaces the focused, mouse-over and normal images that InitializeComponent gave the
            // AF-frame toggle.
            this.btnAfFrame.ImageFocused = LiveViewResource.EU_LV_AFFRAME_SC;
            this.btnAfFrame.ImageMouseOver = LiveViewResource.EU_LV_AFFRAME_SC;
            this.btnAfFrame.ImageNormal = LiveViewResource.EU_LV_AFFRAME_F;

            rotateType = LiveViewAdopter.RotateType;

            this.labelLRFocusAdjustMode.Text = StringTable.STR_VR_LR_FOCUS_DIFF_ADJUST_MODE;
        }

        /// <summary>
        /// Always false.
        /// </summary>
        public bool IsKeepZoom
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Setting FocusPoint also resets previousPoint, so after each frame the key handler
        /// compares against the position the camera reported rather than the last key result.
        /// </summary>
        public Point FocusPoint
        {
            get
            {
                return focusPoint;
            }
            set
            {
                focusPoint = value;
                previousPoint = value;
            }
        }
        public Point ImagePoint
        {
            get
            {
                return imagePoint;
            }
            set
            {
                imagePoint = value;
            }
        }

        /// <summary>
        /// Factor of the last frame that passed OnUpdateImage's filters; unlike latestZoomFactor it
        /// is not updated for unmagnified frames that return early.
        /// </summary>
        private int zoomFactor = 1;
        public int ZoomFactor
        {
            get
            {
                return zoomFactor;
            }
            set
            {
                zoomFactor = value;
            }
        }
        /// <summary>
        /// Distance one navigation step moves the magnified area, in sensor coordinates; these
        /// defaults are replaced by EvfZoomStepX and EvfZoomStepY in SetCameraController.
        /// </summary>
        private int stepX = 128;
        private int stepY = 384;

        /// <summary>
        /// Exposes zoomRect; clipPosition reads the area size through this property.
        /// </summary>
        public Rectangle ZommRect
        {
            get
            {
                return zoomRect;
            }
            set
            {
                zoomRect = value;
            }
        }
        public Size BaseSize
        {
            get
            {
                return baseSize;
            }
            set
            {
                baseSize = value;
            }
        }
        /// <summary>
        /// Proxy for the AF-frame toggle, whose Checked state gates AF frame drawing in
        /// pictureBox_Paint.
        /// </summary>
        public bool BtnAfFrameChecked
        {
            get
            {
                return btnAfFrame.Checked;
        }
            set
            {
                btnAfFrame.Checked = value;
            }
        }

        /// <summary>
        /// A window handle of 0 makes PeekMessage look at messages for any window of the calling
        /// thread.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool PeekMessage(ref MSG msg, int hwnd, int wMsgFilterMin, int wMsgFilterMax, int RemoveMsg);
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool TranslateMessage(ref MSG lpMsg);
        [DllImport("user32.dll", SetLastError = true)]
        static extern int DispatchMessage(ref MSG lpMsg);

        /// <summary>
        /// Unions every screen's bounds starting from Rectangle.Empty, which sits at the origin, so
        /// the result always contains (0, 0). Two 1920x1080 screens at (0, 0) and (1920, 0) give
        /// (0, 0, 3840, 1080).
        /// </summary>
        Rectangle GetRectAllWindow()
        {
            Rectangle rect = Rectangle.Empty;
            Screen[] screens = Screen.AllScreens;
            for (int i = 0; i < screens.Length; i++)
            {
                rect = Rectangle.Union(rect, screens[i].Bounds);
            }
            return rect;
        }
        /// <summary>
        /// Must run after SetCameraController and after LvCtrlPanel is assigned, because CheckEvfWB
        /// and updateRotateButton dereference both; it must also run before the first frame reaches
        /// OnUpdateImage, which uses hdrPictureBoxZoom.
        /// </summary>
        public void ZoomPanel_Load()
        {
            this.ModifyWindowParam();

            this.checkBoxMaintainZoomUpdate();

            this.controlPanelMinimize(AppSettings.Default.LvZoomHideControlPanel);

            lvCtrlPanel.CheckEvfWB();

            // The HDR box copies the normal picture box's anchor, position, size and size mode so
            // the two overlay exactly.
            hdrPictureBoxZoom = new HDRPictureBox();
            hdrPictureBoxZoom.Anchor = pictureBox.Anchor;
            hdrPictureBoxZoom.Location = pictureBox.Location;
            hdrPictureBoxZoom.Size = pictureBox.Size;
            hdrPictureBoxZoom.SizeMode = pictureBox.SizeMode;

            // Removing pictureBox and adding it again after the HDR box places the HDR box earlier
            // in panel1's control order, so it is drawn in front of pictureBox while both stay
            // behind the icons and labels added in InitializeComponent.
            panel1.Controls.Remove(pictureBox);

            panel1.Controls.Add(hdrPictureBoxZoom);
            panel1.Controls.Add(pictureBox);

            hdrPictureBoxZoom.Initialize();
            hdrPictureBoxZoom.BackColor = Color.FromArgb(230, 230, 230);
            hdrPictureBoxZoom.Visible = false;
            // The HDR box gets the same paint and mouse handlers; they read pictureBox's image and
            // cursor whatever the sender, so input works the same whichever box is visible.
            hdrPictureBoxZoom.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox_Paint);
            hdrPictureBoxZoom.MouseDoubleClick += new MouseEventHandler(this.pictureBox_MouseDoubleClick);
            hdrPictureBoxZoom.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxZoom_MouseDown);
            hdrPictureBoxZoom.MouseLeave += new System.EventHandler(this.pictureBoxZoom_MouseLeave);
            hdrPictureBoxZoom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxZoom_MouseMove);
            hdrPictureBoxZoom.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxZoom_MouseUp);

            updateCanonLogGannma();

            updateRotateButton();

            updateLRFocusAdjustModeLabel();
        }

        /// <summary>
        /// Wires the panel to a camera: picks zoom-button images for the model's zoom type,
        /// subscribes to model events, requests current values and seeds the cached AF, lens,
        /// view-type and step fields. Each call adds another set of subscriptions, including the
        /// auto-rotate Click handler, so it is meant to be called once per controller; a null
        /// controller only clears the field.
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;

            if (this.cameraController != null)
            {
                // LVズーム種別
                if (this.cameraController.CameraModel.CameraTypeOfLvZoom == CameraModel.LV_ZOOM_TYPE.X6_X16)
                    {
                        this.btnZoomX5.ImageDisabled = LiveViewResource.EU_LV_ZOOM6_D;
                        this.btnZoomX5.ImageFocused = LiveViewResource.EU_LV_ZOOM6_R;
                        this.btnZoomX5.ImageFocusedChecked = LiveViewResource.EU_LV_ZOOM6_C;
                        this.btnZoomX5.ImageFocusedUnChecked = LiveViewResource.EU_LV_ZOOM6_R;
                        this.btnZoomX5.ImageMouseOver = LiveViewResource.EU_LV_ZOOM6_R;
                        this.btnZoomX5.ImageMouseOverChecked = LiveViewResource.EU_LV_ZOOM6_SR;
                        this.btnZoomX5.ImageMouseOverUnChecked = LiveViewResource.EU_LV_ZOOM6_R;
                        this.btnZoomX5.ImageNormal = LiveViewResource.EU_LV_ZOOM6_N;
                        this.btnZoomX5.ImageNormalChecked = LiveViewResource.EU_LV_ZOOM6_SF;
                        this.btnZoomX5.ImageNormalUnChecked = LiveViewResource.EU_LV_ZOOM6_N;
                        this.toolTipZoom_5.SetToolTip(this.btnZoomX5, StringTable.STR_6_MAGNIFICATION);

                        this.btnZoomX10.ImageDisabled = LiveViewResource.EU_LV_ZOOM16_D;
                        this.btnZoomX10.ImageFocused = LiveViewResource.EU_LV_ZOOM16_R;
                        this.btnZoomX10.ImageFocusedChecked = LiveViewResource.EU_LV_ZOOM16_C;
                        this.btnZoomX10.ImageFocusedUnChecked = LiveViewResource.EU_LV_ZOOM16_R;
                        this.btnZoomX10.ImageMouseOver = LiveViewResource.EU_LV_ZOOM16_R;
                        this.btnZoomX10.ImageMouseOverChecked = LiveViewResource.EU_LV_ZOOM16_SR;
                        this.btnZoomX10.ImageMouseOverUnChecked = LiveViewResource.EU_LV_ZOOM16_R;
                        this.btnZoomX10.ImageNormal = LiveViewResource.EU_LV_ZOOM16_N;
                        this.btnZoomX10.ImageNormalChecked = LiveViewResource.EU_LV_ZOOM16_SF;
                        this.btnZoomX10.ImageNormalUnChecked = LiveViewResource.EU_LV_ZOOM16_N;
                        this.toolTipZoom_10.SetToolTip(this.btnZoomX10, StringTable.STR_16_MAGNIFICATION);
                    }
                if (this.cameraController.CameraModel.CameraTypeOfLvZoom == CameraModel.LV_ZOOM_TYPE.X6_X15)
                    {
                        this.btnZoomX5.ImageDisabled = LiveViewResource.EU_LV_ZOOM6_D;
                        this.btnZoomX5.ImageFocused = LiveViewResource.EU_LV_ZOOM6_R;
                        this.btnZoomX5.ImageFocusedChecked = LiveViewResource.EU_LV_ZOOM6_C;
                        this.btnZoomX5.ImageFocusedUnChecked = LiveViewResource.EU_LV_ZOOM6_R;
                        this.btnZoomX5.ImageMouseOver = LiveViewResource.EU_LV_ZOOM6_R;
                        this.btnZoomX5.ImageMouseOverChecked = LiveViewResource.EU_LV_ZOOM6_SR;
                        this.btnZoomX5.ImageMouseOverUnChecked = LiveViewResource.EU_LV_ZOOM6_R;
                        this.btnZoomX5.ImageNormal = LiveViewResource.EU_LV_ZOOM6_N;
                        this.btnZoomX5.ImageNormalChecked = LiveViewResource.EU_LV_ZOOM6_SF;
                        this.btnZoomX5.ImageNormalUnChecked = LiveViewResource.EU_LV_ZOOM6_N;
                        this.toolTipZoom_5.SetToolTip(this.btnZoomX5, StringTable.STR_6_MAGNIFICATION);

                        this.btnZoomX10.ImageDisabled = LiveViewResource.EU_LV_ZOOM15_D;
                        this.btnZoomX10.ImageFocused = LiveViewResource.EU_LV_ZOOM15_R;
                        this.btnZoomX10.ImageFocusedChecked = LiveViewResource.EU_LV_ZOOM15_C;
                        this.btnZoomX10.ImageFocusedUnChecked = LiveViewResource.EU_LV_ZOOM15_R;
                        this.btnZoomX10.ImageMouseOver = LiveViewResource.EU_LV_ZOOM15_R;
                        this.btnZoomX10.ImageMouseOverChecked = LiveViewResource.EU_LV_ZOOM15_SR;
                        this.btnZoomX10.ImageMouseOverUnChecked = LiveViewResource.EU_LV_ZOOM15_R;
                        this.btnZoomX10.ImageNormal = LiveViewResource.EU_LV_ZOOM15_N;
                        this.btnZoomX10.ImageNormalChecked = LiveViewResource.EU_LV_ZOOM15_SF;
                        this.btnZoomX10.ImageNormalUnChecked = LiveViewResource.EU_LV_ZOOM15_N;
                        this.toolTipZoom_10.SetToolTip(this.btnZoomX10, StringTable.STR_15_MAGNIFICATION);
                    }


                // These handlers may be invoked off the UI thread; each re-posts itself with
                // BeginInvoke before touching controls.
                this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(cameraPropertyChangedEventHandler);
                this.cameraController.CameraModel.AfOnResult += new VirtualCameraEventHandler(afOnResult);
                this.cameraController.CameraModel.Warning+=new WarningEventHandler(updateWarning);
                this.BaseSize = this.cameraController.CameraModel.LargeJpegSize;

                lvTempWarning1.setCameraController(cameraController);
                lvTempWarningMovie1.setCameraController(cameraController);
                lvTempWarningBar1.setCameraController(cameraController);

                // Requests the current values of these properties through the controller's
                // getproperty action.
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_TempStatus, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(16778357, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(16778366, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(16778509, 0));

                this.lvAfMode = this.cameraController.CameraModel.EvfAFMode;
                this.afMode = this.cameraController.CameraModel.AFMode;
                this.lensStatus = this.cameraController.CameraModel.LensStatus;
                this.evfViewType = this.cameraController.CameraModel.EvfViewType;
                this.stepX = this.cameraController.CameraModel.EvfZoomStepX;
                this.stepY = this.cameraController.CameraModel.EvfZoomStepY;
                this.hdrViewAssistMenuStrip1.SetCameraController(cameraController);
                lvViewModeDisp1.setCameraController(cameraController);


                // Runs after lvAfMode and afMode are seeded, because the button's Enabled state
                // depends on both.
                this.btnAfFrameUpdate();

                this.initRollingPitchingLevel();
                this.checkAutoRotete.Click += this.checkAutoRotete_CheckedChanged;

                this.InitCanonLog();
                // Power-zoom changes are tracked only for supporting models; other models simply
                // hide the PZA button.
                if (this.cameraController.CameraModel.IsSupportPowerZoom)
                {
                    this.cameraController.CameraModel.PowerZoomInfoChanged += new StateEventHandler(pzInfoChangedEventHandler);
                    this.pzaCtrlUpdate();
                } else
                {
                    this.btnPZA.Visible = false;
                }


                // Runs last so the rotate controls reflect the lens known at connection time.
                this.updateRotateButton();

            }
        }

        /// <summary>
        /// With a VR lens, rotation is reset to none and every rotate control is disabled;
        /// otherwise auto-rotate is enabled and the manual rotate buttons are enabled only while
        /// auto-rotate is off. Requires cameraController to be set.
        /// </summary>
        private void updateRotateButton()
        {
            if (VRLensUtilty.IsVRLens(this.cameraController.CameraModel))
            {
                // Writes the shared LiveViewAdopter rotation only when it is not already none.
                if (LiveViewAdopter.RotateType != RotateFlipType.RotateNoneFlipNone)
                {
                    LiveViewAdopter.RotateType = RotateFlipType.RotateNoneFlipNone;
                }
                checkAutoRotete.Checked = false;
                checkAutoRotete.Enabled = false;
                btnRotateL.Enabled = false;
                btnRotateR.Enabled = false;
                return;
            }

            checkAutoRotete.Enabled = true;
            btnRotateL.Enabled = btnRotateR.Enabled = !checkAutoRotete.Checked;
        }

        /// <summary>
        /// ローリングピッチ情報表示のための初期化処理
        /// </summary>
        private void initRollingPitchingLevel()
        {
            // Without a controller the auto-rotate toggle keeps its designer visibility.
            if (cameraController != null)
            {
                // 表示非表示切り替え
                checkAutoRotete.Visible = cameraController.CameraModel.IsSupportRollingPitchingLevel;
            }
        }

        /// <summary>
        /// CanonLog表示のための初期化処理
        /// </summary>
        private void InitCanonLog()
        {
            // Only log-capable models refresh the view-assist buttons here; others keep the
            // current button state.
            if (cameraController != null)
            {
                if (cameraController.CameraModel.IsSupportCanonLog)
                {
                    // ビューアシスト表示切替
                    this.btnViewAssistUpdate();
                }
            }
        }

        /// <summary>
        /// ユーザーメッセージを通知します。
        /// 通知内容は、拡大表示エリアの左上に表示されます。
        /// </summary>
        /// <param name="type">メッセージ種別</param>
        /// <param name="str">表示文字列</param>
        private void dispUserMessage(UserMessageType type, String str)
        {
            // Each message type maps to its own event; with no subscriber the text is dropped.
            LVDispUserMessageArgs arg = new LVDispUserMessageArgs(str);

            switch (type)
            {
                case UserMessageType.Message:
                    if (dispUserMessageForMessage != null)
                    {
                        dispUserMessageForMessage(this, arg);
                    }
                    break;
                case UserMessageType.Warning:
                    if (dispUserMessageForWarning != null)
                    {
                        dispUserMessageForWarning(this, arg);
                    }
                    break;
            }
        }

        private void ZoomView_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /**
        * EVF DATAイベントで呼ばれる。EVF DATAを表示する。
        * @param sender	指定無
        * @param e		変更されたEVFイメージ
        */
        public void OnUpdateImage(Object sender, EvfImageEventArgs e)
        {
            // Frames carrying an SDK error are ignored, leaving the previous image on screen.
            if (e.EdsError != EDS_ERR.OK)
                return;

            // latestZoomFactor is updated even for frames dropped below, so the zoom buttons
            // always act on the newest factor; an unmagnified frame is dropped unless lvAfMode is
            // 2.
            this.latestZoomFactor = e.ZoomFactor;
            if (this.latestZoomFactor == 1 && this.lvAfMode != 2)
                return;

            // Invoke blocks the calling thread until the UI thread has handled the frame;
            // exceptions from it, such as when the control is already disposed, are swallowed and
            // the frame is lost.
            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new EvfImageEventHandler(OnUpdateImage), new object[] { sender, e });
                }
                catch { }
                return;
            }

            // In lvAfMode 2, an afMode other than 3 leaves magnification through
            // btnLiveView_Click; with afMode 3 an unmagnified frame is skipped.
            if (this.lvAfMode == 2)
            {
                if (this.afMode != 3)
                {
                    // ライブビューに変更
                    this.btnLiveView_Click(this, EventArgs.Empty);
                    return;
                }
                else
                {
                    //新しい被写体が来たら、なにもしない。
                    if (this.latestZoomFactor == 1)
                        return;
                }
            }

            // Copies the frame's geometry into the fields used by navigation and drawing; setting
            // FocusPoint also resets previousPoint.
            this.ImagePoint = e.ImagePoint;
            this.ZoomFactor = e.ZoomFactor;
            this.liveFocusInfo = e.FocusInfo;
            this.zoomRect = e.ZoomRect;
            this.FocusPoint = e.ZoomRect.Location;
            this.BaseSize = e.ImageSize;
            this.VRLensData = e.VRLensData;

            this.updateZoomBtn();

            // Sets UsedBitmap on the event args to record that this panel kept the bitmap; the
            // previous image is disposed only after the new one is assigned, so the picture box
            // never holds a disposed image.
            Image bitmap = e.Bitmap;
            e.UsedBitmap = true;

            if (bitmap != null)
            {
                Image im = this.pictureBox.Image;
                // The frame's rotation is applied first and auto-rotate may override it using
                // cameraPos, which still holds the previous frame's position because it is updated
                // further down.
                this.rotateType = e.RotateType;

                this.updateImageRoteteType();

                this.pictureBox.Image = bitmap;

                // ImageType 1 means HDR: the same bitmap also goes to the HDR box, which is shown
                // over pictureBox; any other type hides the HDR box.
                bool isHdrMode = (e.ImageType == 1);

                if (isHdrMode && bitmap as Bitmap != null)
                    hdrPictureBoxZoom.Image = bitmap as Bitmap;

                hdrPictureBoxZoom.Visible = isHdrMode;

                if (im != null)
                {
                    im.Dispose();	//前回画像のメモリは確実に破棄
                }
                im = null;

                this.cameraPos = e.CameraPos;

                // The HDR icon follows Hdr2gSetting 1; the HDR view-assist button and icon appear
                // only for non-HDR frames with that setting, and the button also needs
                // HdrViewAssistModeRec other than 2.
                pbHdrPOIcon.Visible = (cameraController.CameraModel.Hdr2gSetting == 1);

                btnHDRViewAssist.Visible =
                        e.ImageType != 1
                        &&
                        cameraController.CameraModel.Hdr2gSetting == 1 &&
                        cameraController.CameraModel.HdrViewAssistModeRec != 2;
                pbVAssistIcon.Visible =
                        e.ImageType != 1
                        &&
                        cameraController.CameraModel.Hdr2gSetting == 1;
            }
            // While AF is on, every focus point whose low four justFocus bits are nonzero calls
            // AutoAfOff, once per such point; with lvAfMode 0 the points come from quickFocusInfo.
            // This runs even when the frame carried no bitmap.
            if (cameraController.CameraModel.IsAFOn)
            {
                EdsFocusInfo info = this.lvAfMode == 0 ? this.quickFocusInfo : this.liveFocusInfo;
                // AF停止判定
                for (int i = 0; i < info.pointNumber; i++)
                {
                    if ((info.focusPoint[i].justFocus & 0x0000000F) != 0)
                    {
                        // AF停止
                        this.lvCtrlPanel.AutoAfOff();
                    }
                }
            }

            // For a VR lens the guide labels sit a quarter and three quarters across the drawn
            // image, 10 px below its top; a 960-wide image at X 0 puts them at X 240 and X 720.
            if (VRLensUtilty.IsVRLens(this.cameraController.CameraModel))
            {
                Rectangle rect = this.getImageRectangle();
                Point imagepos = rect.Location;
                Size imagesize = rect.Size;

                int L_posx = imagepos.X + imagesize.Width / 4;//This variable contain horizontal Position on screen of "L" camera Separator
                int L_posy = imagepos.Y + 10;//This variable contain vertical Position on screen of "L" camera Separator

                int R_posx = imagepos.X + imagesize.Width / 4 * 3;
                int R_posy = imagepos.Y + 10;

                this.labelPopeyeGuideL.Location = new System.Drawing.Point(L_posx, L_posy);
                this.labelPopeyeGuideR.Location = new System.Drawing.Point(R_posx, R_posy);

                // Only one guide label is visible at a time: side 0 shows the right-hand label
                // reading L, otherwise the left-hand one reads R, or ADJ-R while LRFocusDiffMode
                // is 1.
                if (this.VRLensData.activeImageSide == 0)
                {
                    this.labelPopeyeGuideR.Visible = true;
                    this.labelPopeyeGuideR.Text = "L";

                    this.labelPopeyeGuideL.Visible = false;

                }
                else
                {
                    this.labelPopeyeGuideL.Visible = true;
                    if (this.cameraController.CameraModel.LRFocusDiffMode == 1) {
                        // 両眼レンズの左右ビントずれ調整モード
                        this.labelPopeyeGuideL.Text = "ADJ-R";
                    } else {
                        this.labelPopeyeGuideL.Text = "R";
                    }

                    this.labelPopeyeGuideR.Visible = false;
                }
                this.btnChangeLR.Visible = true;
            } else
            {
                this.labelPopeyeGuideL.Visible = false;
                this.labelPopeyeGuideR.Visible = false;
                this.btnChangeLR.Visible = false;
            }
            // Refreshed on every frame so the label follows the drawn image rectangle.
            updateLRFocusAdjustModeLabel();
        }

        /// <summary>
        /// Blacks out the current frame in place, only while magnified (factors 5, 6, 10, 15, 16);
        /// at factor 1 nothing happens. It draws into pictureBox.Image directly, so an image must
        /// already be set.
        /// </summary>
        private void drawBlackImageView()
        {
            if (this.latestZoomFactor == 5
                || this.latestZoomFactor == 6
                || this.latestZoomFactor == 10
                || this.latestZoomFactor == 15
                || this.latestZoomFactor == 16
                )
            {
                Graphics g = Graphics.FromImage(this.pictureBox.Image);
                g.FillRectangle(Brushes.Black, g.VisibleClipBounds);
                g.Dispose();
                this.pictureBox.Invalidate();
            }
        }

        /// <summary>
        /// Checks exactly one zoom button for a known factor: 1 for x1, 5 or 6 for x5, 10, 15 or 16
        /// for x10. An unlisted factor leaves all three unchanged.
        /// </summary>
        private void updateZoomBtn()
        {
            switch (this.latestZoomFactor)
            {
                case 1:
                    this.btnZoomX1.Checked = true;
                    this.btnZoomX5.Checked = false;
                    this.btnZoomX10.Checked = false;
                    break;

                case 5:
                case 6:
                    this.btnZoomX1.Checked = false;
                    this.btnZoomX5.Checked = true;
                    this.btnZoomX10.Checked = false;
                    break;

                case 10:
                case 15:
                case 16:
                    this.btnZoomX1.Checked = false;
                    this.btnZoomX5.Checked = false;
                    this.btnZoomX10.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Shown only for the two lens kinds tested here while LRFocusDiffMode is 1, centred on the
        /// drawn image and shifted 40 px right and down. Example: image at X 0, width 960, label
        /// preferred width 200 gives X = 0 + 480 - 100 + 40 = 420.
        /// </summary>
        private void updateLRFocusAdjustModeLabel() {
            if (this.cameraController == null) {
                return;
            }
            if (VRLensUtilty.IsOliveLens(this.cameraController.CameraModel) || VRLensUtilty.IsJeepLens(this.cameraController.CameraModel)) {
                if (this.cameraController.CameraModel.LRFocusDiffMode == 1) {
                    this.labelLRFocusAdjustMode.Visible = true;
                    Rectangle rect = this.getImageRectangle();
                    Point imagepos = rect.Location;
                    Size imagesize = rect.Size;
                    this.labelLRFocusAdjustMode.Location = new Point(
                        imagepos.X + imagesize.Width / 2 - this.labelLRFocusAdjustMode.PreferredWidth / 2 + 40,
                        imagepos.Y + 40
                    );
                    return;
                }
            }
            this.labelLRFocusAdjustMode.Visible = false;
        }

	    /// <summary>
	    /// 本クラスは、フォーカスが当たって最前面となるため、以下のアプリから呼び出して実装する
	    /// </summary>
	    public void lvZoomPanel_Activated()
	    {
            // Restores the saved auto-rotate choice when the model supports it and no VR lens is
            // mounted, enabling manual rotation only while auto-rotate is off.
            if (cameraController.CameraModel.IsSupportRollingPitchingLevel && !VRLensUtilty.IsVRLens(this.cameraController.CameraModel))
            {
                this.checkAutoRotete.Checked = AppSettings.Default.LvAutoRotateWindow;
                this.btnRotateL.Enabled = this.btnRotateR.Enabled = !this.checkAutoRotete.Checked;
            }

            this.btnViewAssistUpdate();
            // Posts activedEventHandler to run on the UI thread after the current message
            // completes.
            this.BeginInvoke(new EventHandler(activedEventHandler));
	    }

        private void activedEventHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Takes at most one pending WM_PAINT for any window of this thread off the queue and
        /// dispatches it at once; with none pending it does nothing.
        /// </summary>
        private void DoPaintEvent()
        {
            MSG msg = new MSG();
            if (PeekMessage(ref msg, 0, WM_PAINT, WM_PAINT, PM_REMOVE))
            {
                DispatchMessage(ref msg);
            }
        }

        /// <summary>
        /// Steps the shared rotation 90 degrees counter-clockwise: none to 270, 270 to 180, 180 to
        /// 90, 90 to none. A flip value matches no branch and is saved unchanged. The value is
        /// persisted immediately; rotateType here is refreshed from the next frame.
        /// </summary>
        private void btnRotateL_Click(object sender, EventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvRotate);

            if (LiveViewAdopter.RotateType == RotateFlipType.RotateNoneFlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.Rotate270FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate270FlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.Rotate180FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate180FlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.Rotate90FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate90FlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.RotateNoneFlipNone;
            }
            AppSettings.Default.LvRotateType = (int)LiveViewAdopter.RotateType;
            AppSettings.Default.Save();

            // Turning the tooltip off and on again hides any tip still showing over the button
            // after the click.
            this.toolTipRotateL.Active = false;
            this.toolTipRotateL.Active = true;
        }

        /// <summary>
        /// Steps the shared rotation 90 degrees clockwise: none to 90, 90 to 180, 180 to 270, 270
        /// to none, persisting the result as the left button does.
        /// </summary>
        private void btnRotateR_Click(object sender, EventArgs e)
        {
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvRotate);

            if (LiveViewAdopter.RotateType == RotateFlipType.RotateNoneFlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.Rotate90FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate90FlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.Rotate180FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate180FlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.Rotate270FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate270FlipNone)
            {
                LiveViewAdopter.RotateType = RotateFlipType.RotateNoneFlipNone;
            }
            //save the object’s properties
            AppSettings.Default.LvRotateType = (int)LiveViewAdopter.RotateType;
            AppSettings.Default.Save();

            this.toolTipRotateR.Active = false;
            this.toolTipRotateR.Active = true;
        }

        /// <summary>
        /// Flips the minimised flag through controlPanelMinimize and stores isControlMinimized in
        /// AppSettings.
        /// </summary>
        private void Handle_Click(object sender, EventArgs e)
        {
            this.controlPanelMinimize(!this.isControlMinimized);

            AppSettings.Default.LvZoomHideControlPanel = this.isControlMinimized;
            AppSettings.Default.Save();

        }

        // ズーム用UIの最小化切り替え
        private void controlPanelMinimize(Boolean min)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Starts from the camera's last reported top-left, moves one step toward the top of the
        /// rotated view, clamps inside the image and sends it; the other three arrow buttons work
        /// the same way.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            Point newPos = this.FocusPoint;
            this.MoveUp(ref newPos);

            newPos = this.clipPosition(newPos);
            this.setFocusPosition(newPos.X, newPos.Y);
        }

        /// <summary>
        /// Rotation-aware step to the right, then clamp and send.
        /// </summary>
        private void btnRight_Click(object sender, EventArgs e)
        {
            Point newPos = this.FocusPoint;
            this.MoveRight(ref newPos);

            newPos = this.clipPosition(newPos);
            this.setFocusPosition(newPos.X, newPos.Y);
        }

        /// <summary>
        /// Rotation-aware step to the left, then clamp and send.
        /// </summary>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            Point newPos = this.FocusPoint;
            this.MoveLeft(ref newPos);

            newPos = this.clipPosition(newPos);
            this.setFocusPosition(newPos.X, newPos.Y);
        }

        /// <summary>
        /// Rotation-aware step downward, then clamp and send.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            Point newPos = this.FocusPoint;
            this.MoveDown(ref newPos);

            newPos = this.clipPosition(newPos);
            this.setFocusPosition(newPos.X, newPos.Y);
        }

        /// <summary>
        /// 拡大枠が画面外に移動しないように位置を再計算します。
        /// </summary>
        /// <param name="topLeft">拡大枠座標</param>
        private Point clipPosition(Point topLeft)
        {
            // Clamps the top-left so a zoomRect-sized area stays inside BaseSize. Example:
            // BaseSize 6000x4000, area 600x400, input (5800, -50) gives (5400, 0). The upper bound
            // is applied after the lower one, so an area larger than BaseSize ends at a negative
            // coordinate.
            Point rightbottom = new Point();

            rightbottom.X = topLeft.X;
            int modifyX = this.ZommRect.Width;
            rightbottom.Y = topLeft.Y;
            int modifyY = this.ZommRect.Height;

            if (topLeft.X < 0)
            {
                rightbottom.X = 0;
            }
            if (topLeft.Y < 0)
            {
                rightbottom.Y = 0;
            }
            if (topLeft.X + modifyX > this.BaseSize.Width)
            {
                rightbottom.X = this.BaseSize.Width - modifyX;
            }
            if (topLeft.Y + modifyY > this.BaseSize.Height)
            {
                rightbottom.Y = this.BaseSize.Height - modifyY;
            }

            return rightbottom;
        }

        private void cameraPropertyChangedEventHandler(Object sender, PropertyChangedEventArgs e)
        {
            // Re-posts itself asynchronously, so the raising thread never waits on the UI. The
            // checks below are separate ifs, and one event can match more than one of them, as
            // PropID_Evf_Mode does.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(cameraPropertyChangedEventHandler), new object[] { sender, e });
                return;
            }
            if (e.PropertyID == EDSDK.PropID_Evf_DepthOfFieldPreview)
            {
                uint newZoom = (uint)e.Data;
            }
            if (e.PropertyID == 16778501)
            {
                uint type = (uint)e.Data;
            }

            // A live-view AF mode change refreshes the maintain-zoom state and the AF-frame
            // button.
            if (e.PropertyID == EDSDK.PropID_Evf_AFMode)
            {
                this.lvAfMode = (uint)e.Data;
                this.checkBoxMaintainZoomUpdate();
                this.btnAfFrameUpdate();
            }
            if (e.PropertyID == EDSDK.PropID_AFMode)
            {
                this.afMode = (uint)e.Data;
                this.btnAfFrameUpdate();
            }
            // Property 260 carries focus info, stored for OnUpdateImage's AF-stop check when
            // lvAfMode is 0.
            if (e.PropertyID == 260)
            {
                this.quickFocusInfo = (EdsFocusInfo)e.Data;
            }

            // Any lens status change re-evaluates the PZA button; when the status becomes 1 the
            // rotate controls are refreshed as well.
            if (e.PropertyID == EDSDK.PropID_LensStatus)
            {
                this.lensStatus = (uint)e.Data;
                this.pzaCtrlUpdate();
                if (lensStatus == 1)
                {
                    // The wait runs on the UI thread, so the panel is unresponsive for those 100
                    // ms each time.
                    if (cameraController.CameraModel.LensID == 0)
                    {
                        // バリアングルユニットの場合、0.1秒待機する
                        // バリアングルユニットの場合、バリアング反転後にイベント[PropID_LensStatus(INITIALIZE_COMPLETION)]が何度か発生するため。
                        // 最短だと53msec程発生する事は確認済み
                        System.Threading.Thread.Sleep(100);
                    }
                    updateRotateButton();
                }
            }
            if (e.PropertyID == EDSDK.PropID_Evf_ViewType)
            {
                this.evfViewType = (uint)e.Data;
            }
            // A live-view mode change refreshes the view-assist buttons and the log icon.
            if (e.PropertyID == EDSDK.PropID_Evf_Mode)
            {
                uint movieparam = (uint)e.Data;
                this.btnViewAssistUpdate();

                this.updateCanonLogGannma();
            }
            if (e.PropertyID == 16778516)
            {
                uint evfshutterOff = (uint)e.Data;
                if (evfshutterOff == 1)
                {
                    this.drawBlackImageView();
                }
            }
            // PropID_Record value 4 disables the whole panel, and any other value enables it
            // again.
            if (e.PropertyID == EDSDK.PropID_Record)
            {
                this.Enabled = ((uint)e.Data == 4) ? false : true;
            }
            if (e.PropertyID == 16778511)
            {
                uint powerZoomPosition = (uint)e.Data;
            }
            if (e.PropertyID == EDSDK.PropID_SaveTo)
            {
                this.checkBoxMaintainZoomUpdate();
            }
            if (e.PropertyID == 16778275)
            {
                uint viewtype = (uint)e.Data;
                this.pzaCtrlUpdate();
            }
            // Second check on PropID_Evf_Mode: unless the decoded movie mode is 8, the new value
            // is passed to isDigitalZoom.
            if (e.PropertyID == EDSDK.PropID_Evf_Mode)
            {
                uint val = (uint)e.Data;

                uint mode = LiveViewMovieFuncSettingEx.decodeMovieParam(cameraController.CameraModel.MovieParam).mode;
                
                if (mode != 8)
                    LiveViewMovieFuncSettingEx.isDigitalZoom(val, cameraController.CameraModel.MovieParam);
            }
            // Property 16777241 refreshes the same view-assist and log displays as a mode change.
            if (e.PropertyID == 16777241)
            {
                this.btnViewAssistUpdate();
                this.updateCanonLogGannma();
            }
            if (e.PropertyID == EDSDK.PropID_HDR_VAssist_mode_rec)
            {
                this.btnViewAssistUpdate();
            }
            if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                uint val = (uint)e.Data;
            }
            // Both these properties refresh the adjust-mode label.
            if (e.PropertyID == 16778420) {
                this.updateLRFocusAdjustModeLabel();
            }
            if (e.PropertyID == 16778418) {
                this.updateLRFocusAdjustModeLabel();
            }
        }

        /// <summary>
        /// Marshals to the UI thread, then refreshes the PZA button for power-zoom models.
        /// </summary>
        private void pzInfoChangedEventHandler(object sender, StateEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new StateEventHandler(pzInfoChangedEventHandler), new object[] { sender, e });
                return;
            }
            if (this.cameraController.CameraModel.IsSupportPowerZoom)
            {
                this.pzaCtrlUpdate();
            }
        }

        /// <summary>
        /// Shows the view-assist toggle only for log-capable models whose log display is on,
        /// restoring its checked state from AppSettings; Tab reaches it only while visible. For
        /// HDR, HdrViewAssistModeRec 0 or 1 selects the button and icon image sets; any other value
        /// keeps the button images and shows the generic icon. Hdr2gSetting of uint.MaxValue skips
        /// the HDR part.
        /// </summary>
        private void btnViewAssistUpdate()
        {
            //ビューアシストボタンの表示非表示を決定
            this.btnViewAssist.TabStop = false;
            if (cameraController.CameraModel.IsSupportCanonLog)
            {
                this.btnViewAssist.Visible = cameraController.CameraModel.IsSelnevelLogDipslay;
                this.btnViewAssist.Checked = AppSettings.Default.ViewAsssit;
                this.btnViewAssist.TabStop = cameraController.CameraModel.IsSelnevelLogDipslay;
            }
            else
            {
                this.btnViewAssist.Visible = false;
            }

            //HDRビューアシストボタンの表示切替
            if (cameraController.CameraModel.Hdr2gSetting != uint.MaxValue)
            {
                if (cameraController.CameraModel.HdrViewAssistModeRec == 0)
                {
                    this.btnHDRViewAssist.ImageDisabled = LiveViewResource.EU_LV_HDR_VASSIST_1_D;
                    this.btnHDRViewAssist.ImageFocused = LiveViewResource.EU_LV_HDR_VASSIST_1_FO;
                    this.btnHDRViewAssist.ImageMouseOver = LiveViewResource.EU_LV_HDR_VASSIST_1_R;
                    this.btnHDRViewAssist.ImageNormal = LiveViewResource.EU_LV_HDR_VASSIST_1_N;

                    pbVAssistIcon.Image = LiveViewResource.EU_LV_VA1_DISP;
                }else if (cameraController.CameraModel.HdrViewAssistModeRec == 1)
                {
                    this.btnHDRViewAssist.ImageDisabled = LiveViewResource.EU_LV_HDR_VASSIST_2_D;
                    this.btnHDRViewAssist.ImageFocused = LiveViewResource.EU_LV_HDR_VASSIST_2_FO;
                    this.btnHDRViewAssist.ImageMouseOver = LiveViewResource.EU_LV_HDR_VASSIST_2_R;
                    this.btnHDRViewAssist.ImageNormal = LiveViewResource.EU_LV_HDR_VASSIST_2_N;

                    pbVAssistIcon.Image = LiveViewResource.EU_LV_VA2_DISP;
                }
                else
                {
                    pbVAssistIcon.Image = LiveViewResource.EU_LV_VA_DISP;
                }
                this.btnHDRViewAssist.Invalidate();
            }
        }

        /// <summary>
        /// The PZA button is shown only when lensStatus is 1 and PowerZoomStatus.Fit accepts the
        /// model's status. Every not-ready update raises closePZADlgHandler with null args, whether
        /// or not a dialog is open.
        /// </summary>
        private void pzaCtrlUpdate()
        {
            if (cameraController == null)
            {
                return;
            }
            CameraModel model = this.cameraController.CameraModel;
            if (!model.IsSupportPowerZoom)
            {
                this.btnPZA.Visible = false;
                return;
            }
            bool isLensReady = (this.lensStatus == 1
                                && PowerZoomStatus.Fit(model.PowerZoomStatus));
            if (isLensReady == false && this.closePZADlgHandler != null)
            {
                this.closePZADlgHandler(this, null);
            }
            this.btnPZA.Visible = isLensReady;
        }

        /// <summary>
        /// The log icon follows IsSelnevelLogDipslay, and SelnevelLogGanmma 3 selects its alternate
        /// image; other values use the default image.
        /// </summary>
        private void updateCanonLogGannma()
        {
            if(this.cameraController == null)
            {
                return;
            }
            this.CanonLogDisp.Visible = this.cameraController.CameraModel.IsSelnevelLogDipslay;
            if (this.cameraController.CameraModel.SelnevelLogGanmma == 3)
            {
                this.CanonLogDisp.Image = LiveViewResource.EU_LV_CANONLOG3;
            }
            else
            {
                this.CanonLogDisp.Image = LiveViewResource.EU_LV_CANONLOG;
            }
        }

        private void checkBoxMaintainZoomUpdate()
        {
        }

        /// <summary>
        /// An AF result re-evaluates btnAfFrame on the UI thread.
        /// </summary>
        private void afOnResult(Object sender, VirtualCameraEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VirtualCameraEventHandler(afOnResult), new object[] { sender, e });
                return;
            }
            this.btnAfFrameUpdate();
        }

        /// <summary>
        /// Requests factor 1 only when the last frame was magnified; at factor 1 the click just
        /// resets the tooltips.
        /// </summary>
        private void btnLiveView_Click(object sender, EventArgs e)
        {
            if (this.latestZoomFactor == 5
                || this.latestZoomFactor == 6
                || this.latestZoomFactor == 10
                || this.latestZoomFactor == 15
                || this.latestZoomFactor == 16
                )
            {
                this.changeZoom(1, null);
            }
            // Cycling all three tooltips off and on hides whichever tip was left showing.
            this.toolTipZoom.Active = false;
            this.toolTipZoom_5.Active = false;
            this.toolTipZoom_10.Active = false;
            this.toolTipZoom.Active = true;
            this.toolTipZoom_5.Active = true;
            this.toolTipZoom_10.Active = true;
        }

        /// <summary>
        /// Acts only from the top step (10, 15 or 16); from factor 1 or the middle step nothing is
        /// sent. With an empty LiveViewDispSize list it asks for 5; otherwise the first 5 or 6 in
        /// the list is sent, and a list holding neither sends nothing. Example: the list {1, 6, 15}
        /// sends 6.
        /// </summary>
        private void btnLiveView_x5_Click(object sender, EventArgs e)
        {
            if (this.latestZoomFactor == 10 || this.latestZoomFactor == 15 || this.latestZoomFactor == 16)
            {
                if (this.cameraController.CameraModel.LiveViewDispSize.NumElements == 0)
                {
                    // リストが取得できていない場合
                    this.changeZoom(5, null);
                }
                else
                {
                    for (int i = 0; i < this.cameraController.CameraModel.LiveViewDispSize.NumElements; i++)
                    {
                        int factor = this.cameraController.CameraModel.LiveViewDispSize.PropDesc[i];
                        if (factor == 5 || factor == 6)
                        {
                            this.changeZoom(factor, null);
                            break;
                        }
                    }
                }
            }
            this.toolTipZoom.Active = false;
            this.toolTipZoom_5.Active = false;
            this.toolTipZoom_10.Active = false;
            this.toolTipZoom.Active = true;
            this.toolTipZoom_5.Active = true;
            this.toolTipZoom_10.Active = true;
        }

        /// <summary>
        /// Mirror of the x5 handler: acts only from 5 or 6 and sends the first 10, 15 or 16 in the
        /// list, or 10 when the list is empty; the list {1, 6, 15} sends 15.
        /// </summary>
        private void btnLiveView_x10_Click(object sender, EventArgs e)
        {
            if (this.latestZoomFactor == 5 || this.latestZoomFactor == 6)
            {
                if (this.cameraController.CameraModel.LiveViewDispSize.NumElements == 0)
                {
                    // リストが取得できていない場合
                    this.changeZoom(10, null);
                }
                else
                {
                    for (int i = 0; i < this.cameraController.CameraModel.LiveViewDispSize.NumElements; i++)
                    {
                        int factor = this.cameraController.CameraModel.LiveViewDispSize.PropDesc[i];
                        if (factor == 10 || factor == 15 || factor == 16)
                        {
                            this.changeZoom(factor, null);
                            break;
                        }
                    }
                }
            }
            this.toolTipZoom.Active = false;
            this.toolTipZoom_5.Active = false;
            this.toolTipZoom_10.Active = false;
            this.toolTipZoom.Active = true;
            this.toolTipZoom_5.Active = true;
            this.toolTipZoom_10.Active = true;
        }

        /// <summary>
        /// Wired to Click in SetCameraController. updateRollingPitchingLevel saves the current
        /// rotation first, then this handler overwrites LvRotateType with 0 and saves again, so 0
        /// is the stored value.
        /// </summary>
        void checkAutoRotete_CheckedChanged(object sender, EventArgs e)
        {
            this.updateRollingPitchingLevel();
            AppSettings.Default.LvRotateType = 0;
            AppSettings.Default.Save();
            this.toolTipAutoRotate.Active = false;
            this.toolTipAutoRotate.Active = true;
        }

        /// <summary>
        /// ローリングピッチ情報状態にあわせてページを回転する
        /// </summary>
        private RotateFlipType updateImageRoteteType()
        {
            // Camera orientation is used only with auto-rotate on and cameraPos.status 2:
            // positions 0, 1, 2 and 4 map to none, 90, 270 and 180 degrees, and any other position
            // keeps the current rotateType. The result is written back to LiveViewAdopter, so the
            // manual rotate buttons step from it.
            if (this.checkAutoRotete.Checked)
            {
                if (this.cameraPos.status == 2)
                {
                    switch (this.cameraPos.position)
                    {
                        case 0:    // 0度回転
                            rotateType = RotateFlipType.RotateNoneFlipNone;
                            break;
                        case 1:     // 90度回転
                            rotateType = RotateFlipType.Rotate90FlipNone;
                            break;
                        case 2:     // 270度回転
                            rotateType = RotateFlipType.Rotate270FlipNone;
                            break;
                        case 4:     // 180度回転
                            rotateType = RotateFlipType.Rotate180FlipNone;
                            break;
                    }

                    // 回転角度の更新
                    LiveViewAdopter.RotateType = rotateType;
                }
            }
            return rotateType;
        }


        /// <summary>
        /// Applies and persists the auto-rotate choice only on supporting models without a VR lens;
        /// otherwise nothing is saved here.
        /// </summary>
        private void updateRollingPitchingLevel()
        {
            if (cameraController.CameraModel.IsSupportRollingPitchingLevel && !VRLensUtilty.IsVRLens(this.cameraController.CameraModel))
            {
                this.btnRotateL.Enabled = this.btnRotateR.Enabled = !this.checkAutoRotete.Checked;
                AppSettings.Default.LvAutoRotateWindow = this.checkAutoRotete.Checked;
                AppSettings.Default.LvRotateType = (int)LiveViewAdopter.RotateType;
                AppSettings.Default.Save();
            }
        }

        /// <summary>
        /// In click-WB mode while magnified, the eyedropper appears only inside the drawn image
        /// rectangle, and MouseDown accepts a WB click only with that cursor. At factor 1 or
        /// outside WB mode the cursor is left as it is.
        /// </summary>
        private void pictureBoxZoom_MouseMove(object sender, MouseEventArgs e)
        {

            // ホワイトバランス設定処理
            if (this.lvCtrlPanel.IsClickWB && this.latestZoomFactor != 1)
            {
                Rectangle rect = this.getImageRectangle();
                if (rect.Contains(e.X, e.Y))
                {
                    this.pictureBox.Cursor = this.spoitCursor;
                }
                else
                {
                    this.pictureBox.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Flags a pixel near either end of the range: any channel at 250 or above, or at 73 or
        /// below. (255, 120, 120) warns; (120, 130, 140) does not. Coordinates outside the image
        /// return false, and the image must be a Bitmap because of the cast.
        /// </summary>
        private bool isWarningClickWB(int x, int y)
        {
            int r,g,b;
            int rMax = 250;
            int rMin = 73;
            if (x < 0 || this.pictureBox.Image.Width <= x)
            {
                return false;
            }

            if (y < 0 || this.pictureBox.Image.Height <= y)
            {
                return false;
            }
            Bitmap bitmap = (Bitmap)this.pictureBox.Image;
            Color color = bitmap.GetPixel(x, y);
            r = color.R;
            g = color.G;
            b = color.B;
            if (rMax <= r || rMax <= g || rMax <= b || r <= rMin || g <= rMin || b <= rMin )
            {
                return true;
            }

            return false;
        }

        private void pictureBoxZoom_MouseDown(object sender, MouseEventArgs e)
        {
            // Without an image nothing happens, so both WB clicks and drags need a frame on
            // screen.
            if (this.pictureBox.Image == null)
            {
                return;
            }
            // ホワイトバランス設定処理
            if (this.lvCtrlPanel.IsClickWB)
            {
                // right buttonの場合WB設定を中止
                if (e.Button == MouseButtons.Right)
                {
                    this.CancelClickWB();
                    return;
                }
                // WB撮影モードかどうか
                if (this.pictureBox.Cursor != this.spoitCursor)
                {
                    return;
                }

                // 静止画撮影中はWBセットしない
                if (this.cameraController.CameraModel.JobStatus == 1)
                {
                    return;
                }

                // WB is set only while magnified: the click is converted to sensor coordinates and
                // sent, then the pixels around it are checked for a warning.
                if (this.latestZoomFactor != 1)
                {
                    // クリック位置を計算
                    Point point = this.getClickPosition(new Point(e.X, e.Y));
                    this.clickWhiteBalance(point.X, point.Y);
                    // クリック位置の座標を計算する
                    Rectangle rect = this.getImageRectangle();
                    if (rect.Contains(e.X, e.Y))
                    {
                        //反転・画像切りだしを除去して画像バッファを走査していく
                        Point offset = this.getOffset();
                        int x = e.X - rect.X + offset.X;
                        int y = e.Y - rect.Y + offset.Y;
                        bool isWarning = false;
                        int range = 16;
                        for(int lpy = -range; isWarning == false && lpy <= range; lpy++)
                        {
                            for(int lpx = -range; isWarning == false && lpx <= range; lpx++)
                            {
                                if (isWarningClickWB(x + lpx, y + lpy))
                                {
                                    isWarning = true;
                                }
                            }
                        }
                        // A warning stays until timer1 fires (2000 ms) and clears it; a clean
                        // sample clears any earlier warning at once.
                        if (isWarning)
                        {
                            this.dispUserMessage(UserMessageType.Warning, StringTable.MSG_WB_POINT_WARNING);
                            timer1.Enabled = true;
                        }
                        else
                        {
                            this.dispUserMessage(UserMessageType.Warning, string.Empty);
                        }

                    }
                }
            }
            else
            {
                // Outside WB mode a press starts a drag; the hand cursor tells MouseUp that a drag
                // is under way.
                this.draggPoint = new Point(e.X, e.Y);
                this.pictureBox.Cursor = this.draggHandCursor;
            }
        }



        private void pictureBoxZoom_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBox.Cursor = Cursors.Default;
        }

        private void pictureBoxZoom_MouseUp(object sender, MouseEventArgs e)
        {

            // The area moves opposite to the mouse so the image follows the hand, with the delta
            // remapped for the rotation and applied in screen pixels without scaling. Example, no
            // rotation: a drag of (+50, -20) from focus (1000, 800) gives (950, 820). A
            // zero-length drag sends nothing.
            if (this.pictureBox.Cursor == this.draggHandCursor)
            {
                Point move = new Point(e.X - draggPoint.X, e.Y - draggPoint.Y);

                this.pictureBox.Cursor = this.DefaultCursor;
                Point newFocusPoint = this.FocusPoint;
                if (this.rotateType == RotateFlipType.RotateNoneFlipNone)
                {
                    newFocusPoint.X -= move.X;
                    newFocusPoint.Y -= move.Y;
                }
                if (this.rotateType == RotateFlipType.Rotate90FlipNone)
                {
                    newFocusPoint.Y += move.X;
                    newFocusPoint.X -= move.Y;
                }
                if (this.rotateType == RotateFlipType.Rotate180FlipNone)
                {
                    newFocusPoint.X += move.X;
                    newFocusPoint.Y += move.Y;
                }
                if (this.rotateType == RotateFlipType.Rotate270FlipNone)
                {
                    newFocusPoint.Y -= move.X;
                    newFocusPoint.X += move.Y;
                }

                if (move.X != 0 || move.Y != 0)
                {
                    newFocusPoint = this.clipPosition(newFocusPoint);
                    this.setFocusPosition(newFocusPoint.X, newFocusPoint.Y);
                }
            }
        }
        /// <summary>
        /// マウスの座標から被写体側の座標を計算する。
        /// </summary>
        /// <param name="point">マウスの座標</param>
        /// <returns>被写体の座標</returns>
        private Point getClickPosition(Point point)
        {
            // magnifyx5 over magnifyx5d is the top step's extra magnification over the middle
            // step: 10/5, 15/6 or 16/6, and 1/1 at other factors. The area's centre is ImagePoint
            // plus half the frame size (swapped for 90/270, shrunk by the ratio at the top step),
            // and the click's offset from the client centre is scaled down by the ratio and
            // rotated back.
            int magnifyx5 = 1;
            int magnifyx5d = 1;
            if (this.latestZoomFactor == 10 || this.latestZoomFactor == 15 || this.latestZoomFactor == 16)
            {
                switch (cameraController.CameraModel.CameraTypeOfLvZoom)
                {
                    case CameraModel.LV_ZOOM_TYPE.X6_X16:
                        magnifyx5 = 16;
                        magnifyx5d = 6;
                        break;
                    case CameraModel.LV_ZOOM_TYPE.X6_X15:
                        magnifyx5 = 15;
                        magnifyx5d = 6;
                        break;
                    case CameraModel.LV_ZOOM_TYPE.X5_X10:
                    default:
                        magnifyx5 = 10;
                        magnifyx5d = 5;
                        break;
                }
            }


            Point imagePos = this.ImagePoint;
            // FocusPointは縦横入れ替え
            int width = this.pictureBox.Image.Width;
            int height = this.pictureBox.Image.Height;
            if (this.rotateType == RotateFlipType.Rotate90FlipNone || this.rotateType == RotateFlipType.Rotate270FlipNone)
            {
                width = this.pictureBox.Image.Height;
                height = this.pictureBox.Image.Width;
            }
            // Example, X5_X10 at factor 10, no rotation: a 960x640 frame and ImagePoint (2000,
            // 1500) give centre (2240, 1660); in a 960x640 client a click at (580, 320) is 100 px
            // right of centre, 100 * 5 / 10 = 50, so the result is (2290, 1660).
            if (this.latestZoomFactor == 10 || this.latestZoomFactor == 15 || this.latestZoomFactor == 16)
            {
                width = width * magnifyx5d / magnifyx5;
                height = height * magnifyx5d / magnifyx5;
            }
            Point focusPoint = new Point(
                imagePos.X + width / 2,
                imagePos.Y + height / 2
                );
            int clientWidth = this.pictureBox.ClientRectangle.Width;
            int clientHeight = this.pictureBox.ClientRectangle.Height;
            int clickPositionX = focusPoint.X + (point.X - clientWidth / 2) * magnifyx5d / magnifyx5;
            int clickPositionY = focusPoint.Y + (point.Y - clientHeight / 2) * magnifyx5d / magnifyx5;
            if (this.rotateType == RotateFlipType.Rotate90FlipNone)
            {
                clickPositionX = focusPoint.X + (point.Y - clientHeight / 2) * magnifyx5d / magnifyx5;
                clickPositionY = focusPoint.Y - (point.X - clientWidth / 2) * magnifyx5d / magnifyx5;
            }
            if (this.rotateType == RotateFlipType.Rotate180FlipNone)
            {
                clickPositionX = focusPoint.X - (point.X - clientWidth / 2) * magnifyx5d / magnifyx5;
                clickPositionY = focusPoint.Y - (point.Y - clientHeight / 2) * magnifyx5d / magnifyx5;
            }
            if (this.rotateType == RotateFlipType.Rotate270FlipNone)
            {
                clickPositionX = focusPoint.X - (point.Y - clientHeight / 2) * magnifyx5d / magnifyx5;
                clickPositionY = focusPoint.Y + (point.X - clientWidth / 2) * magnifyx5d / magnifyx5;
            }

            Point vf = new Point(clickPositionX, clickPositionY);
            return vf;

        }

        /// <summary>
        /// Visible part of the image, assuming it is drawn centred and cut to the client area. A
        /// 1200x800 image in a 960x640 client gives (0, 0, 960, 640); an 800x600 image gives (80,
        /// 20, 800, 600). Empty when no image is set.
        /// </summary>
        private Rectangle getImageRectangle()
        {
            if (this.pictureBox.Image == null)
            {
                return Rectangle.Empty;
            }
            int width = this.pictureBox.Image.Width;
            int height = this.pictureBox.Image.Height;
            int clientWidth = this.pictureBox.ClientRectangle.Width;
            int clientHeight = this.pictureBox.ClientRectangle.Height;
            int left = (clientWidth - width) / 2;
            if (left < 0) left = 0;
            int top = (clientHeight - height) / 2;
            if (top < 0) top = 0;
            int w = Math.Min(width, clientWidth);
            int h = Math.Min(height, clientHeight);
            return new Rectangle(left, top, w, h);
        }
        /// <summary>
        /// Counterpart of getImageRectangle: image pixels cut off at the left and top when the
        /// image exceeds the client area, else 0. A 1200x800 image in a 960x640 client gives (120,
        /// 80).
        /// </summary>
        private Point getOffset()
        {
            if (this.pictureBox.Image == null)
            {
                return Point.Empty;
            }
            int width = this.pictureBox.Image.Width;
            int height = this.pictureBox.Image.Height;
            int clientWidth = this.pictureBox.ClientRectangle.Width;
            int clientHeight = this.pictureBox.ClientRectangle.Height;
            int left = (clientWidth - width) / 2;
            if (left > 0) left = 0;
            int top = (clientHeight - height) / 2;
            if (top > 0) top = 0;
            return new Point(-left, -top);
        }

        /// <summary>
        /// Maps a point through the current rotation, with the frame size swapped for 90/270; at 90
        /// degrees with a 960-wide image, (10, 20) becomes (20, 950). Returns Point.Empty with no
        /// image or for a flip value.
        /// </summary>
        private Point deRotatePoint(Point point)
        {
            if (this.pictureBox.Image != null)
            {
                int width = this.pictureBox.Image.Width;
                	int height = this.pictureBox.Image.Height;
                if (this.rotateType == RotateFlipType.Rotate90FlipNone || this.rotateType == RotateFlipType.Rotate270FlipNone)
                    {
                        width = this.pictureBox.Image.Height;
                        	height = this.pictureBox.Image.Width;
                }
                if (this.rotateType == RotateFlipType.RotateNoneFlipNone)
            {
                return new Point(point.X, point.Y);
                }
                if (this.rotateType == RotateFlipType.Rotate90FlipNone)
                {
                    return new Point(point.Y, height - point.X);
                }
                if (this.rotateType == RotateFlipType.Rotate180FlipNone)
                {
                    return new Point(width - point.X, height - point.Y);
                }
                if (this.rotateType == RotateFlipType.Rotate270FlipNone)
                {
                    return new Point(width - point.Y, point.X);
                }
            }
            return Point.Empty;
        }



        /// <summary>
        /// Both setters send a 4-byte value through the controller's setproperty action.
        /// </summary>
        public void whiteBalance(int wb)
        {
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Evf_WhiteBalance, 0, 4, wb));
        }
        public void colorTemperature(int kelvin)
        {
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Evf_ColorTemperature, 0, 4, kelvin));
        }
        /// <summary>
        /// Packs x into the upper 16 bits and y into the lower 16: (300, 200) becomes 300 * 65536 +
        /// 200 = 19661000. The packing holds only for x in 0..32767 and y in 0..65535; a negative y
        /// would also set the upper bits.
        /// </summary>
        public void clickWhiteBalance(int x, int y)
        {

            int param = (x << 16) | y;
            this.cameraController.actionPerformed("SendEvfCommand", new SendCommandEventArgs(260, param));
        }
        /// <summary>
        /// Sends command 259 with the caller's value unchanged.
        /// </summary>
        public void driveLens(int param)
        {
            this.cameraController.actionPerformed("SendEvfCommand", new SendCommandEventArgs(259, param));
        }
        /// <summary>
        /// Sends 1 for on and 0 for off to property 16778501.
        /// </summary>
        public void sharpness(bool on)
        {
            uint param = 0;
            if (on)
            {
                param = 1;
            }
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(16778501, 0, 4, param));
        }

        /// <summary>
        /// ズーム比率の変更。
        /// 一部属性はネガティブフィードバックが設定されているため、API実行時間がかかる。よって非同期とすること。
        /// 
        /// 
        /// </summary>
        /// <param name="param"></param>
        /// <param name="callback"></param>
        public void changeZoom(int param, AsyncCallback callback)
        {
            // AF is turned off before the zoom request goes out; the caller's callback, null for
            // the zoom buttons, is handed to the controller with it.
            if (this.cameraController.CameraModel.IsAFOn)
            {
                this.lvCtrlPanel.AfOff();
            }

            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvZoomDisp);

            // カメラに対し、ズーム種別コマンドの発行。
            // 発行の結果、カメラからプロパティ変更イベントPropID_Evf_Zoomが発行される。
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Evf_Zoom, 0, 4, param), callback);
            
        }

        /// <summary>
        /// 拡大枠の位置を変更します。
        /// </summary>
        /// <param name="x">x座標</param>
        /// <param name="y">y座標</param>
        public void setFocusPosition(int x, int y)
        {

            // Does nothing without a controller; the payload size comes from Marshal.SizeOf of the
            // EdsPoint struct.
            EdsPoint pt = new EdsPoint();
            pt.x = x;
            pt.y = y;
            if (this.cameraController != null)
            {
                int size = System.Runtime.InteropServices.Marshal.SizeOf(pt);
                this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Evf_ZoomPosition, 0, size, pt));
            }
        }

        /// <summary>
        /// Number-pad keys move one step in eight directions, diagonals combining two moves, and 5
        /// jumps to the model's FocusCenterPoint; other keys leave the position as it is.
        /// </summary>
        public void ZoomView_KeyDown(object sender, KeyEventArgs e)
        {
            Point newPos = this.FocusPoint;
            switch (e.KeyCode)
            {
                case Keys.NumPad7:
                    this.MoveUp(ref newPos);
                    this.MoveLeft(ref newPos);
                    break;
                case Keys.NumPad8:
                    this.MoveUp(ref newPos);
                    break;
                case Keys.NumPad9:
                    this.MoveUp(ref newPos);
                    this.MoveRight(ref newPos);
                    break;
                case Keys.NumPad4:
                    this.MoveLeft(ref newPos);
                    break;
                case Keys.NumPad5:
                    newPos = this.cameraController.CameraModel.FocusCenterPoint;
                    break;
                case Keys.NumPad6:
                    this.MoveRight(ref newPos);
                    break;
                case Keys.NumPad1:
                    this.MoveDown(ref newPos);
                    this.MoveLeft(ref newPos);
                    break;
                case Keys.NumPad2:
                    this.MoveDown(ref newPos);
                    break;
                case Keys.NumPad3:
                    this.MoveDown(ref newPos);
                    this.MoveRight(ref newPos);
                    break;
                default:
                    break;
            }

            // Nothing is sent when the result equals previousPoint, and a coordinate of -1 skips
            // clamping and is sent as is.
            if (newPos.X != previousPoint.X || newPos.Y != previousPoint.Y)
            {
                if (newPos.X != -1 && newPos.Y != -1)
                {
                    newPos = this.clipPosition(newPos);
                }
                this.setFocusPosition(newPos.X, newPos.Y);
                previousPoint = newPos;
            }
        }

        /// <summary>
        /// Moves toward the top of the rotated view. Vertical sensor moves use stepY and horizontal
        /// ones stepX, so in a 90 or 270 degree view up changes X by stepX. With the defaults and
        /// no rotation, up from (1000, 800) gives (1000, 416).
        /// </summary>
        private void MoveUp(ref Point point)
        {
            if (this.rotateType == RotateFlipType.RotateNoneFlipNone)
            {
                point.Y -= this.stepY;
            }
            if (this.rotateType == RotateFlipType.Rotate90FlipNone)
            {
                point.X -= this.stepX;
            }
            if (this.rotateType == RotateFlipType.Rotate180FlipNone)
            {
                point.Y += this.stepY;
            }
            if (this.rotateType == RotateFlipType.Rotate270FlipNone)
            {
                point.X += this.stepX;
            }
        }

        /// <summary>
        /// Same mapping as MoveUp turned a quarter; at 90 degrees right subtracts stepY from Y.
        /// </summary>
        private void MoveRight(ref Point point)
        {
            if (this.rotateType == RotateFlipType.RotateNoneFlipNone)
            {
                point.X += this.stepX;
            }
            if (this.rotateType == RotateFlipType.Rotate90FlipNone)
            {
                point.Y -= this.stepY;
            }
            if (this.rotateType == RotateFlipType.Rotate180FlipNone)
            {
                point.X -= this.stepX;
            }
            if (this.rotateType == RotateFlipType.Rotate270FlipNone)
            {
                point.Y += this.stepY;
            }
        }

        /// <summary>
        /// Exact inverse of MoveRight for each rotation.
        /// </summary>
        private void MoveLeft(ref Point point)
        {
            if (this.rotateType == RotateFlipType.RotateNoneFlipNone)
            {
                point.X -= this.stepX;
            }
            if (this.rotateType == RotateFlipType.Rotate90FlipNone)
            {
                point.Y += this.stepY;
            }
            if (this.rotateType == RotateFlipType.Rotate180FlipNone)
            {
                point.X += this.stepX;
            }
            if (this.rotateType == RotateFlipType.Rotate270FlipNone)
            {
                point.Y -= this.stepY;
            }
        }

        /// <summary>
        /// Exact inverse of MoveUp for each rotation.
        /// </summary>
        private void MoveDown(ref Point point)
        {
            if (this.rotateType == RotateFlipType.RotateNoneFlipNone)
            {
                point.Y += this.stepY;
            }
            if (this.rotateType == RotateFlipType.Rotate90FlipNone)
            {
                point.X += this.stepX;
            }
            if (this.rotateType == RotateFlipType.Rotate180FlipNone)
            {
                point.Y -= this.stepY;
            }
            if (this.rotateType == RotateFlipType.Rotate270FlipNone)
            {
                point.X -= this.stepX;
            }
        }

        /// <summary>
        /// Outside WB mode, double-clicking inside an AF frame from the last paint starts AF;
        /// anywhere else it returns to factor 1.
        /// </summary>
        private void pictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!this.lvCtrlPanel.IsClickWB)
            {
                if (afFrames != null)
                {
                    foreach (Rectangle rect in afFrames)
                    {
                        if (rect.Contains(e.X, e.Y))
                        {
                            this.lvCtrlPanel.AfOn();
                            return;
                        }
                    }
                }

                // 拡大解除
                this.btnLiveView_Click(sender, EventArgs.Empty);

            }
        }

        private void ZoomView_LocationChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears WB mode on the control panel, invalidates it and restores the default cursor
        /// here.
        /// </summary>
        private void CancelClickWB()
        {
            this.lvCtrlPanel.IsClickWB = false;
            this.lvCtrlPanel.Invalidate();
            this.pictureBox.Cursor = Cursors.Default;
        }

        /// <summary>
        /// A right-click on the surrounding controls also cancels WB mode, but only while an image
        /// is shown.
        /// </summary>
        private void ZoomView_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.pictureBox.Image != null && this.lvCtrlPanel.IsClickWB && e.Button == MouseButtons.Right)
            {
                this.CancelClickWB();
            }
        }

        private void ZoomView_Move(object sender, EventArgs e)
        {
            this.CheckContainWindow();
        }
        private void ZoomView_ResizeEnd(object sender, EventArgs e)
        {
            this.CheckContainWindow();
        }

        /// <summary>
        /// Saves size and location only when the whole panel rectangle lies within the cached
        /// screen union; a partly off-screen position is not saved. The union is computed once, so
        /// screens added later are not included.
        /// </summary>
        private void CheckContainWindow()
        {
            if (this.rectAllWindow == Rectangle.Empty)
            {
                this.rectAllWindow = this.GetRectAllWindow();
            }

            if (this.rectAllWindow.Contains(new Rectangle(this.Location, this.Size)))
            {
                Settings.Default.ZoomViewSize = this.Size;

                Settings.Default.ZoomViewLocation = this.Location;

            }

        }

        /// <summary>
        /// Sequential layout keeps the field order the user32 message functions read when the
        /// structs are passed by ref.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct POINTAPI
        {
            public int x;
            public int y;
        }
        [StructLayout(LayoutKind.Sequential)]
        private struct MSG
        {
            public int hWnd;
            public int msg;
            public int wParam;
            public int lParam;
            public int time;
            public POINTAPI pt;
        }

        public void ModifyWindowParam()
        {
        }

        private void checkBoxDouble_MouseDown(object sender, MouseEventArgs e)
        {

        }
        private void checkBoxDouble_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Draws AF frames over the current image. For HDR frames the static LiveViewPaint drawing
        /// events are pointed at the HDR box between BeginDraw and EndDraw and detached afterwards;
        /// removing a new delegate works because delegates with the same target and method compare
        /// equal.
        /// </summary>
        private void pictureBox_Paint(object sender, PaintEventArgs e)
        {

            if (this.pictureBox.Image != null)
            {
                if (hdrPictureBoxZoom.Visible)
                {
                    //HDRの場合はHDRビットマップに描画してリターン
                    hdrPictureBoxZoom.Cursor = pictureBox.Cursor;
                    hdrPictureBoxZoom.BeginDraw();
                    LiveViewPaint.hdrDrawLine += new LiveViewPaint.HdrDrawLineHandler(hdrPictureBoxZoom.DrawLine);
                    LiveViewPaint.hdrDrawRectangle += new LiveViewPaint.HdrDrawRectangleHandler(hdrPictureBoxZoom.DrawRectangle);
                }

                Rectangle[] newAfFrames;
                // afFrames is cleared on every paint so a double-click never hits frames that are
                // no longer drawn.
                this.afFrames = null;
                // Frames are drawn only with the AF-frame toggle checked, and with afMode 3 only
                // for the two lens kinds tested here.
                if ((this.btnAfFrame.Checked && this.afMode != 3)
                    || (this.btnAfFrame.Checked && this.afMode == 3 && (VRLensUtilty.IsOliveLens(this.cameraController.CameraModel) ||  VRLensUtilty.IsJeepLens(this.cameraController.CameraModel))))
                {
                    EdsFocusInfo info = this.liveFocusInfo;
                    List<Rectangle> allRect = new List<Rectangle>();
                    List<int> allRectIndex = new List<int>();
                    for (int i = 0; i < info.pointNumber; i++)
                    {
                        if (info.focusPoint[i].valid != 0)
                        {
                            // Each valid point's sensor rectangle is first rotated to the view,
                            // then scaled into client coordinates.
                            Rectangle rect = this.getFocusRect(this.rotateRect(new Rectangle(info.focusPoint[i].rect.x, info.focusPoint[i].rect.y, info.focusPoint[i].rect.width, info.focusPoint[i].rect.height)));
                            Color color = Color.White;
                            
                            // The low four bits of justFocus pick the colour: 1 green, 2
                            // red-orange, 3 gray, anything else white.
                            if ((info.focusPoint[i].justFocus & 0x0000000F) == 1)
                            {
                                color = Color.FromArgb(0, 170, 0);
                            }
                            if ((info.focusPoint[i].justFocus & 0x0000000F) == 2)
                            {
                                color = Color.FromArgb(238, 102, 81);
                            }
                            if ((info.focusPoint[i].justFocus & 0x0000000F) == 3)
                            {
                                color = Color.Gray;
                            }

                            LiveViewPaint.DrawFocusRect(e.Graphics, rect, info.focusPoint[i].justFocus, color);
                            allRect.Add(rect);
                            allRectIndex.Add(i);
                        }
                    }

                    if (allRect.Count != 0)
                    {
                        newAfFrames = allRect.ToArray();
                        this.afFrames = newAfFrames;
                    }
                }

                if (hdrPictureBoxZoom.Visible)
                {
                    hdrPictureBoxZoom.EndDraw();
                    LiveViewPaint.hdrDrawLine -= new LiveViewPaint.HdrDrawLineHandler(hdrPictureBoxZoom.DrawLine);
                    LiveViewPaint.hdrDrawRectangle -= new LiveViewPaint.HdrDrawRectangleHandler(hdrPictureBoxZoom.DrawRectangle);
                }
            }
        }

        /// <summary>
        /// Rotates a rectangle inside the large JPEG frame, swapping width and height for 90/270.
        /// At 90 degrees with a 6000x4000 frame, (100, 200, 50, 30) becomes (4000 - 230, 100, 30,
        /// 50) = (3770, 100, 30, 50). Returns Rectangle.Empty with no image or for a flip value.
        /// </summary>
        private Rectangle rotateRect(Rectangle rect)
        {
            if (this.pictureBox.Image != null)
        {
                int width = this.cameraController.CameraModel.LargeJpegSize.Width;
                int height = this.cameraController.CameraModel.LargeJpegSize.Height;
            if (this.rotateType == RotateFlipType.RotateNoneFlipNone)
            {
                    return new Rectangle(rect.X, rect.Y, rect.Width, rect.Height);
                }
                if (this.rotateType == RotateFlipType.Rotate90FlipNone)
                {
                    return new Rectangle(height - (rect.Y + rect.Height), rect.X, rect.Height, rect.Width);
                }
                if (this.rotateType == RotateFlipType.Rotate180FlipNone)
                {
                    return new Rectangle(width - (rect.X + rect.Width), height - (rect.Y + rect.Height), rect.Width, rect.Height);
                }
                if (this.rotateType == RotateFlipType.Rotate270FlipNone)
                {
                    return new Rectangle(rect.Y, width - (rect.X + rect.Width), rect.Height, rect.Width);
                }
            }
            return Rectangle.Empty;

        }
        /// <summary>
        /// Reverse of getClickPosition: the visible area's centre in rotated sensor coordinates is
        /// found, the rectangle's offset from it is scaled up by magnifyx5/magnifyx5d and the
        /// client centre is added. At factor 10 on X5_X10 (ratio 2), a 40x40 rect starting 30 px
        /// left of and 10 px above the centre in a 960x640 client becomes an 80x80 rect at (420,
        /// 300).
        /// </summary>
        private Rectangle getFocusRect(Rectangle rect)
        {

            int magnifyx5 = 1;
            int magnifyx5d = 1;
            if (this.latestZoomFactor == 10 || this.latestZoomFactor == 15 || this.latestZoomFactor == 16)
            {
                switch (cameraController.CameraModel.CameraTypeOfLvZoom)
                {
                    case CameraModel.LV_ZOOM_TYPE.X6_X16:
                        magnifyx5 = 16;
                        magnifyx5d = 6;
                        break;
                    case CameraModel.LV_ZOOM_TYPE.X6_X15:
                        magnifyx5 = 15;
                        magnifyx5d = 6;
                        break;
                    case CameraModel.LV_ZOOM_TYPE.X5_X10:
                    default:
                        magnifyx5 = 10;
                        magnifyx5d = 5;
                        break;
                }
            }

            int width = this.pictureBox.Image.Width;
            int height = this.pictureBox.Image.Height;
            if (this.rotateType == RotateFlipType.Rotate90FlipNone || this.rotateType == RotateFlipType.Rotate270FlipNone)
            {
                width = this.pictureBox.Image.Height;
                height = this.pictureBox.Image.Width;
            }

            if (this.latestZoomFactor == 10 || this.latestZoomFactor == 15 || this.latestZoomFactor == 16)
            {
                width = width * magnifyx5d / magnifyx5;
                height = height * magnifyx5d / magnifyx5;
            }
            // backToolBar holds the visible area rotated into view coordinates; its centre is the
            // reference point for the offsets below.
            Rectangle backToolBar = this.rotateRect(new Rectangle(this.ImagePoint.X, this.ImagePoint.Y, width, height));

            Point focusPoint = new Point(
                backToolBar.X + backToolBar.Width / 2,
                backToolBar.Y + backToolBar.Height / 2
                );

            int magRectWidth = rect.Width * magnifyx5 / magnifyx5d;
            int magRectHeight = rect.Height * magnifyx5 / magnifyx5d;

            int offsetRectLeftX = (rect.X - focusPoint.X) * magnifyx5 / magnifyx5d;
            int offsetRectTopY = (rect.Y - focusPoint.Y) * magnifyx5 / magnifyx5d;

            int clientWidth = this.pictureBox.ClientRectangle.Width;
            int clientHeight = this.pictureBox.ClientRectangle.Height;

            int tmpRectLeftX = offsetRectLeftX + clientWidth / 2;
            int tmpRectTopY = offsetRectTopY + clientHeight / 2;
                        
            return new Rectangle(tmpRectLeftX, tmpRectTopY, magRectWidth, magRectHeight);
        }

        private void updateWarning(object sender, WarningEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new WarningEventHandler(updateWarning), new object[] { sender, e });
                return;
            }
            // Code 129 shows a device-busy warning; 65664 shows an AF-ON hint chosen by
            // TypeOfAFButtonSwapMssage, otherwise formatted with the low byte of IsButtonSwapAFON.
            // Both are cleared by timer1, and other codes are ignored.
            switch (e.WarningCode)
            {
                case 129:
                    this.dispUserMessage(UserMessageType.Warning, StringTable.STR_DEVICE_BUSY);
                    this.timer1.Enabled = true;
                    break;
                // AF-ON処理
                case 65664:
                    if (this.cameraController.CameraModel.TypeOfAFButtonSwapMssage == 1)
                    {
                        this.dispUserMessage(UserMessageType.Warning, StringTable.STR_SET_CUSTOM_CTR);
                    }
                    else
                    {
                        uint isButtonSwapAFON = this.cameraController.CameraModel.DownloadSpecialProperty("IsButtonSwapAFON") & 0xFF;
                        this.dispUserMessage(UserMessageType.Warning, String.Format(StringTable.STR_CFN_IV, isButtonSwapAFON));
                    }
                    this.timer1.Enabled = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Clears the warning and stops the timer, so each warning is cleared once after one
        /// interval; enabling a timer that is already running does not restart its countdown.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            dispUserMessage(UserMessageType.Warning, string.Empty);
            this.timer1.Enabled = false;
        }

        /// <summary>
        /// Persists the toggle's state for log-capable models; btnViewAssistUpdate restores it from
        /// the same setting.
        /// </summary>
        private void ViewAssistButton_Click(object sender, EventArgs e)
        {
            if (cameraController != null)
            {
                if (cameraController.CameraModel.IsSupportCanonLog)
                {
                    AppSettings.Default.ViewAsssit = this.btnViewAssist.Checked;
                    AppSettings.Default.Save();
                }
            }
            this.toolTipViewAssist.Active = false;
            this.toolTipViewAssist.Active = true;
        }

        /// <summary>
        /// Enabled only when lvAfMode is 1 or 10 and afMode is not 3; pictureBox_Paint checks the
        /// toggle's Checked state, not Enabled.
        /// </summary>
        private void btnAfFrameUpdate()
        {
            this.btnAfFrame.Enabled = (this.lvAfMode == 1 || this.lvAfMode == 10) && (this.afMode != 3);
        }

        private void btnAfFrame_Click(object sender, EventArgs e)
        {
            this.toolTiplvAfFrame.Active = false;
            this.toolTiplvAfFrame.Active = true;
        }

        /// <summary>
        /// Raises dispPZADlgHandler with the button as sender and null arguments.
        /// </summary>
        private void btnPZA_Click(object sender, EventArgs e)
        {
            if (this.dispPZADlgHandler != null)
            {
                this.dispPZADlgHandler(sender, null);
            }
        }

        /// <summary>
        /// Sends the side-toggle command with no arguments; the guide labels change when
        /// OnUpdateImage sees a different activeImageSide.
        /// </summary>
        private void btnChangeLR_Click(object sender, EventArgs e)
        {
            this.cameraController.actionPerformed("SetManipulationToggleImageSideCommand", null);
        }

        /// <summary>
        /// Opens the HDR view-assist menu at the button's bottom-left corner, converted to screen
        /// coordinates through the toolbar panel that contains the button.
        /// </summary>
        private void btnHdrVAssist_Click(object sender, EventArgs e)
        {
            this.hdrViewAssistMenuStrip1.Show(this.panelBackToolBar.PointToScreen(new Point(this.btnHDRViewAssist.Left, this.btnHDRViewAssist.Bottom)));
            this.toolTipHdrViewAssist.Active = false;
            this.toolTipHdrViewAssist.Active = true;
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvHdrViewAssistDisp);
        }
    }
}
