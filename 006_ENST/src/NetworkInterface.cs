/*
 * Pairs a network interface value from NIFParseWrap with its display text. Name is recomputed from
 * Value through the static NetworkIFString on each read, so a picker bound to Name follows any
 * change to Value.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST {
    /// <summary>
    /// ネットワークインターフェースの格納クラス
    /// </summary>
    public class NetworkInterface {
        public NetworkInterface(NETWORK_AVAILABLE_TRANS_METHOD_N inValue) {
            Value = inValue;
        }

        public string Name {
            get {
                return NetworkIFString(Value);
            }
        }

        public NETWORK_AVAILABLE_TRANS_METHOD_N Value { get; set; }

        // Statics
        public static string NetworkIFString(NETWORK_AVAILABLE_TRANS_METHOD_N inValue) {
            string retStr = null;

            // INVALID takes the common invalid text. ETHER, BUILT_IN_WIRELESS and WFT_WIRELESS
            // each take their own interface text. A value with no case becomes "unknown:" plus its
            // enum name or number.
            switch (inValue) {
                case NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_INVALID:
                    retStr = Resources.COMMON_Picker_Choise_Invalid;
                    break;
                case NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_ETHER:
                    retStr = Resources.NwstSetting_Picker_Choise_NWInterface_Ether;
                    break;
                case NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS:
                    retStr = Resources.NwstSetting_Picker_Choise_NWInterface_InWireless;
                    break;
                case NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_WFT_WIRELESS:
                    retStr = Resources.NwstSetting_Picker_Choise_NWInterface_WFTWireless;
                    break;
                default:
                    retStr = "unknown:" + inValue.ToString();
                    break;
            }
            return retStr;
        }
    }
}
