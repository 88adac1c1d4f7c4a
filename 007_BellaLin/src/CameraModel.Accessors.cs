/*
 * Exposes the camera state that CameraModel caches in fields: identity strings, battery and
 * storage values, current setting values, and the EDSDK property descriptors for each setting.
 * Nearly every member passes straight through to one backing field. Setters only store into that
 * field, so nothing here talks to the camera, checks a value or raises a change notification.
 * Members with only a getter can change only from code inside CameraModel. Three members compute a
 * result instead of forwarding it: FirmVersionNum parses the firmware string into a number,
 * AEModeMovieDesc picks between two descriptors based on the cached movie AE mode, and
 * getRecordingFuncDesc maps a property ID onto one of five stored descriptors.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EDSDKLib;

namespace BellaLin
{
    public partial class CameraModel : IDisposable
    {
        /// <summary>
        /// PictureStyleUser3 is a raw uint value. The EdsPictureStyleDesc properties that follow
        /// hold one description per preset or user style, each in its own field, so assigning one
        /// style never touches another.
        /// </summary>
        public uint PictureStyleUser3 { get { return this.pictureStyleUser3; } set { this.pictureStyleUser3 = value; } }
        public EDSDKLib.EDSDK.EdsPictureStyleDesc PictureStyleStandardDesc { get { return this.pictureStyleStandardDesc; } set { this.pictureStyleStandardDesc = value; } }
        public EDSDKLib.EDSDK.EdsPictureStyleDesc PictureStylePortraitDesc { get { return this.pictureStylePortraitDesc; } set { this.pictureStylePortraitDesc = value; } }
        public EDSDKLib.EDSDK.EdsPictureStyleDesc PictureStyleLandscapeDesc { get { return this.pictureStyleLandscapeDesc; } set { this.pictureStyleLandscapeDesc = value; } }
        public EDSDKLib.EDSDK.EdsPictureStyleDesc PictureStyleNeutralDesc { get { return this.pictureStyleNeutralDesc; } set { this.pictureStyleNeutralDesc = value; } }
        public EDSDKLib.EDSDK.EdsPictureStyleDesc PictureStyleFaithfulDesc { get { return this.pictureStyleFaithfulDesc; } set { this.pictureStyleFaithfulDesc = value; } }
        public EDSDKLib.EDSDK.EdsPictureStyleDesc PictureStyleMonochroDesc { get { return this.pictureStyleMonochroDesc; } set { this.pictureStyleMonochroDesc = value; } }
        public EDSDKLib.EDSDK.EdsPictureStyleDesc PictureStyleUser1Desc { get { return this.pictureStyleUser1Desc; } set { this.pictureStyleUser1Desc = value; } }
        public EDSDKLib.EDSDK.EdsPictureStyleDesc PictureStyleUser2Desc { get { return this.pictureStyleUser2Desc; } set { this.pictureStyleUser2Desc = value; } }
        public EDSDKLib.EDSDK.EdsPictureStyleDesc PictureStyleUser3Desc { get { return this.pictureStyleUser3Desc; } set { this.pictureStyleUser3Desc = value; } }
        public EDSDKLib.EDSDK.EdsPictureStyleDesc PictureStyleAutoDesc { get { return this.pictureStyleAutoDesc; } set { this.pictureStyleAutoDesc = value; } }
        public EDSDKLib.EDSDK.EdsPictureStyleDesc PictureStyleFineDetailDesc { get { return this.pictureStyleFineDetailDesc; } set { this.pictureStyleFineDetailDesc = value; } }
        /// <summary>
        /// Read-only. The array reference is returned as is, so callers get the same instance the
        /// class holds, and changing an element alters the cached data. With no setter, only
        /// CameraModel can replace the array itself.
        /// </summary>
        public byte[] PictureStyleLutParam { get { return this.pictureStyleLutParam; } }

        /// <summary>
        /// These flash and lens members expose no setter, so only code inside CameraModel updates
        /// them. The byte arrays are handed out by reference, as PictureStyleLutParam is.
        /// </summary>
        public byte[] LensAdjustParam { get { return this.lensAdjustParam; } }
        public uint StroboFiring { get { return this.stroboFiring; } }
        public byte[] StroboSetting { get { return this.stroboSetting; } }
        public byte[] StroboWirelessSetting { get { return this.stroboWirelessSetting; } }
        public uint StroboChargingStatus { get { return this.stroboChargingStatus; } }
        public uint BuiltinStroboMode { get { return this.builtinStroboMode; } }

        /// <summary>
        /// Battery and shot-count values are plain fields with no range or null checks. Whatever is
        /// assigned is returned unchanged.
        /// </summary>
        public uint BatteryLevel { get { return this.batteryLevel; } set { this.batteryLevel = value; } }
        public string BatteryName { get { return this.batteryName; } set { this.batteryName = value; } }
        public uint BatteryQuality { get { return this.batteryQuality; } set { this.batteryQuality = value; } }
        public uint AvailableShots { get { return this.availableShots; } set { this.availableShots = value; } }

        /// <summary>
        /// AFMode and EvfAFMode are separate fields, so setting one leaves the other as it was.
        /// </summary>
        public uint AFMode { get { return this.afMode; } set { this.afMode = value; } }
        public uint EvfAFMode { get { return this.evfAfMode; } set { this.evfAfMode = value; } }

        public uint EvfMovieSize { get { return this.evfMovieSize; } set { this.evfMovieSize = value; } }

        public uint ProgramShift { get { return this.programShift; } set { this.programShift = value; } }

        /// <summary>
        /// Identity values: ModelID and BodyID are numeric, while BodyIDEx and UUID are strings.
        /// None is derived from another here, so each must be assigned on its own.
        /// </summary>
        public uint ModelID { get { return this.modelID; } set { this.modelID = value; } }
        public uint BodyID { get { return this.bodyID; } set { this.bodyID = value; } }
        public string BodyIDEx { get { return this.bodyIDEx; } set { this.bodyIDEx = value; } }
        public string UUID { get { return this.uuid; } set { this.uuid = value; } }

        public string OwnerName { get { return this.ownerName; } set { this.ownerName = value; } }
        public string Artist { get { return this.artist; } set { this.artist = value; } }
        public string Copyright { get { return this.copyright; } set { this.copyright = value; } }

        public string LensName { get { return this.lensName; } set { this.lensName = value; } }
        public uint LensID { get { return this.lensID; } set { this.lensID = value; } }

        public string ProductName { get { return this.productName; } set { this.productName = value; } }
        /// <summary>
        /// FirmVersion is the text that FirmVersionNum parses. The number is recomputed on every
        /// read instead of being cached, so assigning a new string changes FirmVersionNum at once.
        /// </summary>
        public string FirmVersion { get { return this.firmversion; } set { this.firmversion = value; } }
        /// <summary>
        /// Packs the first three dot-separated parts of FirmVersion into one number, weighted 100,
        /// 10 and 1. Example: "1.2.3" splits into "1", "2" and "3", which gives 1*100 + 2*10 + 3 =
        /// 123.
        /// </summary>
        public uint FirmVersionNum { 
            get {
                uint intFirmVersion = 0;
                char[] delimiterChars = {'.'};
                // Split keeps every segment, including empty ones, so the string needs at least
                // three parts. "1.2" leaves two entries, and reading strlist[2] throws
                // IndexOutOfRangeException. A null FirmVersion throws NullReferenceException here,
                // before any parsing.
                string[] strlist = this.firmversion.Split(delimiterChars);

                // Only the first character of each part is read, through Substring(0, 1). Later
                // characters in a part, and any parts after the third, are ignored. An empty part
                // makes Substring throw ArgumentOutOfRangeException, and a non-digit character
                // makes Convert.ToUInt32 throw FormatException.
                intFirmVersion += Convert.ToUInt32(strlist[0].Substring(0, 1)) * 100;
                intFirmVersion += Convert.ToUInt32(strlist[1].Substring(0, 1)) * 10;
                intFirmVersion += Convert.ToUInt32(strlist[2].Substring(0, 1));
                // Because each place takes a single digit, the result stays between 0 and 999.
                // Example: "9.9.9" gives 900 + 90 + 9 = 999.
                return intFirmVersion;
            } 
        }

        /// <summary>
        /// Storage and folder names are read-only here, so only CameraModel sets them.
        /// </summary>
        public string CurrentStorage { get { return this.currentStorage; } }
        public string CurrentFolder { get { return this.currentFolder; } }

        /// <summary>
        /// Inside CameraModel, the simple name DateTime in an expression binds to this EdsTime
        /// property rather than to System.DateTime. Code in the class that needs the system type
        /// must qualify it.
        /// </summary>
        public EDSDKLib.EDSDK.EdsTime DateTime { get { return this.dateTime; } set { this.dateTime = value; } }

        #region ImageQuality
        /// <summary>
        /// There is one quality value per JPEG size, each in its own field. Middle, Middle1 and
        /// Middle2, and likewise Small, Small1 and Small2, are independent, and none is derived
        /// from another.
        /// </summary>
        public uint JpegQualityLarge { get { return this.jpegQualityLarge; } set { this.jpegQualityLarge = value; } }
        public uint JpegQualityMiddle1 { get { return this.jpegQualityMiddle1; } set { this.jpegQualityMiddle1 = value; } }
        public uint JpegQualityMiddle2 { get { return this.jpegQualityMiddle2; } set { this.jpegQualityMiddle2 = value; } }
        public uint JpegQualitySmall { get { return this.jpegQualitySmall; } set { this.jpegQualitySmall = value; } }
        public uint JpegQualityMiddle { get { return this.jpegQualityMiddle; } set { this.jpegQualityMiddle = value; } }
        public uint JpegQualitySmall1 { get { return this.jpegQualitySmall1; } set { this.jpegQualitySmall1 = value; } }
        public uint JpegQualitySmall2 { get { return this.jpegQualitySmall2; } set { this.jpegQualitySmall2 = value; } }

        #endregion

        /// <summary>
        /// BracketMode, AEBracket and AEBracketType are independent fields. Setting one never
        /// adjusts the others.
        /// </summary>
        public uint BracketMode { get { return this.bracketMode; } set { this.bracketMode = value; } }
        public uint AEBracket { get { return this.aeBracket; } set { this.aeBracket = value; } }
        public uint SaveTo { get { return this.saveTo; } set { this.saveTo = value; } }
        public uint MovieCardExtension { get { return this.movieCardExtension; } set { this.movieCardExtension = value; } }
        public uint MovieParam { get { return this.movieParam; } set { this.movieParam = value; } }
        /// <summary>
        /// MovieParamEx and MovieParamEx2nd are 64-bit, unlike the 32-bit MovieParam and
        /// MovieParam2nd. Their descriptors further down use EdsPropertyDescEx rather than
        /// EdsPropertyDesc.
        /// </summary>
        public ulong MovieParamEx { get { return this.movieParamEx; } set { this.movieParamEx = value; } }
        public ulong MovieParamEx2nd { get { return this.movieParamEx2nd; } set { this.movieParamEx2nd = value; } }
        public uint MovieParam2nd { get { return this.movieParam2nd; } set { this.movieParam2nd = value; } }
        public uint MovieSoundRecord { get { return this.movieSoundRecord; } set { this.movieSoundRecord = value; } }
        public uint AEBracketType { get { return this.aebracketType; } set { this.aebracketType = value; } }
        public uint MovieSelfTimer { get { return this.movieSelfTimer; } set { this.movieSelfTimer = value; } }
        public uint MovieHFRSetting { get { return this.movieHFRSetting; } set { this.movieHFRSetting = value; } }
        public uint MovieCropMode { get { return this.movieCropMode; } set { this.movieCropMode = value; } }
        public uint ShutterType { get { return this.shutterType; } set { this.shutterType = value; } }
        public uint Movie4KHQMode { get { return this.movie4KHQMode; } set { this.movie4KHQMode = value; } }
        public uint WftBatteryLevel { get { return this.wftBatteryLevel; } set { this.wftBatteryLevel = value; } }
        public uint MovieContainer { get { return this.movieContainer; } set { this.movieContainer = value; } }
        /// <summary>
        /// The MovieSelfTimer descriptor is held in a field separate from the MovieSelfTimer value.
        /// Assigning a value is not checked against it.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc MovieSelfTimerDesc { get { return this.movieSelfTimerDesc; } set { this.movieSelfTimerDesc = value; } }

        #region AEMode
        /// <summary>
        /// AEModeDesc doubles as the fallback for AEModeMovieDesc. Replacing it also changes what
        /// AEModeMovieDesc returns whenever the cached aeModeMovie is 0xffffffff.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc AEModeDesc { get { return this.aeModeDesc; } set { this.aeModeDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc AEModeSelectDesc { get { return this.aeModeSelectDesc; } set { this.aeModeSelectDesc = value; } }
        /// <summary>
        /// Chooses its result from the cached aeModeMovie value instead of returning a single
        /// field. When aeModeMovie is 0xffffffff, it returns the still-image AEModeDesc; otherwise
        /// it returns the stored movie descriptor. Example: with aeModeMovie at 0xffffffff, reading
        /// this gives AEModeDesc even right after a set.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc AEModeMovieDesc { 
            get {
                if (this.aeModeMovie == 0xffffffff) {
                    return this.aeModeDesc;
                } else {
                    return this.aeModeMovieDesc;
                }
            }
            // The setter always writes aeModeMovieDesc and never looks at aeModeMovie. A value
            // assigned here is read back only once aeModeMovie holds something other than
            // 0xffffffff.
            set { this.aeModeMovieDesc = value; }
        }
        #endregion

        /// <summary>
        /// evfAfModeDesc begins in lowercase and is backed by the field evfAfDesc. It is stored
        /// apart from the EvfAFMode value.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc evfAfModeDesc { get { return this.evfAfDesc; } set { this.evfAfDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc AfModeDesc { get { return this.afModeDesc; } set { this.afModeDesc = value; } }
        /// <summary>
        /// The Av, Tv and ISO descriptors each sit in their own field. Nothing here ties them to a
        /// current value.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc AvDesc { get { return this.avDesc; } set { this.avDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc TvDesc { get { return this.tvDesc; } set { this.tvDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc IsoDesc { get { return this.isoDesc; } set { this.isoDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc MeteringModeDesc { get { return this.meteringModeDesc; } set { this.meteringModeDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc ExposureCompensationDesc { get { return this.exposureCompensationDesc; } set { this.exposureCompensationDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc BrightnessOfCADesc { get { return this.brightnessOfCADesc; } set { this.brightnessOfCADesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc ProgramShiftDesc { get { return this.programShiftDesc; } set { this.programShiftDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc ImageQualityDesc { get { return this.imageQualityDesc; } set { this.imageQualityDesc = value; } }

        #region WhiteBalance
        /// <summary>
        /// White balance descriptors, including four colour temperature descriptors told apart by
        /// suffix. Each has its own field, with no fallback between them.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc WhiteBalanceDesc { get { return this.whiteBalanceDesc; } set { this.whiteBalanceDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc WhiteBalanceShiftDesc { get { return this.whiteBalanceShiftDesc; } set { this.whiteBalanceShiftDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc ColorTemperatureDesc { get { return this.colorTemperatureDesc; } set { this.colorTemperatureDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc ColorTemperatureDesc2 { get { return this.colorTemperatureDesc2; } set { this.colorTemperatureDesc2 = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc ColorTemperatureDesc3 { get { return this.colorTemperatureDesc3; } set { this.colorTemperatureDesc3 = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc ColorTemperatureDesc4 { get { return this.colorTemperatureDesc4; } set { this.colorTemperatureDesc4 = value; } }
        #endregion

        /// <summary>
        /// SaveToDesc and the SaveTo value are separate fields. Assigning SaveTo is not checked
        /// against the descriptor.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc SaveToDesc { get { return this.saveToDesc; } set { this.saveToDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc AEBracketDesc { get { return this.aeBracketDesc; } set { this.aeBracketDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc AloModeDesc { get { return this.aloModeDesc; } set { this.aloModeDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc DriveModeDesc { get { return this.driveModeDesc; } set { this.driveModeDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc AspectDesc { get { return this.aspectDesc; } set { this.aspectDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc HiFreqFlickerSettingDesc { get { return this.hiFreqFlickerSettingDesc; } set { this.hiFreqFlickerSettingDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc FlickerSettingDesc { get { return this.flickerSettingDesc; } set { this.flickerSettingDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc TrackingSettingDesc { get { return this.trackingSettingDesc; } set { this.trackingSettingDesc = value; } }

        #region PcWb/ManualWb
        /// <summary>
        /// IsReceivePCWB has no setter, so only CameraModel can change it. The five PcWbData slots
        /// and ManualWbData1 are EdsUsersetData values, each stored independently.
        /// </summary>
        public bool IsReceivePCWB { get { return this.isReceivePCWB; } }
        public EDSDKLib.EDSDK.EdsUsersetData PcWbData1 { get { return this.pcWBData1; } set { this.pcWBData1 = value; } }
        public EDSDKLib.EDSDK.EdsUsersetData PcWbData2 { get { return this.pcWBData2; } set { this.pcWBData2 = value; } }
        public EDSDKLib.EDSDK.EdsUsersetData PcWbData3 { get { return this.pcWBData3; } set { this.pcWBData3 = value; } }
        public EDSDKLib.EDSDK.EdsUsersetData PcWbData4 { get { return this.pcWBData4; } set { this.pcWBData4 = value; } }
        public EDSDKLib.EDSDK.EdsUsersetData PcWbData5 { get { return this.pcWBData5; } set { this.pcWBData5 = value; } }
        public EDSDKLib.EDSDK.EdsUsersetData ManualWbData1 { get { return this.manualWbData1; } set { this.manualWbData1 = value; } }
        #endregion

        #region PictureStyle
        /// <summary>
        /// User picture style parameters, one per slot from 1 to 3. They are stored apart from the
        /// PictureStyleUser3 value and from the per-style descriptions at the top.
        /// </summary>
        public EDSDKLib.EDSDK.EdsUsersetData PictureStyleUserParam1 { get { return this.pictureStyleUserParam1; } set { this.pictureStyleUserParam1 = value; } }
        public EDSDKLib.EDSDK.EdsUsersetData PictureStyleUserParam2 { get { return this.pictureStyleUserParam2; } set { this.pictureStyleUserParam2 = value; } }
        public EDSDKLib.EDSDK.EdsUsersetData PictureStyleUserParam3 { get { return this.pictureStyleUserParam3; } set { this.pictureStyleUserParam3 = value; } }
        /// <summary>
        /// PictureStyleDesc is a single EdsPropertyDesc, while the per-style descriptions earlier
        /// use EdsPictureStyleDesc.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc PictureStyleDesc { get { return this.pictureStyleDesc; } set { this.pictureStyleDesc = value; } }
        #endregion

        /// <summary>
        /// The getter returns the same int[] the class holds, and the setter stores the caller's
        /// array reference. Both sides then share one array, so element changes made through either
        /// are seen by the other.
        /// </summary>
        public int[] MyMenu { get { return this.myMenu; } set { this.myMenu = value; } }

        public EDSDKLib.EDSDK.EdsPropertyDesc MyMenuDesc { get { return this.myMenuDesc; } set { this.myMenuDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc MovieParamDesc { get { return this.movieParamDesc; } set { this.movieParamDesc = value; } }
        /// <summary>
        /// This descriptor is typed EdsPropertyDescEx rather than EdsPropertyDesc, as
        /// MovieParamEx2ndDesc is.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDescEx MovieParamExDesc { get { return this.movieParamExDesc; } set { this.movieParamExDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc MovieParam2ndDesc { get { return this.movieParam2ndDesc; } set { this.movieParam2ndDesc = value; } }
        /// <summary>
        /// MovieParamEx2ndDesc is backed by a field named movieParamExDesc2nd, with the suffix in a
        /// different place from the property name.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDescEx MovieParamEx2ndDesc { get { return this.movieParamExDesc2nd; } set { this.movieParamExDesc2nd = value; } }
        /// <summary>
        /// Sound-record, wind-cut and attenuator settings each have a general descriptor here.
        /// Further down they also have per-input descriptors, and every one is a separate field.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc MovieSoundRecordDesc { get { return this.movieSoundRecordDesc; } set { this.movieSoundRecordDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc MirrorUpSettingDesc { get { return this.mirrorUpSettingDesc; } set { this.mirrorUpSettingDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc WindCutDesc { get { return this.windCutDesc; } set { this.windCutDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc AttenuatorDesc { get { return this.attenuatorDesc; } set { this.attenuatorDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc MovieServoAfDesc { get { return this.movieServoAfDesc; } set { this.movieServoAfDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc HiIsoSettingNoiseReductionrDesc { get { return this.hiIsoSettingNoiseReductionrDesc; } set { this.hiIsoSettingNoiseReductionrDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc ContinuousAfDesc { get { return this.continuousAfDesc; } set { this.continuousAfDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc AfEyeDetectDesc { get { return this.afEyeDetectDesc; } set { this.afEyeDetectDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc EvfViewTypeDesc { get { return this.evfViewTypeDesc; } set { this.evfViewTypeDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc MovieAvModeFineDesc { get { return this.movieAvModeFineDesc; } set { this.movieAvModeFineDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc SilentShutterSettingDesc { get { return this.silentShutterSettingDesc; } set { this.silentShutterSettingDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc HdrViewAssistModeRecDesc { get { return this.hdrViewAssistModeRecDesc; } set { this.hdrViewAssistModeRecDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc PreRecSettingDesc { get { return this.preRecSettingDesc; } set { this.preRecSettingDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc PreRecTimeDesc { get { return this.preRecTimeDesc; } set { this.preRecTimeDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CustomContiShootSpeedDesc { get { return this.customContiShootSpeedDesc; } set { this.customContiShootSpeedDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CustomContiShootNumOfShotsDesc { get { return this.customContiShootNumOfShotsDesc; } set { this.customContiShootNumOfShotsDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc MainRecFormatDesc { get { return this.mainRecFormatDesc; } set { this.mainRecFormatDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc SubRecFormatDesc { get { return this.subRecFormatDesc; } set { this.subRecFormatDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc MovieFullPixelSettingDesc { get { return this.movieFullPixelSettingDesc; } set { this.movieFullPixelSettingDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc HdrClogViewAssistDesc { get { return this.hdrClogViewAssistDesc; } set { this.hdrClogViewAssistDesc = value; } }
        /// <summary>
        /// Each of sound record, record volume, wind cut and attenuator has _IntMic, _ExtMic and
        /// _Acc descriptors, twelve fields in all. None of them falls back to another or to the
        /// general descriptors above.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc MovieSoundRecord_IntMicDesc { get { return this.movieSoundRecord_IntMicDesc; } set { this.movieSoundRecord_IntMicDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc MovieSoundRecord_ExtMicDesc { get { return this.movieSoundRecord_ExtMicDesc; } set { this.movieSoundRecord_ExtMicDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc MovieSoundRecord_AccDesc { get { return this.movieSoundRecord_AccDesc; } set { this.movieSoundRecord_AccDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc MovieRecVolume_IntMicDesc { get { return this.movieRecVolume_IntMicDesc; } set { this.movieRecVolume_IntMicDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc MovieRecVolume_ExtMicDesc { get { return this.movieRecVolume_ExtMicDesc; } set { this.movieRecVolume_ExtMicDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc MovieRecVolume_AccDesc { get { return this.movieRecVolume_AccDesc; } set { this.movieRecVolume_AccDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc WindCut_IntMicDesc { get { return this.windCut_IntMicDesc; } set { this.windCut_IntMicDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc WindCut_ExtMicDesc { get { return this.windCut_ExtMicDesc; } set { this.windCut_ExtMicDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc WindCut_AccDesc { get { return this.windCut_AccDesc; } set { this.windCut_AccDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc Attenuator_IntMicDesc { get { return this.attenuator_IntMicDesc; } set { this.attenuator_IntMicDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc Attenuator_ExtMicDesc { get { return this.attenuator_ExtMicDesc; } set { this.attenuator_ExtMicDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc Attenuator_AccDesc { get { return this.attenuator_AccDesc; } set { this.attenuator_AccDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc HeadphoneChannelRecMonitorDesc { get { return this.headphoneChannelRecMonitorDesc; } set { this.headphoneChannelRecMonitorDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CustomPictureSettingDesc { get { return this.customPictureSettingDesc; } set { this.customPictureSettingDesc = value; } }
        /// <summary>
        /// The CP-prefixed descriptors are one field each and are stored apart from
        /// CustomPictureSettingDesc above.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc CPBlackMasterPedestalDesc { get { return this.cpBlackMasterPedestalDesc; } set { this.cpBlackMasterPedestalDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CPBlackMasterBlackRedDesc { get { return this.cpBlackMasterBlackRedDesc; } set { this.cpBlackMasterBlackRedDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CPBlackMasterBlackBlueDesc { get { return this.cpBlackMasterBlackBlueDesc; } set { this.cpBlackMasterBlackBlueDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CPBlackGammaLevelDesc { get { return this.cpBlackGammaLevelDesc; } set { this.cpBlackGammaLevelDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CPBlackGammaPointDesc { get { return this.cpBlackGammaPointDesc; } set { this.cpBlackGammaPointDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CPKneeSlopeDesc { get { return this.cpKneeSlopeDesc; } set { this.cpKneeSlopeDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CPKneePointDesc { get { return this.cpKneePointDesc; } set { this.cpKneePointDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CPSharpnessLevelDesc { get { return this.cpSharpnessLevelDesc; } set { this.cpSharpnessLevelDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CPNoiseReductionAutomaticDesc { get { return this.cpNoiseReductionAutomaticDesc; } set { this.cpNoiseReductionAutomaticDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CPSelectFileNumDesc { get { return this.cpSelectFileNumDesc; } set { this.cpSelectFileNumDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CPFileProtectDesc { get { return this.cpFileProtectDesc; } set { this.cpFileProtectDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc CinemaViewSettingDesc { get { return this.cinemaViewSettingDesc; } set { this.cinemaViewSettingDesc = value; } }
        /// <summary>
        /// ColorFilterDesc has no setter, unlike its neighbours, so only CameraModel assigns it.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc ColorFilterDesc { get { return this.colorFilterDesc; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc FocusShiftSettingDesc { get { return this.focusShiftSettingDesc; } set { this.focusShiftSettingDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc BulbTimerDesc { get { return this.bulbTimerDesc; } set { this.bulbTimerDesc = value; } }

        /// <summary>
        /// Looks up the descriptor of a recording-media setting by EDSDK property ID. Five IDs are
        /// recognised, and each maps to its own cached field.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc getRecordingFuncDesc(uint propid)
        {
            switch (propid)
            {
                // Each case returns the cached field as it stands. No request to the camera is
                // made here.
                case EDSDK.PropID_StillMovieDivideSetting:
                    return stillMovieDivideSettingDesc;

                case EDSDK.PropID_CardExtension:
                    return cardExtensionDesc;

                case EDSDK.PropID_MovieCardExtension:
                    return movieCardExtensionDesc;

                case EDSDK.PropID_StillCurrentMedia:
                    return stillCurrentMediaDesc;

                case EDSDK.PropID_MovieCurrentMedia:
                    return movieCurrentMediaDesc;

                // Any other ID falls through to a newly constructed EdsPropertyDesc rather than
                // null or an exception, so callers always get an object back. This includes the
                // IDs of descriptors exposed by the properties above, which are not handled by
                // this switch.
                default:
                    return new EDSDK.EdsPropertyDesc();
            }
        }

        /// <summary>
        /// LiveViewDispSize is an EdsPropertyDesc even though its name lacks the Desc suffix.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc DigitalZoomDesc { get { return this.digitalZoomDesc; } set { this.digitalZoomDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc FacePriorityAEDesc { get { return this.facePriorityAEDesc; } set { this.facePriorityAEDesc = value; } }
        public EDSDKLib.EDSDK.EdsPropertyDesc LiveViewDispSize { get { return this.liveViewDispSize; } set { this.liveViewDispSize = value; } }

        /// <summary>
        /// HDDirectoryStructure is a single string and HDDirectoryStructureList a
        /// List&lt;string&gt;, and setting one does not update the other. The lists are returned by
        /// reference, so callers who add or remove items change the cached list.
        /// </summary>
        public string HDDirectoryStructure { get { return this.hdDirectoryStructure; } set { this.hdDirectoryStructure = value; } }
        public List<string> HDDirectoryStructureList { get { return this.hdDirectoryStructureList; } set { this.hdDirectoryStructureList = value; } }
        public List<string> DataInputTransmission { get { return this.dataInputTransmission; } set { this.dataInputTransmission = value; } }
        /// <summary>
        /// Status values are plain uint fields, stored here without interpretation.
        /// </summary>
        public uint WFTStatus { get { return this.wftStatus; } set { this.wftStatus = value; } }
        public uint LensStatus { get { return this.lensStatus; } set { this.lensStatus = value; } }
        public uint TempStatus { get { return this.tempStatus; } set { this.tempStatus = value; } }
        public uint JobStatus { get { return this.jobStatus; } set { this.jobStatus = value; } }
        public uint Record { get { return this.record; } set { this.record = value; } }
        /// <summary>
        /// MirrorUp is a settable bool, while MirrorUpStetus below is a read-only uint backed by
        /// mirrorUpStatus. They are separate fields, and setting MirrorUp does not change
        /// MirrorUpStetus.
        /// </summary>
        public bool MirrorUp { get { return this.mirrorUp; } set { this.mirrorUp = value; } }
        public uint MirrorUpStetus { get { return this.mirrorUpStatus; } }
        /// <summary>
        /// MovieSwStatus, OneshotRawOn and SlowFastMode expose no setter, so only CameraModel
        /// updates them.
        /// </summary>
        public uint MovieSwStatus { get { return this.movieSwStatus; } }
        public uint OneshotRawOn { get { return this.oneshotRawOn; } }
        /// <summary>
        /// QuickAfFocusInfo holds an EdsFocusInfo and, unlike the read-only members around it, can
        /// be assigned from outside the class.
        /// </summary>
        public EDSDKLib.EDSDK.EdsFocusInfo QuickAfFocusInfo { get { return this.quickAfFocusInfo; } set { this.quickAfFocusInfo = value; } }
        public uint SlowFastMode { get { return this.slowFastMode; } }

    }
}
