using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>ライブビュー・ムービー機能設定ダイアログクラス</summary>
    public partial class LiveViewMovieFuncSettingEx : Form
    {
        #region Private Field

        /// <summary>カメラコントローラ</summary>
        private CameraController cameraController;

        /// <summary>出力先識別</summary>
        private uint outputDevice;

        /// <summary>液晶モニタのEVF有効・無効設定(0:表示設定無効、1:動画、2:静止画＋動画)</summary>
        private uint evfMode;

        /// <summary>液晶モニタのEVF有効・無効設定(0:表示設定無効、1:動画、2:静止画＋動画)<br/>画面表示用値</summary>
        private uint evfModeValue;

        /// <summary>液晶モニタのEVF有効・無効設定(0:表示設定無効、1:動画、2:静止画＋動画)<br/>コントローラ設定済み値</summary>
        private uint evfModeLoadValue;

        /// <summary>EVF表示状態と非表示状態</summary>
        private uint evfViewType;
        
        /// <summary>EVF表示状態と非表示状態<br/>画面表示用値</summary>
        private uint evfViewTypeValue;

        /// <summary>EVF表示状態と非表示状態<br/>コントローラ設定済み値</summary>
        private uint evfViewTypeLoadValue;

        /// <summary>静止画と動画の書き出し形式</summary>
        private uint MovieParam;

        /// <summary>
        /// Last 64-bit movie parameter reported by the camera. Whenever the dialog picks the 64-bit
        /// path, it tests the model's MovieParamEx against all ones (0xFFFFFFFFFFFFFFFF), never
        /// this field; all ones sends every size method and commit handler down the 32-bit
        /// MovieParam path instead.
        /// </summary>
        private ulong MovieParamEx;

        /// <summary>
        /// Last 64-bit parameter of the second (2nd) movie size reported by the camera. The model's
        /// MovieParamEx2nd, compared with all ones, decides whether the 2nd size uses this 64-bit
        /// value or the 32-bit MovieParam2nd.
        /// </summary>
        private ulong MovieParamEx2nd;

        /// <summary>静止画と動画の書き出し形式<br/>画面表示用値</summary>
        private uint MovieParamValue;

        /// <summary>
        /// The 64-bit size the combo shows and the commit handler sends. updateValue resets it to
        /// each reported value, and updateMovieSizeComboBox may replace it with a near match when
        /// the shown container no longer matches the value's container.
        /// </summary>
        private ulong MovieParamExValue;

        /// <summary>
        /// The 64-bit 2nd size shown by comboMovieSize2nd and sent by its commit handler;
        /// updateMovieSize2ndComboBox may swap it for a near match in the same way as the main
        /// size.
        /// </summary>
        private ulong MovieParamEx2ndValue;

        /// <summary>静止画と動画の書き出し形式<br/>コントローラ設定済み値</summary>
        private uint MovieParamLoadValue;

        /// <summary>
        /// Holds the 64-bit value read when SetCameraController ran; updateValue and the handlers
        /// in this class never change it afterwards.
        /// </summary>
        private ulong MovieParamExLoadValue;

        /// <summary>
        /// Holds the 64-bit 2nd value read when SetCameraController ran; later camera events do not
        /// change it.
        /// </summary>
        private ulong MovieParamEx2ndLoadValue;

        /// <summary>静止画と動画の書き出し形式</summary>
        private uint MovieParam2nd;

        /// <summary>静止画と動画の書き出し形式<br/>画面表示用値</summary>
        private uint MovieParam2ndValue;

        /// <summary>静止画と動画の書き出し形式<br/>コントローラ設定済み値</summary>
        private uint MovieParam2ndLoadValue;

        /// <summary>ムービー撮影時の撮影モード</summary>
        private uint aeModeMovie;

        /// <summary>ムービー撮影時の撮影モード<br/>画面表示用値</summary>
        private uint aeModeMovieValue;

        /// <summary>ムービー撮影時の撮影モード<br/>コントローラ設定済み値</summary>
        private uint aeModeMovieLoadValue;

        /// <summary>コンティニュアスAFモード</summary>
        private uint continuousAFMode;

        /// <summary>コンティニュアスAFモード<br/>画面表示用値</summary>
        private uint continuousAFModeValue;

        /// <summary>画面に表示しているファイルコンテナーの種類を保持するフィールド</summary>
        private uint MovieContainerSelect; 

        /// <summary>
        /// Container code that chooses which split list fills the 2nd size combo. It comes from the
        /// container field of MovieParamEx2nd, or of MovieParam2nd on the 32-bit path.
        /// updateControlProc does not fold AVI or WMV into MP4 for this field, so those codes match
        /// no case in updateMovieSize2ndComboBox and leave that combo holding only the current
        /// value.
        /// </summary>
        private uint MovieContainerSelect2nd;

        /// <summary>ムービー動画HFR設定</summary>
        private uint movieHFRSetting;

        /// <summary>ムービー動画HFR設定<br/>画面表示用値</summary>
        private uint movieHFRSettingValue;

        /// <summary>ムービー動画HFR設定<br/>コントローラ設定済み値</summary>
        private uint movieHFRSettingLoadValue;
        
        /// <summary>ムービー動画特定の撮影モードの画角設定</summary>
        private uint movieCropMode;

        /// <summary>ムービー動画特定の撮影モードの画角設定<br/>画面表示用値</summary>
        private uint movieCropModeValue;

        /// <summary>ムービー動画特定の撮影モードの画角設定<br/>コントローラ設定済み値</summary>
        private uint movieCropModeLoadValue;

        /// <summary>ムービー動画4K HQモード設定プロパティ</summary>
        private uint movie4KHQMode;

        /// <summary>ムービー動画4K HQモード設定プロパティ(画面表示用値)</summary>
        private uint movie4KHQModeValue;

        /// <summary>ムービー動画4K HQモード設定プロパティ(コントローラ設定済み値)</summary>
        private uint movie4KHQModeLoadValue;

        /// <summary>ムービー記録先</summary>
        private uint movieContainer;

        /// <summary>ムービー記録先(画面表示用値)</summary>
        private uint movieContainerValue;

        /// <summary>ムービー記録先(コントローラ設定済み値)</summary>
        private uint movieContainerLoadValue;

        /// <summary>ムービー主系記録フォーマット</summary>
        private uint mainRecFormat;

        /// <summary>ムービー主系記録フォーマット(画面表示用値)</summary>
        private uint mainRecFormatValue;

        /// <summary>ムービー主系記録フォーマット(コントローラ設定済み値)</summary>
        private uint mainRecFormatLoadValue;

        /// <summary>MovieParamのプロパティリスト</summary>
        private PropertyList<uint> MovieParamList;

        /// <summary>
        /// Every 32-bit 2nd size the PropID_Value_Movie2nd descriptor offered; the 2nd commit
        /// handler sends a value only if it is in this list. It stays null until that descriptor
        /// arrives, and while it is null updateMovieSize2ndComboBox leaves the 2nd combo untouched.
        /// </summary>
        private PropertyList<uint> MovieParam2ndList;

        /// <summary>
        /// Every value the PropID_MovieParamEx descriptor offered. updateListEx creates it together
        /// with MovParamMovieParamExList and MP4ParamMovieParamExList on the first descriptor, so a
        /// non-null list means the two split lists exist as well.
        /// </summary>
        private PropertyList<ulong> MovieParamExList;

        /// <summary>
        /// Every value from the PropID_MovieParamEx2nd descriptor, created by updateListEx together
        /// with the two 2nd split lists; the 2nd commit handler only sends values found here.
        /// </summary>
        private PropertyList<ulong> MovieParamEx2ndList;

        /// <summary>ムービー撮影時の撮影モードのプロパティリスト</summary>
        private PropertyList<uint> aeModeMovieList;

        /// <summary>ムービー動画HFR設定プロパティのプロパティリスト</summary>
        private PropertyList<uint> movieHFRSettingList;

        /// <summary>ムービー動画特定の撮影モードの画角設定プロパティのプロパティリスト</summary>
        private PropertyList<uint> movieCropModeList;

        /// <summary>ムービー動画4K HQモード設定プロパティのリスト</summary>
        private PropertyList<uint> movie4KHQModeList;

        /// <summary>ムービー記録先のリスト</summary>
        private PropertyList<uint> movieContainerList;

        /// <summary>ムービー主系記録フォーマットのリスト</summary>
        private PropertyList<uint> mainRecFormatList;

        /// <summary>MovieParamを.movファイルで絞り込んだリスト</summary>
        private PropertyList<uint> MovParamList;

        /// <summary>MovieParamを.mp4・.avi・.wmvファイルで絞り込んだリスト</summary>
        private PropertyList<uint> MP4ParamList;

        /// <summary>MovieParamExを.movファイルで絞り込んだリスト</summary>
        private PropertyList<ulong> MovParamMovieParamExList;

        /// <summary>MovieParamExを.mp4・.avi・.wmvファイルで絞り込んだリスト</summary>
        private PropertyList<ulong> MP4ParamMovieParamExList;

        /// <summary>
        /// Split lists for the 2nd size, built by updateList from the PropID_Value_Movie2nd
        /// descriptor: this one keeps values whose container field is 0 (MOV), the next keeps codes
        /// 1 to 4 with duplicates skipped.
        /// </summary>
        private PropertyList<uint> MovParam2ndList;
        private PropertyList<uint> MP4Param2ndList;
        /// <summary>
        /// The 64-bit counterparts of the two lists above, built by updateListEx from the
        /// PropID_MovieParamEx2nd descriptor and split the same way by the container field.
        /// </summary>
        private PropertyList<ulong> MovParamMovieParamEx2ndList;
        private PropertyList<ulong> MP4ParamMovieParamEx2ndList;
        #endregion
        #region Public Method
        /// <summary>境界値なしサイズデータ</summary>
        public struct MovieParamType
        {
            /// <summary>ムービー撮影時の撮影モード</summary>
            public uint mode;

            /// <summary>ムービー撮影時のサイズ</summary>
            public uint size;

            /// <summary>フレームレートの取得</summary>
            public uint framerate;

            /// <summary>
            /// 4-bit field at bits 4-7. getMoveSizeString picks the codec text by it (1 and 3
            /// depend on quality, 2 adds only a space, 4 adds Motion JPEG, 7 adds RAW), and the
            /// size combo methods require it to match when they look for a replacement value.
            /// </summary>
            public uint structure;

            /// <summary>ムービー撮影時のデジタルズーム</summary>
            public uint zoom;

            /// <summary>コンテナのフォーマット情報</summary>
            public uint container;

            /// <summary>コンテナの品質設定</summary>
            public uint quality;
        }

        /// <summary>MovieParamExのデータ型</summary> 
        public struct MovieParamExType
        {
            /// <summary>ムービー撮影時の撮影モード</summary>
            public uint mode;

            /// <summary>ムービー撮影時のサイズ</summary>
            public uint size;

            /// <summary>フレームレートの取得</summary>
            public uint framerate;

            /// <summary>
            /// Bits 4-7 of the 64-bit value, used exactly like the 32-bit structure field: it
            /// chooses the codec text in getMove6SizeString and must match during replacement in
            /// the size combo methods.
            /// </summary>
            public uint structure;

            /// <summary>コンテナのフォーマット情報</summary>
            public uint container;

            /// <summary>コンテナの品質設定</summary>
            public uint quality;

            /// <summary>静止画と動画の書き出し形式:HFR条件でプロキシ動画のみ撮影する場合に利用する</summary>
            public uint fileframerate;
        }

        /// <summary>ムービー撮影時の撮影モード</summary>
        public enum RecordMode : int
        {
            NORMAL = 0,
            /// <summary>
            /// These mode numbers are the ones the size-text methods test as literals: 8 appends
            /// the crop text, 13 prefixes "S-35", 16 appends the fine-quality text. ZOOM (12) is
            /// the mode that isDigitalZoom and isDigitalZoom_MovieParamEx treat as digital zoom.
            /// </summary>
            CROP = 8,
            VIDEO_SNAP = 11,
            ZOOM = 12,
            SCROP35 = 13,
            MOVIE4KHQ = 16,
        }

        /// <summary>
        /// プロパティ変更によるMovieParam取得
        /// </summary>
        /// <param name="mov_param">境界値無し動画パラメーターデータ</param>
        /// <returns>ムービー撮影モード、動画サイズ、フレームレート、子項目、コンテナー、品質の各値を結合したムービー設定値。（#_TYPE_1_START～#_TYPE_1_END）</returns>
        public static uint encodeMovieParam(LiveViewMovieFuncSettingEx.MovieParamType mov_param)
        {
            // Each field is masked to its width before shifting, so an oversized value is cut off
            // instead of carrying into the next field. Mode, zoom, size, container, framerate,
            // structure and quality land in separate bit ranges, so += works like a bitwise OR for
            // them.
            // Example: mode 8, zoom 0, size 1, container 1, framerate 3, structure 0, quality 0
            // gives 0x08000000 + 0x10000 + 0x1000 + 0x300 = 0x08011300.
            uint param = 0x0;

            param += ((mov_param.mode & 0xff) << 24);
            param += ((mov_param.zoom & 0x0f) << 20);
            param += ((mov_param.size & 0x0f) << 16);
            param += ((mov_param.container & 0x0f) << 12);
            param += ((mov_param.framerate & 0x0f) << 8);
            param += ((mov_param.structure & 0x0f) << 4);
            param += (mov_param.quality & 0x0f);

            return param;
        }

        /// <summary>
        /// プロパティ変更によるMovieParamExの取得
        /// </summary>
        /// <param name="value">境界値有り動画挿入パラメーター。Bit 40-47：動画内で再生する際の再生フレームレート指定、Bit 32-39：ムービー撮影時の撮影モード、Bit 20-27：ムービー撮影時のサイズ、Bit 16-19：コンテナのフォーマット情報、Bit 8-15：フレームレート指定、Bit 4-7：インフレームのみ動画設定、Bit 0-3：コンテナの品質設定</param>
        /// <returns></returns>
        public static LiveViewMovieFuncSettingEx.MovieParamExType decodeMovieParamEx(ulong value)
        {
            // Each field is cut out with its own mask and shifted down; bits 28-31 and 48-63 are
            // not read here, so digital zoom from bits 28-31 is only seen by
            // isDigitalZoom_MovieParamEx.
            var data = new LiveViewMovieFuncSettingEx.MovieParamExType();

            // Example: 0x0000070000113C30 decodes to fileframerate 7, mode 0, size 1, container 1,
            // framerate 0x3C (60), structure 3, quality 0. The 8-bit framerate holds a plain
            // number here, while fileframerate is a code that getFrameRateString turns into text.
            data.fileframerate = (uint)((value & 0x0000FF0000000000) >> 40);
            data.mode = (uint)((value & 0x000000FF00000000) >> 32);
            // Size and framerate are 8 bits wide here but only 4 bits in the 32-bit MovieParam, so
            // values from the two layouts cannot be compared field by field after mixing paths.
            data.size = (uint)((value & 0x000000000FF00000) >> 20);
            data.container = (uint)((value & 0x00000000000F0000) >> 16);
            data.framerate = (uint)((value & 0x000000000000FF00) >> 8);
            data.structure = (uint)((value & 0x00000000000000F0) >> 4);
            data.quality = (uint)(value & 0x000000000000000F);

            return data;
        }

        /// <summary>
        /// プロパティ変更によるMovieParamDataの取得
        /// </summary>
        /// <param name="value">ムービー撮影モード、動画サイズ、フレームレート、子項目、コンテナー、品質の各値を結合したムービー設定値。（#_TYPE_1_START～#_TYPE_1_END）</param>
        /// <returns></returns>
        public static LiveViewMovieFuncSettingEx.MovieParamType decodeMovieParam(uint value)
        {
            // Reverses the packing done by encodeMovieParam. Example: 0x0D103510 gives mode 0x0D
            // (13), zoom 1, size 0, container 3, framerate 5, structure 1, quality 0.
            LiveViewMovieFuncSettingEx.MovieParamType data = new LiveViewMovieFuncSettingEx.MovieParamType();
            
            data.mode = (value & 0xff000000) >> 24;
            data.zoom = (value & 0x00f00000) >> 20;
            data.size = (value & 0x000f0000) >> 16;
            data.container = (value & 0x0000f000)>> 12;
            data.framerate = (value & 0x00000f00) >> 8;
            data.structure = (value & 0x000000f0) >> 4;
            data.quality = (value & 0x0000000f);

            return data;
        }

        /// <summary>
        /// ムービー撮影時の撮影モードがデジタルズーム設定であるか
        /// </summary>
        /// <param name="evfMode"></param>
        /// <param name="value"></param>
        /// <returns>デジタルズーム設定であったらTrue</returns>
        public static bool isDigitalZoom(uint evfMode, uint value)
        {
            // Digital zoom is only reported when evfMode is 2; for any other mode the result is
            // false whatever the value holds. Example: with evfMode 2, 0x0C000000 gives mode 12
            // (ZOOM) and true, and 0x00200000 gives zoom 2 and true; with evfMode 1 both give
            // false.
            Boolean result = false;
            uint zoom = (value & 0x00f00000) >> 20;
            uint mode = (value & 0xff000000) >> 24;
            if (evfMode == 2)
            {
                if (zoom != 0
                    || (mode == (UInt32)RecordMode.ZOOM))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// ムービー撮影時の撮影モードがデジタルズーム設定であるか
        /// </summary>
        /// <param name="evfMode"></param>
        /// <param name="value"></param>
        /// <returns>デジタルズーム設定であったらTrue</returns>
        public static bool isDigitalZoom_MovieParamEx(uint evfMode, ulong value)
        {
            Boolean result = false;
            // The 64-bit value keeps zoom in bits 28-31 and mode in bits 32-39. Example: with
            // evfMode 2, 0x0000000C00000000 has mode 12 and returns true, and 0x0000000010000000
            // has zoom 1 and returns true.
            uint zoom = (uint)((value & 0xF0000000) >> 28); //Bit 28-31：ムービー撮影(記録)時のデジタルズーム
            uint mode = (uint)((value & 0x00_00FF_00_00_00_00) >> 32); //Bit 32-39：ムービー撮影時の撮影モード
            if (evfMode == 2)
            {
                // ムービー撮影時の撮影モードがデジタルズームの場合もtrueで返す。
                if (zoom != 0
                    || (mode == (UInt32)RecordMode.ZOOM))
                {
                    result = true;
                }
            }
            return result;
        }


        #endregion
        #region Constructor

        /// <summary>
        /// Maps a fileframerate code to its frame rate times 100 as a whole number, using the same
        /// codes 0x00 to 0x0D as getFrameRateString; code 7 maps to 5994, matching the text
        /// "59.94". updateSlowFastText compares these with the framerate field times 100.
        /// </summary>
        private Dictionary<uint, uint> SlowFastDict = new Dictionary<uint, uint>();
        /// <summary>
        /// Maps a pair of (fileframerate code, framerate number) to the multiplier shown in
        /// SlowFastLabel. A pair not in the table leaves updateSlowFastText with its default rate
        /// of 999.
        /// </summary>
        private Dictionary<Tuple<uint, uint>, double> SlowFastRateDict = new Dictionary<Tuple<uint, uint>, double>();
        /// <summary>コンストラクタ</summary>
        public LiveViewMovieFuncSettingEx()
        {
            // The two lookup tables are filled once per instance; Dictionary.Add throws on a
            // repeated key, so calling either fill method a second time on the same dialog would
            // throw.
            InitializeComponent();

            createFileFramerateValueList();
            createSlowAndFastRateList();
        }

        #endregion

        /// <summary>カメラコントローラを設定する</summary>
        /// <param name="cameraController"></param>
        public void SetCameraController(CameraController cameraController)
        {
            // Must be called once, before the dialog is shown. Apart from setChangeProperty, the
            // methods here use cameraController without a null check, and calling this again would
            // subscribe the handlers a second time so every event is handled twice.
            this.cameraController = cameraController;
            // イベントハンドラを登録
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            // The model can raise these events off the UI thread; updateValue, updateList and
            // updateListEx each move themselves onto the UI thread with BeginInvoke before
            // touching controls.
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
            this.cameraController.CameraModel.PropertyDescExChanged += new PropertyDescExChangedEventHandler(updateListEx);

            //GetPropertyで得られるべきデータがカメラモデルに来ないこと(画面描画時に値が参照されるなど)が多いので、本来UIが期待する値をアップデートする処理を、一番最初に呼び出しておく
            updateValue(this, new PropertyChangedEventArgs(EDSDK.PropID_AEModeMovie, 0, this.cameraController.CameraModel.AEModeMovie));
            updateList(this, new PropertyDescChangedEventArgs(EDSDK.PropID_AEModeMovie, this.cameraController.CameraModel.AEModeMovieDesc));

            // 値を取得
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_EVF_Mode));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_EVF_ViewType));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MovieParam));


            this.cameraController.actionPerformed("getpropertydescex", new PropertyDescExChangedEventArgs(EDSDKLib.EDSDK.PropID_MovieParamEx));
            this.cameraController.actionPerformed("getpropertydescex", new PropertyDescExChangedEventArgs(EDSDKLib.EDSDK.PropID_MovieParamEx2nd));

            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_AEModeMovie));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MovieHFRSetting));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MovieCropMode));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_Movie4KHQMode));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MovieContainer));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_MainRecFormat));

            // PropID_SubRecFormat is requested here, but neither updateValue nor updateList
            // handles that ID, so its result does not reach any control in this dialog.
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_MovieParamEx2nd, 0));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_SubRecFormat, 0));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_SubRecFormat));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDKLib.EDSDK.PropID_Value_Movie2nd));

            // 現在の値を保持
            this.outputDevice = cameraController.CameraModel.EvfOutputDevice;
            // Each chained assignment stores the model's value as the camera value, the shown
            // value and the load value in one step, so no setting counts as changed when the
            // dialog opens.
            this.evfMode = this.evfModeValue = this.evfModeLoadValue = cameraController.CameraModel.EvfMode;
            this.evfViewType = this.evfViewTypeValue = this.evfViewTypeLoadValue = cameraController.CameraModel.EvfViewType;

            this.MovieParam = this.MovieParamValue = this.MovieParamLoadValue = cameraController.CameraModel.MovieParam;
            this.MovieParamEx = this.MovieParamExValue = this.MovieParamExLoadValue = cameraController.CameraModel.MovieParamEx;
            this.MovieParam2nd = this.MovieParam2ndValue = this.MovieParam2ndLoadValue = cameraController.CameraModel.MovieParam2nd;
            this.MovieParamEx2nd = this.MovieParamEx2ndValue = this.MovieParamEx2ndLoadValue = cameraController.CameraModel.MovieParamEx2nd;
            // The container shown by the MOV/MP4 radios comes from the 64-bit value when the model
            // has one and from bits 12-15 of MovieParam otherwise. Example: MovieParamEx
            // 0x0000070000113C30 gives container 1 (MP4FILE); all ones switches to
            // decodeMovieParam(MovieParam).container.
            if (this.cameraController.CameraModel.MovieParamEx != 0xFFFFFFFFFFFFFFFF)
            {
                this.MovieContainerSelect = LiveViewMovieFuncSettingEx.decodeMovieParamEx(this.MovieParamEx).container;
            }
            else
            {
                this.MovieContainerSelect = LiveViewMovieFuncSettingEx.decodeMovieParam(this.MovieParam).container;
            }
            if (this.cameraController.CameraModel.MovieParamEx2nd != 0xFFFFFFFFFFFFFFFF)
            {
                this.MovieContainerSelect2nd = LiveViewMovieFuncSettingEx.decodeMovieParamEx(this.MovieParamEx2nd).container;
            }
            else
            {
                this.MovieContainerSelect2nd = LiveViewMovieFuncSettingEx.decodeMovieParam(MovieParam2nd).container;
            }

            this.aeModeMovie = this.aeModeMovieValue = this.aeModeMovieLoadValue = cameraController.CameraModel.AEModeMovie;
            this.movieHFRSetting = this.movieHFRSettingValue = this.movieHFRSettingLoadValue = cameraController.CameraModel.MovieHFRSetting;
            this.movieCropMode = this.movieCropModeValue = this.movieCropModeLoadValue = cameraController.CameraModel.MovieCropMode;
            this.movie4KHQMode = this.movie4KHQModeValue = this.movie4KHQModeLoadValue = cameraController.CameraModel.Movie4KHQMode;
            this.movieContainer = this.movieContainerValue = this.movieContainerLoadValue = cameraController.CameraModel.MovieContainer;
            this.mainRecFormat = this.mainRecFormatValue = this.mainRecFormatLoadValue = cameraController.CameraModel.MainRecFormat;

            // 液晶モニタの表示選択の調整
            if (cameraController.CameraModel.TypeOfMovieControl != TypeOfMovieControlVal.Live)
            { // LIVEビューでないので非表示等設定の項目は表示しない
                this.radioStillMovie.Visible = false;
            }

            // 選択項目の名前調整
            if (cameraController.CameraModel.TypeOfMovieControl == TypeOfMovieControlVal.Live)
            { // 選択項目は「静止画のみ」
                radioStillsOnly.Text = StringTable.STR_STILLS_ONLY_MENU_SELECT;
            }
            else
            { // 選択項目は「静止画のみ」
                radioStillsOnly.Text = StringTable.STR_STILLS_ONLY_HARD_SELCT;
            }

            // ムービー撮影時AEモード選択項目
            this.labelAEModeMovie.Text = StringTable.STR_MOVIE_AE_MODE;
            // Label and combo share one flag, so an unsupported setting hides both; the combo is
            // still filled by its update method when its descriptor arrives.
            this.labelAEModeMovie.Visible = cameraController.CameraModel.IsSupportAEModeMovie;
            this.comboAEModeMovie.Visible = cameraController.CameraModel.IsSupportAEModeMovie;

            // ムービー画角
            this.labelMovieCropMode.Text = StringTable.STR_MOVIE_CROP;
            this.labelMovieCropMode.Visible = cameraController.CameraModel.TypeOfMovieCropMode == TypeOfMovieCropMode.Enable;
            this.comboMovieCropMode.Visible = cameraController.CameraModel.TypeOfMovieCropMode == TypeOfMovieCropMode.Enable;

            // ムービーHFR
            this.labelMovieHFRSetting.Text = StringTable.STR_MOVIE_HFR_SETTING;
            this.labelMovieHFRSetting.Visible = cameraController.CameraModel.IsSupportMovieHFRSetting;
            this.comboMovieHFRSetting.Visible = cameraController.CameraModel.IsSupportMovieHFRSetting;

            // ムービー4K HQ
            this.labelMovie4KHQMode.Text = StringTable.STR_MOVIE_4KHQ;
            this.labelMovie4KHQMode.Visible = cameraController.CameraModel.TypeOfMovie4KHQMode == TypeOfMovie4KHQMode.Enable;
            this.comboMovie4KHQMode.Visible = cameraController.CameraModel.TypeOfMovie4KHQMode == TypeOfMovie4KHQMode.Enable;

            // ムービー主系記録フォーマット
            this.labelMainRecFormat.Text = StringTable.STR_MOVIE_MAIN_REC_FORMAT;

            // 2nd記録サイズ
            this.labelMovieSize2nd.Text = StringTable.STR_MOVIE_REC_SIZE_2ND;

            // 表示シミュレーション
            if (cameraController.CameraModel.TypeOfViewTypeSelect == TypeOfViewTypeVal.Disp)
            {
                labelSimulation.Text = StringTable.STR_DISPLAY_SIMULATION;
                radioExpSimEnable.Text = StringTable.STR_EXPSIM_EXP;
                radioDispSimEnable.Text = StringTable.STR_EXPSIM_EXP_DOF;

                radioDispSimEnable.Visible = true;

                // 露出・表示シミュレーションON時の位置調整 
                radioDispSimEnable.Location = new Point(19, 27 + (0 * radioDispSimEnable.Size.Height));
                radioExpSimEnable.Location = new Point(19, 27 + (1 * radioDispSimEnable.Size.Height));
                radioExpSimDisable.Location = new Point(19, 27 + (2 * radioDispSimEnable.Size.Height));
                radioExpSimSuperDisable.Location = new Point(19, 27 + (3 * radioDispSimEnable.Size.Height));

                // 露出・表示シミュレーションON時の最終TabOrder調整 
                radioDispSimEnable.TabIndex = 1;
                radioExpSimEnable.TabIndex = 2;
                radioExpSimDisable.TabIndex = 3;
                radioExpSimSuperDisable.TabIndex = 4;
            }
            else
            {
                // Only the display-simulation radio is hidden here; the other three keep the
                // positions and tab order set in the designer.
                labelSimulation.Text = StringTable.STR_EXPOSURE_SIMULATION;
                radioDispSimEnable.Visible = false;
            }

            // The super-disable radio shows only on cameras that support turning simulation fully
            // off, and only then are the disable radio's text and the message label replaced;
            // otherwise both keep their designer text.
            radioExpSimSuperDisable.Visible = cameraController.CameraModel.IsSupportAllExpSimOFF;
            if (cameraController.CameraModel.IsSupportAllExpSimOFF)
            {// 露出シミュレーションOFFを使用するカメラ
                if(cameraController.CameraModel.TypeOfViewTypeSelect == TypeOfViewTypeVal.Disp)
                {// 「露出・表示シミュレーション」を行う場合は、更に深い説明文言を出す
                    radioExpSimDisable.Text = StringTable.STR_EXPSIM_EXP_DURING_DOF;
                    ExpSimMessageLabel.Text = StringTable.MSG_DISPSIM_OFF_USE_STUDIO_STOROBO;
                }
                else
                {// 露出シミュレーションのみの場合
                    radioExpSimDisable.Text = StringTable.STR_EXPSIM_ENABLE_SPDN;
                    ExpSimMessageLabel.Text = StringTable.MSG_EXPSIM_OFF_USE_STUDIO_STOROBO;
                }
            }



            // Panels for settings the camera lacks are hidden. The enabled state of each visible
            // panel is set again on every redraw in updateControlProc.
            this.panelExpSim.Visible = cameraController.CameraModel.IsSupportSelectExpSim;
            this.panelMovieContainer.Visible = cameraController.CameraModel.TypeOfMovieContainer == TypeOfMovieContainer.Enable;


            // The recording format setting type chooses the panels: MainRawSubMovie shows the
            // recording destination radios, RawPlusProxy shows the main recording format combo.
            // The 2nd size panel appears only under RawPlusProxy, and only when the model's
            // descriptor for the 2nd size (64-bit if the model has a 64-bit value, 32-bit
            // otherwise) has at least one element.
            this.panelMovieContainer2.Visible = cameraController.CameraModel.TypeOfMovieRecFormatSetting == TypeOfMainSubPCRec.MainRawSubMovie;
            this.panelMovieContainer3.Visible = cameraController.CameraModel.TypeOfMovieRecFormatSetting == TypeOfMainSubPCRec.RawPlusProxy;
            if (cameraController.CameraModel.TypeOfMovieRecFormatSetting == TypeOfMainSubPCRec.RawPlusProxy)
            {
                if (cameraController.CameraModel.MovieParamEx2nd != 0xFFFFFFFFFFFFFFFF)
                {
                    if (cameraController.CameraModel.MovieParamEx2ndDesc.NumElements > 0)
                    {
                        this.panelMovieSize2nd.Visible = true;
                    }
                    else
                    {
                        this.panelMovieSize2nd.Visible = false;
                    }
                }
                else
                {
                    if (cameraController.CameraModel.MovieParam2ndDesc.NumElements > 0)
                    {
                        this.panelMovieSize2nd.Visible = true;
                    }
                    else
                    {
                        this.panelMovieSize2nd.Visible = false;
                    }
                }
            }
            else
            {
                this.panelMovieSize2nd.Visible = false;
            }

            // ダイアログサイズ変更に応じたコントロールの位置調整
            int a = this.buttonOK.Location.X + this.buttonOK.Width - this.panelMovieSize.Location.X;
            int b = this.buttonOK.Location.X + this.buttonOK.Width - this.panelMovieFuncSetting.Location.X;
            int c = this.buttonOK.Location.X + this.buttonOK.Width - this.panelMovieContainer3.Location.X;

            this.panelMovieSize.Width = this.panelMovieSize2nd.Width = a;
            this.panelMovieFuncSetting.Width = b;
            this.panelMovieContainer3.Width = c;
            this.comboMovieSize.Width = this.comboMovieSize2nd.Width = a - 15;
            // The crop combo starts inside its panel, so its own x and 3 more pixels are taken off
            // instead of a fixed 15.
            this.comboMovieCropMode.Width = b - this.comboMovieCropMode.Location.X - 3;
            this.comboMainRecFormat.Width = c - 15;


            // SlowFastLabel is moved so its right edge lines up with the right edge of
            // comboMovieSize; its y stays as designed.
            int slowPositionX = this.comboMovieSize.Location.X + this.comboMovieSize.Width;
            this.SlowFastLabel.Location = new Point(slowPositionX - this.SlowFastLabel.Width, this.SlowFastLabel.Location.Y);
            this.comboMovieSize2nd.Width = this.comboMovieSize.Width;

            // The size panel is placed 5 pixels below panelMovieContainer3 whether or not that
            // panel is visible.
            this.panelMovieSize.Location = new Point(this.panelMovieSize.Location.X, this.panelMovieContainer3.Location.Y + this.panelMovieContainer3.Size.Height + 5);
            // Picks the first entry if the earlier redraws already filled the combo; -1 clears the
            // selection on an empty combo.
            if (this.comboMovieSize.Items.Count > 0)
            {
                comboMovieSize.SelectedIndex = 0; //最初に選ばれている項目を0に設定
            }
            else
            {
                comboMovieSize.SelectedIndex = -1;
            }
            // Final redraw, now that all fields hold the model's values and the layout is done.
            updateControl();
        }

        /// <summary>
        /// Serialises updateControl, so at most one caller at a time runs or waits on
        /// updateControlProc.
        /// </summary>
        private readonly object _lockUpdateControl = new object();
        /// <summary>コントロールを更新する</summary>
        private void updateControl()
        {
            lock (_lockUpdateControl)
            {
                // Invoke is synchronous: a caller on another thread returns only after the UI
                // thread has run updateControlProc. The event handlers already switch threads with
                // BeginInvoke, so their calls normally take the direct branch.
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(
                        delegate ()
                        {
                            // Delegate body run on the UI thread while the calling thread waits.
                            updateControlProc();
                        }));
                    return;
                }
                updateControlProc();
            }
        }

        /// <summary>コントロールを更新する(スレッドNG)</summary>
        private void updateControlProc()
        {
            // ラジオボタンチェック
            this.radioDisable.Checked = this.evfModeValue == LiveViewMovieCategory.DISABLE;
            this.radioStillsOnly.Checked = this.evfModeValue == LiveViewMovieCategory.STILL;
            this.radioStillMovie.Checked = this.evfModeValue == LiveViewMovieCategory.IMAGE_MOIVE;

            this.radioExpSimDisable.Checked = this.evfViewTypeValue == ExpSimVal.DISABLE;
            this.radioExpSimEnable.Checked = this.evfViewTypeValue == ExpSimVal.ENABLE;
            this.radioExpSimSuperDisable.Checked = this.evfViewTypeValue == ExpSimVal.RADIO_BUTTON_SUPER_DISABLE;
            this.radioDispSimEnable.Checked = this.evfViewTypeValue == ExpSimVal.ENABLE_DISP;

            // ファイルコンテナーに関する処理
            this.radioMov.Checked = this.MovieContainerSelect == LiveViewMovieContainer.MOVIE_FILE;
            this.radioMP4.Checked = this.MovieContainerSelect == LiveViewMovieContainer.MP4FILE;
            if (this.MovieContainerSelect == LiveViewMovieContainer.AVIFILE ||
                this.MovieContainerSelect == LiveViewMovieContainer.WMVFILE ||
                this.MovieContainerSelect == LiveViewMovieContainer.MLVFILE)
            {
                this.radioMP4.Checked = true;
                this.MovieContainerSelect = LiveViewMovieContainer.MP4FILE;
            }


            // Must follow the container fold above. It rebuilds the size combo and can also
            // replace MovieParamValue or MovieParamExValue with a near match for the shown
            // container.
            updateMovieSizeComboBox(); //サイズ変更時の処理 

            updateSlowFastText();

            updateAEModeMovieComboBox();
            updateMovieHFRSettingComboBox();
            updateMovieCropModeComboBox();
            updateMovie4KHQModeComboBox();

            // The recording destination radios follow the camera value movieContainer, not
            // movieContainerValue, so they only move once the camera reports a change.
            this.radioMovieContainerMP4.Checked = movieContainer == MovieContainer.MP4;
            this.radioMovieContainerRAW.Checked = movieContainer == MovieContainer.MLV;

            updateMainRecFormatComboBox();
            updateMovieSize2ndComboBox();


            // Runs on every redraw, so it replaces whatever updateList set for this radio from the
            // EVF_Mode descriptor: the radio is usable only while outputDevice is 0.
            this.radioDisable.Enabled = outputDevice == 0;

            // The container radios are usable only while the size may be changed, and are turned
            // off again when either 32-bit split list is empty; the 64-bit split lists are not
            // consulted here.
            this.panelMovieContainer.Enabled = IsAvailableMovieSizeSetting();
            if (cameraController.CameraModel.TypeOfMovieContainer == TypeOfMovieContainer.Enable) if (MovParamList != null && MP4ParamList != null)
                {
                    if (MovParamList.AvailableList.Count == 0 || MP4ParamList.AvailableList.Count == 0)
                    {
                        panelMovieContainer.Enabled = false;
                    }
                }
            // Each of these panels also needs more than one choice in its list; a null list,
            // before its descriptor arrives, counts as not available.
            this.panelMovieContainer2.Enabled = IsAvailableMovieSizeSetting() && IsAvailablePanelMovieContainer2();
            this.panelMovieContainer3.Enabled = IsAvailableMovieSizeSetting() && IsAvailablePanelMovieContainer3();
            this.panelMovieSize.Enabled = IsAvailableMovieSizeSetting();

            // The display-mode panel, the simulation panel and its message label share one rule,
            // IsAvailableLvSetting.
            this.panelLV.Enabled = IsAvailableLvSetting();

            this.panelExpSim.Enabled = IsAvailableLvSetting();
            this.ExpSimMessageLabel.Enabled = IsAvailableLvSetting();

            // Called last, so under live-view control its all-or-nothing state for the simulation
            // radios replaces the per-radio states set by updateList.
            setExpSimSettingEnable();
        }

        /// <summary>
        /// 露出・表示シミュレーション設定時の、画面パーツの活性・非活性切り替え
        /// </summary>
        private void setExpSimSettingEnable()
        {
            // 「ライブビュー」のメニュー表示の際は、動く撮影設定（記録サイズ等）と、その他の露出・表示シミュレーション設定をきっちり分ける
            if (cameraController.CameraModel.TypeOfMovieControl == TypeOfMovieControlVal.Live)
            {
                if (!cameraController.CameraModel.ImageMode && !IsAvailableMovieSizeSetting())
                {
                    // 露出・表示シミュレーションは動く撮影設定がOFFの間のみ変更可能
                    this.radioExpSimEnable.Enabled = this.radioExpSimDisable.Enabled
                        = this.radioExpSimSuperDisable.Enabled = this.radioDispSimEnable.Enabled = true;
                }
                else
                {
                    this.radioExpSimEnable.Enabled = this.radioExpSimDisable.Enabled
                        = this.radioExpSimSuperDisable.Enabled = this.radioDispSimEnable.Enabled = false;
                }
            }
        }


        /// <summary>ムービーサイズ変更が可能か調べる</summary>
        /// <returns>
        /// ・ライブビュー制御の場合、　静止画＋動画の時はOK
        /// ・通常制御の場合、　撮影モードが動画の時はOK
        /// ・ムービースイッチ制御の場合、　ムービースイッチが開始状態の時はOK
        /// </returns>
        private bool IsAvailableMovieSizeSetting()
        {
            // Under live-view control the answer follows the dialog's own evfModeValue, so
            // clicking the still+movie radio enables the size controls before anything is sent.
            // Under mode dial control it follows the camera's AE mode, under movie switch control
            // the switch state; any other control type gives false.
            bool available = false;

            if(cameraController.CameraModel.TypeOfMovieControl == TypeOfMovieControlVal.Live)
            {
                available = (this.evfModeValue == LiveViewMovieCategory.IMAGE_MOIVE);
            }
            else if (cameraController.CameraModel.TypeOfMovieControl == TypeOfMovieControlVal.Normal)
            {
                available = (cameraController.CameraModel.AEMode == (uint)ShootingMode.MOVIE);
            }
            else if (cameraController.CameraModel.TypeOfMovieControl == TypeOfMovieControlVal.VideoSw)
            {
                available = (cameraController.CameraModel.MovieSwStatus == MovieSwVal.START);
            }

            return available;
        }

        /// <summary>ファイルコンテナー、動画記録フォーマット設定、プロキシ動画設定を実行可能にするかを判定する</summary>
        /// <returns></returns>
        private bool IsAvailablePanelMovieContainer2()
        {
            // True only when the recording destination descriptor offered at least two choices;
            // null before that descriptor arrives gives false.
            bool available = false;
            if (this.movieContainerList != null)
            {
                available = (this.movieContainerList.AvailableList.Count > 1);
            }
            return available;
        }

        /// <summary>主系記録フォーマットを選択可能にするかを判定する</summary>
        /// <returns></returns>
        private bool IsAvailablePanelMovieContainer3()
        {
            // True only when the main recording format descriptor offered at least two choices;
            // null gives false.
            bool available = false;
            if (this.mainRecFormatList != null)
            {
                available = (this.mainRecFormatList.AvailableList.Count > 1);
            }
            return available;
        }


        /// <summary>
        /// 液晶モニタの表示設定が可能かを判定する
        /// </summary>
        /// <returns></returns>
        private bool IsAvailableLvSetting()
        {
            // Live-view control always allows it. Mode dial control allows it only while output
            // goes to device 0 and the camera is not in movie mode, and never in image mode on
            // cameras without image-mode live-view settings. Movie switch control allows it only
            // while the switch is stopped; other types give false.
            bool available = false;
            if (cameraController.CameraModel.TypeOfMovieControl == TypeOfMovieControlVal.Live)
            {
                available = true;
            }
            else if (cameraController.CameraModel.TypeOfMovieControl == TypeOfMovieControlVal.Normal)
            {
                available = ( (outputDevice == 0) && !IsAvailableMovieSizeSetting());
                if (cameraController.CameraModel.IsSupportImageModeLvSetting == false && cameraController.CameraModel.ImageMode == true)
                { // ライブビュー設定は使用しないタイプかつImageModeなので、切り捨てる
                    available = false;
                }
            }
            else if (cameraController.CameraModel.TypeOfMovieControl == TypeOfMovieControlVal.VideoSw)
            {
                available = (cameraController.CameraModel.MovieSwStatus == MovieSwVal.STOP);
            }

            return available;
        }


        /// <summary>ムービー記録サイズの内容を更新</summary>
        private void updateMovieSizeComboBox()
        {
            // The 64-bit path is taken whenever the model's MovieParamEx is not all ones, even if
            // its descriptor has not arrived yet; then MovieParamExList is null and the combo is
            // left as it is.
            if (this.cameraController.CameraModel.MovieParamEx != 0xFFFFFFFFFFFFFFFF)
            {
                if (MovieParamExList != null)
                {
                    List<ulong> list = null;
                    int IDListCount = 0;
                    // Only MOV, MP4 and MLV have cases; any other code leaves list null and the
                    // count 0, which the next test turns into a single disabled entry.
                    // updateControlProc has already folded AVI and WMV into MP4 before this runs.
                    switch (MovieContainerSelect)
                    {
                        case LiveViewMovieContainer.MOVIE_FILE:
                            list = this.MovParamMovieParamExList.AvailableList;
                            if (this.MovParamMovieParamExList.AvailableList != null)
                            {
                                IDListCount = this.MovParamMovieParamExList.AvailableList.Count;
                            }
                            break;
                        case LiveViewMovieContainer.MP4FILE:
                        case LiveViewMovieContainer.MLVFILE:
                            list = this.MP4ParamMovieParamExList.AvailableList;
                            if (this.MP4ParamMovieParamExList.AvailableList != null)
                            {
                                IDListCount = this.MP4ParamMovieParamExList.AvailableList.Count;
                            }
                            break;
                    }

                    this.comboMovieSize.Items.Clear();

                    // With fewer than two choices the combo and its label are disabled and show
                    // only the current value, and the return skips the replacement step below.
                    if (IDListCount < 2)
                    {
                        this.labelMovieSize.Enabled = false;
                        this.comboMovieSize.Enabled = false;

                        string sizeString = getMove6SizeString(MovieParamExValue);
                        this.comboMovieSize.Items.Add(sizeString);
                        this.comboMovieSize.Text = sizeString;

                        return;
                    }
                    else
                    {
                        this.labelMovieSize.Enabled = true;
                        this.comboMovieSize.Enabled = true;
                    }

                    // Replacement runs when the shown container differs from the value's own
                    // container, as after clicking the other container radio. It starts from the
                    // first list entry, takes the last entry with the same size and structure
                    // whose quality is not 1, and stops at one whose framerate matches too.
                    // Example: candidates A (quality 1), B (quality 0, other framerate), C
                    // (quality 0, same framerate) pick C; with no size and structure match list[0]
                    // is kept.
                    ulong disableParam = 0;
                    LiveViewMovieFuncSettingEx.MovieParamExType paramData = LiveViewMovieFuncSettingEx.decodeMovieParamEx(MovieParamExValue);
                    if ((MovieContainerSelect == LiveViewMovieContainer.MOVIE_FILE && paramData.container == 1) || (MovieContainerSelect == LiveViewMovieContainer.MP4FILE && paramData.container == 0))
                    {
                        disableParam = list[0];
                        foreach (ulong value in list)
                        {
                            LiveViewMovieFuncSettingEx.MovieParamExType data = LiveViewMovieFuncSettingEx.decodeMovieParamEx(value);
                            if ((paramData.size == data.size) && (paramData.structure == data.structure)) // サイズ・GOP類似指定を変更
                            {
                                if (data.quality != 1) //LIGHT以外を採用
                                {
                                    disableParam = value;
                                    if (paramData.framerate == data.framerate) //元のフレームレート指定があれば採用
                                    {
                                        disableParam = value;
                                        break; // コンテナ、サイズ、GOPが類似した指定があり、品質があり、フレームレートが近いものが有れば、それが得られるはず...
                                    }
                                }
                            }
                        }
                        // The replacement is only stored when the recording format setting type is
                        // Disable; for the other types it is worked out but MovieParamExValue
                        // keeps the camera's value.
                        if ((this.cameraController.CameraModel.TypeOfMovieRecFormatSetting == TypeOfMainSubPCRec.Disable))
                        {
                            MovieParamExValue = disableParam;
                        }
                    }

                    // Entries are added in list order, and a value whose text matches an entry
                    // already added is left out; the item for the shown value becomes the selected
                    // text.
                    foreach (ulong value in list)
                    {
                        string sizeString = getMove6SizeString(value);
                        if (!this.comboMovieSize.Items.Contains(sizeString))
                        {
                            this.comboMovieSize.Items.Add(sizeString);

                            if (value == MovieParamExValue)
                            {
                                try
                                {
                                    this.comboMovieSize.Text = sizeString;
                                }
                                catch (Exception e)
                                {
                                    this.comboMovieSize.Text = sizeString;
                                }
                            }
                        }
                    }

                    //値があるかラベルを取得
                    string currentString = getMove6SizeString(MovieParamExValue);
                    if (!this.comboMovieSize.Items.Contains(currentString))
                    {
                        this.comboMovieSize.Items.Add(currentString);
                        try
                        {
                            this.comboMovieSize.Text = currentString;
                        }
                        catch (Exception e)
                        {
                            this.comboMovieSize.Text = currentString;
                        }
                    }
                }
            }
            else
            {
                // The 32-bit path follows the same steps with MovParamList or MP4ParamList and the
                // 4-bit layout of decodeMovieParam, and its texts come from getMoveSizeString,
                // which also shows digital zoom.
                if (MovieParamList != null)
                {
                    List<uint> list = null;
                    int IDListCount = 0;
                    switch (this.MovieContainerSelect)
                    {
                        case LiveViewMovieContainer.MOVIE_FILE:
                            list = this.MovParamList.AvailableList;
                            IDListCount = this.MovParamList.AvailableList.Count;
                            break;
                        case LiveViewMovieContainer.MP4FILE:
                        case LiveViewMovieContainer.MLVFILE:
                            list = this.MP4ParamList.AvailableList;
                            IDListCount = this.MP4ParamList.AvailableList.Count;
                            break;
                    }

                    this.comboMovieSize.Items.Clear();

                    if (IDListCount < 2)
                    {
                        this.labelMovieSize.Enabled = false;
                        this.comboMovieSize.Enabled = false;

                        string sizeString = getMoveSizeString(MovieParamValue);
                        this.comboMovieSize.Items.Add(sizeString);
                        this.comboMovieSize.Text = sizeString;

                        return;
                    }
                    else
                    {
                        this.labelMovieSize.Enabled = true;
                        this.comboMovieSize.Enabled = true;
                    }

                    // Same replacement rule as the 64-bit path above, applied to MovieParamValue
                    // and stored only when the recording format setting type is Disable.
                    uint disableParam = 0;
                    LiveViewMovieFuncSettingEx.MovieParamType paramData = LiveViewMovieFuncSettingEx.decodeMovieParam(MovieParamValue);
                    if ((this.MovieContainerSelect == LiveViewMovieContainer.MOVIE_FILE && paramData.container == 1) || (this.MovieContainerSelect == LiveViewMovieContainer.MP4FILE && paramData.container == 0))
                    {
                        disableParam = list[0];
                        foreach (uint value in list)
                        {
                            LiveViewMovieFuncSettingEx.MovieParamType data = LiveViewMovieFuncSettingEx.decodeMovieParam(value);
                            if ((paramData.size == data.size) && (paramData.structure == data.structure)) // サイズ・GOP類似指定を変更
                            {
                                if (data.quality != 1) //LIGHT以外を採用
                                {
                                    disableParam = value;
                                    if (paramData.framerate == data.framerate) //元のフレームレート指定があれば採用
                                    {
                                        disableParam = value;
                                        break; // コンテナ、サイズ、GOPが類似した指定があり、品質があり、フレームレートが近いものが有れば、それが得られるはず...
                                    }
                                }
                            }
                        }
                        if ((cameraController.CameraModel.TypeOfMovieRecFormatSetting == TypeOfMainSubPCRec.Disable))
                        {
                            MovieParamValue = disableParam;
                        }
                    }

                    foreach (uint value in list)
                    {
                        string sizeString = getMoveSizeString(value);
                        if (!this.comboMovieSize.Items.Contains(sizeString))
                        {
                            this.comboMovieSize.Items.Add(sizeString);

                            if (value == MovieParamValue)
                            {
                                this.comboMovieSize.Text = sizeString; 
                            }
                        }
                    }


                    //値があるかラベルを取得
                    string currentString = getMoveSizeString(MovieParamValue);
                    if (!this.comboMovieSize.Items.Contains(currentString))
                    {
                        this.comboMovieSize.Items.Add(currentString);
                        this.comboMovieSize.Text = currentString; 
                    }   
                }
            }
        }

        /// <summary>
        /// Fills comboMovieSize2nd the same way updateMovieSizeComboBox fills the main size combo,
        /// but from the 2nd fields: MovieContainerSelect2nd chooses the split list, and any
        /// replacement goes into MovieParamEx2ndValue or MovieParam2ndValue.
        /// </summary>
        private void updateMovieSize2ndComboBox()
        {
            if (this.cameraController.CameraModel.MovieParamEx2nd != 0xFFFFFFFFFFFFFFFF)
            {
                if (MovieParamEx2ndList != null)
                {
                    List<ulong> list = null;
                    int IDListCount = 0;
                    // Unlike the main size, this switch reads AvailableList.Count without a null
                    // test, and AVI or WMV codes match no case, leaving list null and a single
                    // disabled entry.
                    switch (this.MovieContainerSelect2nd)
                    {
                        case LiveViewMovieContainer.MOVIE_FILE:
                            list = this.MovParamMovieParamEx2ndList.AvailableList;
                            IDListCount = this.MovParamMovieParamEx2ndList.AvailableList.Count;
                            break;
                        case LiveViewMovieContainer.MP4FILE:
                        case LiveViewMovieContainer.MLVFILE:
                            list = this.MP4ParamMovieParamEx2ndList.AvailableList;
                            IDListCount = this.MP4ParamMovieParamEx2ndList.AvailableList.Count;
                            break;
                    }

                    this.comboMovieSize2nd.Items.Clear();

                    if (IDListCount < 2)
                    {
                        this.labelMovieSize2nd.Enabled = false;
                        this.comboMovieSize2nd.Enabled = false;

                        string sizeString = getMove6SizeString(MovieParamEx2ndValue);
                        this.comboMovieSize2nd.Items.Add(sizeString);
                        this.comboMovieSize2nd.Text = sizeString;

                        return;
                    }
                    else
                    {
                        this.labelMovieSize2nd.Enabled = true;
                        this.comboMovieSize2nd.Enabled = true;
                    }

                    // Same replacement rule as for the main size: same size and structure, quality
                    // other than 1, matching framerate preferred, list[0] as fallback.
                    ulong disableParam = 0;
                    LiveViewMovieFuncSettingEx.MovieParamExType paramData = LiveViewMovieFuncSettingEx.decodeMovieParamEx(MovieParamEx2ndValue);
                    if ((MovieContainerSelect2nd == LiveViewMovieContainer.MOVIE_FILE && paramData.container == 1) || (MovieContainerSelect2nd == LiveViewMovieContainer.MP4FILE && paramData.container == 0))
                    {
                        disableParam = list[0];
                        foreach (ulong value in list)
                        {
                            LiveViewMovieFuncSettingEx.MovieParamExType data = LiveViewMovieFuncSettingEx.decodeMovieParamEx(value);
                            if ((paramData.size == data.size) && (paramData.structure == data.structure)) // サイズ・GOP類似指定を変更
                            {
                                if (data.quality != 1) //LIGHT以外を採用
                                {
                                    disableParam = value;
                                    if (paramData.framerate == data.framerate) //元のフレームレート指定があれば採用
                                    {
                                        disableParam = value;
                                        break; // コンテナ、サイズ、GOPが類似した指定があり、品質があり、フレームレートが近いものが有れば、それが得られるはず...
                                    }
                                }
                            }
                        }
                        if ((this.cameraController.CameraModel.TypeOfMovieRecFormatSetting == TypeOfMainSubPCRec.Disable))
                        {
                            MovieParamEx2ndValue = disableParam;
                        }
                    }

                    foreach (ulong value in list)
                    {
                        string sizeString = getMove6SizeString(value);
                        if (!this.comboMovieSize2nd.Items.Contains(sizeString))
                        {
                            this.comboMovieSize2nd.Items.Add(sizeString);

                            if (value == MovieParamEx2ndValue)
                            {
                                this.comboMovieSize2nd.Text = sizeString;
                            }
                        }
                    }

                    //値があるかラベルを取得
                    string currentString = getMove6SizeString(MovieParamEx2ndValue);
                    if (!this.comboMovieSize2nd.Items.Contains(currentString))
                    {
                        this.comboMovieSize2nd.Items.Add(currentString);
                        this.comboMovieSize2nd.Text = currentString;
                    }
                }
            }
            else
            {
                // 32-bit 2nd path: the same steps with MovParam2ndList or MP4Param2ndList and
                // getMoveSizeString.
                if (MovieParam2ndList != null)
                {
                    List<uint> list = null;
                    int IDListCount = 0;
                    switch (this.MovieContainerSelect2nd)
                    {
                        case LiveViewMovieContainer.MOVIE_FILE:
                            list = this.MovParam2ndList.AvailableList;
                            IDListCount = this.MovParam2ndList.AvailableList.Count;
                            break;
                        case LiveViewMovieContainer.MP4FILE:
                        case LiveViewMovieContainer.MLVFILE:
                            list = this.MP4Param2ndList.AvailableList;
                            IDListCount = this.MP4Param2ndList.AvailableList.Count;
                            break;
                    }

                    this.comboMovieSize2nd.Items.Clear();

                    if (IDListCount < 2)
                    {
                        this.labelMovieSize2nd.Enabled = false;
                        this.comboMovieSize2nd.Enabled = false;

                        string sizeString = getMoveSizeString(MovieParam2ndValue);
                        this.comboMovieSize2nd.Items.Add(sizeString);
                        this.comboMovieSize2nd.Text = sizeString;

                        return;
                    }
                    else
                    {
                        this.labelMovieSize2nd.Enabled = true;
                        this.comboMovieSize2nd.Enabled = true;
                    }

                    uint disableParam = 0;
                    LiveViewMovieFuncSettingEx.MovieParamType paramData = LiveViewMovieFuncSettingEx.decodeMovieParam(MovieParam2ndValue);
                    if ((MovieContainerSelect2nd == LiveViewMovieContainer.MOVIE_FILE && paramData.container == 1) || (MovieContainerSelect2nd == LiveViewMovieContainer.MP4FILE && paramData.container == 0))
                    {
                        disableParam = list[0];
                        foreach (uint value in list)
                        {
                            LiveViewMovieFuncSettingEx.MovieParamType data = LiveViewMovieFuncSettingEx.decodeMovieParam(value);
                            if ((paramData.size == data.size) && (paramData.structure == data.structure)) // サイズ・GOP類似指定を変更
                            {
                                if (data.quality != 1) //LIGHT以外を採用
                                {
                                    disableParam = value;
                                    if (paramData.framerate == data.framerate) //元のフレームレート指定があれば採用
                                    {
                                        disableParam = value;
                                        break; // コンテナ、サイズ、GOPが類似した指定があり、品質があり、フレームレートが近いものが有れば、それが得られるはず...
                                    }
                                }
                            }
                        }
                        if ((this.cameraController.CameraModel.TypeOfMovieRecFormatSetting == TypeOfMainSubPCRec.Disable))
                        {
                            MovieParam2ndValue = disableParam;
                        }
                    }

                    foreach (uint value in list)
                    {
                        string sizeString = getMoveSizeString(value);
                        if (!this.comboMovieSize2nd.Items.Contains(sizeString))
                        {
                            this.comboMovieSize2nd.Items.Add(sizeString);

                            if (value == MovieParam2ndValue)
                            {
                                this.comboMovieSize2nd.Text = sizeString;
                            }
                        }
                    }


                    //値があるかラベルを取得
                    string currentString = getMoveSizeString(MovieParam2ndValue);
                    if (!this.comboMovieSize2nd.Items.Contains(currentString))
                    {
                        this.comboMovieSize2nd.Items.Add(currentString);
                        this.comboMovieSize2nd.Text = currentString;
                    }
                }
            }
        }

        /// <summary>フレームレート文字取得</summary>
        private string getFrameRateString(uint framerate)
        {
            // Turns a 4-bit or 8-bit frame rate code into its text; codes 0x00 to 0x0D each have
            // one, and any other code gives an empty string, so the size text then shows only the
            // unit after the size. Example: code 7 gives "59.94".
            string value = "";
            switch (framerate)
            {
                case 0x00:
                    value = "20.00";
                    break;
                case 0x01:
                    value = "22.00";
                    break;
                case 0x02:
                    value = "23.98";
                    break;
                case 0x03:
                    value = "24.00";
                    break;
                case 0x04:
                    value = "25.00";
                    break;
                case 0x05:
                    value = "29.97";
                    break;
                case 0x06:
                    value = "50.00";
                    break;
                case 0x07:
                    value = "59.94";
                    break;
                case 0x08:
                    value = "100.00";
                    break;
                case 0x09:
                    value = "119.88";
                    break;
                case 0x0A:
                    value = "150.00";
                    break;
                case 0x0B:
                    value = "179.82";
                    break;
                case 0x0C:
                    value = "200.00";
                    break;
                case 0x0D:
                    value = "239.76";
                    break;
                default:
                    break;
            }
            return value;
        }

        /// <summary>値域が無い時のムービーサイズコンボボックス用文字列取得</summary>
        /// <param name="param">境界値なしムービー記録サイズ</param>
        private string getMoveSizeString(uint param)
        {
            // Builds "size  rate unit", then adds the codec text, the mode text and the zoom text.
            // Example: 0x0D103510 (mode 13, zoom 1, size 0, framerate 5, structure 1, quality 0)
            // gives "S-35  " + size text + "  29.97 " + unit + the intra-frame or All-I text + the
            // digital zoom text + " 1-3".
            LiveViewMovieFuncSettingEx.MovieParamType data = LiveViewMovieFuncSettingEx.decodeMovieParam(param);
            
            string value = getStirngMovieSize(data.size) + "  " + getFrameRateString(data.framerate) + " " +  StringTable.STR_UNIT_FRAME_PER_SECOND;

            // A structure or quality code with no case here adds nothing, so two values that
            // differ only in such a code produce the same text and the size combos keep only the
            // first.
            switch (data.structure)
            {
                case 0x01:
                    // Cameras with custom picture support get the intra-frame texts chosen by
                    // quality (0, 1 or 2); others get one All-I text whatever the quality.
                    if (cameraController.CameraModel.IsSupportCustomPicture)
                    {
                        switch (data.quality)
                        {
                            case 0x00: value += " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME; break;
                            case 0x01: value += " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME_LIGHT; break;
                            case 0x02: value += " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME_HIGH_RESO; break;
                        }
                    }
                    else
                    {
                        value += " " + StringTable.STR_MOVIE_EDITING_ALL_I; 
                    }
                    break;
                case 0x02:
                    value += " " + "";
                    break;
                case 0x03:
                    if (cameraController.CameraModel.IsSupportCustomPicture)
                    {
                        switch (data.quality)
                        {
                            case 0x00: value += " " + StringTable.STR_MOVIE_RECSIZE_MODE_LONG_GOP; break;
                            case 0x01: value += " " + StringTable.STR_MOVIE_RECSIZE_MODE_LONG_GOP_LIGHT; break;
                        }
                    }
                    else
                    {
                        switch (data.quality)
                        {
                            case 0x00: value += " " + StringTable.STR_MOVIE_STANDARD_IPB; break;
                            case 0x01: value += " " + StringTable.STR_MOVIE_LIGHT_IPB; break;
                        }
                    }
                    break;
                case 0x04:
                    value += " " + "Motion JPEG";
                    break;
                case 0x07:
                    value += " " + "RAW";
                    switch (data.quality)
                    {
                        case 0x00: value += " " + StringTable.STR_MOVIE_STANDARD_RAW; break;
                        case 0x01: value += " " + StringTable.STR_MOVIE_LIGHT_RAW; break;
                    }
                    break;
                default:
                    break;
            }

            // Crop and fine quality are appended at the end, while S-35 is put in front of the
            // whole text; the three modes exclude each other.
            if (data.mode == 8)
            {
                value += "  " + StringTable.STR_MOVIE_CROP;
            }
            else if(data.mode == 13)
            {
                value = "S-35  " + value;
            }
            else if (data.mode == 16)
            {
                value += "  " + StringTable.STR_MOVIE_RECSIZE_QUALITY_FINE;
            }

            // Zoom codes 1 to 3 add their range after the digital zoom label; any other non-zero
            // code adds the label alone.
            if (data.zoom != 0)
            {
                value += " " + StringTable.STR_DIGITAL_ZOOM;
                switch (data.zoom)
                {
                    case 1:
                        value += " 1-3";
                        break;
                    case 2:
                        value += " 3-10";
                        break;
                    case 3:
                        value += " 1-10";
                        break;
                    default:
                        break;
                }
            }

            return value;
        }

        /// <summary>値域が有る時のムービーサイズコンボボックス用文字列取得</summary>
        /// <param name="param">境界値有りムービー記録サイズ</param>
        private string getMove6SizeString(ulong param)
        {
            // The shown rate always comes from the fileframerate code. With the mode dial at the
            // HFR position the plain framerate number is shown first with " S&F  ". Example: size
            // text, framerate 120 and fileframerate 7 give size + "  120 S&F  59.94 " + unit.
            LiveViewMovieFuncSettingEx.MovieParamExType data = LiveViewMovieFuncSettingEx.decodeMovieParamEx(param);

            string value = null;

            if (cameraController.CameraModel.ModeDialPosition == DialPositionVal.MOVIE_HFR)
            {
                value = getStirngMovieSize(data.size) + "  " + data.framerate.ToString() + " S&F  " + getFrameRateString(data.fileframerate) + " " + StringTable.STR_UNIT_FRAME_PER_SECOND;
            }
            else
            {
                value = getStirngMovieSize(data.size) + "  " + getFrameRateString(data.fileframerate) + " " + StringTable.STR_UNIT_FRAME_PER_SECOND;
            }
            
            // Codec and mode texts follow the same rules as getMoveSizeString; there is no zoom
            // text because decodeMovieParamEx does not read a zoom field.
            switch (data.structure)
            {
                case 0x01:
                    if (cameraController.CameraModel.IsSupportCustomPicture)
                    {
                        switch (data.quality)
                        {
                            case 0x00: value += " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME; break;
                            case 0x01: value += " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME_LIGHT; break;
                            case 0x02: value += " " + StringTable.STR_MOVIE_RECSIZE_MODE_INTRA_FRAME_HIGH_RESO; break;
                        }
                    }
                    else
                    {
                        value += " " + StringTable.STR_MOVIE_EDITING_ALL_I;
                    }
                    break;
                case 0x02:
                    value += " " + "";
                    break;
                case 0x03:
                    if (cameraController.CameraModel.IsSupportCustomPicture)
                    {
                        switch (data.quality)
                        {
                            case 0x00: value += " " + StringTable.STR_MOVIE_RECSIZE_MODE_LONG_GOP; break;
                            case 0x01: value += " " + StringTable.STR_MOVIE_RECSIZE_MODE_LONG_GOP_LIGHT; break;
                        }
                    }
                    else
                    {
                        switch (data.quality)
                        {
                            case 0x00: value += " " + StringTable.STR_MOVIE_STANDARD_IPB; break;
                            case 0x01: value += " " + StringTable.STR_MOVIE_LIGHT_IPB; break;
                        }
                    }
                    break;
                case 0x04:
                    value += " " + "Motion JPEG";
                    break;
                case 0x07:
                    value += " " + "RAW";
                    switch (data.quality)
                    {
                        case 0x00: value += " " + StringTable.STR_MOVIE_STANDARD_RAW; break;
                        case 0x01: value += " " + StringTable.STR_MOVIE_LIGHT_RAW; break;
                    }
                    break;
                default:
                    break;
            }

            if (data.mode == 8)
            {
                value += "  " + StringTable.STR_MOVIE_CROP;
            }
            else if (data.mode == 13)
            {
                value = "S-35  " + value;
            }
            else if (data.mode == 16)
            {
                value += "  " + StringTable.STR_MOVIE_RECSIZE_QUALITY_FINE;
            }

            return value;
        }

        /// <summary>
        /// Fills SlowFastDict with each code's rate times 100; each value equals the
        /// getFrameRateString text for the same code with its decimal point removed, for example
        /// 0x0D gives 23976 and "239.76".
        /// </summary>
        private void createFileFramerateValueList()
        {
            SlowFastDict.Add(0x00, 2000);
            SlowFastDict.Add(0x01, 2200);
            SlowFastDict.Add(0x02, 2398);
            SlowFastDict.Add(0x03, 2400);
            SlowFastDict.Add(0x04, 2500);
            SlowFastDict.Add(0x05, 2997);
            SlowFastDict.Add(0x06, 5000);
            SlowFastDict.Add(0x07, 5994);
            SlowFastDict.Add(0x08, 10000);
            SlowFastDict.Add(0x09, 11988);
            SlowFastDict.Add(0x0A, 15000);
            SlowFastDict.Add(0x0B, 17982);
            SlowFastDict.Add(0x0C, 20000);
            SlowFastDict.Add(0x0D, 23976);
        }

        /// <summary>
        /// Fills SlowFastRateDict with eight framerate numbers for each of the fileframerate codes
        /// 7, 5, 2, 6 and 4; codes 7, 5 and 2 use 30, 60 and 120 as their top numbers, codes 6 and
        /// 4 use 25, 50 and 100. Any other pair gets no multiplier.
        /// </summary>
        private void createSlowAndFastRateList()
        {
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 1), 60.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 2), 30.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 3), 20.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 6), 10.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 12), 5.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 30), 2.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 60), 1.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(7, 120), 2.0);

            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 1), 30.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 2), 15.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 3), 10.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 6), 5.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 12), 2.5);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 30), 1.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 60), 2.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(5, 120), 4.0);

            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 1), 24.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 2), 12.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 3), 8.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 6), 4.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 12), 2.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 30), 1.25);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 60), 2.5);
            SlowFastRateDict.Add(new Tuple<uint, uint>(2, 120), 5.0);

            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 1), 50.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 2), 25.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 3), 16.66);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 6), 8.33);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 12), 4.16);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 25), 2.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 50), 1.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(6, 100), 2.0);

            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 1), 25.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 2), 12.5);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 3), 8.33);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 6), 4.16);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 12), 2.08);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 25), 1.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 50), 2.0);
            SlowFastRateDict.Add(new Tuple<uint, uint>(4, 100), 4.0);
        }

        /// <summary>
        /// The label is shown only when the mode dial is at the HFR position and the model has a
        /// 64-bit value; it reads the model's MovieParamEx, not the dialog's shown value, so it
        /// describes the camera's setting rather than an unsent choice.
        /// </summary>
        private void updateSlowFastText()
        {
            if (this.cameraController.CameraModel.ModeDialPosition == DialPositionVal.MOVIE_HFR && this.cameraController.CameraModel.MovieParamEx != 0xFFFFFFFFFFFFFFFF)
            {
                SlowFastLabel.Visible = true;
                
                var currentParam = LiveViewMovieFuncSettingEx.decodeMovieParamEx(this.cameraController.CameraModel.MovieParamEx);

                // 100倍した値で計算する
                double fileFrameRate = SlowFastDict[currentParam.fileframerate];
                double framerate = currentParam.framerate * 100;
                double rate = 999;

                if (SlowFastRateDict.ContainsKey(new Tuple<uint, uint>(currentParam.fileframerate, currentParam.framerate)))
                {
                    rate =  SlowFastRateDict[new Tuple<uint, uint>(currentParam.fileframerate, currentParam.framerate)];
                }

                string resultText = null;

                // Both sides are times 100: a file rate above the recording rate selects the fast
                // text, anything else the slow text. Example: fileframerate 5 (2997) against
                // framerate 1 (100) gives fast with 30; fileframerate 7 (5994) against framerate
                // 120 (12000) gives slow with 2.
                if(fileFrameRate > framerate)
                {
                    // A fractional rate keeps its digits with the decimal point replaced by
                    // StringTable's own symbol, so 2.5 becomes "2", that symbol, "5".
                    resultText = string.Format(StringTable.STR_SLAWFAST_FAST_RATE, rate.ToString().Replace(".", StringTable.STR_SLAWFAST_DECIMAL_POINT));
                }
                else
                {
                    resultText = string.Format(StringTable.STR_SLAWFAST_SLOW_RATE, rate.ToString().Replace(".", StringTable.STR_SLAWFAST_DECIMAL_POINT));
                }

                // A rate of exactly 1 replaces either text with the same-rate text; for example
                // (7, 60) gives 5994 against 6000 and rate 1. A pair missing from the table shows
                // 999 in the fast or slow text.
                if (rate == 1)
                {
                    SlowFastLabel.Text = StringTable.STR_SLAWFAST_SAME_RATE;
                }
                else
                {
                    SlowFastLabel.Text = resultText;
                }
            }
            else
            {
                SlowFastLabel.Visible = false;
            }
        }

        /// <summary>
        /// With fewer than two choices the combo shows only the current value; unlike the other
        /// setting combos, this method leaves the combo's Enabled state as it is.
        /// </summary>
        private void updateAEModeMovieComboBox()
        {
            if (this.aeModeMovieList != null)
            {
                List<uint> list = this.aeModeMovieList.AvailableList;
                int IDListCount = this.aeModeMovieList.AvailableList.Count;

                this.comboAEModeMovie.Items.Clear();
                if (IDListCount < 2)
                {
                    string sizeString = getAEModeMovieString(aeModeMovieValue);
                    this.comboAEModeMovie.Items.Add(sizeString);
                    this.comboAEModeMovie.Text = sizeString;
                }
                else
                {
                    // Adds each distinct text in list order and selects the one for
                    // aeModeMovieValue; because the commit handler reads the list by combo index,
                    // the combo order must stay the list order.
                    foreach (uint value in list)
                    {
                        string sizeString = getAEModeMovieString(value);
                        if (!this.comboAEModeMovie.Items.Contains(sizeString))
                        {
                            this.comboAEModeMovie.Items.Add(sizeString);

                            if (value == aeModeMovieValue)
                            {
                                this.comboAEModeMovie.Text = sizeString;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>ムービー撮影時の撮影モード文字列取得</summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private string getAEModeMovieString(uint param)
        {
            // Value 0 gives the auto exposure text and 3 the manual exposure text; any other value
            // gives an empty string, so several unknown values collapse into one empty combo
            // entry.
            string value = "";
            switch (param)
            {
                case CMovieParamType.ShootingMode_Auto:
                    value = StringTable.STR_AUTO_EXPOSURE;
                    break;

                case CMovieParamType.ShootingMode_Manual:
                    value = StringTable.STR_MANUAL_EXPOSURE;
                    break;
            }
            return value;
        }


        /// <summary>
        /// With fewer than two choices the combo shows the current shown value and is disabled;
        /// otherwise it lists each distinct text, selects the shown value and is enabled.
        /// </summary>
        private void updateMovieHFRSettingComboBox()
        {
            if (this.movieHFRSettingList != null)
            {
                List<uint> list = this.movieHFRSettingList.AvailableList;
                int IDListCount = this.movieHFRSettingList.AvailableList.Count;

                this.comboMovieHFRSetting.Items.Clear();
                if (IDListCount < 2)
                {
                    string sizeString = getMovieHFRSettingString(this.movieHFRSettingValue);
                    this.comboMovieHFRSetting.Items.Add(sizeString);
                    this.comboMovieHFRSetting.Text = sizeString;

                    this.comboMovieHFRSetting.Enabled = false;
                }
                else
                {
                    foreach (uint value in list)
                    {
                        string sizeString = getMovieHFRSettingString(value);
                        if (!this.comboMovieHFRSetting.Items.Contains(sizeString))
                        {
                            this.comboMovieHFRSetting.Items.Add(sizeString);

                            if (value == this.movieHFRSettingValue)
                            {
                                this.comboMovieHFRSetting.Text = sizeString;
                            }
                        }
                    }

                    this.comboMovieHFRSetting.Enabled = true;
                }
            }
        }

        /// <summary>ムービー動画HFR設定文字列取得</summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private string getMovieHFRSettingString(uint param)
        {
            // 0 gives the disable text and 1 the enable text from StringTable; other values give
            // an empty string.
            string value = "";
            switch (param)
            {
                case MovieHFRSetting.Disable:
                    value = StringTable.STR_WIRELESS_FUNCTION_DISABLE;
                    break;
                case MovieHFRSetting.Enable:
                    value = StringTable.STR_WIRELESS_FUNCTION_ENABLE;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Same pattern as the HFR combo, except that with fewer than two choices it shows the
        /// camera value movieCropMode rather than the shown value.
        /// </summary>
        private void updateMovieCropModeComboBox()
        {
            if (this.movieCropModeList != null)
            {
                List<uint> list = this.movieCropModeList.AvailableList;
                int IDListCount = this.movieCropModeList.AvailableList.Count;

                this.comboMovieCropMode.Items.Clear();
                if (IDListCount < 2)
                {
                    string sizeString = getMovieCropModeString(this.movieCropMode);
                    this.comboMovieCropMode.Items.Add(sizeString);
                    this.comboMovieCropMode.Text = sizeString;

                    this.comboMovieCropMode.Enabled = false;
                }
                else
                {
                    foreach (uint value in list)
                    {
                        string sizeString = getMovieCropModeString(value);
                        if (!this.comboMovieCropMode.Items.Contains(sizeString))
                        {
                            this.comboMovieCropMode.Items.Add(sizeString);

                            if (value == this.movieCropModeValue)
                            {
                                this.comboMovieCropMode.Text = sizeString;
                            }
                        }
                    }

                    this.comboMovieCropMode.Enabled = true;
                }
            }
        }

        /// <summary>ムービー動画特定の撮影モードの画角設定文字列取得</summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private string getMovieCropModeString(uint param)
        {
            // 0 and 1 map to the disable and enable texts; other values give an empty string.
            string value = "";
            switch (param)
            {
                case MovieCropMode.Disable:
                    value = StringTable.STR_HDR_ALIGN_DISABLE;
                    break;
                case MovieCropMode.Enable:
                    value = StringTable.STR_HDR_ALIGN_ENABLE;
                    break;
            }
            return value;
        }

        /// <summary>ムービー動画4K HQモード設定プロパティのプロパティリスト更新</summary>
        private void updateMovie4KHQModeComboBox()
        {
            // Same pattern; with fewer than two choices it shows the camera value movie4KHQMode,
            // otherwise it selects movie4KHQModeValue.
            if (this.movie4KHQModeList != null)
            {
                List<uint> list = this.movie4KHQModeList.AvailableList;
                int IDListCount = this.movie4KHQModeList.AvailableList.Count;

                this.comboMovie4KHQMode.Items.Clear();
                if (IDListCount < 2)
                {
                    string sizeString = getMovie4KHQModeString(movie4KHQMode);
                    this.comboMovie4KHQMode.Items.Add(sizeString);
                    this.comboMovie4KHQMode.Text = sizeString;

                    this.comboMovie4KHQMode.Enabled = false;
                }
                else
                {
                    foreach (uint value in list)
                    {
                        string sizeString = getMovie4KHQModeString(value);
                        if (!this.comboMovie4KHQMode.Items.Contains(sizeString))
                        {
                            this.comboMovie4KHQMode.Items.Add(sizeString);

                            if (value == movie4KHQModeValue)
                            {
                                this.comboMovie4KHQMode.Text = sizeString;
                            }
                        }
                    }

                    this.comboMovie4KHQMode.Enabled = true;
                }
            }
        }

        /// <summary>ムービー動画4K HQモード設定 文字列取得</summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private string getMovie4KHQModeString(uint param)
        {
            // 0 and 1 map to the disable and enable texts; other values give an empty string.
            string value = "";
            switch (param)
            {
                case Movie4KHQMode.Disable:
                    value = StringTable.STR_WIRELESS_FUNCTION_DISABLE;
                    break;
                case Movie4KHQMode.Enable:
                    value = StringTable.STR_WIRELESS_FUNCTION_ENABLE;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Same pattern; with fewer than two choices it shows the camera value mainRecFormat and
        /// disables the combo.
        /// </summary>
        private void updateMainRecFormatComboBox()
        {
            if (this.mainRecFormatList != null)
            {
                List<uint> list = this.mainRecFormatList.AvailableList;
                int IDListCount = this.mainRecFormatList.AvailableList.Count;

                this.comboMainRecFormat.Items.Clear();
                if (IDListCount < 2)
                {
                    string sizeString = getMainRecFormatString(this.mainRecFormat);
                    this.comboMainRecFormat.Items.Add(sizeString);
                    this.comboMainRecFormat.Text = sizeString;

                    this.comboMainRecFormat.Enabled = false;
                }
                else
                {
                    foreach (uint value in list)
                    {
                        string sizeString = getMainRecFormatString(value);
                        if (!this.comboMainRecFormat.Items.Contains(sizeString))
                        {
                            this.comboMainRecFormat.Items.Add(sizeString);

                            if (value == this.mainRecFormatValue)
                            {
                                this.comboMainRecFormat.Text = sizeString;
                            }
                        }
                    }

                    this.comboMainRecFormat.Enabled = true;
                }
            }
        }

        /// <summary>ムービー主系記録フォーマット文字列取得</summary>
        /// <param name="param"></param>
        /// <returns></returns>
        private string getMainRecFormatString(uint param)
        {
            // Codes 0 to 4 each map to one StringTable text; other codes give an empty string.
            string value = "";
            switch (param)
            {
                case MainRecFormat.XF_HEVC_S_YCC422_10BIT:
                    value = StringTable.STR_MAIN_REC_FORMAT_XF_HEVC_S_YCC422_10BIT;
                    break;
                case MainRecFormat.XF_HEVC_S_YCC420_10BIT:
                    value = StringTable.STR_MAIN_REC_FORMAT_XF_HEVC_S_YCC420_10BIT;
                    break;
                case MainRecFormat.XF_AVC_S_YCC420_8BIT:
                    value = StringTable.STR_MAIN_REC_FORMAT_XF_AVC_S_YCC420_8BIT;
                    break;
                case MainRecFormat.XF_AVC_S_YCC422_10BIT:
                    value = StringTable.STR_MAIN_REC_FORMAT_XF_AVC_S_YCC422_10BIT;
                    break;
                case MainRecFormat.RAW:
                    value = StringTable.STR_MAIN_REC_FORMAT_RAW;
                    break;
            }
            return value;
        }

        /// <summary>動画の記録サイズの文字列を取得する</summary>
        /// <param name="size"></param>
        /// <returns></returns>
        private string getStirngMovieSize(uint size)
        {
            // Compares the size code with each LiveViewMovieSize constant in turn and returns the
            // first match; codes 13 to 16 are fixed numbers in that class, and an unmatched code
            // gives the fallback text.
            if (size == LiveViewMovieSize.SIZE_FULLHD)
            {
                return "1920x1080";
            }
            else if (size == LiveViewMovieSize.SIZE_HD)
            {
                return "1280x720";
            }
            else if (size == LiveViewMovieSize.SIZE_640_480)
            {
                return "640x480";
            }
            else if (size == LiveViewMovieSize.SIZE_FULL4K)
            {
                return "4096x2160";
            }
            else if (size == LiveViewMovieSize.SIZE_8K)
            {
                return "4320x2880";
            }
            else if (size == LiveViewMovieSize.SIZE_UHD)
            {
                return "3840x2160";
            }
            else if (size == LiveViewMovieSize.SIZE_MECHANICAL)
            {
                return "MECHALESS";
            }
            else if (size == LiveViewMovieSize.SIZE_DCI_4K)
            {
                return "2048x1080";
            }
            else if (size == LiveViewMovieSize.SIZE_FF_8K)
            {
                return "8192x4320";
            }
            else if (size == LiveViewMovieSize.SIZE_DCI_8K)
            {
                return "7680x4320";
            }
            else if (size == LiveViewMovieSize.SIZE_RAW)
            {
                return "RAW";
            }
            else if (size == LiveViewMovieSize.SIZE_SRAW)
            {
                return "SRAW";
            }
            else if (size == LiveViewMovieSize.SIZE_OG_FF)
            {
                return "フル画素撮影(OpenGate)";
            }
            else if (size == LiveViewMovieSize.SIZE_OG_FF_RAW_MOVIE)
            {
                return "フル画素撮影(OpenGate) x RAW動画";
            }
            else if (size == LiveViewMovieSize.SIZE_OG_FF_SRAW_MOVIE)
            {
                return "フル画素撮影(OpenGate) x ShrinkRAW動画";
            }
            else if (size == LiveViewMovieSize.SIZE_OG_FF_RAW_MOVIE_PROXY)
            {
                return "フル画素撮影(OpenGate) x RAW+ProxyのProxy側";
            }
            else
            {
                return "unkown";
            }
        }
        /// <summary>動画サイズの選択操作がコミットしたときの処理</summary>
        /// <param name="sender">コンボボックス</param>
        /// <param name="e">イベント引数</param>
        private void comboMovieSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The 64-bit path maps the chosen combo index back into the split list of the shown
            // container; nothing is done for a container other than MOV or MP4.
            if (this.cameraController.CameraModel.MovieParamEx != 0xFFFFFFFFFFFFFFFF)
            {
                // The analytics flag is set on every commit, whether or not a value is sent
                // afterwards.
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteMovieRecSetting);
                ComboBox comboBox = (ComboBox)sender;
                if (this.MovieContainerSelect == LiveViewMovieContainer.MOVIE_FILE)
                {
                    // When the combo has more items than the list and the last one is chosen, that
                    // item is the current value appended by updateMovieSizeComboBox, so the stored
                    // camera value is kept; any other index is read straight from the list.
                    if (this.MovParamMovieParamExList.AvailableList.Count < comboBox.Items.Count &&
                    this.MovParamMovieParamExList.AvailableList.Count == comboBox.SelectedIndex)
                    {
                        MovieParamExValue = MovieParamEx;
                    }
                    else
                    {
                        MovieParamExValue = this.MovParamMovieParamExList.AvailableList[comboBox.SelectedIndex];
                    }
                }
                if (this.MovieContainerSelect == LiveViewMovieContainer.MP4FILE)
                {
                    if (this.MP4ParamMovieParamExList.AvailableList.Count < comboBox.Items.Count &&
                    this.MP4ParamMovieParamExList.AvailableList.Count == comboBox.SelectedIndex)
                    {
                        MovieParamExValue = MovieParamEx;
                    }
                    else
                    {
                        MovieParamExValue = this.MP4ParamMovieParamExList.AvailableList[comboBox.SelectedIndex]; 
                    }
                }
                // Only a value the full descriptor list contains is sent. The shown value stays
                // changed either way, and updateValue replaces it when the camera reports the
                // property.
                bool listed = false;
                foreach (ulong value in this.MovieParamExList.AvailableList)
                {
                    if (value == MovieParamExValue)
                    {
                        listed = true;
                        break;
                    }
                }
                if (listed)
                {
                    // The 64-bit path passes 0x08 where the 32-bit paths pass 0x04. MovieParamEx
                    // itself is not changed here; it is updated when the camera reports the new
                    // value.
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_MovieParamEx, 0, 0x08, MovieParamExValue));
                }
                return;
            }
            else
            {
                // 32-bit path: same index mapping with MovParamList or MP4ParamList, a check
                // against MovieParamList, then PropID_MovieParam is sent.
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteMovieRecSetting);
                ComboBox comboBox = (ComboBox)sender;
                if (this.MovieContainerSelect == LiveViewMovieContainer.MOVIE_FILE)
                {
                    if (this.MovParamList.AvailableList.Count < comboBox.Items.Count &&
                    this.MovParamList.AvailableList.Count == comboBox.SelectedIndex)
                    {
                        MovieParamValue = this.MovieParam;
                    }
                    else
                    {
                        this.MovieParamValue = this.MovParamList.AvailableList[comboBox.SelectedIndex];
                    }
                }
                if (this.MovieContainerSelect == LiveViewMovieContainer.MP4FILE)
                {
                    if (this.MP4ParamList.AvailableList.Count < comboBox.Items.Count &&
                    this.MP4ParamList.AvailableList.Count == comboBox.SelectedIndex)
                    {
                        MovieParamValue = this.MovieParam;
                    }
                    else
                    {
                        this.MovieParamValue = this.MP4ParamList.AvailableList[comboBox.SelectedIndex];
                    }
                }
                bool listed = false;
                foreach (uint value in this.MovieParamList.AvailableList)
                {
                    if (value == MovieParamValue)
                    {
                        listed = true;
                        break;
                    }
                }
                if (listed)
                {
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_MovieParam, 0, 0x04, MovieParamValue));
                }
            }
        }
        /// <summary>動画サイズの選択操作がコミットしたときの処理</summary>
        /// <param name="sender">コンボボックス</param>
        /// <param name="e">イベント引数</param>
        private void comboMovieSize2nd_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Sets the proxy analytics flag before choosing a path, then works like the main size
            // handler with the 2nd lists, sending PropID_MovieParamEx2nd or PropID_Value_Movie2nd.
            AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteMovieRecSettingProxy);
            if (this.cameraController.CameraModel.MovieParamEx2nd != 0xFFFFFFFFFFFFFFFF)
            {
                ComboBox comboBox = (ComboBox)sender;
                if (this.MovieContainerSelect2nd == LiveViewMovieContainer.MOVIE_FILE)
                {
                    if (this.MovParamMovieParamEx2ndList.AvailableList.Count < comboBox.Items.Count &&
                    this.MovParamMovieParamEx2ndList.AvailableList.Count == comboBox.SelectedIndex)
                    {
                        MovieParamEx2ndValue = MovieParamEx2nd;
                    }
                    else
                    {
                        MovieParamEx2ndValue = this.MovParamMovieParamEx2ndList.AvailableList[comboBox.SelectedIndex];
                    }
                }
                if (this.MovieContainerSelect2nd == LiveViewMovieContainer.MP4FILE)
                {
                    if (this.MP4ParamMovieParamEx2ndList.AvailableList.Count < comboBox.Items.Count &&
                    this.MP4ParamMovieParamEx2ndList.AvailableList.Count == comboBox.SelectedIndex)
                    {
                        MovieParamEx2ndValue = MovieParamEx2nd;
                    }
                    else
                    {
                        MovieParamEx2ndValue = this.MP4ParamMovieParamEx2ndList.AvailableList[comboBox.SelectedIndex];
                    }
                }
                bool listed = false;
                foreach (ulong value in this.MovieParamEx2ndList.AvailableList)
                {
                    if (value == MovieParamEx2ndValue)
                    {
                        listed = true;
                        break;
                    }
                }
                if (listed)
                {
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_MovieParamEx2nd, 0, 0x08, MovieParamEx2ndValue));
                }
                return;
            }
            else
            {
                ComboBox comboBox = (ComboBox)sender;
                if (this.MovieContainerSelect2nd == LiveViewMovieContainer.MOVIE_FILE)
                {
                    if (this.MovParam2ndList.AvailableList.Count < comboBox.Items.Count &&
                    this.MovParam2ndList.AvailableList.Count == comboBox.SelectedIndex)
                    {
                        MovieParam2ndValue = MovieParam2nd;
                    }
                    else
                    {
                        this.MovieParam2ndValue = this.MovParam2ndList.AvailableList[comboBox.SelectedIndex];
                    }
                }
                if (this.MovieContainerSelect2nd == LiveViewMovieContainer.MP4FILE)
                {
                    if (this.MP4Param2ndList.AvailableList.Count < comboBox.Items.Count &&
                    this.MP4Param2ndList.AvailableList.Count == comboBox.SelectedIndex)
                    {
                        MovieParam2ndValue = MovieParam2nd;
                    }
                    else
                    {
                        this.MovieParam2ndValue = this.MP4Param2ndList.AvailableList[comboBox.SelectedIndex];
                    }
                }
                bool listed = false;
                foreach (uint value in this.MovieParam2ndList.AvailableList)
                {
                    if (value == MovieParam2ndValue)
                    {
                        listed = true;
                        break;
                    }
                }
                if (listed)
                {
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Value_Movie2nd, 0, 0x04, MovieParam2ndValue));
                }
            }
        }

        /// <summary>ムービー撮影時撮影モード変更後処理用</summary>
        private void comboAEModeMovie_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Only stores the choice; setChangeProperty sends it when it differs from the camera
            // value. The combo index is used directly as the list index.
            ComboBox comboBox = (ComboBox)sender;
            aeModeMovieValue = aeModeMovieList.AvailableList[comboBox.SelectedIndex];
        }

        /// <summary>動画特定モード画角変更後処理用</summary>
        private void comboMovieCropMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Sends the choice at once, and only when it differs from the camera's last reported
            // value; an empty list ignores the commit.
            if (this.movieCropModeList.AvailableList.Count > 0)
            {
                ComboBox comboBox = (ComboBox)sender;
                movieCropModeValue = this.movieCropModeList.AvailableList[comboBox.SelectedIndex];
                if (this.movieCropMode != this.movieCropModeValue)
                {
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_MovieCropMode, 0, 0x04, this.movieCropModeValue));
                }
            }
        }

        /// <summary>ムービー動画HFR設定後処理用</summary>
        private void comboMovieHFRSetting_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Same rule for HFR: the value is sent immediately when it differs from
            // movieHFRSetting.
            if (this.movieHFRSettingList.AvailableList.Count > 0)
            {
                ComboBox comboBox = (ComboBox)sender;
                movieHFRSettingValue = this.movieHFRSettingList.AvailableList[comboBox.SelectedIndex];
                if (this.movieHFRSetting != this.movieHFRSettingValue)
                {
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_MovieHFRSetting, 0, 0x04, this.movieHFRSettingValue));
                }
            }
        }

        /// <summary>ムービー動画4K HQモード設定後処理用</summary>
        private void comboMovie4KHQMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Same rule for 4K HQ: sent immediately when it differs from movie4KHQMode.
            if (this.movie4KHQModeList.AvailableList.Count > 0)
            {
                ComboBox comboBox = (ComboBox)sender;
                movie4KHQModeValue = this.movie4KHQModeList.AvailableList[comboBox.SelectedIndex];
                if (this.movie4KHQMode != this.movie4KHQModeValue)
                {
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Movie4KHQMode, 0, 0x04, this.movie4KHQModeValue));
                }
            }
        }

        /// <summary>ムービー主系記録フォーマット変更後処理用</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboMainRecFormat_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Same rule for the main recording format: sent immediately when it differs from
            // mainRecFormat.
            if (this.mainRecFormatList.AvailableList.Count > 0)
            {
                ComboBox comboBox = (ComboBox)sender;
                mainRecFormatValue = this.mainRecFormatList.AvailableList[comboBox.SelectedIndex];
                if (this.mainRecFormat != this.mainRecFormatValue)
                {
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_MainRecFormat, 0, 0x04, this.mainRecFormatValue));
                }
            }
        }

        /// <summary>値を変更する</summary>
        /// <param name="sender">送信オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // 値を変更する
            if (e.PropertyID == EDSDK.PropID_EVF_Mode)
            {
                // Every branch that touches state first re-posts the whole call to the UI thread
                // with BeginInvoke and returns, so the field updates and the redraw always run on
                // the UI thread. The branches are separate ifs, each testing the property ID on
                // its own.
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // Both the camera value and the shown value take the reported mode, so an unsent
                // choice from the display-mode radios is dropped.
                this.evfMode = this.evfModeValue = (uint)e.Data;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_EVF_OutputDevice)
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // The output device feeds radioDisable's enabled state and IsAvailableLvSetting,
                // so a redraw follows.
                this.outputDevice = (uint)e.Data;
                updateControl();
            }
            if (e.PropertyID == EDSDK.PropID_EVF_ViewType)
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                this.evfViewType = this.evfViewTypeValue = (uint)e.Data;
                updateControl();
            }
            //撮影モードの値データ
            if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }

                // Entering image mode closes the dialog; updateControl is still called afterwards.
                if (cameraController.CameraModel.ImageMode == true)
                {
                    Close();
                }
                updateControl();
            }
            //記録状態の値データ
            if (e.PropertyID == EDSDK.PropID_Record)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // 動画記録中になった場合は、ダイアログを閉じる
                if ((uint)e.Data == EDSDK.DSLR_Record_Movie)
                {
                    Close();
                }
            }

            if (e.PropertyID == EDSDK.PropID_MovieParam) // 動画記録サイズ
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }

                // The container is taken from the new value, which replaces any container the user
                // picked with the radios but has not yet committed a size for.
                MovieParam = (uint)e.Data;
                MovieParamValue = (uint)e.Data; // GUIが参照する変数はここだけで良し
                MovieContainerSelect = LiveViewMovieFuncSettingEx.decodeMovieParam(MovieParam).container; // 変更したデータを更新             

                updateControl();
            }

            if (e.PropertyID == EDSDK.PropID_MovieParamEx) // 境界値有り動画記録サイズ
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // Same as above for the 64-bit value: camera value, shown value and shown
                // container all follow the report.
                MovieParamEx = (ulong)e.Data;
                MovieParamExValue = (ulong)e.Data; // GUIが参照する変数はここだけで良し
                MovieContainerSelect = LiveViewMovieFuncSettingEx.decodeMovieParamEx(MovieParamEx).container; // 変更したデータを更新

                updateControl();
            }

            if (e.PropertyID == EDSDK.PropID_Value_Movie2nd) // 2nd動画記録サイズ
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }

                // The 2nd size and its container follow the reported 32-bit 2nd value.
                MovieParam2nd = (uint)e.Data;
                MovieParam2ndValue = (uint)e.Data; // GUIが参照する変数はここだけで良し
                MovieContainerSelect2nd = LiveViewMovieFuncSettingEx.decodeMovieParam(MovieParam2nd).container; // 変更したデータを更新

                updateControl();
            }

            if (e.PropertyID == EDSDK.PropID_MovieParamEx2nd) // 境界値有り2nd動画記録サイズ
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // The 2nd size and its container follow the reported 64-bit 2nd value.
                MovieParamEx2nd = (ulong)e.Data;
                MovieParamEx2ndValue = (ulong)e.Data; // GUIが参照する変数はここだけで良し
                MovieContainerSelect2nd = LiveViewMovieFuncSettingEx.decodeMovieParamEx(MovieParamEx2nd).container; // 変更したデータを更新

                updateControl();
            }



            // ムービー動画撮影時AEモードが変更されたとき
            if (e.PropertyID == EDSDK.PropID_AEModeMovie)
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }

                // Replaces an unsent AE mode choice with the camera's value.
                aeModeMovie = (uint)e.Data;
                aeModeMovieValue = (uint)e.Data;
                updateControl();
            }

            // ムービー動画HFR設定が変更されたとき
            if (e.PropertyID == EDSDK.PropID_MovieHFRSetting)
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }

                // Stores both values, so the HFR combo shows the camera's setting after the
                // redraw.
                movieHFRSetting = (uint)e.Data;
                movieHFRSettingValue = (uint)e.Data;
                updateControl();
            }

            // ムービー動画特定の撮影モードの画角設定が変更されたとき
            if (e.PropertyID == EDSDK.PropID_MovieCropMode)
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // Stores both crop values before the redraw.
                movieCropMode = (uint)e.Data;
                movieCropModeValue = (uint)e.Data;
                updateControl();
            }

            // ムービー動画4K HQモード設定が変更されたとき
            if (e.PropertyID == EDSDK.PropID_Movie4KHQMode)
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // Stores both 4K HQ values before the redraw.
                movie4KHQMode = (uint)e.Data;
                movie4KHQModeValue = (uint)e.Data;
                updateControl();
            }

            // ムービー記録先が変更されたとき
            if (e.PropertyID == EDSDK.PropID_MovieContainer)
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // Stores both destination values; the destination radios follow movieContainer on
                // the redraw.
                movieContainer = (uint)e.Data;
                movieContainerValue = (uint)e.Data;
                updateControl();
            }

            // ムービー主系記録フォーマットが変更されたとき
            if (e.PropertyID == EDSDK.PropID_MainRecFormat)
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // Stores both main recording format values before the redraw.
                mainRecFormat = (uint)e.Data;
                mainRecFormatValue = (uint)e.Data;
                updateControl();
            }

            // コンティニュアスAFモードが変更されたとき
            if (e.PropertyID == EDSDK.PropID_ContinuousAFMode)
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                continuousAFMode = (uint)e.Data;
                continuousAFModeValue = (uint)e.Data;
                updateControl();
            }

            // ムービースイッチのオンオフ状態が変更されたとき
            if (e.PropertyID == EDSDK.PropID_MovieSw)
            {
                if (InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                    return;
                }
                // The dialog closes when the model reports the movie switch stopped; any other
                // switch state changes nothing here.
                if (cameraController.CameraModel.MovieSwStatus == MovieSwVal.STOP)
                { // ムービースイッチがオフの時はダイアログ閉じる
                    Close();
                }
            }

        }

        /// <summary> DescEX値を更新する</summary>
        private void updateListEx(object sender, PropertyDescExChangedEventArgs e)
        {
            // The whole handler is re-posted to the UI thread before any list is built.
            if (InvokeRequired)
            {
                this.BeginInvoke(new PropertyDescExChangedEventHandler(updateListEx), sender, e);
                return;
            }
            if (e.PropertyID == EDSDK.PropID_MovieParamEx)
            {
                List<ulong> list = new List<ulong>(); // MovieParamExを含む全部のList
                List<ulong> movList = new List<ulong>(); // ムービー記録サイズに含まれるMovieParamExの選択肢（記録容器が.movしか含まない）
                List<ulong> mp4List = new List<ulong>(); // ムービー記録サイズに含まれるMovieParamExの選択肢（記録容器が.mp4・.avi・.wmvしか含まない）
                // Copies the descriptor's first NumElements entries as 64-bit values.
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((ulong)e.PropertyDesc.PropDesc[i]);               
                }
                // All three lists are created together on the first descriptor and replaced
                // wholesale on later ones, so an older list never mixes with a newer one.
                if (this.MovieParamExList == null)
                {
                    this.MovieParamExList = new PropertyList<ulong>();
                    this.MovParamMovieParamExList = new PropertyList<ulong>();
                    this.MP4ParamMovieParamExList = new PropertyList<ulong>();
                }
                this.MovieParamExList.AvailableList = list;
                this.MovieParamExList.CurrentValue = MovieParamEx;

                // ムービー記録サイズに含まれる要素を.movと、.mp4・.avi・.wmvで絞り込み
                foreach (ulong i in list)
                {
                    switch (LiveViewMovieFuncSettingEx.decodeMovieParamEx(i).container)
                    {
                        case LiveViewMovieContainer.MOVIE_FILE:
                            movList.Add(i);
                            break;
                        case LiveViewMovieContainer.MP4FILE:
                        case LiveViewMovieContainer.AVIFILE:
                        case LiveViewMovieContainer.MLVFILE:
                        case LiveViewMovieContainer.WMVFILE:
                            if (!mp4List.Contains(i))mp4List.Add(i);

                            break;
                        default:
                            break;
                    }
                }

                this.MovParamMovieParamExList.AvailableList = movList;
                this.MP4ParamMovieParamExList.AvailableList = mp4List;

                // The redraw rebuilds the size combos from the new lists.
                updateControl();

            }
            // Builds the 2nd size lists from the PropID_MovieParamEx2nd descriptor with the same
            // split and the same one-time creation.
            if (e.PropertyID == EDSDK.PropID_MovieParamEx2nd)
            {
                List<ulong> list = new List<ulong>(); // MovieParamExを含む全部のList
                List<ulong> movList = new List<ulong>(); // ムービー記録サイズに含まれるMovieParamExの選択肢（記録容器が.movしか含まない）
                List<ulong> mp4List = new List<ulong>(); // ムービー記録サイズに含まれるMovieParamExの選択肢（記録容器が.mp4・.avi・.wmvしか含まない）
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((ulong)e.PropertyDesc.PropDesc[i]);
                }
                if (this.MovieParamEx2ndList == null)
                {
                    this.MovieParamEx2ndList = new PropertyList<ulong>();
                    this.MovParamMovieParamEx2ndList = new PropertyList<ulong>();
                    this.MP4ParamMovieParamEx2ndList = new PropertyList<ulong>();
                }
                this.MovieParamEx2ndList.AvailableList = list;
                this.MovieParamEx2ndList.CurrentValue = MovieParamEx2nd;

                // ムービー記録サイズに含まれる要素を.movと、.mp4・.avi・.wmvで絞り込み
                foreach (ulong i in list)
                {
                    switch (LiveViewMovieFuncSettingEx.decodeMovieParamEx(i).container)
                    {
                        case LiveViewMovieContainer.MOVIE_FILE:
                            movList.Add(i);
                            break;
                        case LiveViewMovieContainer.MP4FILE:
                        case LiveViewMovieContainer.AVIFILE:
                        case LiveViewMovieContainer.MLVFILE:
                        case LiveViewMovieContainer.WMVFILE:
                            if (!mp4List.Contains(i)) mp4List.Add(i);

                            break;
                        default:
                            break;
                    }
                }

                this.MovParamMovieParamEx2ndList.AvailableList = movList;
                this.MP4ParamMovieParamEx2ndList.AvailableList = mp4List;

                updateControl();
            }
        }

        /// <summary>値を更新する</summary>
        /// <param name="sender">送信オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
                return;
            }
            // radioDisable is enabled only if the descriptor offers 0 and radioStillsOnly only if
            // it offers 1; radioStillMovie is not touched. updateControlProc later sets
            // radioDisable again from outputDevice.
            if (e.PropertyID == EDSDK.PropID_EVF_Mode)
            {
                this.radioDisable.Enabled = false;
                this.radioStillsOnly.Enabled = false;

                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    switch ((uint)e.PropertyDesc.PropDesc[i])
                    {
                        case 0:
                            this.radioDisable.Enabled = true;
                            break;
                        case 1:
                            this.radioStillsOnly.Enabled = true;
                            break;
                    }
                }
                this.Invalidate();
            }

            if (e.PropertyID == EDSDK.PropID_EVF_ViewType)
            {
                this.radioExpSimDisable.Enabled = false;
                this.radioExpSimEnable.Enabled = false;
                this.radioExpSimSuperDisable.Enabled = false;
                this.radioDispSimEnable.Enabled = false;

                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    // Each offered view type enables its radio only while the camera is not in
                    // image mode and the size cannot be changed; under live-view control
                    // setExpSimSettingEnable then sets all four together on the next redraw.
                    if (!cameraController.CameraModel.ImageMode && !IsAvailableMovieSizeSetting())
                    {
                        switch ((uint)e.PropertyDesc.PropDesc[i])
                        {
                            case ExpSimVal.DISABLE:
                                this.radioExpSimDisable.Enabled = true;
                                break;
                            case ExpSimVal.ENABLE:
                                this.radioExpSimEnable.Enabled = true;
                                break;
                            case ExpSimVal.RADIO_BUTTON_SUPER_DISABLE:
                                this.radioExpSimSuperDisable.Enabled = true;
                                break;
                            case ExpSimVal.ENABLE_DISP:
                                this.radioDispSimEnable.Enabled = true;
                                break;
                        }
                    }
                }
                this.Invalidate();
            }

            // Builds the 32-bit main size lists: every offered value, then the MOV and MP4 group
            // splits, each replaced wholesale on every descriptor.
            if (e.PropertyID == EDSDK.PropID_MovieParam)
            {
                List<uint> list = new List<uint>(); // MovieParamを含む全部のList
                List<uint> movList = new List<uint>(); // ムービー記録サイズに含まれるMovieParamの選択肢（記録容器が.movしか含まない）
                List<uint> mp4List = new List<uint>(); // ムービー記録サイズに含まれるMovieParamの選択肢（記録容器が.mp4・.avi・.wmvしか含まない）
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                if (this.MovieParamList == null)
                {
                    this.MovieParamList = new PropertyList<uint>();
                    this.MovParamList = new PropertyList<uint>();
                    this.MP4ParamList = new PropertyList<uint>();
                }
                this.MovieParamList.AvailableList = list;
                this.MovieParamList.CurrentValue = MovieParam;

                // ムービー記録サイズに含まれる要素を.movと、.mp4・.avi・.wmvで絞り込み
                foreach (uint i in list)
                {
                    switch (LiveViewMovieFuncSettingEx.decodeMovieParam(i).container)
                    {
                        case LiveViewMovieContainer.MOVIE_FILE:
                            movList.Add(i);
                            break;
                        case LiveViewMovieContainer.MP4FILE:
                        case LiveViewMovieContainer.AVIFILE:
                        case LiveViewMovieContainer.MLVFILE:
                        case LiveViewMovieContainer.WMVFILE:
                            if(!mp4List.Contains(i))mp4List.Add(i);

                            break;
                        default:
                            break;
                    }
                }

                this.MovParamList.AvailableList = movList;
                this.MP4ParamList.AvailableList = mp4List;

                updateControl();
            }
            // Builds the 32-bit 2nd size lists from the PropID_Value_Movie2nd descriptor with the
            // same split.
            if (e.PropertyID == EDSDK.PropID_Value_Movie2nd)
            {
                List<uint> list = new List<uint>(); // MovieParamを含む全部のList
                List<uint> movList = new List<uint>(); // ムービー記録サイズに含まれるMovieParamの選択肢（記録容器が.movしか含まない）
                List<uint> mp4List = new List<uint>(); // ムービー記録サイズに含まれるMovieParamの選択肢（記録容器が.mp4・.avi・.wmvしか含まない）
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }
                if (this.MovieParam2ndList == null)
                {
                    this.MovieParam2ndList = new PropertyList<uint>();
                    this.MovParam2ndList = new PropertyList<uint>();
                    this.MP4Param2ndList = new PropertyList<uint>();
                }
                this.MovieParam2ndList.AvailableList = list;
                this.MovieParam2ndList.CurrentValue = MovieParam2nd;

                // ムービー記録サイズに含まれる要素を.movと、.mp4・.avi・.wmvで絞り込み
                foreach (uint i in list)
                {
                    switch (LiveViewMovieFuncSettingEx.decodeMovieParam(i).container)
                    {
                        case LiveViewMovieContainer.MOVIE_FILE:
                            movList.Add(i);
                            break;
                        case LiveViewMovieContainer.MP4FILE:
                        case LiveViewMovieContainer.AVIFILE:
                        case LiveViewMovieContainer.MLVFILE:
                        case LiveViewMovieContainer.WMVFILE:
                            if (!mp4List.Contains(i)) mp4List.Add(i);

                            break;
                        default:
                            break;
                    }
                }

                this.MovParam2ndList.AvailableList = movList;
                this.MP4Param2ndList.AvailableList = mp4List;

                updateControl();
            }

            // ムービー撮影時AEモードが変更されたとき
            if (e.PropertyID == EDSDK.PropID_AEModeMovie)
            {
                // Each remaining setting keeps one list of offered values, created on its first
                // descriptor and replaced on later ones, with CurrentValue set from the camera
                // value before the redraw.
                List<uint> list = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }

                if (this.aeModeMovieList == null)
                {
                    this.aeModeMovieList = new PropertyList<uint>();
                }
                this.aeModeMovieList.AvailableList = list;
                this.aeModeMovieList.CurrentValue = aeModeMovie;
                updateControl();
            }

            // ムービー動画HFR設定が変更されたとき
            if (e.PropertyID == EDSDK.PropID_MovieHFRSetting)
            {
                List<uint> list = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }

                if (this.movieHFRSettingList == null)
                {
                    this.movieHFRSettingList = new PropertyList<uint>();
                }
                this.movieHFRSettingList.AvailableList = list;
                this.movieHFRSettingList.CurrentValue = movieHFRSetting;
                updateControl();
            }

            // ムービー動画特定の撮影モードの画角設定が変更されたとき
            if (e.PropertyID == EDSDK.PropID_MovieCropMode)
            {
                List<uint> list = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }

                if (this.movieCropModeList == null)
                {
                    this.movieCropModeList = new PropertyList<uint>();
                }
                this.movieCropModeList.AvailableList = list;
                this.movieCropModeList.CurrentValue = movieCropMode;
                updateControl();
            }

            // ムービー動画4K HQモード設定が変更されたとき
            if (e.PropertyID == EDSDK.PropID_Movie4KHQMode)
            {
                List<uint> list = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }

                if (this.movie4KHQModeList == null)
                {
                    this.movie4KHQModeList = new PropertyList<uint>();
                }
                this.movie4KHQModeList.AvailableList = list;
                this.movie4KHQModeList.CurrentValue = movie4KHQMode;
                updateControl();
            }

            // ムービー記録先が変更されたとき
            if (e.PropertyID == EDSDK.PropID_MovieContainer)
            {
                List<uint> list = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }

                if (this.movieContainerList == null)
                {
                    this.movieContainerList = new PropertyList<uint>();
                }
                this.movieContainerList.AvailableList = list;
                this.movieContainerList.CurrentValue = movieContainer;
                updateControl();
            }

            // ムービー主系記録フォーマットが変更されたとき
            if (e.PropertyID == EDSDK.PropID_MainRecFormat)
            {
                List<uint> list = new List<uint>();
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    list.Add((uint)e.PropertyDesc.PropDesc[i]);
                }

                if (this.mainRecFormatList == null)
                {
                    this.mainRecFormatList = new PropertyList<uint>();
                }
                this.mainRecFormatList.AvailableList = list;
                this.mainRecFormatList.CurrentValue = mainRecFormat;
                updateControl();
            }
            
        }

        /// <summary>設定ボタンを押したときの処理</summary>
        /// <param name="sender">送信オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnLvSetting_Click(object sender, EventArgs e)
        {
            //液晶モニタの表示設定
            if (sender == this.radioDisable)
            { // 表示しない
                // Only changes the shown choice; it is sent by setChangeProperty, which here runs
                // only for the stills-only radio.
                this.evfModeValue = LiveViewMovieCategory.DISABLE;
            }
            if (sender == this.radioStillsOnly)
            { // 静止画のみ表示
                // Choosing stills-only sends the pending settings at once through
                // setChangeProperty, including any changed view type or movie AE mode.
                this.evfModeValue = LiveViewMovieCategory.STILL;

                // Set property
                setChangeProperty();
            }
            if (sender == this.radioStillMovie)
            { // 静止画＋動画表示
                this.evfModeValue = LiveViewMovieCategory.IMAGE_MOIVE;
            }
            // The redraw re-evaluates IsAvailableMovieSizeSetting from the new evfModeValue, so
            // under live-view control the size controls enable or disable immediately.
            updateControl();
        }

        // 露出シミュレーション設定確定
        private void btnExpSim_Click(object sender, EventArgs e)
        {
            // Only changes the shown view type; it reaches the camera through setChangeProperty.
            if (sender == this.radioExpSimDisable)
            { // 露出シミュレーションを行わない。
                this.evfViewTypeValue = ExpSimVal.DISABLE;
            }
            if (sender == this.radioExpSimEnable)
            { // 露出シミュレーションを行う。
                this.evfViewTypeValue = ExpSimVal.ENABLE;
            }
            if (sender == this.radioExpSimSuperDisable)
            { // 露出シミュレーションを全く行わない。
                this.evfViewTypeValue = ExpSimVal.RADIO_BUTTON_SUPER_DISABLE;
            }
            if (sender == this.radioDispSimEnable)
            { // 表示シミュレーションを行う。
                this.evfViewTypeValue = ExpSimVal.ENABLE_DISP;
            }
            updateControl();
        }

        /// <summary>ムービー記録先の設定</summary>
        /// <param name="sender">送信オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnMovieContianerSelect_Click(object sender, EventArgs e)
        {
            // Changes only the shown container. The redraw then fills the size combo from that
            // container's list and may pick a near-match value, and nothing reaches the camera
            // until a size is committed.
            if (sender == this.radioMov) // .movファイル
            {
                this.MovieContainerSelect = LiveViewMovieContainer.MOVIE_FILE;
            }
            if (sender == this.radioMP4) // .mp4ファイル
            {
                this.MovieContainerSelect = LiveViewMovieContainer.MP4FILE;
            }

            updateControl();
        }


        private void radioMovieContianerSelect_Click(object sender, EventArgs e)
        {
            // ムービー記録先設定
            if (sender == this.radioMovieContainerMP4)
            {
                // Each destination radio sends its value at once, only when it differs from the
                // camera's last reported destination.
                this.movieContainerValue = MovieContainer.MP4;
                if (this.movieContainer != this.movieContainerValue)
                {
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_MovieContainer, 0, 0x04, this.movieContainerValue));
                }
            }

            if (sender == this.radioMovieContainerRAW)
            {
                this.movieContainerValue = MovieContainer.MLV;

                if (this.movieContainer != this.movieContainerValue)
                {
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_MovieContainer, 0, 0x04, this.movieContainerValue));
                }
            }

            updateControl();

        }
        /// <summary>ファイルサイズ設定ボタンを押したときの処理</summary>
        /// <param name="sender">送信オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void btnMovieSize_Click(object sender, EventArgs e)
        {
            updateControl();
        }

        /// <summary>OKボタンを押したときの処理</summary>
        /// <param name="sender">送信オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Sends the pending display mode, view type and movie AE mode.
            setChangeProperty();
        }

        private void setChangeProperty()
        {
            // With no controller nothing happens. During movie recording a warning is raised and
            // nothing is sent. Otherwise each of the three settings is sent only when its shown
            // value differs from the camera value.
            if (this.cameraController != null)
            {
                //LiveViewMovieSetting
                if (this.cameraController.CameraModel.Record == EDSDK.DSLR_Record_Movie)
                {//WarningEventArgs: 記録中は設定できないメッセージ
                    cameraController.actionPerformed("Warning", new WarningEventArgs(WarningEventArgs.SETTING_NG_RECORD_STATUS));
                    return;
                }

                // evfMode itself is not changed here; it follows the camera's report in
                // updateValue, so until that arrives a further call sends the same mode again.
                if (this.evfMode != this.evfModeValue)
                {//液晶モニタの表示非表示 液晶ディスプレイの出力先を設定する場合に使用します。
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_EVF_Mode, 0, 0x04, this.evfModeValue));
                    this.cameraController.CameraModel.EvfMode = this.evfModeValue; //連打対策 Valueを設定
                }
                if (this.evfViewType != this.evfViewTypeValue)
                {//液晶モニタ描画情報選択 液晶ディスプレイの出力先を設定する場合に使用します。
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_EVF_ViewType, 0, 0x04, this.evfViewTypeValue));
                }
                // ムービー撮影時AEモードが変更されたのでカメラに設定する
                if (this.aeModeMovie != this.aeModeMovieValue)
                {
                    this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_AEModeMovie, 0, 0x04, aeModeMovieValue));
                }
                
                return;
            }
        }

        /// <summary>マウスホイールの無効化</summary>
        private void comboMovieHFRSetting_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>マウスホイールの無効化</summary>
        private void comboMovieCropMode_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>マウスホイールの無効化</summary>
        private void comboMovie4KHQMode_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>マウスホイールの無効化</summary>
        private void comboMainRecFormat_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }
    
        // Camera values the dialog compares with (models' type numbers and property values).
        private static class TypeOfMovieControlVal
        {
            /// <summary>
            /// Control type numbers compared with the model's TypeOfMovieControl to choose between
            /// live-view menu, mode dial and movie switch handling.
            /// </summary>
            public const int Live = (int)CameraModel.MovieControlType.MENU_SELECT;
            public const int Normal = (int)CameraModel.MovieControlType.MODE_DIAL;
            public const int VideoSw = (int)CameraModel.MovieControlType.LV_MOVIE_SW;
        }
        /// <summary>
        /// View type value the model reports when display simulation is selectable; it switches on
        /// the four-radio layout in SetCameraController.
        /// </summary>
        private static class TypeOfViewTypeVal { public const int Disp = 4; }
        private static class TypeOfMovieCropMode { public const int Enable = 1; }
        private static class TypeOfMovie4KHQMode { public const int Enable = 1; }
        private static class TypeOfMovieContainer { public const int Enable = 1; }
        /// <summary>
        /// Recording format setting types: only Disable lets the size combos store a near-match
        /// replacement, MainRawSubMovie shows the destination radios and RawPlusProxy shows the
        /// main format combo and the 2nd size panel.
        /// </summary>
        private static class TypeOfMainSubPCRec { public const int Disable = 0, MainRawSubMovie = 1, RawPlusProxy = 2; }
        /// <summary>
        /// Mode dial position compared with the model's ModeDialPosition to choose the S&amp;F size
        /// text and to show SlowFastLabel.
        /// </summary>
        private static class DialPositionVal { public const uint MOVIE_HFR = 0xC9; }
        private static class ShootingMode { public const uint MOVIE = EDSDK.AEMode.Movie; }
        /// <summary>
        /// Movie switch states: START allows size changes and STOP allows display settings, while a
        /// reported STOP closes the dialog.
        /// </summary>
        private static class MovieSwVal { public const uint STOP = 0, START = 1; }
        /// <summary>
        /// Display mode values tested by the radios and by IsAvailableMovieSizeSetting.
        /// </summary>
        private static class LiveViewMovieCategory
        {
            public const uint DISABLE = (uint)DisplaySimulationSetting.EvfMode.Disable;
            public const uint STILL = (uint)DisplaySimulationSetting.EvfMode.StillsOnly;
            public const uint IMAGE_MOIVE = (uint)DisplaySimulationSetting.EvfMode.StillAndMovie;
        }
        /// <summary>
        /// View type values; each one checks and enables exactly one simulation radio.
        /// </summary>
        private static class ExpSimVal
        {
            public const uint DISABLE = (uint)DisplaySimulationSetting.EvfViewSimType.ExpSimDisable;
            public const uint ENABLE = (uint)DisplaySimulationSetting.EvfViewSimType.ExpSimEnable;
            public const uint RADIO_BUTTON_SUPER_DISABLE = (uint)DisplaySimulationSetting.EvfViewSimType.ExpSimSuperDisable;
            public const uint ENABLE_DISP = (uint)DisplaySimulationSetting.EvfViewSimType.ExpSimDispSimEnable;
        }
        /// <summary>Container codes of the movie parameter (0 MOV, 1 MP4; the others are shown as MP4).</summary>
        private static class LiveViewMovieContainer { public const uint MOVIE_FILE = 0, MP4FILE = 1, AVIFILE = 2, WMVFILE = 3, MLVFILE = 4; }
        /// <summary>
        /// Recording destination codes, a separate numbering from the container field: MP4 is 0
        /// here but 1 in LiveViewMovieContainer.
        /// </summary>
        private static class MovieContainer { public const uint MP4 = 0, MLV = 1; }
        /// <summary>
        /// Movie AE mode values that getAEModeMovieString turns into text.
        /// </summary>
        private static class CMovieParamType { public const uint ShootingMode_Auto = 0, ShootingMode_Manual = 3; }
        private static class MovieHFRSetting { public const uint Disable = 0, Enable = 1; }
        private static class MovieCropMode { public const uint Disable = 0, Enable = 1; }
        private static class Movie4KHQMode { public const uint Disable = 0, Enable = 1; }
        /// <summary>
        /// Main recording format codes 0 to 4, each with one text in getMainRecFormatString.
        /// </summary>
        private static class MainRecFormat { public const uint XF_HEVC_S_YCC422_10BIT = 0, XF_HEVC_S_YCC420_10BIT = 1, XF_AVC_S_YCC420_8BIT = 2, XF_AVC_S_YCC422_10BIT = 3, RAW = 4; }
        private static class LiveViewMovieSize
        {
            /// <summary>
            /// Size codes tested by getStirngMovieSize; most come from MVI_CAPTURE_SIZE, while 13
            /// to 16 are written as plain numbers.
            /// </summary>
            public const uint SIZE_FULLHD = (uint)MovieParamFunc.MVI_CAPTURE_SIZE.MVI_1920x1080, SIZE_HD = (uint)MovieParamFunc.MVI_CAPTURE_SIZE.MVI_1280x720,
                SIZE_640_480 = (uint)MovieParamFunc.MVI_CAPTURE_SIZE.MVI_640x480, SIZE_FULL4K = (uint)MovieParamFunc.MVI_CAPTURE_SIZE.MVI_4096x2160,
                SIZE_8K = (uint)MovieParamFunc.MVI_CAPTURE_SIZE.MVI_4320x2880, SIZE_UHD = (uint)MovieParamFunc.MVI_CAPTURE_SIZE.MVI_3840x2160,
                SIZE_MECHANICAL = (uint)MovieParamFunc.MVI_CAPTURE_SIZE.MVI_MECHALESS_INIT, SIZE_DCI_4K = (uint)MovieParamFunc.MVI_CAPTURE_SIZE.MVI_2048x1080,
                SIZE_FF_8K = (uint)MovieParamFunc.MVI_CAPTURE_SIZE.MVI_8192x4320, SIZE_DCI_8K = (uint)MovieParamFunc.MVI_CAPTURE_SIZE.MVI_7680x4320,
                SIZE_RAW = (uint)MovieParamFunc.MVI_CAPTURE_SIZE.MVI_RAW, SIZE_SRAW = (uint)MovieParamFunc.MVI_CAPTURE_SIZE.MVI_SRAW,
                SIZE_OG_FF = 13, SIZE_OG_FF_RAW_MOVIE = 14, SIZE_OG_FF_SRAW_MOVIE = 15, SIZE_OG_FF_RAW_MOVIE_PROXY = 16;
        }
    }
}
