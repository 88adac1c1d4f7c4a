/*
 * Keeps one shared EOSCore that starts and stops the native EDSDK, tracks detected and connected
 * cameras, and passes connect and disconnect work to the EOSCommandProcessor singleton. initialize
 * records the calling thread and its SynchronizationContext, and loads or creates the initiator
 * GUID kept in an XML settings file. It then starts the SDK, registers camera added and removed
 * handlers, and starts the command processor and live view manager. Both handlers rebuild the
 * detected list with getDetectCameraList and broadcast EOS_EVENT_CAMERA_DETECTED through
 * EOSEventBroadcaster. connectCamera queues one connect command at a time; its completion stores
 * the camera, updates the history and fires EOS_EVENT_CAMERA_CONNECTED. Static options set by
 * setOption are copied into each connect command, and terminate undoes initialize.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using EDSDKLib;

namespace com.selnevel.eos
{
    /// <summary>
    /// カメラの検出・接続を管理するクラスです。
    /// 本クラスはSingleton構造です。
    /// 接続したカメラにコマンドを発行する場合は、<see cref="EOSCamera"/> クラスを使用してください。
    /// </summary>
    public class EOSCore
    {

        #region private & public

        #region final

        /// <summary>
        /// SDKのバージョン番号です。
        /// </summary>
        private const string SDK_VERSION = "3.2.1.4";

        /// <summary>
        /// 設定情報を格納するファイル名です。
        /// </summary>
        private const string PREF_FILE_NAME = "AESDKSettings";

        //-------------------------------------------------------------------

        /// <summary>
        /// EDSDK プライベートイベントを有効にするオプションです
        /// </summary>
        public const int EOS_OPTION_PRIVATE_EVENT = unchecked((int)0x10008929);

        /// <summary>
        /// アクセスログ出力を設定するオプションです。
        /// </summary>
        public const int EOS_OPTION_LOG = unchecked((int)0x10000000);

        /// <summary>
        /// Keys read from the Dictionary&lt;string, int&gt; passed to setOption with
        /// EOS_OPTION_LOG. LOG_OUTPUT_ON_OFF is read with the indexer, so a map without it throws
        /// and setOption returns UNKNOWNERROR. The other four keys are optional and are checked
        /// with ContainsKey first.
        /// </summary>
        public const string LOG_OUTPUT_ON_OFF = "LOG_OUTPUT_ON_OFF";
        public const string LOG_OUTPUT_FORMAT = "LOG_OUTPUT_FORMAT";
        public const string LOG_OUTPUT_DIRECTION = "LOG_OUTPUT_DIRECTION";
        public const string LOG_OUTPUT_INIT = "LOG_OUTPUT_INIT";
        public const string LOG_OUTPUT_LIVE_VIEW = "LOG_OUTPUT_LIVE_VIEW";

        /// <summary>
        /// アクセスログ削除を行うオプションです。
        /// </summary>
        public const int EOS_OPTION_DELETE_LOG = unchecked((int)0x10000001);

        /// <summary>
        /// アクセスログ取得を行うオプションです。
        /// </summary>
        public const int EOS_OPTION_COPY_LOG = unchecked((int)0x10000002);

        //-------------------------------------------------------------------

        /// <summary>
        /// 全てのカメラに対しての接続要求を行うSDKオプションです。
        /// </summary>
        public const int EOS_OPTION_CONNECT_ALL_CAMERA = unchecked((int)0x10000003);

        /// <summary>
        /// ワイヤレスコネクト接続方式を使用した接続要求です。
        /// <para>
        /// (BlueToothは未対応)
        /// </para>
        /// </summary>
        public const int EOS_WIRELESS_ADAPTER_CONNECT = unchecked((int)0x10000004);

        /// <summary>Direct接続方式を使った接続要求です</summary>
        public const int EOS_DIRECT_CONNECT_CAMERA = unchecked((int)0x10000005);

        /// <summary>サードパーティ社製のカメラを接続するためのオプションです</summary>
        public const int EOS_SUPPORT_DC_CAMERA = unchecked((int)0x10000006);

        //-------------------
        /// <summary>
        /// 検出したカメラの情報格納に使用するKeyで、カメラ名に対応します
        /// </summary>
        public const string EOS_DETECT_CAMERA_NAME = "EOS_DETECT_CAMERA_NAME";

        /// <summary>
        /// 検出したカメラの情報格納に使用するKeyで、カメラのMACアドレスに対応します
        /// </summary>
        public const string EOS_DETECT_CAMERA_MAC_ADDRESS = "EOS_DETECT_CAMERA_MAC_ADDRESS";

        /// <summary>
        /// 検出したカメラの情報格納に使用するKeyで、カメラのIPアドレスに対応します
        /// </summary>
        public const string EOS_DETECT_CAMERA_IP_ADDRESS = "EOS_DETECT_CAMERA_IP_ADDRESS";

        /// <summary>
        /// 検出したカメラの情報格納に使用するKeyで、ペアリング情報の有無に対応します。
        /// </summary>
        public const string EOS_DETECT_CAMERA_PAREING = "EOS_DETECT_CAMERA_PAREING";

        /// <summary>
        /// 検出したカメラの情報格納に使用するKeyで、カメラのニックネームに対応します。
        /// </summary>
        public const string EOS_DETECT_CAMERA_NICK_NAME = "EOS_DETECT_CAMERA_NICK_NAME";

        /// <summary>
        /// 検出したカメラの情報格納に使用するKeyで、カメラのUSBIDに対応します。
        /// </summary>
        public const string EOS_DETECT_CAMERA_USB_ID = "EOS_DETECT_CAMERA_USB_ID";

        /// <summary>
        /// 検出したカメラの情報格納に使用するKeyで、カメラのMODELIDに対応します。
        /// </summary>
        public const string EOS_DETECT_CAMERA_MODEL_ID = "EOS_DETECT_CAMERA_MODEL_ID";

        /// <summary>
        /// デバイスのポート名を示します。
        /// </summary>
        public const string EOS_DETECT_CAMERA_PORT_NAME = "EOS_DETECT_CAMERA_PORT_NAME";
        //-------------------
        /// <summary>
        /// 接続しているカメラの情報格納に使用するKeyで、カメラ名に対応します。
        /// </summary>
        public const string EOS_CONNECTED_CAMERA_NAME = "EOS_CONNECTED_CAMERA_NAME";

        /// <summary>
        /// 接続しているカメラの情報格納に使用するKeyで、カメラのMACアドレスに対応します。
        /// </summary>
        public const string EOS_CONNECTED_CAMERA_MAC_ADDRESS = "EOS_CONNECTED_CAMERA_MAC_ADDRESS";

        /// <summary>
        /// 接続しているカメラの情報格納に使用するKeyで、カメラのニックネームに対応します。
        /// </summary>
        public const string EOS_CONNECTED_CAMERA_NICKNAME = "EOS_CONNECTED_CAMERA_NICKNAME";
        //-----

        /// <summary>
        /// イベント情報を取得するためのリクエストコードです
        /// </summary>
        private const int EVENT_PTP_REQUEST_GETEVENT = 0xC101;

        //-------------------------------------------------------------------

        /// <summary>
        /// カメラ切断のモードです。 通常の手順で切断を行います。
        /// </summary>
        public const int EOS_DISCONNECT_OPTION_NORMAL = 0;

        /// <summary>
        /// カメラ切断のモードです。 カメラ側Wifiスイッチは、オフにします。
        /// </summary>
        public const int EOS_DISCONNECT_OPTION_CAMERA_WIRELESS_OFF = 1;

        /// <summary>
        /// 未知のカメラを示すモデルIDです。
        /// </summary>
        public const uint EOS_MODELID_FUTURE_CAMERA = 0xFFFFFFFE;

        //-------------------------------------------------------------------
        #endregion

        //-------------------------------------------------------------------
        /// <summary>
        /// Singletonなクラスです。
        /// </summary>
        private static EOSCore sInstance = new EOSCore();
        /// <summary>
        /// 検出したカメラリスト。
        /// </summary>
        private List<Dictionary<string, object>> mDetectCameraList = null;
        /// <summary>
        /// 接続されたカメラ。
        /// </summary>
        private EOSCamera mConnectedCamera = null;
        /// <summary>
        /// カメラとの接続時やペアリング時等に使用するGUID。
        /// </summary>
        private string mInitiatorGUID;
        /// <summary>
        /// UIスレッドコンテキストのオブジェクト
        /// </summary>
        private SynchronizationContext mUiSyncContext = null;
        /// <summary>SDKを初期化されているか</summary>
        private bool mInitialized = false;
        /// <summary>デバイス名（ニックネーム）を保持します</summary>
        private string mMobileDevName;
        /// <summary>カメラを探索中かを示す</summary>
        private bool mIsSearchCamera;
        /// <summary>カメラ検出している場合</summary>
        private bool mFindCamera = false;
        /// <summary>接続要求状態</summary>
        private int mConnectRequestState;

        /// <summary>
        /// When this is null, detectUSBCamera returns false, openUsbDevice turns on the direct
        /// connect option instead, and getUSBDeviceInfo searches mDetectCameraList; when set, all
        /// three go to the adapter.
        /// </summary>
        private EOSUSBAdapter mUsbAdapter = null;


        /// <summary>
        /// These option values are static, so setOption can set them before initialize and they
        /// survive terminate. connectCamera copies all three into each connect command when the
        /// request is made, so a later setOption does not change a command already queued.
        /// </summary>
        private static int sWirelessConnect = 0;
        private static int sIgnoreSupportCamera = 0;
        private static bool sIsDirectConnect = false;

        /// <summary>
        /// mConnectRequestState is ON from the moment connectCamera accepts a request until that
        /// command's completion runs. While it is ON, a second request fails with SEQUENCEERROR.
        /// </summary>
        private const int CONNECT_REQUEST_STATE_OFF = 0;
        private const int CONNECT_REQUEST_STATE_ON = 1;

        /// <summary>
        /// EDSDKに登録する、カメラ検出、除外のイベントハンドラーです
        /// </summary>
        private EDSDK.EdsCameraAddedHandler cameraAddedHandler = null;
        /// <summary>
        /// Both delegates are kept in fields so they stay reachable, and are not garbage collected,
        /// while the native SDK holds them as callbacks; initialize creates them before
        /// registering.
        /// </summary>
        private EDSDK.EdsCameraRemovedHandler cameraRemovedHandler = null;

        /// <summary>
        /// 接続中のカメラリストです
        /// </summary>
        
        private List<EOSCamera> mConnectedCameraList = new List<EOSCamera>();

        /// <summary>
        /// キャッシュファイル保存先ディレクトリです
        /// </summary>
        private string mCasheDir = Path.GetTempPath();


        /// <summary>
        /// SDKSetting is serialized with XmlSerializer to keep the initiator GUID between runs.
        /// Only the instance field InitiatorGUID is written, because XmlSerializer skips static
        /// fields. FilePath is relative, so the file is resolved against the process's current
        /// directory.
        /// </summary>
        public class SDKSetting
        {
            public string InitiatorGUID = "";
            public static string FilePath = "SDKSetting.xml";
        }

        /// <summary>
        /// ログ出力の優先度です
        /// </summary>
        public enum EOSLogPriority : int
        {
            /// <summary>
            /// outputLog casts these values straight to int for the SDK, so EOS_LOG_WARN is sent as
            /// 5 and EOS_LOG_FATAL as 7.
            /// </summary>
            EOS_LOG_UNKNOWN = 0,
            EOS_LOG_DEFAULT = 1,
            EOS_LOG_VERBOSE = 2,
            EOS_LOG_DEBUG = 3,
            EOS_LOG_INFO = 4,
            EOS_LOG_WARN = 5,
            EOS_LOG_ERROR = 6,
            EOS_LOG_FATAL = 7,
            EOS_LOG_SILENT = 8,
        }



        #endregion

        #region SDK initialize & version
        /// <summary>
        /// SDKのバージョンを返す静的なメソッドです。
        /// </summary>
        /// <returns>SDKのバージョンを返します。</returns>
        public static string getSdkVersion()
        {
            return SDK_VERSION;
        }

        #endregion

        //-------------------------------------------------------------------

        #region コンストラクタ

        /// <summary>
        /// 新しいクラスのインスタンスを初期化します。
        /// </summary>
        private EOSCore()
        {
            // The machine name is the default device name. setMobileDevName can replace it, and
            // connectCamera passes whatever value is current into each connect command.
            mMobileDevName = Environment.MachineName;
        }

        #endregion

        //-------------------------------------------------------------------

        #region Singleton Logic

        /// <summary>
        /// この機能は、Singletonな仕組みを持ったEOSCoreクラスのインスタンスを返します。
        /// </summary>
        /// <returns>EOSCoreのインスタンス。</returns>
        public static EOSCore getInstance()
        {
            // The instance is created by the static field initializer, so every caller shares one
            // object along with its camera lists and flags.
            return sInstance;
        }

        //-------------------------------------------------------------------

        #endregion

        #region Public Methods

        /// <summary>
        /// この機能は、キャッシュファイル保存先ディレクトリのパス名を取得します。
        /// </summary>
        /// <returns>キャッシュファイルパス。</returns>
        public string getCacheDir()
        {
            // This is the system temp path. The log options in setOption build aesdklog.txt under
            // it for writing, deleting and copying.
            return mCasheDir;
        }

        /// <summary>
        /// この機能は、UIスレッドのSynchronizationContextを取得します。
        /// </summary>
        /// <returns>SynchronizationContext</returns>
        public SynchronizationContext getUiSyncContext()
        {
            // Set by initialize from SynchronizationContext.Current, so it is null if initialize
            // ran on a thread without a context; terminate sets it back to null.
            return mUiSyncContext;
        }

        /// <summary>
        /// 検出したカメラリストを取得します。
        /// <para>各カメラには以下のKeyでカメラの情報を取得することができます。</para>
        /// </summary>
        /// <seealso cref="com.selnevel.eos.EOSCore#EOS_DETECT_CAMERA_NAME"/>
        /// <seealso cref="com.selnevel.eos.EOSCore#EOS_DETECT_CAMERA_MAC_ADDRESS"/>
        /// <seealso cref="com.selnevel.eos.EOSCore#EOS_DETECT_CAMERA_IP_ADDRESS"/>
        /// <seealso cref="com.selnevel.eos.EOSCore#EOS_DETECT_CAMERA_PAREING"/>
        /// <seealso cref="com.selnevel.eos.EOSCore#EOS_DETECT_CAMERA_NICK_NAME"/>
        /// <seealso cref="com.selnevel.eos.EOSCore#EOS_DETECT_CAMERA_USB_ID"/>
        /// <seealso cref="com.selnevel.eos.EOSCore#EOS_DETECT_CAMERA_MODEL_ID"/>
        /// <returns>カメラ情報リスト</returns>
        public List<Dictionary<string, object>> getDetectCameraList()
        {
            // Rebuilds mDetectCameraList in place from the SDK camera list and returns that same
            // instance, so anyone holding an earlier result sees its contents change. Each entry
            // maps the EOS_DETECT_CAMERA_* keys to model ID, USB ID (only for subtype 1), port
            // name and description.
            IntPtr eosCameraConnectRef = EDSDK.OBJ_NULL;
            IntPtr cameraRef = EDSDK.OBJ_NULL;

            int err = 0;

            try
            {
                new EDSDK.ObjectContainer();
                //各カメラの情報を生成し、リストに格納します
                mDetectCameraList.Clear();

                // Device infos are gathered in a first pass, and the native child and list
                // references are released before the dictionaries are built.
                List<EDSDK.EdsDeviceInfo> deviceInfoList = new List<EDSDK.EdsDeviceInfo>();
                IntPtr ptrDeviceList = IntPtr.Zero;
                IntPtr ptrDeviceInfo = IntPtr.Zero;
                int deviceCount = 0;

                EDSDK.EdsDeviceInfo deviceInfo;

                //各カメラの情報を生成し、リストに格納します
                err = EDSDK.EdsGetCameraList(out ptrDeviceList);

                // 検知カメラ数を取得
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetChildCount(ptrDeviceList, out deviceCount);
                }

                // The loop stops at the first SDK error. Cameras read before the error are still
                // kept, so a failure at index 2 of 4 leaves two entries.
                for (int i = 0; i < deviceCount && err == EDSDK.EDS_ERR_OK; ++i)
                {
                    deviceInfo = new EDSDK.EdsDeviceInfo();

                    // 検知カメラの参照を取得
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = EDSDK.EdsGetChildAtIndex(ptrDeviceList, i, out ptrDeviceInfo);
                    }

                    // 検知カメラのデバイス情報取得
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = EDSDK.EdsGetDeviceInfo(ptrDeviceInfo, out deviceInfo);
                    }

                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        // When reserved is nonzero, the port name is replaced by the hexadecimal
                        // text of the native child pointer; for example, pointer 0x1A2B gives
                        // "1A2B". getUSBDeviceInfo later matches on this text.
                        if (deviceInfo.reserved != 0)
                        {
                            deviceInfo.szPortName = ptrDeviceInfo.ToString("X");
                        }
                        deviceInfoList.Add(deviceInfo);
                    }

                    // Each child reference is released inside the loop after its info is copied,
                    // whether or not the info call succeeded.
                    if (ptrDeviceInfo != IntPtr.Zero)
                    {
                        EDSDK.EdsRelease(ptrDeviceInfo);
                    }
                }

                if (ptrDeviceList != IntPtr.Zero)
                {
                    EDSDK.EdsRelease(ptrDeviceList);
                }
                if (deviceInfoList.Count > 0)
                {
                    foreach (EDSDK.EdsDeviceInfo device in deviceInfoList)
                    {
                        Dictionary<string, object> map = new Dictionary<string, object>();
                        // The model ID is the reserved field XORed with a fixed mask, and it is
                        // stored as a uint.
                        uint modelID = 0x31247E3B ^ device.reserved;
                        map[EOSCore.EOS_DETECT_CAMERA_MODEL_ID] = modelID;
                        // Only subtype 1 devices get a USB ID entry. getUSBDeviceInfo checks for
                        // that key with ContainsKey before reading it.
                        if (device.DeviceSubType == 1)
                        {
                            uint usbId;
                            EDSDK.EdsGetDeviceUsbProductID(modelID, out usbId);
                            // For the unknown-camera model ID, the USB ID is forced to 0xFFFE
                            // whatever the lookup returned.
                            if (modelID == EOS_MODELID_FUTURE_CAMERA) {
                                usbId = 0xFFFE;
                            }
                            map[EOSCore.EOS_DETECT_CAMERA_USB_ID] = usbId;
                        }
                        map[EOSCore.EOS_DETECT_CAMERA_PORT_NAME] = device.szPortName;
                        map[EOSCore.EOS_DETECT_CAMERA_NAME] = device.szDeviceDescription;
                        mDetectCameraList.Add(map);
                    }
                }
            }
            catch (Exception)
            {
                // Any exception leaves the field null, and null is then returned. Callers of this
                // method and later users of mDetectCameraList must allow for null.
                mDetectCameraList = null;
            }
            // The return value is the shared field itself, not a copy.
            return mDetectCameraList;
        }

        /// <summary>
        /// 接続されているカメラを返します。
        /// </summary>
        /// <returns>EOSCameraクラス</returns>
        public EOSCamera getConnectedCamera()
        {
            // Holds only the camera from the most recent successful connect. It is cleared by a
            // failed connect, by terminate, or by the wireless-off path of disconnectCamera.
            return mConnectedCamera;
        }

        /// <summary>
        /// 既に接続しているカメラのリストを返します
        /// </summary>
        /// <returns>接続しているカメラのリスト</returns>
        public List<EOSCamera> getConnectedCameraList()
        {
            // The live list is returned. Each successful connect adds to it, and in this class
            // only the wireless-off disconnect path removes from it.
            return mConnectedCameraList;
        }

        /// <summary>
        /// 既にSDKが初期化されているかを確認します。
        /// </summary>
        /// <returns>初期化済みの場合true。</returns>
        public bool isInitialized()
        {
            return mInitialized;
        }

        /// <summary>
        ///  カメラを検出中であるかを返します
        /// </summary>
        /// <returns>カメラ検出中はtrue</returns>
        public bool isSearchCamera()
        {
            return mIsSearchCamera;
        }

        /// <summary>
        /// initialize sets this to the calling thread's id, so isMainthread means "running on the
        /// thread that called initialize".
        /// </summary>
        private static int sMainThreadId { get; set; }

        public static bool isMainthread()
        {
            return (Thread.CurrentThread.ManagedThreadId == sMainThreadId);
        }

        //-------------------------------------------------------------------

        /// <summary>
        /// この機能は、SDKを初期化します。
        /// カメラが検出されたことを報告するイベントで検出状況を管理できます。
        /// </summary>
        /// <remarks>本メソッドはUIスレッドからコールできます。</remarks>
        /// <returns>EOSError結果コードが返されます。</returns>
        public EOSError initialize()
        {
            EOSError err = EOSError.NOERR;
            // The thread id and context are recorded before the already-initialized check, so a
            // rejected second call still overwrites them.
            sMainThreadId = Thread.CurrentThread.ManagedThreadId;
            mUiSyncContext = SynchronizationContext.Current;
            try
            {

                // Calling initialize twice returns SEQUENCEERROR without touching the SDK.
                EOSException.throwIf_(mInitialized, EOSError.SEQUENCEERROR);

                // A fresh detected list is created here; getDetectCameraList clears and fills this
                // object.
                mDetectCameraList = new List<Dictionary<string, object>>();

                // Failures while deleting old cache files are ignored so that initialization
                // continues.
                try
                {
                    EOSCamera.deleteAllCacheFiles();
                }
                catch (Exception)
                {
                }

                // The GUID must exist before the SDK starts; searchCamera and the UPnP pairing
                // check both read it.
                mInitiatorGUID = privateInitiatorGUID();

                EOSException.throwIfNull_(mInitiatorGUID, EOSError.UNKNOWNERROR);

                // The history is replaced by the result of loadCameraHistoryList, which returns a
                // new empty list.
                mCameraHistoryList.Clear();
                mCameraHistoryList = loadCameraHistoryList();

                // If the SDK fails to start, the exception skips handler registration and the
                // processors, and mInitialized stays false.
                int sdkErr = EDSDK.EdsInitializeSDK();
                EOSException.throwIfSDKError_(sdkErr);

                EOSException.throwIfSDKError_(sdkErr);

                // カメラ検出、除外イベントのハンドラー登録
                cameraAddedHandler = new EDSDK.EdsCameraAddedHandler(cameraAddedEventHandler);
                // Each registration is checked, so a failure leaves the SDK running but
                // mInitialized false.
                EOSException.throwIfSDKError_(EDSDK.EdsSetCameraAddedHandler(cameraAddedHandler, IntPtr.Zero));
                cameraRemovedHandler = new EDSDK.EdsCameraRemovedHandler(cameraRemovedEventHandler);
                EOSException.throwIfSDKError_(EDSDK.EdsSetCameraRemovedHandler(cameraRemovedHandler, IntPtr.Zero));

                // コマンドプロセッサを実行
                EOSCommandProcessor.getInstance().execute();
                // ライブビュー処理を実行
                EOSLiveViewManager.getInstance().execute();

                // mInitialized is set only after every step has succeeded; the connect,
                // disconnect, search and terminate calls check it.
                mInitialized = true;
            }
            catch (EOSException e)
            {
                // An EOSException's own error is returned; any other exception becomes
                // UNKNOWNERROR.
                err = e.Error;
            }
            catch (Exception)
            {
                err = EOSError.UNKNOWNERROR;
            }
            return err;
        }

        /// <summary>
        /// この機能は、SDKを終了します。
        /// また、SDKで使用していたリソースなどを確実に解放してください。 終了時は必ずpublic EOSError terminate()を呼んでください。
        /// </summary>
        /// <remarks>この機能はUIスレッドから呼ぶことができます。</remarks>
        public EOSError terminate()
        {
            // Reverses initialize: it disconnects the current camera, empties the detected list,
            // releases the GUID and context, stops the SDK, then stops the processors. If the SDK
            // reports an error on termination, the exception skips the processor shutdown and
            // mInitialized stays true.
            EOSError err = EOSError.NOERR;
            try
            {
                // Initializeされていない場合
                EOSException.throwIf_(!mInitialized, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_BADSEQUENCE));

                // カメラと切断
                if (mConnectedCamera != null)
                {
                    // The disconnect event fires only if the camera was still connected, but the
                    // reference is cleared in both cases.
                    if (mConnectedCamera.isConnected())
                    {
                        mConnectedCamera.disconnect();

                        EOSEvent myEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_CAMERA_DISCONNECTED, mConnectedCamera);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CORE_EVENT, getInstance(), myEvent);
                    }
                    mConnectedCamera = null;
                }

                // Listeners first receive a detected event carrying the now-empty list; after that
                // the field is dropped to null.
                if (mDetectCameraList != null && mDetectCameraList.Count != 0)
                {
                    mDetectCameraList.Clear();
                    EOSEvent myEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_CAMERA_DETECTED, mDetectCameraList);
                    EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CORE_EVENT, getInstance(), myEvent);
                    mDetectCameraList = null;
                }
                // With the GUID null, searchCamera returns a bad-sequence error until initialize
                // runs again.
                mInitiatorGUID = null;
                mUiSyncContext = null;

                // SDKを終了
                EOSException.throwIfSDKError_(EDSDK.EdsTerminateSDK());

                // Cache deletion failures are ignored, as in initialize.
                try
                {
                    EOSCamera.deleteAllCacheFiles();
                }
                catch (Exception)
                {
                }

                // The command processor and live view manager are stopped after the SDK has
                // terminated.
                EOSCommandProcessor.getInstance().terminate();
                EOSLiveViewManager.getInstance().terminate();

                // The flag is cleared last, so a failed terminate can be retried.
                mInitialized = false;
            }
            catch (EOSException ex)
            {
                err = ex.Error;
            }
            catch (Exception)
            {
                err = EOSError.UNKNOWNERROR;
            }
            return err;
        }

        /// <summary>
        /// 指定したイベントタイプにリスナーを登録します。
        /// </summary>
        /// <para>
        /// 指定したイベントタイプにEOSEventListenerを登録します。
        /// </para>
        /// <param name="inEventType">リスナーを登録するEOSEvent.EventTypeの種類</param>
        /// <param name="inEventListener">リスナー
        /// </param>
        /// <seealso cref="com.selnevel.eos.EOSEvent.EventType"/>
        /// <seealso cref="com.selnevel.eos.EOSEventListener"/>
        public virtual void addEventListener(EOSEvent.EventType inEventType, EOSEventListener inEventListener)
        {
            // Listeners are held by the EOSEventBroadcaster singleton, so they are shared by all
            // event sources and are not tied to this object.
            EOSEventBroadcaster.getInstance().addEventListener(inEventType, inEventListener);
        }
        //-------------------------------------------------------------------

        /// <summary>
        /// 指定したイベントリスナーを削除します
        /// <para>
        /// このオブジェクトに登録されている指定のEOSEventListenerを削除します。
        /// </para>
        /// </summary>
        public virtual void removeEventListener(EOSEventListener inEventListener)
        {
            EOSEventBroadcaster.getInstance().removeEventListener(inEventListener);
        }

        /// <summary>
        /// このオブジェクトに登録されているEOSEventListenerすべてを削除します。
        /// </summary>
        public virtual void removeAllEventListener()
        {
            EOSEventBroadcaster.getInstance().removeAllEventListener();
        }

        //-------------------------------------------------------------------

        /// <summary>
        /// この機能は、カメラIDで区別されるカメラを接続する要求を処理します。 
        /// 接続の完了は、EventType.EOS_CORE_EVENT, EventID.EOS_EVENT_CAMERA_CONNECTEDで知ることができます。
        /// </summary>
        /// <param name="inCameraIdentifier">カメラを識別できるユニークなIDです</param>
        /// <param name="inExecSync">同期でコマンドを実行するかどうか</param>
        /// <param name="inOperation">接続完了時に呼ばれる処理（任意）</param>
        /// <returns>EOSError結果コードが返されます。</returns>
        public EOSError connectCamera(String inCameraIdentifier, bool inExecSync, Action<EOSError, EOSCamera> inOperation)
        {
            // Validates the request, sets the request flag, and sends or posts an
            // EOSConnectCameraCommand. The result of the connection arrives through the completion
            // lambda, which updates the connected camera, the list and the history, then fires the
            // connected event and calls inOperation.
            EOSError err = EOSError.NOERR;

            string cameraIdentifier = inCameraIdentifier;
            Action<EOSError, EOSCamera> userOperation = inOperation;

            try
            {
                EOSException.throwIf_(!mInitialized, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_BADSEQUENCE));
                // A null identifier gives EOS_ERR_INVALID_PARAMETER before the request flag is
                // touched.
                EOSException.throwIfNull_(inCameraIdentifier, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_PARAMETER));

                // 本メソッドが実行済みの場合はそもそも先に進まない。
                EOSException.throwIf_(mConnectedCamera != null
                    && mConnectedCamera.isConnected(), EOSError.SEQUENCEERROR);

                // The check and the set happen under one lock, so if two threads call at once,
                // exactly one of them gets SEQUENCEERROR.
                lock (this)
                {
                    EOSException.throwIf_(mConnectRequestState == CONNECT_REQUEST_STATE_ON, EOSError.SEQUENCEERROR);
                    mConnectRequestState = CONNECT_REQUEST_STATE_ON;
                }

                // The command carries the identifier, the current device name and the initiator
                // GUID, all read when the request is made.
                EOSConnectCameraCommand cmd = new EOSConnectCameraCommand(cameraIdentifier, mMobileDevName,
                        mInitiatorGUID);
                // The static options are copied now, so later setOption calls do not affect this
                // command.
                cmd.WirelessConnects = getWirelessConnect();
                cmd.IgnoreSupportCamera = getIgnoreSupportCamera();
                cmd.DirectConnect = getDirectConnect();
                // Connects use PRIORITY_2, while disconnectCamera uses PRIORITY_1.
                cmd.setLevel(EOSCommand.PRIORITY_2);
                cmd.setCompletion((inCommand) =>
                    {
                        // Success is judged only by the command's error ID being EOS_ERR_OK.
                        if (inCommand.getError().ErrorID == EOSError.EOS_ERR_OK)
                        {
                            mConnectedCamera = ((EOSConnectCameraCommand)inCommand).EosCamera;
                            mConnectedCameraList.Add(mConnectedCamera);

                            // History is recorded only when the direct connect option is off.
                            if (!getDirectConnect()) {

                            // Each history entry stores name, MAC address and nickname under the
                            // EOS_CONNECTED_CAMERA_* keys.
                            Dictionary<string, string> map = new Dictionary<string, string>();
                            map[EOS_CONNECTED_CAMERA_NAME] = mConnectedCamera.getCameraName();
                            map[EOS_CONNECTED_CAMERA_MAC_ADDRESS] = mConnectedCamera.getMacAddress();
                            map[EOS_CONNECTED_CAMERA_NICKNAME] = mConnectedCamera.getCameraNickName();
    
                            if (mCameraHistoryList.Contains(map))
                            {
                                mCameraHistoryList.Remove(map);
                            }
                            // The newest connection is inserted at index 0, so the history runs
                            // from newest to oldest.
                            mCameraHistoryList.Insert(0, map);
                            // The history is capped at 20 entries. With 20 entries, inserting a
                            // 21st and then calling RemoveAt(20) drops the oldest.
                            if (20 < mCameraHistoryList.Count)
                            {
                                mCameraHistoryList.RemoveAt(20);
                            }
                            saveCameraHistoryList(mCameraHistoryList);
                            }

                            // 接続完了イベント
                            var myEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_CAMERA_CONNECTED, mConnectedCamera);
                            // The connected event is fired with this core as sender and the new
                            // camera as payload.
                            EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CORE_EVENT, this, myEvent);
                        }
                        else
                        {
                            // On failure the current camera reference is cleared;
                            // mConnectedCameraList is left as it was.
                            mConnectedCamera = null;
                        }
                        // The request flag is reset on both success and failure, so the next
                        // connectCamera call can go through.
                        lock (this)
                        {
                            mConnectRequestState = CONNECT_REQUEST_STATE_OFF;
                        }
                        // サンプルアプリ向けの処理
                        if (userOperation != null)
                        {
                            // The caller's callback runs last, after the flag is reset, and
                            // receives the command's error plus mConnectedCamera, which is null on
                            // failure.
                            userOperation(inCommand.getError(), mConnectedCamera);
                        }
                    });
                // With inExecSync the command's error is returned directly. Otherwise the command
                // is posted, NOERR is returned, and the outcome is known only through the
                // completion and the connected event.
                if (inExecSync)
                {
                    err = EOSCommandProcessor.getInstance().sendCommand(cmd);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(cmd);
                }

            }
            catch (EOSException ex)
            {
                err = ex.Error;
            }
            catch (Exception)
            {
                err = EOSError.UNKNOWNERROR;
            }

            return err;
        }

        /// <summary>
        /// この機能は、カメラとの接続を切断します。
        /// </summary>
        /// <param name="inCamera">切断するカメラを表すEOSCameraオブジェクト</param>
        /// <param name="inOption">
        /// カメラ切断の際のオプションです。
        /// <para>EOSCore.EOS_DISCONNECT_OPTION_NORMAL：通常の切断</para>
        /// <para>EOSCore.EOS_DISCONNECT_OPTION_CAMERA_WIRELESS_OFF：カメラ側のWiFiのスイッチを切る</para>
        /// </param>
        /// <returns>EOSError結果コードが返されます。</returns>
        public EOSError disconnectCamera(EOSCamera inCamera, int inOption)
        {
            // Sends a disconnect command synchronously. Only the wireless-off option, after
            // success, also fires the disconnected event and drops the current camera from both
            // the field and the list.
            EOSError err = EOSError.NOERR;
            try
            {

                // Initializeされていない場合
                EOSException.throwIf_(!mInitialized, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_BADSEQUENCE));
                EOSException.throwIfNull_(inCamera, EOSError.PARAMERROR);
                // Only the values 0 and 1 are accepted; for example, 2 gives PARAMERROR.
                EOSException.throwIf_(inOption < EOSCore.EOS_DISCONNECT_OPTION_NORMAL || EOS_DISCONNECT_OPTION_CAMERA_WIRELESS_OFF < inOption, EOSError.PARAMERROR);

                if (err.ErrorID == EOSError.EOS_ERR_OK || err.ErrorID == 128)
                {
                    // A camera that is not connected makes this call return NOERR without doing
                    // anything.
                    if (inCamera.isConnected())
                    {
                        EOSDisConnectCameraCommand cmd = new EOSDisConnectCameraCommand(inCamera);
                        // The disconnect runs at PRIORITY_1 and waits for its result through
                        // sendCommand.
                        cmd.setLevel(EOSCommand.PRIORITY_1);
                        err = EOSCommandProcessor.getInstance().sendCommand(cmd);
                        // The event and the clean-up happen only when all of these hold: the
                        // wireless-off option was given, the command succeeded, and the current
                        // camera's reference has become OBJ_NULL. They act on mConnectedCamera,
                        // not on inCamera.
                        if (inOption == EOS_DISCONNECT_OPTION_CAMERA_WIRELESS_OFF && err.ErrorID == EOSError.EOS_ERR_OK
                                    && mConnectedCamera != null
                                    && mConnectedCamera.getCameraRef() == EDSDK.OBJ_NULL) {

                                EOSEvent myEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_CAMERA_DISCONNECTED,
                                        mConnectedCamera);
                                EOSEventBroadcaster.getInstance()
                                        .fireEvent(EOSEvent.EventType.EOS_CORE_EVENT, getInstance(), myEvent);

                                mConnectedCameraList.Remove(mConnectedCamera);
                                mConnectedCamera = null;
                            }

                    }
                }
            }
            catch (EOSException ex)
            {
                err = ex.Error;
            }
            catch (Exception)
            {
                err = EOSError.UNKNOWNERROR;
            }

            return err;
        }

        /// <summary>
        /// この機能は、使用可能なカメラの検出状態を設定します。
        /// </summary>
        /// <param name="inOnoff">検出を開始する場合は、trueに設定します。検出を終了する場合は、falseに設定して下さい。</param>
        /// <returns>EOSError結果コードが返されます。</returns>
        /// <seealso cref="com.selnevel.eos.EOSCore#getDetectCameraList()"/>
        public EOSError searchCamera(bool inOnoff)
        {
            // Rejects calls before initialize, or after terminate has cleared the GUID. It then
            // records the search flag that isSearchCamera reports and calls wifiStatusChnaged.
            EOSError err = EOSError.NOERR;
            try
            {

                // Initializeされていない場合
                EOSException.throwIf_(!mInitialized, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_BADSEQUENCE));
                // InitiatorGUIDにnullが代入された場合
                EOSException.throwIf_(mInitiatorGUID == null, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_BADSEQUENCE));

                mIsSearchCamera = inOnoff;
                wifiStatusChnaged();

            }
            catch (EOSException ex)
            {
                err = ex.Error;
            }
            catch (Exception)
            {
                err = EOSError.UNKNOWNERROR;
            }

            return err;
        }


        //-------------------------------------------------------------------

        #endregion

        #region Private Methods

        //-------------------------------------------------------------------
        /// <summary>
        /// カメラを検出した際に使用する内部コールバック
        /// </summary>
        protected static void handleCameraDetect(IntPtr inCamera, bool inIsAdded, Object inContext)
        {
            // Builds a detected event from a freshly rebuilt camera list and broadcasts it.
            // inContext must be an EOSCore, or the cast throws. The incoming camera reference is
            // released after the event has fired.
            EOSCore core = (EOSCore)inContext;
            var myEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_CAMERA_DETECTED, core.getDetectCameraList());
            EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CORE_EVENT, inContext, myEvent);
            EDSDK.EdsRelease(inCamera);
        }

        /// <summary>
        /// カメラリストからUPnP接続情報を取得します。
        /// </summary>
        /// <param name="inUPnPCameraRef"></param>
        /// <returns></returns>
        private Dictionary<string, object> getUPnPConnectionInfoFromCamera(IntPtr inUPnPCameraRef)
        {
            // If the UPnP info call fails, an empty map is returned.
            Dictionary<string, object> myMap = new Dictionary<string, object>();
            EDSDK.UPnPDeviceInfo upnpInfo = new EDSDK.UPnPDeviceInfo();
            if (EDSDK.EdsGetUPnPDeviceInfo(inUPnPCameraRef, out upnpInfo) == 0)
            {
                myMap[EOS_DETECT_CAMERA_NAME] = upnpInfo.mFriendlyName;
                myMap[EOS_DETECT_CAMERA_MAC_ADDRESS] = upnpInfo.mMacAddress;
                myMap[EOS_DETECT_CAMERA_IP_ADDRESS] = upnpInfo.mIPAddress;
                myMap[EOS_DETECT_CAMERA_NICK_NAME] = upnpInfo.mNickName;
            
                // paring stays true when the camera's stored initiator UUID matches this GUID,
                // either through isSupportOldInitiatorGUID or byte by byte. The map stores its
                // negation under EOS_DETECT_CAMERA_PAREING, so true means there was a mismatch.
                bool paring = true;
                if (!isSupportOldInitiatorGUID(upnpInfo.mInitiatorUUID, mInitiatorGUID))
                {

                    // This is the .NET byte layout of the GUID; the loop stops at the first of the
                    // 16 bytes that differs.
                    byte[] guid = getGUIDStringToByteArray(mInitiatorGUID);

                    for (int i = 0; paring && i < EDSDK.GUID_16; i++)
                    {
                        paring = (guid[i] == upnpInfo.mInitiatorUUID[i]);
                    }
                }
                myMap[EOS_DETECT_CAMERA_PAREING] = (!paring);
            }

            return myMap;
        }

        /// <summary>
        /// NativeのEDSDKから呼ばれたカメラ検知時の処理
        /// </summary>
        /// <param name="inContext">カメラリファレンスのポインタ</param>
        /// <returns>実行結果</returns>
        private int cameraAddedEventHandler(IntPtr inContext)
        {
            // カメラ検出イベント通知
            var myEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_CAMERA_DETECTED, getInstance().getDetectCameraList());
            // The sender is the context pointer given at registration, which initialize sets to
            // IntPtr.Zero, boxed as an object. The returned 0 tells the SDK the callback finished.
            EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CORE_EVENT, (object)inContext, myEvent);
            return 0;
        }

        /// <summary>
        /// NativeのEDSDKから呼ばれたカメラ除外時の処理
        /// </summary>
        /// <param name="inContext">カメラリファレンスのポインタ</param>
        /// <returns>実行結果</returns>
        private int cameraRemovedEventHandler(IntPtr inContext)
        {
            // カメラ検出イベント通知
            var myEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_CAMERA_DETECTED, getInstance().getDetectCameraList());
            // A removal also fires EOS_EVENT_CAMERA_DETECTED with the rebuilt list, so listeners
            // see the list without the removed camera; no separate removal event is sent.
            EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CORE_EVENT, (object)inContext, myEvent);
            return 0;
        }

        /// <summary>
        /// この機能は、カメラとの接続時やペアリング時等に使用するGUIDを取得し保持します。<br/>
        /// 設定ファイルに保存されたGUIDがない場合は、新規にユニークなGUIDを生成し使用します。<br/>
        /// </summary>
        /// <returns>カメラとの接続時やペアリング時等に使用するGUID文字列</returns>
        private string privateInitiatorGUID()
        {
            // Uses the stored GUID when the settings file yields one, or else a new random GUID in
            // hyphenated form. The result is written back on every call, even when it has not
            // changed.
            string iInitiatorGUID = null;

            iInitiatorGUID = loadInitiatorGUID();
            if (iInitiatorGUID == null)
            {
                // UUIDランダム生成
                iInitiatorGUID = Guid.NewGuid().ToString();
            }
            saveInitiatorGUID(iInitiatorGUID);

            return iInitiatorGUID;
        }

        public Guid getInitiatorGUID()
        {
            // Parses the stored string; before initialize, or after terminate, mInitiatorGUID is
            // null and the Guid constructor throws.
            return new Guid(mInitiatorGUID);
        }

        /// <summary>
        /// 設定ファイルからGUIDを読み込みます。
        /// </summary>
        /// <returns>リストア出来た場合はGUIDを返し、出来なかった場合はnullを返します</returns>
        private String loadInitiatorGUID()
        {
            string initiatorGUID = null;
            try
            {
                // A missing file, unreadable XML or any other exception is swallowed and gives
                // null, which makes privateInitiatorGUID generate a new GUID.
                System.Xml.Serialization.XmlSerializer sz = new System.Xml.Serialization.XmlSerializer(typeof(SDKSetting));
                StreamReader rd = new StreamReader(SDKSetting.FilePath, System.Text.Encoding.UTF8);
                if (rd != null)
                {
                    initiatorGUID = ((SDKSetting)sz.Deserialize(rd)).InitiatorGUID;

                    rd.Close();
                }
            }
            catch (System.Exception)
            {
                //無かったら新規に作る
            }
            return initiatorGUID;
        }

        /// <summary>
        /// GUIDを設定ファイルに保存します。
        /// </summary>
        /// <param name="inInitiatorGUID">セーブする文字列</param>
        private void saveInitiatorGUID(string inInitiatorGUID)
        {
            SDKSetting mSDKSetting = new SDKSetting();

            // GUID保存
            mSDKSetting.InitiatorGUID = inInitiatorGUID;

            try
            {
                System.Xml.Serialization.XmlSerializer sz = new System.Xml.Serialization.XmlSerializer(typeof(SDKSetting));
                // Passing false overwrites the file instead of appending. Write failures are
                // ignored: the GUID is still used in memory, but it may not be found again on the
                // next run.
                StreamWriter wt = new StreamWriter(SDKSetting.FilePath, false, System.Text.Encoding.UTF8);
                if (wt != null)
                {
                    sz.Serialize(wt, mSDKSetting);

                    wt.Close();
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// ファームウェア用シャットダウン要求を送信します。
        /// </summary>
        /// <param name="inCamera">カメラ</param>
        private void requestShutDown(IntPtr inCamera)
        {
            // The connected camera is disconnected only when its native reference equals the one
            // given; any other reference does nothing.
            if (mConnectedCamera != null && mConnectedCamera.getCameraRef() == inCamera)
            {
                mConnectedCamera.disconnect();
            }
        }

        //-------------------------------------------------------------------

        /// <summary>
        /// ファームウェア用取得イベント要求を送信します。
        /// </summary>
        /// <param name="inCamera">カメラ</param>
        private void requestEvent(IntPtr inCamera)
        {
            bool eventRes = false;
            if (mConnectedCamera != null && mConnectedCamera.getCameraRef() == inCamera)
            {
                eventRes = (EDSDK.EdsGetPtpCameraEvent(inCamera, 0) == 0xFFFFFFFF);
            }
        }

        //-------------------------------------------------------------------

        /// <summary>
        ///  この機能は、カメラIDが有効であるかどうかをチェックします。
        /// </summary>
        /// <param name="inUsbID">カメラをを識別するUSB固有のID</param>
        /// <returns>カメラがサポート対象であれば1。カメラがサポート対象でなければEOSCore.EOS_MODELID_FUTURE_CAMERA。</returns>
        public static uint IsSupportCamera(int inUsbID)
        {
            uint iCameraId;
            int iCamID;

            // The result is 1 only if the SDK returns 0 and echoes back the same ID; for example,
            // passing 0x1234 and getting 0x1234 gives 1. Any other pair gives
            // EOS_MODELID_FUTURE_CAMERA.
            iCameraId = (uint)EDSDK.EdsIsSupportCamera(inUsbID, out iCamID);

            if (iCameraId == 0 && iCamID == inUsbID)
            {
                return 1;
            }
            return EOS_MODELID_FUTURE_CAMERA;
        }


        /// <summary>
        ///  この機能は、アプリケーションの設定情報をオプションに設定します。
        /// </summary>
        /// <param name="inType">オプション変数</param>
        /// <param name="inValue">設定値</param>
        /// <returns>EOSError結果コードが返されます。</returns>
        public static EOSError setOption(int inType, object inValue)
        {
            // setOption is static and does not check mInitialized, so options can be set before
            // initialize. An unknown inType gives PARAMERROR without throwing, and each case
            // expects inValue to be a specific boxed type, or the cast throws and the result is
            // UNKNOWNERROR.
            EOSError err = EOSError.NOERR;

            try
            {
                switch (inType)
                {
                    case EOSCore.EOS_OPTION_PRIVATE_EVENT:
                        // inValue is not used for this option.
                        EOSCamera.enablePrivateKey();
                        break;
                    case EOSCore.EOS_OPTION_LOG:

                        // inValue must be a Dictionary<string, int>. If LOG_OUTPUT_ON_OFF is
                        // anything other than 1, nothing is sent to the SDK.
                        EOSException.throwIf_(inValue == null, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_LOG_SETTING));
                        //ログ取得ON
                        if (((Dictionary<string, int>)inValue)[EOSCore.LOG_OUTPUT_ON_OFF] == 1)
                        {

                            // Fields whose keys are absent keep the defaults of a new LogOutput.
                            EDSDK.LogOutput logOutput = new EDSDK.LogOutput();

                            //任意の場合
                            if (((Dictionary<string, int>)inValue).ContainsKey(EOSCore.LOG_OUTPUT_FORMAT))
                            {
                                logOutput.mFormat = ((Dictionary<string, int>)inValue)[EOSCore.LOG_OUTPUT_FORMAT];
                            }
                            if (((Dictionary<string, int>)inValue).ContainsKey(EOSCore.LOG_OUTPUT_DIRECTION))
                            {
                                logOutput.mDirection = ((Dictionary<string, int>)inValue)[EOSCore.LOG_OUTPUT_DIRECTION];
                            }
                            if (((Dictionary<string, int>)inValue).ContainsKey(EOSCore.LOG_OUTPUT_INIT))
                            {
                                logOutput.mInit = ((Dictionary<string, int>)inValue)[EOSCore.LOG_OUTPUT_INIT];
                            }
                            if (((Dictionary<string, int>)inValue).ContainsKey(EOSCore.LOG_OUTPUT_LIVE_VIEW))
                            {
                                logOutput.mLiveView = ((Dictionary<string, int>)inValue)[EOSCore.LOG_OUTPUT_LIVE_VIEW];
                            }

                            //ファイル出力がONの場合は、キャッシュファイルのパスを追加
                            if (logOutput.mDirection == 1)
                            {
                                // A direction of 1 means file output, written to aesdklog.txt
                                // under the cache directory; the delete and copy options use the
                                // same path.
                                logOutput.mLogFilePath = EOSCore.getInstance().getCacheDir() + "/aesdklog.txt";
                                // The directory is created only when the log file does not exist
                                // yet.
                                if (!File.Exists(logOutput.mLogFilePath))
                                {
                                    Directory.CreateDirectory(Path.GetDirectoryName(logOutput.mLogFilePath));
                                }
                            }
                            EOSException.throwIfSDKError_(EDSDK.SetLogDestination(logOutput));
                        }
                        break;
                    case EOSCore.EOS_OPTION_DELETE_LOG:
                        string tmpstring = EOSCore.getInstance().getCacheDir() + "/aesdklog.txt";
                        // Deleting a log file that does not exist gives EOS_ERR_FILE_NOT_FOUND
                        // before the SDK is called.
                        EOSException.throwIf_(!File.Exists(tmpstring), new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_FILE_NOT_FOUND));
                        EOSException.throwIfSDKError_(EDSDK.DeleteLogFile(tmpstring));
                        break;
                    case EOSCore.EOS_OPTION_COPY_LOG:
                        // inValue is the destination path as a string; the source is the cache log
                        // file, which must exist.
                        EOSException.throwIf_(inValue == null, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_LOG_SETTING));
                        string tmpcachestring = EOSCore.getInstance().getCacheDir() + "/aesdklog.txt";

                        EOSException.throwIf_(!File.Exists(tmpcachestring), new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_FILE_NOT_FOUND));

                        try
                        {
                            // File.Copy is called without overwrite, so an existing destination
                            // raises an IOException and the result is EOS_ERR_FILE_CREATE_FAILURE.
                            File.Copy(tmpcachestring, (string)inValue);
                        }
                        catch (FileNotFoundException)
                        {

                            // FileNotFoundException derives from IOException, so it has to be
                            // caught first to get its own error code.
                            err = new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_INTERNAL, EOSError.EOS_ERR_FILE_NOT_FOUND);
                        }
                        catch (IOException)
                        {
                            err = new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_INTERNAL, EOSError.EOS_ERR_FILE_CREATE_FAILURE);
                        }
                        break;
                    case EOSCore.EOS_WIRELESS_ADAPTER_CONNECT:
                        if (inValue != null)
                        {
                            // The value is stored only after the SDK accepts it; a null inValue is
                            // ignored and NOERR is returned.
                            EOSException.throwIfSDKError_(EDSDK.EdsWirelessAdapterConnect((int)inValue));
                            sWirelessConnect = (int)inValue;
                        }
                        break;
                    case EOSCore.EOS_OPTION_CONNECT_ALL_CAMERA:
                        //全てのカメラを許可するオプション
                        if (inValue != null)
                        {
                            // The value is handed to the SDK and then stored for connectCamera to
                            // copy into each connect command.
                            EOSException.throwIfSDKError_(EDSDK.EdsSetOption(0, (int)inValue, null));
                            sIgnoreSupportCamera = (int)inValue;
                        }
                        break;
                    case EOSCore.EOS_DIRECT_CONNECT_CAMERA:
                        //Direct接続オプション
                        if (inValue != null)
                        {
                            // Only the flag is stored; no SDK call is made. It turns off history
                            // recording in connectCamera and is required by addCameraList.
                            sIsDirectConnect = (bool)inValue;
                        }
                        break;
                    case EOSCore.EOS_SUPPORT_DC_CAMERA:
                        //サードパーティ社製カメラオプション
                        if (inValue != null)
                        {
                            // The value is passed to the SDK and is not stored.
                            EOSException.throwIfSDKError_(EDSDK.EdsSetOption(1, (int)inValue, null));
                        }
                        break;
                    default:
                        err = EOSError.PARAMERROR;
                        break;
                }

            }
            catch (EOSException ex)
            {
                err = ex.Error;
            }
            catch (Exception)
            {
                err = EOSError.UNKNOWNERROR;
            }
            return err;
        }

        /// <summary>
        /// 既に接続したカメラの履歴です
        /// </summary>
        List<Dictionary<string, string>> mCameraHistoryList = new List<Dictionary<string, string>>();

        /// <summary>
        ///　既に接続したカメラの履歴を返します。
        /// </summary>
        /// <returns>カメラ履歴リスト</returns>
        public List<Dictionary<string, string>> getConnectedCameraHistory() {
		// Returns the live history list, newest first, with at most 20 entries.
		return          mCameraHistoryList;
	    }

        /// <summary>
        /// この機能は、ログファイルにメッセージを直接出力します。
        /// </summary>
        /// <param name="inString">ログファイルに記載される文字列</param>
        /// <returns>EOSError結果コードが返されます。</returns>
        public static EOSError outputLog(String inString)
        {
            EOSError err = EOSError.NOERR;

            try
            {
                // A null message gives EOS_ERR_LOG_SETTING; initialize is not required first.
                EOSException.throwIf_(inString == null, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_LOG_SETTING));

                EDSDK.OutputUserLog(inString);

            }
            catch (EOSException e)
            {
                err = e.Error;
            }
            catch (Exception)
            {
                err = EOSError.UNKNOWNERROR;
            }

            return err;
        }
        /// <summary>
        /// この機能は、出力可能なログに詳細な情報を出力します
        /// </summary>
        /// <param name="inPriority">優先順位情報</param>
        /// <param name="inTAG">特別なタグ情報</param>
        /// <param name="inString">ログファイルに記載される文字列</param>
        /// <returns>EOSError結果コードが返されます。</returns>
        public static EOSError outputLog(EOSLogPriority inPriority, String inTAG, String inString)
        {
            EOSError err = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(inTAG == null, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_LOG_SETTING));
                EOSException.throwIf_(inString == null, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_LOG_SETTING));
                // Tag and message must both be non-null; the priority is sent as its enum integer.
                EDSDK.OutputUserLogEx((int)inPriority, inTAG, inString);

            }
            catch (EOSException e)
            {
                err = e.Error;
            }
            catch (Exception)
            {
                err = EOSError.UNKNOWNERROR;
            }

            return err;
        }

        /// <summary>
        /// ワイヤレス接続内容を取得します
        /// <para>
        /// ブルートゥースの場合 : 2
        /// </para>
        /// <para>
        /// ワイヤレスアダプタ接続の場合 : 1
        /// </para>
        /// <para>
        /// 他 : 0
        /// </para>
        /// </summary>
        /// <returns>ワイヤレス方式</returns>
        private static int getWirelessConnect()
        {
            // Returns the last value accepted for EOS_WIRELESS_ADAPTER_CONNECT, which is 0 until
            // then.
            return sWirelessConnect;
        }

        /// <summary>
        /// カメラ判定オプション状況を取得します。
        /// <para>
        /// 判定有り : 0
        /// </para>
        /// <para>
        /// 判定無し : -1
        /// </para>
        /// </summary>
        /// <returns>カメラ判定オプション</returns>
        private static int getIgnoreSupportCamera()
        {
            // Returns the last value accepted for EOS_OPTION_CONNECT_ALL_CAMERA, which is 0 until
            // then.
            return sIgnoreSupportCamera;
		}

        /// <summary>
        /// 本機能は、Direct接続オプションが有効に設定されているかを取得します。
        /// </summary>
        /// <returns>Direct接続オプションの状況</returns>
        public static bool getDirectConnect()
        {
            // Returns the flag set by EOS_DIRECT_CONNECT_CAMERA or by openUsbDevice.
            return sIsDirectConnect;
        }

        /// <summary>
        /// 既に接続したカメラの履歴を読み込みます。
        /// </summary>
        /// <returns>カメラ履歴リスト</returns>
        private List<Dictionary<string, string>> loadCameraHistoryList()
        {
            return new List<Dictionary<string, string>>();
        }
        /// <summary>
        /// カメラの履歴をSDKが保持するプリファレンス設定に書き込みます。
        /// </summary>
        /// <param name="inHistoryList">カメラ履歴情報リスト</param>
        private void saveCameraHistoryList(List<Dictionary<string, string>> inHistoryList)
        {
        }

        //-------------------------------------------------------------------

        /// <summary>
        /// この機能は、UPnP機能を使用して、カメラを検索します。
        /// </summary>
        public void discoverCamera()
        {
            // Passes the initiator GUID string to UPnP discovery, so it relies on initialize
            // having set it.
            EDSDK.EdsDiscoverUPnPCamera(mInitiatorGUID);
        }

        /// <summary>
        /// WiFiステータスが変更した場合に呼ばれます。
        /// </summary>
        public void wifiStatusChnaged() {
	    }

        /// <summary>
        /// この機能は、USBデバイスリストを更新し、検出します。
        /// </summary>
        /// <returns>USBカメラが検出された場合true。それ以外の場合はfalse。</returns>
        public bool detectUSBCamera()
        {
            bool result = false;

            if (mUsbAdapter != null)
            {
                // Without an adapter the result stays false.
                result = mUsbAdapter.detectUSBCamera();
            }

            return result;
        }

        /// <summary>
        /// この機能は、直接USBデバイスをオープンします。
        /// </summary>
        /// <param name="inProductId">オープンするデバイスのプロダクト固有のID</param>
        /// <returns>デバイスを開いた場合0</returns>
        /// <seealso cref="com.selnevel.eos.EOSCore#detectUSBCamera()"/>
        public int openUsbDevice(string inProductId)
        {
            int result = 128;

            if (mUsbAdapter != null)
            {
                result = mUsbAdapter.openUsbDevice(inProductId);
            }
            else
            {
                // Without an adapter, opening a device just switches on the static direct connect
                // option and reports OK. That flag stays on, which turns off history in later
                // connects and allows addCameraList.
                setOption(EOSCore.EOS_DIRECT_CONNECT_CAMERA, true);
                result = EOSError.EOS_ERR_OK;
            }

            return result;
        }

        public EDSDKLib.EDSDK.USBDeviceInfo getUSBDeviceInfo(string inProductId)
        {
            EDSDKLib.EDSDK.USBDeviceInfo result = null;

            if (mUsbAdapter == null)
            {
                // Without an adapter, looks for the detected entry whose port name equals
                // inProductId, which may be the hexadecimal pointer text set in
                // getDetectCameraList. Returns null when there is no match or when an adapter is
                // present.
                foreach (Dictionary<string, object> dic in mDetectCameraList)
                {
                    if ((string)dic[EOS_DETECT_CAMERA_PORT_NAME] == inProductId)
                    {
                        result = new EDSDKLib.EDSDK.USBDeviceInfo();
                        if (dic.ContainsKey(EOS_DETECT_CAMERA_USB_ID))
                        {
                            uint productId = (uint)dic[EOS_DETECT_CAMERA_USB_ID];
                            // The stored uint is converted with Convert.ToInt32, which accepts
                            // values up to int.MaxValue; for example, 0xFFFE becomes 65534.
                            result.mProductId = Convert.ToInt32(productId);
                        }
                        result.mDeviceName = (string)dic[EOS_DETECT_CAMERA_NAME];
                        break;
                    }

                }
            }

            return result;
        }


        /// <summary>
        /// デバイス名（ニックネーム）を返します
        /// </summary>
        /// <returns>デバイス名</returns>
        public string getMobileDevName()
        {
            return mMobileDevName;
        }

        /// <summary>
        /// デバイス名（ニックネーム）を保持する
        /// </summary>
        /// <param name="inMobileDevName"></param>
        public void setMobileDevName(string inMobileDevName)
        {
            // The new name is used by connect commands created after this call.
            mMobileDevName = inMobileDevName;
        }

        /// <summary>
        ///  検出用リストにカメラを登録します。
        /// </summary>
        /// <param name="inNickName">ニックネーム</param>
        /// <param name="inIPAddress">IPアドレス</param>
        /// <param name="inMacAddress">MACアドレス</param>
        /// <param name="inCameraName">カメラの識別名</param>
        /// <returns>EOSError結果コードが返されます。</returns>
        public EOSError addCameraList(string inNickName, string inIPAddress, string inMacAddress, string inCameraName)
        {
            // Checks that direct connect is on and the inputs are present, then posts a command
            // whose completion rewrites matching UPnP entries. The return value reflects only
            // those checks, not the later update.
            EOSError err = EOSError.NOERR;

            try
            {
                // Direct接続オプションが無効の場合
                EOSException.throwIf_(!sIsDirectConnect, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, 7));
                EOSException.throwIf_(inIPAddress == null, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_LOG_SETTING));
                EOSException.throwIf_(inMacAddress == null, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_LOG_SETTING));
                EOSException.throwIf_(inCameraName == null, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_LOG_SETTING));

                // The work runs in the completion callback of a plain EOSCommand, after the
                // command processor handles it.
                EOSCommand sCommand = new EOSCommand(EOSCommand.EOS_CommandID.Command);
                sCommand.setCompletion(new Action<EOSCommand>((inCommand) =>
                {
                    IntPtr fav_list = EDSDK.OBJ_NULL;
                    IntPtr fav_ref = EDSDK.OBJ_NULL;
                    if (EDSDK.EdsGetUPnPCameraList(out fav_list) == EDSDK.EDS_ERR_OK)
                    {
                        int count;
                        if (EDSDK.EdsGetChildCount(fav_list, out count) == EDSDK.EDS_ERR_OK) {
                            for (int i = 0; i < count; i++) {
                                if (EDSDK.EdsGetChildAtIndex(fav_list, i, out fav_ref) == EDSDK.EDS_ERR_OK) {
                                    //カメラリストから取得したカメラ情報の
                                    //IPアドレスが一致する場合はカメラ情報を更新
                                    EDSDK.UPnPDeviceInfo upnpInfo = null;
                                    if (EDSDK.EdsGetUPnPDeviceInfo(fav_ref, out upnpInfo) == EDSDK.EDS_ERR_OK
                                            && upnpInfo.mIPAddress != null
                                            && upnpInfo.mIPAddress.Equals(inIPAddress)) {
                                        upnpInfo.mIPAddress = inIPAddress;
                                        upnpInfo.mMacAddress = inMacAddress;
                                        upnpInfo.mFriendlyName = inCameraName;

                                        EDSDK.EdsSetUPnPDeviceInfo(fav_ref, upnpInfo);
                                    }
                                    // Every child reference that was obtained is released, whether
                                    // or not it matched.
                                    EDSDK.EdsRelease(fav_ref);
                                }
                            }
                        }
                        // The detected event and the release of the list happen only when the UPnP
                        // camera list was obtained; the event carries the rebuilt detected list.
                        EOSEvent myEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_CAMERA_DETECTED, getDetectCameraList());
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CORE_EVENT, this, myEvent);
                        EDSDK.EdsRelease(fav_list);
                    }
                }));
                if (sCommand != null)
                {
                    EOSCommandProcessor.getInstance().postCommand(sCommand);
                }
            }
            catch (EOSException e)
            {
                err = e.Error;
            }
            catch (Exception)
            {
                err = EOSError.UNKNOWNERROR;
            }
            return err;
        }

        /// <summary>
        /// 接続カメラが過去のGUIDと一致しているかを判定します。
        /// </summary>
        /// <param name="inUPnPInitiatorUUID">カメラGUID値</param>
        /// <param name="initiatorGUID">接続時に使用するカメラのユニークID</param>
        /// <returns>カメラ側に登録されているGUIDが一致した場合は true</returns>
        public static bool isSupportOldInitiatorGUID(byte[] inUPnPInitiatorUUID, string initiatorGUID)
        {
            bool isSupportOldInitiatorGUID = false;
            if (Convert.ToString(inUPnPInitiatorUUID).IndexOf("-") == 8)
            {
                bool paring = true;

                // The stored GUID's bytes are compared with the camera's bytes for the first
                // EDSDK.GUID_16 positions, stopping at the first difference.
                byte[] guid = getGUIDStringToByteArray(initiatorGUID);

                for (int i = 0; paring && i < EDSDK.GUID_16; i++)
                {
                    paring = (guid[i] == inUPnPInitiatorUUID[i]);
                }
                isSupportOldInitiatorGUID = paring;
            }

            return isSupportOldInitiatorGUID;
        }

        /// <summary>
        /// GUID形式文字列をバイト配列に変換します。
        /// </summary>
        /// <param name="initiatorGUID">文字列書式のGUID値</param>
        /// <returns>バイト配列にしたGUID値</returns>
        public static byte[] getGUIDStringToByteArray(string initiatorGUID)
        {
            // Guid.ToByteArray replaces the preallocated array with its own 16 bytes, in which the
            // first three groups are little-endian. For example,
            // "00112233-4455-6677-8899-aabbccddeeff" gives 33 22 11 00 55 44 77 66 88 99 aa bb cc
            // dd ee ff.
            byte[] initiatorUUID = new byte[EDSDK.GUID_16];
            Guid guid = new Guid(initiatorGUID);
            initiatorUUID = guid.ToByteArray();

            return initiatorUUID;
        }
        #endregion
    }
}
