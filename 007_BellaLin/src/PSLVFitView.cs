/*
 * Shows a camera live-view stream fitted into a picture box, framed by a collapsible right control
 * panel and bottom buttons to register or close. SetCameraController must run first: it subscribes
 * to the camera model's events, requests initial property values and caches the model's modes.
 * OnUpdateImage receives each frame, moves to the UI thread, swaps the displayed bitmap, feeds
 * histogram data to lvCtrlPanel and uses queCtr so that only one frame waits for the paint handler
 * at a time. Property-change handlers keep the cached modes current and close the form when live
 * view ends. Mouse handlers chain the coordinate helpers to turn a client click into a base-size
 * point for click white balance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EDSDKLib;
using static EDSDKLib.EDSDK;
using System.Threading;
using TempUtil;

namespace BellaLin
{
    public partial class PSLVFitView : Form
    {
        #region フィールド

        /// <summary>
        /// Assigned by SetCameraController. Most handlers, including FormClosing, dereference it
        /// without a null check, so it has to be set before the form receives camera events or is
        /// closed.
        /// </summary>
        private CameraController cameraController;

        /// <summary>
        /// Built from embedded resource streams in the constructor. MouseDown compares
        /// pictureBox.Cursor to spoitCursor by reference to tell whether click white balance is
        /// armed over the image.
        /// </summary>
        private Cursor spoitCursor;
        private Cursor moveCursor;
        private Cursor rotateCursor;
        /// <summary>
        /// Current display rotation. It starts from LiveViewAdopter.RotateType, is replaced by each
        /// frame's RotateType, and updateImageRoteteType may then override it from the camera
        /// position. Every coordinate helper branches on it.
        /// </summary>
        private RotateFlipType rotateType;

        /// <summary>
        /// True while the right control panel is collapsed. controlPanelMinimize resizes only when
        /// the requested state differs from this flag, so the width shift is never applied twice.
        /// </summary>
        private bool isControlMinimized = false;
        private bool isDrawGrid;

        private Point imagePoint;
        /// <summary>
        /// Clip rectangle reported with each frame. Its y value shifts zoom rectangles in
        /// getImageClipOffset, and its x and y are added in PointToBaseSize when the model supports
        /// image clipping.
        /// </summary>
        private EdsRect imageClipRect;
        /// <summary>
        /// Scratch rectangle reused by ZoomDispRect, so the getter returns a shifted copy and
        /// leaves zoomRect unchanged.
        /// </summary>
        private Rectangle tempZoomRect;
        /// <summary>
        /// Reference resolution that camera-side coordinates use, set from LargeJpegSize.
        /// PointToBaseSize and PointToDispSize scale between it and the displayed image, and
        /// PointToDispSize divides by it, so it must not be zero when an image is shown.
        /// </summary>
        private Size baseSize;

        private Point focus;
        private Rectangle zoomRect;
        private int zoomFactor = 1;
        /// <summary>
        /// Written from every frame before any filtering, so it tracks the camera's zoom even for
        /// frames this form drops. Black-out drawing, click white balance, activation and the close
        /// button all gate on it being 1.
        /// </summary>
        private int latestZoomFactor;

        private uint movieSize;
        private uint movieMode;
        private uint movieParam;

        /// <summary>
        /// A value of 0 closes the form in the property handler. A value of 2, like PC output,
        /// turns on movie-mask painting and selects the first branch of getMaskPosition.
        /// </summary>
        private UInt32 evfMode;
        private UInt32 evfViewType;
        private uint lensStatus;

        /// <summary>
        /// Error code that came with the last frame. Histograms are drawn only while it equals
        /// EDS_ERR_OK.
        /// </summary>
        private uint evfError;
        /// <summary>
        /// Taken from each frame at the very end of OnUpdateImage, after updateImageRoteteType has
        /// already run, so the rotation chosen for a frame uses the position reported with the
        /// previous frame.
        /// </summary>
        private EdsCameraPos cameraPos;

        /// <summary>
        /// Filled when the camera answers the property request that the handler stores here.
        /// autoQuickFocus is true only when its executeMode is 4.
        /// </summary>
        private EdsFocusInfo quickFocusInfo;
        private bool autoQuickFocus;

        /// <summary>
        /// Focus info carried by frames. OperationFrame reads its first point in movie mode 8, and
        /// OnUpdateImage scans it for a focused point when the AF mode isn't quick.
        /// </summary>
        private EdsFocusInfo liveFocusInfo;
        private uint lvAfMode;
        private uint afMode;
        /// <summary>
        /// Record status from property events. A value of 4 is one of the conditions that can make
        /// FormClosing refuse to close.
        /// </summary>
        private uint recordStatus;

        /// <summary>
        /// Set once closing goes ahead. activedEventHandler checks it so a deferred activation
        /// callback doesn't send a zoom change after the form has started closing.
        /// </summary>
        private bool formClose = false;
        /// <summary>
        /// Offset of the fitted image inside the picture box client area. getClientImageRect writes
        /// it as a side effect.
        /// </summary>
        private Point imageLocation;

        private TempFiles _tmpFiles;

        /// <summary>
        /// Camera tilt angles, set from cameraPos pitching and rolling in hundredths. For example,
        /// a pitching value of 1250 becomes 12.5.
        /// </summary>
        private double pitch;
        private double roll;

        #endregion

        #region プロパティ

        public Point FocusPoint
        {
            get { return focus; }
            set { focus = value; }
        }
        /// <summary>
        /// In movie mode 8 the frame is the first live focus point, or Rectangle.Empty when the
        /// frame reports no points. In any other mode it is the zoom rectangle shifted vertically
        /// by the clip offset.
        /// </summary>
        public Rectangle OperationFrame
        {
            get
            {
                if (movieMode == 8)
                {
                    if (liveFocusInfo.pointNumber <= 0)
                    {
                        return Rectangle.Empty;
                    }
                    else
                    {
                        // Only the first focus point is used, even when pointNumber is greater
                        // than 1.
                        return new Rectangle(liveFocusInfo.focusPoint[0].rect.x, liveFocusInfo.focusPoint[0].rect.y, liveFocusInfo.focusPoint[0].rect.width, liveFocusInfo.focusPoint[0].rect.height);
                    }
                }
                else
                {
                    return ZoomDispRect;
                }
            }
        }
        /// <summary>
        /// For example, zoomRect (100, 200, 300, 200) with clip y 40 and no rotation gives (100,
        /// 160, 300, 200), because getImageClipOffset returns -40.
        /// </summary>
        private Rectangle ZoomDispRect
        {
            get
            {
                tempZoomRect.X = zoomRect.X;
                tempZoomRect.Y = zoomRect.Y + getImageClipOffset();
                tempZoomRect.Width = zoomRect.Width;
                tempZoomRect.Height = zoomRect.Height;
                return tempZoomRect;
            }
        }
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
        /// Write-only. OnUpdateImage assigns the frame's movie mode through it, and all reads go to
        /// the movieMode field directly.
        /// </summary>
        private uint MovieMode
        {
            set { movieMode = value; }
        }

        #endregion

        #region 定数
        /// <summary>
        /// Mask placement that getMaskPosition picks from the output device, movie parameters and
        /// aspect values.
        /// </summary>
        public enum MaskTag
        {
            MASK_NONE = 0,
            MASK_TOP,
            MASK_SIDE,
            MASK_SIDE2,
        };

        /// <summary>
        /// Warning writes its text into the red label. Message leaves the text unchanged and only
        /// recomputes which label is visible.
        /// </summary>
        private enum UserMessageType
        {
            Message,
            Warning,
        };

        #endregion

        #region Winform Constructor

        /// <summary>
        /// The toolbar panel that holds the histogram toggle starts hidden, while
        /// SetCameraController still sets that toggle to checked.
        /// </summary>
        public PSLVFitView()
        {
            InitializeComponent();

            this.panelBackToolBar.Visible = false;

            spoitCursor = new Cursor(new System.IO.MemoryStream(Properties.Resources.spoitCursor));

            moveCursor = new Cursor(new System.IO.MemoryStream(Properties.Resources.Grab));
            rotateCursor = new Cursor(new System.IO.MemoryStream(Properties.Resources.EU_LV_Rotate_TOOL_N));

            // Initial rotation comes from the shared LiveViewAdopter value. The first frame
            // replaces it with its own RotateType.
            rotateType = LiveViewAdopter.RotateType;


            this.toolTipHisto.SetToolTip(this.btnHisto, StringTable.STR_HISTO);

            this.formClose = false;

            this.overlyaAnchorSize = new Size(10, 10);

            // A helper for temporary files is created per form instance.
            _tmpFiles = new TempFiles();
        }
#endregion

        #region スクリーンセーバー制御
        /// <summary>
        /// Returns true only when lvAfMode isn't 2. When lvAfMode is 2, every branch, whatever
        /// afMode holds, ends at false.
        /// </summary>
        private bool IsZoomEnableAfMode()
        {
            if (lvAfMode != 2) return true;

            if (lvAfMode == 2)
            {
                if (afMode == EFUtil.AFMode_OneShot)
                {
                    return false;
                }
                else if (afMode == EFUtil.AFMode_AIServo)
                {
                    return false;
                }
                else
                {
                    // そもそもAIなし機種はAIServoに繋がってこない。
                }
                
            }
            return false;
        }

#endregion

        /// <summary>
        /// When true, the paint handler skips mask drawing. The rotate-left click sets it while
        /// overlay drawing is on, and each new frame clears it.
        /// </summary>
        private bool noPaint;

        /// <summary>
        /// Union of all screen bounds, first computed in ModifyWindowParam. CheckContainWindow uses
        /// it to decide whether the window's current bounds may be saved.
        /// </summary>
        private Rectangle rectAllWindow = Rectangle.Empty;
        /// <summary>
        /// Starts from Rectangle.Empty, so the point (0, 0) is always inside the result. For
        /// example, a single screen at (1920, 0, 1920, 1080) gives (0, 0, 3840, 1080).
        /// </summary>
        private Rectangle GetRectAllWindow()
        {
            Rectangle ret = Rectangle.Empty;
            foreach (Screen screen in Screen.AllScreens)
            {
                ret = Rectangle.Union(ret, screen.Bounds);
            }
            return ret;
        }

        /// <summary>
        /// Overlay center as fractions of the image size. 0.5, 0.5 is the middle.
        /// </summary>
        private PointF overlayImageCenter;

        /// <summary>
        /// Frame gate. OnUpdateImage increments it when it accepts a frame and pictureBox1_Paint
        /// decrements it, so while it is nonzero every new frame is dropped until a paint happens.
        /// </summary>
        private int queCtr = 0;
        /// <summary>
        /// Restores the saved window geometry before applying the control panel state, so
        /// controlPanelMinimize works on the restored sizes. It then reads the grid flag and
        /// initialises the control panel's white balance and display mode.
        /// </summary>
        private void PSLVFitView_Load(object sender, EventArgs e)
        {
            ModifyWindowParam();
            controlPanelMinimize(AppSettings.Default.LvFitHideControlPanel);
            isDrawGrid = AppSettings.Default.LvGridDisp;


            overlayImageCenter = new PointF(0.5f, 0.5f);
            lvCtrlPanel.CheckEvfWB();
            lvCtrlPanel.setPseDispMode();
        }

        /// <summary>
        /// Created lazily by updateLvDispErrorMessage and laid over the picture box to show the
        /// digital-zoom message.
        /// </summary>
        CustomControl.AntiAliasLabel msgLabel;
        Size overlyaAnchorSize;
        #region ユーザーメッセージ

        /// <summary>
        /// antiAliasMessage is visible only while the warning label is empty. A warning therefore
        /// hides the message, and clearing it, as timer1_Tick does, shows the message again. The
        /// str argument is used only for the Warning type.
        /// </summary>
        private void dispUserMessage(UserMessageType type, string str)
        {
            if (type == UserMessageType.Warning)
            {
                this.antiAliasLabel1.Text = str;
            }

            this.antiAliasMessage.Visible = this.antiAliasLabel1.Text == String.Empty;
        }
#endregion

        #region CameraEvent

        /// <summary>
        /// Passing null only stores null, with no subscriptions and no initial reads.
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;

            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.cameraPropertyChangedEventHandler);
                this.cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(this.cameraSpecialPropertyChangedEventHandler);
                this.cameraController.CameraModel.AfOnResult += new VirtualCameraEventHandler(this.afOnResult);
                this.cameraController.CameraModel.Warning += new WarningEventHandler(updateWarning);

                // The warning text is cleared first so the visibility check that follows sees an
                // empty warning label.
                dispUserMessage(UserMessageType.Warning, string.Empty);
                dispUserMessage(UserMessageType.Message, this.cameraController.CameraModel.SaveTo == (uint)EdsSaveTo.Camera ? StringTable.STR_SAVE_ON_CAMERA : string.Empty);
                // BaseSize is set from the largest JPEG size before any frame arrives, because the
                // coordinate helpers divide by it.
                this.BaseSize = this.cameraController.CameraModel.LargeJpegSize;

                lvCtrlPanel.setCameraController(cameraController);
                aspectMenuStrip.SetCameraController(cameraController);
                aspectMenuStripEX.SetCameraController(cameraController);
                lvMovieRecSize1.setCameraController(this.cameraController);
                lvTempWarning1.setCameraController(this.cameraController);

                // These requests ask the camera to report current values. Replies arrive through
                // cameraPropertyChangedEventHandler, and the third ID is the one that handler
                // stores as quickFocusInfo.
                cameraController.actionPerformed(CameraController.GETPROPERTY_COMMAND, new PropertyChangedEventArgs(EDSDK.PropID_TempStatus, 0));
                cameraController.actionPerformed(CameraController.GETPROPERTY_COMMAND, new PropertyChangedEventArgs(0x0100050Du, 0));
                cameraController.actionPerformed(CameraController.GETPROPERTY_COMMAND, new PropertyChangedEventArgs(0x00000104u, 0));
                cameraController.actionPerformed(CameraController.GETPROPERTY_COMMAND, new PropertyChangedEventArgs(EDSDK.PropID_Record, 0));

                // Snapshot of the model's current values, so painting and the AF checks have
                // values before the first property events arrive.
                lvAfMode = cameraController.CameraModel.EvfAFMode;
                afMode = cameraController.CameraModel.AFMode;
                evfViewType = cameraController.CameraModel.EvfViewType;
                evfMode = cameraController.CameraModel.EvfMode;
                lensStatus = cameraController.CameraModel.LensStatus;
                movieSize = cameraController.CameraModel.EvfMovieSize;
                movieParam = cameraController.CameraModel.MovieParam;

                // A checked histogram toggle makes OnUpdateImage invalidate the histogram on every
                // accepted frame.
                this.btnHisto.Checked = true;
            }
        }

        #endregion

        #region Winform Events
        /// <summary>
        /// When TempStatus isn't 3 and the camera is in bulb, recordStatus is 4 or AF is on,
        /// closing is refused if the lens status is nonzero or AF is off. For example, bulb with
        /// LensStatus 0 and AF off shows the busy warning and cancels. AF on with LensStatus 0 lets
        /// the close go ahead.
        /// </summary>
        private void PSLVFitView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.cameraController.CameraModel.TempStatus != 3)
            {
                if (this.cameraController.CameraModel.IsBulb || recordStatus == 4 || this.cameraController.CameraModel.IsAFOn)
                {
                    if (this.cameraController.CameraModel.LensStatus != 0 || !this.cameraController.CameraModel.IsAFOn)
                    {
                        this.cameraController.actionPerformed(CameraController.WARNING_COMMAND, new WarningEventArgs(EDSDK.EDS_ERR_DEVICE_BUSY));

                        e.Cancel = true;

                        return;
                    }
                }
            }

            // Set before the handlers are detached, so any activation callback still queued does
            // nothing.
            formClose = true;

            if (cameraController != null)
            {
                // The Warning handler is detached here as well, so updateWarning does not run after
                // close.
                this.cameraController.CameraModel.Warning -= new WarningEventHandler(updateWarning);
                // Detaching with a new delegate instance works because delegate equality compares
                // the target and the method.
                this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(this.cameraPropertyChangedEventHandler);
                this.cameraController.CameraModel.SpecialPropertyChanged -= new SpecialPropertyChangedEventHandler(this.cameraSpecialPropertyChangedEventHandler);
                this.cameraController.CameraModel.AfOnResult -= new VirtualCameraEventHandler(this.afOnResult);
            }
            // The form disposes the last displayed frame, just as OnUpdateImage disposes each
            // replaced frame.
            if (this.pictureBox.Image != null)
            {
                this.pictureBox.Image.Dispose();
            }
            this.pictureBox.Image = null;

            // Window geometry is stored in the settings before they are saved, and the EVF white
            // balance is saved after that.
            CheckContainWindow();
            Properties.Settings.Default.Save();

            lvCtrlPanel.SaveEvfWB();
        }

        /// <summary>
        /// Frames with a zoom factor other than 1 are dropped after latestZoomFactor is recorded.
        /// The queCtr check runs on the calling thread before the synchronous Invoke and again on
        /// the UI thread after it, and exceptions from Invoke are ignored.
        /// </summary>
        public void OnUpdateImage(object sender, EvfImageEventArgs e)
        {
            latestZoomFactor = e.ZoomFactor;

            if (e.ZoomFactor != 1) return;

            if (queCtr != 0) return;

            if (this.InvokeRequired)
            {
                try
                {
                    this.Invoke(new EvfImageEventHandler(OnUpdateImage), new object[] { sender, e });
                }
                catch
                {
                    //無視
                }
                return;
            }

            // Incremented before any work. Only pictureBox1_Paint decrements it, so further frames
            // are dropped until the picture box has painted.
            queCtr++;

            this.FocusPoint = e.FocusPoint;
            this.ZoomFactor = e.ZoomFactor;

            lvCtrlPanel.HistogramStatus = e.HistogramStatus;
            lvCtrlPanel.HistogramY = e.HistogramY;
            lvCtrlPanel.HistogramR = e.HistogramR;
            lvCtrlPanel.HistogramG = e.HistogramG;
            lvCtrlPanel.HistogramB = e.HistogramB;
            lvCtrlPanel.HistogramDRL = e.DynamicRangeLevel;

            this.liveFocusInfo = e.FocusInfo;
            this.zoomRect = e.ZoomRect;

            this.MovieMode = e.MovieMode;
            this.imagePoint = e.ImagePoint;
            this.imageClipRect = e.ImageClipRect;

            this.evfError = e.EdsError;
            lvCtrlPanel.OnUpdateImage(sender, e);
            Image image = e.Bitmap;

            // Marks the bitmap as taken. The previous picture box image is disposed after the
            // swap, so every bitmap this form displays is disposed by the form.
            e.UsedBitmap = true;
            if (image != null)
            {
                Image tmp = this.pictureBox.Image;
                this.lvCtrlPanel.BaseImageSize = image.Size;
                this.rotateType = e.RotateType;
                // The frame's rotation is applied first, and then the camera-position rules may
                // override it.
                this.updateImageRoteteType();

                noPaint = false;
                this.pictureBox.Image = image;
                // The histogram is drawn only when an image is present and the frame reported no
                // error.
                lvCtrlPanel.NeedDrawHist = this.pictureBox.Image != null && this.evfError == EDSDKLib.EDSDK.EDS_ERR_OK;
                // The old image is disposed only after the new one is assigned, so the picture box
                // never holds a disposed image.
                if (tmp != null)
                {
                    tmp.Dispose();
                }
                tmp = null;
            }

            if (this.btnHisto.Checked)
            {
                lvCtrlPanel.HistInvalidate();
            }

            Thread.Sleep(1);

            // When AF is on, it scans the focus info that matches the AF mode, quick or live.
            // AutoAfOff is called once for each point whose low four justFocus bits are nonzero,
            // so it can run several times per frame.
            if (cameraController.CameraModel.IsAFOn)
            {
                EdsFocusInfo focusInfo = ((lvAfMode == EFUtil.EvfAFMode_Quick) ? quickFocusInfo : liveFocusInfo);

                for (int i = 0; i < focusInfo.pointNumber; i++)
                {
                    if ((focusInfo.focusPoint[i].justFocus & 0x0Fu) != 0)
                    {
                        lvCtrlPanel.AutoAfOff();
                    }
                }
            }

            // A mirror-down status of 1 paints the frame just displayed black.
            if (cameraController.CameraModel.EvfMirrorDownStatus == 1)
            {
                drawBlackImageView();
            }
            cameraPos = e.CameraPos;
        }

        /// <summary>
        /// Fills the current picture box image in place, only at zoom 1, and then invalidates it.
        /// It needs pictureBox.Image to be non-null, because Graphics.FromImage is given that image
        /// directly.
        /// </summary>
        private void drawBlackImageView()
        {
            if (latestZoomFactor == 1)
            {
                Graphics g = Graphics.FromImage(this.pictureBox.Image);
                g.FillRectangle(Brushes.Black, g.VisibleClipBounds);
                g.Dispose();
                this.pictureBox.Invalidate();
            }
        }

        /// <summary>
        /// Creates the overlay label once, sized to the picture box and anchored on all sides so it
        /// follows resizing. It then shows the digital-zoom message when the current movie settings
        /// report digital zoom, and hides it otherwise.
        /// </summary>
        private void updateLvDispErrorMessage()
        {
            if (this.msgLabel == null)
            {
                this.msgLabel = new CustomControl.AntiAliasLabel();
                this.msgLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
                this.msgLabel.BackColor = System.Drawing.Color.Transparent;
                this.msgLabel.ForeColor = System.Drawing.Color.Red;
                this.msgLabel.Size = this.pictureBox.Size;
                this.msgLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.pictureBox.Controls.Add(this.msgLabel);
            }

            bool isError = false;
            // MovieParamEx equal to ulong.MaxValue selects the older MovieParam check. Any other
            // value uses the extended parameter.
            if (cameraController.CameraModel.MovieParamEx != ulong.MaxValue)
            {
                isError = LiveViewMovieFuncSettingEx.isDigitalZoom_MovieParamEx(cameraController.CameraModel.EvfMode, cameraController.CameraModel.MovieParamEx);
            }
            else
            {
                isError = LiveViewMovieFuncSettingEx.isDigitalZoom(cameraController.CameraModel.EvfMode, cameraController.CameraModel.MovieParam);
            }

            if (isError)
            {
                this.msgLabel.Text = StringTable.MSG_DIGITALZOOM_NOT_DISP_LIVEVIEW;
                this.msgLabel.Visible = true;
            }
            else
            {
                this.msgLabel.Text = string.Empty;
                this.msgLabel.Visible = false;
            }
        }

        private void PSLVFitView_Activated(object sender, EventArgs e)
        {
            // Deferred with BeginInvoke, so the zoom reset runs after activation has finished
            // processing.
            this.BeginInvoke(new EventHandler(activedEventHandler));
        }

        /// <summary>
        /// Cursor captured on MouseEnter and restored on MouseLeave and by MouseMove outside the
        /// image.
        /// </summary>
        private Cursor preCursor = null;

        /// <summary>
        /// Resets the camera zoom to 1 when the form isn't closing, minimized or disabled and the
        /// latest frame was zoomed. changeZoom also turns AF off.
        /// </summary>
        private void activedEventHandler(object sender, EventArgs e)
        {
            if (!formClose)
            {
                if (WindowState != FormWindowState.Minimized && this.Enabled)
                {
                    if (latestZoomFactor != 1)
                    {
                        changeZoom(1, null);
                    }
                }
            }
        }

        #region private struct
        /// <summary>
        /// Sequential layout mirroring the Win32 MSG structure that PeekMessage fills.
        /// </summary>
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


        [StructLayout(LayoutKind.Sequential)]
        private struct POINTAPI
        {
            public int x;
            public int y;
        }
#endregion

        #region dll imports
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool PeekMessage(ref MSG msg, int hwnd, int wMsgFilterMin, int wMsgFilterMax, int RemoveMsg);

        [DllImport("user32.dll", SetLastError = true)]
        static extern bool TranslateMessage(ref MSG lpMsg);

        [DllImport("user32.dll", SetLastError = true)]
        static extern int DispatchMessage(ref MSG lpMsg);
#endregion

        /// <summary>
        /// Removes one pending WM_PAINT message from this thread's queue, if any, and dispatches it
        /// immediately, so a queued repaint runs synchronously.
        /// </summary>
        private void DoPaintEvent()
        {
            const int WM_PAINT = 0x0F;
            const int PM_NOREMOVE = 0x0;
            const int PM_REMOVE = 0x1;
            MSG msg = new MSG();
            if (PeekMessage(ref msg, 0, WM_PAINT, WM_PAINT, PM_REMOVE))
            {
                DispatchMessage(ref msg);
            }
        }

        /// <summary>
        /// Draws movie masks over the image only when noPaint is false, an image exists and the
        /// output is PC or evfMode is 2. The mask is black at alpha 50 when TypeOfMovieFrame is 0,
        /// and opaque black otherwise.
        /// </summary>
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (noPaint == false)
            {
                if (this.pictureBox.Image != null)
                {
                    bool isHighPosition = 
                        (this.rotateType == RotateFlipType.Rotate270FlipNone || this.rotateType == RotateFlipType.Rotate90FlipNone);

                    if (this.evfViewType == CameraModel.kEdsEvfOutputDevice_PC
                        || this.evfMode == 2)
                    {
                        Color maskColor = (this.cameraController.CameraModel.TypeOfMovieFrame == 0) ? Color.FromArgb(50, 0, 0, 0) : Color.Black;
                        if (this.cameraController.CameraModel.TypeOfMovieParam == 0)
                        {//4K,UHD限定ってのが守れていたのは昔のお話。色々混在してます。
                            // For this model, the mask is drawn only when both PC output and
                            // evfMode 2 hold, not when just one of them does.
                            if (this.cameraController.CameraModel is CameraModelK218)
                            {
                                // EOS-1D X Mark III, EOS R3 do not properly support MovieMask in 4K movie record mode.
                                // MovieMask is drawn only in 4K+ live view.
                                if (this.evfViewType == CameraModel.kEdsEvfOutputDevice_PC && this.evfMode == 2)
                                {
                                    LiveViewPaint.DrawMovieFrame(e.Graphics, getImageRectangle(), movieSize, maskColor);
                                }
                            }
                            else
                            {
                                LiveViewPaint.DrawMovieFrame(e.Graphics, getImageRectangle(), movieSize, maskColor);
                            }
                        }
                        else
                        {
                            // Width and height are swapped for 90 and 270 degree rotations, so the
                            // aspect check sees the image as displayed.
                            int imgWidth = this.pictureBox.Image.Width;
                            int imgHeight = this.pictureBox.Image.Height;
                            if (this.rotateType == RotateFlipType.Rotate90FlipNone || this.rotateType == RotateFlipType.Rotate270FlipNone)
                            {
                                imgWidth = this.pictureBox.Image.Height;
                                imgHeight = this.pictureBox.Image.Width;
                            }
                            if (this.cameraController.CameraModel.IsMovieMaskDispAtLvImageAspect(imgWidth, imgHeight))
                            {
                                LiveViewPaint.DrawMovieFrame(e.Graphics, getImageRectangle(), LiveViewMovieFuncSettingEx.decodeMovieParam(this.movieParam).size, maskColor);
                                if (this.cameraController.CameraModel.TypeOfMovieFrame == 1)
                                {
                                    // A type 1 movie frame also gets a dark gray outline, drawn
                                    // over the mask.
                                    LiveViewPaint.DrawMovieFrameLine(e.Graphics, getImageRectangle(), LiveViewMovieFuncSettingEx.decodeMovieParam(this.movieParam).size, Color.FromArgb(255, 60, 60, 60));
                                }
                            }
                        }
                    }
                }

                PointToDispSize(FocusPoint);
            }

            // Releases the frame gate on every paint, including paints skipped by noPaint and
            // paints not caused by a frame. The check keeps the count from going below zero.
            if (this.queCtr != 0)
            {
                this.queCtr--;
            }
        }

        /// <summary>
        /// Returns 0 when the clip y is 0, in movie mode 8, or when the model doesn't support
        /// clipping. Otherwise the sign follows the rotation: with clip y 40, no rotation or 270
        /// gives -40, and 180 or 90 gives 40.
        /// </summary>
        private int getImageClipOffset()
        {
            //   [3] ↑       [1] ↓
            //       ↓           ↑
            //   [2] →       [0] →

            if (imageClipRect.y == 0 || movieMode == 8 || !cameraController.CameraModel.IsSupportImageClipingRect)
            {
                return 0;
            }

            if (rotateType == RotateFlipType.RotateNoneFlipNone)
            {
                return -imageClipRect.y;
            }
            else if (rotateType == RotateFlipType.Rotate270FlipNone)
            {
                return -imageClipRect.y;
            }
            else if (rotateType == RotateFlipType.Rotate180FlipNone)
            {
                return imageClipRect.y;
            }
            else if (rotateType == RotateFlipType.Rotate90FlipNone)
            {
                return imageClipRect.y;
            }
            return 0;
        }

        /// <summary>
        /// Positions outside the bitmap return false. Inside it, a pixel counts as a warning when
        /// any channel is at least 250 or at most 73. For example, (120, 80, 60) is a warning
        /// because B is 60, and (200, 200, 200) isn't. The image must be a Bitmap for GetPixel.
        /// </summary>
        private bool isWarningClickWB(int x, int y)
        {
            if (x < 0 || x >= pictureBox.Image.Width) return false;
            if (y < 0 || y >= pictureBox.Image.Height) return false;

            Color pixColor = ((Bitmap)pictureBox.Image).GetPixel(x, y);

            int lowLevel = 73;
            int highLevel = 250;

            if (pixColor.R >= highLevel || pixColor.G >= highLevel || pixColor.B >= highLevel) return true;
            if (pixColor.R <= lowLevel || pixColor.G <= lowLevel || pixColor.B <= lowLevel) return true;

            return false;
        }

        /// <summary>
        /// A right click cancels click white balance. A left click with the dropper cursor, no
        /// running job and zoom 1 sends the white-balance command.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.pictureBox.Image != null)
            {
                if (lvCtrlPanel.IsClickWB)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        CancelClickWB();
                        return;
                    }
                    else
                    {
                        if (this.pictureBox.Cursor == spoitCursor)
                        {
                            if (this.cameraController.CameraModel.JobStatus == 1) return;

                            if (latestZoomFactor == 1)
                            {
                                Rectangle imageRect = getImageRectangle();
                                if (imageRect.Contains(e.X, e.Y))
                                {
                                    // Converts from display to bitmap pixels. For example, a
                                    // 960-pixel-wide bitmap shown 480 pixels wide gives zoom 2, so
                                    // a click 100 pixels into the image gives dx 200.
                                    float zoom = ((float)this.pictureBox.Image.Width) / imageRect.Width;
                                    int dx = (int)((e.X - imageRect.X) * zoom);
                                    int dy = (int)((e.Y - imageRect.Y) * zoom);

                                    bool isNotAvailableArea = false;
                                    // Checks the 11 by 11 block around the clicked pixel and stops
                                    // at the first warning pixel. A hit shows a warning that
                                    // timer1 clears after its 2000 ms interval.
                                    int maxDiff = 5;
                                    for (int cntX = -maxDiff; !isNotAvailableArea && cntX <= maxDiff; cntX++)
                                    {
                                        for (int cntY = -maxDiff; !isNotAvailableArea && cntY <= maxDiff; cntY++)
                                        {
                                            if ( isWarningClickWB(dx + cntX, dy + cntY) )
                                            {
                                                isNotAvailableArea = true;
                                            }
                                        }
                                    }
                                    if (isNotAvailableArea)
                                    {
                                        dispUserMessage(UserMessageType.Warning, StringTable.MSG_WB_POINT_WARNING);
                                        this.timer1.Enabled = true;
                                    }
                                    else
                                    {
                                        dispUserMessage(UserMessageType.Warning, string.Empty);
                                    }
                                }

                                // Runs whether or not the click was inside the image or near a
                                // warning pixel. The check above only decides the message. The
                                // chain goes client point, bitmap pixel, unrotated pixel, even
                                // base-size point, and movie mode 8 adds the zoom origin.
                                Point point = this.getImagePosition(new Point(e.X, e.Y));
                                point = this.deRotatePoint(point);
                                point = PointToBaseSize(point);
                                if (this.movieMode == 8)
                                {
                                    point.X += zoomRect.X;
                                    point.Y += zoomRect.Y;
                                }
                                clickWhiteBalance(point.X, point.Y);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// In white-balance mode at zoom 1, it shows the dropper over the image and the entry
        /// cursor elsewhere. In other modes it resets to the default cursor outside the operation
        /// frame or when lvAfMode is 2, but only once an entry cursor has been captured.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (lvCtrlPanel.IsClickWB && latestZoomFactor == 1)
            {
                Rectangle imageRect = getImageRectangle();

                if (imageRect.Contains(e.X, e.Y))
                {
                    this.pictureBox.Cursor = spoitCursor;
                }
                else if (preCursor != null)
                {
                    this.pictureBox.Cursor = preCursor;
                }
            }
            else
            {
                if (!getClientImageRect(this.OperationFrame).Contains(e.X, e.Y) || lvAfMode == 2)
                {
                    if (preCursor != null)
                    {
                        this.pictureBox.Cursor = this.DefaultCursor;
                    }
                }
            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
        }

        //画像切り出し範囲内に収める
        private Point clipPosition(Point topLeft)
        {
            // Clamps so a frame the size of OperationFrame fits inside zoomRect in movie mode 8,
            // or inside the base size otherwise. For example, base 6000x4000, frame 600x400 and
            // (5700, -10) give (5400, 0). The right and bottom clamps run last, so a frame larger
            // than the area ends before its left or top.
            Point ret = new Point(topLeft.X, topLeft.Y);

            Rectangle rect;
            Size frame = OperationFrame.Size;
            if (movieMode == 8)
            {
                rect = zoomRect;
            }
            else
            {
                rect = new Rectangle(new Point(0, 0), baseSize);
            }

            if (ret.X < rect.X) ret.X = rect.X;
            if (ret.Y < rect.Y) ret.Y = rect.Y;
            if (ret.X + frame.Width > rect.X + rect.Width) ret.X = rect.X + rect.Width - frame.Width;
            if (ret.Y + frame.Height > rect.Y + rect.Height) ret.Y = rect.Y + rect.Height - frame.Height;

            return ret;
        }
        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            // Captures the cursor active when the pointer enters, so leaving can restore it.
            preCursor = System.Windows.Forms.Cursor.Current;
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            this.pictureBox.Cursor = preCursor;
        }

        /// <summary>
        /// Uniform fit scale. For example, a client area of 800x600 and an image of 960x640 give
        /// min(0.833, 0.9375), which is 0.833.
        /// </summary>
        private float getZoomFactor()
        {
            int imageWidth = this.pictureBox.Image.Width;
            int imageHeight = this.pictureBox.Image.Height;

            int clientWidth = this.pictureBox.ClientRectangle.Width;
            int clientHeight = this.pictureBox.ClientRectangle.Height;

            return Math.Min(((float)clientWidth) / imageWidth, ((float)clientHeight) / imageHeight);
        }

        /// <summary>
        /// Maps a rectangle in an unrotated frame into the rotated frame. For example, 90 degrees,
        /// frame 6000x4000 and rect (100, 200, 300, 400) give (3400, 100, 400, 300). Any other
        /// rotation value returns Rectangle.Empty.
        /// </summary>
        private Rectangle rotateRect(Size frame, Rectangle rect)
        {
            Rectangle ret = Rectangle.Empty;
            switch (rotateType)
            {
                case RotateFlipType.RotateNoneFlipNone:
                    ret = rect;
                    break;
                case RotateFlipType.Rotate90FlipNone:
                    ret = new Rectangle(frame.Height - rect.Y - rect.Height, rect.X, rect.Height, rect.Width);
                    break;
                case RotateFlipType.Rotate180FlipNone:
                    ret = new Rectangle(frame.Width - rect.X - rect.Width, frame.Height - rect.Y - rect.Height, rect.Width, rect.Height);
                    break;
                case RotateFlipType.Rotate270FlipNone:
                    ret = new Rectangle(rect.Y, frame.Width - rect.X - rect.Width, rect.Height, rect.Width);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Undoes the display rotation for a point in rotated image pixels. Width and height are
        /// the displayed dimensions. For example, 180 degrees with 960x640 maps (100, 50) to (860,
        /// 590). With no image it returns Point.Empty.
        /// </summary>
        private Point deRotatePoint(Point point)
        {
            if (this.pictureBox.Image != null)
            {
                int width = this.pictureBox.Image.Width;
                int height = this.pictureBox.Image.Height;
                if (rotateType == RotateFlipType.Rotate90FlipNone || rotateType == RotateFlipType.Rotate270FlipNone)
                {
                    width = this.pictureBox.Image.Height;
                    height = this.pictureBox.Image.Width;
                }

                if (rotateType == RotateFlipType.RotateNoneFlipNone)
                {
                    return new Point(point.X, point.Y);
                }
                else if (rotateType == RotateFlipType.Rotate90FlipNone)
                {
                    return new Point(point.Y, height - point.X);
                }
                else if (rotateType == RotateFlipType.Rotate180FlipNone)
                {
                    return new Point(width - point.X, height - point.Y);
                }
                else if (rotateType == RotateFlipType.Rotate270FlipNone)
                {
                    return new Point(width - point.Y, point.X);
                }
            }
            return Point.Empty;
        }

        //クライアント領
        private Rectangle getClientImageRect(Rectangle rect)
        {
            // Maps a base-size rectangle to client pixels: it scales by the longer image side over
            // the longer base side, rotates, applies the fit zoom and adds the centering offset,
            // which it also stores in imageLocation.
            if (this.pictureBox.Image == null)
            {
                return Rectangle.Empty;
            }

            int imageWidth = this.pictureBox.Image.Width;
            int imageHeight = this.pictureBox.Image.Height;
            if (imageWidth == 0 || imageHeight == 0)
            {
                return Rectangle.Empty;
            }

            // For example, an image of 960x640 over a base of 6000x4000 gives baseZoom 0.16. With
            // a client area of 480x480 the zoom is 0.5 and the offset is (0, 80), so (1000, 1000,
            // 600, 400) maps to (80, 160, 48, 32).
            float baseZoom = ((float)Math.Max(imageWidth, imageHeight)) / Math.Max(baseSize.Width, baseSize.Height);
            Rectangle tmp = rotateRect(baseSize, rect);
            int clientWidth = this.pictureBox.ClientRectangle.Width;
            int clientHeight = this.pictureBox.ClientRectangle.Height;

            float zoom = Math.Min(((float)clientWidth) / imageWidth, ((float)clientHeight) / imageHeight);
            int imageX = (int)((clientWidth - imageWidth * zoom) / 2);
            int imageY = (int)((clientHeight - imageHeight * zoom) / 2);

            imageLocation.X = imageX;
            imageLocation.Y = imageY;

            int frameWidth = (int)(tmp.Width * baseZoom * zoom);
            int frameHeight = (int)(tmp.Height * baseZoom * zoom);
            int frameX = (int)(tmp.X * baseZoom * zoom);
            int frameY = (int)(tmp.Y * baseZoom * zoom);

            return new Rectangle((imageX + frameX), (imageY + frameY), frameWidth, frameHeight);
        }

        /// <summary>
        /// Scales a camera-coordinate rectangle into client pixels against the LargeJpegSize width,
        /// without rotating it. For rotated views it then moves the mark back by its own size, plus
        /// 2 pixels on models other than CameraModelK250.
        /// </summary>
        private Rectangle getFocusRect(Rectangle rect)
        {
            if (this.pictureBox.Image == null)
            {
                return Rectangle.Empty;
            }
            int imageWidth = this.pictureBox.Image.Width;
            int imageHeight = this.pictureBox.Image.Height;
            if (imageWidth == 0 || imageHeight == 0)
            {
                return new Rectangle(rect.X, rect.Y, 0, 0);
            }
            int clientWidth = this.pictureBox.ClientRectangle.Width;
            int clientHeight = this.pictureBox.ClientRectangle.Height;

            float zoom = Math.Min(((float)clientWidth) / imageWidth, ((float)clientHeight) / imageHeight);
            int imageX = (int)((clientWidth - imageWidth * zoom) / 2);
            int imageY = (int)((clientHeight - imageHeight * zoom) / 2);

            zoom = zoom * (Math.Max(imageWidth, imageHeight) / ((float)cameraController.CameraModel.LargeJpegSize.Width));

            int focusMarkWidth = (int)(rect.Width * zoom);
            int focusMarkHeight = (int)(rect.Height * zoom);
            int focusMarkX = (int)(imageX + rect.X * zoom);
            int focusMarkY = (int)(imageY + rect.Y * zoom);

            int xOffset, yOffset;
            if (cameraController.CameraModel is CameraModelK250)
            {
                xOffset = focusMarkWidth;
                yOffset = focusMarkHeight;
            }
            else
            {
                xOffset = focusMarkWidth + 2;
                yOffset = focusMarkHeight + 2;
            }

            if (this.rotateType == RotateFlipType.Rotate90FlipNone)
            {
                focusMarkX -= xOffset;
            }
            if (this.rotateType == RotateFlipType.Rotate180FlipNone)
            {
                focusMarkX -= xOffset;
                focusMarkY -= yOffset;
            }
            if (this.rotateType == RotateFlipType.Rotate270FlipNone)
            {
                focusMarkY -= yOffset;
            }

            return new Rectangle(focusMarkX, focusMarkY, focusMarkWidth, focusMarkHeight);
        }

        //シリンダ内画像領域
        private Rectangle getImageRectangle()
        {
            // Fitted, centered image rectangle. The offsets are rounded with +0.5, while
            // getClientImageRect truncates, so an offset of 160.5 gives 161 here and 160 there.
            if (this.pictureBox.Image == null)
            {
                return Rectangle.Empty;
            }

            int imageWidth = this.pictureBox.Image.Width;
            int imageHeight = this.pictureBox.Image.Height;

            int clientWidth = this.pictureBox.ClientRectangle.Width;
            int clientHeight = this.pictureBox.ClientRectangle.Height;
            float zoom = Math.Min(((float)clientWidth) / imageWidth, ((float)clientHeight) / imageHeight);

            int imageX = (int)((clientWidth - imageWidth * zoom) / 2 + 0.5);
            int imageY = (int)((clientHeight - imageHeight * zoom) / 2 + 0.5);
            int width = (int)(imageWidth * zoom);
            int height = (int)(imageHeight * zoom);
            return new Rectangle(imageX, imageY, width, height);
        }

        /// <summary>
        /// Converts a client point to bitmap pixels. Points left of or above the image give
        /// negative values.
        /// </summary>
        private Point getImagePosition(Point point)
        {
            float zoom = getZoomFactor();
            Rectangle imageRect = getImageRectangle();
            return new Point((int)((point.X - imageRect.X) / zoom), (int)((point.Y - imageRect.Y) / zoom));
        }

        /// <summary>
        /// Scales to the base size, with dimensions swapped when rotated, adds the clip origin when
        /// supported and rounds down to an even value. For example, (101, 50) with base 6000x4000
        /// over 960x640 gives 631 and 312, which become (630, 312). An odd negative value moves
        /// toward zero, so -3 becomes -2.
        /// </summary>
        private Point PointToBaseSize(Point point)
        {
            if (this.pictureBox.Image == null)
                return new Point(0, 0);

            int x = 0;
            int y = 0;

            Size base_size = BaseSize;

            int width = this.pictureBox.Image.Width;
            int height = this.pictureBox.Image.Height;
            if (rotateType == RotateFlipType.Rotate90FlipNone || rotateType == RotateFlipType.Rotate270FlipNone)
            {
                width = this.pictureBox.Image.Height;
                height = this.pictureBox.Image.Width;
            }

            if (cameraController.CameraModel.IsSupportImageClipingRect)
            {
                x = point.X * base_size.Width / width + imageClipRect.x;
                y = point.Y * base_size.Height / height + imageClipRect.y;
            }
            else
            {
                x = point.X * base_size.Width / width;
                y = point.Y * base_size.Height / height;
            }

            x = x - (x % 2);
            y = y - (y % 2);
            return new Point(x, y);
        }

        /// <summary>
        /// Inverse scale of PointToBaseSize, without the clip offset or the even rounding. A zero
        /// BaseSize makes the division throw.
        /// </summary>
        private Point PointToDispSize(Point point)
        {
            if (this.pictureBox.Image == null)
            {
                return new Point(0, 0);
            }

            Size base_size = BaseSize;

            int width = this.pictureBox.Image.Width;
            int height = this.pictureBox.Image.Height;
            if (rotateType == RotateFlipType.Rotate90FlipNone || rotateType == RotateFlipType.Rotate270FlipNone)
            {
                width = this.pictureBox.Image.Height;
                height = this.pictureBox.Image.Width;
            }

            int x = point.X * width / base_size.Width;
            int y = point.Y * height / base_size.Height;

            return new Point(x, y);
        }

        #endregion

        #region HistgramEvents

        /// <summary>
        /// Steps the shared rotation counterclockwise: none, 270, 180, 90, then none again, and
        /// persists it. Any other value is left as it is. This form's rotateType changes only when
        /// the next frame's RotateType arrives.
        /// </summary>
        private void btnRotateL_Click(object sender, EventArgs e)
        {
            if (LiveViewAdopter.RotateType == RotateFlipType.RotateNoneFlipNone)
            {
                LiveViewAdopter.RotateType = System.Drawing.RotateFlipType.Rotate270FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate270FlipNone)
            {
                LiveViewAdopter.RotateType = System.Drawing.RotateFlipType.Rotate180FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate180FlipNone)
            {
                LiveViewAdopter.RotateType = System.Drawing.RotateFlipType.Rotate90FlipNone;
            }
            else if (LiveViewAdopter.RotateType == RotateFlipType.Rotate90FlipNone)
            {
                LiveViewAdopter.RotateType = System.Drawing.RotateFlipType.RotateNoneFlipNone;
            }

            AppSettings.Default.LvRotateType = (int)LiveViewAdopter.RotateType;
            AppSettings.Default.Save();
            if (lvCtrlPanel.IsOverlayDraw)
            {
                noPaint = true;
            }
            // Turning the tooltip off and on again hides the tooltip already showing and re-arms
            // it.
            toolTipRotateL.Active = false;
            toolTipRotateL.Active = true;
        }

        /// <summary>
        /// Flips the panel state and persists it, so Load restores it next time.
        /// </summary>
        private void Handle_Click(object sender, EventArgs e)
        {
            controlPanelMinimize(!isControlMinimized);
            AppSettings.Default.LvFitHideControlPanel = isControlMinimized;
            AppSettings.Default.Save();
        }

        /// <summary>
        /// The shift is the right panel's width minus 20, which leaves a 20-pixel strip for the
        /// handle. For example, a width of 260 moves the panel 240 pixels right and widens the
        /// image and toolbar panels by 240. Restoring subtracts the same amount, so the right
        /// panel's width must not change in between.
        /// </summary>
        private void controlPanelMinimize(bool min)
        {
            Size panelSize = panel1.Size;
            Size backSize = this.panelBackToolBar.Size;
            Rectangle backrect = panelBackRight.Bounds;
            if (min && !isControlMinimized)
            {
                //最小→最大
                panelSize.Width += panelBackRight.Size.Width - 20;
                backSize.Width += panelBackRight.Size.Width - 20;

                backrect.X += panelBackRight.Size.Width - 20;
                lvCtrlPanel.Visible = false;

                panel1.Size = panelSize;
                this.panelBackToolBar.Size = backSize;
                panelBackRight.Bounds = backrect;

                isControlMinimized = min;
            }
            if (!min && isControlMinimized)
            {
                //最大→最小

                panelSize.Width -= panelBackRight.Size.Width - 20;
                backSize.Width -= panelBackRight.Size.Width - 20;

                backrect.X -= panelBackRight.Size.Width - 20;
                lvCtrlPanel.Visible = true;

                panel1.Size = panelSize;
                this.panelBackToolBar.Size = backSize;
                panelBackRight.Bounds = backrect;

                isControlMinimized = min;
            }
            Invalidate();
        }

        /// <summary>
        /// Only re-arms the tooltip. The toggle itself flips through AutoToggle, and OnUpdateImage
        /// reads Checked.
        /// </summary>
        private void btnHisto_Click(object sender, EventArgs e)
        {
            this.toolTipHisto.Active = false;
            this.toolTipHisto.Active = true;
        }

        #endregion

        #region BottomEvents

        /// <summary>
        /// Acts only when AsyncState converts to 0. It re-posts itself to the UI thread, shows the
        /// aspect dialog modally and then unlocks the interface.
        /// </summary>
        private void showLvAspectSetting(IAsyncResult result)
        {
            if (Convert.ToUInt32(result.AsyncState) == 0)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new AsyncCallback(showLvAspectSetting), new object[] { result });
                    return;
                }
                LvAspectSettingDlg dlg = new LvAspectSettingDlg();
                dlg.setCameraController(cameraController);
                dlg.ShowDialog(this);
                if (this.cameraController != null)
                {
                    this.cameraController.actionPerformed(CameraController.UN_LOCK_INTERFACE_COMMAND, new UILockedEventArgs());
                }
            }
        }

        /// <summary>
        /// Re-posts with BeginInvoke rather than Invoke, so the camera thread doesn't wait for the
        /// UI thread. The first chain updates the cached values. The second chain is checked
        /// separately, so Evf_Mode matches in both.
        /// </summary>
        private void cameraPropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(this.cameraPropertyChangedEventHandler), new object[] { sender, e });
                return;
            }

            if (e.PropertyID == EDSDK.PropID_Evf_AFMode)
            {
                this.lvAfMode = (uint)e.Data;
                // EFUtil.EvfAFMode_Quick is 0, so switching to quick AF asks the camera for the
                // focus info that the next branch stores in quickFocusInfo.
                if (this.lvAfMode == 0)
                {
                    this.cameraController.actionPerformed(CameraController.GETPROPERTY_COMMAND,
                        new PropertyChangedEventArgs(0x00000104u, 0));
                }
            }
            else if (e.PropertyID == EDSDK.PropID_AFMode)
            {
                this.afMode = (uint)e.Data;
            }
            else if (e.PropertyID == 0x00000104u)
            {
                this.quickFocusInfo = (EdsFocusInfo)e.Data;
                this.autoQuickFocus = (this.quickFocusInfo.executeMode == 4);

            }
            else if (e.PropertyID == EDSDK.PropID_LensStatus)
            {
                this.lensStatus = (uint)e.Data;
            }
            else if (e.PropertyID == 0x01000512u)
            {
                this.movieSize = (uint)e.Data;
            }
            else if (e.PropertyID == 0x01000423u)
            {
                this.movieParam = (uint)e.Data;
                // A new movie parameter can switch digital zoom on or off, so the overlay message
                // is recomputed.
                updateLvDispErrorMessage();
            }
            else if (e.PropertyID == EDSDK.PropID_Evf_Mode)
            {
                this.evfMode = (uint)e.Data;
                // Close runs PSLVFitView_FormClosing, which may still cancel it.
                if (this.evfMode == 0)
                {
                    Close();
                }
            }
            else if (e.PropertyID == 0x01000514u)
            {
                if ((uint)e.Data == 1)
                {
                    drawBlackImageView();
                }
            }
            else if (e.PropertyID == EDSDK.PropID_Evf_ViewType)
            {
                this.evfViewType = (uint)e.Data;
                checkCardOnMovieView();
            }

            // Because the chain above already matched Evf_Mode, evfMode is assigned again here,
            // even after Close has been called.
            if (e.PropertyID == EDSDK.PropID_Evf_Mode)
            {
                this.evfMode = (uint)e.Data;
                checkCardOnMovieView();
            }
            else if (e.PropertyID == EDSDK.PropID_Record)
            {
                this.recordStatus = (uint)e.Data;
            }
            else if (e.PropertyID == EDSDK.PropID_Evf_OutputDevice)
            {
                // An output device value of 0 closes the form.
                if ((uint)e.Data == 0)
                {
                    Close();
                }
            }
        }

        private void cameraSpecialPropertyChangedEventHandler(object sender, SpecialPropertyChangedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SpecialPropertyChangedEventHandler(this.cameraSpecialPropertyChangedEventHandler), new object[] { sender, e });
                return;
            }

            // The special-property name is compared without case, and an aspect change repaints so
            // the masks are redrawn.
            if (String.Compare(e.SpecialProperty, "aspect", true) == 0)
            {
                this.pictureBox.Invalidate();
            }
        }

        /// <summary>
        /// Only moves to the UI thread. Nothing else is done with the result.
        /// </summary>
        private void afOnResult(object sender, VirtualCameraEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new VirtualCameraEventHandler(this.afOnResult), new object[] { sender, e });
                return;
            }
        }

        #endregion

        /// <summary>
        /// Closes only when the latest frame was at zoom 1. Otherwise it resets latestZoomFactor to
        /// 1, so a second click closes unless a zoomed frame arrives in between.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            if (this.latestZoomFactor == 1)
            {
                formClose = true;
                Close();
            }
            latestZoomFactor = 1;
        }
        #region WhiteBalance&Kelvin

        public void whiteBalance(int wb)
        {
            // The value is sent as a 4-byte integer property.
            cameraController.actionPerformed(CameraController.SETPROPERTY_COMMAND, new PropertyChangedEventArgs(EDSDK.PropID_Evf_WhiteBalance, 0, 4, wb));
        }

        public void colorTemperature(int kelvin)
        {
            cameraController.actionPerformed(CameraController.SETPROPERTY_COMMAND, new PropertyChangedEventArgs(EDSDK.PropID_Evf_ColorTemperature, 0, 4, kelvin));
        }

        public void clickWhiteBalance(int x, int y)
        {
            // Packs x into the high 16 bits and y into the low 16. For example, (630, 312) gives
            // 630 × 65536 + 312, which is 41287992. A y outside 0..65535 spills into x's bits.
            int param = (x << 16) | y;
            cameraController.actionPerformed(CameraController.SENDEVFCOMMAND_COMMAND, new SendCommandEventArgs(EDSDK.CameraCommand_DoClickWBEvf, param));
        }

        #endregion

        #region ManualFocusDrive

        public void driveLens(int param)
        {
            cameraController.actionPerformed(CameraController.SENDEVFCOMMAND_COMMAND, new SendCommandEventArgs(EDSDK.CameraCommand_DriveLensEvf, param));
        }

        #endregion

        #region Sharpness

        public void sharpness(bool on)
        {
            uint param = (uint)(on ? 1 : 0);
            cameraController.actionPerformed(CameraController.SETPROPERTY_COMMAND, new PropertyChangedEventArgs(0x01000505u, 0, 4, param));
        }

        #endregion

        #region Zoom


        /// <summary>
        /// AF is turned off before the zoom property is sent. The optional callback is passed on
        /// with the command, and a null controller means nothing is sent.
        /// </summary>
        public void changeZoom(int param, AsyncCallback callback)
        {
            if (cameraController != null)
            {
                lvCtrlPanel.AfOff();
                cameraController.actionPerformed(CameraController.SETPROPERTY_COMMAND, new PropertyChangedEventArgs(EDSDK.PropID_Evf_Zoom, 0, 4, param), callback);
            }
        }

        public void setZoomPosition(int x, int y)
        {
            EdsPoint pt = new EdsPoint();
            pt.x = x;
            pt.y = y;
            // The size passed with the property comes from Marshal.SizeOf of the point, so it
            // matches the unmanaged layout.
            cameraController.actionPerformed(CameraController.SETPROPERTY_COMMAND, new PropertyChangedEventArgs(EDSDK.PropID_Evf_ZoomPosition, 0, System.Runtime.InteropServices.Marshal.SizeOf(pt), pt));
        }

        public void setFocusPosition(int x, int y)
        {
            EdsFramePoint pt = new EdsFramePoint();
            pt.x = x;
            pt.y = y;
            cameraController.actionPerformed(CameraController.SETFRAMEPOINT_COMMAND, new FramePointEventArgs(pt));
        }

        #endregion

        /// <summary>
        /// KeyPreview lets the form see keys before its child controls. Every key outside NumPad1
        /// to NumPad9, a contiguous range of Keys values, is forwarded to the control panel.
        /// </summary>
        private void PSLVFitView_KeyDown(object sender, KeyEventArgs e)
        {
            Keys key = e.KeyCode;
            if (key < Keys.NumPad1 || Keys.NumPad9 < key)
            {
                lvCtrlPanel.ExternKeyDown(sender, e);
            }
        }

        private void pictureBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Runs the activation logic synchronously, so moving the window also resets a zoomed view
        /// to 1.
        /// </summary>
        private void PSLVFitView_LocationChanged(object sender, EventArgs e)
        {
            if (WindowState != FormWindowState.Minimized)
            {
                activedEventHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Wired to the form and its side panels, so a right click anywhere outside the image also
        /// cancels click white balance.
        /// </summary>
        private void PSLVFitView_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.pictureBox.Image != null)
            {
                if (lvCtrlPanel.IsClickWB)
                {
                    if (e.Button == MouseButtons.Right)
                    {
                        CancelClickWB();
                    }
                }
            }
        }

        /// <summary>
        /// Disarms white balance on the panel, repaints it and restores the default cursor, which
        /// also stops MouseDown's dropper check from matching.
        /// </summary>
        private void CancelClickWB()
        {
            lvCtrlPanel.IsClickWB = false;
            lvCtrlPanel.Invalidate();
            pictureBox.Cursor = Cursors.Default;
        }

        private void PSLVFitView_Move(object sender, EventArgs e)
        {
            CheckContainWindow();
        }

        private void PSLVFitView_ResizeEnd(object sender, EventArgs e)
        {
            CheckContainWindow();
        }

        /// <summary>
        /// Refreshes the screen union only once it has been computed, and saves size and location
        /// only when the whole window lies inside it. Before ModifyWindowParam the union is empty,
        /// and a window with nonzero size is never contained in it.
        /// </summary>
        private void CheckContainWindow()
        {
            if (this.rectAllWindow != Rectangle.Empty)
            {
                this.rectAllWindow = GetRectAllWindow();
            }
            if (this.rectAllWindow.Contains(new Rectangle(Location, Size)))
            {
                Properties.Settings.Default.FitViewSize = Size;
                Properties.Settings.Default.FitViewLocation = Location;
            }
        }

        /// <summary>
        /// Switches to the normal state first so the saved Size and Location take effect. If the
        /// saved bounds don't fit the screens, the window is centered on the primary screen. For
        /// example, 1920x1080 with an 800x600 window gives (560, 240).
        /// </summary>
        public void ModifyWindowParam()
        {
            try
            {
                if (WindowState == FormWindowState.Minimized || WindowState == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Normal;
                }
                this.Size = Properties.Settings.Default.FitViewSize;
                this.Location = Properties.Settings.Default.FitViewLocation;
                this.rectAllWindow = this.GetRectAllWindow();
                if (!this.rectAllWindow.Contains(new Rectangle(Location, Size)))
                {
                    int height = Screen.PrimaryScreen.Bounds.Height;
                    int width = Screen.PrimaryScreen.Bounds.Width;
                    Location = new Point((int)(width - (this.Bounds.Right - this.Bounds.Left)) / 2, (int)(height - (this.Bounds.Bottom - this.Bounds.Top)) / 2);
                }
            }
            catch
            {
                // DualDisplayAdopterにてエラーが出ている場合は何もしない
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        private void checkCardOnMovieView()
        {
        }

        /// <summary>
        /// Handles only two warning codes. The message comes either as a fixed string or formatted
        /// with the low byte of the downloaded special property, and timer1 clears it after its
        /// 2000 ms interval.
        /// </summary>
        private void updateWarning(object sender, WarningEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new WarningEventHandler(updateWarning), new object[] { sender, e });
                return;
            }

            if (e.WarningCode == 65664)
            {
                if (this.cameraController.CameraModel.TypeOfAFButtonSwapMssage == 1)
                {
                    dispUserMessage(UserMessageType.Warning, StringTable.STR_SET_CUSTOM_CTR);
                }
                else
                {
                    dispUserMessage(UserMessageType.Warning, String.Format(StringTable.STR_CFN_IV, cameraController.CameraModel.DownloadSpecialProperty("IsButtonSwapAFON") & 0xFF));
                }
                this.timer1.Enabled = true;
            }
            else if (e.WarningCode == 65665)
            {
                if (this.cameraController.CameraModel.TypeOfAFButtonSwapMssage == 1)
                {
                    dispUserMessage(UserMessageType.Warning, StringTable.STR_SET_CUSTOM_CTR);
                }
                else
                {
                    dispUserMessage(UserMessageType.Warning, String.Format(StringTable.STR_CFN_IV, cameraController.CameraModel.DownloadSpecialProperty("IsButtonSwapDepthOfFieldPreview") & 0xFF));
                }
                this.timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Disabling the timer in its own tick makes each warning clear once.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            dispUserMessage(UserMessageType.Warning, string.Empty);
            timer1.Enabled = false;
        }

        /// <summary>
        /// Overrides the rotation only when the position status is 2. Position 0 gives none, 1
        /// gives 90, 2 gives 270 and 4 gives 180, and other positions keep the current value. Pitch
        /// and roll are updated on every call.
        /// </summary>
        private RotateFlipType updateImageRoteteType()
        {
            if (this.cameraPos.status == 2)
            {
                switch (this.cameraPos.position)
                {
                    case 0:
                        rotateType = RotateFlipType.RotateNoneFlipNone;
                        break;
                    case 1:
                        rotateType = RotateFlipType.Rotate90FlipNone;
                        break;
                    case 2:
                        rotateType = RotateFlipType.Rotate270FlipNone;
                        break;
                    case 4:
                        rotateType = RotateFlipType.Rotate180FlipNone;
                        break;
                }
            }

            this.pitch = (double)this.cameraPos.pitching * 0.01;
            this.roll = (double)this.cameraPos.rolling * 0.01;

            return rotateType;
        }
        /// <summary>
        /// True for the 90 and 270 degree rotations, where the displayed width and height are
        /// swapped.
        /// </summary>
        private bool IsHighPosition()
        {
            switch (this.rotateType)
            {
                case RotateFlipType.RotateNoneFlipNone:
                    return false;
                case RotateFlipType.Rotate90FlipNone:
                    return true;
                case RotateFlipType.Rotate270FlipNone:
                    return true;
                case RotateFlipType.Rotate180FlipNone:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// For PC output or evfMode 2, the decoded movie size alone picks between side and top
        /// masks. For other outputs the aspect source depends on TypeOfAspectData, and any unlisted
        /// value falls through to MASK_NONE.
        /// </summary>
        private MaskTag getMaskPosition()
        {
            // EVFモードまたは標準デバイスがPCの場合
            if (this.evfViewType == CameraModel.kEdsEvfOutputDevice_PC
                || this.evfMode == 2)
            {
                if (LiveViewMovieFuncSettingEx.decodeMovieParam(cameraController.CameraModel.MovieParam).size == 2)
                {
                    return MaskTag.MASK_SIDE;           // アスペクトが1：1または2.39:1
                }
                else
                {
                    return MaskTag.MASK_TOP;            // アスペクトが9:16
                }
            }
            // EVFデバイスが標準の場合
            else
            {
                int aspect = 0;
                if (this.cameraController.CameraModel.TypeOfAspectData == 0)
                {
                    aspect = (int)this.cameraController.CameraModel.SpecialProperty("aspect");
                    switch (aspect)
                    {
                        case 0:
                            return MaskTag.MASK_NONE;
                        case 1:
                            return MaskTag.MASK_SIDE2;
                        case 2:
                            return MaskTag.MASK_SIDE;
                        case 3:
                            return MaskTag.MASK_SIDE2;
                        case 4:
                            return MaskTag.MASK_SIDE2;
                        case 5:
                            return MaskTag.MASK_SIDE2;
                        case 6:
                            return MaskTag.MASK_SIDE;
                    }
                }
                else if (this.cameraController.CameraModel.TypeOfAspectData == 1)
                {
                    aspect = (int)this.cameraController.CameraModel.Aspect;
                    switch (aspect)
                    {
                        case 0:
                            return MaskTag.MASK_NONE;
                        case 2:
                            return MaskTag.MASK_SIDE;
                        case 7:
                            return MaskTag.MASK_TOP;
                        case 1:
                            return MaskTag.MASK_SIDE2;
                    }
                }
                else if (this.cameraController.CameraModel.TypeOfAspectData == 2)
                {
                    int photoAspect = (int)this.cameraController.CameraModel.SpecialProperty("aspect");
                    int movieAspect = (int)this.cameraController.CameraModel.Aspect;

                    // The photo aspect is used only when the movie aspect is 0, and the movie
                    // aspect only when the photo aspect is 0. When both are zero or both are
                    // nonzero, the result is MASK_NONE.
                    if (photoAspect != 0
                        && movieAspect == 0)
                    {
                        switch (photoAspect)
                        {
                            case 0:
                                return MaskTag.MASK_NONE;
                            case 1:
                                return MaskTag.MASK_SIDE2;
                            case 2:
                                return MaskTag.MASK_SIDE;
                            case 3:
                                return MaskTag.MASK_SIDE2;
                            case 4:
                                return MaskTag.MASK_SIDE2;
                            case 5:
                                return MaskTag.MASK_SIDE2;
                            case 6:
                                return MaskTag.MASK_SIDE;
                        }
                    }
                    else if (photoAspect == 0
                        && movieAspect != 0)
                    {
                        switch (movieAspect)
                        {
                            case 0:
                                return MaskTag.MASK_NONE;
                            case 2:
                                return MaskTag.MASK_SIDE;
                            case 7:
                                return MaskTag.MASK_TOP;
                            case 1:
                                return MaskTag.MASK_SIDE2;
                        }
                    }
                }
            }

            return MaskTag.MASK_NONE;
        }

        public event EventHandler RegistPf2Handler;
        /// <summary>
        /// Raises the registration event before closing. Unlike btnClose_Click, it closes whatever
        /// the zoom factor is.
        /// </summary>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            if (RegistPf2Handler != null)
            {
                RegistPf2Handler.Invoke(sender, e);
            }
            formClose = true;
            Close();
        }

    
        /// <summary>
        /// Values compared with afMode and lvAfMode. EvfAFMode_Quick also selects quickFocusInfo in
        /// OnUpdateImage.
        /// </summary>
        private static class EFUtil
        {
            public const uint AFMode_OneShot = (uint)EDSDK.EdsAFMode.One_Shot;
            public const uint AFMode_AIServo = (uint)EDSDK.EdsAFMode.AI_Servo;
            public const uint EvfAFMode_Quick = 0;
        }
    }
}
