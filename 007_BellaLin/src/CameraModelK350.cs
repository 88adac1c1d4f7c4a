/*
 * Describes one camera model: a fixed set of capability flags, type selectors, image sizes and
 * limits, plus a table of custom-function values (cfn) that is read and written through the
 * special-device property id. To fetch a value, DownloadSpecialProperty maps a name to a CFnEx id,
 * and downloadSpaeicalProperty asks EDSDK for the size, reads the data into an unmanaged buffer
 * and passes it to setProperty. setProperty copies the data as ints into the matching cfn entry
 * and, when that entry has an access name, raises a change notification. SpecialProperty and
 * getProperty only read cfn, so a value reads as 0 until it has been downloaded or set.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using EDSDKLib;

#pragma warning disable 1591 // コメントを挿入してください

namespace BellaLin
{
    #region CameraModelK350
    /// <summary>
    /// Most members are constant overrides; the only mutable state is the cfn table, whose entries
    /// are filled in place by setProperty.
    /// </summary>
    class CameraModelK350 : CameraModel
    {
        public override bool IsSupportEU3 { get { return true; } }
        /// <summary>
        /// True only when MirrorUpSetting is nonzero and EvfOutputDevice is 0, for example 1 and 0;
        /// any nonzero EvfOutputDevice makes it false whatever the mirror setting is.
        /// </summary>
        public override bool IsMirrorUp { get { return ((MirrorUpSetting != 0) && (EvfOutputDevice == 0)); } }  // ミラーアップ設定かつ、液晶表示している時はfalse
        public override bool IsSupportPictureStyleAuto { get { return true; } }
        public override bool IsSupportStroboSetting { get { return true; } }
        public override bool IsSupportStroboWirelessSetting { get { return false; } }
        public override bool IsSupportStroboPopup { get { return true; } }
        public override bool IsSupportPictureStyleDescDef { get { return true; } }
        public override bool IsSupportWorldtime { get { return true; } }
        public override bool IsSupportBGM { get { return true; } }
        public override bool IsSupportLvMeteringModeSetting { get { return true; } }
        public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }
        public override bool IsSupportStroboSetting2 { get { return true; } }
        public override bool IsSupportEFS { get { return true; } }
        public override Point FocusCenterPoint { get { return new Point(-1, -1); } }
        public override int TypeOfWFT { get { return 5; } }
        public override int TypeOfRelease { get { return 2; } }
        public override int TypeOfMovieControl { get { return 2; } }
        public override int TypeOfMovieParam { get { return 1; } }
        public override int TypeOfMovieFrame { get { return 1; } }
        public override int TypeOfViewTypeSelect { get { return 3; } }
        public override int TypeOfZoomRect { get { return 1; } }
        public override int TypeOfAEModeIcon { get { return 1; } }
        public override int EvfZoomStepX { get { return 68; } }
        public override int EvfZoomStepY { get { return 70; } }
        public override bool IsSupportDirectTransder { get { return false; } }    // K19に制御コードに修正がはいりました。ファイル破壊が起こるので
        // ＤＴをオレンジボタンを押しても起動しないようにします。
        public override bool IsSupportMovie { get { return true; } }
        public override bool IsSupportVirtualMovieCtrl { get { return true; } }
        public override bool IsSupportAspect { get { return true; } }
        public override bool IsSupportBulb { get { return true; } }
        public override bool IsSupportEU1 { get { return false; } }
        public override bool IsSupportImageModeLvAutoOff { get { return false; } }
        /// <summary>
        /// Not fixed here: it returns whatever the inherited IsSupportWebServise reports, so both
        /// flags always agree.
        /// </summary>
        public override bool IsSupportPelneZaWebServise { get { return IsSupportWebServise; } }
        public override int TypeOfCopyright { get { return 2; } }
        public override int TypeOfAFSelectFocusArea { get { return 1; } }
        public override int TypeOfMirrorUpSetting { get { return 1; } }
        public override int TypeOfHighLightTonePriority { get { return 1; } }
        public override int TypeOfUserDefautPictureStyle { get { return 1; } }
        public override int TypeOfAspectData { get { return 1; } }
        public override int TypeOfHistogram { get { return 1; } }
        public override int TypeOfEvfAFString { get { return 1; } }
        public override int TypeOfMultiAspectLvImage { get { return 1; } }
        public override int TypeOfAFButtonSwapMssage { get { return 1; } }
        public override int TypeOfMovieContainer { get { return 1; } }
        public override int TypeOfHdrSetting { get { return 2; } }
        public override int TypeOfLevel { get { return 1; } }
        public override int TypeOfPhotoInMovieFailerMsg { get { return 1; } }      // 動画撮影中の写真撮影UIロックレスポンスメッセージの方法
        public override int TypeOfWB_AutoKind { get { return 1; } }
        public override bool IsSupportMeteringTvAv { get { return true; } }
        public override bool IsExposureComp2Step { get { return false; } }
        public override bool IsSupportMyMenu { get { return false; } }
        public override bool IsSupportDevelopParam { get { return false; } }
        public override bool IsSupportPictureStyle { get { return true; } }
        public override bool IsSupportCustomWB { get { return false; } }
        public override bool IsSupportColorMatrix { get { return false; } }
        public override bool IsSupportJpegQuality { get { return false; } }
        public override bool IsSupportWhiteBalanceShift { get { return true; } }  // WB-SHIFTに対応しています
        public override bool IsSupportManualWhiteBalance { get { return true; } }  // 手動WBに対応しています（7D Markの動画機能で要望）
        public override bool IsDriveModeLowIcon { get { return false; } }          // ドライブモードの速度設定マーク;
        public override int selfTimerIconIndex { get { return 3; } }               // ドライブモードのセルフティマーマーク
        public override bool IsSupportOwnerName { get { return true; } }
        public override bool IsSupportDateTime { get { return true; } }
        public override bool IsSupportFormatCard { get { return false; } }         // CF CDカードカードフォーマット機能を持っている
        public override bool IsSupportPersonalFunction { get { return false; } }   // カメラのパーソナルファンクションに設定してもＱｖから呼び出すと無視される
        public override bool IsSupportLiveView { get { return true; } }
        public override bool IsSupportLensAdjust { get { return true; } }          // カメラがサポートしていない場合はfalse
        public override bool IsSupportFirmwareVersion { get { return true; } }
        public override bool IsSupportTransferCaption { get { return false; } }
        public override bool IsSupportAEB { get { return true; } }                 // AEBのサポートの有無
        public override bool IsSupportAEBType { get { return true; } }             // AEB対応をタイプ分別する
        public override bool IsSupportAfExecuteMode { get { return true; } }       // AFの実行モードの対応
        public override bool IsSupportMirrorUpSetting { get { return true; } }     // MirroUp設定の対応
        public override bool IsSupportImageModeLvSetting { get { return true; } }
        public override bool IsSupportPartialDownloadEx { get { return true; } }   // 部分的なダウンロードをサポート
        public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }     // PC HID Capacity的なものがUIロックで自動的に送られてくる
        public override bool IsSupportBasicPlusFunction { get { return true; } }   // Basic スタイルで設定中に写真撮影スタイルへそのまま変更すると〜〜〜
        public override bool IsSupportSyncEndLiveView { get { return true; } }     // このフラグがたっているモデルはリモートライブビューを終了してアプリケーションが終了するまでの間Syncを送り続けないとならない
        public override bool IsSupportRating { get { return true; } }              // プロテクトの操作と共にレーティングの操作もある
        public override bool IsSupportDispInfo { get { return true; } }            // Dialogの操作時Info表示を行う
        public override bool IsSupportAudioLevel { get { return true; } }          // オーディオレベルを使っている
        public override bool IsSupportHDRSetting { get { return true; } }
        public override bool IsSupportAllExpSimOFF { get { return true; } }        // Offにしても暗くない
        public override bool IsSupportRollingPitchingLevel { get { return true; } }
        public override bool IsSupportImageClipingRect { get { return true; } }    // 5D3やLTではフォーカス枠は送られてこない
        public override bool IsSupportCameraSupportCheck { get { return true; } }
        public override bool IsSupportMovieServoAF { get { return true; } }        // 動画サーボAFをサポート
        public override bool IsSupportAttenuator { get { return true; } }
        public override bool IsSupportMultiTvAF { get { return true; } }
        public override bool IsSupportLVCreativeFilters { get { return true; } }
        public override uint MaxBracketValue { get { return 3; } }
        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
        public override DateTime MinDate { get { return new DateTime(2016, 1, 1, 0, 0, 0); } }
        public override int BatterySegment { get { return 4; } }
        /// <summary>
        /// Every nonzero size here has a 3:2 ratio, for example 6000/4000, 3984/2656, 2976/1984 and
        /// 4536/3024; Middle1 and Middle2 return an empty 0x0 Size.
        /// </summary>
        public override Size LargeJpegSize { get { return new Size(6000, 4000); } }
        public override Size MiddleJpegSize { get { return new Size(3984, 2656); } }
        public override Size Middle1JpegSize { get { return new Size(0, 0); } }
        public override Size Middle2JpegSize { get { return new Size(0, 0); } }
        public override Size SmallJpegSize { get { return new Size(2976, 1984); } }
        public override Size RawSize { get { return new Size(6000, 4000); } }
        public override Size MiddleRawSize { get { return new Size(4536, 3024); } }
        public override Size SmallRawSize { get { return new Size(3000, 2000); } }
        public override uint IsoValueL { get { return ((uint)64); } }
        public override uint IsoValueH { get { return ((uint)136); } }
        public override uint IsoValueH1 { get { return ((uint)0); } }
        public override uint IsoValueH2 { get { return ((uint)0); } }
        /// <summary>
        /// FromArgb with three components gives an opaque colour with red and blue at 0, and a new
        /// value is built on each read.
        /// </summary>
        public override Color colorJustFocusQuickAf
        {
            get
            {
                // AIサーボとライブビューのモードでかつ被写体の動きが変化ない場合、フォーカスが合って彩度があがったとき
                return (Color.FromArgb(0, 170, 0));
            }
        }
        public override bool IsSupportBulbTimer { get { return true; } }           // Bulbタイマーをサポート
        public override bool IsSupportPowerZoom { get { return true; } }           // パワーズームの対応
        public override bool IsSupportRemoteIntervalTimer { get { return false; } }// リモートのインターバルタイマを動画には対応していない
        /// <summary>
        /// 特殊なプロパティの値を取得する
        /// </summary>
        /// <param name="specialProperty">プロパティ名</param>
        /// <returns></returns>
        public override object SpecialProperty(string specialProperty)
        {
            // Known names return the cached value from cfn, which is a boxed 0 when nothing is
            // stored yet; any other name returns null. "expLevelInc" can be read here, but its cfn
            // entry has no access name, so setProperty raises no change event for it.
            switch (specialProperty)
            {
                case "aspect":
                    return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
                case "bracketing sequence":
                    return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
                case "number of bracketed shots":
                    return getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
                case "expLevelInc":
                    return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                case "select af area selec mode":
                    return getCastomFuctionValue(CFnEx.SELECT_AF_AREA_SELEC_MODE);

            }
            return null;
        }

        // 独自ファンクションの保持
        CustomFunction[] cfn ={
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
            new CustomFunction(CFnEx.BRACKETING_SEQUENCE, "bracketing sequence"),
            new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS, "number of bracketed shots"),
            new CustomFunction(CFnEx.SAFETY_SHIFT),
            new CustomFunction(CFnEx.AI_SERVO_TRACKING_SENSITIVITY),
            new CustomFunction(CFnEx.ACCELE_DECEL_TRACKING),
            new CustomFunction(CFnEx.AI_SERVO_1ST_IMAGE_PRIORITY),
            new CustomFunction(CFnEx.AI_SERVO_2ND_IMAGE_PRIORITY),
            new CustomFunction(CFnEx.AF_AREA_SELECTION_METHOD),
            new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
            new CustomFunction(CFnEx.LENS_DRIVE_WHEN_AF_IMPOSSIBLE),
            new CustomFunction(CFnEx.AF_POINT_DISPLAY_DURING_FOCUS),
            new CustomFunction(CFnEx.ORIENTATION_LINKED_AF_POINT),
            new CustomFunction(CFnEx.MANUAL_AF_PT_SELECT_PATTERN),
            new CustomFunction(CFnEx.SELECT_AF_AREA_SELEC_MODE, "select af area selec mode"),
            new CustomFunction(CFnEx.AF_MICROADJUSTMENT),
            new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
            new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION, "aspect"),
            new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
            new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
            new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),
            new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),
            new CustomFunction(CFnEx.CUSTOM_CONTROLS),
        };

        /// <summary>
        /// One cfn entry. access is the name sent with change notifications, and an empty string
        /// means none is sent; value stays null until the first write. Because this is a struct
        /// held in an array, setProperty assigns through cfn[i] so that the stored element changes
        /// rather than a copy.
        /// </summary>
        private struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;

            /// <summary>
            /// Entries built with this constructor get an empty access name, so writes to them are
            /// stored silently.
            /// </summary>
            public CustomFunction(CFnEx id)
            {
                this.id = id;
                this.access = "";
                this.value = null;
            }

            /// <summary>
            /// The access string must match the name that SpecialProperty and
            /// DownloadSpecialProperty use for the same id, because setProperty reports changes
            /// under this name.
            /// </summary>
            public CustomFunction(CFnEx id, string access)
            {
                this.id = id;
                this.access = access;
                this.value = null;
            }
        }

        /// <summary>
        /// 独自のＰＩＰ値の取得
        /// </summary>
        /// <param name="id">取得対象のＰＩＰを指定</param>
        /// <returns></returns>
        private object getCastomFuctionValue(CFnEx id)
        {
            // Linear search for the entry with this id; each id appears once in cfn. A one-int
            // array is unboxed to its single int, for example 4 bytes written gives int[1] and a
            // boxed int. Any other length, including an empty array from a write under 4 bytes,
            // returns the stored array itself, so the caller holds the same reference that cfn
            // keeps.
            for (int idx = 0; idx < cfn.Length; idx++)
            {
                if (cfn[idx].id == id)
                {
                    if (cfn[idx].value != null)
                    {
                        if (cfn[idx].value.Length == 1)
                        {
                            return cfn[idx].value[0];
                        }
                        else
                        {
                            return cfn[idx].value;
                        }
                    }
                }
            }
            // Reached when the id is not in cfn or has never been written, so the caller cannot
            // tell "unset" apart from a stored 0.
            return 0;
        }

        /// <summary>
        /// 独自のＰＩＰ値の持っているかのチェック
        /// </summary>
        /// <param name="id">持っているかをチェックするＰＩＰ値を指定</param>
        /// <returns></returns>
        private bool isCastomFuctionValue(CFnEx id)
        {
            // True as soon as a value array exists for the id, even an empty one.
            // DownloadSpecialProperty checks this before it casts the cached value.
            for (int idx = 0; idx < cfn.Length; idx++)
            {
                if (cfn[idx].id == id)
                {
                    if (cfn[idx].value != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// デバイスの属性値を取得する
        /// </summary>
        /// <param name="propertyID">属性ID</param>
        /// <param name="param">属性固有パラメータ</param>
        /// <returns>属性値</returns>
        public override object getProperty(uint propertyID, int param)
        {
            // For the special-device id, param is read as a CFnEx and the answer comes from the
            // cfn cache with no call to the camera. All other ids go to the base class.
            if (propertyID == PropertyID.SpecialDevice)
            {
                CFnEx specialID = (CFnEx)param;

                return getCastomFuctionValue(specialID);
            }
            else
            {
                return base.getProperty(propertyID, param);
            }
        }

        /// <summary>
        /// カメラに属性値を設定する
        /// </summary>
        /// <param name="propertyID">属性ID</param>
        /// <param name="param">属性固有パラメータ</param>
        /// <param name="ptr">データのポインタ</param>
        /// <param name="size">データサイズ</param>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            // size is in bytes and is stored as size/4 ints. For example, 12 bytes gives 3 ints,
            // and 10 bytes gives 2 ints with the last 2 bytes ignored. If the id is not in cfn,
            // nothing is stored and no event is raised.
            if (propertyID == PropertyID.SpecialDevice)
            {
                string specialName = string.Empty;
                CFnEx specialID = (CFnEx)param;
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == specialID)
                    {
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                        {
                            // The array is created on the first write for this id, and again when
                            // the size changes; later writes of the same size overwrite it in place.
                            cfn[i].value = new int[size / 4];
                        }
                        // Reads size/4 ints from ptr, so ptr must point to at least that many
                        // bytes.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        if (cfn[i].access != "")
                        {
                            specialName = cfn[i].access;
                        }
                        // Stops at the first matching entry; specialName stays empty for entries
                        // without an access name.
                        break;
                    }
                }

                // The event carries the access name, the byte size and the value read back through
                // getProperty: a single int for one-int data, otherwise the stored array.
                if (specialName != string.Empty)
                {
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(specialName, size, getProperty(propertyID, param)));
                }
            }
            else
            {
                base.setProperty(propertyID, param, ptr, size);
            }
        }

        /// <summary>
        /// 特殊なプログラムをカメラからダウンロードする
        /// </summary>
        /// <param name="specialProperty">プロパティ識別子</param>
        /// <returns>デバイス問い合わせ結果</returns>
        public override uint DownloadSpecialProperty(string specialProperty)
        {
            // "aspect" and the two bracketing names read from the camera into cfn and return the
            // SDK result. The button names make no camera call and return 1 or 0 from the cached
            // CUSTOM_CONTROLS data, so that data must already have been written by a setProperty
            // with that id. Any other name returns 0.
            switch (specialProperty)
            {
                case "aspect":
                    return (downloadSpaeicalProperty(specialProperty, PropertyID.SpecialDevice, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION));
                case "IsButtonSwapDepthOfFieldPreview":
                    // Reading index 7 needs a stored array of at least eight ints, that is a write
                    // of at least 32 bytes for CUSTOM_CONTROLS.
                    if (isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))
                    {
                        // CustomControlsID[7]の値が0でなければtrue
                        return 0 != ((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[7] ? 1u : 0u;
                    }
                    return 0;
                case "IsButtonSwapAFON":
                    // Same rule as above, using index 3, which needs at least four stored ints (16
                    // bytes).
                    if (isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))
                    {
                        // CustomControlsID[3]の値が0でなければtrue
                        return 0 != ((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[3] ? 1u : 0u;
                    }
                    return 0;
                case "bracketing sequence":
                    return (downloadSpaeicalProperty(specialProperty, PropertyID.SpecialDevice, (int)CFnEx.BRACKETING_SEQUENCE));
                case "number of bracketed shots":
                    return (downloadSpaeicalProperty(specialProperty, PropertyID.SpecialDevice, (int)CFnEx.NUMBER_OF_BRACKETED_SHOTS));
            }
            return 0;
        }
        /// <summary>
        /// 特殊なプログラムをカメラにアップロードする
        /// </summary>
        /// <param name="specialProperty">プロパティ識別子</param>
        /// <param name="size">データサイズ</param>
        /// <param name="data">データのポインタ</param>
        /// <returns>デバイス問い合わせ結果</returns>
        public override uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            // Only "aspect" is sent; every other name returns 0 without contacting the camera. The
            // cfn cache is not updated here, so the cached value changes only after a later
            // download.
            switch (specialProperty)
            {
                case "aspect":
                    return (uploadSpecialProperty(specialProperty, PropertyID.SpecialDevice, (int)CFnEx.ADD_ASPECT_RATIO_INFORMATION, size, data));
            }
            return 0;
        }

        /// <summary>
        /// 特殊機能をダウンロード
        /// </summary>
        /// <param name="specialProperty">プロパティ名</param>
        /// <param name="propertyID">プロパティＩＤ</param>
        /// <param name="param">パラメーター</param>
        /// <returns>SDKエラーコード</returns>
        private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            // err starts at OK so the first step runs; each later step runs only if the one before
            // it succeeded, and the first failing code is returned.
            uint err = Defines.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;

            // プロパティ情報の取得
            if (err == Defines.EDS_ERR_OK)
            {
                // The size is fetched first so that the unmanaged buffer can be allocated to fit
                // the data.
                err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
            }

            // 実際の属性の取得
            if (err == Defines.EDS_ERR_OK)
            {
                // The buffer holds size bytes and is freed whether or not EdsGetPropertyData
                // succeeds.
                IntPtr ptr = Marshal.AllocHGlobal(size);

                err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, ptr);

                if (err == Defines.EDS_ERR_OK)
                {
                    // Runs before the buffer is freed; setProperty copies the data into a managed
                    // int array, so the cache does not point at the freed memory.
                    setProperty(propertyID, param, ptr, size);
                }
                Marshal.FreeHGlobal(ptr);
            }
            return err;
        }

        /// <summary>
        /// 特殊機能をアップロード
        /// </summary>
        /// <param name="specialProperty">プロパティ名</param>
        /// <param name="propertyID">プロパティＩＤ</param>
        /// <param name="param">パラメーター</param>
        /// <param name="size">データの大きさ</param>
        /// <param name="data">データ</param>
        /// <returns>SDKエラーコード</returns>
        private uint uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            uint err = Defines.EDS_ERR_OK;
            // 属性値を設定する
            if (err == Defines.EDS_ERR_OK)
            {
                // The data object and its size go to the SDK unchanged, and the SDK result is
                // returned as is.
                err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }
    }
    #endregion
}
