/*
 * Part of CameraModel: fields caching camera property values, plus virtual wrappers around EDSDK
 * calls that models can override. The wrappers share the camera and flash handles and the cached
 * fields. Descriptor and display-info reads store the SDK reply, then raise PropertyDescExChanged
 * or DispInfoChanged. Writes are refused while IsBulb holds. UpdateCapacity may wrap
 * EdsSetCapacity in a retried UILock/UIUnLock pair. StartDownloadSequence and EndDownloadSequence
 * only reach the camera while lockCount is nonzero.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Threading;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Camera Object Model
    /// </summary>
    public partial class CameraModel : IDisposable
    {
        #region special property
        /// <summary>
        /// Numeric fields start at the top of their range: 0xffffffff for uint, all ones for ulong
        /// and 0x7FFFFFFF for the int cp fields. A zero reported by the camera therefore differs
        /// from the starting value.
        /// </summary>
        private uint aeMode = 0xffffffff;
        private uint aeModeMovie = 0xffffffff;
        private int[] wbShift = new int[2];
        private uint batteryQuality = 0xffffffff;
        private ulong movieParamEx = 0xffffffffffffffff;
        private ulong movieParamEx2nd = 0xffffffffffffffff;
        private int[] aeModeCustom = new int[3];
        private uint hdr2gSetting = 0xffffffff;
		private uint hiFreqFlickerSetting = 0xffffffff;
        private uint flickerSetting = 0xffffffff;
        private uint hdrViewAssistModeRec = 0xffffffff;
        private uint afEyeDetect = 0xffffffff;
        private uint silentShutterSetting = 0xffffffff;
        private uint shutterType = 0xffffffff;
        private uint trackingSetting = 0xffffffff;
        private uint afTrackingObject = 0xffffffff;
        private uint micType = 0xffffffff;
        private uint micType_3ch4ch = 0xffffffff;
        private uint tempBar = 0xffffffff;
        private uint digitalZoom = 0xffffffff;
        private uint preRecSetting = 0xffffffff;
        private uint preRecTime = 0xffffffff;
        private uint preRecording = 0xffffffff;
        private uint customContiShootSpeed = 0xffffffff;
        private uint customContiShootNumOfShots = 0xffffffff;
        private uint tempAutoPowerOff = 0xffffffff;
        private uint facePriorityAE = 0xffffffff;
        private uint mainRecFormat = 0xffffffff;
        private uint subRecFormat = 0xffffffff;
        private uint movieFullPixelSetting = 0xffffffff;
        private uint hdrClogViewAssist = 0xffffffff;
        private uint movieSoundRecord_IntMic = 0xffffffff;
        private uint movieSoundRecord_ExtMic = 0xffffffff;
        private uint movieSoundRecord_Acc = 0xffffffff;
        private uint movieRecVolume_IntMic = 0xffffffff;
        private uint movieRecVolume_ExtMic = 0xffffffff;
        private uint movieRecVolume_Acc = 0xffffffff;
        private uint windCut_IntMic = 0xffffffff;
        private uint windCut_ExtMic = 0xffffffff;
        private uint windCut_Acc = 0xffffffff;
        private uint attenuator_IntMic = 0xffffffff;
        private uint attenuator_ExtMic = 0xffffffff;
        private uint attenuator_Acc = 0xffffffff;
        private uint headphoneChannelRecMonitor = 0xffffffff;
        private uint customPictureSetting = 0xffffffff;
        private int cpBlackMasterPedestal = 0x7FFFFFFF;
        private int cpBlackMasterBlackRed = 0x7FFFFFFF;
        private int cpBlackMasterBlackBlue = 0x7FFFFFFF;
        private int cpBlackGammaLevel = 0x7FFFFFFF;
        private int cpBlackGammaPoint = 0x7FFFFFFF;
        private int cpKneeSlope = 0x7FFFFFFF;
        private int cpKneePoint = 0x7FFFFFFF;
        private int cpSharpnessLevel = 0x7FFFFFFF;
        private uint cpNoiseReductionAutomatic = 0xffffffff;
        private uint cpSelectFileNum = 0xffffffff;
        private uint cpFileProtect = 0xffffffff;
        private uint cpGamma = 0xffffffff;
        private uint cpColorSpace = 0xffffffff;
        private uint vrLensInfo = 0xffffffff;
        private uint lRFocusDiffMode = 0xffffffff;
        private uint ccapiUsageCount = 0xffffffff;
        private uint vr3Dtrimmingframesetting = 0xffffffff;
        private uint cinemaViewSetting = 0xffffffff;
        private uint modeDialPosition = 0xffffffff;
        private uint colorFilter = 0xffffffff;
        private uint slowFastMode = 0xffffffff;
        private uint stillMovieDivideSetting = 0xffffffff;
        private uint cardExtension = 0xffffffff;
        private uint movieCardExtension = 0xffffffff;
        private uint stillCurrentMedia = 0xffffffff;
        private uint movieCurrentMedia = 0xffffffff;
        /// <summary>
        /// The string starts empty and both lists start empty rather than null, so they can be read
        /// before any value arrives.
        /// </summary>
        private string hdDirectoryStructure = String.Empty;
        private List<string> hdDirectoryStructureList = new List<string>();
        private List<string> dataInputTransmission = new List<string>();
        private uint movieSelfTimer = 0xffffffff;


        #endregion
        /// <summary>
        /// constructor
        /// </summary>
        public CameraModel()
        {

        }
        #region instance member
        private uint evfViewType = 1;   // Normal
        private int previousEvfWhiteBalance = -1; // For H15/K022 EC481 WB Auto Power OFF Prohibited
        private byte[] specialOption = new byte[4];
        // for PropID_DispOption
        private EDSDK.EdsDispInfo_Standard disp_tv = new EDSDK.EdsDispInfo_Standard(0xFFFFFFFF, 0);
        /// <summary>
        /// disp_tv, disp_av and disp_iso keep these constructor values until GetDispInfo marshals a
        /// reply for their ID over them.
        /// </summary>
        private EDSDK.EdsDispInfo_Standard disp_av = new EDSDK.EdsDispInfo_Standard(0xFFFFFFFF, 0);
        private EDSDK.EdsDispInfo_Standard disp_iso = new EDSDK.EdsDispInfo_Standard(0xFFFFFFFF, 0);
        private int clarity = 0x7FFFFFFF; // = _Clear
        private List<EDSDK.EdsVolumeInfo> volumeInfo = new List<EDSDK.EdsVolumeInfo>();
        private bool isReleaseSwitchOff = true; //リリーススイッチが押されていないと判断されたらtrue
        private int isMediaInCamera = -1; // 0 = not exists, 1 = exists, -1 = not checked
        /// <summary>
        /// Starting the stamp 1000 ms before construction means any elapsed-time check against it
        /// begins as if a second had already passed since the last busy state.
        /// </summary>
        private int lastBusyTime = Environment.TickCount - 1000; // ビジー解除直後のカメラ通信不安定対策

        /// <summary>
        /// Snapshots the camera handle, fetches the extended descriptor, and hands it to
        /// setPropertyDescEx. Listeners are notified only when every step succeeded and the handle
        /// is unchanged. The SDK error code is returned as is.
        /// </summary>
        public virtual uint DownloadPropertyDescEx(uint propertyID, int param)
        {
            uint errnum = 0;
            EDSDK.EdsPropertyDescEx desc = new EDSDK.EdsPropertyDescEx();
            IntPtr cameraRecord = this.camera;

            // errnum is still 0 here, so the SDK call always runs. The chained checks let each
            // later step run only if the one before succeeded.
            if (errnum == EDSDK.EDS_ERR_OK)
            {
                errnum = EDSDK.EdsGetPropertyDescEx(cameraRecord, propertyID, out desc);
            }
            if (errnum == EDSDK.EDS_ERR_OK)
            {
                // Only a successful fetch reaches setPropertyDescEx; on failure it is not called.
                this.setPropertyDescEx(propertyID, param, desc);
            }

            // Occurs PropertyDescExChanged Event
            if (errnum == EDSDK.EDS_ERR_OK && (this.PropertyDescExChanged != null && cameraRecord == this.camera))
            {
                this.PropertyDescExChanged(this, new PropertyDescExChangedEventArgs(propertyID, param, desc));
            }

            return errnum;
        }

        /// <summary>
        /// While IsBulb is true this returns EDS_ERR_DEVICE_BUSY without calling the SDK. Otherwise
        /// it returns the EdsSetPropertyData result.
        /// </summary>
        public virtual uint UploadProperty(uint propertyID, int param, int size, object data)
        {
            uint ret = EDSDK.EDS_ERR_OK;

            // ブルブ中の転送禁止処理に対応
            // ブルブ中に転送が必要となる可能性のある物は、ここに条件を追加してください
            if (IsBulb)
            {
                ret = EDSDK.EDS_ERR_DEVICE_BUSY;
            }

            // The property ID picks the target handle. An ID such as 0x2003 has bit 0x2000 set and
            // goes to this.flash, while 0x0103 goes to this.camera.
            IntPtr camera = ((propertyID & 0x2000) == 0x2000) ? this.flash : this.camera;

            if (ret == EDSDK.EDS_ERR_OK)
            {
                ret = EDSDK.EdsSetPropertyData(camera, propertyID, param, size, data);
            }
            return ret;
        }

        /// <summary>
        /// The base version does nothing and reports success; being virtual, a model can override
        /// it.
        /// </summary>
        public virtual uint DownloadSpecialProperty(string specialProperty)
        {
            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>
        /// Same as DownloadSpecialProperty: the base version ignores its arguments and reports
        /// success.
        /// </summary>
        public virtual uint UploadSpecialProperty(string specialProperty, int size, object data)
        {
            return EDSDK.EDS_ERR_OK;
        }

        // Update product capacity
        public virtual uint UpdateCapacity(ulong downloadSize, bool forceReset)
        {
            if (this.capacityController == null)
            {
                this.capacityController = new StorageCapacityController();
            }

            uint ret = EDSDK.EDS_ERR_OK;

            // Update capacity
            this.capacityController.Downloaded(this.SaveFolder, downloadSize, forceReset);

            if (this.capacityController.IsSend)
            {
                // A nonzero Reset, on a model without IsSupportPCHDDCapacityAutoUILock, makes the
                // send happen inside a UI lock.
                bool isReset = this.capacityController.Capacity.Reset != 0;

                if (isReset && !IsSupportPCHDDCapacityAutoUILock)
                {
                    // The retry has no limit: it repeats every second for as long as UILock
                    // returns EDS_ERR_DEVICE_BUSY. Any other error returns at once, before
                    // EdsSetCapacity is called.
                    while ((ret = this.UILock(0)) != EDSDK.EDS_ERR_OK)
                    {
                        if (ret != EDSDK.EDS_ERR_DEVICE_BUSY)
                        {
                            return ret;
                        }
                        // ビジーの間はもう少し待つ
                        Thread.Sleep(1000);

                        // リリーススイッチをOFFに戻す
                        if (!isReleaseSwitchOff)
                        {
                            // Between attempts the release switch is set back off, but only while
                            // isReleaseSwitchOff is false.
                            this.ReleaseSwitch(0);
                        }
                    }
                }

                // ※カードヘの保存時にロックを行わないためO.K
                ret = EDSDK.EdsSetCapacity(this.camera, this.capacityController.Capacity);

                if (isReset && !IsSupportPCHDDCapacityAutoUILock)
                {
                    // Unlocks only under the same condition that locked; the UIUnLock result is
                    // not checked.
                    this.UIUnLock(false);
                }
            }

            return ret;
        }

        /// <summary>
        /// With lockCount at 0 this returns EDS_ERR_DEVICE_BUSY and sends nothing. Otherwise it
        /// returns the status-command result.
        /// </summary>
        public virtual uint StartDownloadSequence()
        {
            uint ret = EDSDK.EDS_ERR_DEVICE_BUSY; // DeviceBusy
            if (this.lockCount == 0)
            {
                return ret;
            }
            return EDSDK.EdsSendStatusCommand(this.camera, 5, 0);
        }

        /// <summary>
        /// Print releasing preparation of the images stored in the ULTRA HIGH SPEED INTERNAL MEMORY
        /// </summary>
        public virtual uint EndDownloadSequence()
        {
            // Same guard as StartDownloadSequence, sending status command 6 instead of 5.
            uint ret = EDSDK.EDS_ERR_DEVICE_BUSY; // DeviceBusy
            if (this.lockCount == 0)
            {
                return ret;
            }
            return EDSDK.EdsSendStatusCommand(this.camera, 6, 0);
        }

        /// <summary>
        /// Queries the size and type of the display info, reads it into an unmanaged buffer of that
        /// size, and copies it into the matching cached field. DispInfoChanged is raised once the
        /// size query succeeds, whether or not the data read did. It carries the value now held in
        /// the field.
        /// </summary>
        public virtual uint GetDispInfo(EDSDK.EdsDispInfoID DispInfoID)
        {
            uint ret = 0;
            int infoSize = 0;
            EDSDK.EdsDispInfoType identifier = EDSDK.EdsDispInfoType.Unknown;

            if (ret == EDSDK.EDS_ERR_OK)
            {
                ret = EDSDK.EdsGetDispInfoSize(this.camera, (uint)DispInfoID, out identifier, out infoSize);
            }
            if (ret == EDSDK.EDS_ERR_OK)
            {
                // The buffer is sized by the SDK's reported infoSize and freed at the end of this
                // block, after the event handlers have run.
                IntPtr data = Marshal.AllocHGlobal(infoSize);

                ret = EDSDK.EdsGetDispInfoData(this.camera, (uint)DispInfoID, identifier, infoSize, data);

                if (ret == EDSDK.EDS_ERR_OK)
                {
                    switch (DispInfoID)
                    {
                        case EDSDK.EdsDispInfoID.STATE:
                            // STATE and AEB are read as a single UInt32; the other listed IDs are
                            // marshalled as EdsDispInfo_Standard.
                            this.disp_state = (UInt32)Marshal.PtrToStructure(data, typeof(UInt32));
                            break;
                        case EDSDK.EdsDispInfoID.TV:
                            this.disp_tv = (EDSDK.EdsDispInfo_Standard)Marshal.PtrToStructure(data, typeof(EDSDK.EdsDispInfo_Standard));
                            break;
                        case EDSDK.EdsDispInfoID.AV:
                            this.disp_av = (EDSDK.EdsDispInfo_Standard)Marshal.PtrToStructure(data, typeof(EDSDK.EdsDispInfo_Standard));
                            break;
                        case EDSDK.EdsDispInfoID.ISO:
                            this.disp_iso = (EDSDK.EdsDispInfo_Standard)Marshal.PtrToStructure(data, typeof(EDSDK.EdsDispInfo_Standard));
                            break;
                        case EDSDK.EdsDispInfoID.MESCOMP:
                            this.disp_mescomp = (EDSDK.EdsDispInfo_Standard)Marshal.PtrToStructure(data, typeof(EDSDK.EdsDispInfo_Standard));
                            break;
                        case EDSDK.EdsDispInfoID.COMPDOT:
                            this.disp_compdot = (EDSDK.EdsDispInfo_Standard)Marshal.PtrToStructure(data, typeof(EDSDK.EdsDispInfo_Standard));
                            break;
                        case EDSDK.EdsDispInfoID.COWNTDOWN:
                            this.disp_countdown = (EDSDK.EdsDispInfo_Standard)Marshal.PtrToStructure(data, typeof(EDSDK.EdsDispInfo_Standard));
                            break;
                        case EDSDK.EdsDispInfoID.AEB:
                            this.disp_aeb = (UInt32)Marshal.PtrToStructure(data, typeof(UInt32));
                            break;
                    }
                }
                // Occurs DispInfoChanged Event
                if (this.DispInfoChanged != null)
                {
                    // For an ID not listed in the switch, no field is updated and listeners
                    // receive this bare object.
                    object disp_info = new object();
                    switch (DispInfoID)
                    {
                        case EDSDK.EdsDispInfoID.STATE:
                            disp_info = this.disp_state;
                            break;
                        case EDSDK.EdsDispInfoID.TV:
                            disp_info = this.disp_tv;
                            break;
                        case EDSDK.EdsDispInfoID.AV:
                            disp_info = this.disp_av;
                            break;
                        case EDSDK.EdsDispInfoID.ISO:
                            disp_info = this.disp_iso;
                            break;
                        case EDSDK.EdsDispInfoID.MESCOMP:
                            disp_info = this.disp_mescomp;
                            break;
                        case EDSDK.EdsDispInfoID.COMPDOT:
                            disp_info = this.disp_compdot;
                            break;
                        case EDSDK.EdsDispInfoID.COWNTDOWN:
                            disp_info = this.disp_countdown;
                            break;
                        case EDSDK.EdsDispInfoID.AEB:
                            disp_info = this.disp_aeb;
                            break;
                    }
                    this.DispInfoChanged(this, new DispInfoChangedEventArgs(DispInfoID, identifier, infoSize, disp_info));
                }

                Marshal.FreeHGlobal(data);
            }
            return ret;

        }

        public virtual uint SetPcLVFlavorEditMode(int inParam, uint inMode)
        {
            // inParam is not passed on; the SDK call receives 0 in its place and only inMode from
            // the caller.
            return EDSDK.EdsSetLvPcFlavoreditMode(this.camera, 0, inMode);
        }

        public virtual uint SetPcLVFlavorEditParam(int inParam, object inData, uint inDataSize)
        {
            uint errnum = 0;

            // errnum is 0 at this point, so the SDK call always runs and its code is returned
            // unchanged.
            if (errnum == EDSDK.EDS_ERR_OK)
            {
                errnum = EDSDK.EdsSetLvPcFlavoreditParam(this.camera, inParam, inData, inDataSize);
            }
           return errnum;
        }

        /// <summary>
        /// 通常撮影設定画面へ戻る際に必要な存在チェック
        /// </summary>
        /// <returns></returns>
        public bool isEnablePictureStyleFileRegistration()
        {
            // Each later check can only turn the result to false, never back to true.
            bool result = true;

            // "JPEG表示画質 [標準]"・"動画非推奨カード警告" 又は "HDRログ表示アシスト [OFF]"
            // ペアリングバージョンEC481以降のファームの場合判定条件に動画非推奨カード警告を含める
            result = ((this.ImageMode == false && this.IsMovieWarningOnTFT == false) && this.IsSelnevelLogDipslay == false);

            // 以下、EC412以下での判定
            if (!IsAfterEC412)  
            {
                // EVF画質が補正あり [しない]の時は対象外に変更
                if (this.EvfOutputDevice != 0)
                {
                    result = false;
                }
            }

            // Under IsAfterSTRIDE, any one of these forces false: focus shift on, Hdr2gSetting,
            // PreRecSetting or CustomPictureSetting at 1, or at most one PictureStyleDesc element.
            // An HDRFunc other than 0 or 4096 also forces false, so HDRFunc 4096 passes and
            // HDRFunc 1 does not.
            if (IsAfterSTRIDE)
            {
                // フォーカスシフト撮影中は画質変更ダイアログは出さない
                // 　・・・・などなど
                if (this.IsFocusShiftOn == true || this.Hdr2gSetting == 1 || this.PreRecSetting == 1 || this.CustomPictureSetting == 1
                    || this.PictureStyleDesc.NumElements <= 1 || ((this.HDRSetting.HDRFunc != 0) && (this.HDRSetting.HDRFunc != 4096)) )
                {
                    result = false;
                }
            }

            return result;
        }
        #endregion

        /// <summary>
        /// EC is an alias for LV_MOVIE_SW, both 2. A switch over this enum cannot have separate
        /// case labels for them, and ToString on the value 2 may return either name.
        /// </summary>
        public enum MovieControlType
        {
            MENU_SELECT = 0,
            MODE_DIAL = 1,
            LV_MOVIE_SW = 2,
            EC = LV_MOVIE_SW
        }

        public delegate void ReleaseSwEventHandler(int sw);
    }
}
