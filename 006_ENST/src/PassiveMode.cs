/*
 * Pairs an FTP mode value with its display text. Name is recomputed from Value through the static
 * PassiveModeString on every read.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    /// <summary>
    /// パッシブモードの格納クラス
    /// </summary>
    public class PassiveMode
    {
        public PassiveMode(NETWORK_FTP_MODE_N inValue)
        {
            Value = inValue;
        }

        public string Name
        {
            get
            {
                return PassiveModeString(Value);
            }
        }

        public NETWORK_FTP_MODE_N Value { get; set; }

        // Statics
        public static string PassiveModeString(NETWORK_FTP_MODE_N inValue)
        {
            string retStr = null;

            // ACTIVE maps to the no-use text and PASSIVE to the use text, so the choice reads as
            // whether passive mode is used. Any other value becomes "unknown:" plus its enum name
            // or number.
            switch (inValue)
            {
                case NETWORK_FTP_MODE_N.NETWORK_FTP_MODE_INVALID:
                    retStr = Resources.COMMON_Picker_Choise_Invalid;
                    break;
                case NETWORK_FTP_MODE_N.NETWORK_FTP_MODE_ACTIVE:
                    retStr = Resources.COMMON_Picker_Choise_NoUse;
                    break;
                case NETWORK_FTP_MODE_N.NETWORK_FTP_MODE_PASSIVE:
                    retStr = Resources.COMMON_Picker_Choise_Use;
                    break;
                default:
                    retStr = "unknown:" + inValue.ToString();
                    break;
            }
            return retStr;
        }
    }
}
