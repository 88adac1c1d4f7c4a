/*
 * Describes one camera body to the rest of the program through fixed overrides of CameraModel:
 * feature flags, display types, image sizes, a date range, ISO codes and a focus color. Its only
 * state is cfn, a per-instance cache of eight custom-function readings. Readings enter the cache
 * through setProperty, either from outside or from downloadSpaeicalProperty after
 * DownloadSpecialProperty fetches bytes from the camera. getProperty, SpecialProperty and
 * IsMirrorUp read the cache back through getCastomFuctionValue. Storing a reading in the mirror
 * lock-up or highlight tone priority slot also raises a special-property change notice that
 * carries the new value.
 */
using System;
using System.Runtime.InteropServices;

namespace BellaLin
{
    class CameraModelK301 : CameraModel
    {
        public CameraModelK301()
        {
        }

        #region 機種依存プロパティ
        /// <summary>
        /// True only when the cached mirror lock-up reading is nonzero and EvfOutputDevice is 0. A
        /// reading of 1 with EvfOutputDevice 2 gives false. Before any reading is cached the lookup
        /// yields a boxed 0, so the result is false. The (int) cast holds only while that slot
        /// holds a single int or nothing.
        /// </summary>
        public override bool IsMirrorUp
        {
            get
            {
                return ((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0) && (EvfOutputDevice == 0);
            }
        }

        /// <summary>
        /// From here to the end of the region every property returns a fixed value, so none of them
        /// reads the camera or the cfn cache.
        /// </summary>
        public override bool IsSupportPictureStyleAuto // ピクチャースタイル「かんたん設定」
        {
            get { return true; }
        }

        public override bool IsSupportStroboSetting // ストロボ設定
        {
            get { return true; }
        }

        public override bool IsSupportStroboWirelessSetting // ストロボの無線設定
        {
            get { return false; }
        }

        public override bool IsSupportStroboBuiltinSetting // 内蔵ストロボ発光設定
        {
            get { return true; }
        }

        public override bool IsSupportStroboPopup // ストロボポップアップ
        {
            get { return true; }
        }

        public override bool IsSupportPictureStyleDescDef // ピクチャースタイル詳細設定登録
        {
            get { return true; }
        }

        public override bool IsSupportWorldtime // ワールドタイム
        {
            get { return true; }
        }

        public override bool IsSupportRemoteSelfTimerShooting // リモートセルフタイマー撮影 
        {
            get { return true; }
        }

        public override bool IsSupportStroboSetting2 // ストロボ設定
        {
            get { return true; }
        }
        public override bool IsSupportEFS // EFSサポート
        {
            get { return true; }
        }

        public override System.Drawing.Point FocusCenterPoint
        {
            get { return new System.Drawing.Point(-1, -1); } // -1,-1 == 中央点の自動自動算出
        }

        public override int TypeOfWFT
        {
            get { return 0; } // 通常サイズ
        }

        public override int TypeOfRelease
        {
            get { return 2; } // 表示は ON/OFF、パラメーターは ２／８に設定
        }

        public override int TypeOfMovieControl
        {
            get { return 2; } // 表示は ON/OFF、パラメーターは ２／８に設定
        }

        public override int TypeOfMovieParam
        {
            get { return 1; } // ２／８に設定
        }

        public override int TypeOfMovieFrame
        {
            get { return 1; } // ２／８に設定
        }

        public override int TypeOfViewTypeSelect
        {
            get { return 2; } // 表示を ON/OFF に設定
        }

        public override int TypeOfZoomRect
        {
            get { return 1; } // ２／８に設定
        }

        public override int TypeOfAEModeIcon
        {
            get { return 1; } // Ａｄｏｂｅ生成の白抜きアイコン
        }

        /// <summary>
        /// The zoomed live-view crop uses the same step of 64 on both axes.
        /// </summary>
        public override int EvfZoomStepX
        {
            get { return 64; } // ズーム時のライブビュー切り出しステップ
        }

        public override int EvfZoomStepY
        {
            get { return 64; } // ズーム時のライブビュー切り出しステップ
        }

        public override bool IsSupportDirectTransder // ダイレクト転送
        {
            get { return false; }
        }

        public override bool IsSupportMovie // ムービーサポート
        {
            get { return true; }
        }

        public override bool IsSupportVirtualMovieCtrl // 仮想ボタン
        {
            get { return true; }
        }

        public override bool IsSupportAspect // アスペクト比
        {
            get { return true; }
        }

        public override bool IsSupportBulb // バルブサポート
        {
            get { return true; }
        }

        public override bool IsSupportEU1 // EU-1
        {
            get { return false; }
        }

        public override bool IsSupportImageModeLvAutoOff // 静止画撮影時のＭｏｖ切換え
        {
            get { return false; }

        }

        public override int TypeOfCopyright
        {
            get { return 2; } // 著作権
        }

        public override int TypeOfAspectData
        {
            get { return 1; } // アスペクトの 版権情報を出力
        }

        public override int TypeOfPhotoInMovieFailerMsg
        {
            get { return 1; } // 失敗要因を返す
        }

        public override int TypeOfUserDefautPictureStyle
        {
            get { return 1; } // プロパティを同じアクセスとして返す
        }

        public override int TypeOfHistogram
        {
            get { return 1; } // プロパティを同じアクセスとして返す
        }

        public override int TypeOfEvfAFString
        {
            get { return 1; } // EvfAfMode == UserFaceやEvfAfMode == QuickAF など
        }

        public override bool IsSupportMeteringTvAv
        {
            get { return true; } // TvAv測光の選択が出来るか 
        }

        public override bool IsExposureComp2Step
        {
            get { return true; } // true;露出補正を２ステップ、false;露出を３ステップにする
        }

        public override bool IsSupportMyMenu
        {
            get { return true; } // マイメニュー関係における設定　true:ｻﾎﾟｰﾄする
        }

        public override bool IsSupportDevelopParam
        {
            get { return false; } // DPP撮影時画像設定　true:ｻﾎﾟｰﾄする
        }

        public override bool IsSupportPictureStyle
        {
            get { return true; } //D10~,D30,D40,1D系デジカメのみサポートする場合false getProperityで取得する場合はfalse
        }

        public override bool IsSupportCustomWB
        {
            get { return false; } //マニュアルホワイトバランスで取り込む（true）か登録する（false）か
        }

        public override bool IsSupportColorMatrix
        {
            get { return false; }    // カラーマトリクス
        }

        public override bool IsSupportJpegQuality
        {
            get { return false; } // JPEG画質
        }

        public override bool IsSupportWhiteBalanceShift
        {
            get { return true; } // ホワイトバランスシフト
        }

        public override bool IsSupportManualWhiteBalance
        {
            get { return true; } // マニュアルホワイトバランス
        }

        public override bool IsDriveModeLowIcon
        {
            get { return false; } // true:ドライブ時のローアイコンあり false:ドライブ時のローアイコンなし
        }

        public override int selfTimerIconIndex
        {
            get { return 4; } // 10:一時停止&&(10秒セルフタイマー || リモートスイッチ) 
        }


        public override bool IsSupportOwnerName  // オーナー名
        {
            get { return true; }
        }

        public override bool IsSupportDateTime
        {
            get { return true; }
        }

        public override bool IsSupportFormatCard  // フォーマット
        {
            get { return false; }
        }

        public override bool IsSupportPersonalFunction  // カスタム機能
        {
            get { return false; }
        }

        public override bool IsSupportLiveView  // ライブビュー モード
        {
            get { return true; }
        }

        public override bool IsSupportLensAdjust  // レンズ光学補正
        {
            get { return true; }
        }

        public override bool IsSupportFirmwareVersion  // ファームウェアバージョン
        {
            get { return true; }
        }

        public override bool IsSupportTransferCaption  // 作者名・著作権者名
        {
            get { return true; }
        }

        public override bool IsSupportAEB
        {
            get { return true; }
        }

        public override bool IsSupportAfExecuteMode
        {
            get { return true; }
        }

        public override bool IsSupportMirrorUpSetting
        {
            get { return true; }
        }

        public override bool IsSupportImageModeLvSetting
        {
            get { return true; }
        }

        public override bool IsSupportPartialDownloadEx
        {
            get { return true; }
        }

        public override bool IsSupportPCHDDCapacityAutoUILock
        {
            get { return true; }
        }

        public override bool IsSupportSelectExpSim
        {
            get { return false; }
        }

        public override bool IsSupportBasicPlusFunction
        {
            get { return true; }
        }

        public override bool IsSupportSyncEndLiveView
        {
            get { return true; }
        }

        public override bool IsSupportRating
        {
            get { return true; }
        }

        public override bool IsSupportDispInfo
        {
            get { return true; }
        }

        public override bool IsSupportAudioLevel
        {
            get { return true; }
        }

        public override bool IsSupportHDRSetting
        {
            get { return false; }
        }

        public override bool IsSupportRollingPitchingLevel
        {
            get { return false; }
        }

        public override bool IsSupportBGM
        {
            get { return true; }
        }

        public override bool IsSupportLvMeteringModeSetting
        {
            get { return true; }
        }

        public override bool IsSupportCotinusAF
        {
            get { return true; }
        }

        public override bool IsSupportMovieServoAF
        {
            get { return true; }
        }

        public override bool IsSupportAttenuator
        {
            get { return true; }
        }

        public override bool IsSupportMultiTvAF
        {
            get { return true; }
        }

        public override bool IsSupportCameraSupportCheck
        {
            get { return true; }
        }

        #endregion

        #region 実装中
        public override uint MaxBracketValue
        {
            get { return 3; }
        }
        #endregion

        #region 機種依存変数
        /// <summary>
        /// With MinDate this gives the date-time range reported for this model. Each read builds a
        /// new DateTime.
        /// </summary>
        public override DateTime MaxDate
        {
            get { return new DateTime(2050, 12, 31, 23, 59, 59); }
        }

        public override DateTime MinDate
        {
            get { return new DateTime(2012, 1, 1, 0, 0, 0); }
        }

        public override int BatterySegment
        {
            get { return 3; } // 電池残量は３段表示
        }

        /// <summary>
        /// Large JPEG and RAW share 5184 x 3456, a 3:2 frame (5184 / 3456 = 1.5). The middle size
        /// 3456 x 2304 and the small size 2592 x 1728 keep that ratio, and the small size is
        /// exactly half the large on each side.
        /// </summary>
        public override System.Drawing.Size LargeJpegSize
        {
            get
            {
                return new System.Drawing.Size(5184, 3456);
            }
        }

        public override System.Drawing.Size MiddleJpegSize
        {
            get
            {
                return new System.Drawing.Size(3456, 2304);
            }
        }

        /// <summary>
        /// Middle1, Middle2 and SmallRaw return a 0 x 0 size here rather than real dimensions.
        /// </summary>
        public override System.Drawing.Size Middle1JpegSize
        {
            get
            {
                return new System.Drawing.Size(0, 0);
            }
        }

        public override System.Drawing.Size Middle2JpegSize
        {
            get
            {
                return new System.Drawing.Size(0, 0);
            }
        }

        public override System.Drawing.Size SmallJpegSize
        {
            get
            {
                return new System.Drawing.Size(2592, 1728);
            }
        }

        public override System.Drawing.Size RawSize
        {
            get
            {
                return new System.Drawing.Size(5184, 3456);
            }
        }

        public override System.Drawing.Size SmallRawSize
        {
            get
            {
                return new System.Drawing.Size(0, 0);
            }
        }

        public override uint IsoValueL
        {
            get { return 0x40; }
        }

        public override uint IsoValueH
        {
            get { return 0x88; }
        }
        /// <summary>
        /// The three-argument Color.FromArgb sets alpha to 255, so this is an opaque green with red
        /// 0, green 170 and blue 0.
        /// </summary>
        public override System.Drawing.Color colorJustFocusQuickAf
        {
            get { return System.Drawing.Color.FromArgb(0, 170, 0); }
        }
        #endregion

        #region カスタムファンクション
        /// <summary>
        /// Cache of the custom functions this model handles, searched by id with a linear scan.
        /// Every value starts null and is filled only by setProperty. Entries built with a second
        /// argument carry the special-property name that is sent when they change, so only the
        /// highlight tone priority and mirror lock-up entries raise a notice.
        /// </summary>
        private CustomFunction[] cfn = new CustomFunction[]{
            new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction(CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority"),
            new CustomFunction(CFnEx.AF_ASSIST_BEAM_FIRING),
            new CustomFunction(CFnEx.MIRROR_LOCKUP, "mirrorup"),
            new CustomFunction(CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
            new CustomFunction(CFnEx.SET_BUTTON_WHEN_SHOOTING),
            new CustomFunction(CFnEx.LCD_DISPLAY_WHEN_POWER_ON)
        };

        /// <summary>
        /// One cache slot. id is the CFnEx key; access is the special-property name, or "" for
        /// none; value holds the last reading as 32-bit ints, or null before the first reading.
        /// Because this is a struct, it can be changed in place only through cfn[i]: editing a
        /// local copy would leave the array as it was.
        /// </summary>
        struct CustomFunction
        {
            public CFnEx id;
            public string access;
            public int[] value;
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
        ;
        #endregion

        #region カスタムファンクション
        /// <summary>
        /// Returns a boxed int when the stored reading is one int. For any other length it returns
        /// the int[] itself, including an empty array from a reading shorter than 4 bytes. It
        /// returns a boxed 0 when the id is not in the table or nothing has been stored. For
        /// example, a 4-byte reading of 1 gives 1, and an 8-byte reading gives a two-element array.
        /// That array is the cached one, so a later read of the same size overwrites what the
        /// caller holds.
        /// </summary>
        private object getCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    if (cfn[i].value.Length == 1)
                    {
                        return cfn[i].value[0];
                    }
                    else
                    {
                        return cfn[i].value;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// True once setProperty has stored any reading for the id, even an empty one. Unlike
        /// getCastomFuctionValue, it tells a stored 0 apart from no reading at all.
        /// </summary>
        private bool isCastomFuctionValue(CFnEx id)
        {
            for (int i = 0; i < cfn.Length; i++)
            {
                if (cfn[i].id == id && cfn[i].value != null)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 機種依存メソッド
        /// <summary>
        /// Custom-function reads are answered from the local cache, with param taken as the CFnEx
        /// id, and the camera is not queried. Every other property goes to CameraModel.
        /// </summary>
        public override object getProperty(uint propertyID, int param)
        {
            if (propertyID == EDSDKLib.EDSDK.PropID_CFn)
            {
                CFnEx tmpCfn = (CFnEx)param;
                return getCastomFuctionValue(tmpCfn);
            }
            return base.getProperty(propertyID, param);
        }

        /// <summary>
        /// For PropID_CFn, the bytes at ptr are copied into the cfn slot whose id equals param, and
        /// a notice follows if that slot has an access name. An id not in the table is dropped
        /// silently. Other properties go to CameraModel.
        /// </summary>
        public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
        {
            //カスタムファンクションのみオーバーラップする
            if (propertyID == EDSDKLib.EDSDK.PropID_CFn)
            {
                string specialProperty = string.Empty;
                CFnEx tmpCfn = (CFnEx)param;
                for (int i = 0; i < cfn.Length; i++)
                {
                    if (cfn[i].id == tmpCfn)
                    {
                        // The slot's array is kept when its length already matches, so arrays
                        // returned earlier see the new values. Otherwise the array is replaced.
                        if (cfn[i].value == null || cfn[i].value.Length != size / 4)
                            cfn[i].value = new int[size / 4];
                        // Copies size / 4 whole ints. With a size of 6, one int (4 bytes) is
                        // copied and the last 2 bytes are left out.
                        Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
                        if (cfn[i].access != "")
                        {
                            specialProperty = cfn[i].access;
                        }
                        // The first matching slot ends the scan, and each id appears once in the
                        // table.
                        break;
                    }
                }
                if (specialProperty != string.Empty)
                {
                    // The value in the notice comes back through getProperty, so the receiver gets
                    // the same boxed int or int[] that getCastomFuctionValue returns, not the raw
                    // bytes.
                    notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(specialProperty, size, getProperty(propertyID, param)));
                }
            }
            else
            {
                base.setProperty(propertyID, param, ptr, size);
            }
        }

        /// <summary>
        /// "mirrorup" reads PropID_CFn with param 0x60F, and "highlight tone priority" reads it
        /// with 0x203. The bytes go to setProperty, which stores them in the slot whose id equals
        /// that param. Any other name returns EDS_ERR_OK without contacting the camera, so a
        /// success code does not mean anything was read.
        /// </summary>
        public override UInt32 DownloadSpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "mirrorup":
                    return downloadSpaeicalProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, 0x60F);
                case "highlight tone priority":
                    return downloadSpaeicalProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, 0x203);
            }
            return EDSDKLib.EDSDK.EDS_ERR_OK; ;
        }

        /// <summary>
        /// Answers from constants or the cache, with no camera access. The exposure-simulation name
        /// always yields 1 and "aspect" always 0. Two names come from cfn and give 0 before any
        /// reading. Any other name yields null, which callers must handle.
        /// </summary>
        public override object SpecialProperty(string specialProperty)
        {
            switch (specialProperty)
            {
                case "Live view exposure simulation": // ライブビュー露出シミュレーション
                    return 1; // 常にON
                case "aspect":
                    return 0; // 画像アスペクト比取得
                case "highlight tone priority":
                    return getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY);
                case "expLevelInc":
                    return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Sends data to the camera handle in Camera through EdsSetPropertyData and returns the SDK
        /// code. The cfn cache is left as it was.
        /// </summary>
        private UInt32 uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            UInt32 err = EDSDKLib.EDSDK.EDS_ERR_OK;
            if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
            {
                err = EDSDKLib.EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }

        /// <summary>
        /// Only "mirrorup" is written, to PropID_CFn with param 0x60F. Any other name returns
        /// EDS_ERR_OK and nothing is sent. The cache keeps its old reading until a later
        /// DownloadSpecialProperty or setProperty call.
        /// </summary>
        public override UInt32 UploadSpecialProperty(string specialProperty, int size, object data)
        {
            switch (specialProperty)
            {
                case "mirrorup":	// ミラーアップ
                    return uploadSpaeicalProperty(specialProperty, EDSDKLib.EDSDK.PropID_CFn, 0x60F, size, data);
            }
            return EDSDKLib.EDSDK.EDS_ERR_OK; ;
        }

        /// <summary>
        /// Asks the camera for the property size, allocates that many unmanaged bytes, reads the
        /// data into them and hands the buffer to setProperty. The buffer is freed right after, so
        /// setProperty must copy the bytes rather than keep ptr. If either SDK call fails, its code
        /// is returned and the cache is left unchanged.
        /// </summary>
        private UInt32 downloadSpaeicalProperty(string specialProperty, uint propertyID, int param)
        {
            UInt32 err = EDSDKLib.EDSDK.EDS_ERR_OK;
            int tmpSize = 0;
            EDSDKLib.EDSDK.EdsDataType tmpDataType = EDSDKLib.EDSDK.EdsDataType.Unknown;
            if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
            {
                err = EDSDKLib.EDSDK.EdsGetPropertySize(Camera, propertyID, param, out tmpDataType, out tmpSize);
            }
            if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
            {
                IntPtr tmpPtr = Marshal.AllocHGlobal(tmpSize);
                err = EDSDKLib.EDSDK.EdsGetPropertyData(Camera, propertyID, param, tmpSize, tmpPtr);
                if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
                {
                    setProperty(propertyID, param, tmpPtr, tmpSize);
                }
                Marshal.FreeHGlobal(tmpPtr);
            }
            return err;
        }
        #endregion
        /// <summary>
        /// Makes one EdsSetPropertyData call for the camera in Camera and returns its code, the
        /// same steps as uploadSpaeicalProperty.
        /// </summary>
        private UInt32 uploadSpecialProperty(string specialProperty, uint propertyID, int param, int size, object data)
        {
            UInt32 err = EDSDKLib.EDSDK.EDS_ERR_OK;
            if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
            {
                err = EDSDKLib.EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
            }
            return err;
        }
    }
}
