/*
 * Describes one camera model to the rest of the program, mostly through fixed overrides of
 * CameraModel that report feature flags, numeric type codes, image sizes, ISO limits, date limits
 * and card labels. The only state held here is the cfn table of custom-function entries.
 * DownloadSpecialProperty maps a name to a CFn parameter, and downloadSpaeicalProperty reads that
 * property from the camera through EDSDK and hands the raw bytes to setProperty. setProperty
 * stores them in the matching cfn entry and raises notifySpecialPropertyChanged when the entry has
 * a name. SpecialProperty and getProperty read the stored values back, while UploadSpecialProperty
 * writes caller data straight to the camera without touching the table.
 */
using System;
using System.Drawing;

namespace BellaLin
{

	/// <summary>
	/// Apart from IsMirrorUp, which combines two inherited settings, and the custom-function
	/// methods at the end, every member returns a constant, so changing what this model reports
	/// means editing these literals.
	/// </summary>
	internal class CameraModelK464 : CameraModel
	{

		// ファイルエラーログ情報ファイル有無
		public override bool IsSupportCameraErrorLog { get { return true; } }
		// IsMirrorUp
		public override bool IsMirrorUp { get { return ((MirrorUpSetting != 0) && (EvfOutputDevice == 0)); } }
		// 撮影情報に保存されているPictureStyle取得時のAutoを追加するかしないか
		public override bool IsSupportPictureStyleAuto { get { return true; } }
		// テザリングEU3対応
		public override bool IsSupportEU3 { get { return true; } }
		// Clarity保存対応
		public override bool IsSupportClarity { get { return true; } }
		// EC:0411よりあとのモデルかどうか
		public override bool IsAfterEC412 { get { return (true); } }
		// IsMirrorLess
		public override bool IsMirrorLess { get { return (true); } }
		/// <summary>
		/// Returns a constant like the flags around it; no getter in this block reads camera state
		/// except IsMirrorUp.
		/// </summary>
		public override bool IsAfterSTRIDE { get { return (true); } }
		// set IsSetMovieIcon
		public override bool IsSetMovieIcon { get { return (true); } }
		// IsLensDistDispCam
		public override bool IsLensDistDispCam { get { return true; } }
		// IsSupportStroboSetting (CFn21-5-1/CFn21-5-1)
		public override bool IsSupportStroboSetting { get { return (true); } }
		// IsSupportStroboWirelessSetting (CFn21-5-2~/CFn21-5-5~)
		public override bool IsSupportStroboWirelessSetting { get { return (false); } }
		// IsSupportStroboPopup (CFn21-4-1)
		public override bool IsSupportStroboPopup { get { return (false); } }
		// IsSupportPictureStyleDescDef
		public override bool IsSupportPictureStyleDescDef { get { return (true); } }
		// IsSupportWorldtime
		public override bool IsSupportWorldtime { get { return (true); } }
		// IsSupportLvMeteringModeSetting
		public override bool IsSupportLvMeteringModeSetting { get { return (true); } }
		// IsSupportRemoteSelfTimerShooting
		public override bool IsSupportRemoteSelfTimerShooting { get { return (true); } }
		// IsSupportStroboSetting2
		public override bool IsSupportStroboSetting2 { get { return (true); } }
		// IsSupportEFS
		public override bool IsSupportEFS { get { return false; } }
		// IsSupportPelneZaWebServise
		public override bool IsSupportPelneZaWebServise { get { return false; } }
		// IsSupportGpsLogger
		public override bool IsSupportGpsLogger { get { return false; } }
		// IsSupportSelnevelLog
		public override bool IsSupportSelnevelLog { get { return true; } }
		// IsSupportCotinusAF
		public override bool IsSupportCotinusAF { get { return (true); } }
		// IsPreviewAF
		public override bool IsPreviewAF { get { return (true); } }
		// FocusCenterPoint
		public override Point FocusCenterPoint { get { return new Point(-1, -1); } }
		// TypeOfWFT
		public override int TypeOfWFT { get { return 5; } }
		// TypeOfRelease
		public override int TypeOfRelease { get { return 2; } }
		// TypeOfMovieControl
		public override int TypeOfMovieControl { get { return 2; } }
		// isSupportMovie
		public override bool IsSupportMovie { get { return true; } }
		// isSupportVirtualMovieCtrl
		public override bool IsSupportVirtualMovieCtrl { get { return true; } }
		// IsSupportAspect
		public override bool IsSupportAspect { get { return true; } }
		// タイプ
		public override int TypeOfMovieParam { get { return 1; } }
		// フレーム数
		public override int TypeOfMovieFrame { get { return 1; } }
		// TypeOfEvfAFString
		public override int TypeOfEvfAFString { get { return 1; } }
		// TypeOfViewTypeSelect
		public override int TypeOfViewTypeSelect { get { return 4; } }
		// バルブ設定をできるされかどうか (TRUE = できる)
		public override bool IsSupportBulb { get { return true; } }// add ver.3.5.0
		// EU1のサポートを強制的にNOにする
		public override bool IsSupportEU1 { get { return false; } }
		// MovieTypeOfZoomRect
		public override int TypeOfZoomRect { get { return 1; } }
		// AutoLightingOptimizationのAeModeIcon
		public override int TypeOfAEModeIcon { get { return 1; } }
		// add 3.8.0
		// PictureStyleDescDefault
		public override int TypeOfPictureStyleDescDefault { get { return 1; } }
		// IsSupportImageModeLvAutoOff
		public override bool IsSupportImageModeLvAutoOff { get { return false; } }
		// UserDefautPictureStyle
		public override int TypeOfUserDefautPictureStyle { get { return 1; } }
		// Type of Copyright
		public override int TypeOfCopyright { get { return 2; } }
		// AFSelectFocusArea
		public override int TypeOfAFSelectFocusArea { get { return 1; } }
		// TypeOfMirrorUpSetting
		public override int TypeOfMirrorUpSetting { get { return 1; } }
		// HighLightTonePriority
		public override int TypeOfHighLightTonePriority { get { return 1; } }

