using CommunityToolkit.Maui.Storage;
using System;
using System.IO;
using System.Threading.Tasks;
using DotnetEdsNIFParse.NIFParseWrap;
using DotnetEdsNIFParse.NIFParseWrap.file.nif;
using Microsoft.Maui.Storage;

namespace ENST.Top
{
    /// <summary>
    /// The write goes through one shared ENST.FileManager instance.
    /// </summary>
    class FileManager
    {
        // 全員が使うFilemanagerをインスタンスする
        private static ENST.FileManager fm = new ENST.FileManager();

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
            // SelectedIndex must lie within DataList, otherwise the indexer throws
            // ArgumentOutOfRangeException before the null check is reached.
            SettingData settingData = ds.DataList[ds.SelectedIndex];

            if (settingData == null)
            {
                error.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_FILE_INVALID_DATA;
                return error;
            }

            // 有効なファイルパスが指定されているか
            byte[] writedata = settingData.Binary;

            // When Binary is null, nothing is written and the result stays ENST_ERROR_OK.
            if (writedata != null)
            {
            
                //  ファイルパスからストリームオープン+書込を行う
                // 第一引数に書きだすからファイルパスを渡す必要がある
                string filepath = settingData.Path;
                // Whatever error the writer reports for this path is passed back unchanged.
                ENST.FileManager.FMReturn fmret = await fm.FilepathForWrite(filepath, settingData);
                error = fmret.error;
            }

            return error;

        }
    }
}
