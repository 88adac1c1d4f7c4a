using System;
using EDSDKLib;
using System.Drawing;
using System.Runtime.InteropServices;

namespace BellaLin
{
	/// <summary>
	/// This is the camera model of K495.
	/// </summary>
	class CameraModelK495 : CameraModel
	{
		#region Refer to CAMERA_MODEL
		/// <summary>
		/// The flag to indicate you can got the camera setting log.
		/// </summary>
		public override bool IsSupportCameraSettingLog
		{
			get { return true; }
		}

        /// <summary>
        /// The flag to set white balance shift setting from a cmera.
        /// </summary>
        public override int TypeOfWhiteBalanceShiftSetting
        {
            get { return 1; }
        }


        /// <summary>
		/// The flag to indicate you can got PZA lens history.
		/// </summary>
		public override bool IsSupportPZALensHistory
		{
			get { return true; }
		}


		/// <summary>
		/// The flag to indicate a camera has remote error log function.
		/// </summary>
		public override bool IsSupportRemoteErrorLog
		{
			get { return true; }
		}


		/// <summary>
		/// The flag to indicate a camera has error log function.
		/// </summary>
		public override bool IsSupportCameraErrorLog
		{
			get { return true; }
		}


		/// <summary>
		/// True if camera has mirror up.
		/// </summary>
		public override bool IsMirrorUp
		{
			// Mirror up counts only when the setting is non-zero and the EVF output device is 0;
			// while live view is output, this reports false even with the setting on.
			get { return (MirrorUpSetting != 0) && (EvfOutputDevice == 0); }
		}


		/// <summary>
		/// The flag to indicate the camera(MIM Firmware) support picture style auto.
		/// </summary>
		public override bool IsSupportPictureStyleAuto
		{
			get { return true; }
		}

        /// <summary>
		/// The flag to indicate the camera(with EU3) support.
		/// </summary>
		public override bool IsSupportEU3
		{
			get { return true; }
		}

        /// <summary>
		/// The flag to indicate the camera(with Clarity) support.
		/// </summary>
		public override bool IsSupportClarity
		{
			get { return true; }
		}

        /// <summary>
		/// The flag to indicate the camera(with HD Color Temp info bar) support.
		/// </summary>
		public override bool IsAfterEC412
		{
			get { return true; }
		}

        /// <summary>
		/// The flag to indicate the camera has mirjorless structures.
		/// </summary>
		public override bool IsMirrorLess
		{
			get { return true; }
		}
		/// <summary>
		/// The flag to indicate the camera support lens aberration correction(after STRIDE)
		/// </summary>
		public override bool IsAfterSTRIDE
		{
			get { return true; }
		}
		/// <summary>
		/// The flag to indicate a camera has 2 Chips.
		/// </summary>
		public override bool Is2ChipFirm
		{
			get { return true; }
		}
		/// <summary>
		/// The flag to indicate the camera support Movie icon.t.
		/// </summary>
		public override bool IsSetMovieIcon
		{
			get { return true; }
		}
		/// <summary>
		/// The flag to indicate the camera support LensDIstortion.
		/// </summary>
		public override bool IsLensDistDispCam
		{
			get { return true; }
		}
		/// <summary>
		/// The flag to indicate the camera support strobe setting.
		/// </summary>
		public override bool IsSupportStroboSetting
		{
			get { return true; }
		}
		/// <summary>
		/// The flag to indicate the camera support Extra-rechargeable storoboSetting.
		/// </summary>
		public override bool IsSupportStroboWirelessSetting
		{
			get { return false; }
		}
        /// <summary>
        /// The flag to indicate the camera support Built-in Flash Open Button Settings.
        /// </summary>
        public override bool IsSupportStroboPopup
        {
            get { return false; }
        }
		/// <summary>
		/// The flag to indicate camera support default PictureStyle description.
		/// </summary>
		public override bool IsSupportPictureStyleDescDef
		{
			get { return true; }
		}
		/// <summary>
		/// The flag to indicate the camera support Worldtime.
		/// </summary>
		public override bool IsSupportWorldtime
		{
			get { return true; }
		}
		/// <summary>
		/// The flag to indicate the camera support LV Metering Mode setting.
		/// </summary>
		public override bool IsSupportLvMeteringModeSetting
		{
			get { return true; }
		}
		/// <summary>
		/// The flag to indicate the camera support remote self-timer shooting.
		/// </summary>
		public override bool IsSupportRemoteSelfTimerShooting
		{
			get { return true; }
		}
		/// <summary>
		/// The flag to indicate the camera support strobe setting.
		/// </summary>
		public override bool IsSupportStroboSetting2
		{
			get { return true; }
		}
		/// <summary>
		/// The flag to indicate the camera support EFS.
		/// </summary>
		public override bool IsSupportEFS
		{
			get { return false; }
		}
		/// <summary>
		/// The flag to indicate the camera support remote interval timer.
		/// </summary>
		public override bool IsSupportRemoteIntervalTimer
		{
			get { return false; }
		}
		/// <summary>
		/// The flag to indicate the camera support gps logger.
		/// </summary>
		public override bool IsSupportGpsLogger
		{
			get { return false; }
		}