		// TypeOfAspectData
		public override int TypeOfAspectData { get { return 2; } }
		// EvfZoomStep
		public override int EvfZoomStepX { get { return 68; } }
		/// <summary>
		/// The vertical zoom step is 70 while the horizontal one above is 68, so code that pans the
		/// live view must use each value for its own axis.
		/// </summary>
		public override int EvfZoomStepY { get { return 70; } }
		// TypeOfHistogram
		public override int TypeOfHistogram { get { return 1; } }
		// TypeOfHistogramDisp_MovieManual
		public override int TypeOfHistogramDisp_MovieManual { get { return 1; } }
		// デフォルトでの最大ブラケット値（絶対値）
		public override uint MaxBracketValue { get { return 3; } }
		// TypeOfMultiAspectLvImage
		public override int TypeOfMultiAspectLvImage { get { return 1; } }
		// TypeOfAFButtonSwapMssage
		public override int TypeOfAFButtonSwapMssage { get { return 1; } }
		// TypeOfHdrSetting
		public override int TypeOfHdrSetting { get { return 0; } } // 対応していないため0
		// TypeOfEvfAFLive_String
		public override int TypeOfEvfAFLive_String { get { return 2; } }
		// TypeOfWB_AutoKind
		public override int TypeOfWB_AutoKind { get { return 1; } }
		// TypeOfFocusRectLine
		public override int TypeOfFocusRectLine { get { return 1; } }
		// TypeOfLiveViewAF
		public override int TypeOfLiveViewAF { get { return 1; } }
		// TypeOfOVFViewAssist
		public override int TypeOfOVFViewAssist { get { return 1; } }

		// Added Eagle
		public override int TypeOfTempWarning { get { return 3; } }
		/// <summary>
		/// The three type codes for the same group differ (2, 2, 1), so each must be read
		/// separately rather than assumed equal.
		/// </summary>
		public override int TypeOfMovie4KHQMode { get { return 2; } }
		public override int TypeOfMovieCropMode { get { return 2; } }
		public override int TypeOfMovieRecSizeIcon { get { return 1; } }

