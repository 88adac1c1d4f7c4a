/*
 * Runs the whole tool from the form's Load event. The form is only a host and closes once the work
 * ends. Form1_Load starts the SDK and calls init. init calls InitInstance, which finds a connected
 * camera or lets the user pick one and builds its controller and model through CameraFactory; init
 * then opens a session and requests properties. If a model exists and reports
 * IsSupportPelneZaWebServise, the UI is locked with retries, WebServiceRegisterDlg is shown
 * modally with the camera wired in, and the UI is unlocked afterwards. The camera, cameraModel and
 * cameraController fields carry state between these steps, and every outcome ends with SDK
 * termination and Close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;

using EDSDKLib;
using BellaLin;
using SolreNix;

namespace EOS_Web_Service_Register
{
    public partial class Form1 : Form
    {
        private CameraFactory factory;

        /// <summary>
        /// Native camera handle chosen in InitInstance; IntPtr.Zero means no camera was found or
        /// selected.
        /// </summary>
        IntPtr camera;
        /// <summary>
        /// Stays null when no camera is built or when the session fails to open, and Form1_Load
        /// treats null as an unsupported camera.
        /// </summary>
        CameraModel cameraModel;
        CameraController cameraController;

        private WebServiceRegisterDlg dlg;

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// EOS Web Service Registration Tool総合制御処理
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            uint error = EDSDK.EDS_ERR_OK;
            try
            {
                // カメラ機能に関する初期化を行います。
                error = EDSDK.EdsInitializeSDK();

                // カメラを初期化します。
                init();

                // A null model covers three cases: no camera, a cancelled selection, and a failed
                // session, because init nulls the model on any session error.
                if ((cameraModel == null) || (!cameraModel.IsSupportPelneZaWebServise))
                {
                    // サポート外・エラー(カメラにリモート接続している場合のみ)
                    // メインウインドウの非表示
                    Visible = false;
                    MessageBox.Show(StringTable.MSG_NO_SUPPORTED_CAMERA, Application.ProductName);
                }
                else
                {
                    // カメラの接続確認
                    UInt32 retryCounter = 0;
                    // Tries UILock until it succeeds, returns 193, or the counter passes 10. The
                    // check follows the increment, so at most 11 attempts run, with a 500 ms pause
                    // after each failure, which gives about 5.5 s of waiting in the worst case.
                    do
                    {
                        retryCounter++;
                        // API実行前のUI有効・無効切り替え
                        error = cameraController.actionPerformedSync("UILock", new UILockedEventArgs());
                        if (error != EDSDK.EDS_ERR_OK)
                        {
                            System.Threading.Thread.Sleep(500);   //0.5秒待つ
                        }
                    }
                    while ((193u != error) && (10 >= retryCounter) && (error != EDSDK.EDS_ERR_OK)) ;

                    // A lock that still fails, including with 193, skips the dialog and goes
                    // straight to SDK termination.
                    if (error == EDSDK.EDS_ERR_OK)
                    {
                        // ウィンドウサービス登録ダイアログの生成
                        dlg = new SolreNix.WebServiceRegisterDlg();
                        try
                        {
                            // WebService地域情報の設定
                            WebServiceRegisterDlg.NetworkServerRegion = cameraModel.NetworkServerRegion;

                            // ウィンドウタイトルの設定（バージョン情報はリビジョンまで表示）
                            String revisVer = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
                            int lastIndex = revisVer.LastIndexOf('.');
                            if (lastIndex != -1)
                            {
                                revisVer = revisVer.Remove(lastIndex);	// ex)Ver1.3.0
                            }
                            dlg.CameraRef = cameraController.CameraModel.Camera;
                            dlg.Text = Application.ProductName + " (Version " + revisVer + ") - " + cameraController.CameraModel.ProductName;
                            // ウィンドウサービス登録ダイアログの表示
                            cameraController.CameraModel.ShutDown += dlg.shutDownEventHandler;                           // 通信タイムアウト（シャットダウンタイマー自動延長）
                            // Both handlers are subscribed before ShowDialog so that shutdown
                            // notices arriving while the modal dialog runs reach them.
                            cameraController.CameraModel.WillSoonShutDown += cameraWillSoonShutDownEventHandler;          // タイムアウト予測（ダイアログ自動終了）
                            dlg.ShowDialog();
                        }
                        finally
                        {
                            // Disposal here releases the dialog even when ShowDialog or the setup
                            // above it throws.
                            if (dlg != null)
                            {
                                dlg.Dispose();
                            }
                        }
                        // API実行後のUI有効・無効切り替え
                        cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
                    }
                }
            }
            catch
            {
                // Any exception falls through to the SDK termination and Close below.
                error = 10u;
            }
            // カメラ機能のシャットダウンを行う。
            EDSDK.EdsTerminateSDK();
            // プログラムを終了する。
            Close();
        }

        /// <summary>
        /// applicationの初期動作を行います。
        /// </summary>
        /// <returns>EDS_ERR_OKが返ってきた場合は成功。あとはエラーになるので、要確認</returns>
        private UInt32 InitInstance()
        {
            uint error = EDSDK.EDS_ERR_OK;
            this.camera = IntPtr.Zero;

            CameraListController cameraList = new CameraListController();
            // error starts as EDS_ERR_OK, so the connected-camera list is always refreshed; a
            // failure code from that refresh skips camera setup and is returned as is.
            switch (error)
            {
                case EDSDK.EDS_ERR_OK:
                    error = cameraList.updateConnectedCameraList();
                    break;
                default:
                    break;
            }

            switch (error)
            {
                case EDSDK.EDS_ERR_OK:
                    List<EDSDK.EdsDeviceInfo> deviceList = cameraList.AddedDeviceList;
                    bool cancelDialog = false;
                    // An empty list returns EDS_ERR_OK with camera still IntPtr.Zero and no model,
                    // which Form1_Load then reports as an unsupported camera.
                    if (deviceList.Count > 0)
                    {
                        if (deviceList.Count == 1)
                        {
                            // １台の場合
                            camera = cameraList.findCameraFromPort(deviceList[0].szPortName);
                        }
                        else
                        {
                            // 複数の場合
                            this.camera = showCameraSelectDialog(deviceList, out cancelDialog, cameraList);
                        }
                        // Zero here means no camera was found for the port or the selector was
                        // cancelled; the message is shown only in the first case.
                        if (this.camera == IntPtr.Zero)
                        {
                            // カメラ未選択の場合
                            if (!cancelDialog)
                            {
                                MessageBox.Show(this, StringTable.MSG_NO_SUPPORTED_CAMERA.Replace("\\n", "\n"), Application.ProductName);
                            }
                            Application.Exit();
                            // Application.Exit does not stop the running code; the code 7 tells
                            // init to return early without opening a session.
                            return 7u;
                        }
                        // createObject builds the objects the factory exposes, so the controller
                        // and model are read only after this call.
                        this.factory = new CameraFactory(camera);
                        this.factory.createObject();
                        this.cameraController = this.factory.CameraController;
                        this.cameraModel = this.factory.CameraModel;
                    }
                    break;
                default:
                    break;
            }

            return error;
        }

        /// <summary>
        /// カメラ選択ダイアログを表示します。
        /// </summary>
        /// <param name="deviceList">検出しデータ保持しているカメラリスト</param>
        /// <param name="cancel">キャンセルが選択されたかどうか</param>
        /// <param name="cameraList">カメラリストを管理するクラス</param>
        /// <returns>選択されたカメラのポインタ</returns>
        private IntPtr showCameraSelectDialog(List<EDSDK.EdsDeviceInfo> deviceList, out bool cancel, CameraListController cameraList)
        {
            IntPtr camera = IntPtr.Zero;
            cancel = false;

            CameraSelector cameraSelectPanel = new CameraSelector();

            if (deviceList.Count > 0)
            {
                EDSDK.EdsDeviceInfo selectedDevice = new EDSDK.EdsDeviceInfo();

                cameraSelectPanel.Clear();

                // カメラ名をドロップダウンメニューに追加
                foreach (EDSDK.EdsDeviceInfo deviceInfo in deviceList)
                {
                    // Each entry keeps its EdsDeviceInfo as item data, so the selected index maps
                    // back to the device and its port name.
                    int index = cameraSelectPanel.Add(deviceInfo.szDeviceDescription);
                    cameraSelectPanel.setItemData(index, deviceInfo);
                }

                if (cameraSelectPanel.ShowDialog(this) == DialogResult.OK)
                {
                    selectedDevice = (EDSDK.EdsDeviceInfo)cameraSelectPanel.getItemData(cameraSelectPanel.SelectedIndex);
                    camera = cameraList.findCameraFromPort(selectedDevice.szPortName);
                }
                else
                {
                    // cancel lets InitInstance skip the unsupported-camera message when the user
                    // closed the selector.
                    cancel = true;
                }
            }
            return camera;
        }

        /// <summary>
        /// カメラの初期化を行います。
        /// </summary>
        /// <returns>初期化に成功したかどうか</returns>
        private bool init()
        {
            uint error = EDSDK.EDS_ERR_OK;

            error = InitInstance();
            // 7 means no camera was chosen; no session is opened and true is returned.
            if (error == 7u)
            {
                return true;
            }

            if ((error == EDSDK.EDS_ERR_OK) && (camera != IntPtr.Zero))
            {
                error = cameraController.actionPerformedSync("opensession", EventArgs.Empty);
                // For 8225 a warning is shown and exit is requested; since the code is not OK, the
                // model is also disposed below.
                if (error == 8225u)
                {
                    MessageBox.Show(this, StringTable.MSG_NOT_CAMERA_SUPPORT_APP_VERSION.Replace("\\n", "\n"),
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Application.Exit();
                }
                if (error != EDSDK.EDS_ERR_OK)
                {
                    this.cameraModel.Dispose();
                    this.cameraModel = null;
                    // The model is nulled and error becomes 8195, so any session failure reaches
                    // Form1_Load as a null model.
                    error = 8195u;
                }
                // 各種プロパティを取得する
                if (error == EDSDK.EDS_ERR_OK)
                {
                    // The synchronous fetch runs first. Its result is not assigned, so the three
                    // queued fetches below also run whenever the session opened.
                    cameraController.actionPerformedSync("getproperty", new BellaLin.PropertyChangedEventArgs(7u, 0));
                }
                if (error == EDSDK.EDS_ERR_OK)
                {
                    cameraController.actionPerformed("getproperty", new BellaLin.PropertyChangedEventArgs(2u, 0));
                    cameraController.actionPerformed("getproperty", new BellaLin.PropertyChangedEventArgs(16777217u, 0));
                    cameraController.actionPerformed("getproperty", new BellaLin.PropertyChangedEventArgs(16777250u, 0));
                }
            }

            // エラー時はアンイニシャライズされるためFalseを返却
            return (error == EDSDK.EDS_ERR_OK);
        }

        /// <summary>
        /// カメラで電源OFFアナウンスが発生したときの処理です。
        /// </summary>
        /// <param name="sender">いろいろ</param>
        /// <param name="e">シャットダウンアナウンスのイベント</param>
        private void cameraWillSoonShutDownEventHandler(object sender, WillSoonShutDownEventArgs e)
        {
            // Camera events may arrive off the UI thread. BeginInvoke reposts the call to the
            // form's thread without waiting, and the handler then runs again there.
            if (this.InvokeRequired)
            {
                BeginInvoke(new WillSoonShutDownEventHandler(cameraWillSoonShutDownEventHandler), new object[] { sender, e });
                return;
            }

            if (cameraController != null)
            {
                // Asks the controller to extend the camera's shutdown timer; nothing happens if no
                // controller was built.
                cameraController.actionPerformed("ExtendShutDownTimer", EventArgs.Empty);
            }
        }
    }
}
