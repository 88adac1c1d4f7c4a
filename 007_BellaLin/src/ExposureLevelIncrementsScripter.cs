/*
 * Converts between script text and the camera's special property for exposure level increments.
 * SetParam turns "1/3", "1/2" or "1/1" into a SpecialPropertyChangedEventArgs that holds an index,
 * and ToString prints the stored index back as "Command = text". The static isOne flag chooses
 * between two index tables, and because it is shared it must keep the same value from parsing
 * through to printing.
 */
using System;
using EDSDKLib;
using static EDSDKLib.EDSDK;

namespace BellaLin
{
    public class ExposureLevelIncrementsScripter : Scripter
    {
        /// <summary>
        /// Shared by all instances. When true, index 1 means "1/1" and 2 means "1/2"; when false,
        /// index 1 means "1/2". For example, data 1 prints as "1/2" or "1/1" depending only on this
        /// flag.
        /// </summary>
        public static bool isOne = false;

        public ExposureLevelIncrementsScripter()
        {
            this.theAction = "SetSpecialProperty";
        }

        /// <summary>
        /// Accepts only SpecialPropertyChangedEventArgs; any other type returns false and leaves
        /// args as it was.
        /// </summary>
        public override bool SetArgs(EventArgs arg)
        {
            bool ret;
            if (arg is SpecialPropertyChangedEventArgs)
            {
                this.args = arg;
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        public override string Command
        {
            get { return commandKey[(int)CMD_KEY.EXPOSURE_LEVEL_INCREMENTS]; }
        }

        public override string ToString()
        {
            string str = string.Empty;
            // Assumes args was set by SetArgs or SetParam. An index missing from the active table
            // leaves str empty, which produces "Command = ".
            SpecialPropertyChangedEventArgs e = (SpecialPropertyChangedEventArgs)this.args;
            if (isOne == true)
            {
                switch ((int)e.Data)
                {
                    case 0:
                        str = "1/3";
                        break;
                    case 1:
                        str = "1/1";
                        break;
                    case 2:
                        str = "1/2";
                        break;
                }
            }
            else
            {
                switch ((int)e.Data)
                {
                    case 0:
                        str = "1/3";
                        break;
                    case 1:
                        str = "1/2";
                        break;
                }
            }
            return this.Command + " = " + str;
        }

        public override bool SetParam(string text)
        {
            if (isOne == true)
            {
                // Text must match a label exactly; ToUpper changes nothing for digits and slashes,
                // and added spaces cause a mismatch.
                switch (text.ToUpper())
                {
                    case "1/3":
                        this.args = new SpecialPropertyChangedEventArgs(
                            "exposure level increments",
                            4, 0);

                        break;
                    case "1/1":
                        this.args = new SpecialPropertyChangedEventArgs(
                            "exposure level increments",
                            4, 1);
                        break;
                    case "1/2":
                        this.args = new SpecialPropertyChangedEventArgs(
                            "exposure level increments",
                            4, 2);
                        break;
                    // Unrecognised text returns false and keeps any args set earlier.
                    default:
                        return false;
                }
            }
            else
            {
                switch (text.ToUpper())
                {
                    case "1/3":
                        this.args = new SpecialPropertyChangedEventArgs(
                            "exposure level increments",
                            4, 0);

                        break;
                    case "1/2":
                        this.args = new SpecialPropertyChangedEventArgs(
                            "exposure level increments",
                            4, 1);
                        break;
                    default:
                        return false;
                }
            }

            return true;
        }
    }
}