		public override bool IsSupportMeteringTvAv
		{
			get
			{
				return (true);
			}
		}

		public override bool IsExposureComp2Step
		{
			get
			{
				return (false);
			}
		}

		public override bool IsSupportDevelopParam
		{
			get
			{
				return (false);
			}
		}

		public override bool IsSupportPictureStyle
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportCustomWB
		{
			get
			{
				return (false);
			}
		}

		public override bool IsSupportColorMatrix
		{
			get
			{
				return (false);
			}
		}

		public override bool IsSupportJpegQuality
		{
			get
			{
				return (false);
			}
		}

		public override bool IsSupportWhiteBalanceShift
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportManualWhiteBalance
		{
			get
			{
				return (true);
			}
		}

		public override bool IsDriveModeLowIcon
		{
			get
			{
				return (false);
			}
		}

		/// <summary>
		/// Unlike the flags around it, this is an index, not a switch, and callers use the number 3
		/// directly.
		/// </summary>
		public override int selfTimerIconIndex
		{
			get
			{
				return (3);
			}
		}

		public override bool IsSupportOwnerName
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportDateTime
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportFormatCard
		{
			get
			{
				return (false);
			}
		}

		public override bool IsSupportPersonalFunction
		{
			get
			{
				return (false);
			}
		}

		public override bool IsSupportLiveView
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportLensAdjust
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportFirmwareVersion
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportTransferCaption
		{
			get
			{
				return (false);
			}
		}

		public override bool IsSupportAEB
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportAEBType
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportAfExecuteMode
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportMirrorUpSetting
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportImageModeLvSetting
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportPartialDownloadEx
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportPCHDDCapacityAutoUILock
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportSyncEndLiveView
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportRating
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportDispInfo
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportAudioLevel
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportHDRSetting
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportFocusBKTSetting
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportAllExpSimOFF
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportRollingPitchingLevel
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportImageClipingRect
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportMovieServoAF
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportAttenuator
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportMultiTvAF
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportPSEdit
		{
			get
			{
				return (false);
			}
		}

		// add ver.3.7.4
		public override bool IsSupportCameraSupportCheck
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportBulbTimer
		{
			get
			{
				return (true);
			}
		}

		/// <summary>
		/// Paired with MinDate to bound the accepted range; the time is set to 23:59:59 so the
		/// whole final day still counts as inside the range.
		/// </summary>
		public override DateTime MaxDate
		{
			get
			{
				// Boundary value 
				return new DateTime(2050, 12, 31, 23, 59, 59);
			}
		}

		/// <summary>
		/// The lower bound starts at midnight, so the first day of that year is included in full.
		/// </summary>
		public override DateTime MinDate
		{
			get
			{
				// Boundary value 
				return new DateTime(2022, 1, 1, 0, 0, 0);
			}
		}

		public override bool IsSupportIPTC
		{
			get
			{
				return (false);
			}
		}

		//ver.3.9.0 E/M
		public override int BatterySegment
		{
			get
			{
				return 4;
			}
		}

		//5.9.5
		public override bool IsSupportMovieHFRSetting
		{
			get
			{
				return (true);
			}
		}

		//S/V 1.4.50
		public override bool IsSupportShutterType
		{
			get
			{
				return (true);
			}
		}

		//AF Operation Setting 5.5.40
		public override bool IsSupportAFOperationSetting
		{
			get
			{
				return (true);
			}
		}

		public override bool IsSupportLvQualitySetting
		{
			get
			{
				return (true);
			}
		}

		//Added Eagle
		public override Size LargeJpegSize
		{
			get
			{
				// Same as RawSize below, 6960 by 4640, a width-to-height ratio of exactly 1.5;
				// Middle and Small2 keep that ratio too, while Small (3472 by 2320) is slightly
				// narrower.
				return new Size(6960, 4640);
			}
		}

