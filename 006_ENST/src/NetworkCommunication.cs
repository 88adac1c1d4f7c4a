/*
 * Pairs a network communication mode from NIFParseWrap with the text shown for it in a picker.
 * Name is recomputed from Value through the static ModeString on every read, and ModeString can
 * also label a raw value directly.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    /// <summary>
    /// ネットワーク通信モード
    /// </summary>
    public class NetworkCommunication
    {
        public NetworkCommunication(NETWORK_COMMUNICATION_MODE_N inValue)
        {
            Value = inValue;
        }

        public string Name
        {
            get
            {
                return ModeString(Value);
            }
        }

        public NETWORK_COMMUNICATION_MODE_N Value { get; set; }

        public static string ModeString(NETWORK_COMMUNICATION_MODE_N inValue)
        {
            string retStr = null;

            // FTP, BROWSERREMOTE, PTP_PC and PTP_MOBILE each get their own ActsEdit text. Any
            // other value of the enum is shown as "unknown:" followed by its name or number, so
            // such values stay visible instead of showing as blank.
            switch (inValue)
            {
                case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP:
                    retStr = Resources.ActsEdit_Picker_Choise_FTP;
                    break;
                case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_BROWSERREMOTE:
                    retStr = Resources.ActsEdit_Picker_Choise_BR;
                    break;
                case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_PC:
                    retStr = Resources.ActsEdit_Picker_Choise_EU;
                    break;
                case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_MOBILE:
                    retStr = Resources.ActsEdit_Picker_Choise_SP;
                    break;
                default:
                    retStr = "unknown:" + inValue.ToString();
                    break;
            }
            return retStr;
        }
    }
}
