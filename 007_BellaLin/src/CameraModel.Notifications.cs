/*
 * Stores property descriptors and relays events and commands between the EDSDK and the rest of the
 * program for one camera. DownloadPropertyDesc and DownloadProperty choose the camera or flash
 * handle from the property ID, read the value or descriptor through the SDK, store it with
 * setPropertyDesc or setProperty, and then raise the matching changed event. The notify methods
 * let other code raise the model's events with the model as sender. The command methods send SDK
 * commands on the shared camera handle and keep local state (IsOpenSessioned, isDT, IsBulb,
 * lockCount, lastBusyTime) in line with what the camera accepted.
 */
namespace BellaLin
{
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using EDSDKLib;


	public partial class CameraModel : IDisposable
	{
		#region public method	[override]

		/// <summary>
		/// Stores a descriptor fetched by DownloadPropertyDesc in the field for its property ID;
		/// IDs not listed are ignored, with no error and no stored value. It is virtual, so a
		/// derived model can change which IDs it keeps. The param argument matters only for
		/// PropID_JpegQuality, where one property ID has a separate descriptor for each param
		/// value.
		/// </summary>
		public virtual void setPropertyDesc(uint propertyID, int param, EDSDK.EdsPropertyDesc desc)
		{
			switch(propertyID) {
				case EDSDK.PropID_AEMode: AEModeDesc = desc; break;
				case EDSDK.PropID_Tv: TvDesc = desc; break;
				case EDSDK.PropID_Av: AvDesc = desc; break;
				case EDSDK.PropID_ISOSpeed: IsoDesc = desc; break;
				case EDSDK.PropID_MeteringMode: MeteringModeDesc = desc; break;
				case EDSDK.PropID_ExposureCompensation: ExposureCompensationDesc = desc; break;
				case EDSDK.PropID_BrightnessOfCameraAutoExposureMode: BrightnessOfCADesc = desc; break;
				case EDSDK.PropID_ImageQuality: ImageQualityDesc = desc; break;
				case EDSDK.PropID_WhiteBalance: WhiteBalanceDesc = desc; break;
				case EDSDK.PropID_WhiteBalanceShift: WhiteBalanceShiftDesc = desc; break;
				case EDSDK.PropID_ColorTemperature: ColorTemperatureDesc = desc; break;
				case EDSDK.PropID_ColorTemperature2: ColorTemperatureDesc2 = desc; break;
				case EDSDK.PropID_ColorTemperature3: ColorTemperatureDesc3 = desc; break;
				case EDSDK.PropID_ColorTemperature4: ColorTemperatureDesc4 = desc; break;
				case EDSDK.PropID_SaveTo: SaveToDesc = desc; break;
				case EDSDK.PropID_ProgramShift: ProgramShiftDesc = desc; break;
				case EDSDK.PropID_MyMenu: MyMenuDesc = desc; break;
				case EDSDK.PropID_Evf_AFMode: evfAfModeDesc = desc; break;
				case EDSDK.PropID_AEBracket: AEBracketDesc = desc; break;
				case EDSDK.PropID_ALOMode: aloModeDesc = desc; break;
				case EDSDK.PropID_DriveMode: driveModeDesc = desc; break;
				case EDSDK.PropID_Movie_ParamSetting: movieParamDesc = desc; break;
				case EDSDK.PropID_AspectRatio: aspectDesc = desc; break;
				case EDSDK.PropID_AEModeMovieSetting: aeModeMovieDesc = desc; break;
				case EDSDK.PropID_MovieSoundRecord: movieSoundRecordDesc = desc; break;
				case EDSDK.PropID_AEModeSelect: aeModeSelectDesc = desc; break;
				case EDSDK.PropID_MirrorUpSetting: mirrorUpSettingDesc = desc; break;
				case EDSDK.PropID_UTCTime: utcTimeDesc = desc; break;
				case EDSDK.PropID_TimeZone: timeZoneDesc = desc; break;
				case EDSDK.PropID_SummerTimeSetting: summerTimeDesc = desc; break;
				case EDSDK.PropID_WindCut_Movie: windCutDesc = desc; break;
				case EDSDK.PropID_Atten_Movie: attenuatorDesc = desc; break;
				case EDSDK.PropID_Movie_Servo_AF: movieServoAfDesc = desc; break;
				case EDSDK.PropID_HighlightToneSetting_NoiseReduction: hiIsoSettingNoiseReductionrDesc = desc; break;
				case EDSDK.PropID_ContinuousAF: continuousAfDesc = desc; break;
				case EDSDK.PropID_AFEyeDetect: afEyeDetectDesc = desc; break;
				case EDSDK.PropID_GPSLogCtrl: gpsLogCtrlDesc = desc; break;
				case EDSDK.PropID_Bulb: bulbTimerDesc = desc; break;
				case EDSDK.PropID_PowerZoomSpeed: powerZoomSpeedDesc = desc; break;
				case EDSDK.PropID_PictureStyle: pictureStyleDesc = desc; break;
				case EDSDK.PropID_FineModeSetting_MovieAvMode: movieAvModeFineDesc = desc; break;
				case EDSDK.PropID_ClaritySetting: clarityDesc = desc; break;
				case EDSDK.PropID_HDR_VAssist_mode_rec: hdrViewAssistModeRecDesc = desc; break;
				case EDSDK.PropID_SilentShutterSetting: silentShutterSettingDesc = desc; break;
				case EDSDK.PropID_MovieSelfTimer: movieSelfTimerDesc = desc; break;
				case EDSDK.PropID_AFMode: afModeDesc = desc; break;
				case EDSDK.PropID_MovieHFRSetting: movieHFRSettingDesc = desc; break;
				case EDSDK.PropID_MovieCropMode: movieCropModeDesc = desc; break;
				case EDSDK.PropID_ShutterType: shutterTypeDesc = desc; break;
				case EDSDK.PropID_Movie_4KHQ_onoff: movie4KHQModeDesc = desc; break;
				case EDSDK.PropID_MovieContainer: movieContainerDesc = desc; break;
				case EDSDK.PropID_TrackingSetting: trackingSettingDesc = desc; break;
				case EDSDK.PropID_AFTrackingObject: afTrackingObjectDesc = desc; break;
				case EDSDK.PropID_HiFreqFlickerSetting: hiFreqFlickerSettingDesc = desc; break;
				case EDSDK.PropID_FlickerSetting: flickerSettingDesc = desc; break;
				case EDSDK.PropID_CustomContiShootSpeed: customContiShootSpeedDesc = desc; break;
				case EDSDK.PropID_CustomContiShootNumOfShots: customContiShootNumOfShotsDesc = desc; break;
				// Picks the target field by param, e.g. param 0x05 stores into
				// JpegQualityDescMiddle1 and param 0x0E into JpegQualityDescSmall1; a param value
				// not listed here leaves every JPEG quality field unchanged.
				case EDSDK.PropID_JpegQuality:
					if (param == 0x00) JpegQualityDescLarge = desc;
					if (param == 0x05) JpegQualityDescMiddle1 = desc;
					if (param == 0x06) JpegQualityDescMiddle2 = desc;
					if (param == 0x02) JpegQualityDescSmall = desc;
					if (param == 0x01) JpegQualityDescMiddle = desc;
					if (param == 0x0E) JpegQualityDescSmall1 = desc;
					if (param == 0x0F) JpegQualityDescSmall2 = desc;
					break;
				case EDSDK.PropID_StillMovieDivideSetting: stillMovieDivideSettingDesc = desc; break;
				case EDSDK.PropID_CardExtension: cardExtensionDesc = desc; break;
				case EDSDK.PropID_Movie_CardExtension: movieCardExtensionDesc = desc; break;

				case EDSDK.PropID_StillCurrentMedia: stillCurrentMediaDesc = desc; break;
				case EDSDK.PropID_MovieCurrentMedia: movieCurrentMediaDesc = desc; break;
				case EDSDK.PropID_Digital_Zoom: digitalZoomDesc = desc; break;
				case EDSDK.PropID_FacePriorityAE: facePriorityAEDesc = desc; break;
				case EDSDK.PropID_PreRecShootingSetting: preRecSettingDesc = desc; break;
				case EDSDK.PropID_PreRecordTime: preRecTimeDesc = desc; break;
				// This case matches a raw numeric property ID rather than an EDSDK constant, so it
				// must be kept in step by hand if the ID it stands for is renamed.
				case 0x0000049F:
					liveViewDispSize = desc; break;
				case EDSDK.PropID_BpMainStill_Format: mainRecFormatDesc = desc; break;
				case EDSDK.PropID_Movie_ParamSetting2nd: movieParam2ndDesc = desc; break;
				case EDSDK.PropID_HDR_CLog_ViewAssist: hdrClogViewAssistDesc = desc; break;
				case EDSDK.PropID_MovieSoundRecord_IntMic: movieSoundRecord_IntMicDesc = desc; break;
				case EDSDK.PropID_MovieSoundRecord_ExtMic: movieSoundRecord_ExtMicDesc = desc; break;
				case EDSDK.PropID_MovieSoundRecord_Acc: movieSoundRecord_AccDesc = desc; break;
				case EDSDK.PropID_MovieRecVolume_IntMic: movieRecVolume_IntMicDesc = desc; break;
				case EDSDK.PropID_MovieRecVolume_ExtMic: movieRecVolume_ExtMicDesc = desc; break;
				case EDSDK.PropID_MovieRecVolume_Acc: movieRecVolume_AccDesc = desc; break;
				case EDSDK.PropID_WindCut_IntMic: windCut_IntMicDesc = desc; break;
				case EDSDK.PropID_WindCut_ExtMic: windCut_ExtMicDesc = desc; break;
				case EDSDK.PropID_WindCut_Acc: windCut_AccDesc = desc; break;
				case EDSDK.PropID_Atten_IntMic: attenuator_IntMicDesc = desc; break;
				case EDSDK.PropID_Atten_ExtMic: attenuator_ExtMicDesc = desc; break;
				case EDSDK.PropID_Atten_Acc: attenuator_AccDesc = desc; break;
				case EDSDK.PropID_HeadphoneChannelRecMonitor: headphoneChannelRecMonitorDesc = desc; break;
				case EDSDK.PropID_ColorFilter: colorFilterDesc = desc; break;
				case EDSDK.PropID_FocusShiftSetting: focusShiftSettingDesc = desc; break;
				case EDSDK.PropID_CustomPictureSetting: customPictureSettingDesc = desc; break;
				case EDSDK.PropID_CPBlackMasterPedestal: cpBlackMasterPedestalDesc = desc; break;
				case EDSDK.PropID_CPBlackMasterBlackRed: cpBlackMasterBlackRedDesc = desc; break;
				case EDSDK.PropID_CPBlackMasterBlackBlue: cpBlackMasterBlackBlueDesc = desc; break;
				case EDSDK.PropID_CPBlackGammaLevel: cpBlackGammaLevelDesc = desc; break;
				case EDSDK.PropID_CPBlackGammaPoint: cpBlackGammaPointDesc = desc; break;
				case EDSDK.PropID_CPKneeSlope: cpKneeSlopeDesc = desc; break;
				case EDSDK.PropID_CPKneePoint: cpKneePointDesc = desc; break;
				case EDSDK.PropID_CPSharpnessLevel: cpSharpnessLevelDesc = desc; break;
				case EDSDK.PropID_CPNoiseReductionAutomatic: cpNoiseReductionAutomaticDesc = desc; break;
				case EDSDK.PropID_CPSelectFileNum: cpSelectFileNumDesc = desc; break;
				case EDSDK.PropID_CPFileProtect: cpFileProtectDesc = desc; break;
				case EDSDK.PropID_Evf_ViewType: evfViewTypeDesc = desc; break;
				case EDSDK.PropID_SubRecFormat: subRecFormatDesc = desc; break;
				case EDSDK.PropID_Movie_FullPixelSetting: movieFullPixelSettingDesc = desc; break;
				case EDSDK.PropID_CinemaViewSetting: cinemaViewSettingDesc = desc; break;
				case 0x010004CD: vrClearModeDesc = desc; break;
			}

		}

