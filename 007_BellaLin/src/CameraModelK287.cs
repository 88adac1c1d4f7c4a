/*
 * Supplies this camera model's fixed capabilities, image sizes and limits to the shared
 * CameraModel base, and keeps a local cache of custom-function values read from the camera through
 * EDSDK. DownloadSpecialProperty maps a name to a CFn parameter, downloadSpaeicalProperty fetches
 * its bytes with EdsGetPropertySize and EdsGetPropertyData, and setProperty copies them into the
 * cfn table and notifies listeners for named entries. getProperty, SpecialProperty, IsMirrorUp,
 * the CFn_ properties and the IsButtonSwapAFON check all read that cache, so they see 0 until the
 * matching function has been stored. Only mirror lockup can be written back, and that write
 * bypasses the cache.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin
{
	class CameraModelK287 : CameraModel
	{
		///<summary>ミラーアップ有無か</summary>
		public override bool IsMirrorUp
		{
			get
			{
				// 0 before the mirror-lockup function is stored, so the result starts false. The
				// int cast needs a one-element value.
				if((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP)==0) return false;
				// Any nonzero EvfOutputDevice overrides an enabled lockup and gives false.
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
        public override int TypeOfMovieFrame { get { return 1; } }
        public override int TypeOfViewTypeSelect { get { return 2; } }
        public override int TypeOfZoomRect { get { return 1; } }
        public override int TypeOfAspectData { get { return 1; } }

		//EvfZoomPosition rect
		public override int EvfZoomStepX { get { return 68; } }
		public override int EvfZoomStepY { get { return 70; } }

        //IsdTransferMovieDuringDownloadSupported
        public override bool IsSupportDirectTransder { get { return false; } }

		//IsSupportMovieFunction
        public override bool IsSupportMovie { get { return true; } }
        public override bool IsSupportVirtualMovieCtrl { get { return true; } }
		public override bool IsSupportAEModeMovie { get { return true; } }
        public override bool IsSupportAspect { get { return true; } }
        public override bool IsSupportBulb { get { return true; } }
        public override bool IsSupportEU1 { get { return false; } }
        public override bool IsSupportImageModeLvAutoOff { get { return false; } }
		public override bool IsSupportMeteringTvAv { get { return true; } }
		public override bool IsSupportLensAdjust { get { return true; } }
		public override bool IsDPlus { get { return true; } }
        public override bool IsExposureComp2Step { get { return false; } }	//2012.01.13表記値と実体に相違あり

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
        public override int selfTimerIconIndex { get { return 3; } }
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

        public override bool IsSupportBasicPlusFunction { get { return true; } }
        public override bool IsSupportSyncEndLiveView { get { return true; } }

        public override bool IsSupportRating { get { return true; } }

        public override uint MaxBracketValue { get { return 3; } }

        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        public override DateTime MinDate { get { return new DateTime(2010, 1, 1, 0, 0, 0); } }

        //CameraPowerInformationCommand
        public override int BatterySegment { get { return 4; } }

		//DownloadImageCommand
        public override Size LargeJpegSize { get { return new Size(5184, 3456); } }	//180万CF1500万SF
        /// <summary>
        /// Each JPEG and RAW size keeps a 3:2 ratio, e.g. 3456/2304 = 1.5. The two numbered middle
        /// JPEG variants report 0 by 0.
        /// </summary>
        public override Size MiddleJpegSize { get { return new Size(3456, 2304); } }
        public override Size Middle1JpegSize { get { return new Size(0, 0); } }
        public override Size Middle2JpegSize { get { return new Size(0, 0); } }
        public override Size SmallJpegSize { get { return new Size(2592, 1728); } }
        public override Size RawSize { get { return new Size(5184, 3456); } }
        /// <summary>
        /// RAW has three sizes here, each also 3:2: 5184x3456, 3888x2592 and 2592x1728.
        /// </summary>
        public override Size MiddleRawSize { get { return new Size(3888,2592); } }
        public override Size SmallRawSize{ get{ return new Size(2592, 1728);}}

		//iso_hl
		public override uint IsoValueL { get { return 0x40; } }//ISO 64 -
		public override uint IsoValueH { get { return 0x80; } }//ISO 128 -

        // 自動で色が変わるが一部の色だけ固定じゃなく指定にしているのでここに記述
        public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0x00,0xAA, 0x00); } }

        //0790のST側ファームに合わせて以下を追加
        //CameraInformationCommand
        public override object SpecialProperty(string specialProperty)
        {
            // Answers from local state without contacting the camera. Unlisted names give null, so
            // callers must check for it.
            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    {
                        // Depends only on the base class's EvfViewType: exactly 1 gives 1, every
                        // other value gives 0. Any cached CFn value is ignored.
                        return EvfViewType == 1 ? 1 : 0;
                    }
                case "aspect":
                    {
                        // Fixed at 0 even though IsSupportAspect is true for this model.
                        return 0;
                    }
                case "highlight tone priority":
                    {
                        // Hands back the cached object as stored: a boxed int for one element, the
                        // int[] otherwise, or 0 before any download.
                        return getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
                    }
                default:
                    return null;
            }
        }
        /// <summary>
        /// Fixed at 0; nothing is looked up.
        /// </summary>
        public int CFn_AddAaspectRatioInformation { get { return 0;}}
        /// <summary>
        /// These casts give 0 before a download and require a one-element value after one, because
        /// longer values come back as int[].
        /// </summary>
        public int CFn_MirrorLockup { get { return (int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP); } }
        public int CFn_HighIsoSpeedNoiseReduction { get { return (int)getCastomFuctionValue(CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION); } }

        //Generalでgetした特殊情報の取得
        private object getCastomFuctionValue(CFnEx id)
        {
            // The first entry with a matching id and a non-null value wins. Entries not yet filled
            // are skipped, which leads to the 0 fallback.
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id
                    && cfn[i].value != null)
                {
                    // One element is unwrapped so callers can cast to int. An empty array, left by
                    // a size under 4 bytes, is returned as the array.
                    if (cfn[i].value.Length == 1)
                        return cfn[i].value[0];
                    else
                        return cfn[i].value;
                }
            }
            // The same 0 is returned for an unknown id and for an id not yet read,
            // indistinguishable from a stored 0.
            return 0;
        }

        public override object getProperty(uint propertyID, int param)
        {
            // CFn ids are answered from the cfn cache; other property IDs are delegated to the
            // base class.
            if (propertyID == EDSDK.PropID_CFn)
            {
                // param is reinterpreted as a CFnEx id; ids outside the table read as 0.
                CFnEx prm = (CFnEx)param;
                return getCastomFuctionValue(prm);
            }
            return base.getProperty(propertyID, param);
        }

        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            // CFn data is stored locally and the method returns before the base call, so the base
            // class never receives CFn writes.
            if (propertyID == EDSDK.PropID_CFn) 
            {
                // Filled only from a named matching entry; an empty value suppresses the
                // notification.
                string access = string.Empty;
                CFnEx prm = (CFnEx)param;
                // 定義済なら値を設定/
                for (int i = 0; i < cfn.Length; i++)
                {
                    // Stops at the first id match; an id missing from the table is discarded
                    // without notice.
                    if (cfn[i].id == prm)
                    {
                        // size counts bytes and four bytes make one int, so 12 bytes give a
                        // three-element array. Any 1 to 3 leftover bytes are not copied. An array
                        // of the right length is reused.
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                        {
                            // 初回の定義はサイズから生成。
                            cfn[i].value = new int[size / 4];
                        }
                        // A later, different size gets a new array of that length.
                        Marshal.Copy(ptr, cfn[i].value, 0, size/4);
                        // Unnamed entries store silently without raising an event.
                        if (cfn[i].access != "")
                            access = cfn[i].access;
                        break;
                    }
                }
                if (access != string.Empty)
                {
                    // Listeners receive the name, the byte size and the value read back through
                    // getProperty. A stored [2] for highlight tone priority arrives as the int 2.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access, size, getProperty(propertyID, param)));
                }
                return;
            }
            base.setProperty(propertyID, param, ptr, size);
        }
        
        /// <summary>
        /// The return value is the EDSDK error code. Unhandled names give EDS_ERR_OK without any
        /// camera call.
        /// </summary>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    // The fetched value is stored only if 2064 matches an id in cfn.
                    // SpecialProperty for this name reads EvfViewType, not the cache.
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, 2064);
                case "mirrorup":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP);
                case "highlight tone priority":
                    return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
                case "IsButtonSwapAFON":
                    {
                        // Checks the cached shutter-button/AF-ON function without contacting the
                        // camera. Only 0, 1 and 3 pass with EDS_ERR_OK.
                        uint err = EDSDK.EDS_ERR_OK;
                        int buttonAFon = (int)getCastomFuctionValue(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON);
                        // Worked example: a cached 2 fails all three tests and returns 0x40001.
                        // Before any store, the lookup gives 0 and the check passes. The int cast
                        // needs a one-element value.
                        if (buttonAFon != 0 && buttonAFon != 1 && buttonAFon != 3)
                        {
                            err = 0x40001u;
                        }
                        return err;
                    }
                default:
                    return EDSDK.EDS_ERR_OK;
            }
        }
        /// <summary>
        /// Queries the byte size, allocates an unmanaged buffer of that size, reads into it, and
        /// routes the bytes through setProperty so caching and notification share one path.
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
                // Freeing right after setProperty works because setProperty copies the bytes into
                // its own int array.
                IntPtr data = Marshal.AllocHGlobal(size);
                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, data);
                // On a failed data read, the cache keeps its previous value and the error code is
                // passed up.
                if (err == EDSDK.EDS_ERR_OK)
                {
                    setProperty(propertyID, param, data, size);
                }
                Marshal.FreeHGlobal(data);
            }
            return err;
        }

        /// <summary>
        /// Sends data straight to the camera. The cfn cache is not touched, so local reads stay
        /// stale until the next download of that function.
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
            // Mirror lockup is the only writable name; every other name returns EDS_ERR_OK with
            // nothing sent.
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
        //[CFn_SetISOSpeedRange]ISO感度設定域
        //  0: Off, 1: On
        //[CFn_BracketingAutoCancel] CFn 15	1D Mark III ●	●	●	●	15 ●	●	●	●	XTi ●	●	●	●	XSi ●	●	●
        //自動露出微修正ブラケット時のキャンセル
        //  0: Cancel, 1: Continue
        //[CFn_BracketingSequence]  CFn 16	1D Mark III ●	●	●	●	15 ●	●	●	●	XTi ●	●	●	●	XSi ●	●	●
        //自動露出微修正ブラケットの順序
        //  0: 0→-→+, 1: -→0→+
        //[CFn_SafetyShift] CFn 18	1D Mark III ●	●	●	●	15 ●	●	●	●	XTi ●	●	●	●	XSi ●	●	●
        //0: Disable, 1: Enable
        //[CFn_FlashSyncSpeedInAvMode] CFn 19 Y 3142  ef 320 ●	●	●
        //  0: Auto, 1: 1/200 sec. (Fixed) Auto,   
        //[CFn_LongExpNoiseReduction] CFn 24 Y 81
        //  0: Off, 1: Auto
        //[CFn_HighISOSpeedNoiseReduction] CFn 25Y49k5/270 1D Mark III ●	●	●	●	15 ●	●	●	●
        //  0: Standard, 1: High, 3: Low, 4: Off
        //[CFn_HighlightTonePriority] CFn 26Y1637
        //  0: Disable, 1: Enable
        //[CFn_LensDriveWhenAFImpossible] CFn 32	1D Mark III
        //  0: Continue focusing, 1: Stop focusing
        //[CFn_SelectAFArea] CFn 33	1D Mark III ●	●	●	●
        //  0: Select via AF area selection button, 1: Select via Main Dial and AF area selection button,
        //  2: Select via Multi-controller and AF area selection button, 3: Select via Quick Control Dial and AF area selection button
        //[CFn_InfoDispFrmDefaultDispUltrosonic] CFn 34	y 1617
        //  0: Default display, 1: Ultrasonic display,   
        //[CFn_AFAssistBeam] CFn 37Y171
        //  0: Emits, 1: Does not emit, 2: IR AF assist beam only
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
        //[CFn_SetDialDirectionDuringTvAV] CFn 90 15	y 2644	1　15　k25D			
        //[CFn_SetFocusingScreen] CFn 90 1617
        //  0: EG-B Ground Focus Screen, 1: EC-D Night View Simulation Focus Screen,
        //  2: EC-I Gridline Focus Screen
        //[CFn_ADD_ORIG_DECISION_DATA] CFn 98 Y 354 ●	●	●	●
        //  0: Off, 1: On

        private struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;
            /// <summary>
            /// value starts null, which getCastomFuctionValue treats as not yet read. An entry
            /// without a name gets an empty access string and never notifies.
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
        /// Lists the custom functions this model caches, each null until setProperty fills it.
        /// Entries given a second argument notify listeners under that name; highlight tone
        /// priority and mirrorup match keys handled by DownloadSpecialProperty. Since elements are
        /// structs, changes must be made through cfn[i] to stick.
        /// </summary>
        CustomFunction[] cfn = new CustomFunction[]
		{
			new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
			new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
			new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),
			new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
			new CustomFunction(CFnEx.BRACKETING_SEQUENCE),
			new CustomFunction(CFnEx.SAFETY_SHIFT),
            new CustomFunction(CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE), 
            new CustomFunction(CFnEx.LONG_EXP_NOISE_REDUCTION),
			new CustomFunction(CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION),
			new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY 	,"highlight tone priority"),	  
			new CustomFunction(CFnEx.LENS_DRIVE_WHEN_AF_IMPOSSIBLE),
			new CustomFunction(CFnEx.SELECT_AF_AREA_SELEC_MODE 	,"select af area selec mode"),	  
			new CustomFunction(CFnEx.DISPLAY_SUPERIMPOSE),
			new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
            new CustomFunction(CFnEx.MIRROR_LOCKUP,"mirrorup"),
            new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON ),
			new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING ),
			new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
			new CustomFunction(CFnEx.FOCUSING_SCREEN),
            new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA)
		};
		#endregion
	}

}
