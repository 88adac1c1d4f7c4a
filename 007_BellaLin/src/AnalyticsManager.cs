/*
 * Keeps an in-memory tally of usage records keyed by AnalyticsLabel, held by one shared instance
 * reached through Instance. Every call that records or reads goes through getItem, which finds the
 * entry for a label or appends a new empty one. Entries are therefore created lazily, and each
 * label has at most one. An entry holds a single object whose runtime type decides how it is
 * reported: FlagOn stores a bool, CountUp stores an int, and SetData stores whatever it is given.
 * The three label properties sort entries by that stored type, and debugOutputAllAppTag fills many
 * entries of all three kinds in one pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// The constructor is private and the static initializer creates the only instance, so all
    /// callers share one surveyList. The nested AnalyticsLabel members take implicit consecutive
    /// values from 0 in declaration order, so inserting a member renumbers every member declared
    /// after it.
    /// </summary>
    class AnalyticsManager
    {
        /// <summary>
        ///  記録名リスト
        /// </summary>
        public enum AnalyticsLabel
        {
            /// <summary>
            /// アプリケーションアップデートチェック
            /// </summary>
            AppUpdateCheck,
            /// <summary>
            /// 「EOS Utility 起動時の動作」設定
            /// </summary>
            AppSettingLaunchBehavior,
            /// <summary>
            /// 「EOS Utility での保存先」設定
            /// </summary>
            AppSettingSaveFolder,
            /// <summary>
            /// 「EOS Utility でのファイル名」設定
            /// </summary>
            AppSettingSaveFileName,
            /// <summary>
            /// 「EOS リモートリリース画像を回転して表示する」設定
            /// </summary>
            AppSettingRemoteRotateImage,
            /// <summary>
            /// 「LVZデュアル表示時にライブビュー（静止画）と動画を同期する」設定
            /// </summary>
            AppSettingRemoteLvSync,
            /// <summary>
            /// 「EOSリモートライブビュー開始時にカメラが動作したらTFTを点灯」設定
            /// </summary>
            AppSettingRemoteLvStartTftOn,
            /// <summary>
            /// 「LVZから外部アプリケーションを１つ起動する」設定値
            /// </summary>
            AppSettingLinkedAppName,
            /// <summary>
            /// ピクチャースタイルファイル登録
            /// </summary>
            CamSetPictureStyleRegister,
            /// <summary>
            /// カメラの日時設定
            /// </summary>
            CamSetDateSetting,
            /// <summary>
            /// ユーザー設定の読込／保存
            /// </summary>
            CamSetUserSetting,
            /// <summary>
            /// レンズデータ登録
            /// </summary>
            CamSetLensDataRegister,
            /// <summary>
            /// ファームウェア更新
            /// </summary>
            CamSetFirmUpdate,
            /// <summary>
            /// IPTC設定
            /// </summary>
            CamSetIPTCSetting,
            /// <summary>
            /// WFTテキスト設定
            /// </summary>
            CamSetWFTCaptionSetting,
            /// <summary>
            /// BGM設定
            /// </summary>
            CamSetBGMSetting,
            /// <summary>
            /// カスタムホワイトバランス設定
            /// </summary>
            CamSetCustomWBSetting,
            /// <summary>
            /// 自動取り込み画像数（JPG）
            /// </summary>
            AutoImportJPGNum,
            /// <summary>
            /// 自動取り込み画像数（RAW）
            /// </summary>
            AutoImportRAWNum,
            /// <summary>
            /// 自動取り込み画像数（MOV）
            /// </summary>
            AutoImportMOVNum,
            /// <summary>
            /// 自動取り込み手動実行回数
            /// </summary>
            AutoImportStart,
            /// <summary>
            /// 自動取り込み設定変更
            /// </summary>
            AutoImportSetting,
            /// <summary>
            /// 自動取り込みGPSログ自動取り込み有効
            /// </summary>
            AutoImportGPSLog,
            /// <summary>
            /// 選択取り込み画像数（JPG）
            /// </summary>
            SelImportJPGNum,
            /// <summary>
            /// 選択取り込み画像数（RAW）
            /// </summary>
            SelImportRAWNum,
            /// <summary>
            /// 選択取り込み画像数（MOV）
            /// </summary>
            SelImportMOVNum,
            /// <summary>
            /// カレントメディアの画像枚数
            /// </summary>
            ImageNumCurrentMedia,
            /// <summary>
            /// 選択取り込みの開始回数
            /// </summary>
            SelImportStart,
            /// <summary>
            /// 並べ替え項目
            /// </summary>
            SelImportSettingSort,
            /// <summary>
            /// サムネイルの表示オプションサムネイルのみ使用
            /// </summary>
            SelImportDispInfo,
            /// <summary>
            /// サムネイルの表示オプションサムネイルと対角サイズを使用
            /// </summary>
            SelImportDispList,
            /// <summary>
            /// 選択反転の有効化
            /// </summary>
            SelImportInvertSelectCheck,
            /// <summary>
            /// 選択形式を画像ランク等で絞り込む
            /// </summary>
            SelImportSelectImageFilter,
            /// <summary>
            /// 日付を指定した絞り込み
            /// </summary>
            SelImportDateFilter,
            /// <summary>
            /// 画像の削除（ファイル形式「JPG＋RAW」設定時）
            /// </summary>
            SelImportDeleteImages,
            /// <summary>
            /// サムネイルリサイズ実行
            /// </summary>
            SelImportImageScaling,
            /// <summary>
            /// メディアのフォーマット
            /// </summary>
            SelImportCardFormat,
            /// <summary>
            /// 直接取り込み:ダイレクト転送された画像数（JPG）
            /// </summary>
            DirectImportJPGNum,
            /// <summary>
            /// 直接取り込み:ダイレクト転送された画像数（RAW）
            /// </summary>
            DirectImportRAWNum,
            /// <summary>
            /// 直接取り込み:ダイレクト転送された動画数（MOV）
            /// </summary>
            DirectImportMOVNum,
            /// <summary>
            /// EOS起動回数
            /// </summary>
            RemoteShootingLaunch,
            /// <summary>
            /// EOSリモート：PCに保存された画像数
            /// </summary>
            RemoteShootingSavedNum,
            /// <summary>
            /// DPPモード使用フラグ
            /// </summary>
            RemoteDppMode,
            /// <summary>
            /// EOSリモート：ダイレクト転送動画撮影回数（Movie.onボタン押しプラス取消の回数カウント
            /// </summary>
            RemoteRecodingNum,
            /// <summary>
            /// 記録先カードスロット設定
            /// </summary>
            RemoteSaveTo,
            /// <summary>
            /// 記録画素数設定
            /// </summary>
            RemoteImageQualitySetting,
            /// <summary>
            /// AEモード設定
            /// </summary>
            RemoteAEModeSetting,
            /// <summary>
            /// ホワイトバランス設定
            /// </summary>
            RemoteWBModeSetting,
            /// <summary>
            /// ピクチャースタイル使用フラグ
            /// </summary>
            RemotePictureStyle,
            /// <summary>
            /// 動画撮影使用フラグ
            /// </summary>
            RemoteMovieOnOff,
            /// <summary>
            /// インターバル撮影設定（PC基準）
            /// </summary>
            RemotePCIntervalTimer,
            /// <summary>
            /// インターバル撮影設定（カメラ基準）
            /// </summary>
			RemoteCameraIntervalTimer,
            /// <summary>
            /// WBシフト／WBブラケット
            /// </summary>
			RemoteWBShift,
            /// <summary>
            /// HDR撮影設定
            /// </summary>
			RemoteHDRSetting,
            /// <summary>
            /// バルブタイマー撮影
            /// </summary>
			RemoteBulbTimer,
            /// <summary>
            /// フォーカスブラケット
            /// </summary>
			RemoteFocusBracket,
            /// <summary>
            /// AF/MFスイッチ
            /// </summary>
			RemoteAFMFSelect,
            /// <summary>
            /// ストロボ設定
            /// </summary>
			RemoteStorobeSetting,
            /// <summary>
            /// ストロボポップアップ
            /// </summary>
			RemoteStorobePopup,
            /// <summary>
            /// ライブビュー撮影設定
            /// </summary>
			RemoteLiveViewSetting,
            /// <summary>
            /// ピクチャースタイルエディター
            /// </summary>
			RemotePictureStyleEditor,
            /// <summary>
            /// 動画転送
            /// </summary>
			RemoteMovieTransfer,
            /// <summary>
            /// ライブビュー中の表示切替えボタン
            /// </summary>
			LvDisplay,
            /// <summary>
            /// ピント合わせ表示中のホワイトバランスを設定
            /// </summary>
            LvClickWBFlag,
            /// <summary>
            /// ライブビュー中のピント合わせ開始
            /// </summary>
			LvFocusStart,
            /// <summary>
            /// ライブビュー中のピント合わせ制御
            /// </summary>
			LvMFControl,
            /// <summary>
            /// ピント合わせ表示中のピント合わせ補助表示
            /// </summary>
			LvOverlayDisp,
            /// <summary>
            /// ピント合わせ表示中の撮影補助－グリッド表示
            /// </summary>
			LvGridDisp,
            /// <summary>
            /// ピント合わせ表示中の撮影補助－ガイド表示
            /// </summary>
			LvGuideDisp,
            /// <summary>
            /// ピント合わせ表示中の撮影補助－ガイド角度
            /// </summary>
			LvGuideAngleDisp,
            /// <summary>
            /// ライブビュー中の画像回転
            /// </summary>
			LvRotate,
            /// <summary>
            /// ピント合わせ表示中の傾き表示
            /// </summary>
			LvLevelDisp,
            /// <summary>
            /// ライブビュー中のズーム表示
            /// </summary>
			LvZoomDisp,
            /// <summary>
            /// ライブビュー中のズーム制御（ティルトアップ中）
            /// </summary>
			PowerZoomControl,
            /// <summary>
            /// 「WLAN/有線LANの設定」ボタンを押したかどうか
            /// </summary>
		    CamSetNetworkSetting,
            /// <summary>
            /// 自動取り込み画像数（HIF：EOS R連携プラグイン）
            /// </summary>
		    AutoImportHIFNum,
            /// <summary>
            /// 選択取り込み画像数（HIF：EOS R連携プラグイン）
            /// </summary>
		    SelImportHIFNum,
            /// <summary>
            /// 直接取り込み:ダイレクト転送された画像数（HIF：EOS R連携プラグイン）
            /// </summary>
		    DirectImportHIFNum,
            /// <summary>
            /// シャープネス
            /// </summary>
		    RemoteClarity,
            /// <summary>
            /// HDR-PQ
            /// </summary>
		    RemoteHDRPQSetting,
            /// <summary>
            /// ライブビュー画質
            /// </summary>
		    RemoteLiveViewQuality,
            /// <summary>
            /// 表示切替時のズーム枠表示
            /// </summary>
		    LvZoomFrameDisp,
            /// <summary>
            /// フォーカスエリア表示
            /// </summary>
		    LvFocusFrameDisp,
            /// <summary>
            /// 表示切替時のHDR撮影アシスト
            /// </summary>
		    LvHdrViewAssistDisp,
            /// <summary>
            /// シャッター方式
            /// </summary>
		    RemoteShutterType,
            /// <summary>
            /// フリッカー低減撮影
            /// </summary>
		    RemoteFlickerLess,
            /// <summary>
            /// 表示切替時の追従オートフォーカス
            /// </summary>
		    LvTrackingStartStop,
            /// <summary>
            /// 表示切替のレンズ情報
            /// </summary>
		    LvLensInfoDisp,
            /// <summary>
            /// 記録機能／記録媒体
            /// </summary>
		    RemoteRecordFuncCard,
            /// <summary>
            /// プリ動画記録
            /// </summary>
		    RemoteMoviePreRec,
            /// <summary>
            /// デジタルテレコン
            /// </summary>
		    RemoteTeleConverter,
            /// <summary>
            /// LCに対するレンズの追従速度設定
            /// </summary>
		    DriveLRFocusDiffAdust,
            /// <summary>
            /// LR連携VR
            /// </summary>
		    VRSetting,
            /// <summary>
            /// LCに対する商品の追従速度設定モード設定
            /// </summary>
		    RemoteLRDiffAdjustMode,
		    /// <summary>
		    /// This member has no summary, unlike its neighbours; debugOutputAllAppTag records it
		    /// as a flag.
		    /// </summary>
		    RemoteLRDiffAdjustDrive,
            /// <summary>
            /// VRレンズ設定手ブレ補正
            /// </summary>
		    RemoteVRLensSetting,
            /// <summary>
            /// VRレンズ設定手ブレ補正（被写界深度優先）
            /// </summary>
		    RemoteVRLensSettingTransAF,
            /// <summary>
            /// VRレンズ設定手ブレ補正（ねらい優先）
            /// </summary>
		    VRLensOLIVE,
            /// <summary>
            /// VRレンズ設定手ブレ補正（追従優先）
            /// </summary>
		    VRLensPOPEYE,
            /// <summary>
            /// フェイス＋追尾さいてきAE
            /// </summary>
		    RemoteFacePriorityAE,
            /// <summary>
            /// マイピクチャー設定
            /// </summary>
		    RemoteCustomPicture,
            /// <summary>
            /// 収録音声設定
            /// </summary>
		    RemoteAudioSetting,
            /// <summary>
            /// 内蔵マイク
            /// </summary>
		    RemoteAudioSettingIntMic,
            /// <summary>
            /// 外部マイク
            /// </summary>
		    RemoteAudioSettingExtMic,
            /// <summary>
            /// マイクアクセサリー端子
            /// </summary>
		    RemoteAudioSettingAccMic,
            /// <summary>
            /// エラーモニター
            /// </summary>
		    RemoteAudioSettingErrMonitorCH,
            /// <summary>
            /// 表示切替時のHDR撮影アシスト
            /// </summary>
		    RemoteHDRViewAssist,
            /// <summary>
            /// 動画圧縮方法
            /// </summary>
		    RemoteMovieRecSetting,
            /// <summary>
            /// 記録フォーマット
            /// </summary>
		    RemoteMovieRecSettingProxy,
            /// <summary>
            /// 方式設定
            /// </summary>
		    RemoteCinemaView,
            /// <summary>
            /// 色空間
            /// </summary>
		    RemoteColorMode,
		    /// <summary>
		    /// This member also has no summary; debugOutputAllAppTag records it as a flag, like the
		    /// members around it.
		    /// </summary>
		    RemotePCLVWBCheckBoxSetting,
            /// <summary>
            /// 動画圧縮方法
            /// </summary>
		    RemoteMovieRecSettingNew,
            /// <summary>
            /// 記録フォーマット
            /// </summary>
		    RemoteMovieRecSettingNewProxy,
            /// <summary>
            /// 記録解像度サブサンプリング
            /// </summary>
		    RemoteMovieRecSettingNewSub,
        }

        /// <summary>
        /// Holds one record per label. Count, Flag and Data are three views over the same data
        /// field, so writing through one replaces whatever another wrote. The stored value's type
        /// decides which label list reports the item.
        /// </summary>
        private class SurveyItem
        {
            /// <summary>
            /// Set by the constructor; getItem matches on it to keep labels unique in surveyList.
            /// </summary>
            AnalyticsLabel name;
            /// <summary>
            /// Null until first written. After CountUp it holds a boxed int, after FlagOn a boxed
            /// bool, and after SetData any object passed in.
            /// </summary>
            object data;
            public AnalyticsLabel Name
            {
                get { return name; }
                set { name = value; }
            }
            /// <summary>
            /// Reads as 0 while nothing is stored, so the first CountUp on a new item computes 0 +
            /// 1 = 1.
            /// </summary>
            public int Count
            {
                // The cast requires data to be null or a boxed int; a bool or string stored
                // earlier makes the unboxing throw InvalidCastException.
                get { if (data != null)return (int)data; else return 0; }
                // Assigning boxes the int, which moves the item into CountTypeLabels even if it
                // held a flag or object before.
                set { data = value; }
            }
            /// <summary>
            /// Reads false while nothing is stored. FlagOn only ever writes true, so within this
            /// class only SetData can store false.
            /// </summary>
            public bool Flag
            {
                // The null test short-circuits, so a null never reaches the cast; any non-null
                // value must be a boxed bool or the unboxing throws.
                get { return (data != null && (bool)data); }
                // Stores a boxed bool, which moves the item into FlagTypeLabels even if it held a
                // count before.
                set { data = value; }
            }
            /// <summary>
            /// Raw access that GetData and SetData use and that the three label properties test by
            /// type.
            /// </summary>
            public object Data
            {
                get { return data; }
                set { data = value; }
            }
            /// <summary>
            /// Leaves data null, so a freshly made item appears in ObjectTypeLabels until something
            /// is stored in it.
            /// </summary>
            public SurveyItem(AnalyticsLabel name)
            {
                this.name = name;
            }
        }

        /// <summary>
        /// Entries in first-use order. getItem is the only shown code that adds to this list, and
        /// nothing removes from it.
        /// </summary>
        List<SurveyItem> surveyList;

        /// <summary>
        /// Created once when the class is first used and handed out by Instance; no other instance
        /// can be made because the constructor is private.
        /// </summary>
        private static AnalyticsManager _singleInstance = new AnalyticsManager();

        /// <summary>
        /// ハンドリングを置くプロパティ
        /// </summary>
        public AnalyticsLabel[] ObjectTypeLabels
        {
            get
            {
                List<AnalyticsLabel> list = new List<AnalyticsLabel>();
                foreach (SurveyItem item in surveyList)
                {
                    // Anything that is neither an int nor a bool lands here, including null. An
                    // item created only by reading it through GetFlag, GetCount or GetData is
                    // therefore listed as an object item.
                    if (!(item.Data is int) && !(item.Data is bool))
                    {
                        list.Add(item.Name);
                    }
                }
                // Builds a fresh array on each call, in surveyList order; changing the array
                // doesn't touch the entries.
                return list.ToArray();
            }
        }
        /// <summary>
        /// 回数を置くプロパティ
        /// </summary>
        public AnalyticsLabel[] CountTypeLabels
        {
            get
            {
                List<AnalyticsLabel> list = new List<AnalyticsLabel>();
                foreach (SurveyItem item in surveyList)
                {
                    // `is int` is false for null, so never-written items are left out. An int
                    // passed through SetData also counts here, not only values from CountUp.
                    if (item.Data is int)
                    {
                        list.Add(item.Name);
                    }
                }
                return list.ToArray();
            }
        }
        /// <summary>
        /// フラグを置くプロパティ
        /// </summary>
        public AnalyticsLabel[] FlagTypeLabels
        {
            get
            {
                List<AnalyticsLabel> list = new List<AnalyticsLabel>();
                foreach (SurveyItem item in surveyList)
                {
                    // A bool passed to SetData, including false, also puts the item in this list,
                    // so membership doesn't imply the flag is on.
                    if (item.Data is bool)
                    {
                        list.Add(item.Name);
                    }
                }
                return list.ToArray();
            }
        }

        public static AnalyticsManager Instance
        {
            get { return _singleInstance; }
        }

        private AnalyticsManager()
        {
            // Starts empty; entries appear only as each label is first touched.
            surveyList = new List<SurveyItem>();
        }

        /// <summary>
        /// 使用フラグをオンにする
        /// </summary>
        /// <param name="name">記録項目名</param>
        public void FlagOn(AnalyticsLabel name)
        {
            // Creates the entry if it is missing, then overwrites whatever was stored with true;
            // repeated calls leave it true.
            SurveyItem item = getItem(name);
            item.Flag = true;
        }
        /// <summary>
        /// 使用フラグを返す
        /// </summary>
        /// <param name="name">記録項目名</param>
        /// <returns>フラグ</returns>
        public bool GetFlag(AnalyticsLabel name)
        {
            // Reading an unknown label adds an empty entry as a side effect and returns false. It
            // throws if the entry holds an int or another non-bool.
            SurveyItem item = getItem(name);
            return item.Flag;
        }
        /// <summary>
        /// 特定項目の使用回数を加算
        /// </summary>
        /// <param name="name">記録項目名</param>
        public void CountUp(AnalyticsLabel name)
        {
            // Reads, then writes back. For example, null reads as 0 and becomes 1, and a stored 4
            // becomes 5. If the entry holds a bool or another non-int, the read throws before
            // anything is written.
            SurveyItem item = getItem(name);
            item.Count++;
        }
        /// <summary>
        /// 特定項目の使用回数を返す
        /// </summary>
        /// <param name="name">記録項目名</param>
        /// <returns>回数</returns>
        public int GetCount(AnalyticsLabel name)
        {
            // Returns 0 for a label never counted, adding an empty entry as a side effect.
            SurveyItem item = getItem(name);
            return item.Count;
        }
        /// <summary>
        /// 特定項目の記録データを返す
        /// </summary>
        /// <param name="name">記録項目名</param>
        /// <returns>データ</returns>
        public object GetData(AnalyticsLabel name)
        {
            // Returns null for an unknown label, again leaving a new empty entry behind, which
            // ObjectTypeLabels will then list.
            SurveyItem item = getItem(name);
            return item.Data;
        }
        /// <summary>
        /// 特定項目の記録データをセットする
        /// </summary>
        /// <param name="name">記録項目名</param>
        /// <param name="data">データ</param>
        public void SetData(AnalyticsLabel name, object data)
        {
            // Replaces the stored value whatever its type, so the label's category follows the
            // type passed in; passing null moves it back to the object list.
            SurveyItem item = getItem(name);
            item.Data = data;
        }
        /// <summary>
        /// The single point of lookup and creation, so every public accessor leaves exactly one
        /// entry per label.
        /// </summary>
        private SurveyItem getItem(AnalyticsLabel name)
        {
            // Linear search over surveyList, which takes the first match; Equals on the enum
            // compares the underlying values.
            SurveyItem item = surveyList.Find(n => n.Name.Equals(name));
            // A missing label gets an empty item appended, so both reads and writes always work on
            // a non-null item.
            if (item == null)
            {
                item = new SurveyItem(name);
                surveyList.Add(item);
            }
            return item;
        }
        /// <summary>
        /// アプリで記録対象とする全てのタグを記録（おためし等に使用）
        /// </summary>
        public void debugOutputAllAppTag()
        {
            //Count
            CountUp(AnalyticsLabel.RemoteRecodingNum);
            //Object
            SetData(AnalyticsLabel.ImageNumCurrentMedia, "100");
            //Flag on
            FlagOn(AnalyticsLabel.RemoteDppMode);
            // Each FlagOn here overwrites any count or object already stored for that label, so
            // running this after real recording can move those labels into the flag list.
            FlagOn(AnalyticsLabel.CamSetBGMSetting);
            FlagOn(AnalyticsLabel.CamSetCustomWBSetting);
            FlagOn(AnalyticsLabel.CamSetFirmUpdate);
            FlagOn(AnalyticsLabel.CamSetIPTCSetting);
            FlagOn(AnalyticsLabel.CamSetPictureStyleRegister);
            FlagOn(AnalyticsLabel.RemoteLiveViewSetting);
            FlagOn(AnalyticsLabel.RemoteHDRSetting);
            FlagOn(AnalyticsLabel.RemoteFocusBracket);
            FlagOn(AnalyticsLabel.RemoteBulbTimer);
            FlagOn(AnalyticsLabel.RemoteStorobePopup);
            FlagOn(AnalyticsLabel.RemoteStorobeSetting);
            FlagOn(AnalyticsLabel.CamSetUserSetting);
            FlagOn(AnalyticsLabel.CamSetWFTCaptionSetting);
            FlagOn(AnalyticsLabel.CamSetDateSetting);
            FlagOn(AnalyticsLabel.LvDisplay);
            FlagOn(AnalyticsLabel.RemotePictureStyle);
            FlagOn(AnalyticsLabel.RemoteWBShift);
            FlagOn(AnalyticsLabel.RemoteCameraIntervalTimer);
            FlagOn(AnalyticsLabel.RemotePCIntervalTimer);
            FlagOn(AnalyticsLabel.RemoteMovieTransfer);
            FlagOn(AnalyticsLabel.RemoteMovieOnOff);
            FlagOn(AnalyticsLabel.RemotePictureStyleEditor);
            FlagOn(AnalyticsLabel.AutoImportGPSLog);
            FlagOn(AnalyticsLabel.LvRotate);
            FlagOn(AnalyticsLabel.LvZoomDisp);
            FlagOn(AnalyticsLabel.LvLevelDisp);
            FlagOn(AnalyticsLabel.LvMFControl);
            FlagOn(AnalyticsLabel.LvFocusStart);
            FlagOn(AnalyticsLabel.LvGridDisp);
            FlagOn(AnalyticsLabel.LvGuideDisp);
            FlagOn(AnalyticsLabel.LvGuideAngleDisp);
            FlagOn(AnalyticsLabel.PowerZoomControl);
            FlagOn(AnalyticsLabel.LvClickWBFlag);
            FlagOn(AnalyticsLabel.LvOverlayDisp);
            FlagOn(AnalyticsLabel.AutoImportStart);
            FlagOn(AnalyticsLabel.SelImportStart);
            //Count up
            CountUp(AnalyticsLabel.RemoteShootingLaunch);
            // CountUp adds one to whatever is already stored, so each run of this method raises
            // these totals by one rather than setting them; a label already holding a bool would
            // make the step throw.
            CountUp(AnalyticsLabel.RemoteShootingSavedNum);
            CountUp(AnalyticsLabel.DirectImportJPGNum);
            CountUp(AnalyticsLabel.DirectImportRAWNum);
            CountUp(AnalyticsLabel.DirectImportMOVNum);
            CountUp(AnalyticsLabel.AutoImportJPGNum);
            CountUp(AnalyticsLabel.AutoImportRAWNum);
            CountUp(AnalyticsLabel.AutoImportMOVNum);
            CountUp(AnalyticsLabel.SelImportJPGNum);
            CountUp(AnalyticsLabel.SelImportRAWNum);
            CountUp(AnalyticsLabel.SelImportMOVNum);
            // Flags resume after the counts. Each call touches only its own entry, but the call
            // order fixes where newly created labels sit in the three lists.
            FlagOn(AnalyticsLabel.AppUpdateCheck);
            FlagOn(AnalyticsLabel.CamSetLensDataRegister);
            FlagOn(AnalyticsLabel.RemoteAFMFSelect);
            FlagOn(AnalyticsLabel.SelImportImageScaling);
            FlagOn(AnalyticsLabel.SelImportSelectImageFilter);
            FlagOn(AnalyticsLabel.SelImportInvertSelectCheck);
            FlagOn(AnalyticsLabel.SelImportDeleteImages);
            FlagOn(AnalyticsLabel.SelImportCardFormat);
            FlagOn(AnalyticsLabel.SelImportSettingSort);
            FlagOn(AnalyticsLabel.SelImportDateFilter);
            FlagOn(AnalyticsLabel.SelImportDispList);
            FlagOn(AnalyticsLabel.SelImportDispInfo);
            FlagOn(AnalyticsLabel.CamSetNetworkSetting);
            // These three are counted the same way as the JPG, RAW and MOV counts above, so they
            // also appear in CountTypeLabels.
            CountUp(AnalyticsLabel.AutoImportHIFNum);
            CountUp(AnalyticsLabel.SelImportHIFNum);
            CountUp(AnalyticsLabel.DirectImportHIFNum);
            // The remaining calls set flags for labels declared after DirectImportHIFNum.
            FlagOn(AnalyticsLabel.RemoteClarity);
            FlagOn(AnalyticsLabel.RemoteHDRPQSetting);
            FlagOn(AnalyticsLabel.RemoteLiveViewQuality);
            FlagOn(AnalyticsLabel.LvZoomFrameDisp);
            FlagOn(AnalyticsLabel.LvFocusFrameDisp);
            FlagOn(AnalyticsLabel.LvHdrViewAssistDisp);
            FlagOn(AnalyticsLabel.RemoteShutterType);
            FlagOn(AnalyticsLabel.RemoteFlickerLess);
            FlagOn(AnalyticsLabel.LvTrackingStartStop);
            FlagOn(AnalyticsLabel.LvLensInfoDisp);
            FlagOn(AnalyticsLabel.RemoteRecordFuncCard);
            FlagOn(AnalyticsLabel.RemoteMoviePreRec);
            FlagOn(AnalyticsLabel.RemoteTeleConverter);
            FlagOn(AnalyticsLabel.RemoteLRDiffAdjustMode);
            FlagOn(AnalyticsLabel.RemoteLRDiffAdjustDrive);
            FlagOn(AnalyticsLabel.RemoteVRLensSetting);
            FlagOn(AnalyticsLabel.RemoteVRLensSettingTransAF);
            FlagOn(AnalyticsLabel.VRLensOLIVE);
            FlagOn(AnalyticsLabel.VRLensPOPEYE);
            FlagOn(AnalyticsLabel.RemoteFacePriorityAE);
            FlagOn(AnalyticsLabel.RemoteCustomPicture);
            FlagOn(AnalyticsLabel.RemoteAudioSetting);
            FlagOn(AnalyticsLabel.RemoteAudioSettingIntMic);
            FlagOn(AnalyticsLabel.RemoteAudioSettingExtMic);
            FlagOn(AnalyticsLabel.RemoteAudioSettingAccMic);
            FlagOn(AnalyticsLabel.RemoteAudioSettingErrMonitorCH);
            FlagOn(AnalyticsLabel.RemoteHDRViewAssist);
            FlagOn(AnalyticsLabel.RemoteMovieRecSetting);
            FlagOn(AnalyticsLabel.RemoteMovieRecSettingProxy);
            FlagOn(AnalyticsLabel.RemoteCinemaView);
            FlagOn(AnalyticsLabel.RemoteColorMode);
            FlagOn(AnalyticsLabel.RemotePCLVWBCheckBoxSetting);
            FlagOn(AnalyticsLabel.RemoteMovieRecSettingNew);
            FlagOn(AnalyticsLabel.RemoteMovieRecSettingNewProxy);
            // Last call: the method only records into surveyList and sends nothing anywhere
            // itself.
            FlagOn(AnalyticsLabel.RemoteMovieRecSettingNewSub);
        }

    }
}