		/// <summary>
		/// Works like setPropertyDesc but for the extended EdsPropertyDescEx type; only the two
		/// movie parameter IDs are stored and any other ID is ignored.
		/// </summary>
		public virtual void setPropertyDescEx(uint propertyID, int param, EDSDK.EdsPropertyDescEx desc)
		{
			switch (propertyID) {
				case EDSDK.PropID_MovieParam_Ex: movieParamExDesc = desc; break;
				case EDSDK.PropID_MovieParam_Ex_2nd: movieParamExDesc2nd = desc; break;
			}
		}

		#endregion


		#region public methods

		/// <summary>
		/// Releases the flash handle first and then the camera handle, and zeroes each field so
		/// that later calls on the model pass IntPtr.Zero to the SDK instead of a released handle.
		/// </summary>
		public void Dispose()
		{
			EDSDK.EdsRelease(flash);
			flash = IntPtr.Zero;

			EDSDK.EdsRelease(camera);
			camera = IntPtr.Zero;
		}

		/// <summary>
		/// Each notify method raises its event with this model as sender and does nothing when
		/// nobody has subscribed, so callers do not need to check for listeners themselves.
		/// </summary>
		public void notifyShutDown(EventArgs e)
		{
			if (this.ShutDown != null)
				ShutDown(this, e);
		}

