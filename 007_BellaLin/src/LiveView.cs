/*
 * Shows the camera's live view in a resizable window and keeps its bottom message bar and
 * right-hand control panel in step with the camera. SetCameraController must run first: it hands
 * the controller to the child panels, subscribes to camera model events, requests a set of
 * property reads and caches the current values, and several methods here (dispUserMessage,
 * InfoMessage, FitView_FormClosing) read cameraController without checking it for null. Each frame
 * arrives at OnUpdateImage, which moves to the UI thread and sends the frame to the fit panel when
 * the zoom factor is 1, to the zoom panel otherwise, and then to the control panel. Property
 * changes update cached fields, which drive the message text and can close the window. Window size
 * and position are restored on load and saved only while the whole window lies inside the union of
 * all screens.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.ComponentModel;

using EDSDKLib;

namespace BellaLin
{
    public partial class LiveView : Form
    {
        /// <summary>
        /// PeekMessage with a null window handle looks at messages for any window of the calling
        /// thread; DoPaintEvent uses it with a WM_PAINT-only filter.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool PeekMessage(ref MSG msg, int hwnd, int wMsgFilterMin, int wMsgFilterMax, int wRemoveMsg);
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool TranslateMessage(ref MSG lpMsg);
        /// <summary>
        /// Hands a message taken by PeekMessage to its window procedure; DoPaintEvent uses it to
        /// run one paint right away.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int DispatchMessage(ref MSG lpMsg);
        
        #region 定数

        // ユーザーメッセージの種別
        private enum UserMessageType
        {
            /// <summary>
            /// Written to antiAliasMessage, which is shown only while the warning label is empty.
            /// </summary>
            Message,     // メッセージ
            /// <summary>
            /// Written to the red antiAliasLabel1; any non-empty text here hides the normal
            /// message.
            /// </summary>
            Warning,    // エラー
        };
        /// <summary>
        /// Passed by ref to user32, so the field order must follow the native MSG layout: window,
        /// message, wParam, lParam, time, point.
        /// </summary>
        private struct MSG
        {
            public int hWnd;
            public int msg;
            public int wParam;
            public int lParam;
            public int time;
            public POINTAPI pt;
        }

        /// <summary>
        /// Cursor point inside MSG, x then y, as in the native layout.
        /// </summary>
        private struct POINTAPI
        {
            public int x;
            public int y;
        }


        /// <summary>
        /// Used as both the lower and upper filter bound, so PeekMessage matches paint messages
        /// only.
        /// </summary>
        private const int WM_PAINT = 0x0F;
        private const int PM_NOREMOVE = 0;
        /// <summary>
        /// Makes PeekMessage take the message off the queue, so DoPaintEvent dispatches it once and
        /// the queue does not hand it out again.
        /// </summary>
        private const int PM_REMOVE = 1;


        /// <summary>
        /// Incremented each time LiveView_KeyDown passes a key on to lvCtrlPanel.ExternKeyDown.
        /// </summary>
        private int count;
        #endregion

        #region フィールド
        // 参照用カメラオブジェクト
        CameraController cameraController;
		
		/// <summary>
		/// The three cursors are built in the constructor from resource byte arrays.
		/// </summary>
		private Cursor spoitCursor;
		
		private Cursor moveCursor;

        private Cursor rotateCursor;
		
		/// <summary>
		/// True while the right control panel is collapsed; controlPanelMinimize compares against
		/// it, so asking for the current state changes nothing.
		/// </summary>
		private bool isControlMinimized;
        /// <summary>
        /// Loaded from AppSettings.LvGridDisp in FitView_Load.
        /// </summary>
        private bool isDrawGrid;
		
		// 点がマウスで押された時の点
		private System.Drawing.Point imagePoint;
		// クリップされている領域を矩形で表したもの
		private EDSDK.EdsRect imageClipRect;
        // イベントハンドラのZoomRect取得を高速化するのに使用する一時変数
        private System.Drawing.Rectangle tempZoomRect = new Rectangle();
        // ベースサイズ
        private Size baseSize;
        // フォーカス位置
		private System.Drawing.Point focus;
        // ズームの矩形
        private System.Drawing.Rectangle zoomRect;
        // 最新のズーム倍率
        private int latestZoomFactor;
        // ムービーサイズ
        private uint movieSize;
        // ムービーのモード
        private uint movieMode;
        // ムービーのパラメータ
        private uint movieParam;
        // ムービーの制御パラメータ
        private ulong movieParamEx;
        // EVF出力先
		private uint evfMode;
        // EVF処理情報
		private uint evfViewType;
        // レンズの状態
        private uint lensStatus;
        // EVFエラー情報
		private uint evfError;
		
		/// <summary>
		/// Created in SetCameraController only when the camera supports power zoom, otherwise null;
		/// the T/W key paths check for null before using it.
		/// </summary>
		private LvPZControl lvPzControl;
        // クイックフォーカス情報
		private EDSDK.EdsFocusInfo quickFocusInfo;
        // クイックフォーカス状態
		private bool autoQuickFocus;
        // ライブビュー時のオートフォーカス情報
		private EDSDK.EdsFocusInfo liveFocusInfo;
        // ライブビュー時AF枠表示モード
        private uint lvAfMode = 0;
        // AF動作モード
        private uint afMode = 0;
        // Movie Record状態
        private uint recordStatus;

        #endregion

        // LiveView用のズーム表示機能のズーム倍率
        private int zoomFactor = 1;

        /// <summary>
        /// Union of all screen bounds, first computed in ModifyWindowParam; CheckContainWindow
        /// saves the window geometry only when the window fits inside it.
        /// </summary>
        private Rectangle rectAllWindow;

        // オーバーレイ関連の追加
        private Image imgOverLay;
        /// <summary>
        /// Center of the overlay image as fractions of the view, so 0.5, 0.5 is the middle; reset
        /// on load and on an overlay Reset event.
        /// </summary>
        private PointF overlayImageCenter;
        /// <summary>
        /// Copied from OverlayImageEventArgs.IsMoving whenever overlayImgInfoChangedHandler accepts
        /// an event.
        /// </summary>
        private bool bOverlayMoveMode = false;

        /// <summary>
        /// OnUpdateImage drops an incoming frame whenever this is not zero.
        /// </summary>
        private int queCtr = 0;

        /// <summary>
        /// Set to 10x10 here and again in the constructor.
        /// </summary>
        private Size overlyaAnchorSize = new Size(10, 10);

        // 値の設定はCameraModelで行う
        private uint MovieMode
        {
            // Write-only; OnUpdateImage stores each frame's movie mode here, and OperationFrame
            // tests the stored value against 8.
            set { movieMode = value; }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LiveView() 
		{
			// Must come first, because the panels and labels used below are created inside
			// InitializeComponent.
			InitializeComponent();

			// Each cursor reads its image from a MemoryStream over embedded resource bytes.
			spoitCursor = new Cursor(new MemoryStream(Properties.Resources.spoitCursor));
			moveCursor = new Cursor(new MemoryStream(Properties.Resources.Grab));
            rotateCursor = new Cursor(new MemoryStream(Properties.Resources.EU_LV_Rotate_TOOL_N));

            // Both view panels and the control panel report through the same two handlers, so
            // every message ends up in one of the two bottom labels.
            lvFitPanel.dispUserMessageForMessage += dispUserMessageForMessage;
            lvFitPanel.dispUserMessageForWarning += dispUserMessageForWarning;
            
            lvZoomPanel.dispUserMessageForMessage += dispUserMessageForMessage;
            lvZoomPanel.dispUserMessageForWarning += dispUserMessageForWarning;

            lvCtrlPanel.DispUserMessageForMessage += dispUserMessageForMessage;
            lvCtrlPanel.DispUserMessageForWarning += dispUserMessageForWarning;

            overlyaAnchorSize = new Size(10, 10);
		}

        #region プロパティ
        /// <summary>
        /// フォーカス位置のゲッター、セッター
        /// </summary>
        public System.Drawing.Point FocusPoint
		{
			// Refreshed from every frame in OnUpdateImage.
			get 
			{
				return focus;
			}
			set 
			{
				focus = value;
			}
		}

		/// <summary>
		/// LVの操作枠の矩形を返す
		/// </summary>
		public System.Drawing.Rectangle OperationFrame
		{
			// With movieMode 8 the frame is the first AF point of the latest frame's focus info;
			// in any other mode it is the zoom rectangle. Example: movieMode 8 with pointNumber 0
			// gives Rectangle.Empty rather than reading focusPoint[0].
			get	{
				if (movieMode == 8)
				{
				    // フォーカスフレーム0の矩形を返す
				    if (liveFocusInfo.pointNumber <= 0)
				    {
				        // Stops focusPoint[0] from being read when the camera reported no AF
				        // points.
				        return Rectangle.Empty;
				    }
                    return new Rectangle(liveFocusInfo.focusPoint[0].rect.x,
                        liveFocusInfo.focusPoint[0].rect.y,
                        liveFocusInfo.focusPoint[0].rect.width,
                        liveFocusInfo.focusPoint[0].rect.height);
				    
				}
				else
				{
				    // Returns the zoom rectangle through ZoomDispRect, field by field.
				    return ZoomDispRect;	
				}
			}
		}

		/// <summary>
		/// Copies zoomRect into the reused tempZoomRect; Rectangle is a struct, so the caller still
		/// receives its own copy.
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
        /// ズームするフレームの矩形ゲッター、セッター
        /// </summary>
        public Rectangle ZommRect
		{
			// OnUpdateImage overwrites this with each frame's ZoomRect.
			get {
				return zoomRect;
			}
			set {
				zoomRect = value;
			}
		}

        /// <summary>
        /// ズーム倍率のゲッター、セッター
        /// </summary>
		public int ZoomFactor
		{
			// 1 means the fit panel is in use, any other value the zoom panel; OnUpdateImage sets
			// it from every frame.
			get {
				return zoomFactor;
			}
			set {
				zoomFactor = value;
			}
		}

        /// <summary>
        /// ベースとなるサイズのゲッター、セッター
        /// </summary>
		public Size BaseSize
		{
			// Set to the camera's LargeJpegSize in SetCameraController; isImageClipRect measures
			// the clip rectangle against it.
			get {
				return baseSize;
			}
			set {
				baseSize = value;
			}
		}
		#endregion

        /// <summary>
        /// LVズームにするかどうか取得
        /// </summary>
        /// <returns></returns>
		private bool IsZoomEnableAfMode()
		{
		    // Any mode other than 2 gives true; with mode 2 every path gives false, whether afMode
		    // is 3 or not. Example: lvAfMode 0 gives true, lvAfMode 2 with afMode 1 gives false.
		    if (lvAfMode != 2)
			{
				return true;
			}
			if (lvAfMode == 2)
			{
			    if (afMode == 3)    // MF
				{
				    return false;
				}
			}
            return false;
        }

        /// <summary>
        /// 有効なライブビューウィンドウを更新する
        /// </summary>
        private void updateVisibleLiveViewWindow()
        {
            // Chooses the visible panel from ZoomFactor; the AF-frame button state is carried over
            // so the toggle looks the same after the switch.
            if (ZoomFactor == 1)
            {
                // Fit
                lvFitPanel.BtnAfFrameChecked = lvZoomPanel.BtnAfFrameChecked;  // lvZoomPanelからlvFitPanelへ
                // The fit panel is activated before it is made visible, and the zoom panel is
                // hidden in between.
                lvFitPanel.lvFitPanel_Activated();
                lvZoomPanel.Visible = false;
                lvFitPanel.Visible = true;
            }
            else
            {
                // Zoom
                if (latestZoomFactor == 1)
                {
                    // Copied only when coming from fit view, read through latestZoomFactor before
                    // OnUpdateImage updates it. Example: 1 to 5 copies the fit panel's state; 5 to
                    // 10 keeps the zoom panel's own state.
                    lvZoomPanel.BtnAfFrameChecked = lvFitPanel.BtnAfFrameChecked;  // lvFitPanelからlvZoomPanelへ
                }
                // Activated first, then the fit panel is hidden and the zoom panel shown.
                lvZoomPanel.lvZoomPanel_Activated();
                lvFitPanel.Visible = false;
                lvZoomPanel.Visible = true;
            }
        }

        #region 初期化処理と終了処理

        /// <summary>
        /// Starts from Rectangle.Empty and unions in every screen's bounds. Example: two 1920x1080
        /// screens side by side at the origin give (0, 0, 3840, 1080).
        /// </summary>
        private Rectangle GetRectAllWindow()
		{
			Rectangle rectAllWindow = Rectangle.Empty;

			System.Windows.Forms.Screen[] scions = System.Windows.Forms.Screen.AllScreens;
			for (int i = 0; i < scions.Length; i++)
			{
				rectAllWindow = Rectangle.Union(rectAllWindow, scions[i].Bounds);
			}
			return rectAllWindow;
		}

        /// <summary>
        /// FitViewのロードイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント発行</param>
        /// <param name="e">イベントparm</param>
        private void FitView_Load(object sender, EventArgs e)
		{
            // ウインドウサイズを変更
            ModifyWindowParam();
            // ハンドルの読み込み
			controlPanelMinimize(AppSettings.Default.LvFitHideControlPanel);
			// Grid visibility comes from the saved application settings.
			isDrawGrid = AppSettings.Default.LvGridDisp;

            // The overlay starts centered each time the window loads.
            overlayImageCenter.X = 0.5f;
            overlayImageCenter.Y = 0.5f;

			// LVコントロールパネルの初期化
			lvCtrlPanel.CheckEvfWB();
            // Subscribed before OvarlayStateRestore, so any overlay event raised by the restore
            // already reaches overlayImgInfoChangedHandler.
            lvCtrlPanel.overlayImgInfoChanged += overlayImgInfoChangedHandler;
            lvCtrlPanel.OvarlayStateRestore();
            lvCtrlPanel.gridDispChanged += gridDispChanged;
            lvCtrlPanel.GridCustomKeyDown += gridCustomKeyDownHandler;
            lvCtrlPanel.GridCustomKeyUp += gridCustomKeyUpHandler;

            // ローリングピッチングの初期化
            InitRollingPitchingLevel();

            // Each view panel is given the shared control panel before its own load routine runs.
            lvFitPanel.LvCtrlPanel = lvCtrlPanel;
            lvFitPanel.lvFitPanel_Load();

            lvZoomPanel.LvCtrlPanel = lvCtrlPanel;
            lvZoomPanel.ZoomPanel_Load();

            lvCtrlPanel.guideLineSettingChanged += guideLineSettingChangedHandler;
            // Picks the first visible panel; ZoomFactor starts at 1, so unless a frame has already
            // changed it the fit panel is shown.
            updateVisibleLiveViewWindow();
        }

        // ローリング・ピッチングの初期化
        private void InitRollingPitchingLevel()
        {
            // Does nothing until a camera controller has been set.
            if (null != cameraController)
            {
                if(cameraController.CameraModel.IsSupportRollingPitchingLevel)
                {
                }
            }
        }
        #endregion
        /// <summary>
        /// Writes the text into the label chosen by type, may fill in a default message, and then
        /// decides which label is visible. Reads cameraController without a null check, so
        /// SetCameraController must have run.
        /// </summary>
        private void dispUserMessage(UserMessageType type, string str)
        {
            switch (type)
            {
                case UserMessageType.Message:
                    antiAliasMessage.Text = str;
                    break;

                case UserMessageType.Warning:
                    antiAliasLabel1.Text = str;
                    break;
            }            

            // An empty normal message is replaced by the save-to-PC text when AEMode is 51 and
            // SaveTo is 2. Example: clearing the message in that mode puts the save-to-PC text
            // straight back.
            if (string.IsNullOrEmpty(antiAliasMessage.Text)
                && cameraController.CameraModel.AEMode == 51
                && cameraController.CameraModel.SaveTo == 2)
            {
                antiAliasMessage.Text = StringTable.STR_PLUSMOVIEAUTO_SAVETOPC;
            }
            // A warning takes precedence: the normal message shows only while the warning label is
            // empty, so clearing the warning brings the message back.
            antiAliasMessage.Visible = antiAliasLabel1.Text == string.Empty;
        }

        #region イベント
        /// <summary>
        /// ユーザーメッセージ通知(通常メッセージ)
        /// </summary>
        /// <param name="sender">このイベントを発生させたオブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void dispUserMessageForMessage(object sender, LVDispUserMessageArgs e)
        {
            // Both forwarders pass only e.Message; the sender is not used.
            dispUserMessage(UserMessageType.Message, e.Message);
        }

        /// <summary>
        /// ユーザーメッセージ通知(警告メッセージ)
        /// </summary>
        /// <param name="sender">このイベントを発生させたオブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void dispUserMessageForWarning(object sender, LVDispUserMessageArgs e)
        {
            dispUserMessage(UserMessageType.Warning, e.Message);
        }

        /// <summary>
        /// The sender must be a Button, or the cast throws; the dialog is placed at the button's
        /// top-left corner in screen coordinates.
        /// </summary>
        private void dispPZADlg(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            Point loc = btn.PointToScreen(btn.ClientRectangle.Location);
            lvPzControl.dispPZADlg(this, loc);
        }

        /// <summary>
        /// Only attached when lvPzControl was created, so lvPzControl is not null here.
        /// </summary>
        private void closePZADlg(object sender, EventArgs e)
        {
            lvPzControl.closePZADlg();
        }
        #endregion
        /// <summary>
        /// CameraControllerのセット
        /// </summary>
        /// <param name="cameraController">CameraController</param>
        public void SetCameraController(CameraController cameraController)
		{
			// A null controller is stored but nothing is wired, which leaves the rest of this
			// class without a camera.
			this.cameraController = cameraController;
			if (null != this.cameraController)
			{
				lvCtrlPanel.setCameraController(this.cameraController);
                lvFitPanel.SetCameraController(this.cameraController);
                lvFitPanel.BaseSize = this.cameraController.CameraModel.LargeJpegSize;
                lvZoomPanel.SetCameraController(this.cameraController);
                lvZoomPanel.BaseSize = this.cameraController.CameraModel.LargeJpegSize;
                // プロパティ変更時のハンドラを登録
                this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(cameraPropertyChangedEventHandler);
				// SpecialPropertyChanged, AfOnResult and Warning each marshal back to the UI
				// thread in their handlers.
				this.cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler);
                this.cameraController.CameraModel.AfOnResult += new VirtualCameraEventHandler(afOnResult);
                this.cameraController.CameraModel.Warning += new WarningEventHandler(updateWarning);

				// 起動時にユーザ通知UI設定値を反映
                dispUserMessage(UserMessageType.Warning, string.Empty);
                // Runs before InfoMessage is read, because InfoMessage depends on the noCard flag
                // that checkCardOnMovieView sets.
                checkCardOnMovieView();
                dispUserMessage(UserMessageType.Message, InfoMessage);

                // ベースサイズを設定
                BaseSize = this.cameraController.CameraModel.LargeJpegSize;

                // アスペクトメニュー更新
                aspectMenuStrip.SetCameraController(cameraController);
                aspectMenuStripEX.SetCameraController(cameraController);

				// 各プロパティの設定値取得
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_TempStatus, 0));
                // Each getproperty request goes through the controller's action dispatch; some of
                // these IDs, such as 0x104 and PropID_Record, are also handled in
                // cameraPropertyChangedEventHandler.
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x01000475, 0));
				this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x0100050D, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x104, 0));
                this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_Record, 0));
                // This property is requested only on models that report LV creative filter
                // support.
                if (this.cameraController.CameraModel.IsSupportLVCreativeFilters)
                {
                    this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x0100050F, 0));
                }

				// 現在の値を保存しておでくる
				lvAfMode = this.cameraController.CameraModel.EvfAFMode;
				// Current model values are cached so the property handler and closing logic can
				// test them without querying the camera.
				afMode = this.cameraController.CameraModel.AFMode;
                evfViewType = this.cameraController.CameraModel.EvfViewType;
                evfMode = this.cameraController.CameraModel.EvfMode;
                lensStatus = this.cameraController.CameraModel.LensStatus;
                movieSize = this.cameraController.CameraModel.EvfMovieSize;
                movieParam = this.cameraController.CameraModel.MovieParam;
                movieParamEx = this.cameraController.CameraModel.MovieParamEx;

                // The power-zoom control and its handlers exist only on supporting models.
                if (this.cameraController.CameraModel.IsSupportPowerZoom == true)
                {
                    // パワーズームコントロールを生成
                    lvPzControl = new LvPZControl();
                    lvPzControl.setCameraController(this.cameraController);
                    
                    // Both view panels can open and close the power-zoom dialog, so each gets both
                    // handlers.
                    lvFitPanel.dispPZADlgHandler += dispPZADlg;
                    lvZoomPanel.dispPZADlgHandler += dispPZADlg;
                    lvFitPanel.closePZADlgHandler += closePZADlg;
                    lvZoomPanel.closePZADlgHandler += closePZADlg;
                    // Keys pressed while the power-zoom control has focus are routed back through
                    // this form's key handling.
                    lvPzControl.keyDownEventHandler += handleKeyDownRequest;
                    lvPzControl.keyUpEventHandler += handleKeyUpRequest;
                    
				}
			}
		}

        /// <summary>
        /// アスペクトデータの表示可否の取得
        /// </summary>
        /// <returns>表示可能</returns>
        private bool IsEnableAspectLineDisp()
        {
            // False without a controller; otherwise aspect support is needed, ImageMode must be
            // off, AEMode must not be 20, and the pairing of TypeOfAspectData 1 or 2 with EvfMode
            // 2 is excluded. Example: TypeOfAspectData 2 with EvfMode 2 gives false even with
            // aspect support.
            bool result = false;

            if (null != this.cameraController)
            {
                CameraModel cameraModel = this.cameraController.CameraModel;

                result = cameraModel.IsSupportAspect
                && !cameraModel.ImageMode
                && cameraModel.AEMode != 20
                && !((cameraModel.TypeOfAspectData == 2 || cameraModel.TypeOfAspectData == 1) && cameraModel.EvfMode == 2);
            }

            return result;
        }

        /// <summary>
        /// イベントハンドラ(フォーム終了時)
        /// </summary>
        /// <param name="sender">このイベントを発生させたオブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void FitView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unless TempStatus is 3, closing is blocked during bulb, recordStatus 4, AF on or
            // DispState 7, but only if LensStatus is not 0 or AF is off. Example: AF on with
            // LensStatus 0 fails the inner test, so closing continues and AF is switched off
            // further down.
            if (cameraController.CameraModel.TempStatus != 3)
            {
                // バルブ撮影中、ムービー撮影中、AF動作中などはフォーム終了を抑止して警告を通知
                if (cameraController.CameraModel.IsBulb || recordStatus == 4 ||
                cameraController.CameraModel.IsAFOn || cameraController.CameraModel.DispState == 7)
                {
                    if (cameraController.CameraModel.LensStatus != 0 || !cameraController.CameraModel.IsAFOn)
                    {
                        // Raises warning 0x81 through the controller and sets e.Cancel, so the
                        // window stays open.
                        cameraController.actionPerformed("Warning",
                                                         new WarningEventArgs(0x81));
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // Each removal builds a new delegate; that still unsubscribes because delegates
            // compare equal when target and method match.
            if (null != cameraController)
			{
                // プロパティ変更時のハンドラを解除
                cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(cameraPropertyChangedEventHandler);
                cameraController.CameraModel.SpecialPropertyChanged -= new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler);
                cameraController.CameraModel.AfOnResult -= new VirtualCameraEventHandler(afOnResult);
			}

            // AF that is still running is stopped before the window goes away.
            if (cameraController.CameraModel.IsAFOn)
            {
                lvCtrlPanel.AfOff();
            }

            // Stores the window geometry, if it lies within the screens, before the settings are
            // saved.
            CheckContainWindow();

			Properties.Settings.Default.Save();

			// Saves the EVF white balance, drops the overlay subscription and closes any open grid
			// customization dialog.
			lvCtrlPanel.SaveEvfWB();
            lvCtrlPanel.overlayImgInfoChanged -= overlayImgInfoChangedHandler;
            lvCtrlPanel.closeGridCustomDlg();
        }


		/// <summary>
		/// EVF画像更新をハンドルする関数です。
		/// </summary>
		/// <param name="sender">イベント発行</param>
		/// <param name="e">イベントparm</param>
		public void OnUpdateImage(object sender, EvfImageEventArgs e)
		{
            // While queCtr is not zero the frame is dropped instead of queued.
            if (queCtr != 0)
            {
                // 処理待ちがある場合は更新をスキップする
                return;
            }

			// Frames can arrive on a non-UI thread; Invoke blocks the caller until the UI thread
			// has handled the frame, and the empty catch discards any exception from that call.
			if(this.InvokeRequired)
			{
				try
				{
					this.Invoke( new EvfImageEventHandler(OnUpdateImage), new object[]{sender, e} );
				}
				catch
				{
				}
				// The marshalled call already processed the frame, so this thread stops here.
				return;
			}
			// Focus point and zoom factor are stored first, because the routing below depends on
			// the new factor.
			FocusPoint = e.FocusPoint;
			ZoomFactor = e.ZoomFactor;

            // Only the panel matching the current factor receives the frame.
            if (ZoomFactor == 1)
            {
                lvFitPanel.OnUpdateImage(sender, e);
            }
            else
            {
                lvZoomPanel.OnUpdateImage(sender, e);
            }

            // Compares with the factor of the previous frame, which is why latestZoomFactor is
            // updated only afterwards. Example: previous 1, new 5 switches to the zoom panel and
            // tells the control panel about factor 5.
            if (latestZoomFactor != e.ZoomFactor)
            {
                updateVisibleLiveViewWindow();
                lvCtrlPanel.updateZoomFactor(e.ZoomFactor);
            }
            latestZoomFactor = e.ZoomFactor;          

			// The remaining frame data is cached for OperationFrame, ZoomDispRect and
			// isImageClipRect.
			liveFocusInfo = e.FocusInfo;

			this.zoomRect = e.ZoomRect;

			MovieMode = e.MovieMode;

			this.imagePoint = e.ImagePoint;
			this.imageClipRect = e.ImageClipRect;
			this.evfError = e.EdsError;
            
            // The control panel receives every frame last, after the view panel.
            lvCtrlPanel.OnUpdateImage(sender, e);
        }

        /// <summary>
        /// イベントハンドラ(フォーカス時)
        /// </summary>
        /// <param name="sender">このイベントを発生させたオブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void FitView_Activated(object sender, EventArgs e)
        {
            // BeginInvoke posts activedEventHandler to run after the current activation processing
            // instead of inside it.
            BeginInvoke(new EventHandler(activedEventHandler));
        }

        /// <summary>
        /// イベントハンドラ（フォームアクティブ時）
        /// </summary>
        /// <param name="sender">このイベントを発生させたオブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void activedEventHandler(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// アスペクト種類からフレームレシオを取得
        /// </summary>
        /// <param name="type">アスペクトレシオの種類</param>
        /// <param name="aspect">アスペクトレシオ</param>
        /// <param name="X">横比</param>
        /// <param name="Y">縦比</param>
        private void getAspectRatio(int type, int aspect, out float X, out float Y)
        {
            // Unknown codes fall back to 3:2. Type 0 knows codes 0 to 6; any other type knows only
            // 0, 1, 2 and 7. Example: type 1 with code 7 gives 16:9, type 1 with code 3 gives 3:2.
            float x = 3.0F;
            float y = 2.0F;

            if (type == 0)
            {
                switch (aspect)
                {
                    case 0:
                        x = 3.0F;
                        y = 2.0F;
                        break;
                    case 1:
                        x = 1.0F;
                        y = 1.0F;
                        break;
                    case 2:
                        x = 3.0F;
                        y = 4.0F;
                        break;
                    case 3:
                        x = 4.0F;
                        y = 5.0F;
                        break;
                    case 4:
                        x = 6.0F;
                        y = 7.0F;
                        break;
                    case 5:
                        x = 5.0F;
                        y = 6.0F;
                        break;
                    case 6:
                        x = 5.0F;
                        y = 7.0F;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (aspect)
                {
                    case 0:
                        x = 3.0F;
                        y = 2.0F;
                        break;
                    case 2:
                        x = 3.0F;
                        y = 4.0F;
                        break;
                    case 7:
                        x = 16.0F;
                        y = 9.0F;
                        break;
                    case 1:
                        x = 1.0F;
                        y = 1.0F;
                        break;
                    default:
                        break;
                }
            }
            // Out parameters are assigned once at the end, so every path sets both.
            X = x;
            Y = y;
        }
        #region Paint処理

        /// <summary>
        /// Takes at most one pending paint message for any window of this thread and dispatches it,
        /// causing a repaint without pumping other messages.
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
        /// AF枠の矩形を取得する
        /// </summary>
        /// <param name="info"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		private Rectangle getFocusRect(EDSDK.EdsFocusInfo info, int index)
		{
			// index must lie inside the focusPoint array; the EDSDK rectangle is copied field by
			// field into a Rectangle.
			int x = info.focusPoint[index].rect.x;
			int y = info.focusPoint[index].rect.y;
			int width = info.focusPoint[index].rect.width;
			int height = info.focusPoint[index].rect.height;

			return new Rectangle(x, y, width, height);
		}

		/// <summary>
		/// クリップされている領域かどうか問います
		/// </summary>
		/// <returns></returns>
		private bool isImageClipRect()
		{
			// True when the clip rectangle is smaller than the base size in either dimension.
			// Example: base 6000x4000 with clip 6000x3376 gives true.
			return imageClipRect.height < baseSize.Height || imageClipRect.width < baseSize.Width;
		}
		#endregion

        #region パネルの表示/非表示
        /// <summary>
        /// イベントハンドラ（コントロールハンドルボタンクリック時）
        /// </summary>
        /// <param name="sender">イベント発行</param>
        /// <param name="e">イベントparm</param>
        private void Handle_Click(object sender, EventArgs e)
        {
            // Toggles the panel and saves the new state at once, so the next load restores it.
            controlPanelMinimize(!isControlMinimized);

            AppSettings.Default.LvFitHideControlPanel = isControlMinimized;
            AppSettings.Default.Save();
        }
        /// <summary>
        /// コントロールパネルを閉じる/コントロールパネルを開く
        /// </summary>
        /// <param name="min">パネルを閉じるかどうかのフラグ</param>
        private void controlPanelMinimize(bool min)
        {
            // Collapsing widens both view panels by the right panel's width minus 20 and slides
            // the right panel right by that amount, leaving a 20-pixel strip for the handle.
            // Example: a 300-pixel panel moves 280 pixels.
            Size imageBackSize = lvFitPanel.Size;
            Rectangle rctBackRight = this.panelBackRight.Bounds;

            // パネルを閉じる
            if (min == true && isControlMinimized == false)
            {
                imageBackSize.Width = imageBackSize.Width + (panelBackRight.Size.Width - 20);
                rctBackRight.X = rctBackRight.X + (panelBackRight.Size.Width - 20);

                lvCtrlPanel.Visible = false;
                lvFitPanel.Size = lvZoomPanel.Size = imageBackSize;
                panelBackRight.Bounds = rctBackRight;
                // Updated only after the layout change, so the state check above stops a second
                // collapse from moving things again.
                isControlMinimized = min;
            }

            // パネルを開く
            if (min == false && isControlMinimized == true)
            {
                // Reverses the collapse by the same amount, narrowing the view panels and sliding
                // the right panel back.
                imageBackSize.Width = imageBackSize.Width - (panelBackRight.Size.Width - 20);
                rctBackRight.X = rctBackRight.X - (panelBackRight.Size.Width - 20);

                lvCtrlPanel.Visible = true;
                lvFitPanel.Size = lvZoomPanel.Size = imageBackSize;
                panelBackRight.Bounds = rctBackRight;
                isControlMinimized = min;
            }

            // 再描画
            this.Invalidate();
        }
        #endregion

        #region アスペクトボタン

        private void btnSelectGrid_Click(object sender, EventArgs e)
		{
		    
		}

        #endregion
        #region カメラのイベント

        /// <summary>
        /// イベントハンドラ(カメラのプロパティ変更時)
        /// </summary>
        /// <param name="sender">このイベントを発生させたオブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void cameraPropertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
        {
            // BeginInvoke queues the work on the UI thread without blocking the camera thread,
            // unlike the Invoke used for frames.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyChangedEventHandler(cameraPropertyChangedEventHandler), new object[] { sender, e });
                return;
            }

            // ライブビュー時AF枠表示モード
            if (e.PropertyID == EDSDK.PropID_Evf_AFMode)
            {
                // e.Data must unbox to uint; when the new mode is 0, property 0x104 is requested
                // again.
                lvAfMode = (uint)e.Data;
                if (lvAfMode == 0)
                {
                    this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(0x104, 0));
                }
            }

            // AF動作モード
            if (e.PropertyID == EDSDK.PropID_AFMode)
            {
                // AF mode feeds InfoMessage, so the message is rebuilt right away.
                afMode = (uint)e.Data;
                dispUserMessage(UserMessageType.Message, InfoMessage);
            }

            // 値によってはLVを終了し、メッセージを更新する
            if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                // AEMode 28 closes the window; the rest of this handler still runs, and
                // FitView_FormClosing may still cancel the close.
                if ((uint)e.Data == 28)
                {
                    this.Close();
                }

                // 自動ムービー以外になったらPC保存のメッセージを消す
                if (antiAliasMessage.Text == StringTable.STR_PLUSMOVIEAUTO_SAVETOPC
                    && this.cameraController.CameraModel.AEMode != 51)
                {
                    // Once the mode is no longer 51, clearing through dispUserMessage cannot
                    // refill the save-to-PC text.
                    dispUserMessage(UserMessageType.Message, string.Empty);
                }
                if (string.IsNullOrEmpty(antiAliasMessage.Text))
                {
                    // Re-running with empty text lets dispUserMessage's AEMode 51 and SaveTo 2
                    // rule fill the label again.
                    dispUserMessage(UserMessageType.Message, string.Empty);
                }
            }

            // クイックフォーカスの値の取得
            if (e.PropertyID == 0x104)
            {
                // Property 0x104 carries an EdsFocusInfo; execute mode 4 sets autoQuickFocus.
                quickFocusInfo = (EDSDK.EdsFocusInfo)e.Data;
                int frame = 0;

                // Counts points that are both selected and valid, up to pointNumber.
                for (int i = 0; i < quickFocusInfo.pointNumber; i++)
                {
                    if (quickFocusInfo.focusPoint[i].selected != 0 &&
                        quickFocusInfo.focusPoint[i].valid != 0)
                    {

                        frame++;
                    }
                }
                autoQuickFocus = (quickFocusInfo.executeMode == 4);
            }

            // レンズ接続状況
            if (e.PropertyID == 0x416)
            {
                // With status 1 and LensID still 0, the UI thread pauses 100 ms before the message
                // is rebuilt; the message is rebuilt in every case.
                lensStatus = (uint)e.Data;
                if (lensStatus == 1)
                {
                    if (this.cameraController.CameraModel.LensID == 0)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    dispUserMessage(UserMessageType.Message, InfoMessage);
                }
                dispUserMessage(UserMessageType.Message, InfoMessage);
            }

            // ムービーサイズ
            if (e.PropertyID == 0x01000512)
            {
                // Movie size and parameters are only cached here.
                movieSize = (uint)e.Data;
            }

            // ムービー撮影のパラメータ
            if (e.PropertyID == 0x01000423)
            {
                movieParam = (uint)e.Data;
            }

            // ムービー撮影のパラメータ拡張
            if (e.PropertyID == EDSDK.PropID_MovieParamEx)
            {
                movieParamEx = (ulong)e.Data;
            }

            // ビューファインダー画像の撮影可否の変更
            if (e.PropertyID == EDSDK.PropID_Evf_Mode)
            {
                // An Evf_Mode of 0 closes the window.
                evfMode = (uint)e.Data;
                if (evfMode == 0)
                {
                    this.Close();
                }
            }
            if (e.PropertyID == EDSDK.PropID_SaveTo)
            {
                // Saving target and card state both feed the bottom message.
                dispUserMessage(UserMessageType.Message, InfoMessage);
                checkCardOnMovieView();
            }
            // ビューファインダー画像の出力先
            if (e.PropertyID == 0x01000513)
            {
                // The view type feeds the no-card check.
                evfViewType = (uint)e.Data;
                checkCardOnMovieView();
            }
            // ビューファインダー画像の撮影可否
            if (e.PropertyID == EDSDK.PropID_Evf_Mode)
            {
                // This second Evf_Mode block runs for the same event after the first one, updating
                // the card message.
                evfMode = (uint)e.Data;
                checkCardOnMovieView();
            }

            // ムービー録画状態
            if (e.PropertyID == EDSDK.PropID_Record)
            {
                // FitView_FormClosing blocks closing while this equals 4.
                recordStatus = (uint)e.Data;
            }

            // フレームステートを更新
            if (e.PropertyID == 0x010004B4)
            {
                // This property only triggers a rebuild of the info message.
                dispUserMessage(UserMessageType.Message, InfoMessage);
            }

        }

        /// <summary>
        /// Tests run in order and the first match wins: save to camera with media present, no card
        /// with EvfViewType or EvfMode 2, MF without a VR lens, then MF on an olive or jeep lens
        /// with LRFocusDiffMode 0. Example: SaveTo 1 with media shows the save message even in MF.
        /// </summary>
        private string InfoMessage
        {
            get
            {
                if (cameraController.CameraModel.SaveTo == 1 && cameraController.CameraModel.IsMediaInCamera == true)
                {
                    return StringTable.STR_SAVE_ON_CAMERA;
                }
                if (noCard == true)
                {
                    if (2 == cameraController.CameraModel.EvfViewType || 2 == cameraController.CameraModel.EvfMode)
                    {
                        return StringTable.STR_MEMORY_CARD_IN_CAMERA;
                    }
                }
                // VRLens以外のMF時はメッセージに表示
                if (cameraController.CameraModel.AFMode == 3 && !VRLensUtilty.IsVRLens(cameraController.CameraModel))
                {
                    return StringTable.MSG_MANUAL_AF;
                }
                // VRLens時のMFのオリーブモードは、メッセージに表示
                if (cameraController.CameraModel.AFMode == 3 && (VRLensUtilty.IsOliveLens(cameraController.CameraModel) || VRLensUtilty.IsJeepLens(cameraController.CameraModel)) && cameraController.CameraModel.LRFocusDiffMode == 0)
                {
                    return StringTable.MSG_MANUAL_AF_OLIVE;
                }
                
                return string.Empty;
            }
        }

        /// <summary>
        /// イベントハンドラ(独自プロパティ変更時)
        /// </summary>
        /// <param name="sender">このイベントを発生させたオブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void cameraSpecialPropertyChangedEventHandler(object sender, SpecialPropertyChangedEventArgs e)
        {
            // Re-posts itself on the UI thread when raised from another thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler), new object[] { sender, e });
                return;
            }
        }

		/// <summary>
		/// イベントハンドラ(AF動作結果取得完了時)
		/// </summary>
		/// <param name="sender">このイベントを発生させたオブジェクト</param>
		/// <param name="e">イベントパラメータ</param>
		private void afOnResult(object sender, VirtualCameraEventArgs e)
		{
			// Re-posts itself on the UI thread when raised from another thread.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new VirtualCameraEventHandler(afOnResult), new object[] { sender, e });
				return;
			}

        }
        #endregion

        #region UI
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Runs after Close returns, even if closing was cancelled, so the next frame with a
            // factor other than 1 switches panels.
            this.Close();
			latestZoomFactor = 1;
        }
        #endregion
        #region 呼び出された時の処理
        /// <summary>
        /// ホワイトバランスを変更します
        /// </summary>
        /// <param name="wb">値</param>
        public void whiteBalance(int wb)
		{
			// Sends a 4-byte integer write through the controller's setproperty action.
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(0x502, 0, 4, wb));
		}

		/// <summary>
		/// 色温度を変更します
		/// </summary>
		/// <param name="kelvin">値</param>
		public void colorTemperature(int kelvin)
		{
			// Same 4-byte setproperty write as whiteBalance, with the kelvin value as data.
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(0x503, 0, 4, kelvin));
		}

		/// <summary>
		/// クリックホワイトバランスを変更します
		/// </summary>
		/// <param name="x">X座標</param>
		/// <param name="y">Y座標</param>
		public void clickWhiteBalance(int x, int y)
		{
            // x goes into the high 16 bits and y into the low 16. Example: x 100, y 50 gives
            // 0x00640032; y must fit in 16 bits or it spills into x's bits.
            int param = x << 16 | y;

            cameraController.actionPerformed("SendEvfCommand", new SendCommandEventArgs(0x104, param));
        }

        /// <summary>
        /// レンズを駆動します
        /// </summary>
        /// <param name="param">値</param>
        public void driveLens(int param)
        {
            // The parameter is sent unchanged as an EVF command.
            cameraController.actionPerformed("SendEvfCommand", new SendCommandEventArgs(0x103, param));
        }

		/// <summary>
		/// シャープネスを変更します
		/// </summary>
		/// <param name="on">値</param>
		public void sharpness(Boolean on)
		{
            // The flag is sent as 0 or 1 in a 4-byte property write.
            uint param = 0x00;
            if(on == true)
            {
                param = 0x01;

            }
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(0x01000505, 0, 4, param));
        }

		/// <summary>
		/// ズーム位置を変更します
		/// </summary>
		/// <param name="x">X座標</param>
		/// <param name="y">Y座標</param>
		public void setZoomPosition(int x, int y)
		{
			// The data size comes from Marshal.SizeOf of the EdsPoint, so it follows the struct's
			// marshalled layout.
			EDSDK.EdsPoint point = new EDSDK.EdsPoint();
			point.x = x;
			point.y = y;
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(0x508, 0, Marshal.SizeOf(point), point));
		}

		/// <summary>
		/// 枠の位置を変更します
		/// </summary>
		/// <param name="x">X座標</param>
		/// <param name="y">Y座標</param>
		public void setFramePoint(int x, int y)
		{
			// Sent through the setFramePoint action instead of a property write.
			EDSDK.EdsFramePoint point = new EDSDK.EdsFramePoint();
			point.x = x;
			point.y = y;
            cameraController.actionPerformed("setFramePoint", new FramePointEventArgs(point));
		}

        /// <summary>
        /// LVキー機能開放イベント制御
        /// </summary>
        private void handleKeyUpRequest(object sender, KeyEventArgs e)
        {
            // Space, C and O go through OnKeyUp, raising the form's KeyUp event for all
            // subscribers; other keys call the form's handler directly.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.C || e.KeyCode == Keys.O)
            {
                this.OnKeyUp(e);
                return;
            }
            LiveView_KeyUp(sender, e);
        }

        /// <summary>
        /// LVキー機能押下イベント制御
        /// </summary>
        private void handleKeyDownRequest(object sender, KeyEventArgs e)
        {
            // Same split as key-up: Space, C and O raise the form's KeyDown event, the rest go
            // straight to LiveView_KeyDown.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.C || e.KeyCode == Keys.O)
            {
                this.OnKeyDown(e);
                return;
            }
            LiveView_KeyDown(sender, e);
        }
        #endregion

        #region キー処理

        /// <summary>
        /// Sends each key to one target chosen by key and state; every key not listed below goes to
        /// the control panel.
        /// </summary>
        private void LiveView_KeyDown(object sender, KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.NumPad1:
				case Keys.NumPad2:
				case Keys.NumPad3:
				case Keys.NumPad4:
				case Keys.NumPad5:
				case Keys.NumPad6:
				case Keys.NumPad7:
				case Keys.NumPad8:
				case Keys.NumPad9:
					// Numpad keys move the zoom only while the zoom panel is visible and the
					// white-balance panel is not the active control.
					if (lvCtrlPanel.LvWbPanel1ActiveControl() == false && lvZoomPanel.Visible == true)
					{
						lvZoomPanel.ZoomView_KeyDown(sender, e);
					}
					break;
                // Tキー、Wキー
                case Keys.T:
                case Keys.W:
                    // With power zoom and no text box active, T and W drive the power-zoom
                    // control; otherwise they fall back to the control panel.
                    if (lvPzControl != null && !lvCtrlPanel.isTextBoxActive())
                    {
                        lvPzControl.ExternKeyDown(sender, e);
                    }
                    else
                    {
                        count++;
                        lvCtrlPanel.ExternKeyDown(sender, e);
                    }
                    break;
                // Aキー
                case Keys.A:
					// A is ignored while a text box in the control panel has focus, so typing the
					// letter does not trigger the fit panel's action.
					if (!lvCtrlPanel.isTextBoxActive())
                    {
                        lvFitPanel.ExternKeyDown(sender, e);
                    }
					break;

				// Shift goes only to the fit panel, even when the zoom panel is showing.
				case Keys.ShiftKey:
					// SHIFTキーのみを通す

                    lvFitPanel.ExternKeyDown(sender, e);
					break;
				default:
					// Counted and then forwarded to the control panel.
					count++;
					lvCtrlPanel.ExternKeyDown(sender, e);
					break;
			}
		}

		/// <summary>
		/// Only Shift, A, T and W are handled on release; A goes to the fit panel here without the
		/// text-box check used on key-down.
		/// </summary>
		private void LiveView_KeyUp(object sender, KeyEventArgs e)
		{
			Keys key = e.KeyCode;
			switch (key)
			{
				case Keys.ShiftKey:
				case Keys.A:

					lvFitPanel.ExternKeyUp(sender, e);
                    break;

                case Keys.T:
                case Keys.W:
                    if (lvPzControl != null && !lvCtrlPanel.isTextBoxActive())
                    {
                        lvPzControl.ExternKeyUp(sender, e);
                    }
                    break;
                default:
					break;
			}
		}
		#endregion

        #region 動いた時の処理
        /// <summary>
        /// イベントハンドラ(位置変更時)
        /// </summary>
        /// <param name="sender">このイベントを発生させたオブジェクト</param>
        /// <param name="e">イベントパラメータ</param>
        private void FitView_LocationChanged(object sender, EventArgs e)
		{
			// A minimized window reports a special location, so the activation handling is skipped
			// in that state.
			if (this.WindowState != FormWindowState.Minimized)
			{
                activedEventHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Leaves click-white-balance mode and repaints the control panel so it reflects the
        /// change.
        /// </summary>
        private void CancelClickWB()
        {
            this.lvCtrlPanel.IsClickWB = false;
            this.lvCtrlPanel.Invalidate();
        }
        #endregion

        /// <summary>
        /// イベントハンドラ（移動時）
        /// </summary>
        private void FitView_Move(object sender, EventArgs e)
		{
			// Each move stores the geometry if the window is fully on screen.
			CheckContainWindow();
		}

		/// <summary>
		/// イベントハンドラ（リサイズ終了時）
		/// </summary>
		/// <param name="sender">イベント発行</param>
		/// <param name="e">イベントparm</param>
		private void FitView_ResizeEnd(object sender, EventArgs e)
		{
			CheckContainWindow();
		}

		/// <summary>
		/// ウインドウの座標が有効かどうか検証
		/// </summary>
		private void CheckContainWindow()
		{
			// rectAllWindow is recomputed only after ModifyWindowParam has set it, so a later
			// change in screen layout is picked up. A window partly outside all screens is not
			// saved, and the last good values stay in the settings.
			if(Rectangle.Empty != rectAllWindow)
			{
				rectAllWindow = GetRectAllWindow();
			}

			Rectangle rect = new Rectangle(this.Location, this.Size);
			if (rectAllWindow.Contains(rect))
			{
				Properties.Settings.Default.FitViewSize = this.Size;
				Properties.Settings.Default.FitViewLocation = this.Location;
			}
		}

        /// <summary>
        /// ウインドウサイズを設定する
        /// </summary>
		public void ModifyWindowParam()
		{
			// Returns to normal state first so the saved size and location apply to the normal
			// bounds; any exception is swallowed, leaving the window where it is.
			try
			{
				if (WindowState == FormWindowState.Minimized || WindowState == FormWindowState.Maximized)
				{
					WindowState = FormWindowState.Normal;
				}

				this.Size = Properties.Settings.Default.FitViewSize;
				this.Location = Properties.Settings.Default.FitViewLocation;
				rectAllWindow = GetRectAllWindow();

				if (!rectAllWindow.Contains(new Rectangle(Location, Size)))
				{
					int display_height = Screen.PrimaryScreen.Bounds.Height;
					int display_width = Screen.PrimaryScreen.Bounds.Width;
					// Centers on the primary screen and keeps the size. Example: a 1024x768 window
					// on 1920x1080 goes to (448, 156).
					Location = new Point((display_width - (this.Bounds.Right - this.Bounds.Left)) / 2, (display_height - (this.Bounds.Bottom - this.Bounds.Top)) / 2);
				}
			}
			catch
			{

			}
		}

        #region イベントのオーバーライド
        /// <summary>
        /// イベントハンドラ（フォームクローズ前）
        /// </summary>
        /// <param name="e">イベントparm</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Adds nothing to the base behavior; the form's checks live in FitView_FormClosing.
            base.OnClosing(e);
        }
        #endregion

        /// <summary>
        /// Starts true; checkCardOnMovieView sets it false when it finds a usable volume, and
        /// InfoMessage reads it.
        /// </summary>
        private bool noCard = true;

		private void checkCardOnMovieView(){
			// Models without movie support leave the flag and the message untouched.
			if(!cameraController.CameraModel.IsSupportMovie)
			{
				return;
			}
			foreach(EDSDK.EdsVolumeInfo vInfo in cameraController.CameraModel.VolumeInfo)
			{
				// A volume counts when its access is not Error and its capacity is greater than 0.
				if(vInfo.Access!=EDSDK.EdsAccess.Error && 0<vInfo.MaxCapacity)
				{
					noCard=false;
					break;
				}
			}
			// An old no-card message is cleared first, so it stays only if the check below shows
			// it again.
			if(antiAliasMessage.Text.CompareTo(StringTable.STR_MEMORY_CARD_IN_CAMERA)==0)
			{
                dispUserMessage(UserMessageType.Message, string.Empty);
			}
			if(noCard)
			{
                // The no-card message appears only when EvfViewType or EvfMode is 2.
                if (2 == cameraController.CameraModel.EvfViewType || 2 == cameraController.CameraModel.EvfMode)
                {
                    dispUserMessage(UserMessageType.Message, StringTable.STR_MEMORY_CARD_IN_CAMERA);
                }
			}
		}

        #region 警告発生時の処理

        /// <summary>
        /// 警告発生時の処理
        /// </summary>
        /// <param name="sender">イベント発行</param>
        /// <param name="e">イベントparm</param>
        private void updateWarning(object sender, WarningEventArgs e)
        {
            // Each known code shows a warning and starts timer1, whose 2000 ms tick clears it;
            // code 0 and unknown codes change nothing.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new WarningEventHandler(updateWarning), new object[] { sender, e });
                return;
            }
            switch (e.WarningCode)
            {
                case 0x10080: // キー通知設定
                    if (cameraController.CameraModel.TypeOfAFButtonSwapMssage == 1)
                    {
                        dispUserMessage(UserMessageType.Warning, StringTable.STR_SET_CUSTOM_CTR);
                    }
                    else
                    {
                        dispUserMessage(UserMessageType.Warning,
                            string.Format(StringTable.STR_CFN_IV, cameraController.CameraModel.DownloadSpecialProperty("IsButtonSwapAFON")&0x00FF));
                    }
                    timer1.Enabled = true;
                    break;
                case 0x10081: // キー通知設定
                    if (cameraController.CameraModel.TypeOfAFButtonSwapMssage == 1)
                    {
                        dispUserMessage(UserMessageType.Warning, StringTable.STR_SET_CUSTOM_CTR);
                    }
                    else
                    {
                        dispUserMessage(UserMessageType.Warning,
                            string.Format(StringTable.STR_CFN_IV, cameraController.CameraModel.DownloadSpecialProperty("IsButtonSwapDepthOfFieldPreview")&0x00FF));
                    }

                    timer1.Enabled = true;
                    break;
                case 0x100C3: // 記録不可状態
                    dispUserMessage(UserMessageType.Warning, StringTable.MSG_CANNOT_RECORD);
                    timer1.Enabled = true;
                    break;
                // No warning: the label is left as it is.
                case 0: // 警告なし
                    break;
            }
        }
        #endregion

        /// <summary>
        /// 警告メッセージを消去する
        /// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
            // Clearing the warning also makes the normal message visible again through
            // dispUserMessage, and the timer then stops.
            dispUserMessage(UserMessageType.Warning, string.Empty);
            timer1.Enabled = false;
		}

        /// <summary>
        /// イベントハンドラ（オーバーレイ情報変更時）
        /// </summary>
        private void overlayImgInfoChangedHandler(object sender, OverlayImageEventArgs e)
        {
            // Only these six modes are applied; image and moving flag are copied, and Reset also
            // recenters the overlay.
            if (e.EventMode == OverlayImageEventArgs.OverlayEventMode.ChangeImage
                || e.EventMode == OverlayImageEventArgs.OverlayEventMode.ChangeAlpha
                || e.EventMode == OverlayImageEventArgs.OverlayEventMode.ChangeZoomValue
                || e.EventMode == OverlayImageEventArgs.OverlayEventMode.ChangeRotate
                || e.EventMode == OverlayImageEventArgs.OverlayEventMode.ChangeMovingState
                || e.EventMode == OverlayImageEventArgs.OverlayEventMode.Reset)
            {
                imgOverLay = e.OverlayImage;
                bOverlayMoveMode = e.IsMoving;
                if (e.EventMode == OverlayImageEventArgs.OverlayEventMode.Reset)
                {
                    overlayImageCenter.X = 0.5f;
                    overlayImageCenter.Y = 0.5f;
                }
            }
        }

        /// <summary>
        /// イベントハンドラ（グリッド表示状態変更時）
        /// </summary>
        private void gridDispChanged(object sender, EventArgs args)
        {
        }

        /// <summary>
        /// キー押下コマンド発行ハンドラ
        /// (グリッドライン設定画面オープン中、キー押下不可としているため、運用でキー操作する必要がある場合にはここを追加していく)
        /// </summary>
        private void gridCustomKeyDownHandler(object sender, KeyEventArgs e)
        {
            // OnKeyDown raises the form's KeyDown event, so keys from the grid dialog reach
            // LiveView_KeyDown.
            this.OnKeyDown(e);
        }

        /// <summary>
        /// キー開放コマンド発行ハンドラ
        /// (グリッドライン設定画面オープン中、キー開放不可としているため、運用でキー操作する必要がある場合にはここを追加していく)
        /// </summary>
        private void gridCustomKeyUpHandler(object sender, KeyEventArgs e)
        {
            // OnKeyUp raises the form's KeyUp event, so key releases from the grid dialog reach
            // LiveView_KeyUp.
            this.OnKeyUp(e);
        }

        /// <summary>
        /// ガイドライン設定更新イベントハンドラ
        /// </summary>
        private void guideLineSettingChangedHandler(object o, EventArgs e)
        {
            // The event's sender is passed on to the fit panel as the guide line source.
            lvFitPanel.changeGuideLine(o);
        }

    }
}