		public override Size MiddleJpegSize
		{
			get
			{
				return new Size(4800, 3200);
			}
		}

        public override Size Middle1JpegSize
        {
            get
            {
                // An empty 0 by 0 size is returned here, as for Middle2, MiddleRaw and SmallRaw,
                // while the other JPEG and RAW sizes are non-zero.
                return new Size(0, 0);
            }
        }

		public override Size Middle2JpegSize
		{
			get
			{
				return new Size(0, 0);
			}
		}

		public override Size SmallJpegSize
		{
			get
			{
				return new Size(3472, 2320);
			}
		}

		public override Size Small2JpegSize
		{
			get
			{
				return new Size(2400, 1600);
			}
		}

		public override Size RawSize
		{
			get
			{
				return new Size(6960, 4640);
			}
		}

		public override Size MiddleRawSize
		{
			get
			{
				return new Size(0, 0);
			}
		}

		public override Size SmallRawSize
		{
			get
			{
				return new Size(0, 0);
			}
		}

		/// <summary>
		/// The low and high ISO values are 64 and 144; H1 and H2 below return 0, in the same way as
		/// the zero image sizes above.
		/// </summary>
		public override uint IsoValueL{ get { return 64; } }
		public override uint IsoValueH{ get { return 144; } }
		public override uint IsoValueH1{ get { return 0; } }
		public override uint IsoValueH2{ get { return 0; } }

		/// <summary>
		/// The two slot labels differ only in their digit, so code that picks a card by slot number
		/// depends on this exact text.
		/// </summary>
		public override string VolumeLabelSlot1
		{
			get
			{
				return "SD1:";
			}
		}
		public override string VolumeLabelSlot2
		{
			get
			{
				return "SD2:";
			}
		}

