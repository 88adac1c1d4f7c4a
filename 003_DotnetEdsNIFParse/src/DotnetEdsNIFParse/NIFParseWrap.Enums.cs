/*
 * Named integer codes for network settings, nested in the partial NIFParseWrap class:
 * communication mode, FTP, FTPS and SFTP options, proxy use, wireless connection, authentication,
 * encryption, key character type, transfer method, IP addressing, DNS and image-display filters.
 * Most of these enums reserve 0 for an INVALID member, so a field left at its default reads as
 * invalid rather than as a real choice. Some are backed by uint and others by int, and casting a
 * member to a number yields that backing type.
 */
namespace DotnetEdsNIFParse
{
    public partial class NIFParseWrap
    {
        /// <summary>
        /// The values are sparse (1, 2, 7, 17) and there is no zero member, so
        /// default(NETWORK_COMMUNICATION_MODE_N) is 0, which is not a named member and fails
        /// Enum.IsDefined.
        /// </summary>
        public enum NETWORK_COMMUNICATION_MODE_N : uint
        {
            NETWORK_COMMUNICATION_MODE_PTP_PC = 1,
            NETWORK_COMMUNICATION_MODE_FTP = 2,
            NETWORK_COMMUNICATION_MODE_PTP_MOBILE = 7,
            NETWORK_COMMUNICATION_MODE_BROWSERREMOTE = 17
        }

        /// <summary>
        /// These are three states, not a boolean: OFF is 1 and ON is 2, so a 0/1 flag value cannot
        /// be cast straight into this enum without turning 1 into OFF.
        /// </summary>
        public enum NETWORK_FTP_OPTION_N : int
        {
            NETWORK_FTP_OPTION_INVALID = 0x0,
            NETWORK_FTP_OPTION_OFF = 0x1,
            NETWORK_FTP_OPTION_ON = 0x2
        }

        public enum NETWORK_FTP_PATH_OPTION_N : int
        {
            NETWORK_FTP_PATH_OPTION_INVALID = 0x0,
            NETWORK_FTP_PATH_OPTION_OFF = 0x1,
            NETWORK_FTP_PATH_OPTION_ON = 0x2
        }

        public enum NETWORK_PROXY_SERVER_N : int
        {
            NETWORK_PROXY_SERVER_INVALID = 0x0,
            NETWORK_PROXY_SERVER_NO_USE = 0x1,
            NETWORK_PROXY_SERVER_USE = 0x2
        }

        public enum NETWORK_WIRELESS_CONNECTION_N : uint
        {
            NETWORK_WIRELESS_CONNECTION_INVALID = 0x0,
            NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE = 0x1,
            NETWORK_WIRELESS_CONNECTION_MICRO_AP_AUTO = 0x2,
            NETWORK_WIRELESS_CONNECTION_MICRO_AP_MANUAL = 0x3
        }

        /// <summary>
        /// The values jump from 0xa to 0x11 and then to 0x10000001 and 0x10000002, so code must not
        /// loop over a numeric range to visit the members; use Enum.GetValues instead.
        /// </summary>
        public enum NETWORK_AUTHENTICATION_N : uint
        {
            NETWORK_AUTHENTICATION_INVALID = 0x0,
            NETWORK_AUTHENTICATION_OPEN = 0x1,
            NETWORK_AUTHENTICATION_SHARED = 0x2,
            NETWORK_AUTHENTICATION_WPA_PSK = 0x3,
            NETWORK_AUTHENTICATION_WPA = 0x4,
            NETWORK_AUTHENTICATION_WPA_NONE = 0x5,
            NETWORK_AUTHENTICATION_WPA2_PSK = 0x6,
            NETWORK_AUTHENTICATION_WPA_WPA2_PSK = 0x7,
            NETWORK_AUTHENTICATION_WPA_EAP = 0x8,
            NETWORK_AUTHENTICATION_WPA2_EAP = 0x9,
            NETWORK_AUTHENTICATION_WPA_WPA2_EAP = 0xa,
            NETWORK_AUTHENTICATION_WPA3_EAP_192BIT = 0x11,
            NETWORK_AUTHENTICATION_OPEN_NONE = 0x10000001,
            NETWORK_AUTHENTICATION_ENHANCEDOPEN = 0x10000002,
        }

        public enum NETWORK_ENCRYPTION_N : uint
        {
            NETWORK_ENCRYPTION_INVALID = 0x0,
            NETWORK_ENCRYPTION_NONE = 0x1,
            NETWORK_ENCRYPTION_WEP = 0x2,
            NETWORK_ENCRYPTION_TKIP = 0x3,
            NETWORK_ENCRYPTION_AES = 0x4,
            NETWORK_ENCRYPTION_TKIP_AES_MIXED = 0x5
        }

        /// <summary>
        /// The member values are ordinal codes, not the counts written in the names; for example,
        /// HEX_64 is 5 and ASCII_8_TO_63 is 6.
        /// </summary>
        public enum NETWORK_KEY_CHAR_TYPE_N : uint
        {
            NETWORK_KEY_CHAR_TYPE_INVALID = 0x0,
            NETWORK_KEY_CHAR_TYPE_HEX_10 = 0x1,
            NETWORK_KEY_CHAR_TYPE_HEX_26 = 0x2,
            NETWORK_KEY_CHAR_TYPE_ASCII_5 = 0x3,
            NETWORK_KEY_CHAR_TYPE_ASCII_13 = 0x4,
            NETWORK_KEY_CHAR_TYPE_HEX_64 = 0x5,
            NETWORK_KEY_CHAR_TYPE_ASCII_8_TO_63 = 0x6
        }

