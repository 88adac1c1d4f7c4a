/*
 * Pairs the on/off IPv6 setting with its display text, which Name derives from the bool Value
 * through the static ModeString on each read.
 */
namespace ENST
{
    /// <summary>
    /// IPv6利用設定の格納クラス
    /// </summary>
    public class Ipv6UseSetting
    {
        public Ipv6UseSetting(bool inValue)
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

        public bool Value { get; set; }

        // Statics
        public static string ModeString(bool inValue)
        {
            string retStr = null;

            // false maps to the no-use choice text and true to the use text. A bool has no third
            // value, so no fallback branch is needed.
            if (inValue == false)
            {
                retStr = Resources.COMMON_Picker_Choise_NoUse;
            }
            else
            {
                retStr = Resources.COMMON_Picker_Choise_Use;
            }

            return retStr;
        }
    }
}