		public void notifyCaptureClosing(EventArgs e)
		{
			if (CaptureClosing != null) {
				CaptureClosing(this, e);
			}
		}
		public void notifyCaptureClosed(EventArgs e)
		{
			if (CaptureClosed != null) {
				CaptureClosed(this, e);
			}
		}
		public void notifyPropertyChanged(PropertyChangedEventArgs e)
		{
			if (this.PropertyChanged != null)
				PropertyChanged(this, e);
		}
		public void notifySpecialPropertyChanged(SpecialPropertyChangedEventArgs e)
		{
			if (this.SpecialPropertyChanged != null)
				SpecialPropertyChanged(this, e);
		}

		public void notifyPropertyDesc(PropertyDescChangedEventArgs e)
		{
			if (this.PropertyDescChanged != null) {
				PropertyDescChanged(this, e);
			}
		}

		public void notifyPropertyDescEx(PropertyDescExChangedEventArgs e)
		{
			if (this.PropertyDescExChanged != null) {
				PropertyDescExChanged(this, e);
			}
		}

		public void notifyVolumeInfoChanged(VolumeInfoChangedEventArgs e)
		{
			if (this.VolumeInfoChanged != null)
				VolumeInfoChanged(this, e);
		}

		public void notifyDownloadStart(DownloadStartEventArgs e)
		{
			if (this.DownloadStart != null)
				DownloadStart(this, e);
		}