        /// <summary>
        /// The members are distinct powers of two (1, 2, 4, 8), so they can be OR-combined. Without
        /// a [Flags] attribute, though, ETHER | BUILT_IN_WIRELESS = 3 prints as "3" rather than as
        /// the two names.
        /// </summary>
        public enum NETWORK_AVAILABLE_TRANS_METHOD_N : int
        {
            NETWORK_AVAILABLE_TRANS_METHOD_INVALID = 0x0,
            NETWORK_AVAILABLE_TRANS_METHOD_ETHER = 0x1,
            NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS = 0x2,
            NETWORK_AVAILABLE_TRANS_METHOD_WFT_WIRELESS = 0x4,
            NETWORK_AVAILABLE_TRANS_METHOD_EXTERNAL_IF = 0x8
        }

        public enum NETWORK_IP_ADDRESSING_N : int
        {
            NETWORK_IP_ADDRESSING_INVALID = 0x0,
            NETWORK_IP_ADDRESSING_DHCP_CLIENT = 0x1,
            NETWORK_IP_ADDRESSING_DHCP_SERVER_AUTO = 0x2,
            NETWORK_IP_ADDRESSING_DHCP_SERVER_MANUAL = 0x3,
            NETWORK_IP_ADDRESSING_AUTO_IP = 0x4,
            NETWORK_IP_ADDRESSING_MANUAL = 0x5
        }

        public enum NETWORK_DNS_SETTING_N : int
        {
            NETWORK_DNS_SETTING_INVALID = 0x0,
            NETWORK_DNS_SETTING_NO_USE = 0x1,
            NETWORK_DNS_SETTING_MANUAL = 0x2,
            NETWORK_DNS_SETTING_AUTO = 0x3
        }

        /// <summary>
        /// Unlike most enums here, there is no INVALID member: 0 is ALL, so an unset value means
        /// "show all".
        /// </summary>
        public enum NETWORK_SHOWIMAGE_N : int
        {
            NETWORK_SHOWIMAGE_ALL = 0x0,
            NETWORK_SHOWIMAGE_DAY = 0x1,
            NETWORK_SHOWIMAGE_RATING = 0x2,
            NETWORK_SHOWIMAGE_NUMBER = 0x3
        }

        /// <summary>
        /// For each level, LVn has the value n (LV1 = 1 … LV5 = 5). OFF sits below them at 0 and
        /// ALL above them at 6.
        /// </summary>
        public enum NETWORK_SHOWIMAGE_RATING_N : int
        {
            NETWORK_SHOWIMAGE_RATING_OFF = 0x0,
            NETWORK_SHOWIMAGE_RATING_LV1 = 0x1,
            NETWORK_SHOWIMAGE_RATING_LV2 = 0x2,
            NETWORK_SHOWIMAGE_RATING_LV3 = 0x3,
            NETWORK_SHOWIMAGE_RATING_LV4 = 0x4,
            NETWORK_SHOWIMAGE_RATING_LV5 = 0x5,
            NETWORK_SHOWIMAGE_RATING_ALL = 0x6
        }

        public enum NETWORK_FTPS_DATA_N : int
        {
            NETWORK_FTPS_DATA_INVALID = 0x0,
            NETWORK_FTPS_DATA_PLAIN = 0x1,
            NETWORK_FTPS_DATA_CIPHER = 0x2
        }

        /// <summary>
        /// Despite its name, this enum selects among plain FTP (1), FTPS (2) and SFTP (3).
        /// </summary>
        public enum NETWORK_FTPS_MODE_N : int
        {
            NETWORK_FTPS_MODE_INVALID = 0x0,
            NETWORK_FTPS_MODE_FTP = 0x1,
            NETWORK_FTPS_MODE_FTPS = 0x2,
            NETWORK_FTPS_MODE_SFTP = 0x3
        }

        public enum NETWORK_FTPS_TRUST_N : int
        {
            NETWORK_FTPS_TRUST_INVALID = 0x0,
            NETWORK_FTPS_TRUST_FALSE = 0x1,
            NETWORK_FTPS_TRUST_TRUE = 0x2
        }

        public enum NETWORK_FTP_MODE_N : int
        {
            NETWORK_FTP_MODE_INVALID = 0x0,
            NETWORK_FTP_MODE_ACTIVE = 0x1,
            NETWORK_FTP_MODE_PASSIVE = 0x2
        }

        public enum NETWORK_SFTP_MODE_N : int
        {
            NETWORK_SFTP_MODE_INVALID = 0x0,
            NETWORK_SFTP_MODE_EXPLICIT = 0x1,
            NETWORK_SFTP_MODE_IMPLICIT = 0x2
        }

        /// <summary>
        /// The two real members carry the SSH version number itself as their value.
        /// </summary>
        public enum NETWORK_SFTP_SSH_VERSION_N : int
        {
            NETWORK_SFTP_SSH_VERSION_INVALID = 0x0,
            NETWORK_SFTP_SSH_VERSION_1 = 0x1,
            NETWORK_SFTP_SSH_VERSION_2 = 0x2
        }
    }
}
