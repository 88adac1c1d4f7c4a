/*
 * Describes another camera model to the CameraModel base, mostly through fixed capability flags,
 * type selectors, image sizes and limits. Custom-function settings are cached in the cfn table.
 * DownloadSpecialProperty reads a setting through EDSDK and passes the raw bytes to setProperty,
 * which stores them and, for entries with an access name, raises notifySpecialPropertyChanged.
 * getProperty, SpecialProperty and the CFn_ accessors read that cache and get 0 for anything not
 * yet downloaded. IsMirrorUp depends on the cache through CFn_MirrorLockup. UploadSpecialProperty
 * sends a value to the camera and leaves the cache unchanged.
 */
using System;
using EDSDKLib;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BellaLin
{
    class CameraModelK422 : CameraModel
    {
        /// <summary>
        /// Cache slot for one custom function: its id, an access name that becomes the key of
        /// change events when it is not empty, and the raw ints last read from the camera, null
        /// until then.
        /// </summary>
        struct CustomFunction
        {
            public CFnEx        id;
            public string       access;
            public int[]        value;

            /// <summary>
            /// Entry without an access name; its values are stored, but no change event is raised
            /// for it.
            /// </summary>
            public CustomFunction(CFnEx id)
            {
                this.id     = id;
                this.access = "";
                this.value  = null;
            }
            /// <summary>
            /// Entry whose access name is sent through notifySpecialPropertyChanged after each
            /// stored update.
            /// </summary>
            public CustomFunction(CFnEx id, string access )
            {
                this.id     = id;
                this.access = access;
                this.value = null;
            }

        }

        #region 判別フラグ系
        public override bool IsSupportEU3               { get { return true; } }
        public override bool IsSupportCameraSupportCheck { get { return true; } }
        /// <summary>
        /// Takes its answer from the base class's IsSupportWebServise instead of querying the
        /// camera here.
        /// </summary>
        public override bool IsSupportPelneZaWebServise     { get { return IsSupportWebServise; } }
        /// <summary>
        /// True only when CFn_MirrorLockup is nonzero and EvfOutputDevice is 0. The mirror-lockup
        /// value reads 0 until it has been downloaded, so this stays false before then.
        /// </summary>
        public override bool IsMirrorUp { get { return CFn_MirrorLockup != 0 && EvfOutputDevice == 0; } }

        public override bool IsSupportPictureStyleAuto  { get { return true; } }
        public override bool IsSupportStroboSetting     { get { return true; } }
        public override bool IsSupportStroboWirelessSetting { get { return false; } }
        public override bool IsSupportStroboPopup       { get { return false; } }
      
        public override bool IsSupportPictureStyleDescDef { get { return true; } }   // DescriptionDef取得可能

        #endregion 判別フラグ系

        #region EVFデータ系

        public override Point FocusCenterPoint { get { return new Point(-1, -1); } }

        #endregion EVFデータ系

        #region Lens関連

        #endregion Lens関連

        #region カスタム機能系

        #endregion カスタム機能系

        #region 写真内動画系
        public override int TypeOfWFT { get { return 0; } }
        public override int TypeOfRelease { get { return 2; } }
        public override int TypeOfCopyright { get { return 2; } }
        public override int TypeOfMovieControl { get { return 1; } }
        public override int TypeOfMovieParam { get { return 1; } }
        public override int TypeOfMovieFrame { get { return 1; } }
        public override int TypeOfViewTypeSelect { get { return 2; } }
        public override int TypeOfZoomRect { get { return 1; } }
        public override int TypeOfAspectData { get { return 1;} }
        public override int TypeOfPhotoInMovieFailerMsg { get { return 1; }}
        public override int TypeOfUserDefautPictureStyle { get { return 1; } }
        public override bool IsSupportBGM               { get { return true; } }
        public override int TypeOfAEModeIcon            { get { return 1; } }
        public override int TypeOfWB_AutoKind           { get { return 1; } }
        #endregion 写真内動画系


        #region その他

        public override int EvfZoomStepX { get { return 68; } }   //Ｘ方向（横）
        public override int EvfZoomStepY { get { return 70; } }   //Ｙ方向（縦）

        #endregion プロパティー その他


        #region プロパティー：対応機能

        public override bool IsSupportDirectTransder { get { return false; } }
        public override bool IsSupportMovie { get { return true; } }
        public override bool IsSupportVirtualMovieCtrl { get { return true; } }
        public override bool IsSupportAEModeMovie { get { return true; } }
        public override bool IsSupportAspect { get { return true; } }
        public override bool IsSupportBulb { get { return true; } }             //バルブ撮影対応
        public override bool IsSupportEU1 { get { return false; } }             //EU1対応
        public override int TypeOfEvfAFString           { get { return 2; } }
        public override bool IsSupportImageModeLvAutoOff { get {  return false; } }   // S0100451
        #endregion プロパティー：対応機能

        #region プロパティー：仕様制限

        public override bool IsSupportMeteringTvAv { get { return true; } }  // S0100473
        public override bool IsSupportLensAdjust { get { return true; } }
        public override bool IsDPlus { get { return true; } }
        public override bool IsExposureComp2Step { get { return true; } }
        public override bool IsSupportMyMenu { get { return false; } }     // S0100409：マイメニュー（AF30 以外後で）参照
        public override bool IsSupportDevelopParam { get { return false; } }   //S0102419
        public override bool IsSupportPictureStyle { get { return true; } }             //S0102662
        public override bool IsSupportCustomWB { get { return false; } }             //S0102595
        public override bool IsSupportColorMatrix { get { return false; } }             //S0102595
        public override bool IsSupportJpegQuality { get { return false; } }             //S0102595
        public override bool IsSupportWhiteBalanceShift { get { return true; } }             //S0121043
        public override bool IsSupportManualWhiteBalance { get { return true; } }             //S0102595
        public override bool IsDriveModeLowIcon { get { return false; } }            //S0101536：連写画面動画でHi/Lo表示
        #endregion プロパティー 仕様制限

        #region プロパティー：スチル撮影系
        public override bool IsSupportOwnerName         { get { return true; } }               //MF30SP9R3BS0101629_リリース画面対応プロパティー対応（撮影者名取得設定）
        public override bool IsSupportDateTime          { get { return true; } }                // 分解能秒対応
        public override bool IsSupportFormatCard        { get { return false; } }                // 現在動作不良
        public override bool IsSupportPersonalFunction { get { return false; } }                // パーソナル機能
        public override bool IsSupportLiveView { get { return true; } }                // ライブビュー操作
        public override bool IsSupportFirmwareVersion   { get { return true; } }               //MF30SP9R3BS0101504_ファーム バージョン取得
        public override bool IsSupportAEB               { get { return true; } }               //MF30SP9R3BS0101495_基本表示黒塗りつぶしView　AEB（プロパティー利用、ユーザー申し入れ事項で対応から削除）
        public override bool IsSupportAfExecuteMode     { get { return true; } }               //MF30SP9R3BS0101502
        public override bool IsSupportMirrorUpSetting { get { return false; } }
        public override bool IsSupportImageModeLvSetting { get { return true; } }
        public override bool IsSupportPartialDownloadEx { get { return true; } }
        public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }

        public override bool IsSupportSelectExpSim { get { return false; } }
        public override bool IsSupportBasicPlusFunction { get { return true; } }
        public override bool IsSupportSyncEndLiveView { get { return true; } } //S0102317:30D対応 MF30SP-8R1BS0102249
        public override bool IsSupportRating { get { return true; } }
        #endregion プロパティー：スチル撮影系

        #region プロパティー：撮影仕様系

        public override bool IsSupportWorldtime { get { return true; } }                           //S0100714
        public override uint MaxBracketValue { get { return 2; } }          // 最大ブラケット枚数（-2/-1/0/1/2の5枚）S0100738
        public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }  // 最大の日付日時
        public override DateTime MinDate { get { return new DateTime(2018, 1, 1, 0, 0, 0); } }       // 最小の日付日時
        public override int BatterySegment { get { return 3; } }                                // バッテリー残量表示のセグメント数

        #endregion プロパティー：撮影仕様系

        #region プロパティー：サポート画像サイズ系

        public override Size LargeJpegSize { get { return new Size(5184, 3456); } }              // Large JPEG サイズ
        public override Size MiddleJpegSize { get { return new Size(3456, 2304); } }             // Middle JPEG サイズ
        public override Size Middle1JpegSize { get { return new Size(0, 0); } }                   // Middle1 JPEG サイズ
        public override Size Middle2JpegSize { get { return new Size(0, 0); } }                   // Middle2 JPEG サイズ
        public override Size SmallJpegSize { get { return new Size(2592,1728); } }               // Small JPEG サイズ
        public override Size RawSize { get { return new Size(5184, 3456); } }                    // RAW サイズ
        public override Size SmallRawSize { get { return new Size(0, 0); } }                     // SmallRAW サイズ

        #endregion イメージ取得系

        #region ISO情報系

        public override uint IsoValueL { get { return 64; } }                           // ISOの最小値
        /// <summary>
        /// Fixed upper ISO value; unlike the mode-dependent value in the other model, it does not
        /// read EvfMode.
        /// </summary>
        public override uint IsoValueH { get { return 128; } }                            // ISO高感度の最小値

        #endregion ISO情報系

        #region オートフォーカス系
        //API6MF20DSP_保存してみたい部分
        public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0, 170, 0); } }
        #endregion オートフォーカス系

        #region 特殊プロパティー
        /// <summary>
        /// Two names answer fixed values and highlight tone priority reads the cache; any other
        /// name returns null. The cached read cannot tell a stored 0 from a value that was never
        /// downloaded.
        /// </summary>
        public override object SpecialProperty( string specialProperty )
        {
            switch (specialProperty)
            {
                case "Live view exposure simulation":
                    return 1;
                case "aspect":
                    return 0;
                case "highlight tone priority":
                    return getCastomFuctionValue( CFnEx.HIGHLIGHT_TONE_PRIORITY );

                default:
                    return null;
            }
        }
        #endregion 特殊プロパティー

        public override bool IsSupportTouchAfPositionInLiveFace { get { return false; } }
        #region 機種固有の機能

        // K422
        // カスタム機能「№0その他-0 画面端側の長辺に撮影情報表示」　出力は OFF/ON固定　K422では制御パーツ表示とiniファイル読み込みによって再生対応
        public int CFn_AddAaspectRatioInformation { get { return  0 ; } }

        // K422
        // カスタム機能「№4ブレ軽減-2ミラーアップ撮影」　は　0：しない　1：する
        public int CFn_MirrorLockup { get {return (int)getCastomFuctionValue( CFnEx.MIRROR_LOCKUP ); } }

        // K422
        // カスタム機能「№3画質-4 高ISO感度ノイズ低減」 は 0:しない 1:強 2:やや強 3:標準 4:やや弱
        public int CFn_HighIsoSpeedNoiseReduction { get { return (int)getCastomFuctionValue( CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION ); } }

        #endregion

        /// <summary>
        /// Twelve custom functions cached for this model, found by a linear scan on id. Only
        /// highlight tone priority and mirrorup carry access names, so only their updates raise
        /// change events. HIGH_ISO_SPEED_NOISE_REDUCTION and MIRROR_LOCKUP also back the CFn_
        /// accessors above. An id not listed here is ignored by setProperty and reads as 0.
        /// </summary>
        private CustomFunction[] cfn =new CustomFunction[] {
            new CustomFunction( CFnEx.EXPOSURE_LEVEL_INCREMENTS),
            new CustomFunction( CFnEx.ISOSPEED_SETTING_INCREMENTS),
            new CustomFunction( CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE),
            new CustomFunction( CFnEx.LONG_EXP_NOISE_REDUCTION),
            new CustomFunction( CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION),
            new CustomFunction( CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority" ),
            new CustomFunction( CFnEx.AF_ASSIST_BEAM_FIRING),
            new CustomFunction( CFnEx.MIRROR_LOCKUP, "mirrorup"),
            new CustomFunction( CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON),
            new CustomFunction( CFnEx.SET_BUTTON_WHEN_SHOOTING),
            new CustomFunction( CFnEx.LCD_DISPLAY_WHEN_POWER_ON),
            new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA)
        };

        #region 汎用プロパティー
        /// <summary>
        /// Returns the first entry for id that holds a value. A single stored int comes back boxed
        /// and any other length returns the array itself. For example, 4 bytes read gives one int,
        /// 12 bytes gives an int[3], and 0 bytes gives an empty array. An unknown id or one never
        /// read returns 0, which the (int) casts in the CFn_ accessors turn into 0.
        /// </summary>
        private object getCastomFuctionValue( CFnEx id )
        {
            for ( int i = 0; i < cfn.Length; i++ )
            {
                if ( cfn[i].id == id && cfn[i].value != null )
                {
                    if ( cfn[i].value.Length == 1 )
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
        /// A custom-function read treats param as the CFnEx id and is served from the cfn cache;
        /// every other property is passed to the base class.
        /// </summary>
        public override object getProperty( uint propertyID, int param )
        {
            if ( propertyID == PropID.CustomFunc )
            {
                CFnEx id = ( CFnEx )param;
                return getCastomFuctionValue( id );
            }
            else
            {
                return base.getProperty( propertyID, param );
            }
        }

        /// <summary>
        /// Custom-function buffers are copied into the local cache and are not passed to the base
        /// class; other properties go to the base unchanged.
        /// </summary>
        public override void setProperty( uint propertyID, int param, IntPtr ptr, int size )
        {
            if ( propertyID == PropID.CustomFunc )
            {
                string accessStr = string.Empty;
                CFnEx id = ( CFnEx )param;

                // Stops at the first matching id. An id with no entry stores nothing and leaves
                // accessStr empty, so no event follows.
                for ( int i = 0; i < cfn.Length; i++ )
                {
                    if ( cfn[i].id == id )
                    {
                        // The array is created on the first read for this id and again when the
                        // size changes. Later reads of the same size copy into that same array.
                        if ( cfn[i].value == null || cfn[i].value.Length != size / 4 )
                        {
                            // size / 4 uses integer division: a 10-byte buffer gives two ints, and
                            // its last two bytes are dropped.
                            cfn[i].value = new int[size / 4];
                        }

                        // Copying here means ptr is no longer needed once this method returns,
                        // which lets downloadSpaeicalProperty free it immediately afterwards.
                        Marshal.Copy( ptr, cfn[i].value, 0, size / 4 );

                        if (cfn[i].access != "" )
                        {
                            accessStr = cfn[i].access;
                        }
                        break;
                    }

                }

                // Raised after the copy, so the getProperty call made for the event returns the
                // value just stored, keyed by the entry's access name and sent with the byte size.
                if ( accessStr != string.Empty )
                {
                    notifySpecialPropertyChanged( new SpecialPropertyChangedEventArgs( accessStr, size, getProperty( propertyID, param ) ) );
                }
            }
            else
            {
                base.setProperty( propertyID, param, ptr, size );
            }
        }

        /// <summary>
        /// Reads a named custom function from the camera into the cache. Names other than the three
        /// handled here return EDS_ERR_OK without any SDK call.
        /// </summary>
        public override uint DownloadSpecialProperty( string specialProperty )
        {
            switch ( specialProperty )
            {
                // LIVE_VIEW_EXPOSURE_SIMULATION has no entry in cfn, so setProperty stores nothing
                // for it and raises no event; SpecialProperty answers this name with a fixed 1.
                case "Live view exposure simulation":
                    return downloadSpaeicalProperty( specialProperty, PropID.CustomFunc, ( int )CFnEx.LIVE_VIEW_EXPOSURE_SIMULATION );
                case "mirrorup":    
                    return downloadSpaeicalProperty( specialProperty, PropID.CustomFunc,( int )CFnEx.MIRROR_LOCKUP );
                   
                case "highlight tone priority":
                    return downloadSpaeicalProperty( specialProperty, PropID.CustomFunc, ( int )CFnEx.HIGHLIGHT_TONE_PRIORITY );
                default:
                    return EDSDK.EDS_ERR_OK;
            }
            
        }

        /// <summary>
        /// Reads the property size with EdsGetPropertySize, allocates an unmanaged buffer of that
        /// many bytes and fills it with EdsGetPropertyData. On success setProperty caches the bytes
        /// and may raise an event. The first error code met is returned, and the cache stays
        /// unchanged on failure.
        /// </summary>
        private uint downloadSpaeicalProperty( string specialProperty, uint propertyID, int param)
        {
            uint err = EDSDK.EDS_ERR_OK;
            int size = 0;
            EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
            if ( err == EDSDK.EDS_ERR_OK )
            {
                err = EDSDK.EdsGetPropertySize( Camera, propertyID, param, out type, out size );
            }
            if ( err == EDSDK.EDS_ERR_OK )
            {
                // Freed after setProperty, which has already copied the bytes, so the buffer is
                // not used afterwards.
                IntPtr ptr = Marshal.AllocHGlobal( size );
                err = EDSDK.EdsGetPropertyData( Camera, propertyID, param, size, ptr );
                if ( err == EDSDK.EDS_ERR_OK )
                {
                    setProperty( propertyID, param, ptr, size );
                }
                Marshal.FreeHGlobal( ptr );
            }

            return err;
        }

        /// <summary>
        /// Sends data to the camera through EdsSetPropertyData and returns its error code as is.
        /// Nothing is written to cfn, so the cached value changes only on a later read through
        /// setProperty.
        /// </summary>
        private uint uploadSpaeicalProperty( string specialProperty, uint propertyID, int param,int size,object data )
        {
            uint err = EDSDK.EDS_ERR_OK;
            if ( err == EDSDK.EDS_ERR_OK )
            {
                err = EDSDK.EdsSetPropertyData( Camera, propertyID, param, size, data );
            }
            return err;
        }
        

        /// <summary>
        /// Only mirrorup is written, as the MIRROR_LOCKUP custom function; any other name returns
        /// EDS_ERR_OK without a write.
        /// </summary>
        public override uint UploadSpecialProperty( string specialProperty, int size, object data )
        {
            switch ( specialProperty )
            {
                case "mirrorup": return uploadSpaeicalProperty( specialProperty, PropID.CustomFunc, ( int )CFnEx.MIRROR_LOCKUP,size,data);
                default:
                    return EDSDK.EDS_ERR_OK;
            }
        }
        #endregion プロパティー　その他

    }
}