		public void notifyDownloadComplete(DownloadEventArgs e)
		{
			if (this.DownloadComplete != null)
				DownloadComplete(this, e);
		}

		public void notifyDownloadCompleteThumbnail(DownloadEventArgs e)
		{
			if (this.DownloadCompleteThumbnail != null)
				DownloadCompleteThumbnail(this, e);
		}

		public void notifyDownloadStartDT(DownloadEventArgs e)
		{
			if (this.DownloadStartDT != null)
				DownloadStartDT(this, e);
		}

		public void notifyDownloadCompleteDT(DownloadEventArgs e)
		{
			if (this.DownloadCompleteDT != null)
				DownloadCompleteDT(this, e);
		}
		public void notifyCompleteDT(EventArgs e)
		{
			if (this.CompleteDT != null) {
				CompleteDT(this, e);
			}
		}

		public void notifyQuickPreview(ObjectEventArgs e)
		{
			if (this.QuickPreview != null) {
				QuickPreview(this, e);
			}
		}

		public void notifyProgress(ProgressEventArgs e)
		{
			if (this.Progress != null)
				Progress(this, e);
		}
		public void notifyProgressDT(ProgressEventArgs e)
		{
			if (this.ProgressDT != null)
				ProgressDT(this, e);
		}

		public void notifyDownloadStartObjectList(DownloadEventArgs e)
		{
			if (this.DownloadStartObjectList != null)
				DownloadStartObjectList(this, e);
		}

		public void notifyDownloadCompleteObjectList(DownloadEventArgs e)
		{
			if (this.DownloadCompleteObjectList != null)
				DownloadCompleteObjectList(this, e);
		}

		public void notifyDownloadFinishObjectList(EventArgs e)
		{
			if (this.DownloadFinishObjectList != null)
				DownloadFinishObjectList(this, e);
		}

		public void notifyProgressObjectList(ProgressEventArgs e)
		{
			if (this.ProgressObjectList != null)
				ProgressObjectList(this, e);
		}

		public void notifyDownloadCompleteSimple(DownloadEventArgs e)
		{
			if (this.DownloadCompleteSimple != null)
				DownloadCompleteSimple(this, e);
		}

		public void notifyWillSoonShutDown(WillSoonShutDownEventArgs e)
		{
			if (this.WillSoonShutDown != null)
				WillSoonShutDown(this, e);
		}

		public void notifyShutDownTimerUpdate(EventArgs e)
		{
			if (ShutDownTimerUpdate != null)
				ShutDownTimerUpdate(this, e);
		}

		public void notifyBulbExposureTime(BulbExposureTimeEventArgs e)
		{
			if (BulbExposureTime != null) {
				BulbExposureTime(this, e);
			}
		}

		/// <summary>
		/// Reuses BulbExposureTimeEventArgs for recording time, so listeners read the elapsed movie
		/// time from the same argument type that bulb exposure uses.
		/// </summary>
		public void notifyRecordingElapsedTime(BulbExposureTimeEventArgs e)
		{
			if (RecordingElapsedTime != null) {
				RecordingElapsedTime(this, e);
			}
		}

		public void notifyError(ErrorEventArgs e)
		{
			if (Error != null) {
				Error(this, e);
			}
		}

		public void notifyWarning(WarningEventArgs e)
		{
			if (Warning != null) {
				Warning(this, e);
			}
		}

		public void notifyJobStatusChanged(StateEventArgs e)
		{
			if (this.JobStatusChanged != null)
				JobStatusChanged(this, e);
		}

		public void notifyTimerSettingReady(TimerSettingReadyEventArgs e)
		{
			if (this.TimerSettingReady != null)
				TimerSettingReady(this, e);
		}

