/*
 * Maps ISO speed setting increments between the script text "1/3" or "1/1" and a special-property
 * index of 0 or 1. Execute compares the requested index with the camera's current value and sends
 * "GetSpecialProperty" instead of the set action when the two match.
 */
using System;
using EDSDKLib;
using static EDSDKLib.EDSDK;

namespace BellaLin
{
    public class IsoSpeedSettingIncrementsScripter : Scripter
    {
        public IsoSpeedSettingIncrementsScripter()
        {
            this.theAction = "SetSpecialProperty";
        }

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
            get { return commandKey[(int)CMD_KEY.ISO_SPEED_SETTING_INCREMENTS]; }
        }

        public override string ToString()
        {
            string str = string.Empty;
            SpecialPropertyChangedEventArgs e = (SpecialPropertyChangedEventArgs)this.args;
            // Index 0 prints "1/3" and 1 prints "1/1"; any other index gives "Command = " with
            // nothing after it.
            switch((int)e.Data)
            {
                case 0:
                    str = "1/3";
                    break;
                case 1:
                    str = "1/1";
                    break;
            }
            return this.Command + " = " + str;
        }

        public override bool SetParam(string text)
        {
            // Unrecognised text returns false and keeps the previous args.
            switch(text.ToUpper())
            {
                case "1/3":
                    this.args = new SpecialPropertyChangedEventArgs(
                        "iso speed setting increments", 
                        4, 0);

                    break;
                case "1/1":
                    this.args = new SpecialPropertyChangedEventArgs(
                        "iso speed setting increments",
                        4, 1);
                    break;
                default:
                    return false;
            }
            return true;
        }

        public override int Execute(CameraController cameraController, System.AsyncCallback callback)
        {
            SpecialPropertyChangedEventArgs param = (SpecialPropertyChangedEventArgs)this.Args;
            // The cast unboxes the object returned by getProperty, so it must be a boxed int.
            int iso = (int)cameraController.CameraModel.getProperty(9u, 258);
            if (iso == (int)param.Data)
            {
                // If the requested value is already set, the property is only read back. For
                // example, current 1 with a request of "1/1" (index 1) takes this branch.
                cameraController.actionPerformed(
                    "GetSpecialProperty", this.Args, callback);
            }
            else
            {
                cameraController.actionPerformed(this.Action, this.Args, callback);
            }
            // Returns 0 whichever action was sent.
            return 0;
        }
    }
}