		// add ver3.12.10
		public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0, 170, 0); } }

		// カメラ固有プロパティ処理
		public override object SpecialProperty( string specialProperty )
		{
			// Reads only what is already cached in cfn and sends nothing to the camera, so before
			// a download the known names give 0 and any other name gives null. "expLevelInc" has
			// no case in DownloadSpecialProperty, so its value arrives only through setProperty
			// with that id.
			switch( specialProperty )
			{
				case "aspect":
					return getCastomFuctionValue( CFnEx.ADD_ASPECT_RATIO_INFORMATION );
				case "bracketing sequence":
					return getCastomFuctionValue( CFnEx.BRACKETING_SEQUENCE );
				case "number of bracketed shots":
					return getCastomFuctionValue( CFnEx.NUMBER_OF_BRACKETED_SHOTS );
				case "expLevelInc":
					return getCastomFuctionValue( CFnEx.EXPOSURE_LEVEL_INCREMENTS );
				default:
					return null;
			}
		}

		/// <summary>
		/// Scans cfn in order and stops at the first entry whose id matches and whose value has
		/// been loaded. A one-int buffer comes back as a boxed int, and longer or empty ones come
		/// back as the int[] itself. For example, a size of 4 bytes gives int 7 rather than { 7 },
		/// and 8 bytes gives an int[2].
		/// </summary>
		private Object getCastomFuctionValue(CFnEx id)
		{
			uint i;

			for (i = 0; i< cfn.Length; i++)
			{
				if ((cfn[i].id == id) && (cfn[i].value != null))
				{
					if (cfn[i].value.Length == 1) return cfn[i].value[0];
					return cfn[i].value;
				}
			}

			// A boxed 0 is returned when the id is missing or not yet loaded, so callers cannot
			// tell an unloaded entry from a stored value of 0.
			return 0;
		}

		/// <summary>
		/// Uses the same match as getCastomFuctionValue but answers only whether a loaded value
		/// exists, which separates "not downloaded" from a real 0.
		/// </summary>
		private Boolean isCastomFuctionValue(CFnEx id)
		{
			uint i;

			for (i = 0; i < cfn.Length; i++)
			{
				if ((cfn[i].id == id) && (cfn[i].value != null))
					return (true);
			}

			return (false);
		}

        // プロパティ取得処理
		public override object getProperty(uint propertyID, int param )
		{
			// For CFn the param is cast to CFnEx and answered from the cache alone, even for ids
			// with no cfn entry, which get 0; every other property id goes to the base class.
			switch(propertyID)
			{
				case EDSDKLib.EDSDK.PropID_CFn:
					return getCastomFuctionValue((CFnEx)param);
				default:
					break;
			}
			return base.getProperty(propertyID, param);
		}

		// プロパティ設定処理
		public override void setProperty( uint propertyID, int param, IntPtr ptr, int size )
		{
			// For CFn, stores the size/4 ints that ptr points to in the cfn entry whose id equals
			// param, then notifies under that entry's name; other property ids go to base.
			switch( propertyID )
			{
				case EDSDKLib.EDSDK.PropID_CFn:			// カメラ固有プロパティ処理の場合
				{
					string access=String.Empty;
					CFnEx id=(CFnEx)param;
					uint i;

					for (i = 0; i< cfn.Length; i++)
					{
						// cfn[i] indexes the array directly, so assigning value changes the stored
						// struct; copying the element into a local first would lose the write
						// because CustomFunction is a struct.
						if ( cfn[i].id==id )
						{
							// The buffer is sized from the download, again whenever the size
							// changes. size
							// is taken in 4-byte ints, so 10 bytes gives 2 ints and the last 2
							// bytes are dropped.
							if (cfn[i].value == null || cfn[i].value.Length != size / 4) cfn[i].value = new int[size / 4];
							// The ints are copied into managed memory, so the entry no longer
							// depends on ptr once the caller frees it.
							System.Runtime.InteropServices.Marshal.Copy( ptr, cfn[i].value, 0, size/4 );
							// An empty access name means the entry is cached silently with no
							// event.
							if ( cfn[i].access!="" )
							{
								access=cfn[i].access;
							}
							break;
						}
					}

					// The event carries the freshly stored value, read back through getProperty,
					// so listeners get an int for one-int buffers and an int[] otherwise.
					if ( access!=String.Empty ) notifySpecialPropertyChanged( new SpecialPropertyChangedEventArgs( access, size, getProperty(propertyID, param) ) );
				}
				// Returns without calling base even when no cfn entry matched, so a CFn id outside
				// the table is neither stored nor passed on.
				return;
				default:
					break;
			}
			base.setProperty(propertyID, param, ptr, size);
		}

		// カメラ固有プロパティのデータ転送要求
		public override uint DownloadSpecialProperty( string specialProperty )
		{
			// Each name becomes a PropID_CFn request with a fixed param; the two button-swap names
			// and unknown names return 0 without any transfer.
			switch ( specialProperty )
			{
				case "aspect":
					return downloadSpaeicalProperty( specialProperty, EDSDKLib.EDSDK.PropID_CFn, 2062 );
				case "IsButtonSwapDepthOfFieldPreview":
					return 0;
				case "IsButtonSwapAFON":
					return 0;
				case "bracketing sequence":
					return downloadSpaeicalProperty( specialProperty, EDSDKLib.EDSDK.PropID_CFn, 261 );
				case "number of bracketed shots":
					return downloadSpaeicalProperty( specialProperty, EDSDKLib.EDSDK.PropID_CFn, 262 );
				case "iptc":
					return downloadSpaeicalProperty( specialProperty, EDSDKLib.EDSDK.PropID_CFn, 2069 );
				default:
					break;
			}
			return 0;
		}

		// カメラ固有プロパティのデータ転送要求
		public override uint UploadSpecialProperty( string specialProperty, int size, object data )
		{
			// Only "aspect" and "iptc" can be sent; the cfn cache is not updated, so
			// SpecialProperty keeps returning the old value until the next download.
			switch ( specialProperty )
			{
				case "aspect":
					return uploadSpecialProperty( specialProperty, EDSDKLib.EDSDK.PropID_CFn, 2062, size, data );
				case "iptc":
					return uploadSpecialProperty( specialProperty, EDSDKLib.EDSDK.PropID_CFn, 2069, size, data );
				default:
					break;
			}
			return 0;
		}

		// カムラ固有プロパティを一時領域に転送
		private uint downloadSpaeicalProperty( string specialProperty, uint propertyID, int param )
		{
			// Runs in three steps, each only if the previous one returned 0: query the size,
			// allocate and read, then store through setProperty. The first EDSDK error code is
			// returned unchanged.
			uint err=0;
			int size=0;
			EDSDKLib.EDSDK.EdsDataType type=EDSDKLib.EDSDK.EdsDataType.Unknown;

			if ( err==0 ) err=EDSDKLib.EDSDK.EdsGetPropertySize( this.Camera, propertyID, param, out type, out size );

			if ( err==0 )
			{
				// The unmanaged buffer is sized from the camera's reported size, and setProperty
				// copies out of it before it is freed.
				IntPtr ptr=System.Runtime.InteropServices.Marshal.AllocHGlobal( size );
				err=EDSDKLib.EDSDK.EdsGetPropertyData( this.Camera, propertyID, param, size, ptr );
				// On a read failure nothing is stored and no event is raised, but the buffer is
				// still freed below.
				if ( err==0 )
				{
					setProperty( propertyID, param, ptr, size );
				}
				System.Runtime.InteropServices.Marshal.FreeHGlobal( ptr );
			}
			
			return err;
		}

		// 一時領域のデータをカメラに送信
		private uint uploadSpecialProperty( string specialProperty, uint propertyID, int param, int size, object data )
		{
			uint err=0;

			// data is passed to the camera as given, and size must match what it holds; this
			// method does not check either value.
			if ( err==0 ) err=EDSDKLib.EDSDK.EdsSetPropertyData( this.Camera, propertyID, param, size, data );

			return err;
		}

		/// <summary>
		/// One custom-function slot: id is matched against the CFn param, access is the event name
		/// ("" for none), and value stays null until the first setProperty for this id.
		/// </summary>
		private struct CustomFunction
		{
			public CFnEx id;
			public string access;
			public int[] value;

			public CustomFunction( CFnEx id )
			{
				this.id=id;
				this.access="";
				this.value=null;
			}
			public CustomFunction( CFnEx id, string access )
			{
				this.id=id;
				this.access=access;
				this.value=null;
			}
		}

		/// <summary>
		/// There are 16 entries, and four of them (bracketing sequence, number of bracketed shots,
		/// aspect, iptc) have names that raise change events. All lookups stop at the first
		/// matching id, so adding a duplicate id would leave the later entry unused.
		/// </summary>
		private CustomFunction[] cfn =
		{
			new CustomFunction( CFnEx.EXPOSURE_LEVEL_INCREMENTS ),
			new CustomFunction( CFnEx.ISOSPEED_SETTING_INCREMENTS ),
			new CustomFunction( CFnEx.SET_ISO_SPEED_RANGE ),
			new CustomFunction( CFnEx.BRACKETING_AUTO_CANCEL ),
			new CustomFunction( CFnEx.BRACKETING_SEQUENCE, "bracketing sequence" ),
			new CustomFunction( CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots" ),
			new CustomFunction( CFnEx.SAFETY_SHIFT ),
			new CustomFunction( CFnEx.WARNINGS_IN_VIEWFINDER ),
			new CustomFunction( CFnEx.LV_SHOOTING_AREA_DISPLAY ),
			new CustomFunction( CFnEx.CUSTOM_CONTROLS ),
			new CustomFunction( CFnEx.DIAL_DIRECTION_DURING_TV_AV ),
			new CustomFunction( CFnEx.MULTI_FUNCTION_LOCK ),
			new CustomFunction( CFnEx.ADD_ORIGINAL_DECISION_DATA ),
			new CustomFunction( CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect" ),
			new CustomFunction( CFnEx.DEFAULT_ERASE_OPTION ),
			new CustomFunction( CFnEx.ADD_IPTC_INFORMATION, "iptc" ),
		};

	}
}