		public void notifyStatus(StatusChangedEventArgs e)
		{
			if (this.StatusChanged != null) {
				StatusChanged(this, e);
			}
		}

		public void notifyUILock(UILockedEventArgs e)
		{
			if (this.UILocked != null)
				UILocked(this, e);
		}

		public void notifyUIUnLock(UILockedEventArgs e)
		{
			if (this.UILocked != null)
				UILocked(this, e);
		}

		public void notifyEvfImageCreated(EvfImageEventArgs e)
		{
			if (this.EvfImageCreated != null)
				EvfImageCreated(this, e);
		}
		public void notifyDirectoryItemChange(ObjectItemInfoListArgs e)
		{
			if (this.DirectoryItemChange != null)
				DirectoryItemChange(this, e);
		}

		public void notifyAfOnResult(VirtualCameraEventArgs e)
		{
			if (this.AfOnResult != null)
				AfOnResult(this, e);
		}

		public void notifyCtgInfoChanged(CtgInfoEventArgs e)
		{
			if (this.CtgInfoChanged != null)
				CtgInfoChanged(this, e);
		}

		public void notifyCtgInfoCheckCompleted(ObjectEventArgs e)
		{
			if (this.CtgInfoCheckCompleted != null) {
				CtgInfoCheckCompleted(this, e);
			}
		}

		public void notifyGpsLogOutPutProgress(StateEventArgs e)
		{
			if (this.GpsLogOutPutProgress != null)
				GpsLogOutPutProgress(this, e);
		}

		public void notifyGpsLogOutPutComplete(StateEventArgs e)
		{
			if (this.GpsLogOutPutComplete != null)
				GpsLogOutPutComplete(this, e);
		}

		public void notifyPowerZoomInfoChanged(StateEventArgs e)
		{
			if (this.PowerZoomInfoChanged != null)
				PowerZoomInfoChanged(this, e);
		}

		public void notifyHiFreqFlickerlessAutoDetectTvEx(StateEventArgs e)
		{
			if (this.HiFreqFlickerlessAutoDetectTvEx != null)
				HiFreqFlickerlessAutoDetectTvEx(this, e);
		}

		public void notifyHiFreqFlickerlessAutoDetectFreq(StateEventArgs e)
		{
			if (this.HiFreqFlickerlessAutoDetectFreq != null)
				HiFreqFlickerlessAutoDetectFreq(this, e);
		}

		/// <summary>
		/// Sets IsOpenSessioned and raises SessionOpened only when EdsOpenSession returns
		/// EDS_ERR_OK; on failure the flag keeps its previous value and the SDK error code is
		/// returned.
		/// </summary>
		public virtual UInt32 OpenSession()
		{
			UInt32 err = EDSDK.EdsOpenSession(camera);
			if (err == EDSDK.EDS_ERR_OK) {
				IsOpenSessioned = true;
			}
			if ((err == EDSDK.EDS_ERR_OK) && (SessionOpened != null)) {
				SessionOpened(this, new EventArgs());
			}
			return err;
		}

		/// <summary>
		/// Clears IsOpenSessioned and raises SessionClosed whatever EdsCloseSession returns, so the
		/// model always treats the session as closed afterwards; callers that care must check the
		/// returned code.
		/// </summary>
		public virtual UInt32 CloseSession()
		{
			UInt32 err = EDSDK.EdsCloseSession(camera);
			IsOpenSessioned = false;
			if (SessionClosed != null) {
				SessionClosed(this, new EventArgs());
			}
			return err;
		}

		/// <summary>
		/// Read-only view of isDT, which in this file is changed only by EnterDirectTranferMode and
		/// ExitDirectTranferMode.
		/// </summary>
		public bool IsDT
		{
			get { return isDT; }
		}

		public virtual UInt32 EnterDirectTranferMode()
		{
			UInt32 err = EDSDK.EDS_ERR_OK;
			err = EDSDK.EdsSendStatusCommand(camera, EDSDK.CameraState_EnterDirectTransfer, 0);
			// isDT follows the command result, so a failed enter leaves the model outside direct
			// transfer mode.
			isDT = (err == EDSDK.EDS_ERR_OK);
			return err;
		}

		public virtual UInt32 ExitDirectTranferMode()
		{
			UInt32 err = EDSDK.EdsSendStatusCommand(camera, EDSDK.CameraState_ExitDirectTransfer, 0);
			// Cleared even when the exit command fails, so isDT can read false while the camera
			// still reports direct transfer.
			isDT = false;
			return err;
		}

