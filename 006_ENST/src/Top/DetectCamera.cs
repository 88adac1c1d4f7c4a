/*
 * Wraps one camera entry from the camera library's detect list and reads its keys on demand,
 * giving "" or 0 when a key is missing. Name falls back from the reported name to the USB id.
 * Name_forDisp lets a SubName set from outside take the place of Name, which the view model uses
 * to tell cameras with equal names apart.
 */
namespace ENST.Top
{
    internal class DetectCamera
    {
        // 参照元
        private Dictionary<string, object> dictionary;

        /// <summary>
        /// Empty means no override. Once set, Name_forDisp returns this value instead of Name.
        /// </summary>
        public string SubName = "";

        public DetectCamera(Dictionary<string, object> inDict)
        {
            dictionary = inDict;
        }

        public bool IsUsbConnected
        {
            // Only the presence of the key counts; its value is never looked at.
            get { return dictionary.ContainsKey("EOS_DETECT_CAMERA_USB_ID"); }
        }

        public string Name
        {
            get
            {
                if (dictionary.ContainsKey("EOS_DETECT_CAMERA_NAME"))
                {
                    string nStr = (string)dictionary["EOS_DETECT_CAMERA_NAME"];
                    // Names with the checked prefix lose it along with its trailing space. Any
                    // other name gets a marker appended so it can be told apart.
                    if (nStr.Contains("Canon"))
                    {
                        // 「Canon EOS R6 Mark II」とかは「EOS R6 Mark II」になる
                        return nStr.Replace("Canon ", "");
                    }
                    else
                    {
                        return nStr + " <Not Official Name>";
                    }
                }
                else if (dictionary.ContainsKey("EOS_DETECT_CAMERA_USB_ID"))
                {
                    return (string)dictionary["EOS_DETECT_CAMERA_USB_ID"];
                }
                else
                {
                    return "";
                }
            }
        }

        public string Name_forDisp
        {
            get
            {
                // When both are empty, the getter writes the localized no-name label in
                // parentheses into SubName, so reading this property changes state and the label
                // stays on later reads.
                if (Name.Equals("") && SubName.Equals(""))
                {
                    SubName = "(" + ENST.Resources.COMMON_Picker_Setting_NoName + ")";
                }

                if (!SubName.Equals(""))
                {
                    return SubName;
                }
                else 
                    return Name;
            }
        }

        public string PortName
        {
            get
            {
                if (dictionary.ContainsKey("EOS_DETECT_CAMERA_PORT_NAME"))
                {
                    return (string)dictionary["EOS_DETECT_CAMERA_PORT_NAME"];
                }
                else
                {
                    return "";
                }
            }
        }
        public uint ModelID
        {
            get
            {
                if (dictionary.ContainsKey("EOS_DETECT_CAMERA_MODEL_ID"))
                {
                    // This is an unboxing cast, so the stored value must be a boxed uint; any
                    // other numeric type throws InvalidCastException.
                    return (uint)dictionary["EOS_DETECT_CAMERA_MODEL_ID"];
                }
                else
                {
                    // 0 stands for no model id and is passed as is to the CameraManager support
                    // checks.
                    return 0;
                }
            }
        }
    }
}
