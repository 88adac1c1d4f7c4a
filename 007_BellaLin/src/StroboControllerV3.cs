/*
 * Drives a camera's strobo settings through a sequence of enter, set and exit requests, each sent
 * as property 16778517 and built with a CustomFileParser created for the camera's model. The
 * Enter, Set and Exit methods record the current phase, and FireStoroboSettingAction stores the
 * queued next phase and hands the request to the camera controller. propertyChanged watches
 * property 16778517 and reads the status it carries. It then advances through ExecuteNextPhase,
 * retries with another target flash from ChangeTargetFlash, or falls back to
 * ActionForUnknownPhase. ExecuteNextPhase picks the next request from the current operation and
 * phase, and UpdateStroboSetting reloads the cached fields and descriptors from the last saved
 * setting.
 */
using System;

namespace BellaLin
{
	public class StroboControllerV3 : StroboController
	{
		/// <summary>
		/// Table of property IDs, each paired with a number, that is handed to
		/// SetStroboSettingWithPriority2 during a load from file. The constructor builds it from
		/// stroboPriorityIDs, and ExecuteNextPhase may replace it with an eight-entry table under
		/// the condition checked there.
		/// </summary>
		protected StroboPriorityItem[] stroboPropPriority;
		/// <summary>
		/// Fourteen property IDs, in the order their table entries are built. The position of
		/// PROPID_RadioID decides where the numbering stops climbing.
		/// </summary>
		protected UInt32[] stroboPriorityIDs = new UInt32[]{
			EDSDKLib.EdsCFParse.PROPID_StroboFiring,	// strobo firing
			EDSDKLib.EdsCFParse.PROPID_WirelessFunc,	// wireless func
			EDSDKLib.EdsCFParse.PROPID_RatioFunc,	// ratio func
			EDSDKLib.EdsCFParse.PROPID_FlashMode,	// flash mode
			EDSDKLib.EdsCFParse.PROPID_FlashOutput,	// flash output
			EDSDKLib.EdsCFParse.PROPID_FiringGroup,	// firing group
			EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupA,	// flash output group A
			EDSDKLib.EdsCFParse.PROPID_FlashFrequencyEx,	// flash frequency ex
			EDSDKLib.EdsCFParse.PROPID_RadioID,	// radio ID
			EDSDKLib.EdsCFParse.PROPID_FlashModeGroupA,	// flash mode group A
			EDSDKLib.EdsCFParse.PROPID_FlashModeGroupB,	// flash mode group B
			EDSDKLib.EdsCFParse.PROPID_FlashModeGroupC,	// flash mode group C
			EDSDKLib.EdsCFParse.PROPID_FlashModeGroupD,	// flash mode group D
			EDSDKLib.EdsCFParse.PROPID_FlashModeGroupE	// flash mode group E
		};

		public StroboControllerV3()
		{
			// Starts each descriptor field as a new EdsPropertyDesc; UpdateStroboSetting later
			// overwrites them from a parsed setting.
			stroboFiringDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			flashModeDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			ettl2Desc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			febDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			flashCompDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			syncroTimingDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			zoomValueDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			flashOutputDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			flashCountDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			flashFrequencyDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			wirelessFuncDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			masterFiringDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			channelDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			firingGroupDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			flashCompGroupCDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			abRateDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			flashOutputGroupADesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			flashOutputGroupBDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			flashOutputGroupCDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();
			abFlashCompDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();

			stroboPropPriority = new StroboPriorityItem[stroboPriorityIDs.Length];
			// p rises with the index until PROPID_RadioID is met, then stays fixed. Indexes 0 to 7
			// get 0 to 7 and RadioID at index 8 gets 8. Since isGroupE is never set back to true,
			// the five group A to E flash-mode entries after it also get 8.
			int p = 0;
			bool isGroupE = true;
			for (int n = 0; n < stroboPriorityIDs.Length; n++)
			{
				stroboPropPriority[n] = new StroboPriorityItem(stroboPriorityIDs[n], p);
				if (stroboPriorityIDs[n] == EDSDKLib.EdsCFParse.PROPID_RadioID)
				{
					isGroupE = false;
				}
				if (isGroupE == true)
				{
					p++;
				}
			}
		}

