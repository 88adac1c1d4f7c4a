/*
 * Represents one camera reached through EDSDK. It finds and opens the device, caches the camera's
 * properties in EOSProperty objects, answers model-dependent capability questions from mModelID,
 * and turns each public request into a command object that is either sent synchronously or posted
 * to the EOSCommandProcessor singleton. Completion lambdas update cached state such as EOSItem
 * download states, lock counters and the item database, then call the caller's callback and
 * broadcast EOSEvents through EOSEventBroadcaster. SDK callbacks for property, object and state
 * changes mostly queue follow-up commands that refresh that cache. connect must succeed first:
 * nearly every request checks mIsConnected and returns NOTCONNECTEDERROR otherwise.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Runtime;

using System.IO;

namespace com.selnevel.eos
{
    /// <summary>
    /// Shared state is touched from caller threads, SDK callbacks and command completions.
    /// lock(this) guards the item database accessors, the database swap and the all-category cancel
    /// counters. The int getters lock the EOSProperty they read. Other fields are read and written
    /// without a lock.
    /// </summary>
    public class EOSCamera
    {
        /// <summary>
        /// Flips a static flag shared by every EOSCamera in the process. Once it is set,
        /// getProperty also resolves the extended property IDs, such as UTC time, time zone,
        /// aspect, movie, wireless and log gamma. Display-info events then also report display
        /// state changes. Nothing shown clears the flag again.
        /// </summary>
        static public void enablePrivateKey()
        {
            // Takes effect for later lookups only. Values that setProperty received for the
            // extended IDs before this call were dropped, because getProperty returned null for
            // them then.
            sOpenPrivateKey = true;
        }

        /// <summary>
        /// Private command that passes a save-destination value to EDSDK.SaveTo. executeCommand
        /// does not let exceptions escape. SDK failures become the matching EOSError, and any other
        /// exception becomes UNKNOWNERROR. Both are stored in the inherited mError field.
        /// </summary>
        private class EOSSaveSettingCommand : EOSCameraCommand
        {
            /// <summary>
            /// Passed unchanged to EDSDK.SaveTo; this class gives the value no meaning of its own.
            /// </summary>
            private int mSaveTo;

            /// <summary>
            /// Keeps the camera object, not its handle, so the handle is read only when the command
            /// executes.
            /// </summary>
            public EOSSaveSettingCommand(EOSCamera inCamera, int inSaveTo) : base(inCamera)
            {
                mSaveTo = inSaveTo;
            }

            /// <summary>
            /// Reads the handle through getCameraRef at execution time, so a command that runs
            /// after disconnect passes OBJ_NULL to the SDK.
            /// </summary>
            public override void executeCommand()
            {
                try
                {
                    // throwIfSDKError_ turns a non-OK SDK return code into an EOSException
                    // carrying that code, which the first catch below receives.
                    EOSException.throwIfSDKError_(EDSDK.SaveTo(mCamera.getCameraRef(), mSaveTo));
                }
                catch (EOSException ex)
                {
                    // Keeps the SDK error instead of rethrowing; the command's outcome is read
                    // later through its error accessor.
                    mError = ex.Error;
                }
                catch (Exception)
                {
                    // Any exception other than EOSException is flattened to UNKNOWNERROR, losing
                    // its details.
                    mError = EOSError.UNKNOWNERROR;
                }
            }
        }

        /// <summary>
        /// SDK handle of the opened camera. connect stores it once a device matches and clears it
        /// again if connect ends without the connected flag set. disconnect releases it and resets
        /// it to OBJ_NULL.
        /// </summary>
        private IntPtr mCameraRef = EDSDK.OBJ_NULL;
        /// <summary>
        /// Catalog handle handed in by setCatalogRef, which retains it. disconnect releases it once
        /// and resets the field to OBJ_NULL.
        /// </summary>
        private IntPtr mCtgRef = EDSDK.OBJ_NULL;
        /// <summary>
        /// Starts as the detected name from the constructor dictionary. connect replaces it with
        /// the product name read from the camera when that read succeeds.
        /// </summary>
        private string mCameraName = null;
        /// <summary>
        /// Colon-separated MAC text. Before connect it comes from detection, and connect compares
        /// it with each camera's UPnP device info to pick the device. A successful connect then
        /// rewrites it from the camera's own MAC property.
        /// </summary>
        private string mMacAddress = null;
        /// <summary>
        /// Raw MAC bytes. The constructor creates an empty holder, connect copies the camera's
        /// bytes into it, and setMacAddressData replaces it with a new object.
        /// </summary>
        private EOSData.EOSMacAddressData mMacAddressData = null;
        /// <summary>
        /// Detected nick name from the constructor dictionary; no shown code changes it afterwards.
        /// </summary>
        private string mCameraNickName = null;
        /// <summary>
        /// USB product ID as text. A non-empty value makes isUsbConnected true and makes connect
        /// open the USB device first. connect also parses it with Int32.Parse to match a USB camera
        /// by product ID.
        /// </summary>
        private string mProductId = null;
        /// <summary>
        /// Used only in direct-connect mode, where connect compares it with the uppercase hex text
        /// of each camera handle.
        /// </summary>
        private string mPortName = null;
        private string mSerialNaumber = null;
        /// <summary>
        /// Volatile because SDK callbacks and command completions read it on other threads. It
        /// becomes true only after the session is open and the storage info has been read.
        /// disconnect clears it, including from a finally block.
        /// </summary>
        private volatile bool mIsConnected = false;
        /// <summary>
        /// The item database. Its accessors take lock(this). The public getter hides it until
        /// getIsInitialized is true, while object events may create and fill it earlier through the
        /// private accessors.
        /// </summary>
        private EOSItemDatabase mCameraItemDatabase = null;
        /// <summary>
        /// Storage volumes read by updateStorageInfo during connect and matched by volume handle.
        /// It is null before connect and after disconnect; handleCtgInfoCheckCompleted treats null
        /// as "retry later".
        /// </summary>
        private List<EOSStorageInfo> mStorageInfoList = null;
        /// <summary>
        /// Last match found by getCurrentStorageInfo. It is kept when a later lookup finds no
        /// matching volume label, so it can describe an earlier storage.
        /// </summary>
        private EOSStorageInfo mCurrentStorageInfo = null;
        /// <summary>
        /// Custom function values keyed by their Id. setProperty fills it with Dictionary.Add for
        /// the CFn property; the constructor creates it empty.
        /// </summary>
        private Dictionary<int, EOSData.EOSCustomFunction> mCustomFunction = null;
        /// <summary>
        /// Nesting depth of UILock. Only the first lock goes to the camera. Only the unlock taken
        /// at depth 1, or an ALL_CLEAR unlock, sends the unlock to the camera.
        /// </summary>
        private int mLockCount = 0;
        /// <summary>
        /// Last display state reported by a display-info event. -1 means none yet, and a -1
        /// reported by the command is ignored rather than stored.
        /// </summary>
        private int mDispInfoState = -1;
        /// <summary>
        /// Model ID read during connect, -1 until then. -1 equals none of the MODELID constants, so
        /// before connect every capability query returns its default branch.
        /// </summary>
        private int mModelID = -1;
        /// <summary>
        /// Set by the autofocus completion after a successful request. autofocus refuses a non-zero
        /// request while this is ON.
        /// </summary>
        private int mAfRequestState = EOS_AFREQUEST_STATE_OFF;
        /// <summary>
        /// Count of image-category cancels in flight. While it is above 0, downloadImage,
        /// downloadPreview, downloadResizeImage and downloadPartialMovie refuse new requests with
        /// COMMAND_CANCELED.
        /// </summary>
        private int mRszComdLockCount = 0;
        /// <summary>
        /// Count of thumbnail cancels in flight; downloadThumbnail refuses new requests while it is
        /// above 0.
        /// </summary>
        private int mThmComdLockCount = 0;
        /// <summary>
        /// Count of MPF cancels in flight; downloadMPF refuses new requests while it is above 0.
        /// </summary>
        private int mMpfComdLockCount = 0;
        //Property
        private EOSProperty mAEMode = null;
        /// <summary>
        /// Each EOSProperty caches one camera property. The constructor creates all of them with
        /// their property ID and data type, and getProperty maps an ID back to the instance.
        /// setProperty writes Data. The getters return the live object, so callers see later
        /// updates without asking again.
        /// </summary>
        private EOSProperty mAEModeMovie = null;
        private EOSProperty mCurrentStorage = null;
        private EOSProperty mDriveMode = null;
        private EOSProperty mMeteringMode = null;
        private EOSProperty mAFMode = null;
        private EOSProperty mAv = null;
        private EOSProperty mTv = null;
        private EOSProperty mISO = null;
        private EOSProperty mImageQuality = null;
        private EOSProperty mWB = null;
        private EOSProperty mExpComp = null;
        private EOSProperty mRecord = null;
        private EOSProperty mEvfMode = null;
        private EOSProperty mEvfAfMode = null;
        private EOSProperty mAvailableShots = null;
        private EOSProperty mBatteryLevel = null;
        private EOSProperty mLiveViewState = null;
        private EOSProperty mUtcDate = null;
        private EOSProperty mSummerTime = null;
        private EOSProperty mTimeZone = null;
        private EOSProperty mAspect = null;
        private EOSProperty mShowImageConfig = null;
        private EOSProperty mCFn = null;
        private EOSProperty mTempStatus = null;
        private EOSProperty mCreativeFilter = null;
        private EOSProperty mLensStatus = null;
        private EOSProperty mMovieSetting = null;
        private EOSProperty mContinuousAf = null;
        private EOSProperty mMovieServoAf = null;
        private EOSProperty mNfc = null;
        private EOSProperty mMirrorUp = null;
        private EOSProperty mFixedMovie = null;
        private EOSProperty mPushMode = null;
        private EOSProperty mPowerZoomSpeed = null;
        private EOSProperty mAvailableImageSize = null;
        /// <summary>
        /// Power zoom state taken from a camera state event. setProperty also resets it to 0 when
        /// the lens status becomes 0.
        /// </summary>
        private int mPowerZoomStatus = 0;

        /// <summary>
        /// Display-info values created lazily by setDispInfo on the first matching event and then
        /// updated in place, so an object already handed out keeps showing later values. Each
        /// getter returns null until its first event.
        /// </summary>
        private EOSDispInfo mAvDisp = null;
        private EOSDispInfo mTvDisp = null;
        private EOSDispInfo mISODisp = null;
        private EOSDispInfo mMesComp = null;
        private EOSDispInfo mCountDown = null;
        /// <summary>
        /// Import request data built from the import object event; each later event replaces it.
        /// </summary>
        private EOSData.EOSImportData mImportData = null;
        /// <summary>
        /// Set to true by the touch state event; only setTouchTranceState can clear it.
        /// </summary>
        private bool mTouchTranceState = false;
        /// <summary>
        /// Created with a raw property ID; getProperty returns it for that number only while the
        /// private key is enabled.
        /// </summary>
        private EOSProperty mSelnevelLogGamma = null;
        /// <summary>
        /// Wireless settings properties with unknown data type. Like the log gamma property, they
        /// resolve through getProperty only with the private key.
        /// </summary>
        private EOSProperty mWftNetworkSetInfo = null;
        private EOSProperty mWftNetInfo = null;
        private EOSProperty mWftActInfo = null;
        //private param
        private bool mIsDCIMLCamera = false;

        //DCIML property
        private EOSProperty mDCZoom = null;
        /// <summary>
        /// These properties use raw IDs that getProperty maps in its base switch, so, unlike the
        /// private-key set, they resolve on every camera.
        /// </summary>
        private EOSProperty mDCStrobe = null;
        private EOSProperty mDCConnectTrigger = null;
        private EOSProperty mDCChangeCameraMode = null;

        //event handlers
        private EDSDK.EdsPropertyEventHandler propertyEventHandler;
        /// <summary>
        /// The three delegates are kept in fields because native code holds them after connect
        /// registers them. A delegate referenced only by a local could be collected by the garbage
        /// collector while the SDK may still call it.
        /// </summary>
        private EDSDK.EdsObjectEventHandler objectEventHandler;
        private EDSDK.EdsStateEventHandler stateEventHandler;

        //System static private key
        private static bool sOpenPrivateKey = false;
        //cache dir
        internal static readonly string[] sCacheDir = { "EOSThunbImage", "EOSImage", "EOSMpfImage" };


        /// <summary>
        /// Values to compare with getRecord.
        /// </summary>
        public const int EOS_RECORD_TYPE_OFF = 0;
        public const int EOS_RECORD_TYPE_RECORDING = 4;
        /// <summary>
        /// getShowLimitedMode returns the first element of the show-image configuration array. Any
        /// value other than ALL makes initCameraItemDatabase require a storage catalog.
        /// </summary>
        public const int EOS_SHOW_LIMITED_MODE_ALL = 0;
        public const int EOS_SHOW_LIMITED_MODE_DAY = 1;
        public const int EOS_SHOW_LIMITED_MODE_RATING = 2;
        public const int EOS_SHOW_LIMITED_MODE_NUMBER = 3;

        /// <summary>
        /// getShowLimitedState returns NORMAL unconditionally; ERROR is never produced in this
        /// class.
        /// </summary>
        public const int EOS_SHOW_LIMITED_STATE_NORMAL = 0;
        public const int EOS_SHOW_LIMITED_STATE_ERROR = 1;

        /// <summary>
        /// typeOfExpCompCfn returns these values as plain ints: 1 for one listed model, 0 for every
        /// other.
        /// </summary>
        public const int EOS_EXP_COMP_2_SETTING = 0;
        public const int EOS_EXP_COMP_3_SETTING = 1;

        /// <summary>
        /// Values to compare with getTempStatus, which gives 0 when the property is unread.
        /// </summary>
        public const int EOS_TEMPSTATUS_NORMAL = 0;
        public const int EOS_TEMPSTATUS_WARNING = 1;
        public const int EOS_TEMPSTATUS_DISABLE_LV = 3;
        public const int EOS_TEMPSTATUS_STILL_WARNING = 5;

        /// <summary>
        /// The two states kept in mAfRequestState by the autofocus completion.
        /// </summary>
        public const int EOS_AFREQUEST_STATE_OFF = 0;
        public const int EOS_AFREQUEST_STATE_ON = 1;

        /// <summary>
        /// Request codes for requestBLE, which passes its argument through without checking it
        /// against these.
        /// </summary>
        public const int EOS_REQUEST_BLE_AVAILABLE = 1;
        public const int EOS_REQUEST_BLE_PAIRING = 2;

        /// <summary>
        /// The three results of getCtgFileState.
        /// </summary>
        public const int EOS_CtgFileState_UnInitDataBase = 0;
        public const int EOS_CtgFileState_Building = 1;
        public const int EOS_CtgFileState_Complete = 2;

        /// <summary>
        /// Values to compare with getLensStatus. setProperty treats a lens status of 0 as the point
        /// to reset the power zoom state.
        /// </summary>
        public const int EOS_LENS_STATUS_NONE = 0;
        public const int EOS_LENS_STATUS_EXIST = 1;

        /// <summary>
        /// Results of getTypeOfUserHadlingLvOnOff.
        /// </summary>
        public const int USER_HANDLING_LV_ONOFF_UNABLE = 0;
        public const int USER_HANDLING_LV_ONOFF_ENABLE = 1;

        /// <summary>
        /// Results of getTypeOfButterySegment.
        /// </summary>
        public const int EOS_BUTTERY_SEGMENT_3SEG = 0;
        public const int EOS_BUTTERY_SEGMENT_4SEG = 1;

        /// <summary>
        /// Mirror lockup setting values as plain ints. This class caches the mirror-up property but
        /// does not interpret its value.
        /// </summary>
        public const int EOS_MIRROR_LOCKUP_DISABLE = 0;
        public const int EOS_MIRROR_LOCKUP_ENABLE = 1;
        public const int EOS_MIRROR_LOCKUP_SET_DOWN = 2;
        public const int EOS_MIRROR_LOCKUP_ENABLE_1_8S = 3;
        public const int EOS_MIRROR_LOCKUP_ENABLE_1_4S = 4;
        public const int EOS_MIRROR_LOCKUP_ENABLE_1_2S = 5;
        public const int EOS_MIRROR_LOCKUP_ENABLE_1S = 6;
        public const int EOS_MIRROR_LOCKUP_ENABLE_2S = 7;


        /// <summary>
        /// Model identifiers compared with mModelID by the capability methods. A model missing from
        /// a method's switch, and any camera before connect, gets that method's default.
        /// </summary>
        public const int MODELID_K169 = 80000169;
        public const int MODELID_K190 = 80000190;
        public const int MODELID_K215 = 80000215;
        public const int MODELID_K176 = 80000176;
        public const int MODELID_K254 = 80000254;
        public const int MODELID_K261 = 80000261;
        public const int MODELID_K218 = 80000218;
        public const int MODELID_K252 = 80000252;
        public const int MODELID_K292 = 80000292;
        public const int MODELID_K281 = 80000281;
        public const int MODELID_K250 = 80000250;
        public const int MODELID_K270 = 80000270;
        public const int MODELID_K287 = 80000287;
        public const int MODELID_K286 = 80000286;
        public const int MODELID_K288 = 80000288;
        public const int MODELID_K329 = 80000329;
        public const int MODELID_K269 = 80000269;
        public const int MODELID_K285 = 80000285;
        public const int MODELID_K301 = 80000301;
        public const int MODELID_K331 = 80000331;
        public const int MODELID_K324 = 80000324;
        public const int MODELID_K325 = 80000325;
        public const int MODELID_K384 = 80000384;
        public const int MODELID_K302 = 80000302;
        public const int MODELID_K346 = 80000346;
        public const int MODELID_K326 = 80000326;
        public const int MODELID_K355 = 80000355;
        public const int MODELID_K289 = 80000289;
        public const int MODELID_K347 = 80000347;
        public const int MODELID_EC374 = 3740000;
        public const int MODELID_K393 = 80000393;
        public const int MODELID_EC384 = 3840000;
        public const int MODELID_K328 = 80000328;
        public const int MODELID_K350 = 80000350;
        public const int MODELID_K349 = 80000349;
        public const int MODELID_K404 = 80000404;
        public const int MODELID_EC397 = 3970000;
        public const int MODELID_EC401 = 4010000;
        public const int MODELID_EC402 = 4020000;
        public const int MODELID_EC405 = 4050000;
        public const int MODELID_EC406 = 4060000;
        public const int MODELID_EC399 = 3990000;
        public const int MODELID_EC403 = 4030000;
        public const int MODELID_EC394 = 3940000;
        public const int MODELID_EC410 = 4100000;
        public const int MODELID_EC407 = 4070000;


        public const int MODELID_K495 = 80000495;
        public const int MODELID_K496 = 80000496;

        /// <summary>
        /// Builds a disconnected camera from a detection dictionary. With a non-null dictionary,
        /// the name, MAC and nick name keys are read with the indexer, so a missing key throws
        /// KeyNotFoundException. The USB ID and port name keys are optional. A null dictionary
        /// leaves all five fields null. Every EOSProperty is created here, so property getters
        /// never return null; their Data stays null until the camera reports values.
        /// </summary>
        public EOSCamera(Dictionary<string, object> inCameraInfo)
        {
            if (inCameraInfo != null)
            {
                mCameraName = (string)inCameraInfo["EOS_DETECT_CAMERA_NAME"];
            }
            if (inCameraInfo != null)
            {
                mMacAddress = (string)inCameraInfo["EOS_DETECT_CAMERA_MAC_ADDRESS"];
            }
            if (inCameraInfo != null)
            {
                mCameraNickName = (string)inCameraInfo["EOS_DETECT_CAMERA_NICK_NAME"];
            }
            if (inCameraInfo != null)
            {
                // Optional key. Without it the product ID is null, so isUsbConnected reports false
                // and connect does not open a USB device.
                if (inCameraInfo.ContainsKey("EOS_DETECT_CAMERA_USB_ID"))
                {
                    mProductId = (string)inCameraInfo["EOS_DETECT_CAMERA_USB_ID"];
                }
                else
                {
                    mProductId = null;
                }
            }
            if (inCameraInfo != null)
            {
                // Optional key; only the direct-connect branch of connect reads the port name.
                if (inCameraInfo.ContainsKey("EOS_DETECT_CAMERA_PORT_NAME"))
                {
                    mPortName = (string)inCameraInfo["EOS_DETECT_CAMERA_PORT_NAME"];
                }
                else
                {
                    mPortName = null;
                }
            }
            // These reset fields to the same defaults as their initializers. A fresh instance
            // starts disconnected, unlocked, with no storage list and with model ID -1.
            mSerialNaumber = null;
            mIsConnected = false;
            mStorageInfoList = null;
            mCurrentStorageInfo = null;
            // Created eagerly so getCustomFunction never returns null and setProperty can add to
            // it at once.
            mCustomFunction = new Dictionary<int, EOSData.EOSCustomFunction>();
            mLockCount = 0;
            mDispInfoState = -1;
            mModelID = -1;
            mAfRequestState = EOS_AFREQUEST_STATE_OFF;
            mPowerZoomStatus = 0;
            mAEMode = new EOSProperty(EOSProperty.EOS_PropID_AEMode, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mAEModeMovie = new EOSProperty(EOSProperty.EOS_PropID_AEModeMovie, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mDriveMode = new EOSProperty(EOSProperty.EOS_PropID_DriveMode, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mMeteringMode = new EOSProperty(EOSProperty.EOS_PropID_MeteringMode, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mAFMode = new EOSProperty(EOSProperty.EOS_PropID_AFMode, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mAv = new EOSProperty(EOSProperty.EOS_PropID_Av, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mTv = new EOSProperty(EOSProperty.EOS_PropID_Tv, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mISO = new EOSProperty(EOSProperty.EOS_PropID_ISOSpeed, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mImageQuality = new EOSProperty(EOSProperty.EOS_PropID_ImageQuality, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mWB = new EOSProperty(EOSProperty.EOS_PropID_WhiteBalance, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mExpComp = new EOSProperty(EOSProperty.EOS_PropID_ExposureCompensation, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mAvailableShots = new EOSProperty(EOSProperty.EOS_PropID_AvailableShots, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mBatteryLevel = new EOSProperty(EOSProperty.EOS_PropID_BatteryLevel, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            // The live-view property has its own data type, and setProperty wraps raw values for
            // this ID in EOSLiveViewState.
            mLiveViewState = new EOSProperty(EOSProperty.EOS_PropID_Evf_OutputDevice, EOSProperty.EOSDataType.EOS_DATA_TYPE_LIVEVIEW_STATE);
            mUtcDate = new EOSProperty(EOSProperty.EOS_PropID_UTCTime, EOSProperty.EOSDataType.EOS_DATA_TYPE_DATE);
            mSummerTime = new EOSProperty(EOSProperty.EOS_PropID_SummerTimeSetting, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mTimeZone = new EOSProperty(EOSProperty.EOS_PropID_TimeZone, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mAspect = new EOSProperty(EOSProperty.EOS_PropID_Aspect, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mRecord = new EOSProperty(EOSProperty.EOS_PropID_Record, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mEvfMode = new EOSProperty(EOSProperty.EOS_PropID_Evf_Mode, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mEvfAfMode = new EOSProperty(EOSProperty.EOS_PropID_Evf_AFMode, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            // ARRAY type. getShowLimitedMode reads Data as int[], and initCameraItemDatabase
            // passes the same array to EOSShowLimitedInfo.
            mShowImageConfig = new EOSProperty(EOSProperty.EOS_PropID_ShowImageConfig, EOSProperty.EOSDataType.EOS_DATA_TYPE_ARRAY);
            mCFn = new EOSProperty(EOSProperty.EOS_PropID_CFn, EOSProperty.EOSDataType.EOS_DATA_TYPE_ARRAY);
            mTempStatus = new EOSProperty(EOSProperty.EOS_PropID_TempStatus, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mCreativeFilter = new EOSProperty(EOSProperty.EOS_PropID_Evf_CFilterKind, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mLensStatus = new EOSProperty(EOSProperty.EOS_PropID_LensStatus, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            // UNKNOWN type. setProperty wraps values for this ID in EOSMovieParam, and
            // setPropertyDesc wraps each allowed value the same way.
            mMovieSetting = new EOSProperty(EOSProperty.EOS_PropID_MovieParam, EOSProperty.EOSDataType.EOS_DATA_TYPE_UNKNOWN);
            mContinuousAf = new EOSProperty(EOSProperty.EOS_PropID_CotinuousAfMode, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mMovieServoAf = new EOSProperty(EOSProperty.EOS_PropID_MovieServoAf, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mNfc = new EOSProperty(EOSProperty.EOS_PropID_NfcAppliInfo, EOSProperty.EOSDataType.EOS_DATA_TYPE_NFC_APPLIINFO);
            mMirrorUp = new EOSProperty(EOSProperty.EOS_PropID_MirrorUpSetting, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mFixedMovie = new EOSProperty(EOSProperty.EOS_PropID_FixedMovie, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mPushMode = new EOSProperty(EOSProperty.EOS_PropID_PushMode, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            // STRING type; getCurrentStorageInfo compares this Data with each storage's volume
            // label.
            mCurrentStorage = new EOSProperty(EOSProperty.EOS_PropID_CurrentStorage, EOSProperty.EOSDataType.EOS_DATA_TYPE_STRING);
            mPowerZoomSpeed = new EOSProperty(EOSProperty.EOS_PropID_PowerZoom_Speed, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mAvailableImageSize = new EOSProperty(EOSProperty.EOS_PropID_AvailableImageSize, EOSProperty.EOSDataType.EOS_DATA_TYPE_ARRAY);

            // Raw ID, matched by the same number in getProperty's private-key switch.
            mSelnevelLogGamma = new EOSProperty(16777241, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mWftNetworkSetInfo = new EOSProperty(EOSProperty.EOS_PropID_Wft_NetworkSetInfo, EOSProperty.EOSDataType.EOS_DATA_TYPE_UNKNOWN);
            mWftNetInfo = new EOSProperty(EOSProperty.EOS_PropID_Wft_NetInfo, EOSProperty.EOSDataType.EOS_DATA_TYPE_UNKNOWN);
            mWftActInfo = new EOSProperty(EOSProperty.EOS_PropID_Wft_ActInfo, EOSProperty.EOSDataType.EOS_DATA_TYPE_UNKNOWN);
            // Empty placeholder so getMacAddressData is non-null before connect fills it.
            mMacAddressData = new EOSData.EOSMacAddressData();
            // Display-info objects start null and are created on the first display event of each
            // kind.
            mAvDisp = null;
            mTvDisp = null;
            mISODisp = null;
            mMesComp = null;
            mCountDown = null;
            mRszComdLockCount = 0;
            mThmComdLockCount = 0;
            mMpfComdLockCount = 0;
            mImportData = null;
            mIsDCIMLCamera = false;
            // Raw IDs, matched by the same numbers in getProperty's base switch.
            mDCZoom = new EOSProperty(16778752, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mDCStrobe = new EOSProperty(16778753, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            mDCConnectTrigger = new EOSProperty(16778755, EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32);
            // Uses a dedicated data type that this class passes through without reading.
            mDCChangeCameraMode = new EOSProperty(16778756, EOSProperty.EOSDataType.EOS_DATA_TYPE_CHANGE_CMAMERA_MODE);


        }

        /// <summary>
        /// OBJ_NULL before connect, after disconnect and after a failed connect.
        /// </summary>
        public IntPtr getCameraRef()
        {
            return mCameraRef;
        }

        /// <summary>
        /// Returns the stored handle without retaining it; the caller must not release it, since
        /// disconnect does.
        /// </summary>
        public IntPtr getCatalogRef()
        {
            return mCtgRef;
        }


        /// <summary>
        /// Retains the handle before storing it, so it stays valid after the caller releases its
        /// own reference. disconnect performs the matching release.
        /// </summary>
        public void setCatalogRef(IntPtr inCtgRef)
        {
            EDSDK.EdsRetain(inCtgRef);
            mCtgRef = inCtgRef;
        }

        public String getCameraName()
        {
            return mCameraName;
        }

        /// <summary>
        /// connect overwrites this with the camera's product name when it can read it.
        /// </summary>
        public void setCameraName(string name) { this.mCameraName = name; }

        public String getSerialNaumber()
        {
            return mSerialNaumber;
        }
        /// <summary>
        /// Before connect this is the detected address; after connect it is the text formatted from
        /// the camera's MAC property.
        /// </summary>
        public String getMacAddress()
        {
            return mMacAddress;
        }

        /// <summary>
        /// Changing this before connect changes which UPnP device connect accepts.
        /// </summary>
        public void setMacAddress(string inMacAddress)
        {
            mMacAddress = inMacAddress;
        }

        /// <summary>
        /// Returns the live holder, which connect updates in place with the camera's bytes.
        /// </summary>
        public EOSData.EOSMacAddressData getMacAddressData()
        {
            return mMacAddressData;
        }

        /// <summary>
        /// Replaces the holder with a new object, so a reference obtained earlier from
        /// getMacAddressData no longer follows later updates.
        /// </summary>
        public void setMacAddressData(byte[] inMacAddress)
        {
            mMacAddressData = new EOSData.EOSMacAddressData(inMacAddress);
        }

        public String getCameraNickName()
        {
            return mCameraNickName;
        }

        /// <summary>
        /// Reads the volatile flag, so the answer can change right after it is returned if another
        /// thread connects or disconnects.
        /// </summary>
        public bool isConnected()
        {
            return mIsConnected;
        }

        /// <summary>
        /// True only for a non-empty product ID: null and "" both give false. The result comes from
        /// detection data and does not depend on whether the camera is connected.
        /// </summary>
        public bool isUsbConnected()
        {
            return (mProductId != null && mProductId != "") ? true : false;
        }

        public EOSProperty getAEMode()
        {
            return mAEMode;
        }
        public EOSProperty getAEModeMovie()
        {
            return mAEModeMovie;
        }
        public EOSProperty getDriveMode()
        {
            return mDriveMode;
        }
        public EOSProperty getMeteringMode()
        {
            return mMeteringMode;
        }
        public EOSProperty getAFMode()
        {
            return mAFMode;
        }
        public EOSProperty getAv()
        {
            return mAv;
        }
        /// <summary>
        /// Null until the first display-info event for the Av value; see setDispInfo.
        /// </summary>
        public EOSDispInfo getAvDisp()
        {
            return mAvDisp;
        }
        public EOSProperty getTv()
        {
            return mTv;
        }
        public EOSDispInfo getTvDisp()
        {
            return mTvDisp;
        }
        public EOSProperty getISO()
        {
            return mISO;
        }
        public EOSDispInfo getISODisp()
        {
            return mISODisp;
        }
        public EOSProperty getExpComp()
        {
            return mExpComp;
        }
        public EOSProperty getImageQuality()
        {
            return mImageQuality;
        }
        public EOSProperty getWB()
        {
            return mWB;
        }
        public EOSProperty getEvfMode()
        {
            return mEvfMode;
        }
        public EOSProperty getEvfAfMode()
        {
            return mEvfAfMode;
        }
        public EOSProperty getPowerZoomSpeed()
        {
            return mPowerZoomSpeed;
        }
        /// <summary>
        /// Last value from the power zoom state event, or 0 before one arrives or after a lens
        /// status of 0.
        /// </summary>
        public int getPowerZoomStatus()
        {
            return mPowerZoomStatus;
        }
        /// <summary>
        /// Private by default. It is called from the camera state handler and from setProperty.
        /// </summary>
        void setPowerZoomStatus(int status)
        {
            mPowerZoomStatus = status;
            return;
        }
        public EOSDispInfo getMesComp()
        {
            return mMesComp;
        }
        public EOSDispInfo getCountDown()
        {
            return mCountDown;
        }

        /// <summary>
        /// Returns the database only when it is initialized. An existing but uninitialized database
        /// is reported as null, the same as none, so callers such as getCtgFileState treat both as
        /// not ready.
        /// </summary>
        public EOSItemDatabase getCameraItemDatabase()
        {
            lock (this)
            {
                // Example: right after an object event creates an empty database, getIsInitialized
                // is false. This getter then returns null, while getCameraItemDatabasePrivate
                // returns the object.
                return (mCameraItemDatabase != null && !mCameraItemDatabase.getIsInitialized()) ? null : mCameraItemDatabase;
            }
        }

        /// <summary>
        /// Returns the database whether or not it is initialized. Object event handlers use it so
        /// items added or removed before initialization are still tracked.
        /// </summary>
        private EOSItemDatabase getCameraItemDatabasePrivate()
        {
            lock (this)
            {
                return mCameraItemDatabase;
            }
        }
        /// <summary>
        /// Only the object-added handler calls this, to install an empty database when none exists.
        /// </summary>
        private void setCameraItemDatabasePrivate(EOSItemDatabase inItemDatabase)
        {
            lock (this)
            {
                mCameraItemDatabase = inItemDatabase;
                return;
            }
        }
        /// <summary>
        /// Returns the live list, not a copy. updateStorageInfo and the storage event handler
        /// change its entries, and disconnect clears it and sets the field to null.
        /// </summary>
        public List<EOSStorageInfo> getStorageInfoList()
        {
            return mStorageInfoList;
        }

        /// <summary>
        /// Locks the cached property so Data is not read while another thread replaces it. Unread
        /// data gives 0. The cast unboxes Data as int.
        /// </summary>
        public int getAvailableShots()
        {
            lock (mAvailableShots)
            {
                if (mAvailableShots.Data != null)
                {
                    return (int)mAvailableShots.Data;
                }
            }
            return 0;
        }

        /// <summary>
        /// Same pattern as getAvailableShots: 0 when the camera has not reported a battery level.
        /// </summary>
        public int getBatteryLevel()
        {
            lock (mBatteryLevel)
            {
                if (mBatteryLevel.Data != null)
                {
                    return (int)mBatteryLevel.Data;
                }
            }
            return 0;
        }

        /// <summary>
        /// Plain read, without the lock that UILock and UIUnlock take around their checks.
        /// </summary>
        public int getLockCount()
        {
            return mLockCount;
        }

        /// <summary>
        /// Unlike the int getters, this takes no lock and has no default; a null Data gives a null
        /// result.
        /// </summary>
        public EOSData.EOSLiveViewState getLiveViewState()
        {
            return (EOSData.EOSLiveViewState)mLiveViewState.Data;
        }

        /// <summary>
        /// Compare with EOS_RECORD_TYPE_OFF and EOS_RECORD_TYPE_RECORDING. The 0 returned for
        /// unread data equals EOS_RECORD_TYPE_OFF.
        /// </summary>
        public int getRecord()
        {
            lock (mRecord)
            {
                if (mRecord.Data != null)
                {
                    return (int)mRecord.Data;
                }
            }
            return 0;
        }

        /// <summary>
        /// Constant result; no error state is tracked for the show-limited setting.
        /// </summary>
        public int getShowLimitedState()
        {
            return EOS_SHOW_LIMITED_STATE_NORMAL;
        }

        /// <summary>
        /// First element of the cached configuration array. It is 0, equal to
        /// EOS_SHOW_LIMITED_MODE_ALL, when the configuration has not been read.
        /// </summary>
        public int getShowLimitedMode()
        {
            lock (mShowImageConfig)
            {
                if (mShowImageConfig.Data != null)
                {
                    // Example: Data whose first element is 1 gives EOS_SHOW_LIMITED_MODE_DAY; any
                    // later elements are not read here.
                    return ((int[])mShowImageConfig.Data)[0];
                }
            }
            return 0;
        }

        /// <summary>
        /// Live dictionary filled by setProperty; callers see later additions through the same
        /// reference.
        /// </summary>
        public Dictionary<int, EOSData.EOSCustomFunction> getCustomFunction()
        {
            return mCustomFunction;
        }

        /// <summary>
        /// 0, equal to EOS_LENS_STATUS_NONE, when the lens status is unread.
        /// </summary>
        public int getLensStatus()
        {
            lock (mLensStatus)
            {
                if (mLensStatus.Data != null)
                {
                    return (int)mLensStatus.Data;
                }
            }
            return 0;
        }

        /// <summary>
        /// True only when the ID maps to a cached property and that property holds data. IDs that
        /// getProperty refuses, including the private-key set while the key is off, give false.
        /// </summary>
        public bool getIsPropertiesAvailable(int inPropertyID)
        {
            bool outAvailable = false;
            EOSProperty property = getProperty(inPropertyID);
            if (property != null)
            {
                lock (property)
                {
                    if (property.Data != null)
                    {
                        outAvailable = true;
                    }
                }
            }

            return outAvailable;
        }
        /// <summary>
        /// -1 before a successful connect.
        /// </summary>
        public int getModelId()
        {
            return mModelID;
        }

        /// <summary>
        /// The camera's UTC date as last read. Until one is stored (only after enablePrivateKey,
        /// and only when the camera reports it), the computer's current UTC time stands in for it.
        /// </summary>
        public DateTime getUtcDate()
        {
            return mUtcDate.Data != null ? (DateTime)mUtcDate.Data : DateTime.UtcNow;
        }

        /// <summary>
        /// Returns the property object. initCameraItemDatabase reads the low 16 bits of its Data as
        /// minutes.
        /// </summary>
        public EOSProperty getTimeZone()
        {
            return mTimeZone;
        }

        /// <summary>
        /// A value of 1 makes initCameraItemDatabase add one hour to the local time it builds.
        /// </summary>
        public int getSummerTime()
        {
            lock (mSummerTime)
            {
                if (mSummerTime.Data != null)
                {
                    return (int)mSummerTime.Data;
                }
            }
            return 0;
        }

        public EOSProperty getAspect()
        {
            return mAspect;
        }
        public EOSProperty getNfc()
        {
            return mNfc;
        }

        public EOSProperty getFixedMovie()
        {
            return mFixedMovie;
        }

        public EOSProperty getPushMode()
        {
            return mPushMode;
        }

        /// <summary>
        /// String property whose Data is matched against volume labels by getCurrentStorageInfo.
        /// </summary>
        public EOSProperty getCurrentStorage()
        {
            return mCurrentStorage;
        }

        /// <summary>
        /// Scans the storage list for the volume whose label equals the current-storage string.
        /// Returns null when there is no list. When the list exists but nothing matches, it returns
        /// the previous match, which may also be null.
        /// </summary>
        public EOSStorageInfo getCurrentStorageInfo()
        {
            if (mStorageInfoList == null)
            {
                return null;
            }
            foreach (EOSStorageInfo storageInfo in mStorageInfoList)
            {
                // String == comparison, so labels must match exactly, including case. A null Data
                // does not match a non-null label.
                if ((string)mCurrentStorage.Data == storageInfo.VolumeLabel)
                {
                    mCurrentStorageInfo = storageInfo;
                    break;
                }
            }
            return mCurrentStorageInfo;
        }
        /// <summary>
        /// 0, equal to EOS_TEMPSTATUS_NORMAL, when the temperature status is unread.
        /// </summary>
        public int getTempStatus()
        {
            lock (mTempStatus)
            {
                if (mTempStatus.Data != null)
                {
                    return (int)mTempStatus.Data;
                }
            }
            return 0;
        }
        /// <summary>
        /// Wireless settings properties. Their Data is filled only while the private key is on,
        /// since getProperty resolves their IDs only then.
        /// </summary>
        public EOSProperty getWftNetworkSetInfo()
        {
            return mWftNetworkSetInfo;
        }

        public EOSProperty getWftNetInfo()
        {
            return mWftNetInfo;
        }

        public EOSProperty getWftActInfo()
        {
            return mWftActInfo;
        }

        /// <summary>
        /// Capability decided from the camera type and model ID. DC-IML cameras are checked first
        /// and get false. Otherwise the listed models get false, and every other ID, including -1
        /// before connect, gets true.
        /// </summary>
        public bool getIsSupportResizeDownload()
        {
            bool returnid = true;
            if (mIsDCIMLCamera)
            {
                return false;
            }
            switch (mModelID)
            {
                case MODELID_K169:
                case MODELID_K190:
                case MODELID_K218:
                case MODELID_K250:
                case MODELID_K261:
                case MODELID_K269:
                case MODELID_K281:
                case MODELID_K285:
                case MODELID_K324:
                    returnid = false;
                    break;
                default:
                    break;
            }
            return returnid;
        }

        /// <summary>
        /// Opt-out list: listed models get false, all others true. There is no DC-IML branch, so a
        /// DC-IML camera's answer depends only on its model ID.
        /// </summary>
        public bool getIsSupportSetRating()
        {
            bool returnid = true;
            switch (mModelID)
            {
                case MODELID_EC397:
                case MODELID_EC399:
                case MODELID_EC401:
                case MODELID_EC402:
                case MODELID_EC403:
                case MODELID_EC405:
                case MODELID_EC406:
                case MODELID_EC410:
                case MODELID_K169:
                case MODELID_K190:
                case MODELID_K218:
                case MODELID_K250:
                case MODELID_K261:
                case MODELID_K269:
                case MODELID_K281:
                case MODELID_K285:
                case MODELID_K324:
                    returnid = false;
                    break;
                default:
                    break;
            }
            return returnid;
        }

        /// <summary>
        /// Opt-in list: only the listed models get true; unlisted models and -1 get false.
        /// </summary>
        public bool getIsSupportTouchAFPosition()
        {
            bool returnid = false;
            switch (mModelID)
            {

                case MODELID_EC384:
                case MODELID_EC374:
                case MODELID_EC394:
                case MODELID_EC397:
                case MODELID_K355:
                case MODELID_K347:
                case MODELID_EC407:
                case MODELID_EC410:
                case MODELID_K325:
                case MODELID_K328:
                case MODELID_K350:
                case MODELID_K349:
                case MODELID_K393:
                    returnid = true;
                    break;
                default:
                    break;
            }

            return returnid;
        }

        /// <summary>
        /// DC-IML cameras get true first; otherwise only the listed models do.
        /// </summary>
        public bool getIsSupportMPF()
        {
            bool returnid = false;
            if (mIsDCIMLCamera)
            {
                return true;
            }

            switch (mModelID)
            {
                case MODELID_EC374:
                case MODELID_EC399:
                case MODELID_EC403:
                case MODELID_EC397:
                case MODELID_EC401:
                case MODELID_EC402:
                case MODELID_EC405:
                case MODELID_EC406:
                case MODELID_EC410:
                case MODELID_EC407:
                case MODELID_EC384:
                case MODELID_EC394:
                    returnid = true;
                    break;
                default:
                    break;
            }
            return returnid;
        }

        /// <summary>
        /// True for exactly one model ID.
        /// </summary>
        public bool getIsSupportPZA()
        {
            bool returnid = false;

            if (mModelID == MODELID_K350)
            {
                returnid = true;
            }
            return returnid;
        }

        /// <summary>
        /// Same three models as getIsSupportWifiMovie, getIsSupportShootAutoTransfer and
        /// getIsSupportRAWDispImageDownload.
        /// </summary>
        public bool getIsSupportMovieSwOnOff()
        {
            bool returnid = false;

            switch (mModelID)
            {
                case MODELID_K328:
                case MODELID_K349:
                case MODELID_K350:
                    returnid = true;
                    break;
                default:
                    break;
            }
            return returnid;
        }

        public bool getIsSupportWifiMovie()
        {
            bool returnid = false;

            switch (mModelID)
            {
                case MODELID_K328:
                case MODELID_K349:
                case MODELID_K350:
                    returnid = true;
                    break;
                default:
                    break;
            }
            return returnid;
        }

        /// <summary>
        /// Opt-in list; unlisted models and -1 get false.
        /// </summary>
        public bool getIsSupportPushTransfer()
        {
            bool returnid = false;

            switch (mModelID)
            {
                case MODELID_EC397:
                case MODELID_EC399:
                case MODELID_EC402:
                case MODELID_EC401:
                case MODELID_EC403:
                case MODELID_EC405:
                case MODELID_EC406:
                case MODELID_EC410:
                case MODELID_K349:
                case MODELID_K350:
                    returnid = true;
                    break;
                default:
                    break;
            }
            return returnid;
        }

        /// <summary>
        /// True for exactly one model ID.
        /// </summary>
        public bool getIsSupportBLE()
        {
            bool returnid = false;

            if (mModelID == MODELID_K349)
            {
                returnid = true;
            }
            return returnid;
        }

        public bool getIsSupportShootAutoTransfer()
        {
            bool returnid = false;

            switch (mModelID)
            {
                case MODELID_K328:
                case MODELID_K349:
                case MODELID_K350:
                    returnid = true;
                    break;
                default:
                    break;
            }
            return returnid;
        }

        /// <summary>
        /// Opt-in list of four models.
        /// </summary>
        public bool getIsSupportTranscodeTransfer()
        {
            bool returnid = false;

            switch (mModelID)
            {
                case MODELID_EC397:
                case MODELID_EC401:
                case MODELID_EC405:
                case MODELID_EC410:
                    returnid = true;
                    break;
                default:
                    break;
            }
            return returnid;
        }

        /// <summary>
        /// Opt-in list; its models are the same set that getTypeOfCamera classifies as
        /// EOS_CAMERA_DC.
        /// </summary>
        public bool getIsSupportGpsMobileLink()
        {
            bool returnid = false;

            switch (mModelID)
            {
                case MODELID_EC397:
                case MODELID_EC399:
                case MODELID_EC401:
                case MODELID_EC402:
                case MODELID_EC403:
                case MODELID_EC405:
                case MODELID_EC406:
                case MODELID_EC410:
                    returnid = true;
                    break;
                default:
                    break;
            }
            return returnid;
        }

        /// <summary>
        /// Opt-in list of five models.
        /// </summary>
        public bool getIsSupportCreativeShot()
        {
            bool returnid = false;
            switch (mModelID)
            {
                case MODELID_EC399:
                case MODELID_EC401:
                case MODELID_EC405:
                case MODELID_EC406:
                case MODELID_EC410:
                    returnid = true;
                    break;
                default:
                    break;
            }
            return returnid;
        }

        /// <summary>
        /// Opt-out list: the listed models get false, all others true.
        /// </summary>
        public bool getIsSupportRawSave()
        {
            bool returnid = true;
            switch (mModelID)
            {
                case MODELID_EC399:
                case MODELID_EC401:
                case MODELID_EC402:
                case MODELID_EC403:
                case MODELID_EC405:
                case MODELID_EC406:
                    returnid = false;
                    break;
                default:
                    break;
            }
            return returnid;
        }

        /// <summary>
        /// Opt-out list; its four models are a subset of the raw-save exclusions above.
        /// </summary>
        public bool getIsSupportAutoFocus()
        {
            bool returnid = true;
            switch (mModelID)
            {
                case MODELID_EC399:
                case MODELID_EC402:
                case MODELID_EC403:
                case MODELID_EC406:
                    returnid = false;
                    break;
                default:
                    break;
            }
            return returnid;
        }

        /// <summary>
        /// Returns 1 for one model and 0 for all others. The values line up with
        /// EOS_EXP_COMP_3_SETTING and EOS_EXP_COMP_2_SETTING.
        /// </summary>
        public int typeOfExpCompCfn()
        {
            int typeId = 0;
            switch (mModelID)
            {
                case MODELID_K269:
                    typeId = 1;
                    break;
                default:
                    typeId = 0;
                    break;
            }
            return typeId;
        }

        /// <summary>
        /// Bulb when the AE mode itself is bulb, or when it is manual and Tv holds the bulb value.
        /// Unread values stay uint.MaxValue, which matches neither constant, so an unread AE mode
        /// gives false.
        /// </summary>
        public bool getIsBulbMode()
        {
            bool isBulb_ = false;

            uint aeMode = uint.MaxValue;
            uint tvMode = uint.MaxValue;
            lock (mAEMode)
            {
                if (mAEMode.Data != null)
                {
                    aeMode = (uint)mAEMode.Data;
                }
            }
            // The two properties are read under separate locks, so the pair is not read
            // atomically; a change between the reads can combine an old and a new value.
            lock (mTv)
            {
                if (mTv.Data != null)
                {
                    tvMode = (uint)mTv.Data;
                }
            }
            // Example: AE mode manual with Tv bulb gives true; AE mode manual with any other Tv
            // value gives false.
            if (aeMode == EOSProperty.EOS_AEMode_Bulb ||
                (aeMode == EOSProperty.EOS_AEMode_Manual && tvMode == EOSProperty.EOS_TV_BULB))
            {
                isBulb_ = true;
            }

            return isBulb_;
        }

        /// <summary>
        /// Returns a short extension label for ISO codes that certain models show as extended
        /// settings, or null when the model or the code has none.
        /// </summary>
        public string getISOExtentionStr(int inISOVal)
        {
            string isoExtStr = null;

            switch (mModelID)
            {
                case MODELID_K302:
                    switch (inISOVal)
                    {
                        // Example: on MODELID_K302, 144 gives "H1" and 152 gives "H2"; 136 gives
                        // null for that model.
                        case 144:
                            isoExtStr = "H1";
                            break;
                        case 152:
                            isoExtStr = "H2";
                            break;
                        default:
                            break;
                    }

                    break;

                case MODELID_EC384:
                case MODELID_EC374:
                case MODELID_EC394:
                case MODELID_K355:
                case MODELID_K347:
                case MODELID_K393:
                case MODELID_K325:
                case MODELID_K404:
                case MODELID_EC407:
                    // For this group only 136 has a label; every other code gives null.
                    switch (inISOVal)
                    {
                        case 136:
                            isoExtStr = "H";
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            return isoExtStr;
        }

        /// <summary>
        /// Per-model year. The default covers unlisted models and the -1 model ID before connect.
        /// The explicit MODELID_K302 case returns the same value as the default.
        /// </summary>
        public int getInitializeYear()
        {
            int year = 2012;
            switch (mModelID)
            {
                case MODELID_K302:
                    year = 2012;
                    break;
                case MODELID_K325:
                case MODELID_K355:
                    year = 2013;
                    break;
                case MODELID_K289:
                    year = 2014;
                    break;
                case MODELID_EC374:
                case MODELID_EC384:
                case MODELID_K347:
                case MODELID_K393:
                    year = 2015;
                    break;
                case MODELID_EC394:
                case MODELID_EC397:
                case MODELID_EC399:
                case MODELID_EC401:
                case MODELID_EC402:
                case MODELID_EC403:
                case MODELID_EC405:
                case MODELID_EC406:
                case MODELID_EC407:
                case MODELID_EC410:
                case MODELID_K328:
                case MODELID_K349:
                case MODELID_K350:
                case MODELID_K404:
                    year = 2016;
                    break;
                default:
                    break;
            }
            return year;
        }

        /// <summary>
        /// True when the AE mode is one of the listed scene and automatic modes. Unread data leaves
        /// -1, which matches no case, so the result is false.
        /// </summary>
        public bool getIsImageAEMode()
        {
            int aeMode = -1;
            bool isImage_ = false;

            lock (mAEMode)
            {
                if (mAEMode.Data != null)
                {
                    aeMode = (int)mAEMode.Data;
                }
            }

            switch (aeMode)
            {
                case EOSProperty.EOS_AEMode_Green:
                case EOSProperty.EOS_AEMode_NightPortrait:
                case EOSProperty.EOS_AEMode_Sports:
                case EOSProperty.EOS_AEMode_Portrait:
                case EOSProperty.EOS_AEMode_Landscape:
                case EOSProperty.EOS_AEMode_Closeup:
                case EOSProperty.EOS_AEMode_FlashOff:
                case EOSProperty.EOS_AEMode_CreativeAuto:
                case EOSProperty.EOS_AEMode_SceneIntelligentAuto:
                case EOSProperty.EOS_AEMode_HoldingsNightView:
                case EOSProperty.EOS_AEMode_AutoHdr:
                    isImage_ = true;
                    break;
                default:
                    break;
            }

            return isImage_;
        }

        /// <summary>
        /// Decides whether downloadPreview uses the RAW display-image command instead of the
        /// preview command.
        /// </summary>
        public bool getIsSupportRAWDispImageDownload()
        {
            bool returnid = false;

            switch (mModelID)
            {
                case MODELID_K328:
                case MODELID_K349:
                case MODELID_K350:
                    returnid = true;
                    break;
                default:
                    break;
            }

            return returnid;
        }

        /// <summary>
        /// DC-IML cameras are exclusive first. Otherwise the listed models are exclusive, and all
        /// others, including -1, are concurrent.
        /// </summary>
        public EOSCameraAppSyncUseType getTypeOfCameraAppSyncUse()
        {
            EOSCameraAppSyncUseType tmpUseType_ = EOSCameraAppSyncUseType.EOS_CAMERA_APP_CONCURRENT_USE;

            if (mIsDCIMLCamera)
            {
                return EOSCameraAppSyncUseType.EOS_CAMERA_APP_EXCLUSIVE_USE;
            }

            switch (mModelID)
            {
                case MODELID_EC374:
                case MODELID_EC384:
                case MODELID_EC394:
                case MODELID_EC397:
                case MODELID_EC399:
                case MODELID_EC401:
                case MODELID_EC402:
                case MODELID_EC403:
                case MODELID_EC405:
                case MODELID_EC406:
                case MODELID_EC407:
                case MODELID_EC410:
                case MODELID_K347:
                case MODELID_K355:
                case MODELID_K393:
                case MODELID_K404:
                    tmpUseType_ = EOSCameraAppSyncUseType.EOS_CAMERA_APP_EXCLUSIVE_USE;
                    break;
                default:
                    break;
            }

            return tmpUseType_;
        }

        /// <summary>
        /// Listed models get UNABLE; all others, including before connect, get ENABLE.
        /// </summary>
        public int getTypeOfUserHadlingLvOnOff()
        {
            int typeOfLvOnOff_ = USER_HANDLING_LV_ONOFF_ENABLE;

            switch (mModelID)
            {
                case MODELID_EC374:
                case MODELID_EC384:
                case MODELID_EC394:
                case MODELID_EC397:
                case MODELID_EC399:
                case MODELID_EC401:
                case MODELID_EC402:
                case MODELID_EC403:
                case MODELID_EC405:
                case MODELID_EC406:
                case MODELID_EC407:
                case MODELID_EC410:
                case MODELID_K355:
                    typeOfLvOnOff_ = USER_HANDLING_LV_ONOFF_UNABLE;
                    break;
                default:
                    break;
            }


            return typeOfLvOnOff_;
        }

        /// <summary>
        /// Listed models get three segments, all others four.
        /// </summary>
        public int getTypeOfButterySegment()
        {
            int typeOfButterySegment_ = EOS_BUTTERY_SEGMENT_4SEG;

            switch (mModelID)
            {
                case MODELID_EC374:
                case MODELID_EC384:
                case MODELID_EC394:
                case MODELID_EC397:
                case MODELID_EC399:
                case MODELID_EC401:
                case MODELID_EC402:
                case MODELID_EC403:
                case MODELID_EC405:
                case MODELID_EC406:
                case MODELID_EC407:
                case MODELID_EC410:
                case MODELID_K347:
                case MODELID_K355:
                case MODELID_K393:
                case MODELID_K404:
                    typeOfButterySegment_ = EOS_BUTTERY_SEGMENT_3SEG;
                    break;
                default:
                    break;
            }
            return typeOfButterySegment_;
        }

        /// <summary>
        /// Returns 1 for the listed models, 0 otherwise.
        /// </summary>
        public int getTypeOfTimesetting()
        {
            int typeOfTimesetting_ = 0;

            switch (mModelID)
            {
                case MODELID_EC374:
                case MODELID_EC384:
                case MODELID_EC394:
                case MODELID_EC397:
                case MODELID_EC399:
                case MODELID_EC401:
                case MODELID_EC402:
                case MODELID_EC403:
                case MODELID_EC405:
                case MODELID_EC406:
                case MODELID_EC407:
                case MODELID_EC410:
                    typeOfTimesetting_ = 1;
                    break;
                default:
                    break;
            }
            return typeOfTimesetting_;
        }

        /// <summary>
        /// Size per model: 2304 for two models, 2736 for MODELID_K328, 1920 for every other.
        /// </summary>
        public int getTypeOfResizeSize()
        {
            int typeOfResizeSize_ = 1920;

            switch (mModelID)
            {
                case MODELID_EC374:
                case MODELID_EC384:
                    typeOfResizeSize_ = 2304;
                    break;
                case MODELID_K328:
                    typeOfResizeSize_ = 2736;
                    break;
                default:
                    break;
            }

            return typeOfResizeSize_;
        }

        /// <summary>
        /// DC-IML is checked first, so a DC-IML camera gets EOS_CAMERA_DC_IML whatever its model
        /// ID. Listed IDs map to NEW_LEO or DC, and the rest are DSLR.
        /// </summary>
        public EOSCameraType getTypeOfCamera()
        {
            EOSCameraType typeOfCamera_ = EOSCameraType.EOS_CAMERA_DSLR;

            if (mIsDCIMLCamera)
            {
                return EOSCameraType.EOS_CAMERA_DC_IML;
            }

            switch (mModelID)
            {
                case MODELID_EC374:
                case MODELID_EC384:
                case MODELID_EC394:
                case MODELID_EC407:
                    typeOfCamera_ = EOSCameraType.EOS_CAMERA_NEW_LEO;
                    break;
                case MODELID_EC397:
                case MODELID_EC399:
                case MODELID_EC401:
                case MODELID_EC402:
                case MODELID_EC403:
                case MODELID_EC405:
                case MODELID_EC406:
                case MODELID_EC410:
                    typeOfCamera_ = EOSCameraType.EOS_CAMERA_DC;
                    break;
                default:
                    break;
            }

            return typeOfCamera_;
        }

        /// <summary>
        /// Returns the enum's int value: 15 by default, 2 for MODELID_K328, 6 for the listed
        /// models.
        /// </summary>
        public int getTypeOfResizeType()
        {
            int typeOfResizeType_ = (int)EOSResizeType.EOS_RESIZE_TYPE_S2;

            switch (mModelID)
            {
                case MODELID_K328:
                    typeOfResizeType_ = (int)EOSResizeType.EOS_RESIZE_TYPE_S;
                    break;
                case MODELID_EC399:
                case MODELID_EC401:
                case MODELID_EC402:
                case MODELID_EC403:
                case MODELID_EC405:
                case MODELID_EC406:
                    typeOfResizeType_ = (int)EOSResizeType.EOS_RESIZE_TYPE_M2;
                    break;
                default:
                    break;
            }

            return typeOfResizeType_;
        }

        public EOSProperty getCreativeFilter()
        {
            return mCreativeFilter;
        }

        /// <summary>
        /// Three-way status. No initialized database gives UnInitDataBase; otherwise the database's
        /// target storage decides between Building (no catalog yet) and Complete.
        /// </summary>
        public int getCtgFileState()
        {
            if (getCameraItemDatabase() != null)
            {
                if (getCameraItemDatabase().getTargetStorage().hasCatalog() == false)
                {
                    return EOS_CtgFileState_Building;
                }
                else
                {
                    return EOS_CtgFileState_Complete;
                }
            }
            else
            {
                return EOS_CtgFileState_UnInitDataBase;
            }
        }



        public EOSProperty getMovieSetting()
        {
            return mMovieSetting;
        }

        public EOSProperty getContinuousAf()
        {
            return mContinuousAf;
        }

        public EOSProperty getMmovieServoAf()
        {
            return mMovieServoAf;
        }

        public EOSProperty getMirrorUp()
        {
            return mMirrorUp;
        }

        public EOSProperty getAvailableImageSize()
        {
            return mAvailableImageSize;
        }

        public EOSData.EOSImportData getImportData()
        {
            return mImportData;
        }
        private void setImportData(EOSData.EOSImportData importData)
        {
            mImportData = importData;
            return;
        }

        public bool getTouchTranceState()
        {
            return mTouchTranceState;
        }

        public void setTouchTranceState(bool bState)
        {
            mTouchTranceState = bState;
            return;
        }
        private bool getIsDCCamera()
        {
            return mIsDCIMLCamera;
        }

        public EOSProperty getDCZoom()
        {
            return mDCZoom;
        }

        public EOSProperty getDCStrobe()
        {
            return mDCStrobe;
        }

        public EOSProperty getDCConnectTrigger()
        {
            return mDCConnectTrigger;
        }

        public EOSProperty getDCChangeCameraMode()
        {
            return mDCChangeCameraMode;
        }

        /// <summary>
        /// Reports an expected import count to the camera. Most requests below follow the same
        /// shape: check the connection, build a command at a priority level, and forward the
        /// command's error to inOperation from its completion. They then either send the command,
        /// returning its error, or post it, returning NOERR at once and reporting only through
        /// inOperation.
        /// </summary>
        public EOSError notifyEstimateNumberOfImport(int inImportNum, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                // throwIf_ raises an EOSException carrying the given error when the condition is
                // true. The catch blocks turn it back into the return value, so no exception
                // leaves the method.
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);

                EOSNotifyEstimateNumberOfImportCommand command = new EOSNotifyEstimateNumberOfImportCommand(this, inImportNum);
                // Levels used in this class: 1 for the shutter press on non-DC cameras and for
                // thumbnail retries, 2 for most requests, and 3 for full, preview, resize, MPF and
                // partial downloads.
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (inOperation != null)
                    {
                        inOperation(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    // Only the synchronous path returns the command's own error.
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    // The posted path returns NOERR even if the command later fails; the failure
                    // reaches only inOperation.
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Sends the finish notification with its reason. The enum value is cast to int, which in
        /// an unchecked context wraps values above int.MaxValue: EOS_NOTIFY_FINISH_OTHER,
        /// 2147483649, becomes -2147483647 while keeping its bit pattern.
        /// </summary>
        public EOSError notifyFinish(EOSNotifyFinishType inReason, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);

                EOSNotifyFinishCommand command = new EOSNotifyFinishCommand(this, (int)inReason);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (inOperation != null)
                    {
                        inOperation(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Reports the number of items already imported, with the same send-or-post pattern.
        /// </summary>
        public EOSError notifyNumberOfImported(int inImportedNum, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);

                EOSNotifyNumberOfImportedCommand command = new EOSNotifyNumberOfImportedCommand(this, inImportedNum);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (inOperation != null)
                    {
                        inOperation(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Reports the total and already downloaded byte counts. Unlike its neighbors, it bypasses
        /// the command processor and runs execute on the command directly. The returned error
        /// covers only exceptions thrown before or during that call.
        /// </summary>
        public EOSError notifySizeOfPartialDataTransfer(long inImportSize, long inDownloadedSize, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);

                EOSNotifySizeOfPartialDataTransferCommand command = new EOSNotifySizeOfPartialDataTransferCommand(this, inImportSize, inDownloadedSize);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (inOperation != null)
                    {
                        inOperation(inCommand.getError());
                    }
                });

                if (command != null)
                {
                    // execSync false marks the command concurrent; execSync true leaves it
                    // non-concurrent.
                    command.IsConcurrent = !execSync;
                    command.execute();
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Writes one property value to the camera. The property and its Data must be non-null, or
        /// PARAMERROR is returned. The ID, type and Data reference are handed to the command when
        /// it is built.
        /// </summary>
        public EOSError setPropertyData(EOSProperty inProperty, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            EOSProperty Property = inProperty;
            try

            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(Property, EOSError.PARAMERROR);
                EOSException.throwIfNull_(Property.Data, EOSError.PARAMERROR);

                EOSSetPropertyCommand command = new EOSSetPropertyCommand(this, Property.PropertyID,
                    Property.DataType, Property.Data);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {

                    EOSSetPropertyCommand inCmd = (EOSSetPropertyCommand)inCommand;

                    // Only a failed set fires a property-changed event here, for the cached
                    // property with that ID; a successful set fires none from this completion.
                    if (inCmd.getError().ErrorID != 0)
                    {
                        inCmd.Camera.notifyPropertyChanged(inCmd.PropertyID);
                    }
                    if (inOperation != null)
                    {
                        inOperation(inCmd.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Overload that passes 0 as the extra parameter.
        /// </summary>
        public EOSError getPropertyData(int inPropertyID, bool execSync, Action<EOSError> inOperation)
        {
            return getPropertyData(inPropertyID, 0, execSync, inOperation);
        }

        /// <summary>
        /// Asks the camera for one property value with an extra parameter. The completion fires a
        /// property-changed event for the cached property whether or not the read failed, then
        /// forwards the error.
        /// </summary>
        public EOSError getPropertyData(int inPropertyID, int inParam, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            try
            {

                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                Action<EOSError> Op = inOperation;

                EOSGetPropertyCommand command = new EOSGetPropertyCommand(this, inPropertyID, inParam);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    EOSGetPropertyCommand inCmd = (EOSGetPropertyCommand)inCommand;
                    inCmd.Camera.notifyPropertyChanged(inCmd.PropertyID);
                    if (Op != null)
                    {
                        Op(inCmd.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Starts building the item database for one storage. Validation happens here, the
        /// directory walk is always posted, and the returned error covers only the checks. The new
        /// database is installed and announced from the walk's completion.
        /// </summary>
        public EOSError initCameraItemDatabase(EOSStorageInfo inStorageInfo)
        {
            EOSError error = EOSError.NOERR;
            try
            {

                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                // An already initialized database must be dropped before another can be built, and
                // disconnect is the shown code that drops it. An uninitialized one is allowed and
                // merged in the completion.
                EOSException.throwIf_(mCameraItemDatabase != null && mCameraItemDatabase.getIsInitialized(), EOSError.SEQUENCEERROR);
                // A null storage is refused with the not-exist error before any other use of
                // inStorageInfo.
                EOSException.throwIfNull_(inStorageInfo, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INIT_DATABASE_NOT_EXSIST_TARGET));
                EOSStorageInfo targetStorageInfo = inStorageInfo;
                // Snapshot taken before the walk. The completion compares it with the storage's
                // flag afterwards to detect a catalog that appeared during the walk.
                bool hasCatalog = inStorageInfo.hasCatalog();

                // When the show-limited mode is anything but ALL, a storage without a catalog is
                // refused with the same error as a null storage.
                EOSException.throwIf_(getShowLimitedMode() != EOS_SHOW_LIMITED_MODE_ALL && !hasCatalog,
                                        new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INIT_DATABASE_NOT_EXSIST_TARGET));

                // Walks from the storage's volume handle, passing OBJ_NULL as the directory
                // handle.
                EOSDirectoryTreeCommand command =
                 new EOSDirectoryTreeCommand(this, inStorageInfo.VolumeRef, EDSDK.OBJ_NULL);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    EOSDirectoryTreeCommand inCmd = (EOSDirectoryTreeCommand)inCommand;
                    // A walk that failed, or that finished after disconnect, leaves the old
                    // database in place and fires no event.
                    if (inCmd.Camera.isConnected() && inCmd.getError().ErrorID == 0)
                    {
                        EOSItemDatabase.EOSShowLimitedInfo showLimitedInfo = null;
                        // Show-limited info is built only when the configuration has been read;
                        // otherwise the new database gets null for it.
                        if (mShowImageConfig.Data != null)
                        {
                            int timeZone = 0;
                            if (getTimeZone().Data != null)
                            {
                                timeZone = (int)getTimeZone().Data;
                            }

                            // The low 16 bits of the time zone value are minutes, turned into
                            // seconds here. Example: a value of 540 gives 32400 s; with summer
                            // time on, 36000 s. The upper 16 bits are ignored.
                            long timeOffset = (timeZone & 0xFFFF) * 60;

                            if (getSummerTime() == 1)
                            {
                                timeOffset += 3600L;
                            }
                            // Adds the offset to the UTC ticks, at TimeSpan.TicksPerSecond,
                            // 10,000,000 ticks per second; 36000 s adds 360,000,000,000 ticks. The
                            // result has DateTimeKind.Unspecified.
                            DateTime localTime = new DateTime(getUtcDate().Ticks + timeOffset * TimeSpan.TicksPerSecond);

                            showLimitedInfo = new EOSItemDatabase.EOSShowLimitedInfo((int[])mShowImageConfig.Data, localTime);
                        }
                        // The swap and the item fill happen under the same lock as
                        // getCameraItemDatabase, so no reader can get the new database before its
                        // items are set.
                        lock (this)
                        {
                            EOSItemDatabase tmpDatabase = mCameraItemDatabase;
                            mCameraItemDatabase = new EOSItemDatabase(targetStorageInfo, showLimitedInfo);
                            // When an older database exists, the new one starts from its items.
                            // Newly walked items are appended only if their hash is not in the old
                            // set yet, so each item is kept once.
                            if (tmpDatabase != null)
                            {
                                // Keyed by hashCode, so two items with equal hashes count as the
                                // same item for the duplicate test.
                                Dictionary<int, EOSItem> tmpMap = new Dictionary<int, EOSItem>();
                                List<EOSItem> tmpList = new List<EOSItem>();
                                tmpList.AddRange(tmpDatabase.getItemList());
                                foreach (EOSItem item in tmpList)
                                {
                                    tmpMap[item.hashCode()] = item;
                                }
                                foreach (EOSItem item in inCmd.getItemList())
                                {
                                    if (!tmpMap.ContainsKey(item.hashCode()))
                                    {
                                        tmpList.Add(item);
                                    }
                                }

                                // Old items keep their order at the front, and new ones follow in
                                // walk order.
                                mCameraItemDatabase.setItems(tmpList);
                            }
                            else
                            {
                                mCameraItemDatabase.setItems(inCmd.getItemList());
                            }
                        }
                        // Fired outside the lock with whichever database is current when this line
                        // runs.
                        EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DATABASE_INIT_COMPLETE, mCameraItemDatabase);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, inCmd.Camera, evnt);
                        // The catalog appeared during the walk. The extra retain is balanced by
                        // the release at the end of handleCtgInfoCheckCompleted.
                        if (hasCatalog == false && targetStorageInfo.hasCatalog() == true)
                        {
                            EDSDK.EdsRetain(targetStorageInfo.VolumeRef);
                            handleCtgInfoCheckCompleted(targetStorageInfo.VolumeRef);
                        }
                    }
                });

                // This method has no execSync; the walk is always queued.
                EOSCommandProcessor.getInstance().postCommand(command);
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Presses the shutter halfway or fully. The action code is 1 for halfway and 3 for full,
        /// plus 0x00010000 when autofocus is false; a full press without AF sends 65539.
        /// EOS_SHOOT_TYPE_OFF leaves 0.
        /// </summary>
        public EOSError shooting(EOSShootType inType, bool autofocus, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            int inAction = 0;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);

                if (inType == EOSShootType.EOS_SHOOT_TYPE_HALFWAY)
                {
                    inAction = autofocus ? 1 : (0x00010000 + 1);
                }
                else if (inType == EOSShootType.EOS_SHOOT_TYPE_COMPLETELY)
                {
                    inAction = autofocus ? 3 : (0x00010000 + 3);
                }

                Action<EOSError> Op = inOperation;
                EOSPressingShutterButtonCommand command = new EOSPressingShutterButtonCommand(this, inAction);
                // DC-IML cameras use level 2 like most requests; other cameras use level 1 for the
                // shutter.
                command.setLevel(getIsDCCamera() ? 2 : 1);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }

            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;

        }
        /// <summary>
        /// Builds a throwaway property for depth-of-field preview and sends it through
        /// setPropertyData, so it gets that method's connection and null checks and its callback
        /// handling.
        /// </summary>
        public EOSError preview(int inOnOff, bool execSync, Action<EOSError> inOperation)
        {

            EOSProperty preview = EOSProperty.newInstanceProperty(EOSProperty.EOS_PropID_Evf_DepthOfFieldPreview,
                EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32, inOnOff);
            return setPropertyData(preview, execSync, inOperation);
        }

        /// <summary>
        /// Starts (non-zero) or stops (0) the live-view autofocus. A start while a start is already
        /// recorded is refused; a stop is always sent. mAfRequestState changes only when the
        /// command succeeds.
        /// </summary>
        public EOSError autofocus(int inOnof, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            int onoff = inOnof;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);

                EOSException.throwIf_(mAfRequestState == EOS_AFREQUEST_STATE_ON &&
                                        onoff != 0,
                                        new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INIT_DATABASE_NOT_EXSIST_TARGET));

                Action<EOSError> Op = inOperation;
                EOSEvfAFCommand command = new EOSEvfAFCommand(this, inOnof);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (inCommand.getError().ErrorID == 0)
                    {
                        // Example: autofocus(1) succeeding sets ON, so a second autofocus(1) is
                        // refused until an autofocus(0) succeeds and sets OFF.
                        if (onoff == 0)
                        {
                            mAfRequestState = EOS_AFREQUEST_STATE_OFF;
                        }
                        else
                        {
                            mAfRequestState = EOS_AFREQUEST_STATE_ON;
                        }
                    }
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }

            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;

        }

        /// <summary>
        /// Turns the camera's live view on or off. After the camera accepts the change, the
        /// completion drives EOSLiveViewManager.
        /// </summary>
        public EOSError liveView(bool inOnoff, int inType, bool sync, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            bool onoff = inOnoff;
            int type = inType;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);

                // Bit 0 of the type carries the sync flag: type 6 with sync true becomes 7, and
                // type 7 with sync false becomes 6. The other bits pass through unchanged.
                if (sync == true)
                {
                    type = type | 1;
                }
                else
                {
                    type = type & ~1;
                }

                Action<EOSError> Op = inOperation;
                EOSEvfCommand command = new EOSEvfCommand(this, onoff, type);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (inCommand.getError().ErrorID == 0)
                    {
                        // The manager is started or stopped only after success, and
                        // conditionUpdate runs in both cases; a failed command leaves the manager
                        // alone.
                        if (onoff == true)
                        {
                            EOSLiveViewManager.getInstance().startLiveView();
                        }
                        else
                        {
                            EOSLiveViewManager.getInstance().stopLiveView();
                        }
                        EOSLiveViewManager.getInstance().conditionUpdate();
                    }
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }

            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;

        }
        /// <summary>
        /// Changes only the local cached live-view state and tells the live-view manager; no
        /// command goes to the camera.
        /// </summary>
        public EOSError setLiveViewMode(int inMode)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(mLiveViewState, EOSError.MEMORYERROR);

                // Seeds a state built from 0 when the camera has not reported one, so the mode has
                // an object to be stored in.
                if (mLiveViewState.Data == null)
                {
                    mLiveViewState.Data = new EOSData.EOSLiveViewState(0);
                }

                ((EOSData.EOSLiveViewState)mLiveViewState.Data).setLiveViewMode(inMode);

                EOSLiveViewManager.getInstance().conditionUpdate();

            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;

        }

        /// <summary>
        /// Starts or stops recording by writing the record property through setPropertyData. On
        /// failure, that method fires a property-changed event for mRecord.
        /// </summary>
        public EOSError record(int inOnoff, bool execSync, Action<EOSError> inOperation)
        {

            EOSProperty record = EOSProperty.newInstanceProperty(EOSProperty.EOS_PropID_Record,
                EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32, inOnoff);
            return setPropertyData(record, execSync, inOperation);

        }

        /// <summary>
        /// Drives the lens. inDev and inStep are added into a single value for the command; for
        /// example, 1 and 2 send 3.
        /// </summary>
        public EOSError driveLens(int inDev, int inStep, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);

                Action<EOSError> Op = inOperation;

                EOSDriveLensCommand command =
                    new EOSDriveLensCommand(this, inDev + inStep);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Drives the power zoom; inDir is passed to the command unchecked.
        /// </summary>
        public EOSError drivePowerZoom(int inDir, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);

                Action<EOSError> Op = inOperation;

                EOSDrivePowerZoomCommand command =
                    new EOSDrivePowerZoomCommand(this, inDir);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Downloads the full image to inPath, or to a path chosen by the command when inPath is
        /// null. The item's image download state blocks duplicates: only NONE or DONE may start,
        /// the item is set to WAIT, and each outcome resets it.
        /// </summary>
        public EOSError downloadImage(EOSItem inItem, bool execSync, string inPath, Action<EOSError> inOperation
                                    , Action<int> inProgress)
        {
            EOSError error = EOSError.NOERR;
            EOSItem Item = inItem;
            EOSItem.DownloadState state;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(Item, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));
                state = Item.getDownloadStateImage();

                // A second request while the first is WAIT or running is refused with
                // DOWNLOADING_SAME_ITEM. The reset at the end skips that error, so the first
                // request's state is not disturbed.
                EOSException.throwIf_(state != EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE &&
                                        state != EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE,
                                        new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DOWNLOADING_SAME_ITEM));
                // Checked before the state becomes WAIT; a missing parent reference gets the
                // invalid-item error and the reset at the end.
                EOSException.throwIfNull_(Item.getParentDirectoryItemRef(), new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));



                // Set before the cancel check, so a refused request also passes through the reset
                // at the end of the method.
                Item.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_WAIT);
                // While an image-category cancel is in flight, new image downloads fail at once
                // with COMMAND_CANCELED.
                if (0 < mRszComdLockCount)
                {
                    EOSException.throwIfSDKError_(EOSError.EOS_ERR_COMMAND_CANCELED);
                }

                EOSDownloadImageCommand command =
                    new EOSDownloadImageCommand(this, Item, inPath, inProgress);
                command.setLevel(3);
                Action<EOSError> Op = inOperation;
                string path = inPath;
                command.setCompletion((inCommand) =>
                {
                    if (command.getError().ErrorID == 0)
                    {
                        // With a caller path, the file went to that path and the item keeps no
                        // cached path; otherwise the command's own path is recorded.
                        if (path != null)
                        {
                            command.Item.setImagePath(null);
                        }
                        else
                        {
                            command.Item.setImagePath(command.ImagePath);
                        }
                        command.Item.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE);
                        command.Item.setDownloadedType(EOSItem.DownloadedType.EOS_DOWNLOADED_TYPE_ORIGINAL);
                        EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DOWNLOAD_IMAGE, command.Item);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, ((EOSCameraCommand)inCommand).Camera, evnt);
                    }
                    else
                    {
                        // A user cancel drops the cached path. Any other failure restores DONE
                        // only if an earlier download left a path.
                        if (command.getError().ErrorID == EOSError.EOS_ERR_DOWNLOAD_USER_CANCELED)
                        {
                            command.Item.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
                            command.Item.setImagePath(null);
                        }
                        else
                        {
                            command.Item.setDownloadStateImage((command.Item.getImagePath() != null)
                                        ? EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE
                                        : EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
                        }
                    }
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);

                }


            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            // Reset for errors raised before or while sending, such as not connected or
            // COMMAND_CANCELED: DONE if a cached image path exists, otherwise NONE.
            if (error.ErrorID != 0 && error.ErrorID != EOSError.EOS_ERR_DOWNLOADING_SAME_ITEM && inItem != null)
            {
                inItem.setDownloadStateImage((inItem.getImagePath() != null) ?
                    EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE :
                    EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
            }
            return error;
        }

        /// <summary>
        /// Same as the path overload with a null path, so the command chooses where to store the
        /// file and the completion records it.
        /// </summary>
        public EOSError downloadImage(EOSItem inItem, bool execSync, Action<EOSError> inOperation, Action<int> inProgress)
        {

            EOSError error = downloadImage(inItem, execSync, (string)null, inOperation, inProgress);


            return error;

        }

        /// <summary>
        /// Public entry point: first attempt, no retry level and no cancel flag.
        /// </summary>
        public EOSError downloadThumbnail(EOSItem inItem, bool execSync, Action<EOSError> inOperation)
        {
            return downloadThumbnail(inItem, execSync, false, false, inOperation);
        }


        /// <summary>
        /// Downloads a thumbnail and retries from inside the completion whenever the result is
        /// error 41222. inRetry raises the priority to level 1. inCancel, taken from the failed
        /// command, refuses the retry with USER_CANCELED before any state change.
        /// </summary>
        EOSError downloadThumbnail(EOSItem inItem, bool execSync, bool inRetry, bool inCancel, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            EOSItem Item = inItem;
            EOSItem.DownloadState state = EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE;
            bool isSync = execSync;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(Item, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));
                state = Item.getDownloadStateThumbnail();

                EOSException.throwIf_(state != EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE &&
                                        state != EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE,
                                        new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DOWNLOADING_SAME_ITEM));
                // Checked after the duplicate test and before the state becomes WAIT.
                EOSException.throwIf_(inCancel, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DOWNLOAD_USER_CANCELED));


                Item.setDownloadStateThumbnail(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_WAIT);
                if (0 < mThmComdLockCount)
                {
                    EOSException.throwIfSDKError_(EOSError.EOS_ERR_COMMAND_CANCELED);
                }

                Action<EOSError> Op = inOperation;


                EOSDownloadThumbCommand command =
                    new EOSDownloadThumbCommand(this, Item);
                // A retry runs at level 1, a first attempt at level 2.
                command.setLevel(inRetry ? 1 : 2);
                command.setCompletion((inCommand) =>
                {

                    EOSDownloadThumbCommand inCmd = (EOSDownloadThumbCommand)inCommand;
                    EOSError tempError = inCommand.getError();

                    if (tempError.ErrorID == 0)
                    {
                        // The thumbnail path and state are stored before the event, so listeners
                        // see the item as downloaded.
                        inCmd.Item.setThumbnailPath(inCmd.ThumbnailPath);

                        inCmd.Item.setDownloadStateThumbnail(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE);
                        inCmd.Item.setDownloadedType(EOSItem.DownloadedType.EOS_DOWNLOADED_TYPE_THUMBNAIL);
                        // Sets item support to 1 after a thumbnail has been read.
                        inCmd.Item.setItemSupport(1);
                        EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DOWNLOAD_THUMBNAIL,
                            new EOSData.EOSDownloadThumbnail(inCmd.Item, inCmd.Image));
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, inCmd.Camera, evnt);
                    }
                    else
                    {
                        // Error 41222 resets the state to NONE first, because downloadThumbnail
                        // refuses items whose state is WAIT.
                        if (tempError.ErrorID == 41222)
                        {
                            inCmd.Item.setDownloadStateThumbnail(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
                            // The retry is started from inside the completion and uses the same
                            // callback, so the caller gets one final result. A retry that is
                            // posted returns no error at once and reports later, and one sent
                            // synchronously has reported already; only a retry refused before it
                            // ran leaves its error to be reported here.
                            bool retryReported = false;
                            // The retry keeps the original sync mode.
                            EOSError retryError = downloadThumbnail(inCmd.Item, isSync, true, inCmd.isCancel(), (inRetryError) =>
                            {
                                retryReported = true;
                                if (Op != null)
                                {
                                    Op(inRetryError);
                                }
                            });
                            if (retryError.ErrorID != 0 && !retryReported)
                            {
                                tempError = retryError;
                            }
                        }
                        else
                        {
                            // Other failures: DONE if an earlier thumbnail path exists, NONE
                            // otherwise.
                            inCmd.Item.setDownloadStateThumbnail((inCmd.Item.getThumbnailPath() != null) ?
                                EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE : EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
                        }
                    }
                    // A tempError still equal to 41222 means the retry took over reporting, so the
                    // caller is not told about the failed first attempt.
                    if (Op != null && tempError.ErrorID != 41222)
                    {
                        Op(tempError);
                    }
                });


                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            // Same reset rule as the image download, applied to the thumbnail state.
            if (error.ErrorID != 0 && error.ErrorID != EOSError.EOS_ERR_DOWNLOADING_SAME_ITEM && inItem != null)
            {
                inItem.setDownloadStateThumbnail((inItem.getThumbnailPath() != null) ?
                    EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE :
                    EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
            }
            return error;
        }

        /// <summary>
        /// Downloads a preview image for a CR2 item and stores it as the item's image. It shares
        /// the image download state and the image cancel counter with downloadImage, so a preview
        /// and a full download of the same item cannot run at once.
        /// </summary>
        public EOSError downloadPreview(EOSItem inItem, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            EOSItem Item = inItem;

            EOSDownloadImageCommand command = null;
            EOSItem.DownloadState state;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(Item, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));

                // The suffix is upper-cased first, so "cr2" also passes; any other suffix is
                // refused.
                EOSException.throwIf_(EOSItem.getSuffix(Item.getItemName()).ToUpper() != "CR2", new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_REQEST_DOWNLOAD_NOT_CR2_ITEM));

                state = Item.getDownloadStateImage();


                EOSException.throwIf_(state != EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE &&
                                        state != EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE,
                                        new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DOWNLOADING_SAME_ITEM));


                Item.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_WAIT);
                if (0 < mRszComdLockCount)
                {
                    EOSException.throwIfSDKError_(EOSError.EOS_ERR_COMMAND_CANCELED);
                }



                // Models that support the RAW display image get that command; both command types
                // are used through the EOSDownloadImageCommand variable.
                if (getIsSupportRAWDispImageDownload() == true)
                {
                    command = new EOSDownloadRawDispImageCommand(this, Item);
                }
                else
                {
                    command = new EOSDownloadPreviewCommand(this, Item);
                }

                command.setLevel(3);
                Action<EOSError> Op = inOperation;
                command.setCompletion((inCommand) =>
                {
                    if (command.getError().ErrorID == 0)
                    {
                        command.Item.setImagePath(command.ImagePath);
                        command.Item.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE);
                        // The downloaded type records that the image path holds a preview rather
                        // than the original file.
                        command.Item.setDownloadedType(EOSItem.DownloadedType.EOS_DOWNLOADED_TYPE_PREVIEW);
                        EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DOWNLOAD_IMAGE, command.Item);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, ((EOSCameraCommand)inCommand).Camera, evnt);
                    }
                    else
                    {
                        if (command.getError().ErrorID == EOSError.EOS_ERR_DOWNLOAD_USER_CANCELED)
                        {
                            command.Item.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
                            command.Item.setImagePath(null);
                        }
                        else
                        {
                            command.Item.setDownloadStateImage((command.Item.getImagePath() != null) ?
                                EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE : EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
                        }
                    }
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });


                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            if (error.ErrorID != 0 && error.ErrorID != EOSError.EOS_ERR_DOWNLOADING_SAME_ITEM && inItem != null)
            {
                inItem.setDownloadStateImage((inItem.getImagePath() != null) ?
                    EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE :
                    EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
            }
            return error;
        }

        /// <summary>
        /// Downloads a resized image. It has no execSync and is always posted, so the return value
        /// covers only the checks. Items marked as coming from another camera are refused.
        /// </summary>
        public EOSError downloadResizeImage(EOSItem inItem, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            EOSItem Item = inItem;
            EOSItem.DownloadState state;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(Item, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));

                EOSException.throwIf_(Item.getIsOtherCamera(), new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_RESIZE_OTHER_CAMERA_ITEM));

                state = Item.getDownloadStateImage();

                EOSException.throwIf_(state != EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE &&
                                        state != EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE,
                                        new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DOWNLOADING_SAME_ITEM));

                Item.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_WAIT);
                if (0 < mRszComdLockCount)
                {
                    EOSException.throwIfSDKError_(EOSError.EOS_ERR_COMMAND_CANCELED);
                }


                EOSDownloadResizeImageCommand command =
                    new EOSDownloadResizeImageCommand(this, Item);
                command.setLevel(3);
                Action<EOSError> Op = inOperation;
                command.setCompletion((inCommand) =>
                {
                    if (command.getError().ErrorID == 0)
                    {
                        command.Item.setImagePath(command.ImagePath);
                        command.Item.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE);
                        command.Item.setDownloadedType(EOSItem.DownloadedType.EOS_DOWNLOADED_TYPE_RESIZE);
                        EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DOWNLOAD_IMAGE, command.Item);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, ((EOSCameraCommand)inCommand).Camera, evnt);
                    }
                    else
                    {
                        if (command.getError().ErrorID == EOSError.EOS_ERR_DOWNLOAD_USER_CANCELED)
                        {
                            command.Item.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
                            command.Item.setImagePath(null);
                        }
                        else
                        {
                            command.Item.setDownloadStateImage((command.Item.getImagePath() != null) ?
                                EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE : EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
                        }

                    }
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                EOSCommandProcessor.getInstance().postCommand(command);

            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            if (error.ErrorID != 0 && error.ErrorID != EOSError.EOS_ERR_DOWNLOADING_SAME_ITEM && inItem != null)
            {
                inItem.setDownloadStateImage((inItem.getImagePath() != null) ?
                    EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE :
                    EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
            }
            return error;

        }

        /// <summary>
        /// Downloads the MPF image. It keeps its own download state, path and cancel counter,
        /// separate from the main image, so it can run alongside an image download of the same
        /// item.
        /// </summary>
        public EOSError downloadMPF(EOSItem inItem, bool execSync, Action<EOSError> inOperation, Action<int> inProgress)
        {
            EOSError error = EOSError.NOERR;
            EOSItem Item = inItem;
            EOSItem.DownloadState state;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(Item, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));
                state = Item.getDownloadStateMpf();
                EOSException.throwIf_(state != EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE &&
                                        state != EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE,
                                        new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DOWNLOADING_SAME_ITEM));
                Item.setDownloadStateMpf(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_WAIT);
                if (0 < mMpfComdLockCount)
                {
                    EOSException.throwIfSDKError_(EOSError.EOS_ERR_COMMAND_CANCELED);
                }


                EOSDownloadMpfImageCommand command =
                    new EOSDownloadMpfImageCommand(this, Item, inProgress);
                command.setLevel(3);
                Action<EOSError> Op = inOperation;
                command.setCompletion((inCommand) =>
                {
                    if (command.getError().ErrorID == 0)
                    {
                        // The command's ImagePath is stored as the MPF path, not as the image
                        // path.
                        command.Item.setMpfPath(command.ImagePath);
                        command.Item.setDownloadStateMpf(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE);
                        command.Item.setDownloadedType(EOSItem.DownloadedType.EOS_DOWNLOADED_TYPE_MPF);

                        EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DOWNLOAD_MPF, command.Item);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, ((EOSCameraCommand)inCommand).Camera, evnt);

                    }
                    else
                    {
                        if (command.getError().ErrorID == EOSError.EOS_ERR_DOWNLOAD_USER_CANCELED)
                        {

                            command.Item.setDownloadStateMpf(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
                            command.Item.setMpfPath(null);
                        }
                        else
                        {
                            command.Item.setDownloadStateMpf((command.Item.getMpfPath() != null) ?
                                EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE : EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
                        }
                    }
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            if (error.ErrorID != 0 && error.ErrorID != EOSError.EOS_ERR_DOWNLOADING_SAME_ITEM && inItem != null)
            {
                inItem.setDownloadStateMpf((inItem.getMpfPath() != null) ?
                                EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE : EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
            }
            return error;
        }

        /// <summary>
        /// Downloads part of a movie into the item's temp path. It borrows the image download state
        /// to block duplicates, and when the command completes it restores the state captured
        /// before the request.
        /// </summary>
        public EOSError downloadPartialMovie(EOSItem inItem, bool execSync, Action<EOSError> inOperation, Action<int> inProgress)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(inItem, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));
                // Any non-movie item is refused with the invalid-item error.
                EOSException.throwIf_(inItem.getItemType() != EOSItem.ItemType.EOS_ITEM_TYPE_MOVIE, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));

                EOSItem.DownloadState state = inItem.getDownloadStateImage();
                EOSException.throwIf_(state != EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE &&
                                        state != EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE,
                                        new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DOWNLOADING_SAME_ITEM));
                inItem.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_WAIT);
                if (0 < mRszComdLockCount)
                {
                    EOSException.throwIfSDKError_(EOSError.EOS_ERR_COMMAND_CANCELED);
                }


                EOSDownloadPartialMovieCommand command =
                    new EOSDownloadPartialMovieCommand(this, inItem, inProgress);
                command.setLevel(3);
                Action<EOSError> Op = inOperation;
                command.setCompletion((inCommand) =>
                {
                    if (command.getError().ErrorID == 0)
                    {
                        // The partial file goes to the temp path; the image path and its DONE/NONE
                        // state stay as they were.
                        command.Item.setTempPath(command.ImagePath);
                        command.Item.setDownloadedType(EOSItem.DownloadedType.EOS_DOWNLOADED_TYPE_PARTIAL_MOVIE);
                        EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DOWNLOAD_PARTIAL_MOVIE, command.Item);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, ((EOSCameraCommand)inCommand).Camera, evnt);
                    }
                    else
                    {
                        if (command.getError().ErrorID == EOSError.EOS_ERR_DOWNLOAD_USER_CANCELED)
                        {
                            command.Item.setImagePath(null);
                        }
                    }
                    // Restores the NONE or DONE value seen at the start, whatever the outcome.
                    command.Item.setDownloadStateImage(state);
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            if (error.ErrorID != 0 && error.ErrorID != EOSError.EOS_ERR_DOWNLOADING_SAME_ITEM && inItem != null)
            {
                inItem.setDownloadStateImage((inItem.getImagePath() != null) ?
                    EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE :
                    EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
            }
            return error;
        }

        /// <summary>
        /// Deletes an item on the camera. The item's delete-request flag blocks a second delete of
        /// the same item. On success, the completion also removes all locally cached files for it.
        /// </summary>
        public EOSError deleteItem(EOSItem inItem, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(inItem, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));

                // A repeated request is refused here. The finally block leaves the flag alone for
                // that error, so the first request's flag is not cleared by the second.
                EOSException.throwIf_(inItem.getDleteRequest(), new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DELETE_REQEST_DELETED_ITEM));
                inItem.setDleteRequest(true);

                Action<EOSError> Op = inOperation;
                EOSDeleteItemCommand command =
                    new EOSDeleteItemCommand(this, inItem);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (inCommand.getError().ErrorID == 0)
                    {
                        deleteCacheItem(((EOSDeleteItemCommand)inCommand).Item, EOSCamera.EOSDeleteTarget.EOS_DELETE_TARGET_ALL);
                    }
                    else
                    {
                        ((EOSDeleteItemCommand)inCommand).Item.setDleteRequest(false);
                    }

                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            finally
            {
                if (error.ErrorID != EOSError.EOS_ERR_DELETE_REQEST_DELETED_ITEM && inItem != null)
                {
                    inItem.setDleteRequest(false);
                }
            }
            return error;

        }

        /// <summary>
        /// Removes the local files cached for an item and resets the matching paths and states. It
        /// requires a connection and a non-zero image size. An exception partway through leaves the
        /// later categories untouched and returns UNKNOWNERROR.
        /// </summary>
        public EOSError deleteCacheItem(EOSItem inItem, EOSDeleteTarget inTarget)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(inItem, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));
                EOSException.throwIf_(inItem.getImageSize() == 0, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));

                // With EOS_DELETE_TARGET_ALL, all four blocks run, so every cached file that has a
                // path is deleted.
                if (inTarget != EOSDeleteTarget.EOS_DELETE_TARGET_THUMB_IMAGE)
                {
                    if (inItem.getImagePath() != null)
                    {
                        // FileInfo.Delete does nothing when the file is already gone, so a stale
                        // path is still cleared.
                        new FileInfo(inItem.getImagePath()).Delete();
                        inItem.setImagePath(null);
                        inItem.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
                    }
                }
                if (inTarget != EOSDeleteTarget.EOS_DELETE_TARGET_IMAGE)
                {
                    if (inItem.getThumbnailPath() != null)
                    {
                        new FileInfo(inItem.getThumbnailPath()).Delete();
                        inItem.setThumbnailPath(null);
                        inItem.setDownloadStateThumbnail(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
                    }
                }
                if (inTarget != EOSDeleteTarget.EOS_DELETE_TARGET_MPF_IMAGE)
                {
                    if (inItem.getMpfPath() != null)
                    {
                        new FileInfo(inItem.getMpfPath()).Delete();
                        inItem.setMpfPath(null);
                        inItem.setDownloadStateMpf(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
                    }
                }
                if (inTarget != EOSDeleteTarget.EOS_DELETE_TARGET_TEMP_IMAGE)
                {
                    if (inItem.getTempPath() != null)
                    {
                        new FileInfo(inItem.getTempPath()).Delete();
                        inItem.setTempPath(null);
                    }
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Cancels downloads of one item in the given category through downloadCancelOfItem.
        /// </summary>
        public EOSError downloadCancel(EOSItem inItem, EOSCancelTarget inTarget, bool inExecSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(inItem, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));
                error = downloadCancelOfItem(inItem, inTarget, inExecSync, inOperation);
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Cancels matching downloads of all items by passing a null item to the cancel command.
        /// </summary>
        public EOSError downloadCancelAll(EOSCancelTarget inTarget, bool inExecSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                error = downloadCancelOfItem(null, inTarget, inExecSync, inOperation);
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Picks the command types for the category and raises that category's cancel counter
        /// before sending, so downloads requested during the cancel are refused. The completion, or
        /// the EOSException path, lowers the same counter, keeping the counts balanced.
        /// </summary>
        EOSError downloadCancelOfItem(EOSItem inItem, EOSCancelTarget inTarget, bool inExecSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            List<EOSCommand.EOS_CommandID> commandList = new List<EOSCommand.EOS_CommandID>();
            EOSCancelTarget target = inTarget;
            try
            {
                // ALL covers five command types and all three counters; counters 0, 0, 0 become 1,
                // 1, 1 until the cancel completes.
                if (target == EOSCancelTarget.EOS_CANCEL_TARGET_ALL)
                {
                    commandList.Add(EOSCommand.EOS_CommandID.DownloadImageCommand);
                    commandList.Add(EOSCommand.EOS_CommandID.DownloadThumbCommand);
                    commandList.Add(EOSCommand.EOS_CommandID.DownloadResizeImageCommand);
                    commandList.Add(EOSCommand.EOS_CommandID.DownloadPreviewCommand);
                    commandList.Add(EOSCommand.EOS_CommandID.DownloadMpfImageCommand);
                    lock (this)
                    {
                        mRszComdLockCount++;
                        mThmComdLockCount++;
                        mMpfComdLockCount++;
                    }
                }
                else if (target == EOSCamera.EOSCancelTarget.EOS_CANCEL_TARGET_IMAGE)
                {
                    // IMAGE covers the image, resize and preview commands, all of which check
                    // mRszComdLockCount before starting.
                    commandList.Add(EOSCommand.EOS_CommandID.DownloadImageCommand);
                    commandList.Add(EOSCommand.EOS_CommandID.DownloadResizeImageCommand);
                    commandList.Add(EOSCommand.EOS_CommandID.DownloadPreviewCommand);
                    mRszComdLockCount++;
                }
                else if (target == EOSCamera.EOSCancelTarget.EOS_CANCEL_TARGET_THUMB_IMAGE)
                {
                    commandList.Add(EOSCommand.EOS_CommandID.DownloadThumbCommand);
                    mThmComdLockCount++;
                }
                else if (target == EOSCamera.EOSCancelTarget.EOS_CANCEL_TARGET_MPF_IMAGE)
                {
                    commandList.Add(EOSCommand.EOS_CommandID.DownloadMpfImageCommand);
                    mMpfComdLockCount++;
                }
                // The builder carries the command list, the item (null for all items) and the sync
                // flag.
                EOSTryCancelCommand command = new EOSTryCancelCommand.Builder(this).
                    setCommandList(commandList).
                    setItem(inItem).
                    setExecSync(inExecSync).
                    build();

                Action<EOSError> Op = inOperation;
                command.setCompletion((inCommand) =>
                {
                    if (target == EOSCancelTarget.EOS_CANCEL_TARGET_ALL)
                    {
                        lock (this)
                        {
                            mRszComdLockCount--;
                            mThmComdLockCount--;
                            mMpfComdLockCount--;
                        }
                    }
                    else if (target == EOSCamera.EOSCancelTarget.EOS_CANCEL_TARGET_IMAGE)
                    {
                        mRszComdLockCount--;
                    }
                    else if (target == EOSCamera.EOSCancelTarget.EOS_CANCEL_TARGET_THUMB_IMAGE)
                    {
                        mThmComdLockCount--;
                    }
                    else if (target == EOSCamera.EOSCancelTarget.EOS_CANCEL_TARGET_MPF_IMAGE)
                    {
                        mMpfComdLockCount--;
                    }

                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });
                // Cancels go through sendCancelCommand rather than the normal queue.
                EOSCommandProcessor.getInstance().sendCancelCommand(command);
            }
            catch (EOSException ex)
            {
                error = ex.Error;
                // Undoes the increment above when sending throws an EOSException, so the category
                // is not left blocked.
                if (target == EOSCamera.EOSCancelTarget.EOS_CANCEL_TARGET_ALL)
                {
                    lock (this)
                    {
                        mRszComdLockCount--;
                        mThmComdLockCount--;
                        mMpfComdLockCount--;
                    }
                }
                else if (target == EOSCamera.EOSCancelTarget.EOS_CANCEL_TARGET_IMAGE)
                {
                    mRszComdLockCount--;
                }
                else if (target == EOSCamera.EOSCancelTarget.EOS_CANCEL_TARGET_THUMB_IMAGE)
                {
                    mThmComdLockCount--;
                }
                else if (target == EOSCamera.EOSCancelTarget.EOS_CANCEL_TARGET_MPF_IMAGE)
                {
                    mMpfComdLockCount--;
                }
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Sets an item's rating on the camera; items marked as coming from another camera are
        /// refused.
        /// </summary>
        public EOSError setRating(EOSItem inItem, int inRating, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIf_(inItem.getIsOtherCamera(), new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_RATING_OTHER_CAMERA_ITEM));
                Action<EOSError> Op = inOperation;

                EOSSetRatingCommand command =
                    new EOSSetRatingCommand(this, inItem, inRating);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }
        /// <summary>
        /// Asks whether the storage holds camera objects. The callback gets the command's
        /// IsFileExist flag together with the error.
        /// </summary>
        public EOSError cameraObjectExistInStorage(EOSStorageInfo inStorageInfo, bool execSync, Action<EOSError, bool> inOperation)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(inStorageInfo, EOSError.PARAMERROR);

                Action<EOSError, bool> userOperation = inOperation;
                EOSGetCameraObjectExistCommand command =
                    new EOSGetCameraObjectExistCommand(this, inStorageInfo);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (userOperation != null)
                    {
                        userOperation(inCommand.getError(), ((EOSGetCameraObjectExistCommand)inCommand).IsFileExist);
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Toggles the movie switch: true sends 1, false sends 0.
        /// </summary>
        public EOSError movieSw(bool inOnOff, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);

                Action<EOSError> Op = inOperation;
                EOSMovieSelectSwCommand command =
                    new EOSMovieSelectSwCommand(this, (inOnOff == true) ? 1 : 0);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Locks without asking for live view to be turned off.
        /// </summary>
        public EOSError UILock()
        {
            return UILock(false);
        }

        /// <summary>
        /// Nested UI lock. Only the first lock goes to the camera, synchronously and under
        /// lock(this), and its completion raises the count to 1 on success; later calls just
        /// increment. Example: three calls send one command and leave the count at 3.
        /// </summary>
        public EOSError UILock(bool isLvOff)
        {
            EOSError error = EOSError.NOERR;
            // isLvOff is sent as 1 or 0 together with the lock status.
            int lvOffState = isLvOff ? 1 : 0;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);

                EOSSendStatusCommand command =
                    new EOSSendStatusCommand(this, 0, lvOffState);
                command.setCompletion((inCommand) =>
                {
                    if (((EOSSendStatusCommand)inCommand).getError().ErrorID == 0)
                    {
                        mLockCount++;
                    }
                });
                lock (this)
                {
                    // A failed first lock leaves the count at 0, so the next call tries the camera
                    // again.
                    if (mLockCount == 0)
                    {
                        error = EOSCommandProcessor.getInstance().sendCommand(command);
                    }
                    else
                    {
                        mLockCount++;
                    }
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Releases one UI lock level, or all of them with ALL_CLEAR. The camera is unlocked only
        /// when the count is 1, or above 0 with ALL_CLEAR; otherwise a positive count is just
        /// decremented. A count of 0 is left alone and NOERR returned.
        /// </summary>
        public EOSError UIUnlock(EOSLockType type)
        {
            EOSError error = EOSError.NOERR;
            EOSLockType lockType = type;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);

                EOSSendStatusCommand command =
                    new EOSSendStatusCommand(this, 1, 0);
                command.setCompletion((inCommand) =>
                {
                    if (((EOSSendStatusCommand)inCommand).getError().ErrorID == 0)
                    {
                        // Example: count 3 with ALL_CLEAR sends the unlock and sets 0, while count
                        // 3 with NOMAL only drops to 2 without a command.
                        if (lockType == EOSLockType.EOS_LOCK_TYPE_ALL_CLEAR)
                        {
                            mLockCount = 0;
                        }
                        else
                        {
                            mLockCount--;
                        }
                    }
                });


                lock (this)
                {
                    // When the camera is contacted, the count changes only in the completion, so a
                    // failed unlock keeps the current level.
                    if (mLockCount == 1 || (0 < mLockCount && type == EOSLockType.EOS_LOCK_TYPE_ALL_CLEAR))
                    {
                        //UI_Unlock
                        error = EOSCommandProcessor.getInstance().sendCommand(command);
                    }
                    else if (0 < mLockCount)
                    {
                        mLockCount--;
                    }
                }

            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Reads the camera's volumes and merges them into the storage list by handle: a known
        /// handle gets fresh volume info, and a new one is appended. Failed SDK calls skip that
        /// volume, and the method always returns NOERR.
        /// </summary>
        EOSError updateStorageInfo()
        {
            EOSError error = EOSError.NOERR;
            int count;
            IntPtr vol = EDSDK.OBJ_NULL;
            List<EOSStorageInfo> StorageInfoList = null;
            EDSDK.ObjectContainer container = new EDSDK.ObjectContainer();
            if (mStorageInfoList == null)
            {
                StorageInfoList = new List<EOSStorageInfo>();
            }
            else
            {
                StorageInfoList = mStorageInfoList;
            }

            // Get number of storage
            if (EDSDK.EdsGetChildCount(mCameraRef, out count) == EDSDK.EDS_ERR_OK)
            {
                // Acquire and register storage information
                for (int i = 0; i < count; i++)
                {
                    // Index-based walk over the camera's child volumes.
                    if (EDSDK.EdsGetChildAtIndex(mCameraRef, i, out vol) == EDSDK.EDS_ERR_OK)
                    {
                        EDSDK.EdsVolumeInfo volumeInfo;
                        if (EDSDK.EdsGetVolumeInfo(vol, out volumeInfo) == EDSDK.EDS_ERR_OK)
                        {
                            bool exist = false;
                            foreach (EOSStorageInfo storageInfo in StorageInfoList)
                            {
                                if (storageInfo.VolumeRef == vol)
                                {
                                    storageInfo.VolumeInfo = new EDSDK.VolumeInfo(volumeInfo);
                                    exist = true;
                                    break;
                                }
                            }
                            if (exist == false)
                            {
                                // New entries start with 0 as the second constructor argument.
                                EOSStorageInfo storageInfo = new EOSStorageInfo(vol, 0);
                                storageInfo.VolumeInfo = new EDSDK.VolumeInfo(volumeInfo);
                                StorageInfoList.Add(storageInfo);
                            }

                            EDSDK.EdsRelease(vol);
                        }
                    }
                }

            }
            mStorageInfoList = StorageInfoList;

            return error;
        }

        /// <summary>
        /// Finds the detected camera among the SDK's camera list, opens a session and loads the
        /// basic identity. Calling it while connected returns SEQUENCEERROR. Any failure calls
        /// disconnect and leaves mCameraRef at OBJ_NULL.
        /// </summary>
        public EOSError connect()
        {
            EOSError error = EOSError.NOERR;
            IntPtr camera = EDSDK.OBJ_NULL;
            IntPtr camList = EDSDK.OBJ_NULL;

            try
            {
                EOSException.throwIf_(mIsConnected, EOSError.SEQUENCEERROR);

                // Stays false until the session is open and the storage info has been read.
                mIsConnected = false;

                if (mProductId != null)
                {
                    // A USB detection opens the USB device before the camera list is read.
                    EOSException.throwIfSDKError_(EOSCore.getInstance().openUsbDevice(mProductId));
                }

                EOSException.throwIfSDKError_(EDSDK.EdsGetCameraList(out camList));



                EOSException.throwIfSDKError_(EDSDK.EdsGetChildCount(camList, out int count));

                for (int num = 0; num < count; num++)
                {
                    EOSException.throwIfSDKError_(EDSDK.EdsGetChildAtIndex(camList, num, out camera));


                    // Without direct connect, a camera matches by UPnP MAC text or, for USB
                    // detections, by numeric product ID. With direct connect it matches by port
                    // name. Each non-matching handle is released at once.
                    if (EOSCore.getDirectConnect() == false)
                    {
                        EDSDK.UPnPDeviceInfo upnpdi = null;
                        // String == comparison, so the MAC texts must match exactly, including
                        // case and separators.
                        if ((EDSDK.EdsGetUPnPDeviceInfo(camera, out upnpdi) == EDSDK.EDS_ERR_OK) && upnpdi.mMacAddress == mMacAddress)
                        {
                            break;
                        }

                        EDSDK.USBDeviceInfo usbdi = null;

                        // Int32.Parse throws FormatException for a non-numeric product ID, which
                        // the general catch turns into UNKNOWNERROR.
                        if (mProductId != null && (EDSDK.EdsGetUSBDeviceInfo(camera, out usbdi) == EDSDK.EDS_ERR_OK) && usbdi.mProductId == Int32.Parse(mProductId))
                        {

                            break;
                        }
                        EDSDK.EdsRelease(camera);
                        camera = EDSDK.OBJ_NULL;
                    }
                    else
                    {
                        // Compares with the handle's uppercase hex text; a handle value of 0x1A2B
                        // gives "1A2B".
                        if (mPortName == camera.ToString("X"))
                        {
                            break;
                        }
                        EDSDK.EdsRelease(camera);
                        camera = EDSDK.OBJ_NULL;
                    }
                }


                // Fails the connect when no camera matched or the list was empty.
                EOSException.throwIf_(camera == EDSDK.OBJ_NULL);

                // Stored before the session opens; if connect later fails, the check at the end of
                // the method clears it.
                mCameraRef = camera;

                // A fixed property write that must succeed before the event handlers are
                // installed; the raw values are passed as they are.
                EOSException.throwIfSDKError_(EDSDK.EdsSetPropertyData(camera, 16777216, EDSDK.EdsDataType.UInt32,
                    8929, 3155));

                //property event handler
                propertyEventHandler = handlePropertyEvent;
                // Handlers are registered before the session opens, so events may arrive while
                // mIsConnected is still false; handlePropertyEvent runs its commands inline in
                // that case.
                EOSException.throwIfSDKError_(EDSDK.EdsSetPropertyEventHandler(camera, 256,
                 propertyEventHandler, IntPtr.Zero));

                //object event handler
                objectEventHandler = handleObjectEvent;
                EOSException.throwIfSDKError_(EDSDK.EdsSetObjectEventHandler(camera, 512u,
                objectEventHandler, IntPtr.Zero));

                //camera state event handler
                stateEventHandler = handleCameraStateEvent;
                EOSException.throwIfSDKError_(EDSDK.EdsSetCameraStateEventHandler(camera, 768u,
                stateEventHandler, IntPtr.Zero));

                int dataBuffer = 0;
                EDSDK.EdsGetPropertyData(camera, 251658248, 0, out dataBuffer);
                // Any non-zero value marks the camera as DC-IML, which several capability methods
                // check before the model ID.
                mIsDCIMLCamera = (dataBuffer != 0);

                EOSException.throwIfSDKError_(EDSDK.EdsOpenSession(camera));

                // Reads the storage volumes before the camera counts as connected;
                // handleCtgInfoCheckCompleted keeps retrying while the list is null.
                updateStorageInfo();

                // From here on, requests pass their connection check, even though the MAC, name
                // and model ID are still being read.
                mIsConnected = true;

                if (EDSDK.EdsGetPropertyData(camera, EOSProperty.EOS_PropID_MACAddress, 0, out byte[] addrarr) == EDSDK.EDS_ERR_OK)
                {
                    // Fewer than six bytes leaves the previous MAC text in place but still copies
                    // the bytes into the raw holder.
                    if (addrarr.Length >= 6)
                    {
                        // Formats the first six bytes as two uppercase hex digits each, joined by
                        // colons; a byte of 10 gives "0A".
                        mMacAddress = string.Format("{0:X2}", (byte)(addrarr[0] & 0xff)) + ":" + string.Format("{0:X2}", (byte)(addrarr[1] & 0xff)) + ":" + string.Format("{0:X2}", (byte)(addrarr[2] & 0xff)) + ":" + string.Format("{0:X2}", (byte)(addrarr[3] & 0xff)) + ":" + string.Format("{0:X2}", (byte)(addrarr[4] & 0xff)) + ":" + string.Format("{0:X2}", (byte)(addrarr[5] & 0xff));
                    }
                    mMacAddressData.setMacAddress(addrarr);
                }
                if (EDSDK.EdsGetPropertyData(camera, EOSProperty.EOS_PropID_ProductName, 0, out string name) == EDSDK.EDS_ERR_OK)
                {
                    mCameraName = name;
                }
                // The return code is ignored; mModelID receives whatever the call writes to its
                // out parameter.
                EDSDK.EdsGetPropertyData(camera, EOSProperty.EOS_PropID_ModelID, 0, out mModelID);


                // Creates the first two cache directories named in sCacheDir; errors are ignored
                // so they cannot fail the connect.
                for (int i = 0; i < 2; i++)
                {
                    try
                    {
                        string dir = EOSCore.getInstance().getCacheDir() + "/" + sCacheDir[i];
                        if (Directory.Exists(dir) == false)
                        {

                            Directory.CreateDirectory(dir);
                        }

                    }
                    catch (Exception)
                    {
                    }
                }


            }
            catch (EOSException ex)
            {
                error = ex.Error;
                disconnect();
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
                disconnect();
            }
            // Clears the stored handle whenever connect ends without the connected flag set.
            if (mIsConnected == false)
            {
                mCameraRef = EDSDK.OBJ_NULL;
            }


            return error;
        }

        /// <summary>
        /// Tears down a connected camera. It stops live view, drops queued commands, detaches the
        /// SDK handlers, closes the session and releases its handle, then releases the catalog
        /// handle, deletes cache files and drops the item database. It returns at once when not
        /// connected; exceptions are swallowed and the flag is cleared in finally.
        /// </summary>
        public void disconnect()
        {
            if (mIsConnected == false)
            {
                return;
            }

            try
            {
                EOSLiveViewManager.getInstance().stopLiveView();
                // Clears the command processor's queue through removeCommandAll.
                EOSCommandProcessor.getInstance().removeCommandAll();

                if (mStorageInfoList != null)
                {
                    mStorageInfoList.Clear();
                    mStorageInfoList = null;
                }
                if (mCameraRef != EDSDK.OBJ_NULL)
                {
                    // Handlers are set to null before the session closes and the handle is
                    // released.
                    EDSDK.EdsSetPropertyEventHandler(mCameraRef, 256, null, IntPtr.Zero);
                    EDSDK.EdsSetObjectEventHandler(mCameraRef, 512u, null, IntPtr.Zero);
                    EDSDK.EdsSetCameraStateEventHandler(mCameraRef, 768u, null, IntPtr.Zero);

                    EDSDK.EdsCloseSession(mCameraRef);

                    EDSDK.EdsRelease(mCameraRef);

                    mCameraRef = EDSDK.OBJ_NULL;
                }
                // Cleared here as well as in finally, so the steps after this line already see a
                // disconnected camera.
                mIsConnected = false;

                if (mCtgRef != EDSDK.OBJ_NULL)
                {
                    EDSDK.EdsRelease(mCtgRef);
                    mCtgRef = EDSDK.OBJ_NULL;
                }

                // deleteAllCacheFiles is static and removes directories under the core cache path,
                // not files of this camera alone.
                deleteAllCacheFiles();

                mCameraItemDatabase = null;
            }
            catch (Exception)
            {
            }
            finally
            {

                mIsConnected = false;
            }

        }

        /// <summary>
        /// Recursively deletes the first two cache directories; a failure on one does not stop the
        /// other.
        /// </summary>
        public static void deleteAllCacheFiles()
        {
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    string dir = EOSCore.getInstance().getCacheDir() + "/" + sCacheDir[i];
                    if (Directory.Exists(dir) == true)
                    {
                        Directory.Delete(dir, true);
                    }

                }
                catch (Exception)
                {
                }
            }
        }

        //sync method
        void notifyPropertyChanged(int inPropertyID)
        {
            // Fires an event only for IDs that getProperty maps. An unknown ID, or a private-key
            // ID while the key is off, is silently ignored.
            EOSProperty property = getProperty(inPropertyID);
            if (property != null)
            {
                EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_PROPERTY_CHANGED, property);
                EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, this, evnt);

            }

        }

        /// <summary>
        /// Maps a property ID to its cached EOSProperty. The base set always resolves, and a second
        /// set resolves only after enablePrivateKey. Anything else gives null, which setProperty,
        /// setPropertyDesc and notifyPropertyChanged treat as "ignore".
        /// </summary>
        public EOSProperty getProperty(int inPropertyID)
        {
            switch (inPropertyID)
            {
                case EOSProperty.EOS_PropID_AEMode:
                    return mAEMode;
                case EOSProperty.EOS_PropID_Tv:
                    return mTv;
                case EOSProperty.EOS_PropID_Av:
                    return mAv;
                case EOSProperty.EOS_PropID_ISOSpeed:
                    return mISO;
                case EOSProperty.EOS_PropID_MeteringMode:
                    return mMeteringMode;
                case EOSProperty.EOS_PropID_ImageQuality:
                    return mImageQuality;
                case EOSProperty.EOS_PropID_AFMode:
                    return mAFMode;
                case EOSProperty.EOS_PropID_DriveMode:
                    return mDriveMode;
                case EOSProperty.EOS_PropID_WhiteBalance:
                    return mWB;
                case EOSProperty.EOS_PropID_ExposureCompensation:
                    return mExpComp;
                case EOSProperty.EOS_PropID_Record:
                    return mRecord;
                case EOSProperty.EOS_PropID_Evf_Mode:
                    return mEvfMode;
                case EOSProperty.EOS_PropID_Evf_AFMode:
                    return mEvfAfMode;
                case EOSProperty.EOS_PropID_AvailableShots:
                    return mAvailableShots;
                case EOSProperty.EOS_PropID_BatteryLevel:
                    return mBatteryLevel;
                case EOSProperty.EOS_PropID_Evf_OutputDevice:
                    return mLiveViewState;
                case EOSProperty.EOS_PropID_ShowImageConfig:
                    return mShowImageConfig;
                case EOSProperty.EOS_PropID_CFn:
                    return mCFn;
                case EOSProperty.EOS_PropID_TempStatus:
                    return mTempStatus;

                case EOSProperty.EOS_PropID_LensStatus:
                    return mLensStatus;
                case EOSProperty.EOS_PropID_FixedMovie:
                    return mFixedMovie;
                case EOSProperty.EOS_PropID_PowerZoom_Speed:
                    return mPowerZoomSpeed;
                case EOSProperty.EOS_PropID_CurrentStorage:
                    return mCurrentStorage;
                // Raw IDs matching those given to the DC properties in the constructor.
                case 16778752:
                    return mDCZoom;
                case 16778753:
                    return mDCStrobe;
                case 16778755:
                    return mDCConnectTrigger;
                case 16778756:
                    return mDCChangeCameraMode;
                default:
                    // With the key off, these IDs give null although their properties exist and
                    // their getters return them.
                    if (sOpenPrivateKey)
                    {
                        switch (inPropertyID)
                        {
                            case EOSProperty.EOS_PropID_UTCTime:
                                return mUtcDate;
                            case EOSProperty.EOS_PropID_SummerTimeSetting:
                                return mSummerTime;
                            case EOSProperty.EOS_PropID_TimeZone:
                                return mTimeZone;
                            case EOSProperty.EOS_PropID_Aspect:
                                return mAspect;
                            case EOSProperty.EOS_PropID_Evf_CFilterKind:
                                return mCreativeFilter;
                            case EOSProperty.EOS_PropID_MovieParam:
                                return mMovieSetting;
                            case EOSProperty.EOS_PropID_CotinuousAfMode:
                                return mContinuousAf;
                            case EOSProperty.EOS_PropID_MovieServoAf:
                                return mMovieServoAf;
                            case EOSProperty.EOS_PropID_NfcAppliInfo:
                                return mNfc;
                            case EOSProperty.EOS_PropID_MirrorUpSetting:
                                return mMirrorUp;
                            case EOSProperty.EOS_PropID_PushMode:
                                return mPushMode;
                            case EOSProperty.EOS_PropID_AvailableImageSize:
                                return mAvailableImageSize;
                            case EOSProperty.EOS_PropID_AEModeMovie:
                                return mAEModeMovie;
                            case 16777241:
                                return mSelnevelLogGamma;
                            case EOSProperty.EOS_PropID_Wft_NetworkSetInfo:
                                return mWftNetworkSetInfo;
                            case EOSProperty.EOS_PropID_Wft_NetInfo:
                                return mWftNetInfo;
                            case EOSProperty.EOS_PropID_Wft_ActInfo:
                                return mWftActInfo;
                            default:
                                return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Stores a value reported by the camera into the cached property; unknown IDs are dropped.
        /// Two IDs are wrapped in data objects, a custom function value is also indexed by its Id,
        /// and a lens status of 0 resets the power zoom state.
        /// </summary>
        public void setProperty(int inPropertyID, object inData)
        {
            EOSProperty property = getProperty(inPropertyID);
            if (property != null)
            {
                if (inPropertyID == EOSProperty.EOS_PropID_Evf_OutputDevice)
                {
                    property.Data = new EOSData.EOSLiveViewState(inData);
                }
                else if (inPropertyID == EOSProperty.EOS_PropID_MovieParam)
                {
                    // Unboxes as int, so the movie parameter must arrive as a boxed int.
                    int cData = (int)inData;
                    property.Data = new EOSData.EOSMovieParam(cData);
                }
                else
                {
                    property.Data = inData;
                    if (inPropertyID == EOSProperty.EOS_PropID_CFn)
                    {
                        EOSData.EOSCustomFunction func = (EOSData.EOSCustomFunction)inData;
                        // Dictionary.Add throws ArgumentException when a function with the same Id
                        // is already present.
                        mCustomFunction.Add(func.Id, func);
                    }
                    else if (inPropertyID == EOSProperty.EOS_PropID_LensStatus)
                    {
                        // Example: a lens status of 0 stores 0 in the property and sets
                        // mPowerZoomStatus to 0; any other value leaves the zoom status alone.
                        if ((int)inData == 0)
                        {
                            setPowerZoomStatus(0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores display info from the camera: IDs 2, 1, 3, 5 and 7 go to the Av, Tv, ISO, MesComp
        /// and CountDown objects. The first event creates the object and later ones update it in
        /// place. Other IDs return null and cause no event.
        /// </summary>
        private EOSDispInfo setDispInfo(int inDispInfoID, int inKind, int inValue)
        {
            EOSDispInfo disp = null;
            switch (inDispInfoID)
            {
                case 2:
                    if (mAvDisp == null)
                    {
                        mAvDisp = EOSDispInfo.createIntData(2, inKind, inValue);
                    }
                    else
                    {
                        mAvDisp.setKind(inKind);
                        mAvDisp.setValue(inValue);
                    }
                    disp = mAvDisp;
                    break;
                case 1:
                    if (mTvDisp == null)
                    {
                        mTvDisp = EOSDispInfo.createIntData(1, inKind, inValue);
                    }
                    else
                    {
                        mTvDisp.setKind(inKind);
                        mTvDisp.setValue(inValue);
                    }
                    disp = mTvDisp;
                    break;
                case 3:
                    if (mISODisp == null)
                    {
                        mISODisp = EOSDispInfo.createIntData(3, inKind, inValue);
                    }
                    else
                    {
                        mISODisp.setKind(inKind);
                        mISODisp.setValue(inValue);
                    }
                    disp = mISODisp;
                    break;
                case 5:
                    if (mMesComp == null)
                    {
                        mMesComp = EOSDispInfo.createIntData(5, inKind, inValue);
                    }
                    else
                    {
                        mMesComp.setKind(inKind);
                        mMesComp.setValue(inValue);
                    }
                    disp = mMesComp;
                    break;
                case 7:
                    if (mCountDown == null)
                    {
                        mCountDown = EOSDispInfo.createIntData(7, inKind, inValue);
                    }
                    else
                    {
                        mCountDown.setKind(inKind);
                        mCountDown.setValue(inValue);
                    }
                    disp = mCountDown;
                    break;
                default:
                    break;
            }
            return disp;
        }

        /// <summary>
        /// -1 until the first reported display state.
        /// </summary>
        public int getDispInfoState()
        {
            return mDispInfoState;
        }

        void setDispInfoState(int inDispInfoState)
        {
            mDispInfoState = inDispInfoState;
            return;
        }

        /// <summary>
        /// Stores the camera's allowed values for a property. At most NumElements entries are
        /// copied from PropDesc, and for the movie parameter each is wrapped in EOSMovieParam. The
        /// access value is set to NumElements.
        /// </summary>
        public void setPropertyDesc(int inPropertyID, EDSDK.EdsPropertyDesc inPropertyDesc)
        {
            EOSProperty property = getProperty(inPropertyID);
            if (property != null)
            {
                if (inPropertyID == EOSProperty.EOS_PropID_MovieParam)
                {
                    List<object> availList = new List<object>();
                    foreach (int data in inPropertyDesc.PropDesc)
                    {

                        availList.Add(new EOSData.EOSMovieParam(data));
                        // Example: NumElements 3 copies the first three entries and stops, however
                        // long PropDesc is.
                        if (inPropertyDesc.NumElements <= availList.Count)
                        {
                            break;
                        }
                    }
                    property.setAvailList(availList);
                }
                else
                {
                    List<object> availList = new List<object>();

                    // With NumElements 0 the general list stays empty.
                    if (inPropertyDesc.NumElements > 0)
                    {
                        foreach (int data in inPropertyDesc.PropDesc)
                        {
                            availList.Add(data);
                            if (inPropertyDesc.NumElements <= availList.Count)
                            {
                                break;
                            }
                        }
                    }
                    property.setAvailList(availList);
                }
                property.setPropAccess(inPropertyDesc.NumElements);
            }
        }

        /// <summary>
        /// SDK property callback. Code 257 queues a read of the property value, code 258 queues a
        /// read of its allowed values, and other codes are ignored. The SDK always gets EDS_ERR_OK
        /// back.
        /// </summary>
        int handlePropertyEvent(int inEvent, int inPropertyID, int inParam, IntPtr inCon)
        {
            EOSCameraCommand command = null;
            EOSCamera camera = EOSCore.getInstance().getConnectedCamera();
            switch (inEvent)
            {
                case 257:
                    command = new EOSGetPropertyCommand(this, inPropertyID, inParam);
                    command.setLevel(2);
                    command.setCompletion((inCommand) =>
                    {
                        int propertyID = ((EOSGetPropertyCommand)inCommand).PropertyID;
                        ((EOSCameraCommand)inCommand).Camera.notifyPropertyChanged(propertyID);
                        // The live-view output property also starts or stops the live-view
                        // manager, depending on whether RemoteState is non-zero, then calls
                        // conditionUpdate.
                        if (propertyID == EOSProperty.EOS_PropID_Evf_OutputDevice)
                        {
                            EOSProperty property = ((EOSCameraCommand)inCommand).Camera.getProperty(propertyID);
                            if (property != null)
                            {
                                if (((EOSData.EOSLiveViewState)property.Data).RemoteState != 0)
                                {
                                    EOSLiveViewManager.getInstance().startLiveView();
                                }
                                else
                                {
                                    EOSLiveViewManager.getInstance().stopLiveView();
                                }
                                EOSLiveViewManager.getInstance().conditionUpdate();
                            }
                        }

                    });
                    break;

                case 258:
                    command = new EOSGetPropertyDescCommand(this, inPropertyID);
                    command.setLevel(2);
                    command.setCompletion((inCommand) =>
                    {
                        // Fires the list-changed event with whatever getProperty returns, which is
                        // null for unmapped IDs.
                        EOSProperty property = ((EOSCameraCommand)inCommand).Camera.getProperty(((EOSGetPropertyDescCommand)inCommand).PropertyID);
                        EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_PROPERTY_AVAILLIST_CHANGED, property);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, ((EOSCameraCommand)inCommand).Camera, evnt);

                    });
                    break;

                default:
                    break;
            }
            if (command != null)
            {
                // While mIsConnected is false, as during connect, the command runs inline on the
                // callback thread instead of being queued.
                if (isConnected() == false)
                {
                    command.executeCommand();
                    command.notifyCompletion(true);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }

            return EDSDK.EDS_ERR_OK;
        }


        /// <summary>
        /// SDK object callback. Each handled event queues a command whose completion updates the
        /// item database or the import data and broadcasts an event. The event's own reference is
        /// released at the end of each case; cases that use it later take an extra retain first.
        /// </summary>
        int handleObjectEvent(int inEvent, IntPtr inRef, IntPtr inContext)
        {
            EOSCameraCommand command = null;

            switch (inEvent)
            {
                // A transfer request gets its own command, which holds a reference retained here.
                // Its completion releases that reference, separately from the release of the
                // event's reference at the end of this case.
                case 520:
                    EDSDK.EdsRetain(inRef);
                    command = new EOSRequestTransferCommand(this, inRef);

                    command.setCompletion((inCommand) =>
                    {
                        EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_ITEM_REQUEST_TRANSFER, ((EOSRequestTransferCommand)inCommand).Item);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, ((EOSCameraCommand)inCommand).Camera, evnt);
                        EDSDK.EdsRelease(((EOSRequestTransferCommand)inCommand).Ref);
                    });
                    if (command != null)
                    {
                        EOSCommandProcessor.getInstance().postCommand(command);
                    }

                    EDSDK.EdsRelease(inRef);
                    break;
                // New object: the walk turns the reference into an item. The first item is added
                // to the private database, which is created empty if none exists, and ITEM_ADDED
                // fires for typed items.
                case 516:
                    command = new EOSDirectoryTreeCommand(this, EDSDK.OBJ_NULL, inRef, false);

                    command.setCompletion((inCommand) =>
                    {
                        List<EOSItem> PublicItemList = ((EOSDirectoryTreeCommand)inCommand).getItemList();
                        if (PublicItemList.Count != 0)
                        {
                            EOSCamera camera = ((EOSDirectoryTreeCommand)inCommand).Camera;
                            EOSItem item = PublicItemList[0];
                            if (camera.getCameraItemDatabasePrivate() == null)
                            {
                                camera.setCameraItemDatabasePrivate(EOSItemDatabase.NewInstanceWithEmpty());
                            }

                            if (camera.getCameraItemDatabasePrivate() != null)
                            {
                                camera.getCameraItemDatabasePrivate().addItem(item);
                            }

                            if (item.getItemType() != 0 && item.getItemType() != EOSItem.ItemType.EOS_ITEM_TYPE_UNKNOWN)
                            {
                                EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_ITEM_ADDED, item);
                                EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, ((EOSCameraCommand)inCommand).Camera, evnt);
                            }
                            if (camera.getCameraItemDatabase() != null)
                            {
                                EOSItem.ItemType Type = item.getItemType();
                                int changeInfo = 4;
                                // Change info 4 is sent whenever the filter value is non-zero.
                                if (camera.getCameraItemDatabase().getFilterNotifyChangeInfo() != 0)
                                {
                                    Dictionary<string, object> evData = new Dictionary<string, object>();
                                    evData["EOS_ITEM_DATABASE"] = camera.getCameraItemDatabase();
                                    evData["EOS_CHANGE_INFO"] = changeInfo;

                                    EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DATABASE_INFO_CHANGED, evData);
                                    EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, camera, evnt);
                                }
                            }
                        }
                    });
                    if (command != null)
                    {
                        EOSCommandProcessor.getInstance().postCommand(command);
                    }

                    EDSDK.EdsRelease(inRef);
                    break;
                // A removed object is looked up in the private database by its reference. When it
                // is not found, a directory walk on the same reference is queued so that removal
                // listeners still get an item to report. The completion holds its own reference
                // to it until then, as the event's reference is released right after posting.
                case 517:
                    command = new EOSCameraCommand(this);
                    EDSDK.EdsRetain(inRef);
                    command.setCompletion((inCommand) =>
                    {
                        EOSItem item = null;
                        EOSCamera camera = ((EOSCameraCommand)inCommand).Camera;
                        EOSItemDatabase cameraItemDatabase = camera.getCameraItemDatabasePrivate();
                        if (cameraItemDatabase != null)
                        {
                            item = (cameraItemDatabase.findItemWithItemRef(inRef));
                            cameraItemDatabase.removeItem(item);
                        }
                        Action<EOSItem> dirItemRemoved = (inItem) =>
                        {
                            if (inItem.getItemType() != 0 && inItem.getItemType() != EOSItem.ItemType.EOS_ITEM_TYPE_UNKNOWN)
                            {
                                EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_ITEM_REMOVED, inItem);
                                EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, inContext, evnt);
                            }
                            if (camera.getCameraItemDatabase() != null)
                            {
                                int changeInfo = 8;
                                if ((camera.getCameraItemDatabase().getFilterNotifyChangeInfo() & changeInfo) != 0)
                                {
                                    Dictionary<string, object> evData = new Dictionary<string, object>();
                                    evData["EOS_ITEM_DATABASE"] = camera.getCameraItemDatabase();
                                    evData["EOS_CHANGE_INFO"] = changeInfo;
                                    EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DATABASE_INFO_CHANGED, evData);
                                    EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, inContext, evnt);
                                }

                            }
                        };

                        if (item == null)
                        {
                            EOSCommand dcommand = new EOSDirectoryTreeCommand(camera, EDSDK.OBJ_NULL, inRef, false);
                            dcommand.setCompletion((inComCommand) =>
                            {
                                if (inComCommand.getError().ErrorID == 0)
                                {
                                    List<EOSItem> PublicItemList = ((EOSDirectoryTreeCommand)inComCommand).getItemList();
                                    if (PublicItemList.Count != 0)
                                    {
                                        dirItemRemoved(PublicItemList[0]);
                                    }
                                }
                            });
                            if (dcommand != null)
                            {
                                EOSCommandProcessor.getInstance().postCommand(dcommand);
                            }
                        }
                        else
                        {
                            dirItemRemoved(item);
                        }
                        EDSDK.EdsRelease(inRef);
                    });
                    if (command != null)
                    {
                        EOSCommandProcessor.getInstance().postCommand(command);
                    }

                    EDSDK.EdsRelease(inRef);
                    break;
                // Changed directory: the walk's items replace the entries under that directory.
                // Each dropped item fires ITEM_REMOVED, and change info 8 goes out when the filter
                // has bit 8 set.
                case 515:
                    command = new EOSDirectoryTreeCommand(this, EDSDK.OBJ_NULL, inRef);
                    command.setCompletion((inCommand) =>
                    {
                        if (inCommand.getError().ErrorID == 0)
                        {
                            EOSCamera cameraTemp = ((EOSDirectoryTreeCommand)inCommand).Camera;
                            if (cameraTemp.getCameraItemDatabasePrivate() != null)
                            {
                                cameraTemp.getCameraItemDatabasePrivate().clearCache();

                                List<EOSItem> PublicItemList = ((EOSDirectoryTreeCommand)inCommand).getItemList();
                                List<EOSItem> oldItemList = cameraTemp.getCameraItemDatabasePrivate().updateDirectoryItemRef(inRef, PublicItemList);
                                foreach (EOSItem item in oldItemList)
                                {
                                    EOSItem.ItemType type = item.getItemType();
                                    EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_ITEM_REMOVED, item);
                                    EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, inContext, evnt);
                                }

                                if ((oldItemList.Count != 0) && (cameraTemp.getCameraItemDatabase() != null))
                                {
                                    int changeInfo = 8;
                                    if ((cameraTemp.getCameraItemDatabase().getFilterNotifyChangeInfo() & changeInfo) != 0)
                                    {
                                        Dictionary<string, object> evData = new Dictionary<string, object>();
                                        evData["EOS_ITEM_DATABASE"] = cameraTemp.getCameraItemDatabase();
                                        evData["EOS_CHANGE_INFO"] = changeInfo;
                                        EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DATABASE_INFO_CHANGED, evData);
                                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, inContext, evnt);
                                    }
                                }
                            }
                        }
                    });
                    if (command != null)
                    {
                        EOSCommandProcessor.getInstance().postCommand(command);
                    }

                    EDSDK.EdsRelease(inRef);
                    break;
                case 519:
                    command = new EOSCameraCommand(this);
                    break;
                // Storage event: volume info is read from the reference and matched against each
                // known storage.
                case 514:
                    //Acquire the EOSCamera and Release
                    EOSCamera sTemp = this;
                    int volumeId = 0;

                    //Update StorageInfo
                    foreach (EOSStorageInfo info in sTemp.getStorageInfoList())
                    {
                        if (EDSDK.EdsGetVolumeInfo(inRef, out EDSDK.EdsVolumeInfo lvInfo) == EDSDK.EDS_ERR_OK)
                        {
                            EDSDK.VolumeInfo volumeInfo = new EDSDK.VolumeInfo(lvInfo);
                            volumeId = volumeInfo.mStorageID;
                            // The lowest bit is ignored, so storage IDs 0x00010000 and 0x00010001
                            // match each other.
                            if ((info.StorageId & 0xFFFFFFFE) == (volumeId & 0xFFFFFFFE))
                            {
                                info.VolumeRef = inRef;
                                info.VolumeInfo = volumeInfo;
                                if (sTemp.getCameraItemDatabasePrivate() != null)
                                {
                                    // A database that targets this storage, or one whose target
                                    // has storage ID 0, is emptied and refilled by a new walk
                                    // posted here.
                                    if (sTemp.getCameraItemDatabasePrivate().getTargetStorage().StorageId == 0 ||
                                        sTemp.getCameraItemDatabasePrivate().getTargetStorage().StorageId == volumeId)
                                    {
                                        sTemp.getCameraItemDatabasePrivate().setItems(null);
                                        EOSDirectoryTreeCommand command2 = new EOSDirectoryTreeCommand(sTemp, inRef, EDSDK.OBJ_NULL);
                                        command2.setCompletion((inCommand) =>
                                        {
                                            if (inCommand.getError().ErrorID == 0)
                                            {
                                                List<EOSItem> PublicItemList = ((EOSDirectoryTreeCommand)inCommand).getItemList();
                                                // An empty walk result leaves the database empty.
                                                if (PublicItemList.Count != 0)
                                                {
                                                    ((EOSCameraCommand)inCommand).Camera.getCameraItemDatabasePrivate().setItems(PublicItemList);
                                                }
                                            }
                                        });
                                        if (command2 != null)
                                        {
                                            EOSCommandProcessor.getInstance().postCommand(command2);
                                        }
                                    }
                                }
                                EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_STORAGE_FORMATED, info);
                                EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, inContext, evnt);
                            }
                        }
                    }

                    //Fire event of update the number of shots
                    if ((sTemp.getCameraItemDatabase() != null) &&
                        sTemp.getCameraItemDatabase().getTargetStorage().StorageId == volumeId &&
                        (sTemp.getCameraItemDatabase().getFilterNotifyChangeInfo() & 1) != 0)
                    {
                        // Change info 1 goes out only when the public database targets the volume
                        // ID read from the event and its filter has bit 1 set.
                        int changeInfo = 1;
                        Dictionary<string, object> evData = new Dictionary<string, object>();
                        evData["EOS_ITEM_DATABASE"] = sTemp.getCameraItemDatabase();
                        evData["EOS_CHANGE_INFO"] = changeInfo;

                        EOSEvent databaseInfoEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DATABASE_INFO_CHANGED, evData);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, inContext, databaseInfoEvent);
                    }
                    //Release data
                    EDSDK.EdsRelease(inRef);


                    break;
                // Catalog check finished. After a retain and release pair,
                // handleCtgInfoCheckCompleted runs on a thread-pool task about 10 ms later.
                case 526:

                    //Acquire the EOSCamera and Release

                    EOSCamera cameraTemp1 = this;
                    EDSDK.EdsRetain(inRef);
                    EDSDK.EdsRelease(inRef);

                    Task.Run(async () =>
                    {

                        // Task.Delay(10).Wait() blocks that pool thread for the delay; the lambda
                        // is async but has no await.
                        Task.Delay(10).Wait();
                        cameraTemp1.handleCtgInfoCheckCompleted(inRef);
                    });
                    break;
                // Attribute change: the item found by reference gets the new attribute and
                // ITEM_ATTRIBUTE_CHANGED fires; an unknown reference is ignored.
                case 518:
                    command = new EOSCameraCommand(this);
                    command.setCompletion((inCommand) =>
                    {
                        EOSItem item = null;
                        EOSCamera camera = ((EOSCameraCommand)inCommand).Camera;
                        if (camera.getCameraItemDatabasePrivate() != null)
                        {
                            item = camera.getCameraItemDatabasePrivate().findItemWithItemRef(inRef);
                        }
                        if (item != null)
                        {
                            if (EDSDK.EdsGetAttribute(inRef, out EDSDK.EdsFileAttribute edsAttr) == EDSDK.EDS_ERR_OK)
                            {
                                int attr = (int)edsAttr;
                                item.setAttribute(attr);
                            }

                            EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_ITEM_ATTRIBUTE_CHANGED, item);
                            EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, inContext, evnt);
                        }
                    });
                    if (command != null)
                    {
                        EOSCommandProcessor.getInstance().postCommand(command);
                    }
                    EDSDK.EdsRelease(inRef);
                    break;
                // Import request: the completion reads the import info and builds one item per
                // readable reference with its attribute and parent. It stores the result as
                // mImportData and fires ITEM_REQUEST_IMPORT when at least one item was built.
                case 529:
                    command = new EOSCameraCommand(this);
                    command.setCompletion((inCommand) =>
                    {
                        EOSData.EOSImportData importData = null;
                        EOSCamera camera = ((EOSCameraCommand)inCommand).Camera;
                        EDSDK.ObjectContainer data = new EDSDK.ObjectContainer();
                        if (EDSDK.EdsGetImportInfo(camera.mCameraRef, data) == EDSDK.EDS_ERR_OK)
                        {
                            EDSDK.ImportInfo info = (EDSDK.ImportInfo)data.Object;
                            List<EOSItem> itemList = new List<EOSItem>();
                            // References that cannot be read are skipped, so the list can be
                            // shorter than mImportItemNum.
                            for (int i = 0; i < info.mImportItemNum; i++)
                            {
                                IntPtr itemRef;
                                EDSDK.EdsDirectoryItemInfo dirItemInfo;
                                if (EDSDK.EdsGetImportItemRef(camera.getCameraRef(), i, out itemRef) == EDSDK.EDS_ERR_OK &&
                                    EDSDK.EdsGetDirectoryItemInfo(itemRef, out dirItemInfo) == EDSDK.EDS_ERR_OK)
                                {
                                    EOSItem item = new EOSItem(new EDSDK.DirectoryItemInfo(dirItemInfo));
                                    item.setDirectoryItemRef(itemRef);
                                    EDSDK.EdsRelease(itemRef);
                                    IntPtr parentRef;
                                    if (EDSDK.EdsGetParent(itemRef, out parentRef) == EDSDK.EDS_ERR_OK)
                                    {
                                        item.setParentDirectoryItemRef(parentRef);
                                        EDSDK.EdsRelease(parentRef);
                                    }

                                    EDSDK.EdsFileAttribute attr;
                                    if (EDSDK.EdsGetAttribute(itemRef, out attr) == EDSDK.EDS_ERR_OK)
                                    {
                                        item.setAttribute((int)attr);
                                    }
                                    itemList.Add(item);
                                }

                            }
                            if (0 < itemList.Count)
                            {
                                importData = new EOSData.EOSImportData(info.mResizeSize, info.mResizeQuality, itemList);
                                camera.setImportData(importData);
                                EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_ITEM_REQUEST_IMPORT, importData);
                                EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, inContext, evnt);
                            }
                        }
                    });
                    if (command != null)
                    {
                        EOSCommandProcessor.getInstance().postCommand(command);
                    }

                    EDSDK.EdsRelease(inRef);
                    break;
                // Unhandled events still release a non-null reference.
                default:
                    if (inRef != EDSDK.OBJ_NULL)
                    {
                        EDSDK.EdsRelease(inRef);
                    }
                    break;
            }

            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// Marks a storage as having a catalog. While the storage list is null, it retries itself
        /// about every 10 ms on a pool task. When the database targets the same volume, it
        /// refreshes the catalog info. The handle passed in is released at the end, so callers
        /// retain it first.
        /// </summary>
        void handleCtgInfoCheckCompleted(IntPtr inVolRef)
        {
            //Retry
            if (mStorageInfoList == null)
            {
                Task.Run(async () =>
                {
                    Task.Delay(10).Wait();
                    handleCtgInfoCheckCompleted(inVolRef);
                });
                return;
            }

            //Find the card that catalog creating was completed
            if (mStorageInfoList != null)
            {
                // Matches by volume handle, not by storage ID.
                foreach (EOSStorageInfo info in mStorageInfoList)
                {
                    if (info.VolumeRef == inVolRef)
                    {
                        info.HasCatalog = true;

                        //Update the CtgStatus of the EOSItemDatabase
                        if (mCameraItemDatabase == null || mCameraItemDatabase.getTargetStorage().VolumeRef != inVolRef)
                        {
                            break;
                        }
                        mCameraItemDatabase.updateCatalogInfo();
                        break;
                    }
                }

                // Released whether or not a storage matched.
                EDSDK.EdsRelease(inVolRef);
            }

            return;
        }

        /// <summary>
        /// SDK camera-state callback. Most codes become an EOSEvent carrying inParam, a few queue
        /// or run commands, one disconnects through EOSCore, and the listed remaining codes are
        /// ignored. EDS_ERR_OK is returned in every case.
        /// </summary>
        int handleCameraStateEvent(int inEvent, int inParam, IntPtr inContext)
        {
            EOSCameraCommand command = null;
            EOSCamera camera = this;

            switch (inEvent)
            {
                case 769:
                    EOSCamera cam = this;
                    // Disconnects through EOSCore, passing 1, rather than calling disconnect
                    // directly.
                    EOSCore.getInstance().disconnectCamera(cam, 1);
                    break;
                case 770:
                    EOSEvent evnt = new EOSEvent(EOSEvent.EventID.EOS_EVENT_JOBSTATE_CHANGED, inParam);
                    EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, this, evnt);
                    break;
                case 771:
                    // Posts a camera command with argument 1 and no completion.
                    command = new EOSSendCameraCommand(this, 1);
                    command.setLevel(2);
                    EOSCommandProcessor.getInstance().postCommand(command);
                    break;
                case 773:
                    {
                        EOSEvent shootingErrorEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_SHOOTING_ERROR, inParam);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, this, shootingErrorEvent);
                        break;
                    }
                case 777:
                    {
                        EOSEvent afResultEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_AF_RESULT, inParam);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, this, afResultEvent);
                        break;
                    }
                // Display info: the command runs directly as a concurrent command. With the
                // private key, a changed state other than -1 is stored and announced. Kind and
                // value both other than -1 update the matching display object.
                case 795:
                    command = new EOSGetDispInfoCommand(this, inParam);
                    command.setLevel(2);
                    command.setCompletion((inCommand) =>
                    {
                        EOSGetDispInfoCommand dispCommand = (EOSGetDispInfoCommand)inCommand;
                        if (sOpenPrivateKey)
                        {
                            int state = dispCommand.State;
                            // Example: stored state 2 and reported 2 fire nothing; reported 3
                            // stores 3 and fires one event.
                            if (state != -1 && dispCommand.Camera.getDispInfoState() != state)
                            {
                                dispCommand.Camera.setDispInfoState(state);
                                EOSEvent stateEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DISPSTATE_CHANGED, state);
                                EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, dispCommand.Camera, stateEvent);
                            }
                        }
                        if (dispCommand.Kind != -1 && dispCommand.Value != -1)
                        {
                            EOSDispInfo disp = dispCommand.Camera.setDispInfo(dispCommand.DispInfoID, dispCommand.Kind, dispCommand.Value);
                            if (disp != null)
                            {
                                EOSEvent dispEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DISP_INFO_CHANGED, disp);
                                EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, dispCommand.Camera, dispEvent);
                            }
                        }
                    });
                    if (command != null)
                    {
                        command.IsConcurrent = true;
                        command.execute();
                    }
                    break;
                case 798:
                    EOSEvent touchTransEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_TOUCH_TRANS, inParam);
                    // The touch state is set before listeners are told.
                    camera.setTouchTranceState(true);
                    EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, this, touchTransEvent);
                    break;
                case 799:
                    EOSEvent importErrorEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_IMPORT_ERROR, inParam);
                    EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, this, importErrorEvent);
                    break;
                // BLE pairing: the address is read from the SDK into a container and unboxed as
                // long, then sent together with inParam as the result.
                case 801:
                    {
                        int bleResult = inParam;
                        EOSCamera camera1 = this;
                        EDSDK.ObjectContainer container = new EDSDK.ObjectContainer();
                        EDSDK.EdsGetBleAddress(camera1.getCameraRef(), container);
                        long bleAddress = (long)container.Object;
                        EOSData.EOSBlePairingRequest blePairingRequest = new EOSData.EOSBlePairingRequest(bleResult, bleAddress);
                        EOSEvent blePairingEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_REQUEST_BLEPAIRING, blePairingRequest);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, this, blePairingEvent);
                    }
                    break;
                case 802:
                    EOSEvent pushModeEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_REQUEST_PUSH_MODE, inParam);
                    EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, this, pushModeEvent);
                    break;
                // Stores the zoom status before broadcasting it.
                case 785:
                    camera.setPowerZoomStatus(inParam);
                    EOSEvent powerZoomEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_POWERZOOM_INFO_CHANGED, inParam);
                    EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, this, powerZoomEvent);
                    break;
                // Transcode progress is read by a command run directly, and its completion
                // broadcasts the value.
                case 803:
                    command = new EOSGetTranscodeProgressCommand(this);
                    command.setCompletion((inCommand) =>
                    {
                        EOSEvent transcodeProgressEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_TRANSCODE_PROGRESS, ((EOSGetTranscodeProgressCommand)inCommand).TrascodeProgress);
                        EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, this, transcodeProgressEvent);
                    });
                    if (command != null)
                    {
                        command.execute();
                    }
                    break;
                case 772:
                    break;
                case 774:
                    break;
                case 775:
                    break;
                case 776:
                    break;
                case 796:
                    break;
                case 797:
                    break;
                case 800:
                    break;
                default:
                    break;
            }
            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// Broadcasts a command error as CAMERA_ERROR, except error 41222 from thumbnail commands,
        /// which downloadThumbnail retries.
        /// </summary>
        public void notifyCommandError(EOSError inError, EOSCameraCommand inCommand)
        {
            bool notifyError = true;
            if (inError.ErrorID == 41222 && (inCommand is EOSDownloadThumbCommand))
            {
                notifyError = false;
            }
            if (notifyError == true)
            {
                EOSEvent cameraErrorEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_CAMERA_ERROR, inError);
                EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT,
                                                            inCommand.Camera, cameraErrorEvent);
            }
        }

        /// <summary>
        /// Moves the touch AF point. Negative coordinates give PARAMERROR, but no upper bound is
        /// checked here.
        /// </summary>
        public EOSError setTouchAFPosition(int inPosX, int inPosY, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIf_(inPosX < 0 || inPosY < 0, EOSError.PARAMERROR);

                Action<EOSError> userOperation = inOperation;
                EOSTouchAFPositionCommand command =
                    new EOSTouchAFPositionCommand(this, inPosX, inPosY);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (userOperation != null)
                    {
                        userOperation(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Hands the caller's object to a pass-through command; the same instance goes to the
        /// command, not a copy.
        /// </summary>
        public EOSError passThrough(EOSData.EOSPassThrough inOutValue, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(inOutValue, EOSError.PARAMERROR);

                Action<EOSError> Op = inOperation;

                EOSPassThroughCommand command =
                    new EOSPassThroughCommand(this, inOutValue);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Sends a BLE request; inRequest is not checked against the EOS_REQUEST_BLE values.
        /// </summary>
        public EOSError requestBLE(int inRequest, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                Action<EOSError> Op = inOperation;
                EOSRequestBLECommand command =
                    new EOSRequestBLECommand(this, inRequest);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Requests GPS tag objects in a date range. The callback gets the command's array together
        /// with the error.
        /// </summary>
        public EOSError requestGpsTagObjectList(DateTime inStartDate, DateTime inEndDate, bool execSync, Action<EOSError, List<EOSData.EOSGpsTagObject>> inOperation)
        {
            EOSError error = EOSError.NOERR;
            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(inStartDate, EOSError.PARAMERROR);
                EOSException.throwIfNull_(inEndDate, EOSError.PARAMERROR);
                Action<EOSError, List<EOSData.EOSGpsTagObject>> Op = inOperation;

                EOSRequestGpsTagObjectListCommand command =
                    new EOSRequestGpsTagObjectListCommand(this, inStartDate, inEndDate);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError(), ((EOSRequestGpsTagObjectListCommand)inCommand).getArray());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Attaches a GPS tag to the camera; a null tag gives PARAMERROR.
        /// </summary>
        public EOSError attachGpsTagInfo(EOSData.EOSGpsTagObject inGpsTagObject, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(inGpsTagObject, EOSError.PARAMERROR);

                Action<EOSError> Op = inOperation;
                EOSAattachGpsTagInfoCommand command =
                    new EOSAattachGpsTagInfoCommand(this, inGpsTagObject);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;

        }

        /// <summary>
        /// Asks for an estimated transcode size. The item and its directory reference must be
        /// non-null, and the callback gets the size as a long.
        /// </summary>
        public EOSError requestEstimateTranscodeSize(EOSItem inTranscodeItem, bool execSync, Action<EOSError, long> inOperation)
        {
            EOSError error = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(inTranscodeItem, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));
                EOSException.throwIfNull_(inTranscodeItem.getDirectoryItemRef(), new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));

                Action<EOSError, long> Op = inOperation;
                EOSRequestEstimateTranscodeSizeCommand command =
                    new EOSRequestEstimateTranscodeSizeCommand(this, inTranscodeItem);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError(), ((EOSRequestEstimateTranscodeSizeCommand)inCommand).EstimateSize);
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Starts transcoding. The callback gets the item that the command exposes, together with
        /// the error.
        /// </summary>
        public EOSError startTranscode(EOSItem inTranscodeItem, bool execSync, Action<EOSError, EOSItem> inOperation)
        {
            EOSError error = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(inTranscodeItem, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));
                EOSException.throwIfNull_(inTranscodeItem.getDirectoryItemRef(), new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));

                Action<EOSError, EOSItem> Op = inOperation;
                EOSStartTranscodeCommand command =
                    new EOSStartTranscodeCommand(this, inTranscodeItem);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError(), ((EOSStartTranscodeCommand)inCommand).EOSItem);
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;

        }

        /// <summary>
        /// Stops a transcode for the item, with the same item checks as startTranscode.
        /// </summary>
        public EOSError stopTranscode(EOSItem inTranscodeItem, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(inTranscodeItem, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));
                EOSException.throwIfNull_(inTranscodeItem.getDirectoryItemRef(), new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_INVALID_ITEM_PARAMETER));

                Action<EOSError> Op = inOperation;
                EOSStopTranscodeCommand command =
                    new EOSStopTranscodeCommand(this, inTranscodeItem);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }


        /// <summary>
        /// Changes the save destination through the private EOSSaveSettingCommand. Unlike the other
        /// requests, it has no connection check and no try/catch. SDK failures surface through the
        /// command's error.
        /// </summary>
        public EOSError saveTo(int inSaveTo, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;
            Action<EOSError> Op = inOperation;
            EOSSaveSettingCommand command =
                new EOSSaveSettingCommand(this, inSaveTo);
            command.setLevel(2);
            command.setCompletion((inCommand) =>
            {
                if (Op != null)
                {
                    Op(inCommand.getError());
                }
            });

            if (execSync == true)
            {
                error = EOSCommandProcessor.getInstance().sendCommand(command);
            }
            else
            {
                EOSCommandProcessor.getInstance().postCommand(command);
            }

            return error;
        }

        /// <summary>
        /// Reads a wireless settings block by number; the callback gets the bytes.
        /// </summary>
        public EOSError getWftData(int inNumber, bool execSync, Action<EOSError, byte[]> inOperation)
        {
            EOSError error = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                Action<EOSError, byte[]> Op = inOperation;

                EOSGetWftDataCommand command =
                    new EOSGetWftDataCommand(this, inNumber);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError(), ((EOSGetWftDataCommand)inCommand).WftData);
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Writes a wireless settings block; wftData goes to the command unchecked.
        /// </summary>
        public EOSError setWftData(int inNumber, bool execSync, byte[] wftData, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                Action<EOSError> Op = inOperation;

                EOSSetWftDataCommand command =
                    new EOSSetWftDataCommand(this, inNumber, wftData);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Switches the active wireless settings number.
        /// </summary>
        public EOSError changeWftSettingNumber(int inNumber, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);

                Action<EOSError> Op = inOperation;
                EOSChangeWftSettingNumberCommand command =
                    new EOSChangeWftSettingNumberCommand(this, inNumber);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Deletes a wireless settings entry identified by type and number.
        /// </summary>
        public EOSError deleteWftSettingNumber(int inType, int inNumber, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                Action<EOSError> Op = inOperation;

                EOSDeleteWftSettingNumberCommand command =
                    new EOSDeleteWftSettingNumberCommand(this, inType, inNumber);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {
                    if (Op != null)
                    {
                        Op(inCommand.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;
        }

        /// <summary>
        /// Requests the MAC property with a request type as parameter; a null callback is refused
        /// with PARAMERROR. The completion fires a property-changed event and forwards the error.
        /// </summary>
        public EOSError requestMacAddress(int inRequestType, bool execSync, Action<EOSError> inOperation)
        {
            EOSError error = EOSError.NOERR;

            try
            {
                EOSException.throwIf_(mIsConnected == false, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIfNull_(inOperation, EOSError.PARAMERROR);

                Action<EOSError> Op = inOperation;

                EOSGetPropertyCommand command =
                    new EOSGetPropertyCommand(this, EOSProperty.EOS_PropID_MACAddress, inRequestType);
                command.setLevel(2);
                command.setCompletion((inCommand) =>
                {

                    EOSGetPropertyCommand inCmd = (EOSGetPropertyCommand)inCommand;
                    inCmd.Camera.notifyPropertyChanged(inCmd.PropertyID);
                    if (Op != null)
                    {
                        Op(inCmd.getError());
                    }
                });

                if (execSync == true)
                {
                    error = EOSCommandProcessor.getInstance().sendCommand(command);
                }
                else
                {
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
            }
            catch (EOSException ex)
            {
                error = ex.Error;
            }
            catch (Exception)
            {
                error = EOSError.UNKNOWNERROR;
            }
            return error;

        }

        /// <summary>
        /// Callback shape for a changed directory item.
        /// </summary>
        internal interface DirItemContentChangedCallbackInterface
        {
            void dirItemContentChanged(EOSItem inItem);
        }

        /// <summary>
        /// Callback shape for a removed directory item.
        /// </summary>
        internal interface DirItemRemovedCallbackInterface
        {
            void dirItemRemoved(EOSItem inItem);
        }

        /// <summary>
        /// Returned by getTypeOfCameraAppSyncUse.
        /// </summary>
        public enum EOSCameraAppSyncUseType : int
        {
            EOS_CAMERA_APP_CONCURRENT_USE = 0,
            EOS_CAMERA_APP_EXCLUSIVE_USE = 1,
        }

        /// <summary>
        /// Returned by getTypeOfCamera.
        /// </summary>
        public enum EOSCameraType : int
        {
            EOS_CAMERA_DSLR = 0,
            EOS_CAMERA_NEW_LEO = 1,
            EOS_CAMERA_DC_IML = 2,
            EOS_CAMERA_DC = 3,
        }

        /// <summary>
        /// Cancel category; downloadCancelOfItem maps each value to command types and a cancel
        /// counter.
        /// </summary>
        public enum EOSCancelTarget : int
        {
            EOS_CANCEL_TARGET_ALL = 0,
            EOS_CANCEL_TARGET_THUMB_IMAGE = 1,
            EOS_CANCEL_TARGET_MPF_IMAGE = 2,
            EOS_CANCEL_TARGET_IMAGE = 3,
        }

        /// <summary>
        /// Selects which cached files deleteCacheItem removes.
        /// </summary>
        public enum EOSDeleteTarget : int
        {
            EOS_DELETE_TARGET_ALL = 0,
            EOS_DELETE_TARGET_THUMB_IMAGE = 1,
            EOS_DELETE_TARGET_MPF_IMAGE = 2,
            EOS_DELETE_TARGET_IMAGE = 3,
            EOS_DELETE_TARGET_TEMP_IMAGE = 4,
        }

        /// <summary>
        /// NOMAL drops one lock level; ALL_CLEAR resets the count to 0.
        /// </summary>
        public enum EOSLockType : int
        {
            EOS_LOCK_TYPE_NOMAL = 0,
            EOS_LOCK_TYPE_ALL_CLEAR = 1,
        }

        /// <summary>
        /// Finish reasons, cast to int in notifyFinish.
        /// </summary>
        public enum EOSNotifyFinishType : uint
        {
            EOS_NOTIFY_FINISH_OK = 268435457u,
            EOS_NOTIFY_FINISH_STRAGE_EMPTY = 268435458u,
            EOS_NOTIFY_FINISH_CANCEL = 268435459u,
            EOS_NOTIFY_FINISH_CANCEL_CAMERA = 536870914u,
            EOS_NOTIFY_FINISH_OTHER = 2147483649u,
        }

        /// <summary>
        /// getTypeOfResizeType returns these as int.
        /// </summary>
        public enum EOSResizeType : int
        {
            EOS_RESIZE_TYPE_S = 2,
            EOS_RESIZE_TYPE_S2 = 15,
            EOS_RESIZE_TYPE_M2 = 6,
        }

        /// <summary>
        /// shooting maps HALFWAY to 1 and COMPLETELY to 3; OFF sends 0.
        /// </summary>
        public enum EOSShootType : int
        {
            EOS_SHOOT_TYPE_OFF = 0,
            EOS_SHOOT_TYPE_HALFWAY = 1,
            EOS_SHOOT_TYPE_COMPLETELY = 2,
        }
    }
}
