/*
 * Pairs an FTPS data-protection value with its display text. Name passes the current Value to the
 * static FtpsModeString on each read, so it always reflects that Value.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    /// <summary>
    /// FTPSのデータ保護設定の格納クラス
    /// </summary>
    public class FtpsCipher
    {
        public FtpsCipher(NETWORK_FTPS_DATA_N inValue)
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

        public NETWORK_FTPS_DATA_N Value { get; set; }

        // Statics
        public static string FtpsModeString(NETWORK_FTPS_DATA_N inValue)
        {
            string retStr = null;

            // Only CIPHER and PLAIN have their own texts. Any other value is shown as "unknown:"
            // followed by its enum name or number.
            switch (inValue)
            {
                case NETWORK_FTPS_DATA_N.NETWORK_FTPS_DATA_CIPHER:
                    retStr = Resources.COMMON_Picker_Cipher;
                    break;
                case NETWORK_FTPS_DATA_N.NETWORK_FTPS_DATA_PLAIN:
                    retStr = Resources.COMMON_Picker_NotCipher;
                    break;
                default:
                    retStr = "unknown:" + inValue.ToString();
                    break;
            }
            return retStr;
        }
    }
}
