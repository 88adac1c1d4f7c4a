/*
 * Static entry points that import a setting file into the shared setting store and export the
 * selected setting. Both report their outcome as an ENSTError instead of throwing. ReadFromFile
 * gets a path from the shared ENST.FileManager instance, drops a fixed 24-byte header, parses the
 * rest into SettingData, and rejects invalid or duplicate data before selecting it. WriteToFile
 * takes the store's selected item and hands it, with its stored path, to the same instance for
 * writing.
 */
using CommunityToolkit.Maui.Storage;
using System;
using System.IO;
using System.Threading.Tasks;
using static DotnetEdsNIFParse.NIFParseWrap;
using Microsoft.Maui.Storage;

namespace ENST.Top
{
    class FileManager
    {
        // 全員が使うFilemanagerをインスタンスする
        private static ENST.FileManager fm = new ENST.FileManager();

        /// <summary>
        /// ファイル読み込み処理
        /// </summary>
        /// <returns>成功/失敗</returns>
        public static async Task<ENSTError> ReadFromFile()
        {
            // 読み込むファイルを選択する
            ENST.FileManager.FMReturn fmret = await fm.FilepathForRead("");
            // Any error from choosing the path is returned unchanged, before the file is read.
            ENSTError error = fmret.error;
            if (error.ErrorCode != ENSTError.ERROR_CODE.ENST_ERROR_OK)
            {
                return error;
            }

            try
            {
                // 書き出し時に付けた先頭24byteのヘッダを読み飛ばし、残りを設定データとする
                int ignoreNums = 24;
                byte[] filedata = File.ReadAllBytes(fmret.selectedPath);
                // The range slice copies from byte 24 to the end. A file of exactly 24 bytes gives
                // an empty array. A shorter file makes the slice throw
                // ArgumentOutOfRangeException, which the general catch turns into
                // ENST_ERROR_FILE_EXCEPTION.
                SettingData settingData = new SettingData(filedata[ignoreNums..], fmret.selectedPath);

                // Validity is checked before duplicates, so invalid data never reaches
                // IsDataExist.
                if (!settingData.isValidData)
                {
                    error.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_FILE_INVALID_DATA;
                }
                else if (DataManager.Instance.SettingDataStore.IsDataExist(settingData))
                {
                    error.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_FILE_ALREADY_EXIST_SAME_DATA;
                }
                else
                {
                    // 先頭に追加して選択する
                    DataManager.Instance.SettingDataStore.Select(settingData);
                }
            }
            catch (UnauthorizedAccessException)
            {
                // This catch comes before the general Exception catch, so permission failures get
                // their own code.
                error.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_FILE_PERMISSION_ERROR;
            }
            catch (Exception)
            {
                error.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_FILE_EXCEPTION;
            }
            return error;
        }

        /// <summary>
        /// ファイル書き出し処理
        /// </summary>
        /// <returns>成功/失敗の文字列</returns>
        public static async Task<ENSTError> WriteToFile()
        {
            // エラハン
            ENSTError error = new ENSTError(ENSTError.ERROR_CODE.ENST_ERROR_OK);
            // 対象のSettingDataをデータマネージャーから取得する
            IDataStore<SettingData> ds = DataManager.Instance.SettingDataStore;
            // Reads the entry at the store's current selection index.
            SettingData settingData = ds.DataList[ds.SelectedIndex];

            if (settingData == null)
            {
                error.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_FILE_INVALID_DATA;
                return error;
            }

            // 有効なファイルパスが指定されているか
            byte[] writedata = settingData.Binary;

            // When Binary is null, nothing is written and the result is ENST_ERROR_FILE_INVALID_DATA.
            if (writedata != null)
            {
            
                //  ファイルパスからストリームオープン+書込を行う
                // 第一引数に書きだすからファイルパスを渡す必要がある
                string filepath = settingData.Path;
                // The setting's stored path is passed as the starting path, together with the
                // whole SettingData. The returned error replaces the OK default.
                ENST.FileManager.FMReturn fmret = await fm.FilepathForWrite(filepath, settingData);
                error = fmret.error;
            }
            else
            {
                error.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_FILE_INVALID_DATA;
            }

            return error;

        }
    }
}
