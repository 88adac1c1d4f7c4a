/*
 * Wraps the network enums from the statically imported NIFParseWrap in small classes used as
 * picker items. Each holds a value and a display Name taken from the app's localized Resources.
 * The ModeString methods map each enum member to its resource string and fall back to "unknown:"
 * plus the member's text for anything else. The channel and key-index wrappers instead check the
 * value against lists from NetworkCommonUtil and fall back to 1 when it is not listed.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    /// <summary>接続方式</summary>
    public class NetworkAuthentication
    {
        /// <summary>
        /// Value can be set freely, and Name is looked up again on each read, so changing Value
        /// changes the text that is shown.
        /// </summary>
        public NetworkAuthentication(NETWORK_AUTHENTICATION_N inValue)
        {
            Value = inValue;
        }

        public string Name
        {
            get { return ModeString(Value); }
        }
        public NETWORK_AUTHENTICATION_N Value { get; set; }

        /// <summary>表示名取得</summary>
        public static string ModeString(NETWORK_AUTHENTICATION_N inValue)
        {
            // The null starting value is replaced on every path, because each case, including
            // default, assigns a string.
            string modeString = null;

            // An undefined value goes to default; a value cast from 99, for example, shows as
            // "unknown:99", since ToString on an undefined enum value gives its number.
            switch (inValue)
            {
                case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_INVALID:
                    modeString = Resources.COMMON_Picker_Choise_Invalid;
                    break;
                case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN:
                    modeString = Resources.WirelessLANSetting_Choise_NWAuth_Open;
                    break;
                case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_SHARED:
                    modeString = Resources.WirelessLANSetting_Choise_NWAuth_Shared;
                    break;
                case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA2_PSK:
                    modeString = Resources.WirelessLANSetting_Choise_NWAuth_WPA2WPA3Personal;
                    break;
                case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA_WPA2_PSK:
                    modeString = Resources.WirelessLANSetting_Choise_NWAuth_WPAWPA2WPA3Personal;
                    break;
                case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA_WPA2_EAP:
                    modeString = Resources.WirelessLANSetting_Choise_NWAuth_WPAWPA2WPA3Enterprise;
                    break;
                case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA3_EAP_192BIT:
                    modeString = Resources.WirelessLANSetting_Choise_NWAuth_WPA3Enterprise192bit;
                    break;
                case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN_NONE:
                    modeString = Resources.WirelessLANSetting_Choise_NWAuth_None;
                    break;
                case NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_ENHANCEDOPEN:
                    modeString = Resources.WirelessLANSetting_Choise_NWAuth_EnhancedOpen;
                    break;
                default:
                    modeString = "unknown:" + inValue.ToString();
                    break;
            }
            return modeString;
        }
    }

    /// <summary>接続方式</summary>
    public class NetworkWirelessConnection
    {
        public NetworkWirelessConnection(NETWORK_WIRELESS_CONNECTION_N inValue)
        {
            Value = inValue;
        }

        public string Name
        {
            get { return ModeString(Value); }
        }
        public NETWORK_WIRELESS_CONNECTION_N Value { get; set; }

        /// <summary>表示名取得</summary>
        public static string ModeString(NETWORK_WIRELESS_CONNECTION_N inValue)
        {
            string modeString = null;

            // Four members map to resource strings; any other value shows as "unknown:" followed
            // by its text.
            switch (inValue)
            {
                case NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INVALID:
                    modeString = Resources.COMMON_Picker_Choise_Invalid;
                    break;
                case NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE:
                    modeString = Resources.WirelessLANSetting_Choise_Connection_Infra;
                    break;
                case NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_AUTO:
                    modeString = Resources.WirelessLANSetting_Choise_Connection_CameraAP_Auto;
                    break;
                case NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_MANUAL:
                    modeString = Resources.WirelessLANSetting_Choise_Connection_CameraAP_Manual;
                    break;
                default:
                    modeString = "unknown:" + inValue.ToString();
                    break;
            }
            return modeString;
        }
    }

    /// <summary>チャネル</summary>
    public class NetworkWirelessChannel
    {
        /// <summary>
        /// Kept as the channel string itself, so it can be compared directly with the entries of
        /// ChannelStringList.
        /// </summary>
        private string _setValue;

        public NetworkWirelessChannel(string inValue, bool isWft)
        {
            // The allowed list depends on isWft. A string that is not in it is replaced by "1", so
            // Value only ever holds "1" or a listed entry.
            if (NetworkCommonUtil.ChannelStringList(isWft).Contains(inValue.ToString()))
            {
                _setValue = inValue;
            }
            else
            {
                _setValue = ((int)1).ToString();
            }
        }

        public string Name
        {
            get
            {
                string str = "";
                // Parses Value as a number: "0" shows the localized Auto label, and any other
                // value shows as the number followed by " ch", so "6" becomes "6 ch".
                if (ChStringParser(Value) == 0)
                {
                    str = Resources.COMMON_Picker_Choise_Auto;
                }
                else
                {
                    str = Value.ToString() + " ch";
                }
                return str;
            }
        }

        private int ChStringParser(string ch)
        {
            int ret = (int)0;
            // Uses int.Parse with default number styles, so surrounding spaces are accepted but
            // non-numeric text throws FormatException. Name therefore relies on the channel list
            // holding numeric strings.
            ret = int.Parse(ch);
            return ret;
        }

        public string Value
        {
            get { return _setValue; }
        }
    }

    /// <summary>キーインデックス</summary>
    public class NetworkWirelessKeyIndex
    {
        private int _setValue;
        public NetworkWirelessKeyIndex(int inValue)
        {
            // Only values found in KeyIndexList are kept; anything else becomes 1.
            if (NetworkCommonUtil.KeyIndexList().Contains(inValue))
            {
                _setValue = inValue;
            }
            else
            {
                _setValue = 1;
            }
        }

        public string Name
        {
            get { return Value.ToString(); }
        }

        public int Value
        {
            get { return _setValue; }
            // Each assignment is checked against the same list, so setting an unlisted number
            // stores 1 instead.
            set
            {
                if (NetworkCommonUtil.KeyIndexList().Contains(value))
                {
                    _setValue = value;
                }
                else
                {
                    _setValue = 1;
                }
            }
        }

    }

    /// <summary>暗号化方式</summary>
    public class NetworkEncryption
    {
        /// <summary>
        /// Follows the same pattern as NetworkAuthentication: Value is set without any check, and
        /// Name is looked up on each read.
        /// </summary>
        public NetworkEncryption(NETWORK_ENCRYPTION_N inValue)
        {
            Value = inValue;
        }

        public string Name
        {
            get { return ModeString(Value); }
        }
        public NETWORK_ENCRYPTION_N Value { get; set; }

        /// <summary>表示名取得</summary>
        public static string ModeString(NETWORK_ENCRYPTION_N inValue)
        {
            string modeString = null;

            // Six members map to resource strings, and every other value shows as "unknown:"
            // followed by its text.
            switch (inValue)
            {
                case NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_INVALID:
                    modeString = Resources.COMMON_Picker_Choise_Invalid;
                    break;
                case NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_NONE:
                    modeString = Resources.WirelessLANSetting_Choise_Encryption_None;
                    break;
                case NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_AES:
                    modeString = Resources.WirelessLANSetting_Choise_Encryption_AES;
                    break;
                case NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_TKIP:
                    modeString = Resources.WirelessLANSetting_Choise_Encryption_TKIP;
                    break;
                case NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_TKIP_AES_MIXED:
                    modeString = Resources.WirelessLANSetting_Choise_Encryption_TKIP_AES_MIXED;
                    break;
                case NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_WEP:
                    modeString = Resources.WirelessLANSetting_Choise_Encryption_WEP;
                    break;
                default:
                    modeString = "unknown:" + inValue.ToString();
                    break;
            }
            return modeString;
        }
    }

    /// <summary>KEYフォーマット</summary>
    public class NetworkKeyFormat
    {
        /// <summary>表示名取得</summary>
        public static string ModeString(NETWORK_KEY_CHAR_TYPE_N inValue)
        {
            string modeString = null;

            // String formats join the localized String label with the member's tag in parentheses,
            // so ASCII_13 shows that label followed by "(ASCII_13)". Hex formats do the same with
            // the HEX label.
            switch (inValue)
            {
                case NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_INVALID:
                    modeString = Resources.COMMON_Picker_Choise_Invalid;
                    break;
                case NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_ASCII_5:
                    modeString = Resources.COMMON_Picker_Choise_String + "(ASCII_5)";
                    break;
                case NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_ASCII_13:
                    modeString = Resources.COMMON_Picker_Choise_String + "(ASCII_13)";
                    break;
                case NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_ASCII_8_TO_63:
                    modeString = Resources.COMMON_Picker_Choise_String + "(ASCII_8_TO_63)";
                    break;
                case NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_HEX_10:
                    modeString = Resources.COMMON_Picker_Choise_HEX + "(HEX_10)";
                    break;
                case NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_HEX_26:
                    modeString = Resources.COMMON_Picker_Choise_HEX + "(HEX_26)";
                    break;
                case NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_HEX_64:
                    modeString = Resources.COMMON_Picker_Choise_HEX + "(HEX_64)";
                    break;
                default:
                    modeString = "unknown:" + inValue.ToString();
                    break;
            }
            return modeString;
        }

    }
}
