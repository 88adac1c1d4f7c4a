/*
 * Pairs a file-overwrite option value with its display text. Name is derived from Value through
 * the static FtpOptionString on every read, so the two always agree.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    /// <summary>
    /// FTPオプション（ファイル上書き設定）の格納クラス
    /// </summary>
    public class FtpOption
    {
        public FtpOption(NETWORK_FTP_OPTION_N inValue)
        {
            Value = inValue;
        }

        public string Name
        {
            get
            {
                return FtpOptionString(Value);
            }
        }

        public NETWORK_FTP_OPTION_N Value { get; set; }

        // Statics
        public static string FtpOptionString(NETWORK_FTP_OPTION_N inValue)
        {
            string retStr = null;

            // OFF takes the resource named for not permitting overwrite, and ON takes the one for
            // permitting it. Any value without a case becomes "unknown:" plus its enum name or
            // number.
            switch (inValue)
            {
                case NETWORK_FTP_OPTION_N.NETWORK_FTP_OPTION_INVALID:
                    retStr = Resources.COMMON_Picker_Choise_Invalid;
                    break;
                case NETWORK_FTP_OPTION_N.NETWORK_FTP_OPTION_OFF:
                    retStr = Resources.FTPSetting_Picker_Choise_FtpOption_NotPermitOverwrite;
                    break;
                case NETWORK_FTP_OPTION_N.NETWORK_FTP_OPTION_ON:
                    retStr = Resources.FTPSetting_Picker_Choise_FtpOption_PermitOverwrite;
                    break;
                default:
                    retStr = "unknown:" + inValue.ToString();
                    break;
            }
            return retStr;
        }
    }
}
