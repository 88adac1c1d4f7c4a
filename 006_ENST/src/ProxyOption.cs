/*
 * Pairs a proxy server setting with its display text. Name is recomputed from Value through the
 * static ProxyOptionString on every read.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    /// <summary>
    /// Proxy設定の格納クラス
    /// </summary>
    public class ProxyOption
    {
        public ProxyOption(NETWORK_PROXY_SERVER_N inValue)
        {
            Value = inValue;
        }

        public string Name
        {
            get
            {
                return ProxyOptionString(Value);
            }
        }

        public NETWORK_PROXY_SERVER_N Value { get; set; }

        // Statics
        public static string ProxyOptionString(NETWORK_PROXY_SERVER_N inValue)
        {
            string retStr = null;

            // INVALID, NO_USE and USE map to the common invalid, no-use and use texts. A value
            // with no case becomes "unknown:" plus its enum name or number.
            switch (inValue)
            {
                case NETWORK_PROXY_SERVER_N.NETWORK_PROXY_SERVER_INVALID:
                    retStr = Resources.COMMON_Picker_Choise_Invalid;
                    break;
                case NETWORK_PROXY_SERVER_N.NETWORK_PROXY_SERVER_NO_USE:
                    retStr = Resources.COMMON_Picker_Choise_NoUse;
                    break;
                case NETWORK_PROXY_SERVER_N.NETWORK_PROXY_SERVER_USE:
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
