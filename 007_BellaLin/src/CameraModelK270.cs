/*
 * Describes one camera model to the rest of the program. Most members are fixed capability flags,
 * image sizes and limits that override the base CameraModel. The rest keep a per-model cache of
 * custom-function (CFn) values read from the camera through EDSDK. DownloadSpecialProperty maps a
 * special-property name to a CFn parameter, reads the raw bytes with EdsGetPropertySize and
 * EdsGetPropertyData, and hands them to setProperty, which stores them as int arrays in the cfn
 * table and raises a change notification for named entries. getProperty, SpecialProperty,
 * IsMirrorUp and the CFn_ properties read that cache without touching the camera, so they report 0
 * until a matching setProperty has run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin
{
	class CameraModelK270 : CameraModel
	{
		///<summary>ミラーアップ有無か</summary>
		public override bool IsMirrorUp
		{
			get
			{
				// Reads the cached mirror-lockup value, so this is false until setProperty has
				// stored it. The int cast needs the stored value to hold exactly one element,
				// because a longer value comes back as an int[] rather than a boxed int.
				if((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP)==0) return false;
				// Even with mirror lockup enabled, any nonzero EvfOutputDevice makes the property
				// false. Only lockup on together with EvfOutputDevice at 0 gives true.
				if(EvfOutputDevice!=0) return false;
				return true;
			}
		}

		///<summary>フラッシュ：スタンダードか</summary>
		public override bool IsSupportStroboSetting { get { return true; } }
		///<summary>フラッシュ：ワイヤレスか</summary>
		public override bool IsSupportStroboWirelessSetting { get { return false; } }
		///<summary>フラッシュ：ポップアップか</summary>
		public override bool IsSupportStroboPopup { get { return true; } }

		///<summary>ピクチャースタイルでのコントラストレンジに対応しているか</summary>
		public override bool IsSupportPictureStyleDescDef { get { return true; } }

		///<summary>フォーカスの中心点</summary>
		public override Point FocusCenterPoint { get { return new Point(-1, -1); } }

		// IsSupportedHDDInfo
		public override int TypeOfWFT { get { return 0; } }
		public override int TypeOfRelease { get { return 2; } }
		public override int TypeOfCopyright { get { return 2; } }
		public override int TypeOfMovieControl { get { return 1; } }
		public override int TypeOfMovieParam { get { return 1; } }
		public override int TypeOfViewTypeSelect { get { return 1; } }
		public override int TypeOfZoomRect { get { return 1; } }

		//EvfZoomPosition rect
		public override int EvfZoomStepX { get { return 68; } }
		public override int EvfZoomStepY { get { return 70; } }

		//IsdTransferMovieDuringDownloadSupported
		public override bool IsSupportDirectTransder { get { return false; } }

		//IsSupportMovieFunction
		public override bool IsSupportMovie { get { return true; } }
		public override bool IsSupportVirtualMovieCtrl { get { return true; } }
		public override bool IsSupportAEModeMovie { get { return true; } }
		/// <summary>
		/// Aspect support follows the base class's PhotoStudioMode: nonzero gives true, 0 gives
		/// false.
		/// </summary>
		public override bool IsSupportAspect { get { return PhotoStudioMode != 0; } }
		public override bool IsSupportBulb { get { return true; } }
		public override bool IsSupportEU1 { get { return false; } }
		public override bool IsSupportImageModeLvAutoOff { get { return false; } }
		public override bool IsSupportMeteringTvAv { get { return true; } }
		public override bool IsSupportLensAdjust { get { return true; } }
		public override bool IsDPlus { get { return true; } }
		public override bool IsExposureComp2Step { get { return true; } }

		//PF
		//LookingPersonalFunctionInformationCommand
		public override bool IsSupportMyMenu { get { return true; } }

		//ImageSettingsCommand
		public override bool IsSupportDevelopParam { get { return false; } }
		public override bool IsSupportPictureStyle { get { return true; } }
		public override bool IsSupportCustomWB { get { return false; } }
		public override bool IsSupportColorMatrix { get { return false; } }
		public override bool IsSupportJpegQuality { get { return false; } }
		public override bool IsSupportWhiteBalanceShift { get { return true; } }
		public override bool IsSupportManualWhiteBalance { get { return true; } }

		public override bool IsDriveModeLowIcon { get { return false; } }
		public override int selfTimerIconIndex { get { return 4; } }
		public override bool IsSupportOwnerName { get { return true; } }
		public override bool IsSupportDateTime { get { return true; } }
		public override bool IsSupportFormatCard { get { return false; } }
		public override bool IsSupportPersonalFunction { get { return false; } }
		public override bool IsSupportLiveView { get { return true; } }
		public override bool IsSupportFirmwareVersion { get { return true; } }
		public override bool IsSupportTransferCaption { get { return true; } }

        public override bool IsSupportAEB { get { return true; } }
        public override bool IsSupportAfExecuteMode { get { return true; } }
        public override bool IsSupportMirrorUpSetting { get { return true; } }
        public override bool IsSupportImageModeLvSetting { get { return true; } }
        public override bool IsSupportPartialDownloadEx { get { return true; } }
        public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }

        public override bool IsSupportSelectExpSim { get { return false; } }
        public override bool IsSupportSyncEndLiveView { get { return true; } }

        public override uint MaxBracketValue { get { return 2; } }

        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        public override DateTime MinDate { get { return new DateTime(2010, 1, 1, 0, 0, 0); } }

        //CameraPowerInformationCommand
        public override int BatterySegment { get { return 3; } }

        //DownloadImageCommand
        public override Size LargeJpegSize { get { return new Size(5184, 3456); } }	//180万CF1500万SF
        /// <summary>
        /// The large, middle and small JPEG sizes and the RAW size all keep a 3:2 ratio, for
        /// example 5184/3456 = 3456/2304 = 2592/1728 = 1.5. The two numbered middle variants report
        /// 0 by 0.
        /// </summary>
        public override Size MiddleJpegSize { get { return new Size(3456, 2304); } }
        public override Size Middle1JpegSize { get { return new Size(0, 0); } }
        public override Size Middle2JpegSize { get { return new Size(0, 0); } }
        public override Size SmallJpegSize { get { return new Size(2592, 1728); } }
        public override Size RawSize { get { return new Size(5184, 3456); } }
        public override Size SmallRawSize{ get{ return new Size(0,0);}}   //サムネールに戻されて廃止

        //iso_hl
        public override uint IsoValueL { get { return 0x40; } }//ISO 64 -
        public override uint IsoValueH { get { return 0x80; } }//ISO 128 -

        //0790のST側ファームに合わせて以下を追加
        //CameraInformationCommand
        public override object SpecialProperty(string specialProperty)
        {
            // Answers from local state only and never reads the camera here. Names without a case
            // give null, so callers must handle a null result.
            switch (specialProperty)
            {
                // Always 1, whatever value DownloadSpecialProperty may have read for the same
                // name.
                case "Live view exposure simulation":
                    {
                        return 1; // eos-kと同一とのこと
                    }
                case "aspect":
                    {
                        // Reported as 0 here regardless of PhotoStudioMode or IsSupportAspect.
                        return 0;
                    }
                case "highlight tone priority":
                    {
                        // Returns the raw cached object: a boxed int for a one-element value, the
                        // int[] for longer ones, or 0 before the first download.
                        return getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
                    }
                default:
                    return null;
            }
        }
        /// <summary>
        /// Fixed at 0 with no cache lookup.
        /// </summary>
        public int CFn_AddAaspectRatioInformation { get { return 0;}}
        /// <summary>
        /// Both CFn_ properties cast the cached object to int. They give 0 before any download and
        /// need a one-element value afterwards.
        /// </summary>
        public int CFn_MirrorLockup { get { return (int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP); } }
        public int CFn_HighIsoSpeedNoiseReduction { get { return (int)getCastomFuctionValue(CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION); } }

        //Generalでgetした特殊情報の取得
        private object getCastomFuctionValue(CFnEx id)
        {
            // Linear scan over the small cfn table. The first entry whose id matches and whose
            // value has been filled is used. An entry still null is passed over, so the scan ends
            // at the fallback 0.
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id
                    && cfn[i].value != null)
                {
                    // A single-element value is unwrapped to a boxed int so callers can cast it
                    // directly. Anything else, including an empty array left by a size below 4
                    // bytes, is returned as the array itself.
                    if (cfn[i].value.Length == 1)
                        return cfn[i].value[0];
                    else
                        return cfn[i].value;
                }
            }
            // Unknown ids and ids never loaded both yield 0, so callers cannot tell them apart
            // from a stored 0.
            return 0;
        }

        public override object getProperty(uint propertyID, int param)
        {
            // CFn reads are served from the cache and never reach the base class; every other
            // property ID goes to base.getProperty.
            if (propertyID == EDSDK.PropID_CFn)
            {
                // For CFn reads, param carries the custom-function id and is cast straight to
                // CFnEx; an id not in cfn gives 0.
                CFnEx prm = (CFnEx)param;
                return getCastomFuctionValue(prm);
            }
            return base.getProperty(propertyID, param);
        }

        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            // CFn writes are consumed here and return early, so base.setProperty never sees them.
            if (propertyID == EDSDK.PropID_CFn)
            {
                // Stays empty unless the matching entry has a name; only then is a notification
                // raised.
                string access = string.Empty;
                CFnEx prm = (CFnEx)param;
                // 定義済なら値を設定/
                for (int i = 0; i < cfn.Length; i++)
                {
                    // Ids not in the table are dropped without storage or notification.
                    if (cfn[i].id == prm)
                    {
                        // size is a byte count and each element is a 4-byte int, so 8 bytes give a
                        // two-element array. A size that is not a multiple of 4 loses its last 1
                        // to 3 bytes. The existing array is reused while its length still matches.
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                        {
                            // 初回の定義はサイズから生成。
                            cfn[i].value = new int[size / 4];
                        }
                        // Copies size / 4 ints into an array of that length.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        // Entries built with the one-argument constructor hold an empty name, so
                        // they raise no event.
                        if (cfn[i].access != "")
                            access = cfn[i].access;
                        break;
                    }
                }
                if (access != string.Empty)
                {
                    // The event carries the entry's name, the byte size and the value read back
                    // through getProperty, in the unwrapped form. For example, mirror lockup
                    // stored as [1] arrives as the int 1.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
                return;
            }
            base.setProperty(propertyID, param, ptr, size);
        }

        /// <summary>
        /// Returns the EDSDK error code of the read. Names with no case return EDS_ERR_OK without
        /// contacting the camera.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    // setProperty keeps this read only if 2064 matches an id in cfn. Whatever is
                    // stored, SpecialProperty still answers 1 for this name.
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 2064);
                case "mirrorup":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP);
                case "highlight tone priority":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
                default:
                    return EDSDK.EDS_ERR_OK;
            }
        }
        /// <summary>
        /// Two-step EDSDK read. First it queries the property's byte size, then it fetches that
        /// many bytes into an unmanaged buffer and passes them to setProperty, so the cache and
        /// listeners update in one place.
        /// </summary>
        uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            uint err = EDSDK.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType dataType = EDSDK.EdsDataType.Unknown;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out dataType, out size);
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                // The buffer can be freed right after setProperty because setProperty copies the
                // bytes into a managed array and keeps no pointer.
                IntPtr data = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, data);
                // A failed data read leaves the cache as it was, and its error code is returned to
                // the caller.
                if (err == EDSDK.EDS_ERR_OK)
                {
                    setProperty(propertyID, param, data, size);
                }
                Marshal.FreeHGlobal(data);
            }
            return err;
        }

        /// <summary>
        /// Writes the data to the camera directly and leaves the local cfn cache unchanged. Getters
        /// keep the old value until the function is downloaded again.
        /// </summary>
        uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = EDSDK.EDS_ERR_OK;
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            // Only mirror lockup can be written; other names return EDS_ERR_OK and send nothing.
            switch (specialProperty)
            {
                case "mirrorup":
                    return uploadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP, size, data);
                default:
                    return EDSDK.EDS_ERR_OK;
            }
        }

        #region Custom Function

        //[PROP_Custom_Function]カスタムファンクション Ver.1.0.0の追加内容
        //（2010年12月発表、EOS RAW initial firmware Ver. 1.0、Digital Photo Professional Ver. 3.8で有効）
        //Ev variableパラメータ
        //[CFn_ExposureLevelIncrements] CFn 13 露出レベルのインクリメント
        //  0: 1/3ステップ, 1: 1/2ステップ
        //[CFn_ISOSpeedSettingIncrements]CFn 14 ISO感度設定のインクリメント
        //  0: 1/3ステップ, 1: 全段
        //[CFn_FlashSyncSpeedInAvMode] CFn 19 Y 3142  ef 320 ●	●	●
        //  0: Auto, 1: 1/200 sec. (Fixed) Auto,   
        //[CFn_LongExpNoiseReduction] CFn 24 Y 81
        //  0: Off, 1: Auto
        //[CFn_HighISOSpeedNoiseReduction] CFn 25Y49k5/270
        //  0: Standard, 1: High, 3: Low, 4: Off
        //[CFn_HighlightTonePriority] CFn 26Y1637
        //  0: Disable, 1: Enable
        //[CFn_AFAssistBeam] CFn 37Y171
        //  0: Emits, 1: Does not emit, 2: IR AF assist beam only

        //movie
        // 0: default ,  1: movie
        //[CFn_MirrorLockUp] CFn 38Y2279k5/270
        //  0: Disable, 1: Enable
        //[CFn_AddAspectRatioInformation] CFn 82 Y 1089 jpg
        //  0: Off, 1: On
        //[CFn_ShutterButtonAFOnButton] CFn 84Y130k5/270
        //  0: Shutter AF / *SET: Metering,
        //  1: Shutter AF / AF-ON: AF start, Metering, 2: Metering / *SET: AF-ON,
        //  3: Metering / AF-ON: AF start
        //[CFn_SetButtonWhenShootingInTvAVMode] CFn 85Y131
        //  0: Default, 1: Change Picture Style, 2: Flash Exposure Compensation setting
        //[CFn_ADD_ORIG_DECISION_DATA] CFn 98 Y 354 ●	●	●	●
        //  0: Off, 1: On

        private struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;
            /// <summary>
            /// Every field is assigned explicitly; value starts null to mark the function as not
            /// yet read, which getCastomFuctionValue treats as absent.
            /// </summary>
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                this.access = "";
                this.value = null;
            }
            public CustomFunction(CFnEx id, string access)
            {
                this.id = id;
                this.access = access;
                this.value = null;
            }
        }
        /// <summary>
        /// Holds the custom functions this model caches, one entry per id, each null until
        /// setProperty fills it. The second constructor argument is the name used for change
        /// notifications and matches the keys handled by DownloadSpecialProperty. Elements are
        /// structs, so updates take effect only through cfn[i]; a copied local would leave the
        /// table unchanged.
        /// </summary>
        CustomFunction[] cfn = new CustomFunction[]
		{

			new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
			new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE),
            new CustomFunction(CFnEx.LONG_EXP_NOISE_REDUCTION),
			new CustomFunction(CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION),
            new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY 	,"highlight tone priority"),
			new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
            new CustomFunction(CFnEx.MIRROR_LOCKUP,"mirrorup"),
            new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON ),
			new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING ),
            new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON),
            new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA)
		};

        #endregion
	}
}
