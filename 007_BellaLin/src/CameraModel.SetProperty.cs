/*
 * Decodes one camera property value from an unmanaged buffer and stores it in the matching member
 * of CameraModel. The caller passes a property ID, a param that picks a sub-slot for some IDs, a
 * pointer to the raw bytes, and the byte count. A switch on the ID decides both the target member
 * and how the bytes are read. Most cases read one 32-bit unsigned value; others read ANSI strings,
 * fixed-layout structs, 64-bit values, int arrays or raw byte arrays. A few cases also reset
 * related state or report to AnalyticsManager.Instance, and IDs with no case leave the model
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// The wrapper of camera.
    /// </summary>
    public partial class CameraModel : IDisposable
    {
		/// <summary>
		/// properties setter
		/// </summary>
		public virtual void setProperty(uint propertyID, int param, IntPtr ptr, int size)
		{
			// The switch has no default branch, so an unlisted property ID is dropped silently
			// with no error. Supporting a new property means adding a case here. All sections of a
			// C# switch share one scope, which is why the locals quality, value and length each
			// have a different name.
			switch (propertyID)
			{
				// PtrToStructure with typeof(uint) boxes the four bytes at ptr, and the cast
				// unboxes them. The buffer must hold at least four readable bytes. The size
				// argument is not checked for this or any other scalar case.
				case EDSDK.PropID_AEMode:				AEMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
														// Only the AEMode case does this check. A value
														// equal to EDSDK.AEMode_Movie clears the two
														// remembered live-view values, and any other mode
														// leaves them as they were.
														if (AEMode == EDSDK.AEMode_Movie) 
														{ 
															// Resets the remembered live-view white balance to
															// -1 and its colour temperature to 0 in the same
															// step, so both start over together whenever movie
															// mode is reported.
															previousEvfWhiteBalance = -1;
															previousEvfColorTemperature = 0;
														}									break;
				// This hex-ID case fills aeModeMovie, which is a separate member from AEMode. The
				// movie-mode reset above does not run for it.
				case 0x01000425:						aeModeMovie = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case EDSDK.PropID_Tv:					Tv = (uint)Marshal.PtrToStructure(ptr, typeof(uint));						break;
				case EDSDK.PropID_Av:					Av = (uint)Marshal.PtrToStructure(ptr, typeof(uint));						break;
				case EDSDK.PropID_ISOSpeed:				Iso = (uint)Marshal.PtrToStructure(ptr, typeof(uint));						break;
				case EDSDK.PropID_MeteringMode:			MeteringMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case EDSDK.PropID_ExposureCompensation: ExposureCompensation = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case EDSDK.PropID_ImageQuality:			ImageQuality = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				// param picks which JPEG quality slot gets the value. For example, param 5 writes
				// JpegQualityMiddle1 and param 14 writes JpegQualitySmall1. The ifs are
				// independent rather than else-if, but each param matches at most one of them. A
				// param outside {0,1,2,5,6,14,15} reads the value and stores nothing.
				case 0x00000101:						uint quality = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
														if (param == 0) JpegQualityLarge = quality;
														if (param == 5) JpegQualityMiddle1 = quality;
														if (param == 6) JpegQualityMiddle2 = quality;
														if (param == 2) JpegQualitySmall = quality;
														if (param == 1) JpegQualityMiddle = quality;
														if (param == 14) JpegQualitySmall1 = quality;
														if (param == 15) JpegQualitySmall2 = quality;
														break;
				// A plain 32-bit read into BrightnessOfCA, identified only by its hex ID.
				case 0x0100041c:						BrightnessOfCA = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				// White balance is read as a signed int, unlike most neighbouring cases, so
				// negative values keep their sign when stored in WB.
				case EDSDK.PropID_WhiteBalance:			WB = (int)Marshal.PtrToStructure(ptr, typeof(int));							break;
				case EDSDK.PropID_ColorTemperature:		ColorTemperature = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				// ColorTemperature2 to ColorTemperature4 each have their own hex ID and are stored
				// separately from ColorTemperature. Setting one never changes the others.
				case 0x00000202:						ColorTemperature2 = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x00000203:						ColorTemperature3 = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x00000204:						ColorTemperature4 = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case EDSDK.PropID_DriveMode:			DriveMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case EDSDK.PropID_BatteryLevel:			BatteryLevel = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case EDSDK.PropID_BatteryQuality:		BatteryQuality = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case EDSDK.PropID_AvailableShots:		AvailableShots = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case EDSDK.PropID_AFMode:				AFMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));					break;
				// EvfAFMode is a live-view value with its own ID. It does not change AFMode, set
				// just above.
				case 0x0000050e:						EvfAFMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x0000041b:						ProgramShift = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				// param 0 updates the current PictureStyle. The three user-style constants send
				// the value to the PictureStyleUser1-3 slots, and any other param discards it.
				case EDSDK.PropID_PictureStyle:			uint value = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
														if (param == 0) PictureStyle = value;
														if (param == EDSDK.PictureStyle_User1) PictureStyleUser1 = value;
														if (param == EDSDK.PictureStyle_User2) PictureStyleUser2 = value;
														if (param == EDSDK.PictureStyle_User3) PictureStyleUser3 = value;
														break;
				// PtrToStringAnsi reads up to the first null byte and ignores size, so string
				// buffers must be null-terminated. The same holds for every string case below.
				case EDSDK.PropID_ProductName:			ProductName = Marshal.PtrToStringAnsi(ptr);									break;
				case 0x01000001:						ModelID = (uint)Marshal.PtrToStructure(ptr, typeof(uint));					break;
				case EDSDK.PropID_BodyIDEx:				BodyIDEx = Marshal.PtrToStringAnsi(ptr);									break;
				// BodyID is read as a 32-bit number, while BodyIDEx above is read as a string.
				// They are separate members filled by separate IDs.
				case 0x00000003:						BodyID = (uint)Marshal.PtrToStructure(ptr, typeof(uint));					break;
				case 0x00000065:						UUID = Marshal.PtrToStringAnsi(ptr);										break;
				case 0x01000013:						BatteryName = Marshal.PtrToStringAnsi(ptr);									break;
				case 0x0000040b:						BracketMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;		
				case EDSDK.PropID_AEBracket:			AEBracket = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case EDSDK.PropID_LensName:				LensName = Marshal.PtrToStringAnsi(ptr);									break;
				// LensID is assigned before the lens check runs, so
				// VRLensUtilty.IsPopeyeLens(this) sees the new value on this model.
				case 0x01000211:						LensID = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
														if (VRLensUtilty.IsPopeyeLens(this))
														{
															// The flag is raised on every matching report. The
															// same flag can also be raised from the vrLensInfo
															// case further down.
															AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.VRLensPOPEYE);
														}
														break;
				case EDSDK.PropID_SaveTo:				SaveTo = (uint)Marshal.PtrToStructure(ptr, typeof(uint));					break;
				// The storage and folder names are kept in lowercase members, filled by the same
				// null-terminated string read as the other text properties.
				case EDSDK.PropID_CurrentStorage:		currentStorage = Marshal.PtrToStringAnsi(ptr);								break;
				case EDSDK.PropID_CurrentFolder:		currentFolder = Marshal.PtrToStringAnsi(ptr);								break;
				// Reads a whole EDSDK.EdsTime struct. The number of bytes read comes from the
				// struct layout, not from size.
				case EDSDK.PropID_DateTime:				DateTime = (EDSDK.EdsTime)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsTime));break;
				case EDSDK.PropID_FirmwareVersion:		FirmVersion = Marshal.PtrToStringAnsi(ptr);									break;
				case EDSDK.PropID_OwnerName:			OwnerName = Marshal.PtrToStringAnsi(ptr);									break;
				case EDSDK.PropID_Artist:				Artist = Marshal.PtrToStringAnsi(ptr);										break;
				case EDSDK.PropID_Copyright:			Copyright = Marshal.PtrToStringAnsi(ptr);									break;
				// One caption per param 0..4.
				case EDSDK.PropID_TransferCaption:		if (param >= 0 && param < transferCaption.Length) transferCaption[param] = Marshal.PtrToStringAnsi(ptr);	break;
				// A single 32-bit counter value, stored as it arrives with no range check.
				case 0x01000022:						ShutterCounter = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x0000000f:						QuickReviewTime = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				// The live-view settings from here through the depth-of-field preview are each a
				// single value with their own ID.
				case EDSDK.PropID_Evf_OutputDevice:  	EvfOutputDevice = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case EDSDK.PropID_Evf_Mode:				EvfMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));					break;
				// The live-view white balance is signed, like WB above, so it is read as int
				// rather than uint.
				case EDSDK.PropID_Evf_WhiteBalance:		EvfWhiteBalance = (int)Marshal.PtrToStructure(ptr, typeof(int));			break;
				case EDSDK.PropID_Evf_ColorTemperature:	EvfColorTemperature = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				// EvfColorTemperature2 to EvfColorTemperature4 follow the same pattern as
				// ColorTemperature2-4. Each is independent of EvfColorTemperature.
				case 0x00000205:						EvfColorTemperature2 = (uint)Marshal.PtrToStructure(ptr, typeof(uint));	break;
				case 0x00000206:						EvfColorTemperature3 = (uint)Marshal.PtrToStructure(ptr, typeof(uint));	break;
				case 0x00000207:						EvfColorTemperature4 = (uint)Marshal.PtrToStructure(ptr, typeof(uint));	break;
				case EDSDK.PropID_Evf_DepthOfFieldPreview:EvfDepthOfFieldPreview = (uint)Marshal.PtrToStructure(ptr, typeof(uint));break;
				// Copies size/4 elements into the existing WBShift array, starting at index 0. For
				// example, size 8 copies two elements, and size 10 also copies two because the
				// leftover bytes are dropped. The array is not reallocated, so it must already
				// hold at least size/4 elements.
				case 0x00000108:						Marshal.Copy(ptr, WBShift, 0, size / 4);							break;
				// param 1 to 4 fill pcWBData1 to pcWBData4 through EDSDK.MarshalPtrToUsersetData.
				// param 0 and anything above 5 are ignored.
				case 0x01000201: 
														if (param == 1)
															pcWBData1 = EDSDK.MarshalPtrToUsersetData(ptr);
														if (param == 2)
															pcWBData2 = EDSDK.MarshalPtrToUsersetData(ptr);
														if (param == 3)
															pcWBData3 = EDSDK.MarshalPtrToUsersetData(ptr);
														if (param == 4)
															pcWBData4 = EDSDK.MarshalPtrToUsersetData(ptr);
														if (param == 5)
														{
															// Only the fifth slot sets isReceivePCWB. The flag
															// therefore turns true when param 5 arrives, whether
															// or not slots 1 to 4 came first, and nothing here
															// sets it back to false.
															pcWBData5 = EDSDK.MarshalPtrToUsersetData(ptr);
															isReceivePCWB = true;
														}
														break;
				// Only param 0 is stored for this ID, and other params are ignored.
				case 0x01000204:	
														if (param == 0) manualWbData1 = EDSDK.MarshalPtrToUsersetData(ptr);
														break;
				// params 33, 34 and 35 map to pictureStyleUserParam1, 2 and 3 in that order. Any
				// other param leaves all three unchanged.
				case 0x01000203: 
														if (param == 33) pictureStyleUserParam1 = EDSDK.MarshalPtrToUsersetData(ptr);
														if (param == 34) pictureStyleUserParam2 = EDSDK.MarshalPtrToUsersetData(ptr);
														if (param == 35) pictureStyleUserParam3 = EDSDK.MarshalPtrToUsersetData(ptr);
														break;
				// param is compared with each PictureStyle constant, and the matching style's
				// EdsPictureStyleDesc struct is stored in its own member. A param that matches
				// none reads nothing.
				case 0x00000115:	
														if (param == EDSDK.PictureStyle_Standard) PictureStyleStandardDesc = (EDSDK.EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPictureStyleDesc));
														if (param == EDSDK.PictureStyle_Portrait) pictureStylePortraitDesc = (EDSDK.EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPictureStyleDesc));
														if (param == EDSDK.PictureStyle_Landscape) pictureStyleLandscapeDesc = (EDSDK.EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPictureStyleDesc));
														if (param == EDSDK.PictureStyle_Neutral) pictureStyleNeutralDesc = (EDSDK.EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPictureStyleDesc));
														if (param == EDSDK.PictureStyle_Faithful) pictureStyleFaithfulDesc = (EDSDK.EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPictureStyleDesc));
														if (param == EDSDK.PictureStyle_Monochrome) pictureStyleMonochroDesc = (EDSDK.EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPictureStyleDesc));
														if (param == EDSDK.PictureStyle_User1) pictureStyleUser1Desc = (EDSDK.EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPictureStyleDesc));
														if (param == EDSDK.PictureStyle_User2) pictureStyleUser2Desc = (EDSDK.EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPictureStyleDesc));
														if (param == EDSDK.PictureStyle_User3) pictureStyleUser3Desc = (EDSDK.EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPictureStyleDesc));
														if (param == EDSDK.PictureStyle_Auto) pictureStyleAutoDesc = (EDSDK.EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPictureStyleDesc));
														if (param == EDSDK.PictureStyle_FineDetail) pictureStyleFineDetailDesc = (EDSDK.EdsPictureStyleDesc)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPictureStyleDesc));
														break;
				// A LensStatus of 0 also clears powerZoomStatus. A nonzero status leaves
				// powerZoomStatus as it was.
				case EDSDK.PropID_LensStatus: 				LensStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); if (LensStatus == 0) { powerZoomStatus = 0; }; break;
				// A single 32-bit value, stored in PhotoStudioMode.
				case 0x01000030:							PhotoStudioMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));	break;
				// length is the count of 4-byte elements; for example, size 24 gives 6. A new
				// myMenu array is allocated on every call, and the copy then goes through the
				// MyMenu member rather than the myMenu field directly.
				case 0x0000000e:							int length = size / 4; 
															myMenu = new int[length];
															Marshal.Copy(ptr, this.MyMenu, 0, length);							break;
				// param 0 replaces the single hdDirectoryStructure string. param 1 starts a fresh
				// list holding one entry. Any other param appends, so entries with param 2 and up
				// must come after param 1 to land in the current list. For example, params 1, 2, 3
				// give a list of three strings in arrival order.
				case 0x00000020:							if (param == 0)
															{
																hdDirectoryStructure = Marshal.PtrToStringAnsi(ptr);
															}
															else if (param == 1)
															{
																hdDirectoryStructureList = new List<String>();
																hdDirectoryStructureList.Add(Marshal.PtrToStringAnsi(ptr));
															}
															else
															{
																hdDirectoryStructureList.Add(Marshal.PtrToStringAnsi(ptr));
															}									break;
				// param acts as a list index. An index below Count overwrites that entry, and
				// anything else appends at the end whatever its value. For example, with Count 2,
				// param 1 overwrites the second entry, while param 5 is added at index 2, not 5.
				case 0x01000050:							if (dataInputTransmission.Count > param) dataInputTransmission[param] = Marshal.PtrToStringAnsi(ptr);
															else dataInputTransmission.Add(Marshal.PtrToStringAnsi(ptr));		break;
				// A single 32-bit status value, stored in WFTStatus.
				case 0x01000021:							WFTStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				// Reads a whole EdsFocusInfo struct, whose size is set by its layout.
				case 0x00000104:							QuickAfFocusInfo = (EDSDK.EdsFocusInfo)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsFocusInfo));break;
				// The recording state is stored first, and the analytics count is then checked
				// against the new value.
				case EDSDK.PropID_Record:					record = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
															if (record == (uint)REC_STATUS.WAIT_TO_START)
															{
																// The counter goes up each time WAIT_TO_START is
																// reported. Repeated reports of the same status are
																// each counted.
																AnalyticsManager.Instance.CountUp(AnalyticsManager.AnalyticsLabel.RemoteRecodingNum);
															}
															break;
				// A single 32-bit value, stored in powerZoomSpeed.
				case 0x00000444:							powerZoomSpeed = (uint)Marshal.PtrToStructure(ptr, typeof(uint));	break;

				case EDSDK.PropID_MovieParam:					
																	// The basic movie parameter is 32 bits. The two
																	// extended movie parameters below are 64 bits.
																	movieParam = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
																	break;

				// Reads eight bytes as a ulong, so the buffer must hold at least eight bytes.
				// movieParamEx2nd on the next case is read the same way.
				case 0x011004c6:								movieParamEx = (ulong)Marshal.PtrToStructure(ptr, typeof(ulong)); break;
				case 0x011004c9:								movieParamEx2nd = (ulong)Marshal.PtrToStructure(ptr, typeof(ulong)); break;
				// Each of these is a single 32-bit value with its own ID.
				case 0x01000470:								stillMovieDivideSetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;
				// The mirror-up setting and the mirror-up status are separate members filled by
				// separate IDs.
				case EDSDK.PropID_MirrorUpSetting:	mirrorUpSetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;
				case 0x01000421:					mirrorUpStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;

				// Each case here is a plain 32-bit read into its own member.
				case 0x01000439:							hilightTonePriority = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;
				case 0x0100043a:							afSelectFocusArea = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;
				case 0x01000456:							silentShutterSetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;
				// The HDR and focus-shift settings are read as whole EDSDK structs whose layout
				// sets the byte count.
				case 0x0100043b:							hdrSetting = (EDSDK.EdsHDRSettingEx)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsHDRSettingEx)); break;
				case 0x01000457:							focusShiftSetting = (EDSDK.EdsFocusShiftSetting)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsFocusShiftSetting)); break;
				// The UTC time uses the same EdsTime struct as DateTime above but is stored in a
				// separate member, utcTime.
				case EDSDK.PropID_UTCTime:					utcTime = (EDSDK.EdsTime)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsTime)); break;
				case EDSDK.PropID_TimeZone:					timeZone = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;
				case EDSDK.PropID_SummerTimeSetting:		summerTime = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;
				// Each of these is a single 32-bit value with its own ID.
				case 0x0100043c:							aebracketType = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;
				case 0x0100043d:							hiIsoSettingNoiseReduction = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;
				case 0x0100043e:							movieServoAf = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;
				case 0x0100043f:							attenuator = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;
				case 0x01000433:							continuousAF = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;
				case EDSDK.PropID_AEModeSelect:				aeModeSelect = (uint)Marshal.PtrToStructure(ptr, typeof(uint)); break;
				// Like WBShift, this copies size/4 elements into the existing aeModeCustom array.
				// The array must already be large enough.
				case 0x01000437:							Marshal.Copy(ptr, aeModeCustom, 0, size / 4); break;

				// A single 32-bit value, stored in aspect.
				case EDSDK.PropID_Aspect:						aspect = (uint)Marshal.PtrToStructure(ptr, typeof(uint));					break;
				case 0x01000427:								movieSoundRecord = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x0100045d:								movieHFRSetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x01000462:								movieCropMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;

				// The flicker setting here and the high-frequency flicker setting further down use
				// different IDs and different members.
				case 0x01000469:								flickerSetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x00000025:								WftBatteryLevel = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;

				// tvEx is stored separately from Tv; setting one does not change the other.
				case 0x0100046b:								tvEx = (uint)Marshal.PtrToStructure(ptr, typeof(uint));						break;

				// Reads the interval timer as an EdsIntervalTimerSetting struct. Its running state
				// comes in as a separate 32-bit ID on the next case.
				case 0x01000445:								intervalTimerSetting = (EDSDK.EdsIntervalTimerSetting)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsIntervalTimerSetting));			break;
				case 0x01000446:								intervalTimerState = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x01000448:								networkServerRegion = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x0100044e:								specialAccessory = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				// The error, lens, power-zoom-adapter and flash exchange histories are each read
				// as whole EDSDK structs, with sizes set by their layouts.
				case 0x01000449:								errorHistory = (EDSDK.EdsErrorHistory)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsErrorHistory));break;
				case 0x0100044a:								lensExHistory = (EDSDK.EdsLensExchangeHistory)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsLensExchangeHistory));break;
				case 0x010004a1:								pzaExHistory = (EDSDK.EdsPZAExchangeHistory)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsPZAExchangeHistory));break;
				case 0x01000458:								movieSelfTimer = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;			
				case 0x01000459:								hdr2gSetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x0100045b:								hdrViewAssistModeRec = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x0100044b:								stroboExHistory = (EDSDK.EdsStroboExchangeHistory)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsStroboExchangeHistory));break;
				// A single 32-bit value, stored in movie4KHQMode.
				case 0x01000463:								movie4KHQMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				// The release counter is a struct, unlike the 32-bit ShutterCounter above, and the
				// two are stored in separate members.
				case 0x01000450:								shutterReleaseCounter = (EDSDK.EdsShutterReleaseCounter)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsShutterReleaseCounter));break;
				case 0x01000465:								trackingSetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x01000466:								shootDistanceUnit = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x0100046a:								hiFreqFlickerSetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x010004a0				:
																// A single 32-bit value, stored in facePriorityAE.
																facePriorityAE = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
																break;

				// The three pre-recording IDs fill setting, time and active state separately.
				case 0x01000478:								preRecSetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x01000479:								preRecTime = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x0100047a:								preRecording = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				// A single 32-bit value, stored in colorFilter.
				case 0x0000047f:								colorFilter = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x010004c7:								slowFastMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x01000472:								movieCardExtension = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x01000424:								oneshotRawOn = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;

				// A single 32-bit value, stored in ettl2Mode.
				case 0x00000117:								ettl2Mode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				// A new array of exactly size bytes replaces iptcData on each call, so earlier
				// arrays are never written to. A size of 0 gives an empty array.
				case 0x00000450:								iptcData = new byte[size];
																Marshal.Copy(ptr, iptcData, 0, size);										break;
				// Each of these is a plain 32-bit read into its own member.
				case 0x00000477:								digitalZoom = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x01000014:								errorNum = (uint)Marshal.PtrToStructure(ptr, typeof(uint));					break;
				case 0x01000019:								selnevelLogGanmma = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x01000026:								usbSupplyState = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				// Unlike iptcData, SpecialOption is not reallocated. The existing array must
				// already hold at least size bytes.
				case 0x01000031:								Marshal.Copy(ptr, SpecialOption, 0, size);									break;
				// Reallocated to size bytes on each call, like iptcData.
				case 0x01000210:								pictureStyleLutParam = new byte[size];
																Marshal.Copy(ptr, pictureStyleLutParam, 0, size);							break;
				case 0x01000213:								dprawState = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				// The three GPS IDs store the log count, the device state and the log control
				// separately.
				case 0x01000224:								gpsLogNum = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x01000225:								gpsDeviceActive = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x01000226:								gpsLogCtrl = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x01000415:								TempStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				// lensAdjustParam is also replaced by a new array of exactly size bytes on each
				// call.
				case 0x0100041d:								lensAdjustParam = new byte[size];
																Marshal.Copy(ptr, lensAdjustParam, 0, size);								break;
				case 0x0100041f:								aloMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));					break;
				case 0x01000420:								stroboChargingStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x01000422:								movieSwStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x01000428:								movieRecVolume = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x01000429:								windCut = (uint)Marshal.PtrToStructure(ptr, typeof(uint));					break;
				case 0x01000432:								stroboDispState = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x01000434:								builtinStroboMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x01000440:								movieRecVolumeLine = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				// Reads the bulb timer as an EdsBulbTimer struct.
				case 0x01000441:								bulbTimer = (EDSDK.EdsBulbTimer)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsBulbTimer));break;
				case 0x01000454:								movieAvModeFine = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x01000455:								afEyeDetect = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				// clarity is read as a signed int, so negative levels keep their sign.
				case 0x0100045a:								clarity = (int)Marshal.PtrToStructure(ptr, typeof(int));					break;
				case 0x01000461:								shutterType = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x01000467:								movieContainer = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x01000468:								afTrackingObject = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x0100046f:								micType = (uint)Marshal.PtrToStructure(ptr, typeof(uint));					break;
				case 0x01000471:								cardExtension = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				// The still and movie current-media values use separate IDs and separate members.
				case 0x01000473:								stillCurrentMedia = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x01000474:								movieCurrentMedia = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x01000475:								tempBar = (uint)Marshal.PtrToStructure(ptr, typeof(uint));					break;
				case 0x0100047c:								customContiShootSpeed = (uint)Marshal.PtrToStructure(ptr, typeof(uint));	break;
				case 0x0100047d:								customContiShootNumOfShots = (uint)Marshal.PtrToStructure(ptr, typeof(uint));break;
				case 0x0100047e:								tempAutoPowerOff = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				// The sound-record, rec-volume, wind-cut and attenuator settings each have
				// internal, external and accessory variants under their own IDs. Each variant is
				// stored apart from the others and from the plain movieSoundRecord,
				// movieRecVolume, windCut and attenuator members.
				case 0x01000484:								movieSoundRecord_IntMic = (uint)Marshal.PtrToStructure(ptr, typeof(uint));	break;
				case 0x01000485:								movieSoundRecord_ExtMic = (uint)Marshal.PtrToStructure(ptr, typeof(uint));	break;
				case 0x01000486:								movieSoundRecord_Acc = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x01000489:								movieRecVolume_IntMic = (uint)Marshal.PtrToStructure(ptr, typeof(uint));	break;
				case 0x0100048a:								movieRecVolume_ExtMic = (uint)Marshal.PtrToStructure(ptr, typeof(uint));	break;
				case 0x0100048b:								movieRecVolume_Acc = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x0100048e:								windCut_IntMic = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x0100048f:								windCut_ExtMic = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x01000490:								windCut_Acc = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x01000493:								attenuator_IntMic = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x01000494:								attenuator_ExtMic = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x01000495:								attenuator_Acc = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x01000498:								headphoneChannelRecMonitor = (uint)Marshal.PtrToStructure(ptr, typeof(uint));break;
				case 0x01000499:								mainRecFormat = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x0100049a:								movieParam2nd = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x010004a2:								customPictureSetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				// The selected custom-picture file is read as an EdsCPSelectInfo struct.
				case 0x010004a3:								cpSelectFile = (EDSDK.EdsCPSelectInfo)Marshal.PtrToStructure(ptr, typeof(EDSDK.EdsCPSelectInfo));break;
				// The custom-picture black, gamma, knee and sharpness levels are read as signed
				// ints, so negative values keep their sign.
				case 0x010004a4:								cpBlackMasterPedestal = (int)Marshal.PtrToStructure(ptr, typeof(int));		break;
				case 0x010004a5:								cpBlackMasterBlackRed = (int)Marshal.PtrToStructure(ptr, typeof(int));		break;
				case 0x010004a6:								cpBlackMasterBlackBlue = (int)Marshal.PtrToStructure(ptr, typeof(int));		break;
				case 0x010004a7:								cpBlackGammaLevel = (int)Marshal.PtrToStructure(ptr, typeof(int));			break;
				case 0x010004a8:								cpBlackGammaPoint = (int)Marshal.PtrToStructure(ptr, typeof(int));			break;
				case 0x010004a9:								cpKneeSlope = (int)Marshal.PtrToStructure(ptr, typeof(int));				break;
				case 0x010004aa:								cpKneePoint = (int)Marshal.PtrToStructure(ptr, typeof(int));				break;
				case 0x010004ab:								cpSharpnessLevel = (int)Marshal.PtrToStructure(ptr, typeof(int));			break;
				// The custom-picture noise-reduction, file-number and protect values are read as
				// unsigned.
				case 0x010004ac:								cpNoiseReductionAutomatic = (uint)Marshal.PtrToStructure(ptr, typeof(uint));break;
				case 0x010004ad:								cpSelectFileNum = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x010004ae:								cpFileProtect = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x010004af:								hdrClogViewAssist = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x010004b0:								cpGamma = (uint)Marshal.PtrToStructure(ptr, typeof(uint));					break;
				case 0x010004b1:								cpColorSpace = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				// After vrLensInfo is stored, the Olive check runs first, and the Popeye check
				// runs only if Olive does not match. At most one analytics flag is raised per
				// call.
				case 0x010004b2:								vrLensInfo = (uint)Marshal.PtrToStructure(ptr, typeof(uint));
																if (VRLensUtilty.IsOliveLens(this))
																{
																	AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.VRLensOLIVE);
																}
																else if (VRLensUtilty.IsPopeyeLens(this))
																{
																	// This is the same Popeye flag that the LensID case
																	// raises.
																	AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.VRLensPOPEYE);
																}
																break;
				// A single 32-bit value, stored in vrClearMode.
				case 0x010004cd:								vrClearMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				// Any nonzero value becomes true; for example, 2 and 1 both give true, and only 0
				// gives false.
				case EDSDK.PropID_ImageMode:					imageMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint)) != 0;	break;
				case 0x010004b3:								micType_3ch4ch = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x010004b4:								lRFocusDiffMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x010004b6:								vr3Dtrimmingframesetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint));	break;
				// Each of these is a plain 32-bit read into its own member.
				case 0x010004c4:								modeDialPosition = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
				case 0x010004c5:								cinemaViewSetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x010004ca:								subRecFormat = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x010004cb:								movieFullPixelSetting = (uint)Marshal.PtrToStructure(ptr, typeof(uint));	break;
				case 0x01000505:								EvfSharpness = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				// The click white balance uses the same EDSDK.MarshalPtrToUsersetData helper as
				// the PC white balance slots.
				case 0x01000506:								EvfClickWBCoeffs = EDSDK.MarshalPtrToUsersetData(ptr);						break;
				case 0x0100050d:								evfExposureSimMode = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				case 0x0100050f:								evfCreativeFiltersKind = (uint)Marshal.PtrToStructure(ptr, typeof(uint));	break;
				// Each of these live-view values is a single 32-bit read into its own member.
				case 0x01000512:								EvfMovieSize = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x01000513:								evfViewType = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				case 0x01000514:								EvfMirrorDownStatus = (uint)Marshal.PtrToStructure(ptr, typeof(uint));		break;
				// The flash setting and the wireless flash setting are each replaced by a new
				// array of exactly size bytes.
				case 0x01000515:								stroboSetting = new byte[size];
																Marshal.Copy(ptr, stroboSetting, 0, size);									break;
				case 0x01000516:								stroboWirelessSetting = new byte[size];
																Marshal.Copy(ptr, stroboWirelessSetting, 0, size);							break;
				// A single 32-bit value, stored in stroboFiring.
				case 0x01000517:								stroboFiring = (uint)Marshal.PtrToStructure(ptr, typeof(uint));				break;
				// The last listed ID. Anything past it in the ID space has no case and is ignored.
				case 0x01000e84:								ccapiUsageCount = (uint)Marshal.PtrToStructure(ptr, typeof(uint));			break;
			}
        }
    }
}