		/// <summary>
		/// With the Normal release type the SDK TakePicture command is used; otherwise the shutter
		/// is pressed fully and then released as two PressShutterButton commands. In both paths
		/// TakePictureResult carries the error code of the press or TakePicture command.
		/// </summary>
		public virtual UInt32 TakePicture()
		{
			UInt32 err = EDSDK.EDS_ERR_OK;
			if (err == EDSDK.EDS_ERR_OK) {
				if (TypeOfRelease == (int)ShutterButtonType.Normal) {
					err = EDSDK.EdsSendCommand(camera, EDSDK.CameraCommand_TakePicture, 0);
				} else {
					int param = EDSDK.CameraCommand_ShutterButton_Completely;
					// The flag bit 0x00010000 is ORed into the press parameter whenever AEMode is
					// not Custom and OLCAFMode.RemoteMF is nonzero; BulbTakePicture builds its
					// parameter the same way.
					if ((AEMode != EDSDK.AEMode.Custom) && (OLCAFMode.RemoteMF != 0))
						param |= 0x00010000;
					err = EDSDK.EdsSendCommand(camera, EDSDK.CameraCommand_PressShutterButton, param);
					// The result of the release command is not stored, so err and the
					// TakePictureResult event reflect only the press.
					EDSDK.EdsSendCommand(camera, EDSDK.CameraCommand_PressShutterButton, EDSDK.CameraCommand_ShutterButton_OFF);
				}
			}
			if (TakePictureResult != null) {
				TakePictureResult(this, new TakePictureResultEventArgs(err));
			}
			return err;
		}

		/// <summary>
		/// Starts a bulb exposure when start is true and ends it when false, using
		/// BulbStart/BulbEnd for the Normal release type or a full press/release otherwise. IsBulb
		/// becomes true only after a successful start but is cleared on every stop, even when the
		/// stop command fails.
		/// </summary>
		public virtual uint BulbTakePicture(bool start)
		{
			UInt32 err = EDSDK.EDS_ERR_OK;
			if (start) {
				if (TypeOfRelease == (int)ShutterButtonType.Normal) {
					err = EDSDK.EdsSendCommand(camera, EDSDK.CameraCommand_BulbStart, 0);
				} else {
					int param = EDSDK.CameraCommand_ShutterButton_Completely;
					if ((AEMode != EDSDK.AEMode.Custom) && (OLCAFMode.RemoteMF != 0))
						param |= 0x00010000;
					err = EDSDK.EdsSendCommand(camera, EDSDK.CameraCommand_PressShutterButton, param);
				}

				if (err == EDSDK.EDS_ERR_OK) {
					this.IsBulb = true;
				}
			} else {
				if (TypeOfRelease == (int)ShutterButtonType.Normal) {
					err = EDSDK.EdsSendCommand(camera, EDSDK.CameraCommand_BulbEnd, 0);
				} else
					err = EDSDK.EdsSendCommand(camera, EDSDK.CameraCommand_PressShutterButton, EDSDK.CameraCommand_ShutterButton_OFF);
				this.IsBulb = false;
			}

			if (TakePictureResult != null) {
				TakePictureResult(this, new TakePictureResultEventArgs(err, start));
			}
			return err;
		}

		/// <summary>
		/// Sends a raw shutter button state and tracks bulb state from it. A full press in bulb
		/// mode that succeeds sets IsBulb; if BulbTimer.setting is nonzero the button is released
		/// again at once with sw 0, while IsBulb stays true.
		/// </summary>
		public virtual UInt32 ReleaseSwitch(int sw)
		{
			UInt32 err = EDSDK.EDS_ERR_OK;
			err = EDSDK.EdsSendCommand(camera, EDSDK.CameraCommand_PressShutterButton, sw);

			bool changeBulb = false;
			// Only the low byte of sw is compared, so a full press that also has higher flag bits
			// set still counts as on.
			bool isOn = (sw & 0xFF) == EDSDK.CameraCommand_ShutterButton_Completely;
			if (IsBulbMode & isOn) {
				if (err == EDSDK.EDS_ERR_OK) {
					this.IsBulb = true;
					changeBulb = true;
					if (this.BulbTimer.setting != 0) {
						sw = 0;
						err = EDSDK.EdsSendCommand(camera, EDSDK.CameraCommand_PressShutterButton, sw);
					}
				}
			}
			if ((this.TakePictureResult != null)) {
				// A plain release (sw 0) outside bulb raises no TakePictureResult; a release that
				// ends a bulb exposure still reports, because IsBulb is cleared only after this
				// event.
				if (IsBulb || (sw != 0))
					TakePictureResult(this, new TakePictureResultEventArgs(err, IsBulb, changeBulb));
			}
			if (!isOn) {
				this.IsBulb = false;
			}
			if (err == EDSDK.EDS_ERR_OK) {
				// isReleaseSwitchOff looks at the low two bits of sw, which in the timer case are
				// those of the replaced value 0, so it becomes true. Example: sw 0x03 gives false,
				// sw 0x00 gives true.
				isReleaseSwitchOff = (sw & 0x3) == 0x00;
				if (releaseSwEvent != null) {
					releaseSwEvent(sw);
				}
			}
			return err;
		}

