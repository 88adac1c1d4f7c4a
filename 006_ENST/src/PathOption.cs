/*
 * Pairs an FTP path option value with its display text. Name is derived from Value through the
 * static PathOptionString each time it is read.
 */
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    /// <summary>
    /// パスオプションの格納クラス
    /// </summary>
    public class PathOption
    {
        public PathOption(NETWORK_FTP_PATH_OPTION_N inValue)
        {
            Value = inValue;
        }

        public string Name
        {
            get
            {
                return PathOptionString(Value);
            }
        }

        public NETWORK_FTP_PATH_OPTION_N Value { get; set; }

        // Statics
        public static string PathOptionString(NETWORK_FTP_PATH_OPTION_N inValue)
        {
            string retStr = null;

            // OFF takes the default-setting text and ON the camera text, and INVALID takes the
            // common invalid text. Any other value is shown as "unknown:" followed by its enum
            // name or number.
            switch (inValue)
            {
                case NETWORK_FTP_PATH_OPTION_N.NETWORK_FTP_PATH_OPTION_INVALID:
                    retStr = Resources.COMMON_Picker_Choise_Invalid;
                    break;
                case NETWORK_FTP_PATH_OPTION_N.NETWORK_FTP_PATH_OPTION_OFF:
                    retStr = Resources.FTPSetting_Picker_Choise_PathOption_DefaultSetting;
                    break;
                case NETWORK_FTP_PATH_OPTION_N.NETWORK_FTP_PATH_OPTION_ON:
                    retStr = Resources.FTPSetting_Picker_Choise_PathOption_Camera;
                    break;
                default:
                    retStr = "unknown:" + inValue.ToString();
                    break;
            }
            return retStr;
        }
    }
}
