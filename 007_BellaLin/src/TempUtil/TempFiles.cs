/*
 * Keeps fixed paths to working files in an "eu-pse" folder under the user's temp directory and,
 * for each tempFType, copies a source file there, deletes it, checks that it exists or returns its
 * path. Each method picks its target through an if/else chain on the type, so a type without a
 * branch does nothing, or returns null or false. IsUpdatedTempFile compares a file's last-write
 * time with the one saved on the previous call, so it only detects changes when called repeatedly
 * on the same instance. Empty numbered "userSetting" files in the same folder act as flags that
 * are created, checked and deleted by number.
 */
using System;
using System.IO;

namespace TempUtil
{
    class TempFiles
    {
        public enum tempFType
        {
            CR2,
            PF3,
            EU3_PF3,
            BASE_ICC,
            PF_ICC,
            EU_ICC
        };

        private string _cr2Path;
        /// <summary>
        /// Last-write times seen at the previous IsUpdatedTempFile call, one per tracked type; all
        /// three start at 2011-10-31 so the first call against an existing, newer file reports an
        /// update.
        /// </summary>
        DateTime _cr2LastWrite;
        private string _pf3Path;
        private string _eu3_pf3Path;
        DateTime _pf3LastWrite;
        DateTime _eu3_pf3LastWrite;
        private string _baseICC;
        private string _pfICC;

        const string rootDirName = "eu-pse";
        /// <summary>
        /// Path.GetTempPath ends with a separator, so appending "eu-pse" and the backslash-relative
        /// names gives paths inside the folder; CreateDirectory does nothing if the folder already
        /// exists.
        /// </summary>
        public TempFiles()
        {
            // フォルダ作成
            Directory.CreateDirectory(Path.GetTempPath() + rootDirName);

            //cr2とpfのパス
            _cr2Path = Path.GetTempPath() + @"eu-pse\eu2pse.cr2";
            _pf3Path = Path.GetTempPath() + @"eu-pse\pse2eu.pf3";
            _eu3_pf3Path = Path.GetTempPath() + @"eu-pse\pse2eu3.pf3";
            _baseICC = Path.GetTempPath() + @"eu-pse\pse2eu_base.icc";
            _pfICC = Path.GetTempPath() + @"eu-pse\pse2eu_pf.icc";

            //最終更新日時初期化
            _cr2LastWrite = new DateTime(2011, 10, 31);
            _pf3LastWrite = new DateTime(2011, 10, 31);
            _eu3_pf3LastWrite = new DateTime(2011, 10, 31);
        }

        /// <summary>
        /// File.Delete does not throw when the file is absent; EU3_PF3 has no branch here, so its
        /// copy is never removed.
        /// </summary>
        public void RemoveTempFile(tempFType ftype)
        {
            if (ftype == tempFType.CR2)
            {
                File.Delete(_cr2Path);
            }
            else if (ftype == tempFType.PF3)
            {
                File.Delete(_pf3Path);
            }
            else if (ftype == tempFType.BASE_ICC)
            {
                File.Delete(_baseICC);
            }
            else if (ftype == tempFType.PF_ICC)
            {
                File.Delete(_pfICC);
            }
            else if (ftype == tempFType.EU_ICC)
            {
                // The eu.icc path is rebuilt from the same expression in CopyFileToTemp and
                // GetTempFilePath and is not kept in a field, so all three expressions must match.
                File.Delete(Path.GetTempPath() + @"eu-pse\eu.icc");
            }
        }

        /// <summary>
        /// The overwrite flag replaces any earlier copy; a BASE_ICC request matches the empty
        /// branch and copies nothing.
        /// </summary>
        public void CopyFileToTemp(tempFType ftype, string srcFilePath)
        {
            if (ftype == tempFType.CR2)
            {
                File.Copy(srcFilePath, _cr2Path, true);
            }
            else if (ftype == tempFType.PF3)
            {
                File.Copy(srcFilePath, _pf3Path, true);
            }
            else if (ftype == tempFType.EU3_PF3)
            {
                File.Copy(srcFilePath, _eu3_pf3Path, true);
            }
            else if (ftype == tempFType.BASE_ICC)
            {
            }
            else if (ftype == tempFType.PF_ICC)
            {
                File.Copy(srcFilePath, _pfICC, true);
            }
            else if (ftype == tempFType.EU_ICC)
            {
                File.Copy(srcFilePath, Path.GetTempPath() + @"eu-pse\eu.icc", true);
            }
        }