        /// <summary>
		/// The flag to indicate the camera(withCanon Log) support.
		/// </summary>
		public override bool IsSupportCanonLog
		{
			get { return true; }
		}

        /// <summary>
        /// Check support of Cotinus AF.
        /// </summary>
        public override bool IsSupportCotinusAF
        {
            get { return true; }
        }

        /// <summary>
        /// The flag to indicate the camera(with STM) support preview af.
        /// </summary>
        public override bool IsPreviewAF
        {
            get { return true; }
        }

        /// <summary>
        /// Get the fixed position of the focus center point. -1 if not use the fixed point.
        /// </summary>
        public override System.Drawing.Point FocusCenterPoint
        {
            // (-1, -1) means no fixed focus center point is used, so the point is not fixed for
            // this model.
            get { return new System.Drawing.Point(-1, -1); }
        }

        /// <summary>
        /// Check TFT/linkage type of WFT. 3=LinkAge, 4=TFT, 5=LinkAge+TFT
        /// </summary>
        public override int TypeOfWFT
        {
            get { return 5; }
        }

        /// <summary>
        /// Check Remote Release type. 0=None, 2=WithoutHalfLv
        /// </summary>
        public override int TypeOfRelease
        {
            get { return 2; }
        }

        /// <summary>
        /// Check Movie control type. 0=None, 2=ToggleArea
        /// </summary>
        public override int TypeOfMovieControl
        {
            get { return 2; }
        }

        /// <summary>
        /// Check Movie parameter type. 0=None, 1=CR,Peq,Cdyn,Auto,Hdr
        /// </summary>
        public override int TypeOfMovieParam
        {
            get { return 1; }
        }

        /// <summary>
        /// Check Movie frame rate type. 0=see k175, 1=see C100, 2=see SX70
        /// </summary>
        public override int TypeOfMovieFrame
        {
            get { return 1; }
        }

        /// <summary>
        /// The flag to indicate the camera(2-chip, ISCbac etc) support Live AF String.
        /// </summary>
        public override int TypeOfEvfAFString
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of zoom rect function.
        /// </summary>
        public override int TypeOfZoomRect
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of AE mode icon.
        /// </summary>
        public override int TypeOfAEModeIcon
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of Viewtype select. 0=None, 4=MovieServoAF+NoRecInfo
        /// </summary>
        public override int TypeOfViewTypeSelect
        {
            get { return 4; }
        }

        /// <summary>
        /// Check type of picture style description.
        /// </summary>
        public override int TypeOfPictureStyleDescDefault
        {
            get { return 1; }
        }
    #endregion



