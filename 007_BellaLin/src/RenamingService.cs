/*
 * Turns a downloaded image's source path and camera metadata into a destination path. It applies
 * user-chosen naming rules for a folder part and a file-name part. Rules exist in two forms:
 * display text with keyword tokens, and stored rules where each keyword is "<n>", with n the
 * numeric value of a RenameKeyID. ConvertRule and ConvertText translate between the two forms
 * through a lazily built keyword list, and Split tokenizes both. RenamingService owns one
 * RenamingFolder and one RenamingFile, whose shared base Renaming expands a stored rule from the
 * image, the original path and a running counter; GetRenamePath attaches the image, expands both
 * rules, joins the result under the destination folder and detaches the image. Separators, the
 * prefix, the keyword list and the settings-mode switch are static, so every instance shares them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// 画像再命名に関して扱うクラスです。
    /// </summary>
    public class RenamingService
    {
        #region 固別変数

        /// <summary>
        /// Root of every returned path; the constructor starts it at the user's My Pictures special
        /// folder.
        /// </summary>
        private string destinationFolder;
        /// <summary>
        /// Each renamer keeps its own rule, separator, sequence counter and image reference; the
        /// folder one builds the directory part and the file one builds the name.
        /// </summary>
        private RenamingFolder folderRename;
        private RenamingFile fileRename;

        /// <summary>
        /// Literal text that getPresetRule copies into the prefix-based file presets; it is
        /// captured when the rule is converted, so later changes do not alter rules already
        /// converted.
        /// </summary>
        private static string userFilePrefix;

        /// <summary>
        /// Read and written here only through FolderSeparator; being static, it is overwritten by
        /// every new RenamingService with its folder renamer's separator.
        /// </summary>
        private static string folderSeparator;

        /// <summary>
        /// Separator that getPresetRule places between the parts of file presets; being static, it
        /// is overwritten on each construction from the file renamer's separator.
        /// </summary>
        private static string fileSeparator;

        #endregion 固別変数

        /// <summary>
        /// キーワード選択で使用するキーワードのコンボアイテム一覧
        /// </summary>
        static private ArrayList keywords;

        #region コントローラ
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public RenamingService()
        {
            destinationFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            folderRename = new RenamingFolder();
            fileRename = new RenamingFile();

            // Copies the renamers' separators, already taken from settings by their constructors,
            // into the static fields, so the most recently constructed service decides what
            // presets use.
            folderSeparator = folderRename.Separator;
            fileSeparator = fileRename.Separator;

        }

        /// <summary>
        /// フォルダ、イメージのセパレータ更新処理
        /// </summary>
        public void updateSeparator()
        {
            // Re-reads both separators from settings into the renamers only; folderSeparator and
            // fileSeparator keep their values, so getPresetRule is unaffected until the static
            // properties are set.
            folderRename.updateFolderSeparator();
            fileRename.updateFileSeparator();
        }

        /// <summary>
        /// セパレータ保持値から文字列を取得します
        /// </summary>
        /// <param name="type">セパレータ保持値</param>
        /// <returns>セパレータ文字列</returns>
        static string getSeparatorStr(uint type)
        {
            // Unknown values give "?" rather than a usable separator; getSeparatorId maps "?" back
            // to UNDERBAR, so setting 99 and reading it back through a property reports UNDERBAR.
            switch ((SeparatorType)type)
            {
                case SeparatorType.UNDERBAR:
                    return "_";
                case SeparatorType.HYPHEN:
                    return "-";
                case SeparatorType.NONE:
                    return "";
                default:
                    return "?";
            }
        }
        /// <summary>
        /// セパレータ文字列からIDを取得します
        /// </summary>
        /// <param name="seperator">セパレータ文字列</param>
        /// <returns>セパレータ保持値</returns>
        static uint getSeparatorId(string seperator)
        {
            // Any unrecognized string, including "?" and null, falls to the default and reports
            // UNDERBAR.
            switch (seperator)
            {
                case "_":
                    return (uint)SeparatorType.UNDERBAR;
                case "-":
                    return (uint)SeparatorType.HYPHEN;
                case "":
                    return (uint)SeparatorType.NONE;
                default:
                    return (uint)SeparatorType.UNDERBAR;
            }
        }

        /// <summary>
        /// フォルダセパレータの取得設定を行います
        /// </summary>
        static public uint FolderSeparator
        {
            get
            {
                // Reports the stored string as its id; the setter below converts an id back to a
                // string.
                return getSeparatorId(folderSeparator);
            }
            set
            {
                // Setting changes only this static string, not the separator the folder renamer
                // uses for date and time text.
                folderSeparator = getSeparatorStr(value);
            }
        }

        /// <summary>
        /// ファイルセパレータの取得設定を行います
        /// </summary>
        static public uint FileSeparator
        {
            get
            {
                return getSeparatorId(fileSeparator);
            }
            set
            {
                // Setting changes the separator getPresetRule inserts into file presets; the file
                // renamer's own separator comes from settings through updateSeparator.
                fileSeparator = getSeparatorStr(value);
            }
        }

        /// <summary>
        /// セパレータ判定を除去する
        /// </summary>
        protected string CutSeparator( string rule)
        {
            // Removes every '|' by splitting on it and joining the pieces, e.g. "a|b|c" becomes
            // "abc"; a rule without '|' comes back unchanged, and a null rule throws here.
            string[] separator_list = rule.Split('|');
            string buf = "";
            foreach( string str in separator_list)
            {
                buf += str;
            }
            return buf;
        }
        /// <summary>
        /// ダウンロード先のフォルダ名を取得/設定します。
        /// </summary>
        public string DestinationFolder
        {
            get { return destinationFolder; }
            set { destinationFolder = value; }
        }

        /// <summary>
        /// ファイル名で使用するルールを取得/設定します。
        /// </summary>
        public string RuleName
        {
            get { return fileRename.Rule; }
            // The file renamer only ever sees the rule with every '|' stripped, and the getter
            // returns that stripped form.
            set { fileRename.Rule = this.CutSeparator(value); }
        }

        /// <summary>
        ///	フォルダ名で使用するルールを取得/設定します。
        /// </summary>
        public string RuleFolder
        {
            get { return folderRename.Rule; }
            // Same stripping for the folder rule; backslashes are kept, so one folder rule can
            // produce nested folders.
            set { folderRename.Rule = this.CutSeparator( value); }
        }

        /// <summary>
        ///	シーケンシャルナンバーの値を取得/設定します。
        /// </summary>
        public int SequentialNumber
        {
            // Reads and writes only the file renamer's counter; the folder renamer keeps its own
            // counter, which starts at 0.
            get { return fileRename.SequentialNumber; }
            set { fileRename.SequentialNumber = value; }
        }

        /// <summary>
        /// 画像番号の桁数を設定します。
        /// </summary>
        public int FigureNumber { set { fileRename.FigureNumber = value; } }

        /// <summary>
        /// ユーザ記載のファイル名プレフィックスを取得/設定します
        /// </summary>
        static public string UserPrefix { get { return userFilePrefix; } set { userFilePrefix=value; } }

        /// <summary>
        /// キーワードコンボアイテムの一覧を取得します。
        /// </summary>
        static public ArrayList KeywordList
        {
            get
            {
                // Builds the shared list on first access; initKeywords checks again, so repeated
                // calls never add duplicate entries.
                if (keywords == null)
                {
                    initKeywords();
                }
                return keywords;
            }
        }

        /// <summary>
        /// 必須キーワードを取得します
        /// </summary>
        /// <returns>必須キーワードのイテレータ</returns>
        static public IEnumerable<string> fileMandataryRule()
        {
            // Each token is a stored-rule key "<n>", where the "d" format writes the enum as its
            // number, e.g. a key with value 12 gives "<12>".
            yield return string.Format("<{0}>", RenameKeyID.SequentialNumber.ToString("d"));
            yield return string.Format("<{0}>", RenameKeyID.ImageNumber.ToString("d"));
        }

        /// <summary>
        /// フォルダプリセット文字列を取得します
        /// </summary>
        /// <returns>プリセット文字列のイテレータ</returns>
        static public IEnumerable<string> GetFolderPresetTexts()
        {
            // The order here fixes the order of the first entries of FolderRuleList.
            yield return RenameResouce.PresetFolderYMD;
            yield return RenameResouce.PresetFolderY_YMD;
            yield return RenameResouce.PresetFolderY_M_YMD;
            yield return RenameResouce.PresetFolderC_YMD;
        }

        /// <summary>
        /// ファイルプリセット文字列を取得します
        /// </summary>
        /// <returns>プリセット文字列のイテレータ</returns>
        static public IEnumerable<string> GetFilePresetTexts()
        {
            // These strings must equal the ones getPresetRule and HasPrefix compare against, or
            // ConvertRule treats them as display text to parse.
            yield return RenameResouce.PresetFileIntact;
            yield return RenameResouce.PresetFilePrefixNum;
            yield return RenameResouce.PresetFileYMDNum;
            yield return RenameResouce.PresetFilePrefixYMDNum;
            yield return RenameResouce.PresetFileYMDPrefixNum;
            yield return RenameResouce.PresetFileCNum;
        }

        /// <summary>
        /// フォルダ作成パターンの一覧を取得します
        /// </summary>
        /// <returns>パターン一覧を格納したイテレータ</returns>
        public IEnumerable<string> FolderRuleList
        {
            get
            {
                // Presets come first, converted to stored form through ConvertRule.
                foreach (string name in GetFolderPresetTexts())
                {
                    yield return ConvertRule(name);
                }

                // Custom folder rules follow verbatim from settings; a slot equal to string.Empty
                // is skipped, so the list has four to seven entries.
                if (AppSettings.Default.FolderCustomize1 != string.Empty)
                {
                    yield return AppSettings.Default.FolderCustomize1;
                }
                if (AppSettings.Default.FolderCustomize2 != string.Empty)
                {
                    yield return AppSettings.Default.FolderCustomize2;
                }
                if (AppSettings.Default.FolderCustomize3 != string.Empty)
                {
                    yield return AppSettings.Default.FolderCustomize3;
                }
            }
        }

        /// <summary>
        /// Selects which settings group the File* properties below use; while true, every getter
        /// and the FileNameNumber setter use the Dpp4-prefixed settings.
        /// </summary>
        public static bool Dpp4RenameMode = false;

        public static string FileCustomize1
        {
            get { return Dpp4RenameMode ? AppSettings.Default.Dpp4FileCustomize1 : AppSettings.Default.FileCustomize1; }
        }

        public static string FileCustomize2
        {
            get { return Dpp4RenameMode ? AppSettings.Default.Dpp4FileCustomize2 : AppSettings.Default.FileCustomize2; }
        }

        public static string FileCustomize3
        {
            get { return Dpp4RenameMode ? AppSettings.Default.Dpp4FileCustomize3 : AppSettings.Default.FileCustomize3; }
        }

        public static int FileCustomizeSelectedIndex
        {
            get { return Dpp4RenameMode ? AppSettings.Default.Dpp4FileCustomizeSelectedIndex : AppSettings.Default.FileCustomizeSelectedIndex; }
        }

        /// <summary>
        /// The file renamer reads this only when updateFileSeparator runs, so toggling
        /// Dpp4RenameMode changes its separator only after updateSeparator is called.
        /// </summary>
        public static uint FileNameSeparator
        {
            get { return Dpp4RenameMode ? AppSettings.Default.Dpp4FileNameSeparator : AppSettings.Default.FileNameSeparator; }
        }

        public static DateFormatType FileDateFormat
        {
            // The settings hold plain values; the casts turn them into the enums that
            // RenamingFile.GetShootingDate switches on.
            get { return Dpp4RenameMode ? (DateFormatType)AppSettings.Default.Dpp4FileDateFormat : (DateFormatType)AppSettings.Default.FileDateFormat; }
        }

        public static DateOrderType FileDateOrder
        {
            get { return Dpp4RenameMode ? (DateOrderType)AppSettings.Default.Dpp4FileDateOrder : (DateOrderType)AppSettings.Default.FileDateOrder; }
        }

        public static int FileNameFigure
        {
            get { return Dpp4RenameMode ? AppSettings.Default.Dpp4FileNameFigure : AppSettings.Default.FileNameFigure; }
        }

        public static int FileNameNumber
        {
            get { return Dpp4RenameMode ? AppSettings.Default.Dpp4FileNameNumber : AppSettings.Default.FileNameNumber; }
            // Writes to whichever group is active, so a number saved in one mode is not seen in
            // the other.
            set { if (Dpp4RenameMode) { AppSettings.Default.Dpp4FileNameNumber = value; } else { AppSettings.Default.FileNameNumber = value; } }
        }

        public static string FileNamePrefix
        {
            get { return Dpp4RenameMode ? AppSettings.Default.Dpp4FileNamePrefix : AppSettings.Default.FileNamePrefix; }
        }

        /// <summary>
        /// ファイル作成パターンの一覧を取得します
        /// </summary>
        /// <returns>パターン一覧を格納したイテレータ</returns>
        public IEnumerable<string> FileRuleList
        {
            get
            {
                // File presets are converted at each enumeration, so they pick up the UserPrefix
                // and file separator current at that moment.
                foreach (string name in GetFilePresetTexts())
                {
                    yield return ConvertRule(name);
                }
                // Custom file rules come verbatim from the group Dpp4RenameMode selects; empty
                // slots are skipped.
                if (RenamingService.FileCustomize1 != string.Empty)
                {
                    yield return RenamingService.FileCustomize1;
                }
                if (RenamingService.FileCustomize2 != string.Empty)
                {
                    yield return RenamingService.FileCustomize2;
                }
                if (RenamingService.FileCustomize3 != string.Empty)
                {
                    yield return RenamingService.FileCustomize3;
                }
            }
        }

        /// <summary>
        /// キーワードコンボアイテムのリストを構築します
        /// </summary>
        static private void initKeywords()
        {
            // Guarded so KeywordList, ConvertRule and ConvertText can all call this without
            // duplicating entries.
            if (keywords == null)
            {
                keywords = new ArrayList();

                // Pairs empty display text with Non; ConvertText treats an entry with empty text
                // as not found. The order of the rest sets the combo order, and lookups stop at
                // the first match.
                keywords.Add(new RenameComboItem("", RenameKeyID.Non));
                keywords.Add(new RenameComboItem(RenameResouce.ShootingDateYMD, RenameKeyID.ShootingDateYMD));
                keywords.Add(new RenameComboItem(RenameResouce.ShootingDateMDY, RenameKeyID.ShootingDateMDY));
                keywords.Add(new RenameComboItem(RenameResouce.ShootingDateDMY, RenameKeyID.ShootingDateDMY));
                keywords.Add(new RenameComboItem(RenameResouce.ShootingYearYY, RenameKeyID.ShootingYearYY));
                keywords.Add(new RenameComboItem(RenameResouce.ShootingYear, RenameKeyID.ShootingYear));
                keywords.Add(new RenameComboItem(RenameResouce.ShootingMonth, RenameKeyID.ShootingMonth));
                keywords.Add(new RenameComboItem(RenameResouce.ShootingDay, RenameKeyID.ShootingDay));
                keywords.Add(new RenameComboItem(RenameResouce.ShootingTime, RenameKeyID.ShootingTime));
                keywords.Add(new RenameComboItem(RenameResouce.DownloadTime, RenameKeyID.DownloadTime));
                keywords.Add(new RenameComboItem(RenameResouce.FolderNumber, RenameKeyID.FolderNumber));
                keywords.Add(new RenameComboItem(RenameResouce.ImageNumber, RenameKeyID.ImageNumber));
                keywords.Add(new RenameComboItem(RenameResouce.Prefix, RenameKeyID.Prefix));
                keywords.Add(new RenameComboItem(RenameResouce.OwnerName, RenameKeyID.OwnerName));
                keywords.Add(new RenameComboItem(RenameResouce.ISO, RenameKeyID.ISO));
                keywords.Add(new RenameComboItem(RenameResouce.BodyNo, RenameKeyID.BodyNo));
                keywords.Add(new RenameComboItem(RenameResouce.CameraModel, RenameKeyID.CameraModel));
                keywords.Add(new RenameComboItem(RenameResouce.SequentialNumber, RenameKeyID.SequentialNumber));
                keywords.Add(new RenameComboItem(RenameResouce.ShootingDate, RenameKeyID.ShootingDate));
            }
        }
        #endregion コントローラ
        #region ロジック

        /// <summary>
        /// プリセット命名規則からキーワードを含んだ規則を生成する
        /// </summary>
        /// <param name="text">命名規則</param>
        /// <returns>キーワードを含んだ規則</returns>
        private string getPresetRule(string text)
        {
            // "?" marks text that is not a preset; ConvertRule depends on this sentinel, so no
            // preset branch may produce "?" itself.
            string rule = "?";
            if (text == RenameResouce.PresetFolderYMD)
            {
                rule = string.Format("<{0}>", RenameKeyID.ShootingDate.ToString("d"));
            }
            else if (text == RenameResouce.PresetFolderY_YMD)
            {
                // Folder presets put a backslash between keys so each part becomes its own folder
                // level, e.g. "<y>\<d>" with y and d the codes of ShootingYear and ShootingDate.
                rule = string.Format("<{0}>\\<{1}>", RenameKeyID.ShootingYear.ToString("d"), RenameKeyID.ShootingDate.ToString("d"));
            }
            else if (text == RenameResouce.PresetFolderY_M_YMD)
            {
                rule = string.Format("<{0}>\\<{1}>\\<{2}>"
                                                            , RenameKeyID.ShootingYear.ToString("d")
                                                            , RenameKeyID.ShootingMonth.ToString("d")
                                                            , RenameKeyID.ShootingDate.ToString("d"));
            }
            else if (text == RenameResouce.PresetFolderC_YMD)
            {
                rule = string.Format("<{0}>\\<{1}>", RenameKeyID.CameraModel.ToString("d"), RenameKeyID.ShootingDate.ToString("d"));
            }
            else if (text == RenameResouce.PresetFileIntact)
            {
                // An empty rule makes the file renamer fall back to the original name without its
                // extension.
                rule = string.Empty;
            }
            else if (text == RenameResouce.PresetFilePrefixNum)
            {
                // Prefix and separator are copied in as literal text, e.g. prefix "TRIP" and
                // separator "-" give "TRIP-<s>", with s the SequentialNumber code.
                rule = String.Format("{0}{1}<{2}>", userFilePrefix, fileSeparator, RenameKeyID.SequentialNumber.ToString("d"));
            }
            else if (text == RenameResouce.PresetFileYMDNum)
            {
                rule = String.Format("<{0}>{1}<{2}>", RenameKeyID.ShootingDate.ToString("d"), fileSeparator, RenameKeyID.SequentialNumber.ToString("d"));
            }
            else if (text == RenameResouce.PresetFilePrefixYMDNum)
            {
                // {1} is used twice, so the separator sits between all three parts.
                rule = String.Format("{0}{1}<{2}>{1}<{3}>", userFilePrefix, fileSeparator
                    , RenameKeyID.ShootingDate.ToString("d"), RenameKeyID.SequentialNumber.ToString("d"));
            }
            else if (text == RenameResouce.PresetFileYMDPrefixNum)
            {
                rule = String.Format("<{0}>{1}{2}{1}<{3}>", RenameKeyID.ShootingDate.ToString("d"), fileSeparator
                    , userFilePrefix, RenameKeyID.SequentialNumber.ToString("d"));
            }
            else if (text == RenameResouce.PresetFileCNum)
            {
                rule = String.Format("<{0}>{1}<{2}>", RenameKeyID.CameraModel.ToString("d"), fileSeparator, RenameKeyID.SequentialNumber.ToString("d"));
            }
            return rule;
        }

        /// <summary>
        /// 命名規則をキーワードを含んだ規則に変換します。
        /// </summary>
        /// <param name="text">命名規則</param>
        /// <returns>キーワードを含んだ規則</returns>
        public string ConvertRule(string text)
        {
            // Preset texts are matched whole; anything else is parsed as display text with keyword
            // tokens.
            string rule = getPresetRule(text);

            if( rule != "?")
            {
                return rule;
            }

            // Needed because ConvertRule may run before KeywordList has ever been read.
            if (keywords == null)
            {
                initKeywords();
            }

            rule = string.Empty;
            // Split yields non-empty literal chunks and tokens starting with '<'; an unterminated
            // '<' arrives as the token "<?".
            List<string> names = Split(text);

            try
            {
                foreach (string name in names)
                {
                    // Indexing [0] is valid because Split never adds an empty token.
                    if (name[0] == '<')
                    {
                        int keyID = -1;
                        // Compares the whole token, brackets included, with each entry's Keyword;
                        // the first equal entry wins.
                        foreach (RenameComboItem item in keywords)
                        {
							if (item.Keyword.Equals(name))
							{
								keyID = (int)item.Code;
								break;
							}
                        }

                        // An unknown token ends the conversion: the catch appends "<?>" to what
                        // was built and drops the rest, e.g. "X<known><bogus>Y" becomes "X<k><?>",
                        // with k the known keyword's code.
                        if (keyID == -1)
                        {
							throw new Exception("Keyword not fund.");
                        }
                        // Emits the stored form: the keyword's numeric code in angle brackets.
                        rule += "<" + keyID.ToString() + ">";
                    }
                    else
                    {
                        // Literal text passes through unchanged, so separators typed by the user
                        // stay in the rule.
                        rule += name;
                    }
                }
            }
            catch
            {
                // The "<?>" left here later makes Renaming.ToString fail to parse "?" and end that
                // name with "?".
                rule += "<?>";
            }
            return rule;
        }

        /// <summary>
        /// キーワードを含んだ規則から命名規則に変換します。
        /// </summary>
        /// <param name="rule">キーワードを含んだ規則</param>
        /// <returns>命名規則</returns>
        static public string ConvertText(string rule)
        {
            // ConvertText is static and may run before any instance exists, so it builds the list
            // itself.
            if (keywords == null)
            {
                initKeywords();
            }

            string name = "";
            List<string> words = Split(rule);

            try
            {
                foreach (string word in words)
                {
                    if (word[0] == '<')
                    {
                        string keyword = "";
                        // Takes the characters between the first and last as the code, e.g. "<12>"
                        // gives 12; "<?>" or the "<?" left by Split fails to parse and goes
                        // straight to the catch.
                        RenameKeyID keyID = (RenameKeyID)(int.Parse(word.Substring(1, word.Length - 2)));

                        foreach (RenameComboItem item in keywords)
                        {
                            if (item.Code.Equals(keyID))
                            {
                                keyword = item.Keyword;
                                break;
                            }
                        }

                        // A code with no entry, or whose entry has empty text, ends the conversion
                        // with "<?>" appended.
                        if (keyword == "")
                        {
                            throw new Exception("Keyword not fund.");
                        }

                        name += keyword;
                    }
                    else
                    {
                        // Literal words are copied as they are.
                        name += word;
                    }
                }
            }
            catch
            {
                name += "<?>";
            }
            return name;
        }

        /// <summary>
		/// 規則から予約キーワードとその他に分類します。
        /// </summary>
		/// <param name="rule">規則</param>
        /// <returns>分類した単語のリスト</returns>
        static public List<string> Split(string rule)
        {
			List<string> words = new List<string>();

			// キーワードの先頭位置を発見
			int keywordStart = rule.IndexOf('<');

            try
            {
				string buf;
				// wordStart marks where the next literal chunk begins. Trace for "A<x>B<y": the
				// loop adds "A", "<x>" and "B"; the missing '>' then adds "<", which the catch
				// turns into "<?", and the trailing "y" is dropped.
				int wordStart = 0;

				// キーワードとその他の文字に分割していく
				while (keywordStart != -1)
				{
					buf = rule.Substring(wordStart, keywordStart - wordStart);
					if (buf != "")
					{
						words.Add(buf);
					}

					// キーワードの終端位置を取得・終端がない場合はエラー
					int keywordEnd = rule.IndexOf('>', keywordStart);
					if (keywordEnd == -1)
					{
						words.Add("<");
						throw new Exception("Keyword terminate not fund.");
					}

					// The token runs to the first '>' after the '<', so "<a<b>" stays one token.
					string keyword = rule.Substring(keywordStart, keywordEnd - keywordStart + 1);
					words.Add(keyword);

					wordStart = keywordEnd + 1;
					keywordStart = rule.IndexOf('<', wordStart);
				}
			    // Text after the last token becomes a final literal; an empty rule yields an empty
			    // list.
			    buf = rule.Substring(wordStart);
			    if (buf != "")
			    {
			        words.Add(buf);
			    }
            }
            catch
            {
                // Reached only after "<" has been added, so the list is never empty here; the
                // marker turns that token into "<?".
                words[words.Count - 1] += "?";
            }
            return words;
        }
        /// <summary>
        /// 予約キーワードを文字列に変換するstaticメソッド
        /// </summary>
        /// <param name="keyID">キーワードを示すコード</param>
        /// <returns>予約キーワード文字列</returns>
        static public string RenameKeyword(RenameKeyID keyID)
        {
            // Same form ConvertRule emits, e.g. a key whose value is 7 gives "<7>".
            return "<" + ((int)keyID).ToString() + ">";
        }

        /// <summary>
        /// 名前を再構築した画像の保存ファルパスを取得する
        /// </summary>
        /// <param name="filePath">撮影日時を取得するための画像ファイルパス</param>
        /// <param name="sourcePath">元ファイルパス</param>
        /// <param name="shootingTime">取得した撮影日時</param>
        /// <returns>変換後ファイルパス</returns>
        public string GetRenamePath(string filePath, string sourcePath, ref DateTime shootingTime)
        {
            // If something throws before this is assigned, the result is ""; a later failure can
            // leave a partial path.
            string destinationPath = "";

            try
            {
                EdsImage image = null;

                EdsStream stream = new EdsStream();

                image = new EdsImage();

                // Both steps must succeed for the image to be attached or the time read; otherwise
                // the renamers use the current time and placeholder values.
                if (stream.CreateFileStream(filePath, EDSDK.EdsFileCreateDisposition.OpenExisting, EDSDK.EdsAccess.Read) == EDSDK.EDS_ERR_OK
                    && image.Create(stream) == EDSDK.EDS_ERR_OK)
                {
                    // The image is attached only when some rule is set; with both rules empty,
                    // ToString expands no keywords anyway.
                    if (RuleName != "" || RuleFolder != "")
                    {
                        folderRename.Image = image;
                        fileRename.Image = image;
                    }

                    EDSDK.EdsTime time; 
                    if (image.GetProperty(EDSDK.PropID_DateTime, 0, out time) == EDSDK.EDS_ERR_OK)
                    {
                        // shootingTime keeps its passed-in value when the date property cannot be
                        // read; seconds are the finest part copied.
                        shootingTime = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
                    }
                }

                stream.Dispose();

                // Setting Original also sets each renamer's FolderName from the parent directory
                // of sourcePath, which the folder-number and prefix keywords read.
                fileRename.Original = sourcePath;
                folderRename.Original = sourcePath;

                // Each ToString that expands a sequential-number key advances that renamer's
                // counter, so calling it twice for one image would skip numbers.
                var folderName = folderRename.ToString();
                var fileName = fileRename.ToString();

                destinationPath = destinationFolder;
                // An empty folder part puts the file directly in destinationFolder; a folder part
                // containing backslashes adds several levels.
                if (folderName != "")
                {
                    destinationPath = System.IO.Path.Combine(destinationPath, folderName);
                }
                // The file renamer appends no extension of its own to fileName.
                destinationPath = System.IO.Path.Combine(destinationPath, fileName);

                // Detached so that neither the next call nor a call with both rules empty sees
                // this image after it is disposed.
                folderRename.Image = null;
                fileRename.Image = null;

                if (image != null)
                {
                    image.Dispose();
                }
            }
            catch
            {

            }

            // A path segment that starts with '.' or a space gets that first character changed to
            // '_', e.g. "...\Pics\.hidden" becomes "...\Pics\_hidden"; this covers
            // destinationFolder's segments too.
            destinationPath = destinationPath.Replace("\\.", "\\_");
            destinationPath = destinationPath.Replace("\\ ", "\\_");

            return destinationPath;
        }

        /// <summary>
        /// 指定のプレフィックスを作成パターンに使用するか判定します
        /// </summary>
        /// <param name="text">判定対象のプレフィックス文字列</param>
        /// <returns>trueなら使用する</returns>
        public bool HasPrefix(string text)
        {
            // True only for the three file presets whose rule contains userFilePrefix; any other
            // text, custom rules included, gives false.
            bool has = false;

            if (text == RenameResouce.PresetFilePrefixNum)
            {
                has = true;
            }
            else if (text == RenameResouce.PresetFilePrefixYMDNum)
            {
                has = true;
            }
            else if (text == RenameResouce.PresetFileYMDPrefixNum)
            {
                has = true;
            }

            return has;
        }

        /// <summary>
        /// 指定のシーケンシャルナンバーを作成パターンに使用するか判定します
        /// </summary>
        /// <param name="text">判定対象の作成パターン文字列</param>
        /// <returns>trueなら使用する</returns>
        public bool HasSequentialNumber(string text)
        {
            // Works for presets and display text alike; the search includes both brackets, so
            // "<2>" is not found inside "<12>".
            string rule = ConvertRule(text);
            string key = string.Format("<{0}>", RenameKeyID.SequentialNumber.ToString("d"));
            return rule.IndexOf(key) >= 0;
        }
        #endregion ロジック
        #region 名前再構築ロジックのクラス
        /// <summary>
        /// 名前再構築のために使用するRenaming、RenamingFile、RenamingFolderの基底クラス
        /// </summary>
        public class Renaming
        {
            #region 固別変数

            /// <summary>
            /// Running counter for the sequential-number key; ToString advances it at most once per
            /// call.
            /// </summary>
            protected int sequentialNumber;

            /// <summary>
            /// Used for owner names by proofreadingOfProhibition; unlike NameCheck's list it
            /// includes the backslash, so an owner name cannot add a folder level.
            /// </summary>
            protected char[] prohibitionCharacters = { '/', ':', '"', '*', '<', '>', '|', '?', '\\' };


            protected string original;
            protected string folderName;

            /// <summary>
            /// Stored rule in "&lt;n&gt;" form; if it is null or empty, ToString returns "".
            /// </summary>
            private string rule;

            /// <summary>
            /// Set only while GetRenamePath builds a path; while it is null, each keyword getter
            /// falls back to a placeholder or the current time.
            /// </summary>
            private EdsImage image;

            /// <summary>
            /// Placed between date and time parts; changed only through updateSeparator.
            /// </summary>
            private string separator;

            #endregion 固別変数

            public void updateSeparator(uint type)
            {
                // An unknown type leaves the current separator untouched, unlike
                // RenamingService.getSeparatorStr, which yields "?".
                switch( (SeparatorType)type)
                {
                    case SeparatorType.UNDERBAR:
                        this.separator = "_";
                        break;
                    case SeparatorType.HYPHEN:
                        this.separator = "-";
                        break;
                    case SeparatorType.NONE:
                        this.separator = "";
                        break;
                    default:
                        break;
                }
            }

            /// <summary>
            ///	ファイル名の使用する数値の桁数を取得/設定します。
            /// </summary>
            protected int figureNumber = 4;


            #region コントローラ

            /// <summary>
            /// コンストラクタです
            /// </summary>
            public Renaming()
            {
                // The derived constructors run after these defaults and replace the separator with
                // the settings value.
                this.original = "";
                this.rule = "";
                this.folderName = "";
                this.separator = "_";
            }

            /// <summary>
            /// セパレータの値を得る
            /// </summary>
            public string Separator
            {
                get { return separator; }
            }

            #endregion コントローラ

            #region キーワード取得

            /// <summary>
            ///	撮影日時の情報を取得します
            /// </summary>
            /// <param name="year">撮影年</param>
            /// <param name="month">撮影月</param>
            /// <param name="day">撮影日</param>
            protected void GetShootingDate(out int year, out int month, out int day)
            {
                // Starts from today's date, so a missing image or a failed read still yields a
                // date.
                year = DateTime.Now.Year;
                month = DateTime.Now.Month;
                day = DateTime.Now.Day;

                EDSDK.EdsTime time; 
                // A successful read replaces all three parts together.
                if (image != null && image.GetProperty(EDSDK.PropID_DateTime, 0, out time) == EDSDK.EDS_ERR_OK)
                {
                    year = time.Year;
                    month = time.Month;
                    day = time.Day;
                }
            }

            /// <summary>
            ///	撮影日[年月日]を取得します。
            /// </summary>
            /// <returns>例：2005-04-01</returns>
            protected string GetShootingDateYMD()
            {
                int year, month, day;
                GetShootingDate(out year, out month, out day);
                // Year unpadded, month and day two digits; with "_", year Y, month 3 and day 7
                // give "Y_03_07".
                return year.ToString() + this.separator + month.ToString("d2") + this.separator + day.ToString("d2");
            }

            /// <summary>
            ///	撮影日[月日年]を取得します。
            /// </summary>
            /// <returns>例：04-01-2005</returns>
            protected string GetShootingDateMDY()
            {
                int year, month, day;
                GetShootingDate(out year, out month, out day);
                return month.ToString("d2") + this.separator + day.ToString("d2") + this.separator + year.ToString();
            }

            /// <summary>
            ///	撮影日[日月年]を取得します。
            /// </summary>
            /// <returns>例：01-04-2005</returns>
            protected string GetShootingDateDMY()
            {
                int year, month, day;
                GetShootingDate(out year, out month, out day);
                return day.ToString("d2") + this.separator + month.ToString("d2") + this.separator + year.ToString();
            }

            /// <summary>
            ///	撮影日[年月日]を取得します。
            /// </summary>
            /// <returns>例：2005-04-01</returns>
            public virtual string GetShootingDate()
            {
                // The base class has no date format of its own; RenamingFile and RenamingFolder
                // override this to use their settings.
                return "?";
            }

            /// <summary>
            ///	撮影年[年(下2桁)]を取得します。
            /// </summary>
            /// <returns>2005年の場合は'05'</returns>
            protected string GetShootingYearYY()
            {
                int year, month, day;
                GetShootingDate(out year, out month, out day);
                // Keeps the last two digits, zero-padded, so a year ending in 05 gives "05".
                year %= 100;
                return year.ToString("d2");
            }

            /// <summary>
            ///	撮影年[年]を取得します。
            /// </summary>
            /// <returns>2005年の場合は'2005'</returns>
            protected string GetShootingYear()
            {
                int year, month, day;
                GetShootingDate(out year, out month, out day);
                return year.ToString();
            }

            /// <summary>
            ///	撮影月を取得します。
            /// </summary>
            /// <returns>4月の場合は'04'</returns>
            protected string GetShootingMonth()
            {
                int year, month, day;
                GetShootingDate(out year, out month, out day);
                return month.ToString("d2");
            }

            /// <summary>
            ///	撮影日を取得します。
            /// </summary>
            /// <returns>1日の場合は'01'</returns>
            protected string GetShootingDay()
            {
                int year, month, day;
                GetShootingDate(out year, out month, out day);
                return day.ToString("d2");
            }

            /// <summary>
            ///	撮影時刻を取得します。
            /// </summary>
            /// <returns>8時40分の場合は'08-40-00'</returns>
            protected string GetShootingTime()
            {
                int hour, minute, second;

                // The current time is the fallback when there is no image or the read fails.
                hour = DateTime.Now.Hour;
                minute = DateTime.Now.Minute;
                second = DateTime.Now.Second;

                EDSDK.EdsTime time; 
                if (image != null && image.GetProperty(EDSDK.PropID_DateTime, 0, out time) == EDSDK.EDS_ERR_OK)
                {
                    hour = time.Hour;
                    minute = time.Minute;
                    second = time.Second;
                }

                // E.g. hour 8, minute 40, second 0 with "-" gives "08-40-00".
                return hour.ToString("d2") + this.separator + minute.ToString("d2") + this.separator + second.ToString("d2");
            }

            /// <summary>
            ///	ダウンロード時刻を取得します。
            /// </summary>
            /// <returns>10時20分の場合は'10-20-00'</returns>
            protected string GetDownloadTime()
            {
                // Always the current clock, never image data; the clock is read separately for
                // each part.
                return DateTime.Now.Hour.ToString("d2") + this.separator + DateTime.Now.Minute.ToString("d2") + this.separator + DateTime.Now.Second.ToString("d2");
            }

            /// <summary>
            ///	フォルダナンバーを取得します。
            /// </summary>
            /// <returns>照会したフォルダ名と同じ値</returns>
            protected string GetFolderNumber()
            {
                // Folder "123ABCDE" gives "123"; the getter's fallback "100SELNEVEL" has 11
                // characters and gives "000".
                int folderNumber = 0;
                try
                {
                    string folder = FolderName;
                    if (folder.Length == 0)
                    {
                        folderNumber = 100;
                    }
                    // Only an 8-character name whose first three characters parse yields a number;
                    // a parse failure leaves 0, so the result is "000".
                    if (folder.Length != 8)
                    {
                        throw (new Exception("This file name is not a DCM file standard."));
                    }
                    folderNumber = int.Parse(folder.Substring(0, 3));
                }
                catch
                {
                }
                return folderNumber.ToString("d3");
            }

            /// <summary>
            ///	画像ナンバーを取得します。
            /// </summary>
            /// <returns>照会した画像名と同じ値</returns>
            protected string GetImageNumber()
            {
                int imageNumber = 0;
                try
                {
                    // Reads characters 5 to 8 of an 8-character base name, e.g. "ABCD0042.JPG"
                    // gives "0042".
                    string name = System.IO.Path.GetFileNameWithoutExtension(Original);
                    // An empty name sets 1 before the length check throws, so the result is
                    // "0001"; any other misfit gives "0000".
                    if (name.Length == 0)
                    {
                        imageNumber = 1;
                    }
                    if (name.Length != 8)
                    {
                        throw (new Exception("This file name is not a DCM file standard."));
                    }
                    imageNumber = int.Parse(name.Substring(4, 4));
                }
                catch
                {
                }
                return imageNumber.ToString("d4");
            }

            /// <summary>
            ///  プレフィックスを取得します。
            /// </summary>
            /// <returns>照会した画像名と同じ値</returns>
            protected virtual string GetPrefix()
            {
                // "IMG_" stays unless the base name has 8 characters and its last four parse; then
                // its first four are the prefix, e.g. "ABCD0042" gives "ABCD".
                string prefix = "IMG_";
                try
                {
                    string name = System.IO.Path.GetFileNameWithoutExtension(Original);
                    if (name.Length != 8)
                    {
                        throw (new Exception("This file name is not a DCM file standard."));
                    }
                    // Parsed only to check the digits; the value is discarded.
                    int.Parse(name.Substring(4, 4));

                    prefix = name.Substring(0, 4);
                }
                catch
                {
                }
                return prefix;
            }

            /// <summary>
            ///	オーナー名を取得します。
            /// </summary>
            /// <returns>オーナー名</returns>
            protected string GetOwnerName()
            {
                // No image gives "OWNER"; with an image, a failed read or an empty name gives
                // "Unknown".
                string ownerName = "OWNER";
                if (image != null)
                {
                    if (image.GetProperty(EDSDK.PropID_OwnerName, 0, out ownerName) != EDSDK.EDS_ERR_OK || ownerName == "")
                    {
                        ownerName = "Unknown";
                    }
                }
                // Replaces every forbidden character with '_', e.g. "A/B" becomes "A_B", before
                // the name enters the result.
                this.proofreadingOfProhibition(ref ownerName, '_');
                return ownerName;
            }
            
            /// <summary>
            ///	文字列が禁止文字を含んでいないか確認して修正します。
            /// </summary>
            protected void proofreadingOfProhibition(ref string name, char replace)
            { 
                int at;
                // Repeats until none is left, one character per pass; replace must not be in
                // prohibitionCharacters, or the loop never ends.
                while ((at = name.IndexOfAny(prohibitionCharacters)) != -1)
                {
                    name = name.Remove(at) + replace + name.Substring(at + 1);
                }
            }
           
            /// <summary>
            ///	ISOを取得します。
            /// </summary>
            /// <returns>ISO値</returns>
            protected string GetISO()
            {
                // No image gives "100", a failed read gives "0", and otherwise the value read is
                // returned.
                uint value = 100;
                if (image != null && image.GetProperty(EDSDK.PropID_ISOSpeed, 0, out value) != EDSDK.EDS_ERR_OK)
                {
                    value = 0;
                }
                return value.ToString();
            }

            /// <summary>
            ///	ボディナンバーを取得します。
            /// </summary>
            /// <returns>ボディナンバー</returns>
            protected string GetBodyNo()
            {
                // No image gives "1234567890"; with an image, a failed read gives "0" and a
                // success returns the serial text as read.
                uint bodyNo = 1234567890;
                if (image != null)
                {
                    string serial;
                    if (image.GetProperty(EDSDK.PropID_BodyIDEx, 0, out serial) == EDSDK.EDS_ERR_OK)
                    {
                        return serial;
                    }
                    else
                    {
                        return "0";
                    }
                }
                return bodyNo.ToString("d10");
            }

            /// <summary>
            ///	カメラモデルを取得します。
            /// </summary>
            /// <returns>カメラモデル</returns>
            protected string GetCameraModel()
            {
                // No image gives the built-in placeholder text; a failed read gives "Unknown".
                string model = "EOS xxD";
                if (image != null && image.GetProperty(EDSDK.PropID_ProductName, 0, out model) != EDSDK.EDS_ERR_OK)
                {
                    model = "Unknown";
                }
                return model;
            }

            /// <summary>
            /// シーケンシャルナンバーを取得します
            /// </summary>
            /// <returns>シーケンシャルナンバー</returns>
            protected string GetSequentialNumber()
            {
                // Pads with leading zeros to figureNumber but never truncates: 7 with 4 digits
                // gives "0007", and 12345 gives "12345".
                return sequentialNumber.ToString().PadLeft(figureNumber, '0');
            }

            #endregion キーワード取得

            /// <summary>
            /// ファイル名用プロパティの文字判定
            /// </summary>
            /// <param name="name">命名用プロパティ</param>
            protected virtual void NameCheck(ref string name)
            {
                // Unlike prohibitionCharacters, this list lacks the backslash, so folder rules
                // keep their subfolder separators; RenamingFile adds that check.
                int badChar = name.IndexOfAny(new char[] { '/', ':', '"', '*', '<', '>', '|', '?' });
                if (badChar != -1)
                {
                    // Cuts the name at the first bad character and ends it with '?', e.g. "ab:cd"
                    // becomes "ab?"; everything after it is dropped.
                    name = name.Remove(badChar) + '?';
                }
            }

            /// <summary>
            /// 規則にパターン適用して再命名文字を生成.
            /// </summary>
            /// <returns>再命名文字</returns>
            public override string ToString()
            {

                // An empty rule yields "", so RenamingFile uses the original name and
                // GetRenamePath skips the folder part.
                if (rule == null || rule == "")
                {
                    return "";
                }

                // Records whether the counter must advance after expansion, so two sequential keys
                // in one rule show the same number.
                bool sequential = false;	
                int begin = rule.IndexOf('<');
                string ret = "";
                try
                {
                    int keyEnd = 0;
                    while (begin != -1)
                    {
                        // Copies the literal text between the previous '>' and this '<' unchanged.
                        ret += rule.Substring(keyEnd, begin - keyEnd);
                        begin++;
                        // With no closing '>', end is -1 and the Substring length goes negative,
                        // which throws into the catch; a non-number such as "?" throws from
                        // int.Parse the same way.
                        int end = rule.IndexOf('>', begin);
                        // Codes with no case, Non included, append nothing.
                        switch (((RenameKeyID)(int.Parse(rule.Substring(begin, end - begin)))))
                        {
                            case RenameKeyID.ShootingDateYMD:
                                ret += GetShootingDateYMD();
                                break;
                            case RenameKeyID.ShootingDateMDY:
                                ret += GetShootingDateMDY();
                                break;
                            case RenameKeyID.ShootingDateDMY:
                                ret += GetShootingDateDMY();
                                break;
                            case RenameKeyID.ShootingDate:
                                ret += GetShootingDate();
                                break;
                            case RenameKeyID.ShootingYearYY:
                                ret += GetShootingYearYY();
                                break;
                            case RenameKeyID.ShootingYear:
                                ret += GetShootingYear();
                                break;
                            case RenameKeyID.ShootingMonth:
                                ret += GetShootingMonth();
                                break;
                            case RenameKeyID.ShootingDay:
                                ret += GetShootingDay();
                                break;
                            case RenameKeyID.ShootingTime:
                                ret += GetShootingTime();
                                break;
                            case RenameKeyID.DownloadTime:
                                ret += GetDownloadTime();
                                break;
                            case RenameKeyID.FolderNumber:
                                ret += GetFolderNumber();
                                break;
                            case RenameKeyID.ImageNumber:
                                ret += GetImageNumber();
                                break;
                            case RenameKeyID.Prefix:
                                ret += GetPrefix();
                                break;
                            case RenameKeyID.OwnerName:
                                ret += GetOwnerName();
                                break;
                            case RenameKeyID.ISO:
                                ret += GetISO();
                                break;
                            case RenameKeyID.BodyNo:
                                ret += GetBodyNo();
                                break;
                            case RenameKeyID.CameraModel:
                                ret += GetCameraModel();
                                break;
                            case RenameKeyID.SequentialNumber:
                                ret += GetSequentialNumber();      
                                sequential = true;
                                break;
                        }
                        keyEnd = end + 1;
                        begin = rule.IndexOf('<', keyEnd);
                    }
                    // Appends any literal text after the last key.
                    ret += rule.Substring(keyEnd);

                    // Runs only on success; the failure path returns the partial text plus "?"
                    // without this check.
                    NameCheck(ref ret);

                    if (sequential)
                    {
						sequentialNumber++;

                        // Undoes the step when the next number needs more digits than
                        // figureNumber, so with 4 digits the counter stops at 9999 and every later
                        // name repeats it.
                        if (sequentialNumber.ToString("d").Length > figureNumber)
                        {
                            sequentialNumber--;
                        }
                    }
                }
                catch
                {
                    // Keeps what was expanded so far and marks the failure.
                    ret += "?";
                }
                return ret;
            }

            #region プロパティ
            /// <summary>
            ///	使用する規則を取得/設定します。
            /// </summary>
            public string Rule
            {
                get { return rule; }
                // Stores the value as given; RenamingService strips '|' before calling this.
                set { rule = value; }
            }

            /// <summary>
            ///	元のファイル名を取得/設定します。
            /// </summary>
            public string Original
            {
                get { return original; }
                set 
                {
                    original = value; 
                    // Also takes FolderName from the parent directory, e.g.
                    // "...\123ABCDE\ABCD0042.JPG" gives "123ABCDE"; a path with no directory
                    // leaves it empty, so the getter's default applies.
                    string strFolderPath = System.IO.Path.GetDirectoryName(original);
                    FolderName = System.IO.Path.GetFileName(strFolderPath);
                }
            }

            /// <summary>
            ///	元のフォルダ名を取得/設定します。
            /// </summary>
            public string FolderName
            {
                get 
                {
                    // An empty folder name is replaced by "100SELNEVEL"; it has 11 characters, so
                    // GetFolderNumber gives "000" and RenamingFolder.GetPrefix keeps its default.
                    if (folderName == "")
                    {
                        return "100SELNEVEL";
                    }
                    return folderName; 
                }
                set { folderName = value; }
            }

            /// <summary>
            ///	シーケンシャルナンバーの値を取得/設定します。
            /// </summary>
            public int SequentialNumber
            {
                get { return sequentialNumber; }
                // Read and written directly; the next sequential key shows this value, and
                // ToString then moves it on.
                set { sequentialNumber = value; }
            }

            /// <summary>
            ///	使用する数値の桁数を設定します。
            /// </summary>
            public int FigureNumber
            {
                // Defaults to 4; it sets both the padding width and the point where the counter
                // stops advancing.
                set { figureNumber = value; }
            }

            /// <summary>
            ///	SDKより得る画像情報の取得/設定します。
            /// </summary>
            public EdsImage Image
            {
                // GetRenamePath sets this before ToString and clears it afterwards.
                get { return image; }
                set { image = value; }
            }
            #endregion プロパティ
        }
        #endregion 名前再構築ロジックのクラス
        #region 名前再構築ロジックのクラス(ファイル)

        /// <summary>
        /// ファイル名前再構築クラスです
        /// </summary>
        public class RenamingFile : Renaming
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            public RenamingFile()
            {
                // Runs after the base constructor's "_" default, so the settings value replaces it
                // unless that value is unknown.
                this.updateFileSeparator();
            }

            public void updateFileSeparator()
            {
                // Goes through the Dpp4RenameMode-aware property, so the mode must be set before
                // this runs for its group's separator to apply.
                this.updateSeparator(RenamingService.FileNameSeparator );
            }

            /// <summary>
            ///	撮影日[年月日]を取得します。
            /// </summary>
            /// <returns>例：2005-04-01</returns>
            public override string GetShootingDate()
            {
                int year, month, day;
                GetShootingDate(out year, out month, out day);
                string ret = "";
                string yearStr = "";
                // An unknown format leaves the year part empty, e.g. "_03_07" in year-first order
                // with "_".
                switch (RenamingService.FileDateFormat)
                {
                    case DateFormatType.YYYY_MM_DD:
                        yearStr = GetShootingYear();
                        break;
                    case DateFormatType.YY_MM_DD:
                        yearStr = GetShootingYearYY();
                        break;
                }

                // An unknown order returns ""; e.g. a two-digit year, month-day-year order and "-"
                // give "03-07-99" for month 3, day 7 of a year ending in 99.
                switch (RenamingService.FileDateOrder)
                {
                    case DateOrderType.DAY_MONTH_YEAR:
                        ret = day.ToString("d2") + this.Separator + month.ToString("d2") + this.Separator + yearStr;
                        break;
                    case DateOrderType.MONTH_DAY_YEAR:
                        ret = month.ToString("d2") + this.Separator + day.ToString("d2") + this.Separator + yearStr;
                        break;
                    case DateOrderType.YEAR_MONTH_DAY:
                        ret = yearStr + this.Separator + month.ToString("d2") + this.Separator + day.ToString("d2");
                        break;
                }
                return ret;
            }

            #region ロジック
            /// <summary>
            /// 元ファイル名かファイル名規則からファイル名を作成
            /// </summary>
            /// <returns>ファイル名</returns>
            public override string ToString()
            {
                // Falls back to the original name without extension whenever expansion gives "",
                // which covers an empty rule and rules whose keys all expand to nothing.
                string name = base.ToString();
                if (name == "")
                {
                    name = System.IO.Path.GetFileNameWithoutExtension(Original);
                }
                return name;
            }

            protected override void NameCheck(ref string name)
            {
                base.NameCheck(ref name);
                // File names may not contain a backslash, so the name is cut at the first one and
                // ends with '?', e.g. "a\b" becomes "a?"; the base check has already cut at any
                // other bad character.
                int dirSep = name.IndexOfAny(new char[] { '\\' });
                if (dirSep != -1)
                {
                    name = name.Remove(dirSep) + '?';
                }
            }
            #endregion ロジック
        }
        #endregion

        #region 名前再構築ロジックのクラス(フォルダ)
        /// <summary>
        /// フォルダ名前再構築クラスです。
        /// </summary>
		public class RenamingFolder : Renaming
        {

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public RenamingFolder()
            {
                // The folder separator comes from the folder setting, whatever Dpp4RenameMode is.
                this.updateFolderSeparator();
            }

            public void updateFolderSeparator()
            {
                this.updateSeparator(AppSettings.Default.FolderNameSeparator);
            }


            /// <summary>
            ///	撮影日を取得します。
            /// </summary>
            /// <returns>例：2005-04-01</returns>
            public override string GetShootingDate()
            {
                int year, month, day;
                GetShootingDate(out year, out month, out day);
                string ret = "";
                string yearStr = "";
                // Same formatting as the file version but from the folder settings; unknown values
                // give an empty year part or an empty result.
                switch ((DateFormatType)AppSettings.Default.FolderDateFormat)
                {
                    case DateFormatType.YYYY_MM_DD:
                        yearStr = GetShootingYear();
                        break;
                    case DateFormatType.YY_MM_DD:
                        yearStr = GetShootingYearYY();
                        break;
                }
                switch ((DateOrderType)AppSettings.Default.FolderDateOrder)
                {
                    case DateOrderType.DAY_MONTH_YEAR:
                        ret = day.ToString("d2") + this.Separator + month.ToString("d2") + this.Separator + yearStr;
                        break;
                    case DateOrderType.MONTH_DAY_YEAR:
                        ret = month.ToString("d2") + this.Separator + day.ToString("d2") + this.Separator + yearStr;
                        break;
                    case DateOrderType.YEAR_MONTH_DAY:
                        ret = yearStr + this.Separator + month.ToString("d2") + this.Separator + day.ToString("d2");
                        break;
                }
                return ret;
            }

            /// <summary>
            ///	フォルダプレフィックスを取得します。
            /// </summary>
            /// <returns>照会したフォルダ名と同じ値</returns>
            protected override string GetPrefix()
            {
                // "SELNEVEL" stays unless the folder name has 8 characters and its first three
                // parse; then the prefix is the last five, e.g. "123ABCDE" gives "ABCDE".
                string prefix = "SELNEVEL";
                try
                {
                    string folder = FolderName;
                    if (folder.Length != 8)
                    {
                        throw (new Exception("This file name is not a DCM file standard."));
                    }
                    // Parsed only to check the digits; the number is discarded.
                    int.Parse(folder.Substring(0, 3));
                    prefix = folder.Substring(3, 5);
                }
                catch
                {
                }
                return prefix;
            }
        }
        #endregion
    }
}