		/// <summary>
		/// Reacts only to property 16778517, the one the Enter, Set and Exit methods send. Events
		/// with no data or zero size are dropped before anything else.
		/// </summary>
		protected override void propertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.Data == null || e.Size == 0)
			{
				return;
			}

			UInt32 id = e.PropertyID;
			if (id == 16778517)
			{
				// Acts only while the current phase shares a bit with Phase.STROBO_MASK; otherwise
				// the event goes to ActionForUnknownPhase.
				if ((CurrentStroboSettingPhase & Phase.STROBO_MASK) != 0) {
					stroboSettingStatus = GetStroboStatus(cameraController.CameraModel.StroboSetting);
					// A status of 0 advances the sequence. Any other status tries the target-flash
					// fallback below.
					if (stroboSettingStatus == 0) {
						if (CurrentStroboSettingPhase == Phase.STROBO_ENTER || CurrentStroboSettingPhase == Phase.STROBO_SET) {
							// After an enter or set, the camera's setting is saved as the last
							// setting unless the step queued next is STROBO_SET. The saved bytes
							// are what UpdateStroboSetting parses later.
							if (nextStroboSettingPhase != Phase.STROBO_SET) {
								UpdateLastStroboSetting(cameraController.CameraModel.StroboSetting);
							}
						}
						// ExecuteNextPhase sends the next request based on the operation and the
						// phase just completed.
						ExecuteNextPhase(sender, e);
					} else if (TargetFlash == GetTargetStrobo(cameraController.CameraModel.StroboSetting)) {
						StroboLastError = ChangeTargetFlash();
						if (StroboLastError == 0) {
							EnterExternalStroboSetting(nextStroboSettingPhase);
						} else {
							ExitStroboSetting(Phase.UIUNLOCK);
						}
					} else {
						ActionForUnknownPhase();
					}

				} else {
					ActionForUnknownPhase();
				}
			}
		}

		/// <summary>
		/// Chooses the next request from the pair of operation and current phase. A pair with no
		/// case here does nothing, so the sequence stops there. Every operation ends an error exit
		/// (STROBO_EXIT_ERR) by unlocking the UI.
		/// </summary>
		protected override void ExecuteNextPhase(Object sender, PropertyChangedEventArgs e)
		{
			// Activate only enters and then exits, queuing the UI unlock after the exit.
			if (operation == OPERATION.OP_ACTIVATE) {
				switch (this.CurrentStroboSettingPhase) {
					case Phase.STROBO_ENTER:
						ExitStroboSetting(Phase.UIUNLOCK);
						break;
					case Phase.STROBO_EXIT_ERR:
						UIUnlock();
						break;
				}
			}
			else if (operation == OPERATION.OP_GET) {
				// Get enters and exits without writing any values, queuing STROBO_EXIT rather than
				// UIUNLOCK after the exit.
				switch (this.CurrentStroboSettingPhase) {
					case Phase.STROBO_ENTER:
						ExitStroboSetting(Phase.STROBO_EXIT);
						break;
					case Phase.STROBO_EXIT_ERR:
						UIUnlock();
						break;
				}
			}
			else if (operation == OPERATION.OP_SET) {
				// Set goes enter, then SetStroboSetting, then exit with UIUNLOCK queued.
				switch (this.CurrentStroboSettingPhase) {
					case Phase.STROBO_ENTER:
						SetStroboSetting(Phase.STROBO_EXIT);
						break;
					case Phase.STROBO_SET:
						ExitStroboSetting(Phase.UIUNLOCK);
						break;
					case Phase.STROBO_EXIT_ERR:
						UIUnlock();
						break;
				}
			}
			else if (operation == OPERATION.OP_LOAD_FROM_FILE) {
				// Load from file goes get, then enter with STROBO_SET queued, then
				// SetStroboSettingWithPriority2 with stroboPropPriority. The enter step reaches
				// the STROBO_ENTER case, because propertyChanged skips saving the last setting
				// when STROBO_SET is queued.
				switch (this.CurrentStroboSettingPhase) {
					case Phase.STROBO_GET:
						EnterExternalStroboSetting(Phase.STROBO_SET);
						break;
					case Phase.STROBO_SET:
					case Phase.STROBO_ENTER:
						UInt32[] newStroboPriority = { EDSDKLib.EdsCFParse.PROPID_StroboFiring,	// strobo firing
													  EDSDKLib.EdsCFParse.PROPID_FlashMode,	// flash mode
													  EDSDKLib.EdsCFParse.PROPID_WirelessFunc,	// wireless func
													  EDSDKLib.EdsCFParse.PROPID_MasterFiring,	// master firing
													  EDSDKLib.EdsCFParse.PROPID_FiringGroup,	// firing group
													  EDSDKLib.EdsCFParse.PROPID_FlashOutput,	// flash output
													  EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupA,	// flash output group A
													  EDSDKLib.EdsCFParse.PROPID_FlashFrequency};
						// When the target flash is numerically 0 and the table length differs from
						// the eight IDs above, the table is replaced by those eight, numbered 0 to
						// 7 in order. With the fourteen-entry table from the constructor this
						// happens on the first such call. After that the lengths match, so the
						// field keeps the eight-entry table for every later call, whatever the
						// target flash.
						if ((UInt32)this.targetFlash == 0 && this.stroboPropPriority.Length != newStroboPriority.Length)
						{
							stroboPropPriority = new StroboPriorityItem[newStroboPriority.Length];
							for (int n = 0; n < newStroboPriority.Length; n++)
							{
								stroboPropPriority[n] = new StroboPriorityItem(newStroboPriority[n], n);
							}
						}

						SetStroboSettingWithPriority2(Phase.STROBO_EXIT, stroboPropPriority);
						break;
					case Phase.STROBO_EXIT_ERR:
						UIUnlock();
						break;
				}
			}
		}

		/// <summary>
		/// Stores nextPhase for propertyChanged and ExecuteNextPhase to read and writes the current
		/// target flash into the parser as a byte. It then passes propID's data to the camera
		/// controller as a "setproperty" action.
		/// </summary>
		protected override void FireStoroboSettingAction(EDSDKLib.CustomFileParser parser, UInt32 propID, EDSDKLib.EdsCFParse.EdsStroboSettingStatus status, Phase nextPhase, AsyncCallback callback)
		{
			this.nextStroboSettingPhase = nextPhase;
			parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_TargetFlash, 0, (Byte)this.targetFlash);
			int size;
			EDSDKLib.EDSDK.EdsDataType dataType;
			// The buffer size comes from index 0 of propID, while the data is read at the index
			// equal to the status value. The event reports that same size.
			parser.GetPropertySize(propID, 0, out dataType, out size);
			byte[] data = new byte[size];
			parser.GetProperty(propID, (int)status, out data);
			this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(propID, 0, size, data), callback);
		}

		/// <summary>
		/// Clears both upload flags, then raises bNeedUploadStroboSetting for any listed strobo
		/// property ID. This override never sets bNeedUploadStroboWirelessSetting, and an unlisted
		/// ID leaves both flags false.
		/// </summary>
		protected override void CheckNeedUploadSetting(UInt32 propID)
		{
			bNeedUploadStroboSetting = false;
			bNeedUploadStroboWirelessSetting = false;
			switch (propID) {
				case EDSDKLib.EdsCFParse.PROPID_FlashMode:
				case EDSDKLib.EdsCFParse.PROPID_ZoomValue:
				case EDSDKLib.EdsCFParse.PROPID_FEB:
				case EDSDKLib.EdsCFParse.PROPID_FlashComp:
				case EDSDKLib.EdsCFParse.PROPID_SyncroTiming:
				case EDSDKLib.EdsCFParse.PROPID_ETTL2:
				case EDSDKLib.EdsCFParse.PROPID_FlashOutput:
				case EDSDKLib.EdsCFParse.PROPID_FlashCount:
				case EDSDKLib.EdsCFParse.PROPID_FlashFrequency:
				case EDSDKLib.EdsCFParse.PROPID_StroboFiring:
				case EDSDKLib.EdsCFParse.PROPID_FlashOutputLevel:
				case EDSDKLib.EdsCFParse.PROPID_WirelessFunc:
				case EDSDKLib.EdsCFParse.PROPID_MasterFiring:
				case EDSDKLib.EdsCFParse.PROPID_FiringGroup:
				case EDSDKLib.EdsCFParse.PROPID_Channel:
				case EDSDKLib.EdsCFParse.PROPID_ABRate:
				case EDSDKLib.EdsCFParse.PROPID_FlashCompGroupC:
				case EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupA:
				case EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupB:
				case EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupC:
				case EDSDKLib.EdsCFParse.PROPID_ABFlashComp:
				case EDSDKLib.EdsCFParse.PROPID_BuiltinFlashComp:
				case EDSDKLib.EdsCFParse.PROPID_ExternalFlashComp:
				case EDSDKLib.EdsCFParse.PROPID_BuiltInExternalOutputRatio:
				case EDSDKLib.EdsCFParse.PROPID_ExternalOutput:
				case EDSDKLib.EdsCFParse.PROPID_RadioID:
				case EDSDKLib.EdsCFParse.PROPID_FlashModeGroupA:
				case EDSDKLib.EdsCFParse.PROPID_FlashCompGroupA:
				case EDSDKLib.EdsCFParse.PROPID_FlashModeGroupB:
				case EDSDKLib.EdsCFParse.PROPID_FlashCompGroupB:
				case EDSDKLib.EdsCFParse.PROPID_FlashModeGroupC:
				case EDSDKLib.EdsCFParse.PROPID_FlashModeGroupD:
				case EDSDKLib.EdsCFParse.PROPID_FlashCompGroupD:
				case EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupD:
				case EDSDKLib.EdsCFParse.PROPID_FlashModeGroupE:
				case EDSDKLib.EdsCFParse.PROPID_FlashCompGroupE:
				case EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupE:
				case EDSDKLib.EdsCFParse.PROPID_FlashFrequencyEx:
				case EDSDKLib.EdsCFParse.PROPID_RatioFunc:
				case EDSDKLib.EdsCFParse.PROPID_BuiltInFlashMode:
					bNeedUploadStroboSetting = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Parses lastStroboSetting with an STB parser for the camera model and copies each listed
		/// descriptor and value into its matching field. It returns 7 when no setting has been
		/// saved, otherwise the result of Create or of loading the bytes. Results of the individual
		/// reads are not part of the returned code.
		/// </summary>
		protected override UInt32 UpdateStroboSetting()
		{
			Byte val = 1;
			UInt32 err = 7;
			if (lastStroboSetting != null) {
				using (EDSDKLib.CustomFileParser parser = new EDSDKLib.CustomFileParser()) {
					UInt32 sstbID = (UInt32)this.cameraController.CameraModel.ModelID;
					err = parser.Create(EDSDKLib.EdsCFParse.TYPE.STB, (int)sstbID);
					if (err == 0) {
						err = parser.SetProperty(16778517u, 0, lastStroboSetting);
					}
					// stroboFiringDesc is reset whatever err is. After a failed load it is left
					// new, while the other descriptors keep their earlier values.
					stroboFiringDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();

					if (err == 0) {
						GetProperty(parser, EDSDKLib.EdsCFParse.PROPID_TargetFlash, 0, ref val);

						// Each property below reads its descriptor before its value; the two
						// setting-step values are read without a descriptor.
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_SettingStep, 0, ref settingStep);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_SettingStepGroupC, 0, ref settingStepGroupC);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_StroboFiring, ref stroboFiringDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_StroboFiring, 0, ref stroboFiring);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_BuiltInFlashMode, ref builtInFlashModeDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_BuiltInFlashMode, 0, ref builtInFlashMode);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashMode, ref flashModeDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashMode, 0, ref flashMode);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_SyncroTiming, ref syncroTimingDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_SyncroTiming, 0, ref syncroTiming);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FEB, ref febDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FEB, 0, ref feb);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashComp, ref flashCompDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashComp, 0, ref flashComp);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_ETTL2, ref ettl2Desc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_ETTL2, 0, ref ettl2);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_ZoomValue, ref zoomValueDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_ZoomValue, 0, ref zoomValue);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutput, ref flashOutputDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutput, 0, ref flashOutput);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutputLevel, ref flashOutputLevelDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutputLevel, 0, ref flashOutputLevel);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashCount, ref flashCountDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashCount, 0, ref flashCount);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashFrequencyEx, ref flashFrequencyExDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashFrequencyEx, 0, ref flashFrequencyEx);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_WirelessFunc, ref wirelessFuncDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_WirelessFunc, 0, ref wirelessFunc);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_MasterFiring, ref masterFiringDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_MasterFiring, 0, ref masterFiring);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_Channel, ref channelDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_Channel, 0, ref channel);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FiringGroup, ref firingGroupDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FiringGroup, 0, ref firingGroup);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_ABRate, ref abRateDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_ABRate, 0, ref abRate);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_ABFlashComp, ref abFlashCompDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_ABFlashComp, 0, ref abFlashComp);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_BuiltinFlashComp, ref builtinFlashCompDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_BuiltinFlashComp, 0, ref builtinFlashComp);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_ExternalFlashComp, ref externalFlashCompDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_ExternalFlashComp, 0, ref externalFlashComp);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_BuiltInExternalOutputRatio, ref builtInExternalOutputRatioDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_BuiltInExternalOutputRatio, 0, ref builtInExternalOutputRatio);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_ExternalOutput, ref externalOutputDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_ExternalOutput, 0, ref externalOutput);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_RadioID, ref radioIDDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_RadioID, 0, ref radioID);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashModeGroupA, ref flashModeGroupADesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashModeGroupA, 0, ref flashModeGroupA);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashCompGroupA, ref flashCompGroupADesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashCompGroupA, 0, ref flashCompGroupA);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupA, ref flashOutputGroupADesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupA, 0, ref flashOutputGroupA);


						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashModeGroupB, ref flashModeGroupBDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashModeGroupB, 0, ref flashModeGroupB);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashCompGroupB, ref flashCompGroupBDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashCompGroupB, 0, ref flashCompGroupB);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupB, ref flashOutputGroupBDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupB, 0, ref flashOutputGroupB);


						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashModeGroupC, ref flashModeGroupCDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashModeGroupC, 0, ref flashModeGroupC);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashCompGroupC, ref flashCompGroupCDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashCompGroupC, 0, ref flashCompGroupC);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupC, ref flashOutputGroupCDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupC, 0, ref flashOutputGroupC);


						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashModeGroupD, ref flashModeGroupDDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashModeGroupD, 0, ref flashModeGroupD);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashCompGroupD, ref flashCompGroupDDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashCompGroupD, 0, ref flashCompGroupD);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupD, ref flashOutputGroupDDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupD, 0, ref flashOutputGroupD);


						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashModeGroupE, ref flashModeGroupEDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashModeGroupE, 0, ref flashModeGroupE);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashCompGroupE, ref flashCompGroupEDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashCompGroupE, 0, ref flashCompGroupE);

						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupE, ref flashOutputGroupEDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupE, 0, ref flashOutputGroupE);


						UpdatePropertyDesc(parser, EDSDKLib.EdsCFParse.PROPID_RatioFunc, ref ratioFuncDesc);
						UpdateProperty(parser, EDSDKLib.EdsCFParse.PROPID_RatioFunc, 0, ref ratioFunc);
					}
				}
			}
			return err;
		}

		/// <summary>
		/// Sends the enter request with STROBO_SETTING_STATUS_ENTER. The phase is set first because
		/// propertyChanged and ExecuteNextPhase branch on it when property 16778517 next changes.
		/// If Create fails, nothing is sent and the phase is left unchanged.
		/// </summary>
		protected override void EnterExternalStroboSetting(Phase nextPhase)
		{
			using (EDSDKLib.CustomFileParser parser = new EDSDKLib.CustomFileParser()) {
				UInt32 err = parser.Create(EDSDKLib.EdsCFParse.TYPE.STB, (int)cameraController.CameraModel.ModelID);
				if (err == 0) {
					CurrentStroboSettingPhase = Phase.STROBO_ENTER;
					FireStoroboSettingAction(parser, 16778517u, EDSDKLib.EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_ENTER, nextPhase, null);
				}
			}
		}

		/// <summary>
		/// Starts from the camera's current StroboSetting and overlays the cached fields on it,
		/// then sends the combined block with the set status.
		/// </summary>
		protected override void SetStroboSetting(Phase nextPhase)
		{
			using (EDSDKLib.CustomFileParser parser = new EDSDKLib.CustomFileParser()) {
				UInt32 err = parser.Create(EDSDKLib.EdsCFParse.TYPE.STB, (int)cameraController.CameraModel.ModelID);
				err = parser.SetProperty(16778517u, 0, cameraController.CameraModel.StroboSetting);
				// The overlay and the request happen only if the camera's bytes loaded; each
				// write's result is OR-ed into err.
				if (err == 0) {
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_StroboFiring, 0, stroboFiring);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_BuiltInFlashMode, 0, builtInFlashMode);

					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashMode, 0, flashMode);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_ETTL2, 0, ettl2);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FEB, 0, feb);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashComp, 0, flashComp);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_SyncroTiming, 0, syncroTiming);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_ZoomValue, 0, zoomValue);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashOutput, 0, flashOutput);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashOutputLevel, 0, flashOutputLevel);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashCount, 0, flashCount);

					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_WirelessFunc, 0, wirelessFunc);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_MasterFiring, 0, masterFiring);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_Channel, 0, channel);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FiringGroup, 0, firingGroup);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_ABRate, 0, abRate);
                    err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashCompGroupC, 0, flashCompGroupC);
                    err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupA, 0, flashOutputGroupA);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupB, 0, flashOutputGroupB);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupC, 0, flashOutputGroupC);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_ABFlashComp, 0, abFlashComp);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_BuiltinFlashComp, 0, builtinFlashComp);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_ExternalFlashComp, 0, externalFlashComp);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_BuiltInExternalOutputRatio, 0, builtInExternalOutputRatio);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_ExternalOutput, 0, externalOutput);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashFrequencyEx, 0, FlashFrequencyEx);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_RadioID, 0, RadioID);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashModeGroupA, 0, flashModeGroupA);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashModeGroupB, 0, flashModeGroupB);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashModeGroupC, 0, flashModeGroupC);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashModeGroupD, 0, flashModeGroupD);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashModeGroupE, 0, flashModeGroupE);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashCompGroupA, 0, flashCompGroupA);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashCompGroupB, 0, flashCompGroupB);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashCompGroupC, 0, flashCompGroupC);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashCompGroupD, 0, flashCompGroupD);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashCompGroupE, 0, flashCompGroupE);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupA, 0, flashOutputGroupA);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupB, 0, flashOutputGroupB);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupC, 0, flashOutputGroupC);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupD, 0, flashOutputGroupD);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_FlashOutputGroupE, 0, flashOutputGroupE);
					err |= parser.SetProperty(EDSDKLib.EdsCFParse.PROPID_RatioFunc, 0, ratioFunc);

					// The phase switches to STROBO_SET before the request. propertyChanged uses it
					// to decide whether to save the last setting, and ExecuteNextPhase uses it to
					// pick the exit.
					CurrentStroboSettingPhase = Phase.STROBO_SET;
					FireStoroboSettingAction(parser, 16778517u, EDSDKLib.EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_SET, nextPhase, null);
				}
			}
		}

		/// <summary>
		/// Sends the exit request with STROBO_SETTING_STATUS_EXIT, recording STROBO_EXIT as the
		/// phase first. As with the enter request, a failed Create sends nothing.
		/// </summary>
		protected override void ExitStroboSetting(Phase nextPhase)
		{
			using (EDSDKLib.CustomFileParser parser = new EDSDKLib.CustomFileParser()) {
				UInt32 err = parser.Create(EDSDKLib.EdsCFParse.TYPE.STB, (int)cameraController.CameraModel.ModelID);
				if (err == 0) {
					CurrentStroboSettingPhase = Phase.STROBO_EXIT;
					FireStoroboSettingAction(parser, 16778517u, EDSDKLib.EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_EXIT, nextPhase, null);
				}
			}
		}

		/// <summary>
		/// Parses a strobo-setting block and returns the target flash it holds. If Create or
		/// loading the block fails, the current TargetFlash is returned. val starts at 1, which is
		/// the value returned if GetProperty leaves it unchanged.
		/// </summary>
		protected virtual EDSDKLib.EdsCFParse.EdsStroboTragetFlash GetTargetStrobo(Byte[] data)
		{
			UInt32 err = 7;
			EDSDKLib.EdsCFParse.EdsStroboTragetFlash ret = TargetFlash;
			using (EDSDKLib.CustomFileParser parser = new EDSDKLib.CustomFileParser()) {
				UInt32 sstbID = (UInt32)this.cameraController.CameraModel.ModelID;
				err = parser.Create(EDSDKLib.EdsCFParse.TYPE.STB, (int)sstbID);
				if (err == 0) {
					err = parser.SetProperty(16778517u, 0, data);
				}
				if (err == 0) {
					Byte val = 1;
					GetProperty(parser, EDSDKLib.EdsCFParse.PROPID_TargetFlash, 0, ref val);
					ret = (EDSDKLib.EdsCFParse.EdsStroboTragetFlash)val;
				}
			}
			return ret;
		}

		/// <summary>
		/// Picks the fallback target after a nonzero status. A return of 0 makes propertyChanged
		/// send the enter phase again; any other value makes it exit.
		/// </summary>
		protected virtual UInt32 ChangeTargetFlash()
		{
			UInt32 err = 0;
			if (operation == OPERATION.OP_ACTIVATE) {
				// 0->ext,ext->int
				if ((UInt32)this.targetFlash == 0) {
					this.targetFlash = EDSDKLib.EdsCFParse.EdsStroboTragetFlash.STROBO_TARGET_EXTERNAL;
				} else if (this.targetFlash == EDSDKLib.EdsCFParse.EdsStroboTragetFlash.STROBO_TARGET_EXTERNAL) {
					this.targetFlash = EDSDKLib.EdsCFParse.EdsStroboTragetFlash.STROBO_TARGET_BUILTIN;
				}
				if (this.targetFlash == this.initialTargetFlash) {
					err = StroboController.STROBO_ERR_NOT_CONNECTED;
				}
			}
			else {
				// Other operations keep the target. A target of 0 gives
				// STROBO_ERR_CONNECT_EXTERNAL_FLASH, external gives STROBO_ERR_NOT_CONNECTED, and
				// any other target returns 0.
				if ((UInt32)this.targetFlash == 0) {
					err = STROBO_ERR_CONNECT_EXTERNAL_FLASH;
				} else if (this.targetFlash == EDSDKLib.EdsCFParse.EdsStroboTragetFlash.STROBO_TARGET_EXTERNAL) {
					err = STROBO_ERR_NOT_CONNECTED;
				}
			}
			return err;
		}
	}
}
