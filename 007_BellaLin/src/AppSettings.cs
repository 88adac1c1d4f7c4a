/*
 * Keeps per-user preferences as typed properties over the ApplicationSettingsBase value store.
 * Each getter looks up its own name through the indexer and casts the boxed value, and each setter
 * stores under the same name. A value that was never saved comes from its DefaultSettingValue
 * text, converted to the property's type on first read. One shared instance is built when the type
 * loads and is reached through Default; changes stay in memory until Save writes them. Saved
 * values are keyed by property name, so renaming a property leaves the old saved value unread.
 */
using System.Configuration;

namespace BellaLin
{
    /// <summary>
    /// The application's user settings (preferences, live-view guides, download and timer
    /// choices), kept per user by ApplicationSettingsBase and saved where callers call Save.
    /// </summary>
    internal sealed class AppSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Static field initializers run in textual order, so this instance exists before SaveLock
        /// is assigned; construction doesn't touch the lock. Synchronized marks the instance so
        /// each indexer get or set locks on its own, not across several calls.
        /// </summary>
        private static AppSettings defaultInstance = (AppSettings)Synchronized(new AppSettings());

        /// <summary>
        /// All callers share this object, so a value set anywhere is seen everywhere at once, long
        /// before any Save; unsaved changes are lost when the process ends.
        /// </summary>
        public static AppSettings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// This and Properties.Settings write one user.config, and the renaming saves the file
        /// number from the download thread: a save while another writes reads a cut file.
        /// </summary>
        internal static readonly object SaveLock = new object();

        /// <summary>
        /// A second thread calling Save waits here until the running write has finished, so two
        /// saves through this class never write the file at the same time.
        /// </summary>
        public override void Save()
        {
            lock (SaveLock) base.Save();
        }

        /// <summary>
        /// The five numbered rating flags are separate booleans, all false by default; nothing here
        /// links them, so any mix can be saved.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoDownloadRating1 { get { return (bool)this["AutoDownloadRating1"]; } set { this["AutoDownloadRating1"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoDownloadRating2 { get { return (bool)this["AutoDownloadRating2"]; } set { this["AutoDownloadRating2"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoDownloadRating3 { get { return (bool)this["AutoDownloadRating3"]; } set { this["AutoDownloadRating3"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoDownloadRating4 { get { return (bool)this["AutoDownloadRating4"]; } set { this["AutoDownloadRating4"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoDownloadRating5 { get { return (bool)this["AutoDownloadRating5"]; } set { this["AutoDownloadRating5"] = value; } }

        /// <summary>
        /// When nothing is saved, the default text True or False is converted to bool on first
        /// read; the getter's cast works because the stored object is then a boxed bool.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool AutoLaunchQuickPreview { get { return (bool)this["AutoLaunchQuickPreview"]; } set { this["AutoLaunchQuickPreview"] = value; } }

        /// <summary>
        /// The minutes and seconds of this pair are strings, not numbers, and nothing here checks
        /// that they parse; read as minutes and seconds, the defaults give 0 × 60 + 30 = 30
        /// seconds.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public string BulbTimeMinute { get { return (string)this["BulbTimeMinute"]; } set { this["BulbTimeMinute"] = value; } }

        [UserScopedSetting, DefaultSettingValue("30")]
        public string BulbTimeSecond { get { return (string)this["BulbTimeSecond"]; } set { this["BulbTimeSecond"] = value; } }

        /// <summary>
        /// Code that reads this through the indexer instead of the property must unbox it as int,
        /// because casting the boxed int straight to uint or long throws InvalidCastException.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int CardSlotOption { get { return (int)this["CardSlotOption"]; } set { this["CardSlotOption"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DebugHDRAlwaysON { get { return (bool)this["DebugHDRAlwaysON"]; } set { this["DebugHDRAlwaysON"] = value; } }

        /// <summary>
        /// Same string minute and second layout as BulbTimeMinute and BulbTimeSecond, with the same
        /// defaults of 0 and 30, stored under separate names.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public string DelayTimeMinute { get { return (string)this["DelayTimeMinute"]; } set { this["DelayTimeMinute"] = value; } }