		/// <summary>
		/// These command wrappers pass the SDK error code straight back and change no state in the
		/// model.
		/// </summary>
		public virtual uint PopUpBuiltInlFlash()
		{
			return EDSDK.EdsSendCommand(camera, 0x00000106, 0);
		}

		public virtual uint ResetMirrorLockUpState()
		{
			return EDSDK.EdsSendCommand(camera, 0x00000105, 0);
		}

		public virtual uint MovieSelectSwON()
		{
			return EDSDK.EdsSendCommand(camera, EDSDK.CameraCommand_MovieSelectSwON, 0);
		}

		public virtual uint MovieSelectSwOFF()
		{
			return EDSDK.EdsSendCommand(camera, EDSDK.CameraCommand_MovieSelectSwOFF, 0);
		}

		public virtual uint RequestRollingPitchinLevel(int OnOff)
		{
			return EDSDK.EdsSendCommand(camera, EDSDK.CameraCommand_RequestRollingPitchingLevel, OnOff);
		}

		public virtual uint GpsLoggingDataMode(int param)
		{
			return EDSDK.EdsSendCommand(camera, 0x0000010C, param);
		}

		/// <summary>
		/// Forwards the frame point to EdsSetFramePoint with false as its third argument.
		/// </summary>
		public virtual uint SetFramePoint(EDSDK.EdsFramePoint point)
		{
			return EDSDK.EdsSetFramePoint(camera, point, false);
		}

		public virtual uint ExtendShutDownTimer()
		{
			uint err = EDSDK.EDS_ERR_OK;
			if (err == EDSDK.EDS_ERR_OK) {
				err = EDSDK.EdsSendCommand(camera, EDSDK.CameraCommand_ExtendShutDownTimer, 0);
			}
			return err;
		}
		public virtual uint TemporaryLock()
		{
			return 0;
		}
		public virtual uint TemporaryUnLock()
		{
			return 0;
		}
		/// <summary>
		/// Nested UI lock. While a bulb exposure runs it refuses at once with EDS_ERR_DEVICE_BUSY,
		/// and when already locked it only raises lockCount without talking to the camera. Each
		/// successful call must be paired with a UIUnLock.
		/// </summary>
		public virtual UInt32 UILock(int inParam)
		{
			if (isBulb) {
				return EDSDK.EDS_ERR_DEVICE_BUSY;
			}
			UInt32 err = EDSDK.EDS_ERR_OK;

			if (lockCount > 0) {
				lockCount++;
				return err;
			}

			// Environment.TickCount wraps from int.MaxValue to int.MinValue, so the elapsed time
			// since the last busy reply is computed across the wrap. Example: lastBusyTime =
			// int.MaxValue - 200 and nowTime = int.MinValue + 300 give interval 200 + 300 = 500.
			int nowTime = Environment.TickCount;
			long interval = 0;
			if ((nowTime < 0) && (lastBusyTime >= 0)) {
				interval = int.MaxValue - lastBusyTime;
				interval += nowTime - int.MinValue;
			} else {
				interval = (long)nowTime - lastBusyTime;
			}

			// Within one second of the camera last answering busy, the command is not resent and
			// the caller gets EDS_ERR_DEVICE_BUSY directly; with the example interval of 500 this
			// returns busy.
			if (interval < 1000) {
				return EDSDK.EDS_ERR_DEVICE_BUSY;
			}

			err = EDSDK.EdsSendStatusCommand(camera, EDSDK.CameraState_UILock, inParam);
			if (err == EDSDK.EDS_ERR_OK) {
				this.lockCount = 1;
			} else if (err == EDSDK.EDS_ERR_DEVICE_BUSY) {
				// Only a busy reply starts the one-second back-off; other errors leave
				// lastBusyTime unchanged and lockCount at 0.
				lastBusyTime = Environment.TickCount;
			}
			return err;
		}

