/*
 * Handles the camera's summer time setting for scripts: the PropScripter base does the work, with
 * value 0 labelled "OFF" and 1 labelled "ON", bound to PropID_SummerTimeSetting.
 */
using System.Collections.Generic;

using EDSDKLib;

namespace BellaLin
{
    public class SummerTimeScripter : PropScripter
    {
        public SummerTimeScripter()
            : base()
        {
            this.labels = new Dictionary<uint, string>();
            this.labels.Add(0, "OFF");
            this.labels.Add(1, "ON");
        }

        public override string Command
        {
            get { return commandKey[(int)CMD_KEY.SUMMER_TIME]; }
        }

        public override uint PropID
        {
            get { return EDSDK.PropID_SummerTimeSetting; }
        }
    }
}