        /// <summary>
        /// An enum value outside the six named members matches no branch and returns null.
        /// </summary>
        public string GetTempFilePath(tempFType ftype)
        {
            string ans = null;
            if (ftype == tempFType.CR2)
            {
                ans = _cr2Path;
            }
            else if (ftype == tempFType.PF3)
            {
                ans = _pf3Path;
            }
            else if (ftype == tempFType.EU3_PF3)
            {
                ans = _eu3_pf3Path;
            }
            else if (ftype == tempFType.BASE_ICC)
            {
                ans = _baseICC;
            }
            else if (ftype == tempFType.PF_ICC)
            {
                ans = _pfICC;
            }
            else if (ftype == tempFType.EU_ICC)
            {
                ans = Path.GetTempPath() + @"eu-pse\eu.icc";
            }
            return ans;
        }

        //テンポラリーファイルがあるかどうか確認
        public bool IsExistTempFile(tempFType ftype)
        {
            if (ftype == tempFType.CR2)
            {
                return File.Exists(_cr2Path);
            }
            else if (ftype == tempFType.PF3)
            {
                return File.Exists(_pf3Path);
            }
            else if (ftype == tempFType.EU3_PF3)
            {
                return File.Exists(_eu3_pf3Path);
            }
            else if (ftype == tempFType.BASE_ICC)
            {
                return File.Exists(_baseICC);
            }
            else if (ftype == tempFType.PF_ICC)
            {
                return File.Exists(_pfICC);
            }
            // EU_ICC has no branch, so it reaches this line and returns false even when eu.icc
            // exists.
            return false;
        }

        //テンポラリーファイルが更新されているかどうか確認
        public bool IsUpdatedTempFile(tempFType ftype)
        {

            // Types without a branch below keep these defaults, so the comparison is always true
            // for them: for BASE_ICC, 2011-10-31 < 2011-11-01.
            DateTime oldLWrite = new DateTime(2011, 10, 31);
            DateTime newLWrite = new DateTime(2011, 11, 1);

            if (ftype == tempFType.CR2)
            {
                oldLWrite = _cr2LastWrite;
                newLWrite = File.GetLastWriteTime(_cr2Path);
                // Saving the new time means a second call with no write in between sees equal
                // times and returns false.
                _cr2LastWrite = newLWrite;
            }
            else if (ftype == tempFType.PF3)
            {
                oldLWrite = _pf3LastWrite;
                newLWrite = File.GetLastWriteTime(_pf3Path);
                _pf3LastWrite = newLWrite;
            }
            else if (ftype == tempFType.EU3_PF3)
            {
                // EU3_PF3 keeps its own stored time, separate from PF3.
                oldLWrite = _eu3_pf3LastWrite;
                newLWrite = File.GetLastWriteTime(_eu3_pf3Path);
                _eu3_pf3LastWrite = newLWrite;
            }

            // A strict comparison, so a file replaced by one with an older timestamp is not
            // reported as updated.
            return oldLWrite < newLWrite;
        }

        //Userセッティングを変える指示をするテンポラリーファイルを作る
        public void CreateUserSettingCommand(int userSettingNum)
        {
            // フォルダ作成
            Directory.CreateDirectory(Path.GetTempPath() + rootDirName);
            // File.Create returns an open stream; disposing it closes the empty file at once. The
            // number is appended as is, so 3 gives "userSetting3" with no extension.
            File.Create(Path.GetTempPath() + @"eu-pse\userSetting" + userSettingNum).Dispose();
        }

        public bool CheckUserSettingCommand(int userSettingNum)
        {
            return File.Exists(Path.GetTempPath() + @"eu-pse\userSetting" + userSettingNum);
        }

        public void ClearUserSettingCommand(int userSettingNum)
        {
            // フォルダ作成
            Directory.CreateDirectory(Path.GetTempPath() + rootDirName);
            // Creating the folder first keeps File.Delete from failing on a missing directory.
            File.Delete(Path.GetTempPath() + @"eu-pse\userSetting" + userSettingNum);
        }
    }
}
