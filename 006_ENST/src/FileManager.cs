/*
 * Wraps the platform file picker and the toolkit file saver for the app's read, certificate and
 * save flows, and builds the per-user data folder. Each public pick or save method returns an
 * FMReturn whose ENSTError starts as OK. The code is set to FILE_CANCEL when nothing was chosen or
 * an exception was caught, and selectedPath is filled only when a file was picked. Picking goes
 * through PickAndShow, which turns any picker exception into a null result, so callers see a
 * single cancel path.
 */
using CommunityToolkit.Maui.Storage;
using System;
using System.Text;

namespace ENST
{
    class FileManager
    {
        // ファイルを保存したときのフルパス保存用(読み込みのデフォルト値にする）
        static private string savePath = "";

        /// <summary>
        /// ファイル選択時のやり取りに使用する処理結果用の構造体
        /// </summary>
        public struct FMReturn
        {
            /// <summary>エラーインスタンス</summary>
            public ENSTError error;

            /// <summary>選択したファイルのフルパス</summary>
            public string selectedPath;
        }

        /// <summary>
        /// nifファイルのパス選択取得＆読み込みチェック
        /// </summary>
        /// <param name="inPath">フルパス</param>
        /// <returns>処理結果</returns>
        public async Task<FMReturn> FilepathForRead(string inPath)
        {
            // The default result is OK with an empty path; only a picked file fills selectedPath.
            FMReturn ret = new() { error = new ENSTError(ENSTError.ERROR_CODE.ENST_ERROR_OK), selectedPath = "" };

            var customFileType = new FilePickerFileType(
                new Dictionary<DevicePlatform, IEnumerable<string>>
                {
                    { DevicePlatform.WinUI, new[] { ".nif" } },
                    { DevicePlatform.macOS, new[] { "nif" } },
                });

            PickOptions options = PickOptions.Default;

            try
            {
                FileResult result = await PickAndShow(options);
                // A null result covers both a dismissed dialog and any exception that PickAndShow
                // swallowed.
                if (result == null)
                {
                    ret.error.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_FILE_CANCEL;
                }
                else
                {
                    ret.selectedPath = result.FullPath;
                }
            }
            catch (Exception ex)
            {
                // An exception raised outside the picker is reported the same way as a cancel.
                ret.error.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_FILE_CANCEL;
            }

            return ret;
        }

        /// <summary>上書きありのファイル保存のパスを取得する</summary>
        /// <param name="inPath">書き込みファイルフルパス</param>
        /// <param name="inData">書き込みデータ・ファイル名指定用</param>
        /// <returns>ファイルパスの選択結果と保存先パス</returns>
        public async Task<FMReturn> FilepathForWrite(string inPath, SettingData inData)
        {
            FMReturn ret = new() { error = new ENSTError(ENSTError.ERROR_CODE.ENST_ERROR_OK), selectedPath = "" };

            // This replaces the default OK error before the save starts. Each path below sets
            // ErrorCode again: OK on success, or FILE_CANCEL when an exception is caught.
            ret.error = new ENSTError(ENSTError.ERROR_CODE.ENST_ERROR_OS_NOT_SUPPORT_FUNC);
            IFileSaver fileSaver = FileSaver.Default;
            string fileName = "WFTSETPC.NIF";

            // Create a cancellation token source
            CancellationTokenSource tokenSource = new CancellationTokenSource();

            // Get the token from the source
            CancellationToken token = tokenSource.Token;

            try
            {
                // Only the first 24 bytes of the fixed array below are written, as a header placed
                // ahead of the setting binary.
                int ignoreNums = 24;
                byte[] writedata = new byte[] { 0xE3, 0x07, 0x00, 0x00, 0x03, 0x00, 0x00, 0x00, 0x07, 0x00, 0x00, 0x00, 0x0D, 0x00, 0x00, 0x00, 0x13, 0x00, 0x00, 0x00, 0x31, 0x00, 0x00, 0x00 };
                // write data build
                byte[] origin = System.Text.Encoding.Default.GetBytes(inData.DescriptionData);
                // This is only the initial capacity, because MemoryStream grows as needed. The
                // stream ends up 24 bytes plus inData.Binary.Length long; a 100-byte Binary, for
                // example, gives a 124-byte stream.
                int buff = origin.Length + ignoreNums;

                using (MemoryStream stream = new MemoryStream(buff))
                {
                    stream.Write(writedata, 0, ignoreNums);
                    stream.Write(inData.Binary, 0, inData.Binary.Length);
                    byte[] buffer = System.Text.Encoding.Default.GetBytes(inData.DescriptionData);
                    // The stream position is at the end after writing, so it is moved back to
                    // the start before SaveAsync reads from the stream.
                    await stream.ReadAsync(buffer);
                    stream.Position = 0;

                    // Save the file into local storage
                    FileSaverResult saver_result = await fileSaver.SaveAsync(fileName, stream, token);
                    // EnsureSuccess throws when the save failed or was cancelled, so that case
                    // lands in the catch below and is returned as FILE_CANCEL.
                    saver_result.EnsureSuccess();
                    ret.error.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_OK;
                    return ret;
                }
            }
            catch (Exception ex)
            {
                ret.error.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_FILE_CANCEL;
                return ret;
            }

        }

