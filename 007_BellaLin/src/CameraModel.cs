/*
 * Keeps a cached copy of one camera's settings and state, read through properties and announced
 * through a large set of events, for code built on EDSDKLib. Most fields start at an EDSDK
 * Unknown, Off or Null constant, or at null, and keep that value until a property setter or other
 * code assigns them. Several read-only properties work out their answer again on every read from
 * the current cached values, such as interval timer remote control, bulb shooting, movie readiness
 * and media presence. Some of these also write the answer back into a backing field. Virtual
 * Boolean flags return false here so that derived classes can override them, and the derived
 * checks also branch on whether the instance is a CameraModelK437 or a CameraModelK218.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using EDSDKLib;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary> 
    /// Camera items model class 
    /// </summary> 
    public partial class CameraModel : IDisposable
    {



        #region Event related definition

        /// <summary>
        /// Every event follows the standard (sender, args) pattern. An event field is null while
        /// nothing subscribes to it, so code that raises an event has to test for null first, as
        /// notifyMirrorUp does.
        /// </summary>
        public event EventHandler ShutDown;
        public event EventHandler SessionOpened;
        public event EventHandler SessionClosed;
        public event EventHandler CaptureClosing;
        public event EventHandler CaptureClosed;
        public event VolumeInfoChangedEventHandler VolumeInfoChanged;
        public event UILockedEventHandler UILocked;
        public event DownloadStartEventHandler DownloadStart;
        public event DownloadEventHandler DownloadComplete;
        public event DownloadEventHandler DownloadCompleteThumbnail;
        public event DownloadEventHandler DownloadStartDT;
        public event DownloadEventHandler DownloadCompleteDT;
        public event EventHandler CompleteDT;
        public event DownloadEventHandler DownloadStartObjectList;
        public event DownloadEventHandler DownloadCompleteObjectList;
        public event DownloadEventHandler DownloadCompleteSimple;
        public event ProgressEventHandler ProgressObjectList;
        public event EventHandler DownloadFinishObjectList;
        public event PropertyChangedEventHandler PropertyChanged;
        public event SpecialPropertyChangedEventHandler SpecialPropertyChanged;
        public event PropertyDescChangedEventHandler PropertyDescChanged;
        public event PropertyDescExChangedEventHandler PropertyDescExChanged;
        public event PropertyChangedEventHandler FlashPropertyChanged;
        public event PropertyDescChangedEventHandler FlashPropertyDescChanged;
        public event ProgressEventHandler Progress;
        public event ProgressEventHandler ProgressDT;
        public event StatusChangedEventHandler StatusChanged;
        public event TimerSettingReadyEventHandler TimerSettingReady;
        public event WillSoonShutDownEventHandler WillSoonShutDown;
        public event StateEventHandler JobStatusChanged;
        public event EventHandler ShutDownTimerUpdate;
        public event BulbExposureTimeEventHandler BulbExposureTime;
        public event BulbExposureTimeEventHandler RecordingElapsedTime;
        public event WarningEventHandler Warning;
        public event ErrorEventHandler Error;
        public event TakePictureResultEventHandler TakePictureResult;
        public event DispInfoChangedEventHandler DispInfoChanged;
        public event StateEventHandler PowerZoomInfoChanged;
        public event StateEventHandler HiFreqFlickerlessAutoDetectTvEx;
        public event StateEventHandler HiFreqFlickerlessAutoDetectFreq;
        public event ReleaseSwEventHandler releaseSwEvent;
        public event EvfImageEventHandler EvfImageCreated;
        public event VirtualCameraEventHandler AfOnResult;
        public event ObjectItemInfoListHandler DirectoryItemChange;
        public event ObjectEventHandler QuickPreview;        
        public event CtgInfoEventHandler CtgInfoChanged;
        public event ObjectEventHandler CtgInfoCheckCompleted;
        public event StateEventHandler GpsLogOutPutProgress;
        public event StateEventHandler GpsLogOutPutComplete;
        public event VirtualCameraEventHandler DoMirrorUp;

        /// <summary>
        /// Raises DoMirrorUp with this model as sender and passes the caller's arguments through
        /// unchanged; when no handler is attached the call does nothing.
        /// </summary>
        public void notifyMirrorUp(VirtualCameraEventArgs e)
        {
            if ( DoMirrorUp != null )
                DoMirrorUp(this, e);
        }
        #endregion


        #region Member field definition

        /// <summary>
        /// Backing counter for the read-only UILockCount property, which only reads it and has no
        /// setter.
        /// </summary>
        private int lockCount = 0;
        private bool captureClosing = false;

        /// <summary>
        /// Raw native handles exposed through the Camera and Flash properties; IntPtr.Zero means no
        /// handle has been stored yet.
        /// </summary>
        private IntPtr camera = IntPtr.Zero;
        private IntPtr flash = IntPtr.Zero;
        private EDSDK.EdsDeviceInfo deviceInfo;
        private Status status;
        /// <summary>
        /// Exposure fields start at the EDSDK Unknown constants rather than 0, so comparing a field
        /// with its Unknown constant tells whether a real value has been stored since construction.
        /// </summary>
        private uint av = EDSDK.AvValue.Unknown;
        private uint tv = EDSDK.TvValue.Unknown;
        private uint iso = EDSDK.ISOSpeed.Unknown;
        private uint meteringMode = EDSDK.MeteringMode.Unknown;
        private uint exposureCompensation = EDSDK.ExposureCompensation.Unknown;
        private uint brightnessOfCA = 2000;
        /// <summary>
        /// Unlike its uint neighbours, wb is an int and starts at -1; the WB property returns that
        /// -1 until a value is assigned.
        /// </summary>
        private int wb = -1;        // uint.MaxValue reserved value 
        private uint imageQuality = EDSDK.ImageQuality.Unknown;
        private uint colorTemperature;
        private uint colorTemperature2;
        private uint colorTemperature3;
        private uint colorTemperature4;
        private uint driveMode = EDSDK.DriveMode.Unknown;
        private uint pictureStyle = EDSDK.PictureStyle.Unknown;
        private uint pictureStyleUser1 = EDSDK.PictureStyle.Unknown;
        private uint pictureStyleUser2 = EDSDK.PictureStyle.Unknown;
        private uint pictureStyleUser3 = EDSDK.PictureStyle.Unknown;

        /// <summary>
        /// Battery level starts at 0 and the battery name at null until something assigns them.
        /// </summary>
        private uint batteryLevel = 0;
        private string batteryName = null;

        /// <summary>
        /// Starts at uint.MaxValue rather than 0. The interval timer properties below refuse remote
        /// control whenever AvailableShots reads 0, so the value held here matters to those checks.
        /// </summary>
        private uint availableShots = uint.MaxValue;
        private uint afMode = EDSDK.AFMode.ModeNotSet;
        private uint modelID = EDSDK.ModelID.Unknown;
        private uint bodyID = uint.MaxValue;
        private string bodyIDEx = null;
        private string uuid = null;
        private string productName = null;
        private string ownerName = null;
        private string artist = null;
        private string copyright = null;
        private string firmversion = null;

        private string lensName = null;
        private uint lensID = EDSDK.LensID.Unknown;

        /// <summary>
        /// EDSDK values such as dateTime are created with new at construction, so they are never
        /// null, unlike the byte arrays and Desc fields further down that start as null.
        /// </summary>
        private EDSDK.EdsTime dateTime = new EDSDK.EdsTime();

        private uint jpegQualityLarge = EDSDK.JpegQualityEx.QualityUnknown;
        private uint jpegQualityMiddle1 = EDSDK.JpegQualityEx.QualityUnknown;
        private uint jpegQualityMiddle2 = EDSDK.JpegQualityEx.QualityUnknown;
        private uint jpegQualitySmall = EDSDK.JpegQualityEx.QualityUnknown;
        private uint jpegQualityMiddle = EDSDK.JpegQualityEx.QualityUnknown;
        private uint jpegQualitySmall1 = EDSDK.JpegQualityEx.QualityUnknown;
        private uint jpegQualitySmall2 = EDSDK.JpegQualityEx.QualityUnknown;

        private uint bracketMode = EDSDK.BracketMode.Unknown;
        private uint aeBracket = EDSDK.AeBracket.Off;
        private uint saveTo = EDSDK.SaveTo.Camera;
        /// <summary>
        /// Starts as an empty array rather than null, so code can read Length or loop over it
        /// before any menu data has been stored.
        /// </summary>
        private int[] myMenu = new int[0];
        private uint wftStatus = EDSDK.WftStatus.NotSet;
        private uint lensStatus = EDSDK.LensStatus.Unknown;
        private uint tempStatus = EDSDK.TemperatureStatus.NotSet;
        private uint jobStatus = EDSDK.JobStatus.Null;
        private uint record = EDSDK.StartRecord.Off;
        /// <summary>
        /// These byte arrays stay null until assigned, so any reader must handle null before
        /// indexing them or reading their length.
        /// </summary>
        private byte[] pictureStyleLutParam = null;
        private byte[] lensAdjustParam = null;
        private uint stroboFiring = EDSDK.StroboFiring.NotDetected;
        private byte[] stroboSetting = null;
        private byte[] stroboWirelessSetting = null;
        private uint stroboChargingStatus = EDSDK.ChargingStatus.Unknown;
        private uint aloMode = EDSDK.EMode.Off;
        private uint mirrorUpStatus = EDSDK.MirrorUp.Off;
        private uint movieSwStatus = EDSDK.MovieSw.ProhibitAceess;
        private uint movieParam = 0;
        private uint movieParam2nd = 0;
        private uint oneshotRawOn = 0;
        private uint aspect = EDSDK.Aspect.Ratio1_1;
        private uint stroboDispState = EDSDK.StroboDispState.Off;
        private uint builtinStroboMode = EDSDK.BuiltinStroboMode.Unknown;
        private uint ettl2Mode = EDSDK.Ettl2Mode.Unknown;
        private uint aeModeSelect = EDSDK.AEModeSelect.SelectNG;
        private uint mirrorUpSetting = EDSDK.MirrorUpSetting.Invalid;
        private uint hilightTonePriority = EDSDK.HilightTonePriority.Disable;
        private uint afSelectFocusArea = EDSDK.AFSelectFocusArea.FE;
        private uint movieSoundRecord = EDSDK.MovieSoundRecord.Manual;
        private uint movieRecVolume = EDSDK.MovieRecVolume.NoOperation;
        private uint movieRecVolumeLine = EDSDK.MovieRecVolume.NoOperation;
        private uint windCut = EDSDK.WindCut.Off;
        private uint errorNum = EDSDK.ErrorNum.None;
        /// <summary>
        /// Both settings feed the interval timer checks. An HDRFunc other than HDR_INVALID or
        /// HDR_OFF blocks IsAbleRemoteIntervalTimerInPC, and focus shift being on blocks all three
        /// remote interval timer properties.
        /// </summary>
        private EDSDK.EdsHDRSettingEx hdrSetting = new EDSDK.EdsHDRSettingEx();
        private EDSDK.EdsFocusShiftSetting focusShiftSetting = new EDSDK.EdsFocusShiftSetting();

        private uint aebracketType = EDSDK.AeBracketType.Off;
        /// <summary>
        /// Backing field for IsVirtualMovieSw.
        /// </summary>
        private bool isMovieSwOperation = false;
        /// <summary>
        /// Backing field for IsCaptureReady; it starts true, unlike most flags here.
        /// </summary>
        private bool isCaptureReady = true;

        /// <summary>
        /// A bulbTimer.setting other than EDSDK.BULB_TIMER_OFF makes all three remote interval
        /// timer properties return false.
        /// </summary>
        private EDSDK.EdsBulbTimer bulbTimer = new EDSDK.EdsBulbTimer();

        private uint continuousAF = EDSDK.ContinuousAf.Invalid;
        private uint movieServoAf = EDSDK.MovieServoAf.Invalid;
        private uint tvEx = EDSDK.TvValue.Unknown;
        private uint attenuator = EDSDK.Attenuator.Off;
        private uint hiIsoSettingNoiseReduction = EDSDK.HiIsoSettingNoiseReduction.Disable;
        private uint selnevelLogGanmma = EDSDK.CanonLogGanmma.Off;
        private uint movieAvModeFine = EDSDK.MovieAvModefine.Off;
        private uint movieHFRSetting = EDSDK.MovieHFRSetting.Off;
        private uint movieCropMode = EDSDK.MovieCropMode.DigitalTeleSizeFull_1_Movie;
        private uint movie4KHQMode = EDSDK.Movie4KHQMode.Off;
        private uint wftBatteryLevel = 0;
        private uint movieContainer = EDSDK.MovieContainer.MP4;
        private uint shootDistanceUnit = EDSDK.ShootDistanceUnit.M;
        private uint usbSupplyState = EDSDK.UsbSupplyState.Off;
        private EDSDK.EdsCPSelectInfo cpSelectFile = new EDSDK.EdsCPSelectInfo();
        private uint gpsLogNum = 0;
        private uint gpsDeviceActive = EDSDK.GpsDeviceActive.Inactive;
        private uint gpsLogCtrl = EDSDK.GpsLogCtrl.Null;
        public const int FOCUS_CENTER_POS_COMMAND = -1;
        private bool mirrorUp = false;

        private uint dprawState = 0;

        /// <summary>
        /// Current storage and folder names start as null until something assigns them.
        /// </summary>
        private String currentStorage = null;
        private String currentFolder = null;

        /// <summary>
        /// Each white balance user data slot is created up front and is never null. The three
        /// picture style user parameters below start as null, so only those need a null check
        /// before their members are read.
        /// </summary>
        private EDSDK.EdsUsersetData pcWBData1 = new EDSDK.EdsUsersetData();
        private EDSDK.EdsUsersetData pcWBData2 = new EDSDK.EdsUsersetData();
        private EDSDK.EdsUsersetData pcWBData3 = new EDSDK.EdsUsersetData();
        private EDSDK.EdsUsersetData pcWBData4 = new EDSDK.EdsUsersetData();
        private EDSDK.EdsUsersetData pcWBData5 = new EDSDK.EdsUsersetData();
        private EDSDK.EdsUsersetData manualWbData1 = new EDSDK.EdsUsersetData();

        private EDSDK.EdsUsersetData pictureStyleUserParam1 = null;
        private EDSDK.EdsUsersetData pictureStyleUserParam2 = null;
        private EDSDK.EdsUsersetData pictureStyleUserParam3 = null;



        /// <summary>
        /// One description per picture style. Each stays null until assigned and has to be checked
        /// before use.
        /// </summary>
        private EDSDK.EdsPictureStyleDesc pictureStyleStandardDesc = null;
        private EDSDK.EdsPictureStyleDesc pictureStylePortraitDesc = null;
        private EDSDK.EdsPictureStyleDesc pictureStyleLandscapeDesc = null;
        private EDSDK.EdsPictureStyleDesc pictureStyleNeutralDesc = null;
        private EDSDK.EdsPictureStyleDesc pictureStyleFaithfulDesc = null;
        private EDSDK.EdsPictureStyleDesc pictureStyleMonochroDesc = null;
        private EDSDK.EdsPictureStyleDesc pictureStyleUser1Desc = null;
        private EDSDK.EdsPictureStyleDesc pictureStyleUser2Desc = null;
        private EDSDK.EdsPictureStyleDesc pictureStyleUser3Desc = null;
        private EDSDK.EdsPictureStyleDesc pictureStyleAutoDesc = null;
        private EDSDK.EdsPictureStyleDesc pictureStyleFineDetailDesc = null;


        private EDSDK.EdsFocusInfo quickAfFocusInfo = new EDSDK.EdsFocusInfo();
        private uint evfOutputDevice = EDSDK.EvfOutputDevice.Off;
        private uint evfMode = EDSDK.EvfMode.Off;
        private uint evfDepthOfFieldPreview = EDSDK.EvfDepthOfFieldPreview.IsOff;
        private uint evfSharpness = 0;
        /// <summary>
        /// Like wb, evfWhiteBalance is an int that starts at -1.
        /// </summary>
        private int evfWhiteBalance = -1;
        private uint previousEvfColorTemperature = EDSDK.WhiteBalance_PCSet1;
        private uint evfColorTemperature = 0;
        private uint evfColorTemperature2 = 0;
        private uint evfColorTemperature3 = 0;
        private uint evfColorTemperature4 = 0;
        private uint evfExposureSimMode = EDSDK.EvfExposureSimMode.ModeOff;
        private uint evfMirrorDownStatus = EDSDK.EvfMirrorDownStatus.MirrorDownNotComplete;
        private uint evfAfMode = EDSDK.EvfAfMode.LiveFace;
        private uint programShift = EDSDK.ProgramShift.Unknown;
        private uint evfMovieSize = EDSDK.EvfMovieSize.FHD60p;
        private EDSDK.EdsUsersetData evfClickWBCoeffs = new EDSDK.EdsUsersetData();
        private uint evfCreativeFiltersKind = EDSDK.CreativeFiltersKind.NaturalVivid;
        /// <summary>
        /// 0 is also the numeric value of LV_ZOOM_TYPE.UNDECIDED, because the enum below reuses it.
        /// </summary>
        private uint typeOfLvZoom = 0; // LV_ZOOM_TYPE (LVオフ)
        private EDSDK.EdsErrorHistory errorHistory = new EDSDK.EdsErrorHistory();
        private EDSDK.EdsLensExchangeHistory lensExHistory = new EDSDK.EdsLensExchangeHistory();
        private EDSDK.EdsStroboExchangeHistory stroboExHistory = new EDSDK.EdsStroboExchangeHistory();
        private EDSDK.EdsShutterReleaseCounter shutterReleaseCounter = new EDSDK.EdsShutterReleaseCounter();
        private EDSDK.EdsPZAExchangeHistory pzaExHistory = new EDSDK.EdsPZAExchangeHistory();

        /// <summary>
        /// An EdsPropertyDesc holds the list of allowed values for one setting. Null means no
        /// description has been stored yet, so every reader has to check for null before using one.
        /// </summary>
        private EDSDK.EdsPropertyDesc aeModeDesc = null;
        private EDSDK.EdsPropertyDesc aeModeMovieDesc = null;
        private EDSDK.EdsPropertyDesc avDesc = null;
        private EDSDK.EdsPropertyDesc tvDesc = null;
        private EDSDK.EdsPropertyDesc isoDesc = null;
        private EDSDK.EdsPropertyDesc meteringModeDesc = null;
        private EDSDK.EdsPropertyDesc exposureCompensationDesc = null;
        private EDSDK.EdsPropertyDesc brightnessOfCADesc = null;
        private EDSDK.EdsPropertyDesc imageQualityDesc = null;
        private EDSDK.EdsPropertyDesc whiteBalanceDesc = null;
        private EDSDK.EdsPropertyDesc whiteBalanceShiftDesc = null;
        private EDSDK.EdsPropertyDesc colorTemperatureDesc = null;
        private EDSDK.EdsPropertyDesc colorTemperatureDesc2 = null;
        private EDSDK.EdsPropertyDesc colorTemperatureDesc3 = null;
        private EDSDK.EdsPropertyDesc colorTemperatureDesc4 = null;
        private EDSDK.EdsPropertyDesc saveToDesc = null;
        private EDSDK.EdsPropertyDesc programShiftDesc = null;
        private EDSDK.EdsPropertyDesc myMenuDesc = null;
        private EDSDK.EdsPropertyDesc evfAfDesc = null;
        private EDSDK.EdsPropertyDesc afModeDesc = null;
        private EDSDK.EdsPropertyDesc aeBracketDesc = null;
        private EDSDK.EdsPropertyDesc aloModeDesc = null;
        private EDSDK.EdsPropertyDesc driveModeDesc = null;
        private EDSDK.EdsPropertyDesc movieParamDesc = null;
        /// <summary>
        /// These two use the extended EdsPropertyDescEx type instead of EdsPropertyDesc, so they
        /// cannot be handled by code written for the plain description type.
        /// </summary>
        private EDSDK.EdsPropertyDescEx movieParamExDesc = null;
        private EDSDK.EdsPropertyDescEx movieParamExDesc2nd = null;
        private EDSDK.EdsPropertyDesc movieParam2ndDesc = null;
        private EDSDK.EdsPropertyDesc aspectDesc = null;
        private EDSDK.EdsPropertyDesc movieSoundRecordDesc = null;
        private EDSDK.EdsPropertyDesc aeModeSelectDesc = null;
        private EDSDK.EdsPropertyDesc mirrorUpSettingDesc = null;
        private EDSDK.EdsPropertyDesc windCutDesc = null;
        private EDSDK.EdsPropertyDesc attenuatorDesc = null;
        private EDSDK.EdsPropertyDesc movieServoAfDesc = null;
        private EDSDK.EdsPropertyDesc hiIsoSettingNoiseReductionrDesc = null;
        private EDSDK.EdsPropertyDesc continuousAfDesc = null;
        private EDSDK.EdsPropertyDesc gpsLogCtrlDesc = null;
        private EDSDK.EdsPropertyDesc bulbTimerDesc = null;
        private EDSDK.EdsPropertyDesc powerZoomSpeedDesc = null;
        private EDSDK.EdsPropertyDesc pictureStyleDesc = null;
        private EDSDK.EdsPropertyDesc afEyeDetectDesc = null;
        private EDSDK.EdsPropertyDesc evfViewTypeDesc = null;
        private EDSDK.EdsPropertyDesc movieAvModeFineDesc = null;
        private EDSDK.EdsPropertyDesc silentShutterSettingDesc = null;
        private EDSDK.EdsPropertyDesc hdrViewAssistModeRecDesc = null;
        private EDSDK.EdsPropertyDesc movieSelfTimerDesc = null;
        private EDSDK.EdsPropertyDesc movieHFRSettingDesc = null;
        private EDSDK.EdsPropertyDesc movieCropModeDesc = null;
        private EDSDK.EdsPropertyDesc shutterTypeDesc = null;
        private EDSDK.EdsPropertyDesc movie4KHQModeDesc = null;
        private EDSDK.EdsPropertyDesc movieContainerDesc = null;
        private EDSDK.EdsPropertyDesc afTrackingDesc = null;
        private EDSDK.EdsPropertyDesc trackingSettingDesc = null;
        private EDSDK.EdsPropertyDesc afTrackingObjectDesc = null;
        private EDSDK.EdsPropertyDesc hiFreqFlickerSettingDesc = null;
        private EDSDK.EdsPropertyDesc flickerSettingDesc = null;
        private EDSDK.EdsPropertyDesc digitalZoomDesc = null;
        private EDSDK.EdsPropertyDesc preRecSettingDesc = null;
        private EDSDK.EdsPropertyDesc preRecTimeDesc = null;
        private EDSDK.EdsPropertyDesc customContiShootSpeedDesc = null;
        private EDSDK.EdsPropertyDesc customContiShootNumOfShotsDesc = null;
        private EDSDK.EdsPropertyDesc facePriorityAEDesc = null;
        private EDSDK.EdsPropertyDesc liveViewDispSize = null;
        private EDSDK.EdsPropertyDesc mainRecFormatDesc = null;
        private EDSDK.EdsPropertyDesc subRecFormatDesc = null;
        private EDSDK.EdsPropertyDesc movieFullPixelSettingDesc = null;
        private EDSDK.EdsPropertyDesc hdrClogViewAssistDesc = null;
        private EDSDK.EdsPropertyDesc movieSoundRecord_IntMicDesc = null;
        private EDSDK.EdsPropertyDesc movieSoundRecord_ExtMicDesc = null;
        private EDSDK.EdsPropertyDesc movieSoundRecord_AccDesc = null;
        private EDSDK.EdsPropertyDesc movieRecVolume_IntMicDesc = null;
        private EDSDK.EdsPropertyDesc movieRecVolume_ExtMicDesc = null;
        private EDSDK.EdsPropertyDesc movieRecVolume_AccDesc = null;
        private EDSDK.EdsPropertyDesc windCut_IntMicDesc = null;
        private EDSDK.EdsPropertyDesc windCut_ExtMicDesc = null;
        private EDSDK.EdsPropertyDesc windCut_AccDesc = null;
        private EDSDK.EdsPropertyDesc attenuator_IntMicDesc = null;
        private EDSDK.EdsPropertyDesc attenuator_ExtMicDesc = null;
        private EDSDK.EdsPropertyDesc attenuator_AccDesc = null;
        private EDSDK.EdsPropertyDesc headphoneChannelRecMonitorDesc = null;
        private EDSDK.EdsPropertyDesc customPictureSettingDesc = null;
        private EDSDK.EdsPropertyDesc cpBlackMasterPedestalDesc = null;
        private EDSDK.EdsPropertyDesc cpBlackMasterBlackRedDesc = null;
        private EDSDK.EdsPropertyDesc cpBlackMasterBlackBlueDesc = null;
        private EDSDK.EdsPropertyDesc cpBlackGammaLevelDesc = null;
        private EDSDK.EdsPropertyDesc cpBlackGammaPointDesc = null;
        private EDSDK.EdsPropertyDesc cpKneeSlopeDesc = null;
        private EDSDK.EdsPropertyDesc cpKneePointDesc = null;
        private EDSDK.EdsPropertyDesc cpSharpnessLevelDesc = null;
        private EDSDK.EdsPropertyDesc cpNoiseReductionAutomaticDesc = null;
        private EDSDK.EdsPropertyDesc cpSelectFileNumDesc = null;
        private EDSDK.EdsPropertyDesc cpFileProtectDesc = null;
        private EDSDK.EdsPropertyDesc cinemaViewSettingDesc = null;
        private EDSDK.EdsPropertyDesc focusShiftSettingDesc = null;
        private EDSDK.EdsPropertyDesc colorFilterDesc = null;

        private uint quickReviewTime = EDSDK.QuickReviewTime.TurnOff;  // Quick review time
        private uint shutterCounter = 0;                        // Number of shutter releases (press half way) (Alias of EDSDK.PropID.ShutterCounter)
        private uint photoStudioMode = 0;                       // K230
        private uint disp_state = EDSDK.EdsDispStatus.Undef;    // 表示状態
        private uint disp_aeb = 0;                              // AEB表示有無 0:非表示 / 1:表示
        private EDSDK.EdsDispInfo_Standard disp_mescomp = new EDSDK.EdsDispInfo_Standard();         // == / >> 測光方式枠と露出補正表示
        private EDSDK.EdsDispInfo_Standard disp_compdot = new EDSDK.EdsDispInfo_Standard();         // 点
        private EDSDK.EdsDispInfo_Standard disp_countdown = new EDSDK.EdsDispInfo_Standard();       // [8] カウントダウン
        private EDSDK.EdsTime utcTime = new EDSDK.EdsTime();    // UTC現在時刻
        /// <summary>
        /// Starts at EDSDK.TimeZone.NewYork rather than at an unknown value, so it reads as a real
        /// zone before the camera's setting is stored.
        /// </summary>
        private uint timeZone = EDSDK.TimeZone.NewYork;         // タイムゾーン
        private uint summerTime = EDSDK.SummerTime.Off;         // サマータイム
        private EDSDK.EdsPropertyDesc utcTimeDesc = null;
        private EDSDK.EdsPropertyDesc timeZoneDesc = null;
        private EDSDK.EdsPropertyDesc summerTimeDesc = null;


        private uint powerZoomStatus = EDSDK.PowerZoomStatus.Unknown;// Power zoom status
        private uint powerZoomSpeed = 0;                        // Power zoom speed
        private EDSDK.EdsIntervalTimerSetting intervalTimerSetting = new EDSDK.EdsIntervalTimerSetting();// Interval timer setting
        private uint intervalTimerState = EDSDK.IntervalTimer.TurnOff;// Interval timer setting
        private uint networkServerRegion = EDSDK.NetworkServerRegion.SetRegion;// Server region setting
        private uint specialAccessory = EDSDK.SpecialAccessory.None;
        private EDSDK.EdsPropertyDesc clarityDesc = null;

        private byte[] iptcData = null; // IPTC Information

        /// <summary>
        /// The save folders and the capacity controller are null until assigned.
        /// </summary>
        private String saveFolder;
        private String dppSaveFolder;
        private StorageCapacityController capacityController = null;

        /// <summary>
        /// Backing field for IsOpenSessioned.
        /// </summary>
        private bool isOpenSessioned = false;


        /// <summary>
        /// Backing field for IsBulb. The IsBulb getter resets it to false whenever IsBulbMode is
        /// false.
        /// </summary>
        private bool isBulb = false;
        /// <summary>
        /// Backing fields for IsAFOn and IsStroboBusy; both start false.
        /// </summary>
        private bool isAFOn = false;
        private bool isStroboBusy = false;

        private bool isEditPSinLV = false;

        // LVズームタイプ
        public enum LV_ZOOM_TYPE : uint
        {
            /// <summary>
            /// The LV zoom type members use the values 0 to 4, 21 to 22, 31 to 35, 41 and 100. The
            /// zoom step members at the end reuse 0 to 3 inside the same enum.
            /// </summary>
            LV_ZOOM_TYPE_OFF = 0,
            LV_ZOOM_TYPE_TRACKING = 1,
            LV_ZOOM_TYPE_RETURN = 2,
            LV_ZOOM_TYPE_MOVIE = 3,
            LV_ZOOM_TYPE_NEXT_100 = 4,
            LV_ZOOM_TYPE_VIEWFINDER = 21,
            LV_ZOOM_TYPE_HDMI = 22,
            LV_ZOOM_TYPE_SINGLE = 31,
            LV_ZOOM_TYPE_FOCUS_CHECK = 32,
            LV_ZOOM_TYPE_MANUAL_FOCUS = 33,
            LV_ZOOM_TYPE_MULTI = 34,
            LV_ZOOM_TYPE_MULTI_INC = 35,
            LV_ZOOM_TYPE_GREED_TOGGLE_SWITCHING = 41,
            LV_ZOOM_TYPE_UNDEFINE = 100,
            // Model zoom steps (CameraTypeOfLvZoom); X6_X16 = 2 and X6_X15 = 3 are not in list order.
            UNDECIDED = 0,
            /// <summary>
            /// UNDECIDED, X5_X10, X6_X16 and X6_X15 share the values 0, 1, 2 and 3 with
            /// LV_ZOOM_TYPE_OFF, _TRACKING, _RETURN and _MOVIE. So (LV_ZOOM_TYPE)1 equals both
            /// X5_X10 and LV_ZOOM_TYPE_TRACKING, ToString may print either name, and one switch
            /// cannot use both names as case labels.
            /// </summary>
            X5_X10 = 1,
            X6_X15 = 3,
            X6_X16 = 2
        };

        /// <summary>
        /// Starts at LV_ZOOM_TYPE_OFF, which also compares equal to UNDECIDED because both are 0.
        /// </summary>
        private LV_ZOOM_TYPE notifiedTypeOfLvZoom = LV_ZOOM_TYPE.LV_ZOOM_TYPE_OFF;

        
        /// <summary>
        /// These three fields cache the last answer of the matching IsAbleRemoteIntervalTimer
        /// properties. The PC property overwrites its field on every read. The other two overwrite
        /// theirs only while IsSupportRemoteIntervalTimer is true.
        /// </summary>
        private bool isAbleRemoteIntervalTimerInPC = false;        // Whether the camera supports interval timer mode remote control when used with a computer
        private bool isAbleRemoteIntervalTimerInCamera = false;    // Whether the camera supports interval timer mode remote control when used without a computer
        private bool isAbleRemoteIntervalTimerInPC_And_Camera = false;    // カメラをPCに接続して使用する場合において、インターバルタイマーモードのリモート操作を対応しているか否か
        private bool isReceivePCWB = false;

        #endregion

        /// <summary>
        /// Public fields rather than properties, one JPEG quality description per image size. Each
        /// is null until assigned.
        /// </summary>
        public EDSDK.EdsPropertyDesc JpegQualityDescLarge = null;
        public EDSDK.EdsPropertyDesc JpegQualityDescMiddle1 = null;
        public EDSDK.EdsPropertyDesc JpegQualityDescMiddle2 = null;
        public EDSDK.EdsPropertyDesc JpegQualityDescSmall = null;
        public EDSDK.EdsPropertyDesc JpegQualityDescMiddle = null;
        public EDSDK.EdsPropertyDesc JpegQualityDescSmall1 = null;
        public EDSDK.EdsPropertyDesc JpegQualityDescSmall2 = null;

        // ファイル分割用(静止画と動画の記録先を「CF/SD1カード/SD2カードで各々空き容量がなくなるまで撮影し、次のカードからできるだけ[静止画/動画]を記録し続けるを選択した時の対応)
        private EDSDK.EdsPropertyDesc stillMovieDivideSettingDesc = null;
        // カード拡張データ
        private EDSDK.EdsPropertyDesc cardExtensionDesc = null;
        private EDSDK.EdsPropertyDesc movieCardExtensionDesc = null;
        // ゲットMedia
        private EDSDK.EdsPropertyDesc stillCurrentMediaDesc = null;
        private EDSDK.EdsPropertyDesc movieCurrentMediaDesc = null;

        // -------------------------------------------------------------------------------------------------------     
        // 発光FEB検知デバイス有無
        private bool isWifiSupport = false;
        /// <summary>
        /// Each Listened flag is paired with the support flag that follows it; all of them start
        /// false.
        /// </summary>
        private bool isExtStroboSupportListened = false;
        private bool isExtStroboSupport = false;
        private bool isIntStroboSupportListened = false;
        private bool isIntStroboSupport = false;
        // -------------------------------------------------------------------------------------------------------     

        /// <summary>
        /// DijitalTeleかComfort Digital Zoomであるか
        /// </summary>
        private bool isDT = false;

        #region Property definition
        /// <summary>
        /// Works out the answer again on every read, stores it in isAbleRemoteIntervalTimerInPC and
        /// returns it. The result is true only when none of the blocking conditions below hold.
        /// </summary>
        public bool IsAbleRemoteIntervalTimerInPC              // Whether the camera supports interval timer mode remote control when used with a computer
        {
            get
            {
                // nFlag is true while live view output is sent anywhere, meaning EvfOutputDevice
                // is not Off. In that state the check below blocks remote control.
                bool nFlag = EvfOutputDevice != EDSDK.EvfOutputDevice.Off;
                if (IsAfterEC412 && !(this is CameraModelK437))
                    nFlag = false; // EC-412以降はLiveViewかいなか関係なし
                // Any one condition is enough to block: a self-timer drive mode (10 s, 2 s or
                // continuous), movie live view, SaveTo.Camera, an active HDR function, a bulb
                // timer, mirror up, a pending job, zero available shots, nFlag, or focus shift.
                // For example, SelfTimer2sec with everything else idle gives false.
                if (driveMode == EDSDK.DriveMode.SelfTimer10sec || driveMode == EDSDK.DriveMode.SelfTimer2sec || driveMode == EDSDK.DriveMode.SelfTimerContinuous || EvfMode == EDSDK.EvfMode.Movie || saveTo == EDSDK.SaveTo.Camera
                    || (hdrSetting.HDRFunc != EDSDK.HDR_INVALID && hdrSetting.HDRFunc != EDSDK.HDR_OFF) || (bulbTimer.setting != EDSDK.BULB_TIMER_OFF || IsMirrorUp || jobStatus != EDSDK.JobStatus.Null) || AvailableShots == 0 || nFlag || IsFocusShiftOn)

                    isAbleRemoteIntervalTimerInPC = false;
                else
                    isAbleRemoteIntervalTimerInPC = true;
                // The returned value equals what was just stored, so any code that reads the field
                // right after this getter sees the same answer.
                return isAbleRemoteIntervalTimerInPC;
            }
        }        

        /// <summary>
        /// Unlike the PC variant, self-timer drive modes and SaveTo.Camera do not block here, but
        /// bulb mode does. When IsSupportRemoteIntervalTimer is false nothing is worked out again
        /// and the last stored value is returned, which is false if it was never set.
        /// </summary>
        public bool IsAbleRemoteIntervalTimerInCamera          // Whether the camera supports interval timer mode remote control when used without a computer
        {
            get
            {
                bool nFlag = EvfOutputDevice != EDSDK.EvfOutputDevice.Off;
                if (IsAfterEC412 && !(this is CameraModelK437))
                    nFlag = false; // EC-412以降はLiveViewかいなか関係なし
                if (IsSupportRemoteIntervalTimer)
                {
                    // For example, AEMode Bulb with bulb shooting allowed makes IsBulbMode true,
                    // so the result is false even with shots left and live view off.
                    if (IsBulbMode || EvfMode == EDSDK.EvfMode.Movie || (bulbTimer.setting != EDSDK.BULB_TIMER_OFF || IsMirrorUp || jobStatus != EDSDK.JobStatus.Null) || AvailableShots == 0 || nFlag || IsFocusShiftOn)
                        isAbleRemoteIntervalTimerInCamera = false;
                    else
                        isAbleRemoteIntervalTimerInCamera = true;
                }
                return isAbleRemoteIntervalTimerInCamera;
            }
        }
        
        /// <summary>
        /// Like IsAbleRemoteIntervalTimerInCamera, this returns the stored field unchanged when
        /// IsSupportRemoteIntervalTimer is false. It starts out false.
        /// </summary>
        public bool IsAbleRemoteIntervalTimerInPC_And_Camera   // Whether the camera supports interval timer mode remote control when used with the camera
        {
            get
            {
                if (IsSupportRemoteIntervalTimer)
                {
                    bool nFlag = EvfOutputDevice != EDSDK.EvfOutputDevice.Off;
                    if (IsAfterEC412 && !(this is CameraModelK437))
                        nFlag = false; // EC-412以降はLiveViewかいなか関係なし
                    // Here a self-timer drive mode or SaveTo.Camera blocks only together with bulb
                    // mode. SelfTimer10sec in Manual with a non-bulb Tv can still give true, while
                    // the same drive mode with AEMode Bulb gives false. Movie mode, the bulb
                    // timer, mirror up, jobs, zero shots, nFlag and focus shift always block.
                    if (EvfMode == EDSDK.EvfMode.Movie || (IsBulbMode && (driveMode == EDSDK.DriveMode.SelfTimer10sec || driveMode == EDSDK.DriveMode.SelfTimer2sec || driveMode == EDSDK.DriveMode.SelfTimerContinuous))
                        || (IsBulbMode && saveTo == EDSDK.SaveTo.Camera) || (bulbTimer.setting != EDSDK.BULB_TIMER_OFF || IsMirrorUp || jobStatus != EDSDK.JobStatus.Null) || AvailableShots == 0 || nFlag || IsFocusShiftOn)
                        isAbleRemoteIntervalTimerInPC_And_Camera = false;
                    else
                        isAbleRemoteIntervalTimerInPC_And_Camera = true;
                }
                return isAbleRemoteIntervalTimerInPC_And_Camera;
            }
        }

        /// <summary>
        /// Bulb shooting is refused only while live view output is on and the movie view is active.
        /// With EvfOutputDevice Off the method always returns true, whatever the mode.
        /// </summary>
        private bool isAbleBulbShot()
        {
            if (EvfOutputDevice != EDSDK.EvfOutputDevice.Off)
            {
                // When TypeOfMovieParam is 0, both EvfMode and EvfViewType must be Movie to refuse
                // bulb. For any other TypeOfMovieParam, EvfMode Movie alone is enough.
                if (TypeOfMovieParam == 0)
                {
                    if (EvfMode == EDSDK.EvfMode.Movie && EvfViewType == EDSDK.ViewType.Movie)
                    {
                        return false;
                    }
                }
                else
                {
                    if (EvfMode == EDSDK.EvfMode.Movie)
                    {
                        return false;
                    }
                }
                
            }
            return true;
        }

        /// <summary>
        /// True only for a movie-capable camera with a nonzero TypeOfMovieParam, live view in movie
        /// mode, a MovieParam that decodes to MovieModeCrop, and no movie warning on the panel.
        /// </summary>
        public bool IsMovieCropMode()
        {
            if (!IsSupportMovie)
                return false;

            if (TypeOfMovieParam == 0)
                return false;

            bool nFlag = false;
            // Outside EvfMode Movie, nFlag stays false even when MovieParam would decode to crop
            // mode.
            if (EvfMode == EDSDK.EvfMode.Movie)
                nFlag = (LiveViewMovieFuncSettingEx.decodeMovieParam(MovieParam).mode == EDSDK.EdVvcamMovieModeEx.MovieModeCrop && !IsMovieWarningOnTFT && !IsMovieWarningOnTFT);

            return nFlag;
        }

        /// <summary>
        /// Checked only while live view output is Off, meaning the panel is in use. Then AEMode
        /// Movie or any nonzero MovieSwStatus counts as a warning; with live view output on it is
        /// always false.
        /// </summary>
        public bool IsMovieWarningOnTFT
        {
            get
            {
                if (EvfOutputDevice == EDSDK.EvfOutputDevice.Off) // panel
                {
                    if (AEMode == EDSDK.AEMode.Movie || MovieSwStatus != 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }


        /// <summary>
        /// True when isAbleBulbShot allows bulb and the camera is either in the Bulb AE mode or in
        /// Manual with Tv set to TvValue.BULB. For example, Manual with Tv BULB and output Off
        /// gives true, but the same settings in movie live view give false.
        /// </summary>
        public bool IsBulbMode
        {
            get
            {
                if (isAbleBulbShot())
                {
                    if (AEMode == EDSDK.AEMode.Bulb)
                    {
                        return true;
                    }
                    if (AEMode == EDSDK.AEMode.Manual && Tv == EDSDK.TvValue.BULB)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool IsBulb
        {
            get
            {
                // The getter has a side effect. Whenever IsBulbMode is false it clears isBulb, so
                // a true value set earlier survives only while bulb mode holds, and once cleared
                // it stays false until it is set again.
                if (!IsBulbMode)
                {
                    isBulb = false;
                }
                return isBulb;
            }
            set
            {
                isBulb = value;
            }
        }

        public bool IsOpenSessioned
        {
            get
            {
                return isOpenSessioned;
            }
            set
            {
                isOpenSessioned = value;
            }
        }

        public bool IsAFOn
        {
            get
            {
                return isAFOn;
            }
            set
            {
                isAFOn = value;
            }
        }

        public bool IsStroboBusy
        {
            get
            {
                return isStroboBusy;
            }
            set
            {
                isStroboBusy = value;
            }
        }

        /// <summary>
        /// Requires movie support and live view output that is not Off; with the panel only, the
        /// result is always false.
        /// </summary>
        public bool IsReadyMovieRecoad
        {
            get
            {
                if (IsSupportMovie)
                {
                    if (EvfOutputDevice != EDSDK.EvfOutputDevice.Off)
                    {
                        if (this is CameraModelK218)
                        {
                            // For CameraModelK218 this condition reduces to both EvfViewType and
                            // EvfMode being Movie. Other models need only EvfMode to be Movie.
                            if ((EvfViewType == EDSDK.ViewType.Movie || EvfMode == EDSDK.EvfMode.Movie) &&
                                (EvfViewType == EDSDK.ViewType.Movie && EvfMode == EDSDK.EvfMode.Movie))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (EvfMode == EDSDK.EvfMode.Movie)
                            {
                                return true;
                            }
                        }
                    }   
                }
                return false;
            }
        }

        



        /// <summary>
        /// The getter works the value out again from VolumeInfo on every read and stores 1 or 0 in
        /// isMediaInCamera. It returns true as soon as one volume has Access other than Error and a
        /// MaxCapacity above 0, and false for an empty list.
        /// </summary>
        public bool IsMediaInCamera
        {
            get
            {
                isMediaInCamera = 0;
                foreach (EDSDK.EdsVolumeInfo info in VolumeInfo)
                {
                    if (info.Access != EDSDK.EdsAccess.Error && info.MaxCapacity > 0)
                    {
                        isMediaInCamera = 1;
                        break;
                    }
                }
                return isMediaInCamera != 0;
            }
            // A value set here lasts only until the next get, because the getter overwrites
            // isMediaInCamera.
            set
            {
                isMediaInCamera = value ? 1 : 0;
            }
        }

        /// <summary>
        /// Counts usable volumes with the same test as IsMediaInCamera and returns true only for
        /// exactly two. One usable volume gives false, and so do three.
        /// </summary>
        public bool IsDoubleMediaInCamera
        {
            get
            {
                bool ret = false;
                int counter = 0;

                foreach (EDSDK.EdsVolumeInfo info in VolumeInfo)
                {
                    if (info.Access != EDSDK.EdsAccess.Error && info.MaxCapacity > 0)
                    {
                        counter++;
                    }
                }

                if (counter == 2)
                {
                    ret = true;
                }
                return ret;
            }
            
        }


        /// <summary>
        /// True only for a Canon Log capable camera whose log gamma is not Off while
        /// IsReadyMovieRecoad is also true.
        /// </summary>
        public bool IsSelnevelLogDipslay
        {
            get
            {
                return IsSupportCanonLog && SelnevelLogGanmma != EDSDK.CanonLogGanmma.Off && IsReadyMovieRecoad;
            }
        }

        
        /// <summary>
        /// True when the GPS device is active in record-only or GPS-only mode and gpsLogNum is not
        /// 0. Any other active state, or a count of 0, gives false.
        /// </summary>
        public bool IsGpsLogListNum
        {
            get
            {
                return (gpsDeviceActive == EDSDK.GpsDeviceActive.ActiveRecordOnly || gpsDeviceActive == EDSDK.GpsDeviceActive.ActiveGpsOnly) && gpsLogNum != 0;
            }
        }

        public EDSDK.EdsDeviceInfo DeviceInfo
        {
            get { return deviceInfo; }
            set { deviceInfo = value; }
        }

        /// <summary>
        /// Plain wrapper for the captureClosing flag.
        /// </summary>
        public bool CaptrueClosing
        {
            get { return captureClosing; }
            set { captureClosing = value; }
        }

        

        /// <summary>
        /// These virtual flags return false unless a derived class overrides them. IsMirrorUp and
        /// IsAfterEC412 feed the remote interval timer checks above, so overriding them changes
        /// those results.
        /// </summary>
        public virtual Boolean Is2ChipFirm
        {
            get { return false; }
        }

        public virtual Boolean IsMirrorUp
        {
            get { return false; }
        }

        public virtual Boolean IsAfterEC412
        {
            get { return false; }
        }

        public virtual Boolean IsMirrorLess
        {
            get { return false; }
        }

        public virtual Boolean IsAfterSTRIDE
        {
            get { return false; }
        }

        public virtual Boolean IsAfter2025Camera
        {
            get { return false; }
        }

        public virtual Boolean IsSetMovieIcon
        {
            get { return false; }
        }

        public virtual Boolean IsLensDistDispCam
        {
            get { return false; }
        }

        /// <summary>
        /// Read-only view of isReleaseSwitchOff; there is no setter.
        /// </summary>
        public bool IsReleaseSwitchOff
        {
            get
            {
                return isReleaseSwitchOff;
            }
        }

        public bool IsVirtualMovieSw
        {
            get
            {
                return isMovieSwOperation;
            }
            set
            {
                isMovieSwOperation = value;
            }
        }

        public bool IsCaptureReady
        {
            get
            {
                return isCaptureReady;
            }
            set
            {
                isCaptureReady = value;
            }
        }

        /// <summary>
        /// Camera status ( busy / ready )
        /// </summary>
        public Status Status
        {
            get { return status; }
            set { status = value; }
        }



        /// <summary>
        /// Error number
        /// </summary>
        public uint ErrorNum
        {
            get { return errorNum; }
        }

        /// <summary>
        /// AE modesetting
        /// </summary>
        public uint AEMode
        {
            get { return aeMode; }
            set { aeMode = value; }
        }

        /// <summary>
        /// AE modesetting
        /// </summary>
        public uint AEModeMovie
        {
            // uint.MaxValue in aeModeMovie means no separate movie AE mode, and the getter then
            // falls back to aeMode. For example, with aeModeMovie at uint.MaxValue and aeMode set
            // to Manual, it returns Manual.
            get {
                if (aeModeMovie != uint.MaxValue) { return aeModeMovie; }
                return aeMode;
            }
            set { aeModeMovie = value; }
        }


        /// <summary>
        /// Get / Set  Aperture(Av) value
        /// </summary>
        public uint Av
        {
            get { return av; }
            set { av = value; }
        }

        /// <summary>
        /// Get / Set shutter speed(Tv) value
        /// </summary>
        public uint Tv
        {
            get { return tv; }
            set { tv = value; }
        }

        /// <summary>
        /// Get / Set ISO value
        /// </summary>
        public uint Iso
        {
            get { return iso; }
            set { iso = value; }
        }

        /// <summary>
        /// MeteringMode
        /// </summary>
        public uint MeteringMode
        {
            get { return meteringMode; }
            set { meteringMode = value; }
        }

        /// <summary>
        /// exposure pp setting
        /// </summary>
        public uint ExposureCompensation
        {
            get { return exposureCompensation; }
            set { exposureCompensation = value; }
        }

        /// <summary>
        /// auto lighting optimizer
        /// </summary>
        public uint BrightnessOfCA
        {
            get { return brightnessOfCA; }
            set { brightnessOfCA = value; }
        }

        /// <summary>
        /// Picture quality setting value
        /// </summary>
        public uint ImageQuality
        {
            get { return imageQuality; }
            set { imageQuality = value; }
        }

        /// <summary>
        /// White balance setting value
        /// </summary>
        public int WB
        {
            // An int like its backing field wb, so -1 can be returned before a real value is
            // stored.
            get { return wb; }
            set { wb = value; }
        }

        /// <summary>
        /// Shift in Manual WB correction, BKT correction, White Balance correction setting value
        /// </summary>
        public int[] WBShift
        {
            // Returns and stores the array reference itself, so changing an element of the
            // returned array changes the model's value without calling the setter.
            get { return wbShift; }
            set { wbShift = value; }
        }

        /// <summary>
        /// setting value of colore temperature
        /// </summary>
        public uint ColorTemperature
        {
            get { return colorTemperature; }
            set { colorTemperature = value; }
        }

        /// <summary>
        /// setting value of colore temperature
        /// </summary>
        public uint ColorTemperature2
        {
            get { return colorTemperature2; }
            set { colorTemperature2 = value; }
        }

        /// <summary>
        /// setting value of colore temperature
        /// </summary>
        public uint ColorTemperature3
        {
            get { return colorTemperature3; }
            set { colorTemperature3 = value; }
        }

        /// <summary>
        /// setting value of colore temperature
        /// </summary>
        public uint ColorTemperature4
        {
            get { return colorTemperature4; }
            set { colorTemperature4 = value; }
        }

        /// <summary>
        /// DriveMode
        /// </summary>
        public uint DriveMode
        {
            get { return driveMode; }
            set { driveMode = value; }
        }

        /// <summary>
        /// picture style setting value
        /// </summary>
        public uint PictureStyle
        {
            get { return pictureStyle; }
            set { pictureStyle = value; }
        }

        /// <summary>
        /// picture style of user setting 1 setting value
        /// </summary>
        public uint PictureStyleUser1
        {
            get { return pictureStyleUser1; }
            set { pictureStyleUser1 = value; }
        }

        /// <summary>
        /// picture style of user setting 2 setting value
        /// </summary>
        public uint PictureStyleUser2
        {
            get { return pictureStyleUser2; }
            set { pictureStyleUser2 = value; }
        }
        #endregion

        /// <summary>
        /// The display info properties are read-only and simply return their backing fields; they
        /// have no setters.
        /// </summary>
        public uint DispState
        {
            get { return disp_state; }
        }
        public uint DispAeb
        {
            get { return disp_aeb; }
        }
        public EDSDK.EdsDispInfo_Standard DispTv
        {
            get { return disp_tv; }
        }
        public EDSDK.EdsDispInfo_Standard DispAv
        {
            get { return disp_av; }
        }
        public EDSDK.EdsDispInfo_Standard DispIso
        {
            get { return disp_iso; }
        }

        /// <summary>
        /// Setting Camera or Flash replaces the stored pointer; these setters do nothing with the
        /// previous handle.
        /// </summary>
        public IntPtr Camera
        {
            get { return camera; }
            set { camera = value; }
        }
        public IntPtr Flash
        {
            get { return flash; }
            set { flash = value; }
        }

        /// <summary>
        /// Reports lockCount as it stands; callers cannot change it through this property.
        /// </summary>
        public int UILockCount
        {
            get { return lockCount; }
        }
    }
}
