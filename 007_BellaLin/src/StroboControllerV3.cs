using System;

namespace BellaLin
{
	/// <summary>
	/// V3 flash controller. It moves through enter, set and exit phases of the camera's
	/// flash-setting mode, and it keeps the flash parameters as fields read from and written to the
	/// strobe-setting block (property 16778517).
	/// </summary>
	public class StroboControllerV3 : StroboController
	{
		/// <summary>
		/// Built in the constructor from stroboPriorityIDs. It is rebuilt in the file-load path
		/// when the target flash is 0.
		/// </summary>
		protected StroboPriorityItem[] stroboPropPriority;
		/// <summary>
		/// Array order is the write order. Entries from 8228 onward share one priority, set in the
		/// constructor.
		/// </summary>
		protected UInt32[] stroboPriorityIDs = new UInt32[]{
			8205,	// strobo firing
			8208,	// wireless func
			8242,	// ratio func
			8195,	// flash mode
			8202,	// flash output
			8210,	// firing group
			8214,	// flash output group A
			8241,	// flash frequency ex
			8228,	// radio ID
			8230,	// flash mode group A
			8232,	// flash mode group B
			8234,	// flash mode group C
			8235,	// flash mode group D
			8238	// flash mode group E
		};

		/// <summary>
		/// Creates each descriptor up front, so later code can pass it by ref before the camera has
		/// reported anything.
		/// </summary>
		public StroboControllerV3()
		{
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

			// The priority counts up by one per entry until 8228 (radio ID) is reached, then stays
			// fixed. Indices 0..7 get priorities 0..7, and 8228 plus the five group-mode IDs all
			// get 8.
			stroboPropPriority = new StroboPriorityItem[stroboPriorityIDs.Length];
			int p = 0;
			bool isGroupE = true;
			for (int n = 0; n < stroboPriorityIDs.Length; n++)
			{
				stroboPropPriority[n] = new StroboPriorityItem(stroboPriorityIDs[n], p);
				// Clearing the flag before the increment check gives 8228 the next number too,
				// rather than the number of the entry before it.
				if (stroboPriorityIDs[n] == 8228)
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
		/// Reacts only to strobe-setting block updates. Each update moves the phase machine one
		/// step or switches the target flash.
		/// </summary>
		protected override void propertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// An empty payload cannot be parsed for status or target, so it is ignored.
			if (e.Data == null || e.Size == 0)
			{
				return;
			}

			UInt32 id = e.PropertyID;
			if (id == 16778517)
			{
				// Updates that arrive outside a strobe phase are passed to ActionForUnknownPhase.
				if ((CurrentStroboSettingPhase & Phase.STROBO_MASK) != 0) {
					stroboSettingStatus = GetStroboStatus(cameraController.CameraModel.StroboSetting);
					// Status 0 means the camera accepted the last enter, set or exit request.
					if (stroboSettingStatus == 0) {
						if (CurrentStroboSettingPhase == Phase.STROBO_ENTER || CurrentStroboSettingPhase == Phase.STROBO_SET) {
							// The block is cached only when the next step is not a set. That way a
							// pending set writes fields loaded earlier and not the camera's
							// current values.
							if (nextStroboSettingPhase != Phase.STROBO_SET) {
								UpdateLastStroboSetting(cameraController.CameraModel.StroboSetting);
							}
						}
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
		/// Per-operation phase table. Activate runs enter, exit, unlock. Get runs enter, exit. Set
		/// runs enter, set, exit, unlock. Load from file runs get, enter, set with priority, exit.
		/// </summary>
		protected override void ExecuteNextPhase(Object sender, PropertyChangedEventArgs e)
		{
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
				switch (this.CurrentStroboSettingPhase) {
					case Phase.STROBO_GET:
						EnterExternalStroboSetting(Phase.STROBO_SET);
						break;
					case Phase.STROBO_SET:
					// Set and enter share this branch, so a load always ends in the priority write
					// followed by an exit.
					case Phase.STROBO_ENTER:
						UInt32[] newStroboPriority = { 8205,	// strobo firing
													  8195,	// flash mode
													  8208,	// wireless func
													  8209,	// master firing
													  8210,	// firing group
													  8202,	// flash output
													  8214,	// flash output group A
													  8204};
						// With target 0 the list is swapped once for an eight-entry sequential
						// order. The length check stops it being rebuilt on later passes.
						if ((UInt32)this.targetFlash == 0 && this.stroboPropPriority.Length != newStroboPriority.Length)
						{
							stroboPropPriority = new StroboPriorityItem[newStroboPriority.Length];
							for (int n = 0; n < newStroboPriority.Length; n++)
							{
								stroboPropPriority[n] = new StroboPriorityItem(newStroboPriority[n], n);
							}
						}

						// Writes the properties in priority order, because a later value may
						// depend on one written before it (for example, mode before output).
						SetStroboSettingWithPriority2(Phase.STROBO_EXIT, stroboPropPriority);
						break;
					case Phase.STROBO_EXIT_ERR:
						UIUnlock();
						break;
				}
			}
		}

		/// <summary>
		/// Stamps the target flash into the block first, so the camera applies the request to the
		/// chosen unit. Then it sends the whole block with the status given.
		/// </summary>
		protected override void FireStoroboSettingAction(EDSDKLib.CustomFileParser parser, UInt32 propID, EDSDKLib.EdsCFParse.EdsStroboSettingStatus status, Phase nextPhase, AsyncCallback callback)
		{
			this.nextStroboSettingPhase = nextPhase;
			parser.SetProperty(8222u, 0, (Byte)this.targetFlash);
			int size;
			EDSDKLib.EDSDK.EdsDataType dataType;
			// The buffer is sized from the parser, so the block length follows the model that
			// Create was given.
			parser.GetPropertySize(propID, 0, out dataType, out size);
			byte[] data = new byte[size];
			parser.GetProperty(propID, (int)status, out data);
			this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(propID, 0, size, data), callback);
		}

		/// <summary>
		/// Both flags are reset on every call. Only strobe-block IDs set the upload flag, and the
		/// wireless flag is never set here.
		/// </summary>
		protected override void CheckNeedUploadSetting(UInt32 propID)
		{
			bNeedUploadStroboSetting = false;
			bNeedUploadStroboWirelessSetting = false;
			switch (propID) {
				case 8195:
				case 8197:
				case 8198:
				case 8199:
				case 8200:
				case 8201:
				case 8202:
				case 8203:
				case 8204:
				case 8205:
				case 8206:
				case 8208:
				case 8209:
				case 8210:
				case 8211:
				case 8212:
				case 8213:
				case 8214:
				case 8215:
				case 8216:
				case 8217:
				case 8218:
				case 8219:
				case 8220:
				case 8221:
				case 8228:
				case 8230:
				case 8231:
				case 8232:
				case 8233:
				case 8234:
				case 8235:
				case 8236:
				case 8237:
				case 8238:
				case 8239:
				case 8240:
				case 8241:
				case 8242:
				case 8244:
					bNeedUploadStroboSetting = true;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Loads every field from the cached block. It returns 7 when nothing is cached, and
		/// otherwise returns the parser error. Fields stay unchanged on error, except
		/// stroboFiringDesc.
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
					// Reset before the error check, so a failed parse leaves an empty firing
					// descriptor rather than a stale one.
					stroboFiringDesc = new EDSDKLib.EDSDK.EdsPropertyDesc();

					if (err == 0) {
						// The target byte is read into a local and not stored. It defaults to 1 if
						// the read leaves it untouched.
						GetProperty(parser, 8222u, 0, ref val);

						// Step sizes are read before the descriptors that rely on them.
						UpdateProperty(parser, 8226u, 0, ref settingStep);
						UpdateProperty(parser, 8227u, 0, ref settingStepGroupC);

						UpdatePropertyDesc(parser, 8205u, ref stroboFiringDesc);
						UpdateProperty(parser, 8205u, 0, ref stroboFiring);

						UpdatePropertyDesc(parser, 8244u, ref builtInFlashModeDesc);
						UpdateProperty(parser, 8244u, 0, ref builtInFlashMode);

						UpdatePropertyDesc(parser, 8195u, ref flashModeDesc);
						UpdateProperty(parser, 8195u, 0, ref flashMode);

						UpdatePropertyDesc(parser, 8200u, ref syncroTimingDesc);
						UpdateProperty(parser, 8200u, 0, ref syncroTiming);

						UpdatePropertyDesc(parser, 8198u, ref febDesc);
						UpdateProperty(parser, 8198u, 0, ref feb);

						UpdatePropertyDesc(parser, 8199u, ref flashCompDesc);
						UpdateProperty(parser, 8199u, 0, ref flashComp);

						UpdatePropertyDesc(parser, 8201u, ref ettl2Desc);
						UpdateProperty(parser, 8201u, 0, ref ettl2);

						UpdatePropertyDesc(parser, 8197u, ref zoomValueDesc);
						UpdateProperty(parser, 8197u, 0, ref zoomValue);

						UpdatePropertyDesc(parser, 8202u, ref flashOutputDesc);
						UpdateProperty(parser, 8202u, 0, ref flashOutput);

						UpdatePropertyDesc(parser, 8206u, ref flashOutputLevelDesc);
						UpdateProperty(parser, 8206u, 0, ref flashOutputLevel);

						UpdatePropertyDesc(parser, 8203u, ref flashCountDesc);
						UpdateProperty(parser, 8203u, 0, ref flashCount);

						UpdatePropertyDesc(parser, 8241u, ref flashFrequencyExDesc);
						UpdateProperty(parser, 8241u, 0, ref flashFrequencyEx);

						UpdatePropertyDesc(parser, 8208u, ref wirelessFuncDesc);
						UpdateProperty(parser, 8208u, 0, ref wirelessFunc);

						UpdatePropertyDesc(parser, 8209u, ref masterFiringDesc);
						UpdateProperty(parser, 8209u, 0, ref masterFiring);

						UpdatePropertyDesc(parser, 8211u, ref channelDesc);
						UpdateProperty(parser, 8211u, 0, ref channel);

						UpdatePropertyDesc(parser, 8210u, ref firingGroupDesc);
						UpdateProperty(parser, 8210u, 0, ref firingGroup);

						UpdatePropertyDesc(parser, 8212u, ref abRateDesc);
						UpdateProperty(parser, 8212u, 0, ref abRate);

						UpdatePropertyDesc(parser, 8217u, ref abFlashCompDesc);
						UpdateProperty(parser, 8217u, 0, ref abFlashComp);

						UpdatePropertyDesc(parser, 8218u, ref builtinFlashCompDesc);
						UpdateProperty(parser, 8218u, 0, ref builtinFlashComp);

						UpdatePropertyDesc(parser, 8219u, ref externalFlashCompDesc);
						UpdateProperty(parser, 8219u, 0, ref externalFlashComp);

						UpdatePropertyDesc(parser, 8220u, ref builtInExternalOutputRatioDesc);
						UpdateProperty(parser, 8220u, 0, ref builtInExternalOutputRatio);

						UpdatePropertyDesc(parser, 8221u, ref externalOutputDesc);
						UpdateProperty(parser, 8221u, 0, ref externalOutput);

						UpdatePropertyDesc(parser, 8228u, ref radioIDDesc);
						UpdateProperty(parser, 8228u, 0, ref radioID);

						UpdatePropertyDesc(parser, 8230u, ref flashModeGroupADesc);
						UpdateProperty(parser, 8230u, 0, ref flashModeGroupA);

						UpdatePropertyDesc(parser, 8231u, ref flashCompGroupADesc);
						UpdateProperty(parser, 8231u, 0, ref flashCompGroupA);

						UpdatePropertyDesc(parser, 8214u, ref flashOutputGroupADesc);
						UpdateProperty(parser, 8214u, 0, ref flashOutputGroupA);


						UpdatePropertyDesc(parser, 8232u, ref flashModeGroupBDesc);
						UpdateProperty(parser, 8232u, 0, ref flashModeGroupB);

						UpdatePropertyDesc(parser, 8233u, ref flashCompGroupBDesc);
						UpdateProperty(parser, 8233u, 0, ref flashCompGroupB);

						UpdatePropertyDesc(parser, 8215u, ref flashOutputGroupBDesc);
						UpdateProperty(parser, 8215u, 0, ref flashOutputGroupB);


						UpdatePropertyDesc(parser, 8234u, ref flashModeGroupCDesc);
						UpdateProperty(parser, 8234u, 0, ref flashModeGroupC);

						UpdatePropertyDesc(parser, 8213u, ref flashCompGroupCDesc);
						UpdateProperty(parser, 8213u, 0, ref flashCompGroupC);

						UpdatePropertyDesc(parser, 8216u, ref flashOutputGroupCDesc);
						UpdateProperty(parser, 8216u, 0, ref flashOutputGroupC);


						UpdatePropertyDesc(parser, 8235u, ref flashModeGroupDDesc);
						UpdateProperty(parser, 8235u, 0, ref flashModeGroupD);

						UpdatePropertyDesc(parser, 8236u, ref flashCompGroupDDesc);
						UpdateProperty(parser, 8236u, 0, ref flashCompGroupD);

						UpdatePropertyDesc(parser, 8237u, ref flashOutputGroupDDesc);
						UpdateProperty(parser, 8237u, 0, ref flashOutputGroupD);


						UpdatePropertyDesc(parser, 8238u, ref flashModeGroupEDesc);
						UpdateProperty(parser, 8238u, 0, ref flashModeGroupE);

						UpdatePropertyDesc(parser, 8239u, ref flashCompGroupEDesc);
						UpdateProperty(parser, 8239u, 0, ref flashCompGroupE);

						UpdatePropertyDesc(parser, 8240u, ref flashOutputGroupEDesc);
						UpdateProperty(parser, 8240u, 0, ref flashOutputGroupE);


						UpdatePropertyDesc(parser, 8242u, ref ratioFuncDesc);
						UpdateProperty(parser, 8242u, 0, ref ratioFunc);
					}
				}
			}
			return err;
		}

		/// <summary>
		/// The phase is set before sending, so the reply handler sees STROBO_ENTER. If Create
		/// fails, nothing is sent and the phase stays as it was.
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
		/// Starts from the camera's current block so bytes not listed here keep the camera's
		/// values, then overlays every field.
		/// </summary>
		protected override void SetStroboSetting(Phase nextPhase)
		{
			using (EDSDKLib.CustomFileParser parser = new EDSDKLib.CustomFileParser()) {
				UInt32 err = parser.Create(EDSDKLib.EdsCFParse.TYPE.STB, (int)cameraController.CameraModel.ModelID);
				err = parser.SetProperty(16778517u, 0, cameraController.CameraModel.StroboSetting);
				if (err == 0) {
					err |= parser.SetProperty(8205u, 0, stroboFiring);
					err |= parser.SetProperty(8244u, 0, builtInFlashMode);

					err |= parser.SetProperty(8195u, 0, flashMode);
					err |= parser.SetProperty(8201u, 0, ettl2);
					err |= parser.SetProperty(8198u, 0, feb);
					err |= parser.SetProperty(8199u, 0, flashComp);
					err |= parser.SetProperty(8200u, 0, syncroTiming);
					err |= parser.SetProperty(8197u, 0, zoomValue);
					err |= parser.SetProperty(8202u, 0, flashOutput);
					err |= parser.SetProperty(8206u, 0, flashOutputLevel);
					err |= parser.SetProperty(8203u, 0, flashCount);

					err |= parser.SetProperty(8208u, 0, wirelessFunc);
					err |= parser.SetProperty(8209u, 0, masterFiring);
					err |= parser.SetProperty(8211u, 0, channel);
					err |= parser.SetProperty(8210u, 0, firingGroup);
					err |= parser.SetProperty(8212u, 0, abRate);
                    err |= parser.SetProperty(8213u, 0, flashCompGroupC);
                    err |= parser.SetProperty(8214u, 0, flashOutputGroupA);
					err |= parser.SetProperty(8215u, 0, flashOutputGroupB);
					err |= parser.SetProperty(8216u, 0, flashOutputGroupC);
					err |= parser.SetProperty(8217u, 0, abFlashComp);
					err |= parser.SetProperty(8218u, 0, builtinFlashComp);
					err |= parser.SetProperty(8219u, 0, externalFlashComp);
					err |= parser.SetProperty(8220u, 0, builtInExternalOutputRatio);
					err |= parser.SetProperty(8221u, 0, externalOutput);
					err |= parser.SetProperty(8241u, 0, FlashFrequencyEx);
					err |= parser.SetProperty(8228u, 0, RadioID);
					err |= parser.SetProperty(8230u, 0, flashModeGroupA);
					err |= parser.SetProperty(8232u, 0, flashModeGroupB);
					err |= parser.SetProperty(8234u, 0, flashModeGroupC);
					err |= parser.SetProperty(8235u, 0, flashModeGroupD);
					err |= parser.SetProperty(8238u, 0, flashModeGroupE);
					err |= parser.SetProperty(8231u, 0, flashCompGroupA);
					err |= parser.SetProperty(8233u, 0, flashCompGroupB);
					err |= parser.SetProperty(8213u, 0, flashCompGroupC);
					err |= parser.SetProperty(8236u, 0, flashCompGroupD);
					err |= parser.SetProperty(8239u, 0, flashCompGroupE);
					err |= parser.SetProperty(8214u, 0, flashOutputGroupA);
					err |= parser.SetProperty(8215u, 0, flashOutputGroupB);
					err |= parser.SetProperty(8216u, 0, flashOutputGroupC);
					err |= parser.SetProperty(8237u, 0, flashOutputGroupD);
					err |= parser.SetProperty(8240u, 0, flashOutputGroupE);
					err |= parser.SetProperty(8242u, 0, ratioFunc);

					// The set is sent whatever the OR-ed SetProperty errors are. Only the base
					// block load gates it.
					CurrentStroboSettingPhase = Phase.STROBO_SET;
					FireStoroboSettingAction(parser, 16778517u, EDSDKLib.EdsCFParse.EdsStroboSettingStatus.STROBO_SETTING_STATUS_SET, nextPhase, null);
				}
			}
		}

		/// <summary>
		/// Sends the exit request. On a good reply the phase machine continues with nextPhase.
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
		/// Reads the target flash byte out of a block. If parsing fails it returns the current
		/// TargetFlash, so the caller's comparison then matches.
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
					GetProperty(parser, 8222u, 0, ref val);
					ret = (EDSDKLib.EdsCFParse.EdsStroboTragetFlash)val;
				}
			}
			return ret;
		}

		/// <summary>
		/// Activate tries targets in turn: 0, then external, then built-in. Reaching the first
		/// target again means none answered. Other operations never switch; they map the failed
		/// target to an error.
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
				// Stops the cycle once it has come back round to where it started.
				if (this.targetFlash == this.initialTargetFlash) {
					err = StroboController.STROBO_ERR_NOT_CONNECTED;
				}
			}
			else {
				// Target 0 failing means an external flash must be attached, and external failing
				// means it is not connected. A built-in failure returns 0.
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