		/// <summary>
		/// Undoes UILock. With forced set, every nested lock is dropped in one call; otherwise only
		/// the outermost call sends the unlock command. Calling it with lockCount 0 does nothing
		/// and returns EDS_ERR_OK.
		/// </summary>
		public virtual UInt32 UIUnLock(bool forced)
		{
			UInt32 err = EDSDK.EDS_ERR_OK;
			if (this.lockCount == 0) {
				return err;
			}
			if (forced) {
				if (lockCount > 0) {
					// Repeats the unlock every 100 ms for as long as the camera answers busy,
					// blocking the calling thread; the sleep also runs after the final attempt.
					do {
						err = EDSDK.EdsSendStatusCommand(camera, EDSDK.CameraState_UIUnLock, 0);
						System.Threading.Thread.Sleep(100);
					} while (err == EDSDK.EDS_ERR_DEVICE_BUSY);
					if (err == EDSDK.EDS_ERR_OK) {
						lockCount = 0;
					}
				}
			} else {
				if (lockCount > 1) {
					lockCount--;
					return err;
				}
				do {
					err = EDSDK.EdsSendStatusCommand(camera, EDSDK.CameraState_UIUnLock, 0);
					System.Threading.Thread.Sleep(100);
				} while (err == EDSDK.EDS_ERR_DEVICE_BUSY);
				// A failed outermost unlock keeps lockCount at 1, so the model still counts as
				// locked and a later UIUnLock sends the command again.
				if (err != EDSDK.EDS_ERR_OK) {
					lockCount = 1;
				} else {
					lockCount = 0;
				}
			}
			return err;
		}

		/// <summary>
		/// Reads one property value into an unmanaged buffer sized by EdsGetPropertySize, stores it
		/// with setProperty and frees the buffer on every path once it has been allocated. IDs with
		/// bit 0x2000 set are read from the flash handle, all others from the camera handle.
		/// </summary>
		public virtual UInt32 DownloadProperty(uint propertyID, int param)
		{
			uint err = EDSDK.EDS_ERR_OK;
			int size = 0;
			EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
			IntPtr handle = ((propertyID & 0x2000) != 0x2000) ? camera : flash;

			if (err == EDSDK.EDS_ERR_OK) {
				err = EDSDK.EdsGetPropertySize(handle, propertyID, param, out type, out size);
			}

			if (err == EDSDK.EDS_ERR_OK) {
				IntPtr ptr = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(handle, propertyID, param, size, ptr);
				if (err == EDSDK.EDS_ERR_OK) {
					// setProperty runs before either event is raised, and the camera
					// PropertyChanged value is then read back through getProperty.
					setProperty(propertyID, param, ptr, size);

					if ((FlashPropertyChanged != null) && (handle == flash)) {
						// For flash properties the first four bytes of the buffer are read as an
						// Int32 for the FlashPropertyChanged value.
						FlashPropertyChanged(this, new PropertyChangedEventArgs(propertyID, param, size, (Int32)Marshal.PtrToStructure(ptr, typeof(Int32))));
					}
				}
				Marshal.FreeHGlobal(ptr);
			}
			// PropertyChanged is raised only for camera-handle properties, after the buffer is
			// freed; flash properties only raise FlashPropertyChanged inside the block above.
			if ((err == EDSDK.EDS_ERR_OK) && (PropertyChanged != null) && (handle == camera)) {
				PropertyChanged(this, new PropertyChangedEventArgs(propertyID, param, size, getProperty(propertyID, param)));
			}
			return err;
		}

		/// <summary>
		/// Fetches a property's allowed-value descriptor from the camera or flash handle (same
		/// 0x2000 test as DownloadProperty), stores it through setPropertyDesc and raises the event
		/// for that handle.
		/// </summary>
		public virtual uint DownloadPropertyDesc(uint propertyID, int param)
		{
			uint err = EDSDK.EDS_ERR_OK;
			EDSDK.EdsPropertyDesc desc = new EDSDK.EdsPropertyDesc();
			IntPtr handle = ((propertyID & 0x2000) != 0x2000) ? camera : flash;

			if (err == EDSDK.EDS_ERR_OK) {
				// EdsGetPropertyDesc takes no param; param is passed on only to setPropertyDesc
				// and the event arguments, which is how JPEG quality descriptors reach different
				// fields.
				err = EDSDK.EdsGetPropertyDesc(handle, propertyID, out desc);
			}

			if (err == EDSDK.EDS_ERR_OK) {
				setPropertyDesc(propertyID, param, desc);
			}

			if (err == EDSDK.EDS_ERR_OK) {
				// At most one of the two events fires for a given call, depending on which handle
				// was read.
				if ((PropertyDescChanged != null) && (handle == camera)) {
					PropertyDescChanged(this, new PropertyDescChangedEventArgs(propertyID, param, desc));
				}
				if ((FlashPropertyDescChanged != null) && (handle == flash)) {
					FlashPropertyDescChanged(this, new PropertyDescChangedEventArgs(propertyID, param, desc));
				}
			}
			return err;
		}

		#endregion
	}
}
