/*
 * Plain get/set accessors over the camera values kept by CameraModel. Each property reads or
 * writes its private field directly, with no range check, no conversion and no change event, so a
 * value written here reaches no screen until something else announces it. Most values are the raw
 * unsigned numbers of camera properties. A few are EDSDK structures, descriptions or collections.
 * NetworkServerRegion alone cannot be written from outside the class.
 */
using System.Collections.Generic;

namespace BellaLin
{
    /// <summary>
    /// Accessors for the camera values that setProperty stores and the screens read.
    /// </summary>
    public partial class CameraModel
    {
        /// <summary>
        /// Returns the stored array itself, so a caller that changes an element changes the model's
        /// copy; assigning null is accepted as is.
        /// </summary>
        public int[] AEModeCustom { get { return this.aeModeCustom; } set { this.aeModeCustom = value; } }
        /// <summary>
        /// Setters throughout this file store the given value as is; no value is checked against
        /// what the camera allows.
        /// </summary>
        public uint AEModeSelect { get { return this.aeModeSelect; } set { this.aeModeSelect = value; } }
        public uint AfEyeDetect { get { return this.afEyeDetect; } set { this.afEyeDetect = value; } }
        public uint AfSelectFocusArea { get { return this.afSelectFocusArea; } set { this.afSelectFocusArea = value; } }
        public uint AfTrackingObject { get { return this.afTrackingObject; } set { this.afTrackingObject = value; } }
        /// <summary>
        /// The description of allowed values, kept beside AfTrackingObject; the two are set
        /// separately and nothing here keeps them in step.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc AfTrackingObjectDesc { get { return this.afTrackingObjectDesc; } set { this.afTrackingObjectDesc = value; } }
        public uint Aspect { get { return this.aspect; } set { this.aspect = value; } }
        public EDSDKLib.EDSDK.EdsBulbTimer BulbTimer { get { return this.bulbTimer; } set { this.bulbTimer = value; } }
        /// <summary>
        /// Read and written like any other field; nothing in this file counts or increments it.
        /// </summary>
        public uint CCAPIUsageCount { get { return this.ccapiUsageCount; } set { this.ccapiUsageCount = value; } }
        public uint CPColorSpace { get { return this.cpColorSpace; } set { this.cpColorSpace = value; } }
        public uint CPGamma { get { return this.cpGamma; } set { this.cpGamma = value; } }
        /// <summary>
        /// Structure paired with CPSelectFileNum on the next line; the two are independent fields,
        /// so either can change without the other.
        /// </summary>
        public EDSDKLib.EDSDK.EdsCPSelectInfo CPSelectFile { get { return this.cpSelectFile; } set { this.cpSelectFile = value; } }
        public uint CPSelectFileNum { get { return this.cpSelectFileNum; } set { this.cpSelectFileNum = value; } }
        public uint CinemaViewSetting { get { return this.cinemaViewSetting; } set { this.cinemaViewSetting = value; } }
        public uint ColorFilter { get { return this.colorFilter; } set { this.colorFilter = value; } }
        public uint ContinuousAF { get { return this.continuousAF; } set { this.continuousAF = value; } }
        public uint CustomPictureSetting { get { return this.customPictureSetting; } set { this.customPictureSetting = value; } }
        public uint DigitalZoom { get { return this.digitalZoom; } set { this.digitalZoom = value; } }
        public EDSDKLib.EDSDK.EdsErrorHistory ErrorHistory { get { return this.errorHistory; } set { this.errorHistory = value; } }
        public EDSDKLib.EDSDK.EdsUsersetData EvfClickWBCoeffs { get { return this.evfClickWBCoeffs; } set { this.evfClickWBCoeffs = value; } }
        /// <summary>
        /// The four colour temperature values are separate fields; writing one leaves the other
        /// three unchanged.
        /// </summary>
        public uint EvfColorTemperature { get { return this.evfColorTemperature; } set { this.evfColorTemperature = value; } }
        public uint EvfColorTemperature2 { get { return this.evfColorTemperature2; } set { this.evfColorTemperature2 = value; } }
        public uint EvfColorTemperature3 { get { return this.evfColorTemperature3; } set { this.evfColorTemperature3 = value; } }
        public uint EvfColorTemperature4 { get { return this.evfColorTemperature4; } set { this.evfColorTemperature4 = value; } }
        public uint EvfDepthOfFieldPreview { get { return this.evfDepthOfFieldPreview; } set { this.evfDepthOfFieldPreview = value; } }
        public uint EvfExposureSimMode { get { return this.evfExposureSimMode; } set { this.evfExposureSimMode = value; } }
        public uint EvfMirrorDownStatus { get { return this.evfMirrorDownStatus; } set { this.evfMirrorDownStatus = value; } }
        public uint EvfMode { get { return this.evfMode; } set { this.evfMode = value; } }
        public uint EvfOutputDevice { get { return this.evfOutputDevice; } set { this.evfOutputDevice = value; } }
        public uint EvfSharpness { get { return this.evfSharpness; } set { this.evfSharpness = value; } }
        public uint EvfViewType { get { return this.evfViewType; } set { this.evfViewType = value; } }
        /// <summary>
        /// Signed, unlike the unsigned temperature fields, so code that copies between this and
        /// EvfColorTemperature must convert explicitly.
        /// </summary>
        public int EvfWhiteBalance { get { return this.evfWhiteBalance; } set { this.evfWhiteBalance = value; } }
        public uint FlickerSetting { get { return this.flickerSetting; } set { this.flickerSetting = value; } }
        public EDSDKLib.EDSDK.EdsFocusShiftSetting FocusShiftSetting { get { return this.focusShiftSetting; } set { this.focusShiftSetting = value; } }
        public EDSDKLib.EDSDK.EdsHDRSettingEx HDRSetting { get { return this.hdrSetting; } set { this.hdrSetting = value; } }
        public uint Hdr2gSetting { get { return this.hdr2gSetting; } set { this.hdr2gSetting = value; } }
        public uint HdrClogViewAssist { get { return this.hdrClogViewAssist; } set { this.hdrClogViewAssist = value; } }
        public uint HdrViewAssistModeRec { get { return this.hdrViewAssistModeRec; } set { this.hdrViewAssistModeRec = value; } }
        public uint HeadphoneChannelRecMonitor { get { return this.headphoneChannelRecMonitor; } set { this.headphoneChannelRecMonitor = value; } }
        public uint HiFreqFlickerSetting { get { return this.hiFreqFlickerSetting; } set { this.hiFreqFlickerSetting = value; } }
        public uint HiIsoSettingNoiseReduction { get { return this.hiIsoSettingNoiseReduction; } set { this.hiIsoSettingNoiseReduction = value; } }
        public uint HilightTonePriority { get { return this.hilightTonePriority; } set { this.hilightTonePriority = value; } }
        public EDSDKLib.EDSDK.EdsIntervalTimerSetting IntervalTimerSetting { get { return this.intervalTimerSetting; } set { this.intervalTimerSetting = value; } }
        public uint IntervalTimerState { get { return this.intervalTimerState; } set { this.intervalTimerState = value; } }
        /// <summary>
        /// The field name keeps a lower-case l before RFocusDiffMode; the property exposes it
        /// unchanged.
        /// </summary>
        public uint LRFocusDiffMode { get { return this.lRFocusDiffMode; } set { this.lRFocusDiffMode = value; } }
        public EDSDKLib.EDSDK.EdsLensExchangeHistory LensExHistory { get { return this.lensExHistory; } set { this.lensExHistory = value; } }
        public uint MainRecFormat { get { return this.mainRecFormat; } set { this.mainRecFormat = value; } }
        /// <summary>
        /// Name used as it stands; the property and field spell it the same way.
        /// </summary>
        public uint SelnevelLogGanmma { get { return this.selnevelLogGanmma; } set { this.selnevelLogGanmma = value; } }
        public uint MicType { get { return this.micType; } set { this.micType = value; } }
        public uint MicType_3ch4ch { get { return this.micType_3ch4ch; } set { this.micType_3ch4ch = value; } }
        public uint MirrorUpSetting { get { return this.mirrorUpSetting; } set { this.mirrorUpSetting = value; } }
        public uint ModeDialPosition { get { return this.modeDialPosition; } set { this.modeDialPosition = value; } }
        public uint MovieAvModeFine { get { return this.movieAvModeFine; } set { this.movieAvModeFine = value; } }
        public uint MovieFullPixelSetting { get { return this.movieFullPixelSetting; } set { this.movieFullPixelSetting = value; } }
        /// <summary>
        /// The Acc, ExtMic and IntMic volume and sound-record values form three independent pairs,
        /// one field each.
        /// </summary>
        public uint MovieRecVolume_Acc { get { return this.movieRecVolume_Acc; } set { this.movieRecVolume_Acc = value; } }
        public uint MovieRecVolume_ExtMic { get { return this.movieRecVolume_ExtMic; } set { this.movieRecVolume_ExtMic = value; } }
        public uint MovieRecVolume_IntMic { get { return this.movieRecVolume_IntMic; } set { this.movieRecVolume_IntMic = value; } }
        public uint MovieServoAf { get { return this.movieServoAf; } set { this.movieServoAf = value; } }
        public uint MovieSoundRecord_Acc { get { return this.movieSoundRecord_Acc; } set { this.movieSoundRecord_Acc = value; } }
        public uint MovieSoundRecord_ExtMic { get { return this.movieSoundRecord_ExtMic; } set { this.movieSoundRecord_ExtMic = value; } }
        public uint MovieSoundRecord_IntMic { get { return this.movieSoundRecord_IntMic; } set { this.movieSoundRecord_IntMic = value; } }
        public EDSDKLib.EDSDK.EdsPZAExchangeHistory PZAExHistory { get { return this.pzaExHistory; } set { this.pzaExHistory = value; } }
        public uint PhotoStudioMode { get { return this.photoStudioMode; } set { this.photoStudioMode = value; } }
        public uint PowerZoomSpeed { get { return this.powerZoomSpeed; } set { this.powerZoomSpeed = value; } }
        /// <summary>
        /// No setter, so only code inside CameraModel can change this value; everything else reads
        /// it.
        /// </summary>
        public uint NetworkServerRegion { get { return this.networkServerRegion; } }
        /// <summary>
        /// Description kept beside PowerZoomSpeed; as with the other descriptions, it holds
        /// whatever was last assigned.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc PowerZoomSpeedDesc { get { return this.powerZoomSpeedDesc; } set { this.powerZoomSpeedDesc = value; } }
        public uint PowerZoomStatus { get { return this.powerZoomStatus; } set { this.powerZoomStatus = value; } }
        public uint PreRecSetting { get { return this.preRecSetting; } set { this.preRecSetting = value; } }
        public uint PreRecTime { get { return this.preRecTime; } set { this.preRecTime = value; } }
        /// <summary>
        /// The previous colour temperature and white balance live in their own fields, so writing
        /// EvfColorTemperature or EvfWhiteBalance never overwrites them.
        /// </summary>
        public uint PreviousEvfColorTemperature { get { return this.previousEvfColorTemperature; } set { this.previousEvfColorTemperature = value; } }
        /// <summary>
        /// Signed to match EvfWhiteBalance, whose earlier value it is meant to hold beside it.
        /// </summary>
        public int PreviousEvfWhiteBalance { get { return this.previousEvfWhiteBalance; } set { this.previousEvfWhiteBalance = value; } }
        public uint QuickReviewTime { get { return this.quickReviewTime; } set { this.quickReviewTime = value; } }
        /// <summary>
        /// A plain string; null or an empty path is stored without complaint.
        /// </summary>
        public string SaveFolder { get { return this.saveFolder; } set { this.saveFolder = value; } }
        public uint ShutterCounter { get { return this.shutterCounter; } set { this.shutterCounter = value; } }
        public EDSDKLib.EDSDK.EdsShutterReleaseCounter ShutterReleaseCounter { get { return this.shutterReleaseCounter; } set { this.shutterReleaseCounter = value; } }
        public uint SilentShutterSetting { get { return this.silentShutterSetting; } set { this.silentShutterSetting = value; } }
        public uint SpecialAccessory { get { return this.specialAccessory; } set { this.specialAccessory = value; } }
        /// <summary>
        /// Returns the stored byte array itself; writes through it change the model's copy.
        /// </summary>
        public byte[] SpecialOption { get { return this.specialOption; } set { this.specialOption = value; } }
        public EDSDKLib.EDSDK.EdsStroboExchangeHistory StroboExHistory { get { return this.stroboExHistory; } set { this.stroboExHistory = value; } }
        public uint SubRecFormat { get { return this.subRecFormat; } set { this.subRecFormat = value; } }
        public uint SummerTime { get { return this.summerTime; } set { this.summerTime = value; } }
        public uint TimeZone { get { return this.timeZone; } set { this.timeZone = value; } }
        /// <summary>
        /// Description kept beside TimeZone; SummerTime is a separate field and is not derived from
        /// either.
        /// </summary>
        public EDSDKLib.EDSDK.EdsPropertyDesc TimeZoneDesc { get { return this.timeZoneDesc; } set { this.timeZoneDesc = value; } }
        public uint TrackingSetting { get { return this.trackingSetting; } set { this.trackingSetting = value; } }
        public uint TvEx { get { return this.tvEx; } set { this.tvEx = value; } }
        public uint VRLensInfo { get { return this.vrLensInfo; } set { this.vrLensInfo = value; } }
        /// <summary>
        /// Returns the list itself, so adding or removing entries through this property changes the
        /// model's list.
        /// </summary>
        public List<EDSDKLib.EDSDK.EdsVolumeInfo> VolumeInfo { get { return this.volumeInfo; } set { this.volumeInfo = value; } }
        /// <summary>
        /// The backing field uses a different casing (vr3Dtrimmingframesetting) from the property
        /// name.
        /// </summary>
        public uint VR3DTrimmingFrameSetting { get { return this.vr3Dtrimmingframesetting; } set { this.vr3Dtrimmingframesetting = value; } }
    }
}
