/*
 * Pairs an FTPS certificate-check value with its display text. Name passes the current Value to
 * the static FtpsModeString on each read, so it tracks every change to Value.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    /// <summary>
    /// FTPSの証明書確認設定の格納クラス
    /// </summary>
    public class FtpsTrust
    {
        public FtpsTrust(NETWORK_FTPS_TRUST_N inValue)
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

        public NETWORK_FTPS_TRUST_N Value { get; set; }

        // Statics
        public static string FtpsModeString(NETWORK_FTPS_TRUST_N inValue)
        {
            string retStr = null;

            // Only TRUE and FALSE have their own texts. Every other value is shown as "unknown:"
            // followed by its enum name or number.
            switch (inValue)
            {
                case NETWORK_FTPS_TRUST_N.NETWORK_FTPS_TRUST_TRUE:
                    retStr = Resources.COMMON_Picker_Trust;
                    break;
                case NETWORK_FTPS_TRUST_N.NETWORK_FTPS_TRUST_FALSE:
                    retStr = Resources.COMMON_Picker_NotTrust;
                    break;
                default:
                    retStr = "unknown:" + inValue.ToString();
                    break;
            }
            return retStr;
        }
    }
}