    #region Implementation of CameraModel
        /// <summary>
        /// Get the zoom information Step info for X( if not zoom, return zero)
        /// </summary>
        public override int EvfZoomStepX
        {
            get { return 0x40; }
        }
        /// <summary>
        /// Get the zoom information Step info for Y( if not zoom, return zero)
        /// </summary>
        public override int EvfZoomStepY
        {
            get { return 0x40; }
        }
        /// <summary>
        /// The flag to indicate the camera support direct transfer function.
        /// </summary>
        public override bool IsSupportDirectTransder
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support movie function.
        /// </summary>
        public override bool IsSupportMovie
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support Virtual Movie Ctrl function.
        /// </summary>
        public override bool IsSupportVirtualMovieCtrl
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support apect setting function.
        /// </summary>
        public override bool IsSupportAspect
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support Bulb setting.
        /// </summary>
        public override bool IsSupportBulb
        {
            get { return true; }
        }

        public override bool IsSupportEU1
        {
            get { return false; }
        }

        /// <summary>
        /// The flag to indicate the camera support imagemode LV auto off.
        /// </summary>
        public override bool IsSupportImageModeLvAutoOff
        {
            get { return false; }
        }
        /// <summary>
        /// Check the input strings for copyright setting value function.
        /// </summary>
        public override int TypeOfCopyright
        {
            get { return 2; }
        }

        /// <summary>
        /// Check Remote AF-area selection type. 0=Select without any drag, 1=support drag function.
        /// </summary>
        public override int TypeOfAFSelectFocusArea
        {
            get { return 1; }
        }

        /// <summary>
        /// Check MirrorUp Value for Mir. Unlock.
        /// </summary>
        public override int TypeOfMirrorUpSetting
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of HighLightTonePriority.
        /// </summary>
        public override int TypeOfHighLightTonePriority
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of Aspect Data. 1=CFn13.aspect 2=new aspect data
        /// </summary>
        public override int TypeOfAspectData
        {
            get { return 2; }
        }

        /// <summary>
        /// Check type of Histogram image. 0=USB-IF Logo, 1=normal
        /// </summary>
        public override int TypeOfHistogram
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of Histogram during LV movies in manual exporsure. 0=None, 1=iso+shutter+aperture
        /// </summary>
        public override int TypeOfHistogramDisp_MovieManual
        {
            get { return 1; }
        }

        /// <summary>
        /// The flag to indicate the camera(2-chip, ISCbac etc) support Multi Aspect LV image.
        /// </summary>
        public override int TypeOfMultiAspectLvImage
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of evf AF String. 1=Eos300d+, 2=Eos30v
        /// </summary>
        public override int TypeOfEvfAFLive_String
        {
            get { return 2; }
        }
        /// <summary>
        /// Check type of Lens AF and AF Button swap message. 0=Lentype & noMessage, 1=Lentype and Message.
        /// </summary>
        public override int TypeOfAFButtonSwapMssage
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of LiveView/Movie(not-recording) zoom. 0=available in Stop and Servo, 99=Zoom type except 0.
        /// </summary>
        public override int TypeOfLvZoom
        {
            get { return 99; }
        }

        /// <summary>
        /// Check type of valid WB setting(for 1DX MIII)
        /// </summary>
        public override int TypeOfWB_AutoKind
        {
            get { return 1; }
        }
        /// <summary>
        /// Check type of movie raw under clog.
        /// </summary>
        public override int TypeOfMovieRaw
        {
            get{ return 2;}
        }

        /// <summary>
        /// Check type of Horizon and Focus frame in LV Grid Center Cross type.
        /// </summary>
        public override int TypeOfFocusRectLine
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of save destination of Picture style functions. 1=detailed setting and save to camera memory.
        /// </summary>
        public override int TypeOfSaveTo
        {
            get { return 1; }
        }
        /// <summary>
        /// Check type of picture style functions.
        /// </summary>
        public override int TypeOfPictureStyleSetting
        {
            get { return 1; }
        }

