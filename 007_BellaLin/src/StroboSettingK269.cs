/*
 * Shows and edits flash settings for a camera reached through a CameraController, and runs a
 * lock-and-probe exchange with the camera while the form is open. setCameraController must be
 * called first: it hooks the camera and flash property events, snapshots a few values and asks for
 * a UI lock, and UILockCallback then writes the target-flash property. The camera's replies arrive
 * in flashPropertyChanged, which updates flashStatus, targetFlash and testTarget and then unlocks,
 * retries, warns or closes. updateState recomputes which buttons are enabled from the camera model
 * and the busy flag. Closing is cancelled: the form unhooks its handlers, hides and stores its
 * position for the next showing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using EDSDKLib;
using CustomControl;
using BellaLin.Properties;
using static System.Environment;

namespace BellaLin {
	/// <summary>
	/// A closed form is only hidden, so the same instance can be shown again, and
	/// setCameraController must run again to re-hook the events.
	/// </summary>
	public class StroboSettingK269: Form {
        private CameraController cameraController = null;
        private MessageBoxEx msgBox = null;
        /// <summary>
        /// Last StroboFiring count seen. A different count while the form is idle and visible
        /// closes the form with a warning.
        /// </summary>
        private uint previousStroboFiring = 0;      // StroboFiring
        /// <summary>
        /// Firing value reported through the flash events. The modeling button is enabled only
        /// while it equals 1.
        /// </summary>
        private int stroboFiring = 0;               // Flash StroboFiring
        /// <summary>
        /// BuiltinStroboMode as it was when setCameraController ran. Nothing else in this form
        /// refreshes it.
        /// </summary>
        private uint builtinStroboModeBk = 0;
        #region Flash Setting
        /// <summary>
        /// Zero means idle; IsBusy is true for any other value, which disables Load and Save.
        /// </summary>
        protected EDSDK.FlashSettingStatus flashStatus;
        /// <summary>
        /// Target flash reported by the camera, or -1 while none has been reported. A value of 0
        /// disables modeling and picks the external-flash message when access is denied.
        /// </summary>
        protected int targetFlash;
        /// <summary>
        /// Value written to PROPID_TargetFlash. It starts at 1, drops to 0 after the first
        /// ACCESS_DENIED and becomes -1 once EXIT is handled.
        /// </summary>
        protected int testTarget;
        protected bool isUilock = false;
        public StroboSettingK269() {
            InitializeComponent();
        }
        //設定用コントローララインク
        public void setCameraController(CameraController controller) {
            // A null controller is stored but nothing is hooked, and updateState then does
            // nothing.
            cameraController = controller;
            if (cameraController != null) {
                //K269 プロパティイベント
                cameraController.CameraModel.FlashPropertyChanged += new PropertyChangedEventHandler(flashPropertyChanged);

                stroboSettingPanelEx.setCameraController(controller);
                stroboWirelessPanelEx.setCameraController(controller);

                //その他プロパティイベント
                cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(cameraPropertyChanged);
                cameraController.CameraModel.JobStatusChanged += new StateEventHandler(cameraJobStatusChangedEventHandler);
                // Baselines for the firing count and built-in mode checks in
                // cameraPropertyChanged.
                previousStroboFiring = cameraController.CameraModel.StroboFiring;
                builtinStroboModeBk = cameraController.CameraModel.BuiltinStroboMode;
                // This runs before targetFlash is set to -1. On the first call the field still
                // holds its default 0, so the modeling button starts disabled.
                updateState();

                targetFlash = -1;
                testTarget = 1;
                // The lock is requested asynchronously. UILockCallback receives the result and, on
                // success, writes testTarget (1) to the target-flash property.
                cameraController.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(UILockCallback));
            }
        }
        //設定画面作成時のフラッシュ設定データの更新
        public void RefreshFlashData() {
            // Returns without acting while an exchange is in progress, so two exchanges never
            // overlap.
            if (this.IsBusy) {
                return;
            }
            // Marks the form busy until a status of 0 arrives through flashPropertyChanged or the
            // UI lock fails.
            flashStatus = EDSDK.FlashSettingStatus.LOCK;
            targetFlash = -1;
            testTarget = 1;
            // UILock => setproperty
            if (cameraController.actionPerformedSync("UILock", new UILockedEventArgs()) == EDSDK.EDS_ERR_OK) {
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EdsCFParse.PROPID_TargetFlash
                    , 0, 4, testTarget), null);
            } else {
                flashStatus = EDSDK.FlashSettingStatus.NON;
            }
        }

        // C# プロパティに変更があったときに発生するメソッド
        //cameraPropertyChanged
        private void cameraPropertyChanged(object sender, PropertyChangedEventArgs e) {
            // BeginInvoke queues the call on the UI thread without blocking the thread that raised
            // the event.
            if (this.InvokeRequired) {
                this.BeginInvoke(new PropertyChangedEventHandler(cameraPropertyChanged), new Object[] { sender, e });
                return;
            }
            if (e.PropertyID == EDSDK.PropID_Evf_OutputDevice || e.PropertyID == 0x416 || e.PropertyID == 0x1000421) {
                updateState();
            }
            // Switching to image mode, movie AE mode or a nonzero movie switch status closes a
            // visible form after posting warning 129.
            if (e.PropertyID == EDSDK.PropID_AEMode || e.PropertyID == EDSDK.PropID_MovieSwStatus) {
                if (cameraController.CameraModel.ImageMode || cameraController.CameraModel.AEMode == EDSDK.AEMode_Movie || cameraController.CameraModel.MovieSwStatus != 0) {
                    if (this.Visible) {
                        cameraController.actionPerformed("Warning", new WarningEventArgs(129));
                        Close();
                    }
                }
            }
            if (e.PropertyID == 0x9) {
                // A change of this property closes the form only when it is idle and visible and
                // the new Param is neither 268 nor 269.
                if (!this.IsBusy && this.Visible && e.Param != 268 && e.Param != 269) {
                    cameraController.actionPerformed("Warning", new WarningEventArgs(129));
                    Close();
                }
            }
            // ストロボ発光イベントが発生した場合
            if (e.PropertyID == CameraModel.kEdsPropID_StroboFiring) {
                // 発光イベント発生ストロボを発光回数が前回の取得データかと比較する
                if (previousStroboFiring != (uint)e.Data) {
                    if (!this.IsBusy && this.Visible) {                        
                        cameraController.actionPerformed("Warning", new WarningEventArgs(129));
                        Close();
                    }
                }
                previousStroboFiring = (uint)e.Data;
                return;
            }
            // ビルトインストロボモードの変更
            else if (e.PropertyID == 0x1000434) {
                // Returns when the mode differs from the snapshot. When it matches, control
                // reaches the end of the handler anyway.
                if (builtinStroboModeBk != cameraController.CameraModel.BuiltinStroboMode) {
                    return;
                }
            }
            else if (e.PropertyID == 0x1000421) {
                if (this.Visible) {
                    updateState();
                }
            }
        }
        // K269Utility プロパティに変更があったときに発生するメソッド
        //flashPropertyChanged
        private void flashPropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (this.InvokeRequired) {
                // Invoke is synchronous, so the camera thread waits until flashStatus and
                // targetFlash have been updated on the UI thread.
                this.Invoke(new PropertyChangedEventHandler(flashPropertyChanged), new Object[] { sender, e });
                return;
            }
            if (e.PropertyID == EdsCFParse.PROPID_TargetFlash) {
                targetFlash = (Int32)e.Data;
            }
            else if (e.PropertyID == EdsCFParse.PROPID_StoboSettingStatus) {
                flashStatus = (EDSDK.FlashSettingStatus)(Int32)e.Data;

                switch (flashStatus) {
                    // Worked sequence: the first probe writes 1 and gets ACCESS_DENIED, so
                    // testTarget becomes 0. The next EXIT writes 0, and testTarget becomes -1. A
                    // later denial then takes the else branch and reports the error.
                    case EDSDK.FlashSettingStatus.ACCESS_DENIED: {
                            // 外部ストロボを誤って接続したかを確認
                            if (this.testTarget == 1) {
                                this.testTarget = 0;
                            } else {
                                // Unlocks only when a lock is held, so the count is not pushed
                                // past zero.
                                if (cameraController.CameraModel.UILockCount > 0) {
                                    cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
                                }
                                // A target of -1 or 1 gives the connection error and 0 gives the
                                // external-flash message. Any other value closes the form with no
                                // message.
                                switch (this.targetFlash) {
                                    case -1:
                                    case 1: {
                                            // The timer is started before the modal ShowDialog
                                            // call. timerClose_Tick can then close the message box
                                            // after 3000 ms and hide the form.
                                            timerClose.Interval = 3000;
                                            timerClose.Enabled = true;
                                            msgBox = new MessageBoxEx();
                                            msgBox.MessageIcon = MessageBoxIcon.Warning;
                                            msgBox.Caption = "EOS Utility";
                                            msgBox.Buttons = MessageBoxButtons.OK;

                                            // The resource text holds literal backslash-n pairs,
                                            // which are turned into real line breaks here.
                                            msgBox.MessageText = StringTable.MSG_STROBO_CONNECT_ERR_MSG.Replace("\\n", "\n");
                                            msgBox.StartPosition = FormStartPosition.CenterParent;
                                            msgBox.ShowDialog();
                                            break;
                                        }
                                    case 0: {
                                            timerClose.Interval = 3000;
                                            timerClose.Enabled = true;
                                            msgBox = new MessageBoxEx();
                                            msgBox.MessageIcon = MessageBoxIcon.Warning; 
                                            msgBox.Caption = "EOS Utility";
                                            msgBox.Buttons = MessageBoxButtons.OK;

                                            msgBox.MessageText = StringTable.MSG_STROBO_CONNECT_EXTERNAL_FLASH_MSG.Replace("\\n", "\n");
                                            msgBox.StartPosition = FormStartPosition.CenterParent;
                                            msgBox.ShowDialog();
                                            break;
                                        }
                                    default: {
                                            Close();
                                            break;
                                        }
                                }
                            }
                            break;
                        }
                    case EDSDK.FlashSettingStatus.EXIT: {
                            // After the retry the exchange continues by writing testTarget (now
                            // 0). Otherwise UIUnlockCallback finishes it by writing status 0.
                            if (this.testTarget == 0) {
                                // テスト後に終了
                                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EdsCFParse.PROPID_TargetFlash, 0, 4, testTarget), null);
                            } else {
                                cameraController.actionPerformed("UIUnLock", new UILockedEventArgs(), new AsyncCallback(UIUnlockCallback));
                            }
                            // From here on a denial goes to the error branch and a further EXIT
                            // unlocks.
                            testTarget = -1;
                            break;
                        }
                    case EDSDK.FlashSettingStatus.MODIFIED_LOCALY: {
                            cameraController.actionPerformed("Warning", new WarningEventArgs(129));
                            Close();
                            break;
                        }
                }
                // The busy flag changes with the status, so the Load and Save buttons are
                // recomputed when the status returns to 0 or INIT.
                if (flashStatus == 0 || flashStatus == EDSDK.FlashSettingStatus.INIT) {
                    updateState();
                }
            }
            else if (e.PropertyID == EdsCFParse.PROPID_StroboFiring) {
                // While the form is hidden the firing value is not recorded, so stroboFiring keeps
                // its last value seen while visible.
                if (!this.Visible) {
                    return;
                }
                this.stroboFiring = (Int32)e.Data;
                updateState();
            }
        }

        /// <summary>
        /// フラッシュのデータ通信の有無
        /// </summary>
        public bool IsBusy {
            get {
                // LOCK, set by RefreshFlashData, counts as busy, as does any other nonzero status.
                return flashStatus != 0;
            }
        }

        /// <summary>
        /// Modeling needs every listed condition at once: device 0, lens present, targetFlash not
        /// 0, mirror status not 2, button swap off, firing 1 and job status 0. A mirror status of 2
        /// disables the whole form.
        /// </summary>
        private void updateState() {
            if (cameraController != null) {
                //U ビルトイン: モデリング発光ボタンの制御
                btnModeling.Enabled = cameraController.CameraModel.EvfOutputDevice == 0
                && cameraController.CameraModel.LensStatus != 0
                && targetFlash != 0
                && cameraController.CameraModel.MirrorUpStetus != 2                                   // UP時に制御
                && cameraController.CameraModel.DownloadSpecialProperty("IsButtonSwapDepthOfFieldPreview") == 0
                && this.stroboFiring == 1
                && cameraController.CameraModel.JobStatus == 0;

                //K269 設定読み込みと設定保存の表示非表示制御
                bool availableState = cameraController.CameraModel.MirrorUpStetus != 2   // UP時に制御
                    && !this.IsBusy;
                btnLoad.Enabled = availableState;
                btnSave.Enabled = availableState;

                //ミラーアップの時は画面全体非活性にする
                this.Enabled = cameraController.CameraModel.MirrorUpStetus != 2;
            }
        }

        // Timerイベント
        //timerClose_Tick() 
        private void timerClose_Tick(object sender, EventArgs e) {
            // Closing the message box makes its ShowDialog call return before the form itself is
            // closed.
            if (msgBox != null && !msgBox.IsDisposed) {
                msgBox.Close();
            }
            timerClose.Enabled = false;
            // Close raises FormClosing, which cancels the close and hides the form, so the
            // instance stays usable.
            if (!IsDisposed) {
                Close();
            }
        }
        //JobStatusChanged
        //cameraJobStatusChangedEventHandler
        private void cameraJobStatusChangedEventHandler(object sender, StateEventArgs e) {
            // Runs on the UI thread so that updateState can set the Enabled properties of the
            // controls.
            if (this.InvokeRequired) {
                this.BeginInvoke(new StateEventHandler(cameraJobStatusChangedEventHandler), new Object[] { sender, e });
                return;
            }

            updateState();
        }

        #region メインフォームの座標が有効範囲内かを確認し、無効のばあいデフォルト値を設定する
        ///<summary>
        ///すべての画面を覆う四角範囲を取得する 
        ///</summary>
        private Rectangle GetRectAllWindow() {
            // The union starts from Rectangle.Empty at (0,0), so the result is the smallest
            // rectangle that holds every screen's bounds and that origin.
            Rectangle r = Rectangle.Empty;
            Screen[] sr = Screen.AllScreens;
            for (int i = 0; i < sr.Length; i++) {
                r = Rectangle.Union(r, sr[i].Bounds);
            }
            return r;
        }

        /// <summary>
        /// メインフォームの座標が有効かを判定する
        /// </summary>
        private void resetWindowPosition() {
            //有効範囲を取得する
            rectAllWindow = GetRectAllWindow();
            //Locationが無効の場合
            if (!rectAllWindow.Contains(new Rectangle(this.Location, this.Size))) {
                //this.LocationをPropertyから取得する
                this.Location = BellaLin.Properties.Settings.Default.FlashSettingLocation;
                //上記の値も無効の場合
                if (!rectAllWindow.Contains(new Rectangle(Location, Size))) {
                    //this.LocationをDefaultに戻す
                    this.Location = new Point(
                        0
                        , SystemInformation.SizingBorderWidth - 1
                    );
                }
            }
        }
        #endregion

        #region フォームの座標処理
        /// <summary>
        /// Screen area cached by each resetWindowPosition call. The form's whole bounds must lie
        /// inside it.
        /// </summary>
        private Rectangle rectAllWindow;
        #endregion

        private void StroboSettingK269_Load(object sender, EventArgs e) {
            // The saved location is tried first. resetWindowPosition falls back to the saved
            // setting and then to (0, SizingBorderWidth - 1), and the accepted value is stored
            // back.
            this.Location = BellaLin.Properties.Settings.Default.FlashSettingLocation;
            resetWindowPosition();
            Settings.Default.FlashSettingLocation = this.Location;

        }
        private void StroboSettingK269_FormClosing(object sender, FormClosingEventArgs e) {
            // Cancelling keeps the form and its controls alive. Only the event handlers are
            // removed, and equal delegates for the same methods make each -= remove the handler
            // added earlier.
            e.Cancel = true;
            if (cameraController != null) {
                cameraController.CameraModel.FlashPropertyChanged -= new PropertyChangedEventHandler(flashPropertyChanged); //K269

                cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(cameraPropertyChanged);
                cameraController.CameraModel.JobStatusChanged -= new StateEventHandler(cameraJobStatusChangedEventHandler);
            }

            stroboSettingPanelEx.CloseControl();
            stroboWirelessPanelEx.CloseControl();
            // Forms owned by this one, such as an open message box, close before it hides.
            for (int i = 0; i < OwnedForms.Length; i++) {
                OwnedForms[i].Close();
            }
            this.Hide();
            Thread.Sleep(400);
 
            resetWindowPosition();
            // The accepted position is stored in the settings so that the next Load starts from
            // it.
            Settings.Default.FlashSettingLocation = this.Location;
 
        }
        private void StroboSettingK269_VisibleChanged(object sender, EventArgs e) {
        }
 
        private void panelTail_Click(object sender, EventArgs e) {
            stroboSettingPanelEx.Focus();
            // The tail sitting at the wireless panel's top means the panel is collapsed. With the
            // panel at Y = 200 and 150 high, a click moves the tail to Y = 350, shows the panel
            // and grows the form by 150; the next click reverses this.
            if (stroboWirelessPanelEx.Location.Y == panelTail.Location.Y) {
                panelTail.Location = new Point(0, stroboWirelessPanelEx.Location.Y + stroboWirelessPanelEx.Size.Height);
                stroboWirelessPanelEx.Visible = true;
                this.Size = new Size(this.Size.Width, this.Size.Height + stroboWirelessPanelEx.Size.Height);
            } else {
                panelTail.Location = stroboWirelessPanelEx.Location;
                stroboWirelessPanelEx.Visible = false;
                this.Size = new Size(this.Size.Width, this.Size.Height - stroboWirelessPanelEx.Size.Height);
            }
        }
        private void btnModeling_Click(object sender, EventArgs e) {
            if (cameraController != null) {
                // Depth-of-field preview is switched on and, 500 ms later, off. The Sleep blocks
                // the UI thread for that time.
                if (cameraController.CameraModel.EvfOutputDevice == 0) {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Evf_DepthOfFieldPreview, 0, 4, 1));
                    System.Threading.Thread.Sleep(500);
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Evf_DepthOfFieldPreview, 0, 4, 0));
                }
            }
        }
        private void btnSave_Click(object sender, EventArgs e) {

            //保存フォルダ前回指定先を表示する
            string InitialDirectory = BellaLin.Properties.Settings.Default.FlashSettingFileInitialDirectory;
            string FilterStr = saveFileDialog.Filter;
            // Reset clears the dialog's properties, so the filter is saved first and put back.
            saveFileDialog.Reset();
            saveFileDialog.Filter = FilterStr;
            // An empty or missing remembered folder falls back to the user's Personal folder.
            if (InitialDirectory == string.Empty || !Directory.Exists(InitialDirectory)) {
                saveFileDialog.InitialDirectory = Environment.GetFolderPath(SpecialFolder.Personal);
            } else {
                saveFileDialog.InitialDirectory = InitialDirectory;
            }
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK) {
                // The folder is remembered as soon as a file is chosen, even if the lock or the
                // write fails.
                BellaLin.Properties.Settings.Default.FlashSettingFileInitialDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
                if (cameraController.actionPerformedSync("UILock", new UILockedEventArgs()) == EDSDK.EDS_ERR_OK) {
                    EdsStream stream = new EdsStream();
                    if (stream.CreateFileStream(saveFileDialog.FileName, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.Write) == EDSDK.EDS_ERR_OK) {
                        // The property write receives a stream reference of pointer size. Only the
                        // path where creating the stream fails unlocks here.
                        EDSDK.EdsSetPropertyData(cameraController.CameraModel.Flash, 0x2100, 20, Marshal.SizeOf(typeof(IntPtr)), stream.StreamRef);
                    } else {
                        cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
                    }
                    stream.Dispose();
                }
            }
        }
        private void btnLoad_Click(object sender, EventArgs e) {
            //保存フォルダ前回指定先を表示する
            string InitialDirectory = BellaLin.Properties.Settings.Default.FlashSettingFileInitialDirectory;
            // Same dialog setup as btnSave_Click, with the same folder fallback.
            string FilterStr = openFileDialog.Filter;
            openFileDialog.Reset();
            openFileDialog.Filter = FilterStr;
            if (InitialDirectory == string.Empty || !Directory.Exists(InitialDirectory)) {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(SpecialFolder.Personal);
            } else {
                openFileDialog.InitialDirectory = InitialDirectory;
            }
            if (openFileDialog.ShowDialog(this) == DialogResult.OK) {
                BellaLin.Properties.Settings.Default.FlashSettingFileInitialDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                // A missing file returns silently, before any lock is taken.
                if (File.Exists(openFileDialog.FileName)) {
                    uint err = cameraController.actionPerformedSync("UILock", new UILockedEventArgs());
                    if (err == EDSDK.EDS_ERR_OK) {
                        EdsStream stream = new EdsStream();
                        err = stream.CreateFileStream(openFileDialog.FileName, EDSDK.EdsFileCreateDisposition.OpenExisting, EDSDK.EdsAccess.Read);
                        if (err == EDSDK.EDS_ERR_OK) {
                            // err carries the first failure from the lock, stream or write. Any
                            // failure after the lock unlocks and shows the file-version message.
                            err = EDSDK.EdsSetPropertyData(cameraController.CameraModel.Flash, 0x2100, 10, Marshal.SizeOf(typeof(IntPtr)), stream.StreamRef);
                        }
                        stream.Dispose();
                        if (err != EDSDK.EDS_ERR_OK) {
                            cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
                            MessageBox.Show(this, StringTable.MSG_INVALID_FILE_VERSION, "EOS Utility");
                        }
                    }
                }
            }
        }
        // UILockのコールバック(非同期) 
        protected virtual void UILockCallback(IAsyncResult result) {
            // AsyncState carries the lock result code. On success the property is written from the
            // callback thread; on failure the callback moves to the UI thread before closing.
            if (Convert.ToUInt32(result.AsyncState) == EDSDK.EDS_ERR_OK) {
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EdsCFParse.PROPID_TargetFlash, 0, 4, testTarget), null);
            } else {
                if (this.InvokeRequired) {
                    this.BeginInvoke(new AsyncCallback(UILockCallback), new Object[] { result });
                    return;
                }
                Close();
            }
        }
        // UIUnlockのコールバック(非同期) 
        protected virtual void UIUnlockCallback(IAsyncResult result) {
            // Moves to the UI thread first. A successful unlock is followed by writing setting
            // status 0, the idle value IsBusy tests for.
            if (this.InvokeRequired) {
                this.BeginInvoke(new AsyncCallback(UIUnlockCallback), new Object[] { result });
                return;
            }
            if (Convert.ToUInt32(result.AsyncState) == EDSDK.EDS_ERR_OK) {
                uint param = 0;
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EdsCFParse.PROPID_StoboSettingStatus, 0, 4, param), null);
            }
        }

        private void btnClose_Click(object sender, EventArgs e) {
            // Close triggers the FormClosing handler, which hides the form.
            Close();
        }
        #endregion

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Drives the automatic dismissal of the ACCESS_DENIED messages and the closing that
        /// follows.
        /// </summary>
        private System.Windows.Forms.Timer timerClose;
        private System.Windows.Forms.ToolTip toolTip1;
        private BellaLin.StroboSettingPanelEx stroboSettingPanelEx;
        private BellaLin.StroboWirelessPanelEx stroboWirelessPanelEx;
        private System.Windows.Forms.Panel panelTail;
        private CustomControl.BitmapButton btnModeling;
        private CustomControl.BitmapButton btnClose;
        private CustomControl.BitmapButton btnLoad;
        private CustomControl.BitmapButton btnSave;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        protected override void Dispose(bool disposing) {
            // Disposes the timer and tooltip created on the components container.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. It wires the button and tail clicks, the timer tick, and the form's
        /// Load, FormClosing and VisibleChanged handlers.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StroboSettingK269));
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelTail = new System.Windows.Forms.Panel();
            this.btnModeling = new CustomControl.BitmapButton();
            this.btnClose = new CustomControl.BitmapButton();
            this.btnLoad = new CustomControl.BitmapButton();
            this.btnSave = new CustomControl.BitmapButton();
            this.stroboWirelessPanelEx = new BellaLin.StroboWirelessPanelEx();
            this.stroboSettingPanelEx = new BellaLin.StroboSettingPanelEx();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // timerClose
            // 
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // panelTail
            // 
            this.panelTail.BackgroundImage = StroboResource.EU_CLOSE_HANDLE_N;
            resources.ApplyResources(this.panelTail, "panelTail");
            this.panelTail.Name = "panelTail";
            this.panelTail.Click += new System.EventHandler(this.panelTail_Click);
            // 
            // btnModeling
            // 
            this.btnModeling.BackColor = System.Drawing.Color.Transparent;
            this.btnModeling.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnModeling, "btnModeling");
            this.btnModeling.ForeColor = System.Drawing.Color.Black;
            this.btnModeling.ImageClicked = StroboResource.EU_FLASH_BUTTON_L_C;
            this.btnModeling.ImageDisabled = StroboResource.EU_FLASH_BUTTON_L_D;
            this.btnModeling.ImageFocused = StroboResource.EU_FLASH_BUTTON_L_R;
            this.btnModeling.ImageMask = null;
            this.btnModeling.ImageMouseOver = StroboResource.EU_FLASH_BUTTON_L_R;
            this.btnModeling.ImageNormal = StroboResource.EU_FLASH_BUTTON_L_N;
            this.btnModeling.Name = "btnModeling";
            this.btnModeling.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnModeling.TransparentColor = System.Drawing.Color.Empty;
            this.btnModeling.UseVisualStyleBackColor = true;
            this.btnModeling.Click += new System.EventHandler(this.btnModeling_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ImageClicked = StroboResource.EU_FLASH_BUTTON_C;
            this.btnClose.ImageDisabled = StroboResource.EU_FLASH_BUTTON_D;
            this.btnClose.ImageFocused = StroboResource.EU_FLASH_BUTTON_R;
            this.btnClose.ImageMask = null;
            this.btnClose.ImageMouseOver = StroboResource.EU_FLASH_BUTTON_R;
            this.btnClose.ImageNormal = StroboResource.EU_FLASH_BUTTON_N;
            this.btnClose.Name = "btnClose";
            this.btnClose.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnClose.TransparentColor = System.Drawing.Color.Empty;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.BackColor = System.Drawing.Color.Transparent;
            this.btnLoad.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.ForeColor = System.Drawing.Color.Black;
            this.btnLoad.ImageClicked = StroboResource.EU_FLASH_BUTTON_C;
            this.btnLoad.ImageDisabled = StroboResource.EU_FLASH_BUTTON_D;
            this.btnLoad.ImageFocused = StroboResource.EU_FLASH_BUTTON_R;
            this.btnLoad.ImageMask = null;
            this.btnLoad.ImageMouseOver = StroboResource.EU_FLASH_BUTTON_R;
            this.btnLoad.ImageNormal = StroboResource.EU_FLASH_BUTTON_N;
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnLoad.TransparentColor = System.Drawing.Color.Empty;
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.ImageClicked = StroboResource.EU_FLASH_BUTTON_C;
            this.btnSave.ImageDisabled = StroboResource.EU_FLASH_BUTTON_D;
            this.btnSave.ImageFocused = StroboResource.EU_FLASH_BUTTON_R;
            this.btnSave.ImageMask = null;
            this.btnSave.ImageMouseOver = StroboResource.EU_FLASH_BUTTON_R;
            this.btnSave.ImageNormal = StroboResource.EU_FLASH_BUTTON_N;
            this.btnSave.Name = "btnSave";
            this.btnSave.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnSave.TransparentColor = System.Drawing.Color.Empty;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // stroboWirelessPanelEx
            // 
            this.stroboWirelessPanelEx.BackColor = System.Drawing.SystemColors.AppWorkspace;
            resources.ApplyResources(this.stroboWirelessPanelEx, "stroboWirelessPanelEx");
            this.stroboWirelessPanelEx.Name = "stroboWirelessPanelEx";
            // 
            // stroboSettingPanelEx
            // 
            this.stroboSettingPanelEx.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.stroboSettingPanelEx, "stroboSettingPanelEx");
            this.stroboSettingPanelEx.Name = "stroboSettingPanelEx";
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // StroboSettingK269
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnModeling);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.panelTail);
            this.Controls.Add(this.stroboWirelessPanelEx);
            this.Controls.Add(this.stroboSettingPanelEx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StroboSettingK269";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StroboSettingK269_FormClosing);
            this.Load += new System.EventHandler(this.StroboSettingK269_Load);
            this.VisibleChanged += new System.EventHandler(this.StroboSettingK269_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