        [UserScopedSetting, DefaultSettingValue("30")]
        public string DelayTimeSecond { get { return (string)this["DelayTimeSecond"]; } set { this["DelayTimeSecond"] = value; } }

        /// <summary>
        /// A plain int with default 0 and no range check, so any int a caller stores is saved and
        /// returned as is.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int DownloadSource { get { return (int)this["DownloadSource"]; } set { this["DownloadSource"] = value; } }

        /// <summary>
        /// The Dpp4File settings repeat the File settings below, which add only FileCustomizeIndex.
        /// Both groups have equal defaults but separate names, so changing one group never changes
        /// the other.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string Dpp4FileCustomize1 { get { return (string)this["Dpp4FileCustomize1"]; } set { this["Dpp4FileCustomize1"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Dpp4FileCustomize2 { get { return (string)this["Dpp4FileCustomize2"]; } set { this["Dpp4FileCustomize2"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string Dpp4FileCustomize3 { get { return (string)this["Dpp4FileCustomize3"]; } set { this["Dpp4FileCustomize3"] = value; } }

        /// <summary>
        /// Nothing here limits this index to the number of customize slots or ties it to which
        /// slots hold text.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int Dpp4FileCustomizeSelectedIndex { get { return (int)this["Dpp4FileCustomizeSelectedIndex"]; } set { this["Dpp4FileCustomizeSelectedIndex"] = value; } }

        /// <summary>
        /// Declared uint, so its default text must be an unsigned integer; code unboxing through
        /// the indexer needs uint, because a cast to int throws.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public uint Dpp4FileDateFormat { get { return (uint)this["Dpp4FileDateFormat"]; } set { this["Dpp4FileDateFormat"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public uint Dpp4FileDateOrder { get { return (uint)this["Dpp4FileDateOrder"]; } set { this["Dpp4FileDateOrder"] = value; } }

        /// <summary>
        /// Default 4 beside Dpp4FileNameNumber's 1; both are plain ints with no range check, so
        /// zero or negative values are stored as given.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("4")]
        public int Dpp4FileNameFigure { get { return (int)this["Dpp4FileNameFigure"]; } set { this["Dpp4FileNameFigure"] = value; } }

        [UserScopedSetting, DefaultSettingValue("1")]
        public int Dpp4FileNameNumber { get { return (int)this["Dpp4FileNameNumber"]; } set { this["Dpp4FileNameNumber"] = value; } }

