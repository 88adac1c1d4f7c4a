using System.Collections.Generic;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>Drive mode pop-up of OLCDriveMode.</summary>
    public class OLCSetDriveMode : OLCSetPicker
    {
        private static readonly Dictionary<uint, string> names = new Dictionary<uint, string>
        {
            { 0x00, "EU_DRV_SET_ONE" }, { 0x01, "EU_DRV_SET_NORMAL" }, { 0x04, "EU_DRV_SET_HIGH" },
            { 0x05, "EU_DRV_SET_LOW" }, { 0x06, "EU_DRV_SET_SILENT" }, { 0x07, "EU_DRV_SET_TIME_CUSTOM" },
            { 0x10, "EU_DRV_SET_TIMER" }, { 0x11, "EU_DRV_SET_TIMER2" }, { 0x12, "EU_DRV_SET_H_PLUS" },
            { 0x13, "EU_DRV_SET_SILENT_SINGLE" }, { 0x14, "EU_DRV_SET_SILENT_CONTI" }, { 0x15, "EU_DRV_SET_S_HEIGHT" },
            { 0x16, "EU_DRV_SET_S_LOW" }, { 0x17, "EU_DRV_SET_SELF_DOG" }, { 0x18, "EU_DRV_SET_CUSTOM_HI_CONTI" },
        };

        public OLCSetDriveMode() : base(EDSDK.PropID_DriveMode, StringTable.STR_DRIVE_MODE, new Size(47, 32), 4) { }

        /// <summary>
        /// As OLCDriveMode steps, the self-timer modes (0x10, 0x11, 0x07) are left out when the
        /// camera cannot shoot with the self-timer remotely.
        /// </summary>
        protected override IEnumerable<uint> Values()
        {
            bool selfTimer = cameraController.CameraModel.IsSupportRemoteSelfTimerShooting;
            foreach (uint v in List(cameraController.CameraModel.DriveModeDesc))
            {
                if (selfTimer || (v != 0x10 && v != 0x11 && v != 0x07))
                    yield return v;
            }
        }

        protected override uint Current() { return cameraController.CameraModel.DriveMode; }

        protected override string ImageName(uint value)
        {
            // The same model as OLCDriveMode swaps H+ for the super-high-speed picture.
            if (value == 0x12 && cameraController.CameraModel is CameraModelK269)
                return "EU_DRV_SET_CONTI_SUPER_HIGH";
            string name;
            return names.TryGetValue(value, out name) ? name : null;
        }
    }
}
