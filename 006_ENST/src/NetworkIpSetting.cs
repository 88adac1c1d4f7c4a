/*
 * Pairs an IP or gateway addressing value with its display text. Name is derived from Value
 * through the static ModeString on every read, and several values share one text, so Name alone
 * does not always identify the value.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    /// <summary>
    /// IPアドレスやゲートウェイの取得方法の格納クラス
    /// </summary>
    public class NetworkIpSetting
    {
        public NetworkIpSetting(NETWORK_IP_ADDRESSING_N inValue)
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

        public NETWORK_IP_ADDRESSING_N Value { get; set; }

        // Statics
        public static string ModeString(NETWORK_IP_ADDRESSING_N inValue)
        {
            string retStr = null;

            // DHCP_CLIENT and DHCP_SERVER_AUTO both give the same automatic text, so code that
            // must tell them apart compares Value, not Name. AUTO_IP gets that automatic text with
            // "(NOT_AVAIRABLE)" appended. DHCP_SERVER_MANUAL uses the TCPIPSetting manual text,
            // while MANUAL uses the common one.
            switch (inValue)
            {
                case NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_INVALID:
                    retStr = Resources.COMMON_Picker_Choise_Invalid;
                    break;
                case NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_CLIENT:
                    retStr = Resources.TCPIPSetting_Choise_Auto;
                    break;
                case NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_SERVER_AUTO:
                    retStr = Resources.TCPIPSetting_Choise_Auto;
                    break;
                case NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_SERVER_MANUAL:
                    retStr = Resources.TCPIPSetting_Choise_Manual;
                    break;
                case NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_AUTO_IP:
                    retStr = Resources.TCPIPSetting_Choise_Auto + "(NOT_AVAIRABLE)";
                    break;
                case NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_MANUAL:
                    retStr = Resources.COMMON_Picker_Choise_Manual;
                    break;
                default:
                    retStr = "unknown:" + inValue.ToString();
                    break;
            }
            return retStr;
        }
    }
}