        /// <summary>
        /// Check I-AF type of camera IL type. 1=HybridCorner
        /// </summary>
        public override int TypeOfLiveViewAF
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of sub JPEG quality setting type.
        /// </summary>
        public override int TypeOfJpegQuality
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of printing temparature warning type. 3=LVMovieVirtual
        /// </summary>
        public override int TypeOfTempWarning
        {
            get { return 3; }
        }
        /// <summary>
        /// Check type of 4K HQ Mode. 0=None, 2=R50?R5mk2
        /// </summary>
        public override int TypeOfMovie4KHQMode
        {
            get { return 2; }
        }
        /// <summary>
        /// Check type of OVF Frame and line information type. 1=STMmk1+
        /// </summary>
        public override int TypeOfOVFViewAssist
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of Movie aspects setting. 1=8604+(6x10)
        /// </summary>
        public override int TypeOfMovieCropMode
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of Eye ON/OFF setting type. 1=9236+(since U1)
        /// </summary>
        public override int TypeOfEyeDetection
        {
            get { return 1; }
        }

        /// <summary>
        /// Check type of Movie format. 2=C-Log,5Fix++ 
        /// </summary>
        public override int TypeOfMovieRecFormatSetting
        {
            get { return 2; }
        }

        /// <summary>
        /// Check type of Audio setting. 1=9239+(since U1) 
        /// </summary>
        public override int TypeOfAudioSetting
        {
            get { return 1; }
        }

        #region IMAGE
        /// <summary>
        /// The flag to indicate the camera support exposure metering TV/AV setting.
        /// </summary>
        public override bool IsSupportMeteringTvAv
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate a camera can only set exposure comp by 1 stop.
        /// </summary>
        public override bool IsExposureComp2Step
        {
            get { return false; }
        }
        /// <summary>
        /// The flag to indecate that the camera support develop param
        /// </summary>
        public override bool IsSupportDevelopParam
        {
            get { return false; }
        }
        /// <summary>
        /// The flag to indicate The camera support PictureStyle.
        /// </summary>
        public override bool IsSupportPictureStyle
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate The camera support CustomWB
        /// </summary>
        public override bool IsSupportCustomWB
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate that the camera support colormatrix
        /// </summary>
        public override bool IsSupportColorMatrix
        {
            get { return false; }
        }
        /// <summary>
        /// The flag to indecate that the camera support jpeg quality
        /// </summary>
        public override bool IsSupportJpegQuality
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate that the camera support whitebalance shift
        /// </summary>
        public override bool IsSupportWhiteBalanceShift
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate this camera type supports manual white scale.
        /// </summary>
        public override bool IsSupportManualWhiteBalance
        {
            get { return false; }
        }
        #endregion

        #region Info bar
        /// <summary>
        /// The flag to indicate whether the DriveMode Icon is Low Icon
        /// </summary>
        public override bool IsDriveModeLowIcon
        {
            get { return false; }
        }

        /// <summary>
        /// Check Self timer icon index.
        /// </summary>
        public override int selfTimerIconIndex
        {
            get { return 1; }
        }
        #endregion

        #region Misc
        /// <summary>
        /// The flag to indecate that the camera support OwnerName
        /// </summary>
        public override bool IsSupportOwnerName
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate that the camera support date/time
        /// </summary>
        public override bool IsSupportDateTime
        {
            get { return true; }
        }