        /// <summary>
        /// The same prefix text is the default here and for FileNamePrefix, but the two are saved
        /// separately.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("IMG_")]
        public string Dpp4FileNamePrefix { get { return (string)this["Dpp4FileNamePrefix"]; } set { this["Dpp4FileNamePrefix"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public uint Dpp4FileNameSeparator { get { return (uint)this["Dpp4FileNameSeparator"]; } set { this["Dpp4FileNameSeparator"] = value; } }

        /// <summary>
        /// Three numbered text slots, each empty by default; FolderCustomize1 to 3 follow the same
        /// layout.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string FileCustomize1 { get { return (string)this["FileCustomize1"]; } set { this["FileCustomize1"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string FileCustomize2 { get { return (string)this["FileCustomize2"]; } set { this["FileCustomize2"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string FileCustomize3 { get { return (string)this["FileCustomize3"]; } set { this["FileCustomize3"] = value; } }

        /// <summary>
        /// FileCustomizeIndex and FileCustomizeSelectedIndex are two separate ints, both 0 by
        /// default, and setting one leaves the other as it was.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int FileCustomizeIndex { get { return (int)this["FileCustomizeIndex"]; } set { this["FileCustomizeIndex"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int FileCustomizeSelectedIndex { get { return (int)this["FileCustomizeSelectedIndex"]; } set { this["FileCustomizeSelectedIndex"] = value; } }

        /// <summary>
        /// File date format, order and separator are uint like their Dpp4File twins, and all
        /// default to 0.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public uint FileDateFormat { get { return (uint)this["FileDateFormat"]; } set { this["FileDateFormat"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public uint FileDateOrder { get { return (uint)this["FileDateOrder"]; } set { this["FileDateOrder"] = value; } }

        [UserScopedSetting, DefaultSettingValue("4")]
        public int FileNameFigure { get { return (int)this["FileNameFigure"]; } set { this["FileNameFigure"] = value; } }

        /// <summary>
        /// Defaults 4 and 1 here match the Dpp4File pair, and no code here checks one value against
        /// the other.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public int FileNameNumber { get { return (int)this["FileNameNumber"]; } set { this["FileNameNumber"] = value; } }

        [UserScopedSetting, DefaultSettingValue("IMG_")]
        public string FileNamePrefix { get { return (string)this["FileNamePrefix"]; } set { this["FileNamePrefix"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public uint FileNameSeparator { get { return (uint)this["FileNameSeparator"]; } set { this["FileNameSeparator"] = value; } }

        /// <summary>
        /// The folder group has the same three slots, index and date settings as the file group,
        /// but no prefix, figure or number settings.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string FolderCustomize1 { get { return (string)this["FolderCustomize1"]; } set { this["FolderCustomize1"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string FolderCustomize2 { get { return (string)this["FolderCustomize2"]; } set { this["FolderCustomize2"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string FolderCustomize3 { get { return (string)this["FolderCustomize3"]; } set { this["FolderCustomize3"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int FolderCustomizeIndex { get { return (int)this["FolderCustomizeIndex"]; } set { this["FolderCustomizeIndex"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int FolderCustomizeSelectedIndex { get { return (int)this["FolderCustomizeSelectedIndex"]; } set { this["FolderCustomizeSelectedIndex"] = value; } }

        /// <summary>
        /// A second selected index kept beside FolderCustomizeSelectedIndex, both defaulting to 0;
        /// the file groups have no such second index.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int FolderCustomizeSelectedIndex2 { get { return (int)this["FolderCustomizeSelectedIndex2"]; } set { this["FolderCustomizeSelectedIndex2"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public uint FolderDateFormat { get { return (uint)this["FolderDateFormat"]; } set { this["FolderDateFormat"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public uint FolderDateOrder { get { return (uint)this["FolderDateOrder"]; } set { this["FolderDateOrder"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public uint FolderNameSeparator { get { return (uint)this["FolderNameSeparator"]; } set { this["FolderNameSeparator"] = value; } }

        /// <summary>
        /// The third minute and second string pair, again defaulting to 0 and 30; UseInterval near
        /// the end is a separate bool, false by default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public string IntervalTimeMinute { get { return (string)this["IntervalTimeMinute"]; } set { this["IntervalTimeMinute"] = value; } }

        [UserScopedSetting, DefaultSettingValue("30")]
        public string IntervalTimeSecond { get { return (string)this["IntervalTimeSecond"]; } set { this["IntervalTimeSecond"] = value; } }

        /// <summary>
        /// Default False; like every bool here, it reads as false until a caller sets and saves
        /// true.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsDeleteGPSLogFiles { get { return (bool)this["IsDeleteGPSLogFiles"]; } set { this["IsDeleteGPSLogFiles"] = value; } }

        /// <summary>
        /// Of the five IsLinkedApp flags, only IsLinkedAppNA is true by default. Nothing here makes
        /// them exclusive, so several may be true at once, and the LinkedApp string is stored apart
        /// from them.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsLinkedAppDPP { get { return (bool)this["IsLinkedAppDPP"]; } set { this["IsLinkedAppDPP"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsLinkedAppIBX { get { return (bool)this["IsLinkedAppIBX"]; } set { this["IsLinkedAppIBX"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsLinkedAppNA { get { return (bool)this["IsLinkedAppNA"]; } set { this["IsLinkedAppNA"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsLinkedAppOther { get { return (bool)this["IsLinkedAppOther"]; } set { this["IsLinkedAppOther"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsLinkedAppVR { get { return (bool)this["IsLinkedAppVR"]; } set { this["IsLinkedAppVR"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsSyncLvStartOnCameraTFT { get { return (bool)this["IsSyncLvStartOnCameraTFT"]; } set { this["IsSyncLvStartOnCameraTFT"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsSyncWithEndOfCameraLV { get { return (bool)this["IsSyncWithEndOfCameraLV"]; } set { this["IsSyncWithEndOfCameraLV"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool IsSyncWithStartOfCameraLV { get { return (bool)this["IsSyncWithStartOfCameraLV"]; } set { this["IsSyncWithStartOfCameraLV"] = value; } }

        /// <summary>
        /// Of the four LaunchAction flags, only LaunchActionMainMenu is true by default; as with
        /// the linked-app flags, the class doesn't stop two from being true together.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LaunchActionCapture { get { return (bool)this["LaunchActionCapture"]; } set { this["LaunchActionCapture"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LaunchActionDownload { get { return (bool)this["LaunchActionDownload"]; } set { this["LaunchActionDownload"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool LaunchActionMainMenu { get { return (bool)this["LaunchActionMainMenu"]; } set { this["LaunchActionMainMenu"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LaunchActionSelectDownload { get { return (bool)this["LaunchActionSelectDownload"]; } set { this["LaunchActionSelectDownload"] = value; } }

        /// <summary>
        /// Int with default 0 and no range check.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int LensDistStatus { get { return (int)this["LensDistStatus"]; } set { this["LensDistStatus"] = value; } }

        /// <summary>
        /// Empty text by default; no link to the IsLinkedApp flags is kept here.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string LinkedApp { get { return (string)this["LinkedApp"]; } set { this["LinkedApp"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LvAutoRotateWindow { get { return (bool)this["LvAutoRotateWindow"]; } set { this["LvAutoRotateWindow"] = value; } }

        /// <summary>
        /// When nothing is saved, the default text White is turned into a Color by name;
        /// LvGridColor and LvGuideLineColor use the same default.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("White")]
        public global::System.Drawing.Color LvDiagonalColor { get { return (global::System.Drawing.Color)this["LvDiagonalColor"]; } set { this["LvDiagonalColor"] = value; } }

        /// <summary>
        /// The diagonal ends default to 0.125 and 0.875, exactly 1/8 and 7/8 in binary float, so
        /// equality tests on untouched values hold. Each pair sums to 1, so pair 2 mirrors pair 1
        /// about 0.5. Setting both ends takes two indexer calls, each locked on its own, so another
        /// thread can see one end changed and the other not yet.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0.125")]
        public float LvDiagonalH1L { get { return (float)this["LvDiagonalH1L"]; } set { this["LvDiagonalH1L"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0.125")]
        public float LvDiagonalH1R { get { return (float)this["LvDiagonalH1R"]; } set { this["LvDiagonalH1R"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0.875")]
        public float LvDiagonalH2L { get { return (float)this["LvDiagonalH2L"]; } set { this["LvDiagonalH2L"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0.875")]
        public float LvDiagonalH2R { get { return (float)this["LvDiagonalH2R"]; } set { this["LvDiagonalH2R"] = value; } }

        /// <summary>
        /// Uint with default 1, stored as given; zero is a valid uint and is not refused here.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public uint LvDiagonalLineNum { get { return (uint)this["LvDiagonalLineNum"]; } set { this["LvDiagonalLineNum"] = value; } }

        /// <summary>
        /// False by default, while the four LvDiagonalShow flags below default to true; each is
        /// saved on its own.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LvDiagonalLinesDisp { get { return (bool)this["LvDiagonalLinesDisp"]; } set { this["LvDiagonalLinesDisp"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool LvDiagonalShowH1 { get { return (bool)this["LvDiagonalShowH1"]; } set { this["LvDiagonalShowH1"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool LvDiagonalShowH2 { get { return (bool)this["LvDiagonalShowH2"]; } set { this["LvDiagonalShowH2"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool LvDiagonalShowV1 { get { return (bool)this["LvDiagonalShowV1"]; } set { this["LvDiagonalShowV1"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool LvDiagonalShowV2 { get { return (bool)this["LvDiagonalShowV2"]; } set { this["LvDiagonalShowV2"] = value; } }

        /// <summary>
        /// The V1 ends share 0.125 and the V2 ends 0.875, the same values as the H pairs above.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0.125")]
        public float LvDiagonalV1B { get { return (float)this["LvDiagonalV1B"]; } set { this["LvDiagonalV1B"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0.125")]
        public float LvDiagonalV1T { get { return (float)this["LvDiagonalV1T"]; } set { this["LvDiagonalV1T"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0.875")]
        public float LvDiagonalV2B { get { return (float)this["LvDiagonalV2B"]; } set { this["LvDiagonalV2B"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0.875")]
        public float LvDiagonalV2T { get { return (float)this["LvDiagonalV2T"]; } set { this["LvDiagonalV2T"] = value; } }

        /// <summary>
        /// Default False, with no tie to the other live-view flags.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LvDispRollingPitchingLevel { get { return (bool)this["LvDispRollingPitchingLevel"]; } set { this["LvDispRollingPitchingLevel"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LvFitHideControlPanel { get { return (bool)this["LvFitHideControlPanel"]; } set { this["LvFitHideControlPanel"] = value; } }

        [UserScopedSetting, DefaultSettingValue("White")]
        public global::System.Drawing.Color LvGridColor { get { return (global::System.Drawing.Color)this["LvGridColor"]; } set { this["LvGridColor"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LvGridDisp { get { return (bool)this["LvGridDisp"]; } set { this["LvGridDisp"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LvGridDispTriangle { get { return (bool)this["LvGridDispTriangle"]; } set { this["LvGridDispTriangle"] = value; } }

        /// <summary>
        /// Uint with default 1, like LvDiagonalLineNum; the two are separate settings.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public uint LvGridLineNum { get { return (uint)this["LvGridLineNum"]; } set { this["LvGridLineNum"] = value; } }

        /// <summary>
        /// Both counts default to 3; each is a separate uint with no minimum enforced here.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("3")]
        public uint LvGridNumHrizon { get { return (uint)this["LvGridNumHrizon"]; } set { this["LvGridNumHrizon"] = value; } }

        [UserScopedSetting, DefaultSettingValue("3")]
        public uint LvGridNumVertical { get { return (uint)this["LvGridNumVertical"]; } set { this["LvGridNumVertical"] = value; } }

        [UserScopedSetting, DefaultSettingValue("White")]
        public global::System.Drawing.Color LvGuideLineColor { get { return (global::System.Drawing.Color)this["LvGuideLineColor"]; } set { this["LvGuideLineColor"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LvGuideLineDisp { get { return (bool)this["LvGuideLineDisp"]; } set { this["LvGuideLineDisp"] = value; } }

        /// <summary>
        /// With the defaults, LvGuideLineWRate / LvGuideLineHRate is 16 / 9 =
        /// 1.7777777777777777777777777778 in decimal; both are decimal, so 16 and 9 are held
        /// exactly.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("9")]
        public decimal LvGuideLineHRate { get { return (decimal)this["LvGuideLineHRate"]; } set { this["LvGuideLineHRate"] = value; } }

        /// <summary>
        /// Positions default to 25 and 75 for both the h and v pairs; each pair sums to 100,
        /// placing the two values symmetrically about 50.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("25")]
        public decimal LvGuideLinePos_h1 { get { return (decimal)this["LvGuideLinePos_h1"]; } set { this["LvGuideLinePos_h1"] = value; } }

        [UserScopedSetting, DefaultSettingValue("75")]
        public decimal LvGuideLinePos_h2 { get { return (decimal)this["LvGuideLinePos_h2"]; } set { this["LvGuideLinePos_h2"] = value; } }

        [UserScopedSetting, DefaultSettingValue("25")]
        public decimal LvGuideLinePos_v1 { get { return (decimal)this["LvGuideLinePos_v1"]; } set { this["LvGuideLinePos_v1"] = value; } }

        [UserScopedSetting, DefaultSettingValue("75")]
        public decimal LvGuideLinePos_v2 { get { return (decimal)this["LvGuideLinePos_v2"]; } set { this["LvGuideLinePos_v2"] = value; } }

        /// <summary>
        /// Default False; the HRate and WRate values are stored whatever this flag holds.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LvGuideLineRateOn { get { return (bool)this["LvGuideLineRateOn"]; } set { this["LvGuideLineRateOn"] = value; } }

        [UserScopedSetting, DefaultSettingValue("16")]
        public decimal LvGuideLineWRate { get { return (decimal)this["LvGuideLineWRate"]; } set { this["LvGuideLineWRate"] = value; } }

        /// <summary>
        /// Int width with default 1; no lower bound is checked here.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public int LvGuideLineWidth { get { return (int)this["LvGuideLineWidth"]; } set { this["LvGuideLineWidth"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LvLinkWB { get { return (bool)this["LvLinkWB"]; } set { this["LvLinkWB"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LvPopeyeEqTrans { get { return (bool)this["LvPopeyeEqTrans"]; } set { this["LvPopeyeEqTrans"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LvPopeyeLRTrans { get { return (bool)this["LvPopeyeLRTrans"]; } set { this["LvPopeyeLRTrans"] = value; } }

        /// <summary>
        /// Uint with default 2, saved as any unsigned value the caller sets.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("2")]
        public uint LvResolution { get { return (uint)this["LvResolution"]; } set { this["LvResolution"] = value; } }

        /// <summary>
        /// Declared int, while LvSelcetGridPattern below is uint; indexer readers must unbox each
        /// with its own type.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int LvRotateType { get { return (int)this["LvRotateType"]; } set { this["LvRotateType"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public uint LvSelcetGridPattern { get { return (uint)this["LvSelcetGridPattern"]; } set { this["LvSelcetGridPattern"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LvZoomHideControlPanel { get { return (bool)this["LvZoomHideControlPanel"]; } set { this["LvZoomHideControlPanel"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool MouseWheelInhibit { get { return (bool)this["MouseWheelInhibit"]; } set { this["MouseWheelInhibit"] = value; } }

        /// <summary>
        /// The default is the literal text non, not empty text, so a check for a null or empty path
        /// treats an untouched setting as set.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("non")]
        public string MusicListPath { get { return (string)this["MusicListPath"]; } set { this["MusicListPath"] = value; } }

        /// <summary>
        /// Size and title are strings with empty defaults, stored apart from the path above.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string MusicListSize { get { return (string)this["MusicListSize"]; } set { this["MusicListSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string MusicListTitle { get { return (string)this["MusicListTitle"]; } set { this["MusicListTitle"] = value; } }

        /// <summary>
        /// The five Notify flags all default to true, the reverse of the rating flags; each is read
        /// and saved alone.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NotifyCR2 { get { return (bool)this["NotifyCR2"]; } set { this["NotifyCR2"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NotifyCR3 { get { return (bool)this["NotifyCR3"]; } set { this["NotifyCR3"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NotifyCRW { get { return (bool)this["NotifyCRW"]; } set { this["NotifyCRW"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NotifyJPG { get { return (bool)this["NotifyJPG"]; } set { this["NotifyJPG"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool NotifyTIF { get { return (bool)this["NotifyTIF"]; } set { this["NotifyTIF"] = value; } }

        /// <summary>
        /// Default False; stored apart from the Notify flags, which it doesn't change.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool OnlyTransferJpeg { get { return (bool)this["OnlyTransferJpeg"]; } set { this["OnlyTransferJpeg"] = value; } }

        /// <summary>
        /// Int with default 50, like OverlayZoomRate below; no 0 to 100 range is enforced here.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("50")]
        public int OverlayAlpha { get { return (int)this["OverlayAlpha"]; } set { this["OverlayAlpha"] = value; } }

        /// <summary>
        /// Both center values default to 0.5, which binary float holds exactly, halfway between 0
        /// and 1; they are saved as two separate settings.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0.5")]
        public float OverlayCenterX { get { return (float)this["OverlayCenterX"]; } set { this["OverlayCenterX"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0.5")]
        public float OverlayCenterY { get { return (float)this["OverlayCenterY"]; } set { this["OverlayCenterY"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool OverlayDisp { get { return (bool)this["OverlayDisp"]; } set { this["OverlayDisp"] = value; } }

        /// <summary>
        /// Empty path by default; nothing here checks that a saved path exists.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string OverlayFilePath { get { return (string)this["OverlayFilePath"]; } set { this["OverlayFilePath"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int OverlayMode { get { return (int)this["OverlayMode"]; } set { this["OverlayMode"] = value; } }

        /// <summary>
        /// Int with default 0, separate from RotateAngle and LvRotateType.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int OverlayRotateValue { get { return (int)this["OverlayRotateValue"]; } set { this["OverlayRotateValue"] = value; } }

        [UserScopedSetting, DefaultSettingValue("50")]
        public int OverlayZoomRate { get { return (int)this["OverlayZoomRate"]; } set { this["OverlayZoomRate"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool PZSlideMode { get { return (bool)this["PZSlideMode"]; } set { this["PZSlideMode"] = value; } }

        /// <summary>
        /// Uint with default 1, saved as given with no upper bound.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public uint PZsetSpeedLv { get { return (uint)this["PZsetSpeedLv"]; } set { this["PZsetSpeedLv"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string PhotobookPrev { get { return (string)this["PhotobookPrev"]; } set { this["PhotobookPrev"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RemortMFSwitch { get { return (bool)this["RemortMFSwitch"]; } set { this["RemortMFSwitch"] = value; } }

        /// <summary>
        /// Rotate is a bool and RotateAngle an int, defaulting to off and 0; setting the angle
        /// doesn't switch the bool.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Rotate { get { return (bool)this["Rotate"]; } set { this["Rotate"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int RotateAngle { get { return (int)this["RotateAngle"]; } set { this["RotateAngle"] = value; } }

        /// <summary>
        /// Default True; saved independently of SaveFolder and SaveTo below.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool SaveCF { get { return (bool)this["SaveCF"]; } set { this["SaveCF"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string SaveFolder { get { return (string)this["SaveFolder"]; } set { this["SaveFolder"] = value; } }

        /// <summary>
        /// Uint with default 0, beside SaveFolder's empty string; the class doesn't check that the
        /// folder exists.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public uint SaveTo { get { return (uint)this["SaveTo"]; } set { this["SaveTo"] = value; } }

        /// <summary>
        /// A count stored as a string with default 2; callers parse it, and any text can be saved.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("2")]
        public string ShootingCount { get { return (string)this["ShootingCount"]; } set { this["ShootingCount"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool SubFolderDownload { get { return (bool)this["SubFolderDownload"]; } set { this["SubFolderDownload"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ThumbDescendingOrder { get { return (bool)this["ThumbDescendingOrder"]; } set { this["ThumbDescendingOrder"] = value; } }

        /// <summary>
        /// TimeNone and TimeWarning default to false and TimeSyncPC to true; they are three
        /// independent bools, so nothing here stops two from being true.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool TimeNone { get { return (bool)this["TimeNone"]; } set { this["TimeNone"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool TimeSyncPC { get { return (bool)this["TimeSyncPC"]; } set { this["TimeSyncPC"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool TimeWarning { get { return (bool)this["TimeWarning"]; } set { this["TimeWarning"] = value; } }

        /// <summary>
        /// Int with default 1, kept even while TimeWarning is false.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public int TimeWarningTimeLag { get { return (int)this["TimeWarningTimeLag"]; } set { this["TimeWarningTimeLag"] = value; } }

        /// <summary>
        /// UseInterval doesn't change the IntervalTime strings, which keep their values either way.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseInterval { get { return (bool)this["UseInterval"]; } set { this["UseInterval"] = value; } }

        /// <summary>
        /// Int with default 0 and no range check.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("0")]
        public int VRSettingAFTransOP { get { return (int)this["VRSettingAFTransOP"]; } set { this["VRSettingAFTransOP"] = value; } }

        /// <summary>
        /// Like the rest, this setting is keyed by its exact name, ViewAsssit, so saved values
        /// match only that spelling.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ViewAsssit { get { return (bool)this["ViewAsssit"]; } set { this["ViewAsssit"] = value; } }
    }
}