        /// <summary>
        /// 証明書ファイルのパス選択取得＆読み込みチェック
        /// </summary>
        /// <param name="inPath">フルパス</param>
        /// <returns>処理結果</returns>
        public async Task<FMReturn> FilepathForCert(string inPath)
        {
            FMReturn ret = new() { error = new ENSTError(ENSTError.ERROR_CODE.ENST_ERROR_OK), selectedPath = "" };

            var customFileType = new FilePickerFileType(
                new Dictionary<DevicePlatform, IEnumerable<string>>
                {
                    { DevicePlatform.WinUI, new[] { ".crt", ".cer", ".pem" } },
                    { DevicePlatform.MacCatalyst, new[] { "crt", "cer", "pem" } },
                });

            // Filters the picker to .crt, .cer and .pem files on Windows and Mac Catalyst. The
            // chosen path is returned as given, with the same cancel handling as FilepathForRead.
            PickOptions options = new()
            {
                FileTypes = customFileType,
            };

            try
            {
                FileResult result = await PickAndShow(options);
                if (result == null)
                {
                    ret.error.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_FILE_CANCEL;
                }
                else
                {
                    ret.selectedPath = result.FullPath;
                }
            }
            catch (Exception ex)
            {
                ret.error.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_FILE_CANCEL;
            }

            return ret;
        }


        /// <summary>基本読み込み/保存先用のフォルダパスを取得する</summary>
        /// <returns>書き込みフォルダパス</returns>
        public string GetUserDataPath()
        {
            // 一時フォルダ用のパスでは隠しや見えにくいため、ユーザフォルダにする
            string atPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify);
            // Each level is created only when it is missing, so repeated calls leave existing
            // folders and their files alone and return the same path.
            if (!System.IO.Directory.Exists(atPath))
            {
                System.IO.Directory.CreateDirectory(atPath);
            }
            // Levels are joined with a backslash, the Windows separator, building three fixed
            // nested folders under the application data folder.
            var atSelnevelPath = atPath + "\\" + "Selnevel_Inc_IC";
            if (!System.IO.Directory.Exists(atSelnevelPath))
            {
                System.IO.Directory.CreateDirectory(atSelnevelPath);
            }

            var atSelnevelEuPath = atSelnevelPath + "\\" + "EU";
            if (!System.IO.Directory.Exists(atSelnevelEuPath))
            {
                System.IO.Directory.CreateDirectory(atSelnevelEuPath);
            }

            var atEnstpath = atSelnevelEuPath + "\\" + "ENST";
            if (!System.IO.Directory.Exists(atEnstpath))
            {
                System.IO.Directory.CreateDirectory(atEnstpath);
            }

            // The trailing separator lets callers append a file name directly.
            var atFilePath = atEnstpath + "\\";
            return atFilePath;
        }

        /// <summary>
        /// ファイル選択画面を起動する
        /// </summary>
        /// <param name="options">起動オプション</param>
        /// <returns>ファイルパス</returns>
        private async Task<FileResult> PickAndShow(PickOptions options)
        {
            try
            {
                // PickAsync returns null when the user dismisses the picker. Exceptions are also
                // turned into null below, so callers cannot tell the two cases apart.
                var result = await FilePicker.Default.PickAsync(options);
                return result;
            }
            catch (Exception ex)
            {
                // The user canceled or something went wrong
            }

            return null;
        }
        /// <summary>
        /// 証明書ファイルであることを確認する関数
        /// </summary>
        /// <param name="file_path">証明書ファイルの場所</param>
        /// <returns>証明書ファイルであれば true値を返す、それ以外は false値を返す</returns>
        private static bool IsCertFile(string file_path)
        {
            // Takes everything from the last dot onward, so "a/b.CER" yields ".CER". The result is
            // matched against six exact spellings, so a mixed-case extension such as ".Cer"
            // returns false.
            var dot = file_path.LastIndexOf('.');
            string CompareStr = file_path.Substring(dot);
            if (CompareStr.Equals(".crt") || CompareStr.Equals(".cer") || CompareStr.Equals(".pem") || CompareStr.Equals(".CER") || CompareStr.Equals(".CRT") || CompareStr.Equals(".PEM"))
            { return true; }
            else
                return false;
        }
    }
}