        /// <summary>
        /// The flag to indecate that the camera support format card
        /// </summary>
        public override bool IsSupportFormatCard
        {
            get { return false; }
        }
        /// <summary>
        /// The flag to indecate that the camera support personal function
        /// </summary>
        public override bool IsSupportPersonalFunction
        {
            get { return false; }
        }
        /// <summary>
        /// The flag to indecate that the camera support Live view
        /// </summary>
        public override bool IsSupportLiveView
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate that the camera support lens adjust
        /// </summary>
        public override bool IsSupportLensAdjust
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate that the camera support firmware version
        /// </summary>
        public override bool IsSupportFirmwareVersion
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate that the camera support transfer caption
        /// </summary>
        public override bool IsSupportTransferCaption
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate that the camera support AEB
        /// </summary>
        public override bool IsSupportAEB
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate that the camera support AEB type
        /// </summary>
        public override bool IsSupportAEBType
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate that the camera support AF Execute type
        /// </summary>
        public override bool IsSupportAfExecuteMode
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support mirror up setting.
        /// </summary>
        public override bool IsSupportMirrorUpSetting
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support imagemode LV setting.
        /// </summary>
        public override bool IsSupportImageModeLvSetting
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate the camera support picture partial download.
        /// </summary>
        public override bool IsSupportPartialDownloadEx
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate the camera support direct transfer capacity autoUI lock
        /// </summary>
        public override bool IsSupportPCHDDCapacityAutoUILock
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate the camera support receive eedback at end of LVRelease event.
        /// </summary>
        public override bool IsSupportSyncEndLiveView
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate the camera support star-rating settings.
        /// </summary>
        public override bool IsSupportRating
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support Displayinfo setting.
        /// </summary>
        public override bool IsSupportDispInfo
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate the camera support Audio Level Setting.
        /// </summary>
        public override bool IsSupportAudioLevel
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support FocusBKT setting
        /// </summary>
        public override bool IsSupportFocusBKTSetting
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support AllExpSimOFF
        /// </summary>
        public override bool IsSupportAllExpSimOFF
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support IntervalTimer and Rolling.Pitching Level functions.
        /// </summary>
        public override bool IsSupportRollingPitchingLevel
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support Save WB data to csv file functions.
        /// </summary>
        public override bool IsSupportSaveWBDFile
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support Image Cliping Rect functions.
        /// </summary>
        public override bool IsSupportImageClipingRect
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support Movie ServoAF settings.
        /// </summary>
        public override bool IsSupportMovieServoAF
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indicate the camera support Attenuator settings.
        /// </summary>
        public override bool IsSupportAttenuator
        {
            get { return false; }
        }
        /// <summary>
        /// The flag to indicate the camera support Magnify Multi TvAF functions.
        /// </summary>
        public override bool IsSupportMultiTvAF
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate the camera renfer to PSEdit setting.
        /// </summary>
        public override bool IsSupportPSEdit
        {
            get { return false; }
        }

        /// <summary>
        /// The flag to indicate the camera support Camera support check.
        /// </summary>
        public override bool IsSupportCameraSupportCheck
        {
            get { return true; }
        }

        /// <summary>
        /// The flag to indicate the camera support bulbTimer functions.
        /// </summary>
        public override bool IsSupportBulbTimer
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate the camera support IPTC functions.
        /// </summary>
        public override bool IsSupportIPTC
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate the camera support ENST functions.
        /// </summary>
        public override bool IsSupportENST
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate the camera support Movie-HFR Setting functions.
        /// </summary>
        public override bool IsSupportMovieHFRSetting
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate the camera support Shutter type Auto/Mech setting.
        /// </summary>
        public override bool IsSupportShutterType
        {
            get { return true; }
        }

        /// <summary>
        /// The flag to indecate the camera support AF/MF Operation Setting.
        /// </summary>
        public override bool IsSupportAFOperationSetting
        {
            get { return true; }
        }

        /// <summary>
        /// The flag to indecate the camera support liveview image quality setting.
        /// </summary>
        public override bool IsSupportLvQualitySetting
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate the camera support Pre-record movie setting.
        /// </summary>
        public override bool IsSupportPreRecSetting
        {
            get { return true; }
        }
        /// <summary>
        /// The flag to indecate the camera support Power zoom setting.
        /// </summary>
        public override bool IsSupportPowerZoom
        {
            get { return true; }
        }

        /// <summary>
        /// The flag to indicate the camera support face priority AE setting.
        /// </summary>
        public override bool IsSupportFacePriorityAESetting
        {
            get { return true; }
        }

        /// <summary>
        /// The flag to indasate if the camera UI lock can be cancelled randomly when the camera is used only directtransfer
        /// </summary>
        public override bool IsSupportCCAPIUsageCount
        {
            get { return true; }
        }

        /// <summary>
        /// The flag to indasate if the camera supports HDR->Clog setting and view assist setting.
        /// </summary>
        public override bool IsSupportHdrClogViewAssistSetting
        {
            get { return true; }
        }

        /// <summary>
        /// The flag to indasate if the camera supports downloding and uploading custom pictures.
        /// </summary>
        public override bool IsSupportCustomPicture
        {
            get { return true; }
        }

