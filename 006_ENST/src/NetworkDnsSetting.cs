/*
 * Pairs a DNS setting value with its display text. Name is derived from Value on every read
 * through the static ModeString, which maps each known value to a shared common choice text.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST {
    /// <summary>
    /// モードの格納クラス
    /// </summary>
    public class NetworkDnsSetting {
        public NetworkDnsSetting(NETWORK_DNS_SETTING_N inValue) {
            Value = inValue;
        }

        public string Name {
            get {
                return ModeString(Value);
            }
        }

        public NETWORK_DNS_SETTING_N Value { get; set; }

        // Statics
        public static string ModeString(NETWORK_DNS_SETTING_N inValue) {
            string retStr = null;

            // INVALID, NO_USE, MANUAL and AUTO map to the common invalid, no-use, manual and
            // automatic texts. Any other value is shown as "unknown:" followed by its enum name or
            // number.
            switch (inValue) {
                case NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_INVALID:
                    retStr = Resources.COMMON_Picker_Choise_Invalid;
                    break;
                case NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_NO_USE:
                    retStr = Resources.COMMON_Picker_Choise_NoUse;
                    break;
                case NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_MANUAL:
                    retStr = Resources.COMMON_Picker_Choise_Manual;
                    break;
                case NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_AUTO:
                    retStr = Resources.COMMON_Picker_Choise_Auto;
                    break;
                default:
                    retStr = "unknown:" + inValue.ToString();
                    break;
            }
            return retStr;
        }
    }
}
