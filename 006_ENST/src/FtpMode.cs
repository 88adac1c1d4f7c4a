/*
 * Pairs an FTP transfer-mode value from NIFParseWrap with the text shown for it. Name is
 * recomputed from Value through the static FtpsModeString on every read, so changing Value also
 * changes Name. The static method can also be called directly to label a raw enum value.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    /// <summary>
    /// FTPモードの格納クラス
    /// </summary>
    public class FtpMode
    {
        public FtpMode(NETWORK_FTPS_MODE_N inValue)
        {
            Value = inValue;
        }

        public string Name
        {
            get
            {
                return FtpsModeString(Value);
            }
        }

        public NETWORK_FTPS_MODE_N Value { get; set; }

        // Statics
        public static string FtpsModeString(NETWORK_FTPS_MODE_N inValue)
        {
            string retStr = null;

            // INVALID gets the shared invalid-choice text. A value with no case, for example one
            // cast from an unexpected integer, is shown as "unknown:" followed by its enum name or
            // number.
            switch (inValue)
            {
                case NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_INVALID:
                    retStr = Resources.COMMON_Picker_Choise_Invalid;
                    break;
                case NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTP:
                    retStr = Resources.FTPSetting_Picker_Choise_FtpsMode_FTP;
                    break;
                case NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS:
                    retStr = Resources.FTPSetting_Picker_Choise_FtpsMode_FTPS;
                    break;
                case NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_SFTP:
                    retStr = Resources.FTPSetting_Picker_Choise_FtpsMode_SFTP;
                    break;
                default:
                    retStr = "unknown:" + inValue.ToString();
                    break;
            }
            return retStr;
        }
    }
}
