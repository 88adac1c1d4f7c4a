/*
 * Describes one camera model to the rest of the program by overriding CameraModel: fixed
 * capability flags, type codes, image sizes, ISO limits and display values, plus a cache of
 * custom-function settings held in the cfn array. downloadSpaeicalProperty reads one custom
 * function from the camera through EDSDK and hands the raw bytes to setProperty. setProperty
 * copies them into the matching cfn entry and, when that entry has an access name, raises
 * notifySpecialPropertyChanged. getProperty, SpecialProperty and the button-swap queries then read
 * the cache without contacting the camera. Uploads go straight to the camera and leave the cache
 * unchanged, so a later download is needed to see the new value there.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin {
    class CameraModelK324 : CameraModel {
		
		//--- ミラーアップ関連
		public override bool IsMirrorUp {
			// True only when MirrorUpSetting is nonzero and EvfOutputDevice is 0, so mirror-up
			// reads false whenever the EVF output device is anything other than 0, whatever the
			// setting.
			get { return (MirrorUpSetting != 0) && (EvfOutputDevice == 0); }
		}
		
		//--- PictureStyle関連定数
		public override bool IsSupportPictureStyleAuto { get { return true; } }
		
		//--- WFT表示タイプ
		public override int TypeOfWFT { get { return 2; } }
		
		// 詳細設定-マニュアルホワイトバランス複数登録
		public override bool IsMultiManualWhiteBalance { get { return true; } }

		//--- バッテリー残量表示セグメント数
		public override int BatterySegment { get { return 4; } }

		//--- 必要なパラメータ

		public override bool IsSupportPictureStyleDescDef { get { return true; } }
		public override bool IsExposureComp2Step { get { return false; } }
		public override bool IsSupportMyMenu { get { return false; } }
		public override bool IsSupportDevelopParam { get { return false; } }
		public override bool IsSupportPictureStyle { get { return true; } }
		public override bool IsSupportCustomWB { get { return true; } }
		public override bool IsSupportColorMatrix { get { return false; } }
		public override bool IsSupportJpegQuality { get { return true; } }
		public override bool IsSupportWhiteBalanceShift { get { return true; } }
		public override bool IsSupportOwnerName { get { return true; } }
		public override bool IsSupportDateTime { get { return true; } }
		public override bool IsSupportFormatCard { get { return false; } }
		public override bool IsSupportPersonalFunction { get { return false; } }
		public override bool IsSupportLiveView { get { return true; } }
		public override bool IsSupportFirmwareVersion { get { return true; } }
		public override bool IsSupportTransferCaption { get { return true; } }
		public override bool IsSupportAspect { get { return true; } }
		public override bool IsSupportEFS { get { return false; } }
		public override bool IsSupportMovie { get { return true; } }
		public override bool IsSupportDirectTransder { get { return true; } }
		public override bool IsSupportStroboSetting { get { return true; } }
		public override bool IsSupportStroboWirelessSetting { get { return true; } }
		public override bool IsSupportStroboPopup { get { return false; } }
		public override bool IsSupportPartialDownloadEx { get { return true; } }
		public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }
		public override bool IsSupportWorldtime { get { return true; } }
		public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }
		public override bool IsSupportStroboSetting2 { get { return true; } }

		public override uint MaxBracketValue {
			get { return 3; }
		}
		public override DateTime MaxDate {
			get { return new DateTime(2050, 12, 31, 23, 59, 59); }
		}
		public override DateTime MinDate {
			get { return new DateTime(2012, 01, 01, 00, 00, 00); }
		}

		public override int TypeOfRelease { get { return 2; } }
		public override int TypeOfMovieControl { get { return 0; } }
		public override int TypeOfMovieParam { get { return 1; } }
		public override int TypeOfMovieFrame { get { return 0; } }

		public override int TypeOfViewTypeSelect { get { return 3; } }
		public override int TypeOfZoomRect { get { return 1; } }
		public override int TypeOfCopyright { get { return 2; } }
		public override int TypeOfAFSelectFocusArea {get{ return 1;}}
		public override int TypeOfMirrorUpSetting {get{ return 1;}}
		public override int TypeOfHighLightTonePriority { get { return 1; } }
		public override int TypeOfRealTimeExposure { get { return 1; } }
		public override int TypeOfHistogram { get { return 1; } }
		public override int TypeOfMultiAspectLvImage { get { return 2; } }
		public override int TypeOfAFButtonSwapMssage { get { return 1; } }
		public override int TypeOfCustomAEModeIcon { get { return 1; } }

		public override bool IsSupportBulb { get { return true; } }
		public override bool IsSupportEU1 { get { return false; } }
		public override bool IsSupportEU3 { get { return true; } }
		
		public override bool IsSupportMeteringTvAv { get { return true; } }
		public override bool IsSupportLensAdjust { get { return true; } }
		
		public override bool IsSupportAEB { get { return true; } }
		public override bool IsSupportAEBType { get { return true; } }
		
		public override bool IsSupportAfExecuteMode { get { return true; } }
		public override bool IsSupportMirrorUpSetting { get { return true; } }
		
		public override bool IsSupportSyncEndLiveView { get { return true; } }
		public override bool IsSupportRating { get { return true; } }
		public override bool IsSupportDispInfo { get { return true; } }
		public override bool IsSupportAudioLevel { get { return true; } }
		public override bool IsSupportAllExpSimOFF { get { return true; } }
		public override bool IsSupportRollingPitchingLevel { get { return true; } }
		public override bool IsSupportSaveWBDFile { get { return true; } }
		public override bool IsDPlus { get { return true; } }
		public override bool IsSupportImageClipingRect { get { return true; } }
		
		public override bool IsSupportCanonLog { get { return true; } }
		public override bool IsSupportPSEdit { get { return true; } }
		public override bool IsSupportPhotoInMovie { get { return true; } }

		//--- セルフタイマーアイコンインデックス
		public override int selfTimerIconIndex { get { return 1; } }

		//--- Jpegサイズ
		public override Size LargeJpegSize { get { return new Size(5184, 3456); } }
		/// <summary>
		/// Every JPEG and RAW size listed keeps a 3:2 ratio, for example 4608 / 3072 = 1.5 and 2592
		/// / 1728 = 1.5, and the large JPEG equals the full RAW size.
		/// </summary>
		public override Size Middle1JpegSize { get { return new Size(4608, 3072); } }
		public override Size Middle2JpegSize { get { return new Size(3456, 2304); } }
		public override Size SmallJpegSize { get { return new Size(2592, 1728); } }
		public override Size RawSize { get { return new Size(5184, 3456); } }
		/// <summary>
		/// Middle RAW is three quarters of full RAW on each side (5184 × 0.75 = 3888, 3456 × 0.75 =
		/// 2592), and small RAW equals the small JPEG size.
		/// </summary>
		public override Size MiddleRawSize { get { return new Size(3888, 2592); } }
		public override Size SmallRawSize { get { return new Size(2592, 1728); } }
		
		//--- クイックチェック「撮影時のAFポイントを中心に表示する」（表示拡大）
		public override Point FocusCenterPoint { get { return new Point(-1, -1); } }
	
		//--- ISO値最小/最大
		public override uint IsoValueL { get { return 64; } }
		public override uint IsoValueH { get { return 0; } }
		public override uint IsoValueH1 { get { return 0x98; } }
		public override uint IsoValueH2 { get { return 0xA0; } }
		public override uint IsoValueH3 { get { return 0; } }

		//--- EVFズームステップ
		public override int EvfZoomStepX { get { return 40; } }
		public override int EvfZoomStepY { get { return 70; } }
		
		//--- スロットのボリュームラベル
		public override string VolumeLabelSlot1 { get { return "CF1:"; } }
		public override string VolumeLabelSlot2 { get { return "CF2:"; } }
		
		//--- クイックチェック「フォーカス完了」：フォーカス枠
		public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0, 170, 0); } }
		
		//--- XF2用プロパティ取得
		public override object SpecialProperty(string specialProperty) {
			// Answers special-property queries from the custom-function cache; unknown names give
			// null, and a known name whose function was never stored gives the boxed int 0 from
			// getCastomFuctionValue.
			switch (specialProperty) {
			case "aspect": return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION); // アスペクト
			// The EXPOSURE_LEVEL_INCREMENTS entry has no access name and DownloadSpecialProperty
			// has no case for it, so storing it raises no change notification.
			case "expLevelInc": return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS); // 0番
			default: return null;
			}
		}
		
		
		//--- タッチAF有効/無効（ライブフェイス）
		public override bool IsSupportTouchAfPositionInLiveFace { get { return false; } }

		// キャッシュしているカスタムファンクションを取得
		private object getCastomFuctionValue(CFnEx id) {
			// Linear search by id that skips entries not yet filled; a one-element array is
			// unboxed to its single int, so 4 stored bytes give value[0] while 12 bytes give the
			// whole int[3], and callers must cast to the shape they expect.
			for (int i = 0; i < cfn.Length; i++) {
				if (cfn[i].id == id && cfn[i].value != null) {
					if (cfn[i].value.Length == 1)
						return cfn[i].value[0];
					return cfn[i].value;
				}
			}
			// A missing or unfilled entry yields boxed 0, which callers cannot tell apart from a
			// stored 0 without isCastomFuctionValue.
			return 0;
		}
		/// <summary>
		/// One cache entry: the custom-function id, the special-property name used in change
		/// notifications (empty for none), and the ints last copied from the camera, which stay
		/// null until the first setProperty.
		/// </summary>
		private struct CustomFunction {
			public CFnEx id;
			public string access;
			public int[] value;
			public CustomFunction(CFnEx id) { this.id = id; this.access = ""; this.value = null; }
			public CustomFunction(CFnEx id, string access) { this.id = id; this.access = access; this.value = null; }
		};
		/// <summary>
		/// Lookups go by id, so order only matters if an id appeared twice, where the first entry
		/// wins. Because CustomFunction is a struct, code must write through cfn[i] as setProperty
		/// does; changing a copy held in a local variable would leave the cache unchanged.
		/// </summary>
		CustomFunction[] cfn = {
			new CustomFunction( CFnEx.EXPOSURE_LEVEL_INCREMENTS ),		// 0
			new CustomFunction( CFnEx.ISOSPEED_SETTING_INCREMENTS ),
			new CustomFunction( CFnEx.SET_ISO_SPEED_RANGE ),
			new CustomFunction( CFnEx.BRACKETING_AUTO_CANCEL ),
			new CustomFunction( CFnEx.BRACKETING_SEQUENCE, "bracketing sequence" ),
			new CustomFunction( CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots" ),
			
			new CustomFunction( CFnEx.SPOT_METER_LINK_TO_AF_POINT ),	//  6
			new CustomFunction( CFnEx.SAFETY_SHIFT ),
			new CustomFunction( CFnEx.SELECT_USABLE_SHOOTING_MODES ),
			new CustomFunction( CFnEx.SELECT_USABLE_METERING_MODES ),
			new CustomFunction( CFnEx.EXPOSURE_MODE_IN_MANUAL_EXPO ),
			new CustomFunction( CFnEx.SET_SHUTTER_SPEED_RANGE ),
			
			new CustomFunction( CFnEx.SET_APERTURE_VALUE_RANGE ),		// 12
			new CustomFunction( CFnEx.APPLY_SHOOTING_METERING_MODE ),
			new CustomFunction( CFnEx.EXPOSURE_STANDARD_ADJUSTMENT ),
			new CustomFunction( CFnEx.FLASH_EXPO_STANDARD_ADJUST ),
			new CustomFunction( CFnEx.FOCUSING_SCREEN ),
			new CustomFunction( CFnEx.VIEWFINDER_INFO_DURING_EXP ),
			new CustomFunction( CFnEx.LCD_PANEL_ILLUMI_DURING_BULB )
,
			new CustomFunction( CFnEx.INFO_BUTTON_WHEN_SHOOTING ),		// 19
			new CustomFunction( CFnEx.WB_MEDIA_IMAGE_SIZE_SETTING ),
			new CustomFunction( CFnEx.CONTINUOUS_SHOOTING_SPEED ),
			new CustomFunction( CFnEx.LIMIT_CONTINUOUS_COUNT ),
			new CustomFunction( CFnEx.RESTRICT_DRIVE_MODES ),
			new CustomFunction( CFnEx.CUSTOM_CONTROLS ),
			new CustomFunction( CFnEx.DIAL_DIRECTION_DURING_TV_AV ),
			new CustomFunction( CFnEx.AV_SETTING_WITHOUT_LENS ),
			new CustomFunction( CFnEx.MULTI_FUNCTION_LOCK ),
			new CustomFunction( CFnEx.PROTECT_MIC_BUTTON_FUNCTION ),
			
			new CustomFunction( CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect" ), //29
			new CustomFunction( CFnEx.TIMER_LENGTH_FOR_TIMER ),
			new CustomFunction( CFnEx.SHORTENED_RELEASE_TIME_LAG ),
			new CustomFunction( CFnEx.ADD_ORIGINAL_DECISION_DATA ),
			new CustomFunction( CFnEx.MEMO_AUDIO_QUALITY ),
			new CustomFunction( CFnEx.DEFAULT_ERASE_OPTION )
		};

		// キャッシュしているカスタムファンクションがあるかどうか
		private bool isCastomFuctionValue(CFnEx id) {
			// Reports whether a value has been stored for id, which is how callers tell a real 0
			// from the default returned for an empty entry.
			for (int i = 0; i < cfn.Length; i++) {
				if (cfn[i].id == id && cfn[i].value != null) {
					return true;
				}
			}
			return false;
		}

		// カメラから取得した値をキャッシュした物があればそれを返す
		public override object getProperty(uint propertyID, int param) {
			// Custom-function reads are answered from cfn by treating param as the CFnEx id; every
			// other property ID falls through to the base class.
			switch (propertyID) {
			case EDSDK.PropID_CFn:
				CFnEx id = (CFnEx)param;
				return getCastomFuctionValue(id);
			default:
				break;
			}
			return base.getProperty(propertyID, param);
		}
		// キャッシュしているカスタムファンクションをセットする
		public override void setProperty(uint propertyID, int param, IntPtr ptr, int size) {
			// A custom-function write is kept entirely in cfn and returns without calling the base
			// class; any other property goes to base.setProperty.
			switch (propertyID) {
			case EDSDK.PropID_CFn:
				// Stays empty unless the matched entry has an access name, and that alone decides
				// whether a notification is raised below.
				string accessName = string.Empty;
				CFnEx id = (CFnEx)param;
				// Only the first entry with a matching id is updated. The array is sized as size / 4
				// (for example 32 bytes gives 8 ints), on the first download and whenever the size
				// changes, and bytes past a multiple of 4 are dropped.
				for (int i = 0; i < cfn.Length; i++) {
					if (cfn[i].id == id) {
						if (cfn[i].value == null || cfn[i].value.Length != size / 4) {
							cfn[i].value = new int[size / 4];
						}
						// Copies size / 4 ints into the managed array, so the caller may free ptr
						// as soon as this returns.
						Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
						if (cfn[i].access != "") accessName = cfn[i].access;
						break;
					}
				}
				// The event carries the access name, the byte size and the value re-read through
				// getProperty, so listeners get the same int or int[] shape as other readers. An
				// id with no entry in cfn is neither stored nor announced.
				if (accessName != string.Empty)
					notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(accessName, size, getProperty(propertyID, param)));
				return;
			default:
				break;
			}
			base.setProperty(propertyID, param, ptr, size);
		}


		//
		// Download SpecialProperty
		//
		public override uint DownloadSpecialProperty(string specialProperty) {
			// Three names fetch from the camera. The two button-swap names only read the cached
			// CUSTOM_CONTROLS array, which has no download case here, so they report 0 until that
			// function has been stored through setProperty.
			switch (specialProperty) {
			case "aspect": return downloadSpaeicalProperty( specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION );
			case "bracketing sequence": return downloadSpaeicalProperty( specialProperty, EDSDK.PropID_CFn, (int)CFnEx.BRACKETING_SEQUENCE );
			case "number of bracketed shots": return downloadSpaeicalProperty( specialProperty, EDSDK.PropID_CFn, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS );
			case "IsButtonSwapDepthOfFieldPreview":
				// Gives 0 when CUSTOM_CONTROLS was never stored; otherwise element 7 of its array
				// decides, 0 giving 0 and any other value 1.
				if(!isCastomFuctionValue( CFnEx.CUSTOM_CONTROLS )) return 0;
				if(((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[7]==0) return 0;
				return 1;
			case "IsButtonSwapAFON":
				// Same test as above, on element 3 of CUSTOM_CONTROLS.
				if(!isCastomFuctionValue( CFnEx.CUSTOM_CONTROLS )) return 0;
				if(((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[3] == 0) return 0;
				return 1;
			}
			// Unlisted names return 0 without contacting the camera.
			return 0;
		}
		/// <summary>
		/// Fetches one custom function in two EDSDK calls: EdsGetPropertySize gives the byte count,
		/// then EdsGetPropertyData fills an unmanaged buffer of that size, which setProperty copies
		/// into the cache. The specialProperty argument is unused; setProperty finds the access
		/// name in cfn.
		/// </summary>
		private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param) {
			uint err = EDSDK.EDS_ERR_OK;
			int size = 0;
			EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
			// err starts as EDS_ERR_OK, so this first step always runs; each later step runs only
			// if the previous one succeeded, and the first failing code is returned.
			if (err == EDSDK.EDS_ERR_OK) {
				err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
			}
			if (err == EDSDK.EDS_ERR_OK) {
				IntPtr ptr = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, ptr);
				if (err == EDSDK.EDS_ERR_OK) {
					setProperty(propertyID, param, ptr, size);
				}
				// Released whether or not the read succeeded; setProperty has already copied any
				// bytes it needed, so nothing refers to the buffer afterwards.
				Marshal.FreeHGlobal(ptr);
			}
			return err;
		}


		//
		// Upload SpecialProperty
		//
		public override uint UploadSpecialProperty(string specialProperty, int size, object data) {
			// Only aspect can be written; other names return 0 and send nothing.
			switch (specialProperty) {
			case "aspect": return uploadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
			}
			return 0;
		}
		/// <summary>
		/// Sends data in one EdsSetPropertyData call and returns its error code; cfn is not
		/// touched, so getProperty keeps the old value until the function is downloaded again.
		/// </summary>
		private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data) {
			uint err = EDSDK.EDS_ERR_OK;
			if (err == EDSDK.EDS_ERR_OK) {
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return err;
		}
    }
}