        /// <summary>
        /// The max number of bracket value.
        /// </summary>
        public override uint MaxBracketValue
        {
            get { return 3; }
        }
        /// <summary>
        /// The value of Max date.
        /// </summary>
        public override DateTime MaxDate
        {
            // Together with MinDate, this bounds the date and time values that can be set on the
            // camera.
            get { return new System.DateTime(2050, 12, 31, 23, 59, 59); }
        }


        /// <summary>
        /// The value of Min date.
        /// </summary>
        public override DateTime MinDate
        {
            get { return new System.DateTime(2024, 1, 1, 00, 00, 00); }
        }

        /// <summary>
        /// The number of battery segment value.
        /// </summary>
        public override int BatterySegment
        {
            get { return 4; }
        }
        #endregion

        #region Image data size
        /// <summary>
        /// The Size of large size JPEG
        /// </summary>
        public override Size LargeJpegSize
        {
            get { return new Size(6000, 4000); }
        }
        /// <summary>
        /// The Size of middle1 JPEG
        /// </summary>
        public override Size MiddleJpegSize
        {
            get { return new Size(3984, 2656); }
        }
        /// <summary>
        /// The Size of middle JPEG
        /// </summary>
        public override Size Middle1JpegSize
        {
            // A (0, 0) size marks a size this model does not provide.
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// The Size of middle JPEG
        /// </summary>
        public override Size Middle2JpegSize
        {
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// The Size of small size JPEG
        /// </summary>
        public override Size SmallJpegSize
        {
            get { return new Size(2976, 1984); }
        }
        /// <summary>
        /// The Size of small size Jpg(M9 only)
        /// </summary>
        public override Size Small2JpegSize
        {
            get { return new Size(2400, 1600); }
        }
        /// <summary>
        /// The Size of RAW image data
        /// </summary>
        public override Size RawSize
        {
            get { return new Size(6000, 4000); }
        }
        /// <summary>
        /// The Size of RAW image data
        /// </summary>
        public override Size MiddleRawSize
        {
            get { return new Size(0, 0); }
        }
        /// <summary>
        /// The Size of RAW image data
        /// </summary>
        public override Size SmallRawSize
        {
            get { return new Size(0, 0); }
        }
        #endregion

        #region value
        /// <summary>
        /// The ISO value in normal ISO L mode.
        /// </summary>
        public override uint IsoValueL
        {
            get { return 0x40; }
        }
        /// <summary>
        /// The ISO value in normal ISO H mode.
        /// </summary>
        public override uint IsoValueH
        {
            // 0 means this model has no ISO H value.
            get { return 0x0; }
        }
        /// <summary>
        /// The ISO value in normal ISO H1 mode.
        /// </summary>
        public override uint IsoValueH1
        {
            get { return 0xA0; }
        }
        /// <summary>
        /// The ISO value in normal ISO H2 mode.
        /// </summary>
        public override uint IsoValueH2
        {
            get { return 0xA8; }
        }
        #endregion

        #region String
        /// <summary>
        /// Slot1 type string.
        /// </summary>
        public override string VolumeLabelSlot1
        {
            get { return "CFe1:"; }
        }
        /// <summary>
        /// Slot2 type string.
        /// </summary>
        public override string VolumeLabelSlot2
        {
            get { return "CFe2:"; }
        }
        #endregion

        #region Color
        public override Color colorJustFocusQuickAf
        {
            get { return Color.FromArgb(0, 170, 0); }
        }
        #endregion
    #endregion

        /// <summary>
        /// Maps a special property name to its cached custom function value; names not listed here
        /// give null, unlike getCastomFuctionValue, which gives 0 for a known but unset ID.
        /// </summary>
        public override object SpecialProperty(string specialProperty)
		{
			switch (specialProperty)
			{
                case "aspect":
                    return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "bracketing sequence":
					return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
				case "number of bracketed shots":
					return getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
				// No access name is set for this ID in cfn and it is not handled in
				// DownloadSpecialProperty, so this value is only filled when something else stores
				// it through setProperty.
				case "expLevelInc":
					return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
			}

			return null;
		}

		#region CustomFun
		private object getCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
			{
				// Entries whose value is still null are skipped, so an ID is only reported after
				// setProperty has filled it.
				if (cfn[i].id == id && cfn[i].value != null)
				{
					// A one-element value is returned as a boxed Int32 rather than an array, so
					// callers must handle both an int and an Int32[] result.
					if (cfn[i].value.Length == 1)
						return cfn[i].value[0];
					else
						return cfn[i].value;
				}
			}
			// Returns 0 both for an ID not in cfn and for one that has not been downloaded yet, so
			// callers cannot tell an unset function from a stored value of 0.
			return 0;
		}
		private bool isCastomFuctionValue(CFnEx id)
		{
			for (int i = 0; i < cfn.Length; i++)
			{
				// True only once a value has been stored for the ID; a listed but never downloaded
				// ID gives false.
				if (cfn[i].id == id && cfn[i].value != null)
					return true;

			}
			return false;
		}
		#endregion

		#region connect EDSDK
		public override object getProperty(uint propertyID, int param)
		{
			// Custom function values are kept per ID in cfn; every other property falls through to
			// the base class.
			if (propertyID == EDSDK.PropID_CFn)
			{
				// For the custom function property, param carries the CFnEx ID rather than an SDK
				// parameter, and the value comes from the local cfn cache, not from the camera.
				CFnEx id = (CFnEx)param;
				return getCastomFuctionValue(id);
			}
			else
			{
				return base.getProperty(propertyID, param);
			}
		}

		public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
		{
			if (propertyID == EDSDK.PropID_CFn)
			{
				string access = String.Empty;
				CFnEx id = (CFnEx)param;
				for (int i = 0; i < cfn.Length; i++)
				{
					if (cfn[i].id == id)
					{
						// The value array is sized by the write for this ID and allocated again
						// whenever a later write reports a different size.
						if (cfn[i].value == null || cfn[i].value.Length != size / 4)
							cfn[i].value = new Int32[size / 4];

						// Copies size / 4 Int32 values, so size is taken as a byte count in whole
						// 4-byte units; a size of 10 copies 2 values and drops the last 2 bytes.
						// The array always matches size / 4, so the copy fills it exactly.
						Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
						if ((cfn[i].access != ""))
						{
							access = cfn[i].access;
						}
						// IDs in cfn are expected to be unique; only the first matching entry is
						// updated.
						break;
					}
				}
				// notify handlers of the property change
				if (access != String.Empty)
				{
					// The change event is raised only for entries built with an access name, and
					// it carries the value read back through getProperty, so handlers see a single
					// Int32 when one value was stored and the whole array otherwise.
					notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
				}
			}
			else
			{
				base.setProperty(propertyID, param, ptr, size);
			}
		}

		/// <summary>
		/// Reads the named custom function from the camera into the local cache and returns the SDK
		/// error code; names not listed return 0 without any SDK call.
		/// </summary>
		public override uint DownloadSpecialProperty(string specialProperty)
		{
			switch (specialProperty)
			{
                case "aspect":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "IsButtonSwapDepthOfFieldPreview":
                    // The button swap settings are reported as done without any SDK call on this
                    // model.
                    return 0x0U;
                case "IsButtonSwapAFON":
                    return 0x0U;
                case "bracketing sequence":
					return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.BRACKETING_SEQUENCE);
				case "number of bracketed shots":
					return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "iptc":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION);
            }

