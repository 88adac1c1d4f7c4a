/*
 * Wraps one ERROR_CODE value so a result can be passed around and changed in place. A new instance
 * starts at ENST_ERROR_OK unless a code is given. Callers such as FileManager then overwrite
 * ErrorCode through the setter to report how an operation ended.
 */
namespace ENST
{
    public class ENSTError
    {
        public enum ERROR_CODE : int
        {
           ENST_ERROR_OK = 0, //エラー無し
           ENST_ERROR_COMMON_PARAMETER_CHECK_NG = 1, //パラメータチェック不正
           ENST_ERROR_PASSWORD_TWOBYTE = 2, //パスワードに2byte含んでいる
           ENST_ERROR_APP_REQUIRE_UPDATE = 3, //アプリケーション更新要求
           ENST_ERROR_APP_REQUIRE_CHANGE_MOVIEMODE = 4, //ムービーモード変更要求
           ENST_ERROR_WIRELESS_SETTING_NOT_SET = 5, //無線LAN設定不正
           /// <summary>
           /// FileManager also reports this code when a picker or save throws an exception, not
           /// only when the user dismisses a dialog.
           /// </summary>
           ENST_ERROR_FILE_CANCEL = 6, //ファイル選択やその場面でのキャンセル(エラーではない)

            ENST_ERROR_FILE_PERMISSION_ERROR = 7, //ファイル選択で権限等の問題で拾えなかった
            ENST_ERROR_FILE_EXCEPTION = 8, //ファイル参照でエラー発生
            ENST_ERROR_FILE_INVALID_DATA = 9, //ファイルの不正または選択ファイルが対象外
            ENST_ERROR_FILE_ALREADY_EXIST_SAME_DATA = 10, //ファイルはあるが読み込んだら同一データしか無かった
            ENST_ERROR_FILE_INVALID_EXTENTION = 11,//１：CRT, CER, PEMファイル以外ではEnterprise認証を使用できません
            ENST_ERROR_OS_NOT_SUPPORT_FUNC = 12, //OS版数から、対象機能は動作対象外
        }
        private ERROR_CODE error = ERROR_CODE.ENST_ERROR_OK;

        public ENSTError()
        {
        }
        /// <summary>
        /// Lets a result be created already holding a specific code, as DataManager does with
        /// ENST_ERROR_OK.
        /// </summary>
        public ENSTError(ERROR_CODE code)
        {
            error = code;
        }

        /// エラーコードの取得/設定
        public ERROR_CODE ErrorCode
        {
            get
            {
                return error;
            }
            set
            {
                this.error = value;
            }
        }
    }

}