            return 0;
		}

		/// <summary>
		/// Writes the named custom function to the camera and returns the SDK error code; only
		/// "aspect" and "iptc" are writable here, and other names return 0 without any SDK call.
		/// </summary>
		public override uint UploadSpecialProperty(string specialProperty, int size, object data)
		{
			switch (specialProperty)
			{
                case "aspect":
                    return uploadSpecialProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data);
                case "iptc":
                    return uploadSpecialProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.ADD_IPTC_INFORMATION, size, data);
            }

            return 0;
		}

		private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
		{
			uint err = 0;
			int size = 0;
			EDSDK.EdsDataType datatype = EDSDK.EdsDataType.Unknown;
			if (err == EDSDK.EDS_ERR_OK)
			{
				// Asks the SDK for the byte size first, so the buffer below matches what the
				// camera reports for this custom function.
				err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out datatype, out size);
			}

			if (err == EDSDK.EDS_ERR_OK)
			{
				//変数用のIntPtrメモリ確保
				IntPtr pData = Marshal.AllocHGlobal(size);
				//情報取得
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, pData);
				// The data is stored locally through setProperty only on success, which also
				// raises the change notification for entries that have an access name.
				if (err == EDSDK.EDS_ERR_OK)
				{
					// The buffer is freed right after this call, so setProperty must copy the data
					// out before returning; Marshal.Copy into cfn does that.
					setProperty(propertyID, param, pData, size);
				}
				//メモリ開放
				Marshal.FreeHGlobal(pData);
			}

			// Returns the SDK error code from the size query or the data read; EDS_ERR_OK means
			// the local cache was updated.
			return err;
		}

		private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
		{
			uint err = EDSDK.EDS_ERR_OK;

			// Set
			if (err == EDSDK.EDS_ERR_OK)
			{
				// Sends the caller's data and size straight to the camera; the local cfn cache is
				// not updated here, so getProperty keeps the old value until the property is
				// downloaded again.
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}

			return err;
		}
		#endregion

        /// <summary>
        /// One cached custom function: its ID, the special property name used for change events
        /// (empty means no event is raised), and the last value read as Int32 words, which stays
        /// null until the first download.
        /// </summary>
        private struct CustomFunction
        {
            /// <summary>
            /// ID
            /// </summary>
            public CFnEx id;
            /// <summary>
            /// Name of specialProperty for Access Order
            /// </summary>
            public string access;
            /// <summary>
            /// The value of a CustumFunction
            /// </summary>
            public Int32[] value;
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="id">The ID of the CustomFunction.</param>
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                access = "";
                value = null;
            }

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="id">The ID of the CustomFunction.</param>
			public CustomFunction(CFnEx id, string access)
			{
				this.id = id;
				this.access = access;
				value = null;
			}
		}
		/// <summary>
		/// The custom functions this model handles; only IDs listed here can be cached by
		/// setProperty. The access names must match the strings used in SpecialProperty and
		/// DownloadSpecialProperty for change events to reach their handlers.
		/// </summary>
		CustomFunction[] cfn = new CustomFunction[]
		{
			new CustomFunction(BellaLin.CFnEx.EXPOSURE_LEVEL_INCREMENTS),
			new CustomFunction(BellaLin.CFnEx.ISOSPEED_SETTING_INCREMENTS),
			new CustomFunction(BellaLin.CFnEx.SET_ISO_SPEED_RANGE),
			new CustomFunction(BellaLin.CFnEx.BRACKETING_AUTO_CANCEL),
            new CustomFunction(BellaLin.CFnEx.BRACKETING_SEQUENCE, "bracketing sequence"),
            new CustomFunction(BellaLin.CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots"),
			new CustomFunction(BellaLin.CFnEx.SAFETY_SHIFT),
			new CustomFunction(BellaLin.CFnEx.WARNINGS_IN_VIEWFINDER),
			new CustomFunction(BellaLin.CFnEx.LV_SHOOTING_AREA_DISPLAY),
			new CustomFunction(BellaLin.CFnEx.CUSTOM_CONTROLS),
			new CustomFunction(BellaLin.CFnEx.DIAL_DIRECTION_DURING_TV_AV),
			new CustomFunction(BellaLin.CFnEx.MULTI_FUNCTION_LOCK),
			new CustomFunction(BellaLin.CFnEx.ADD_ORIGINAL_DECISION_DATA),
            new CustomFunction(BellaLin.CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect"),
			new CustomFunction(BellaLin.CFnEx.DEFAULT_ERASE_OPTION),
            new CustomFunction(BellaLin.CFnEx.ADD_IPTC_INFORMATION, "iptc")
        };
	}
}
