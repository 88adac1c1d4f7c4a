/*
 * Supplies the white balance pop-up's data: the allowed values from the camera model's
 * description, the current value, an image name for each value, and the upload of a picked value.
 * The base picker calls these overrides; this class holds no state of its own beyond the static
 * name table.
 */
using System.Collections.Generic;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>White balance pop-up of OLCWhiteBalance.</summary>
    public class OLCSetWhiteBalance : OLCSetPicker
    {
        /// <summary>
        /// Maps each white balance value to the name of its image; the keys are not in numeric
        /// order, and lookup does not depend on order.
        /// </summary>
        private static readonly Dictionary<uint, string> names = new Dictionary<uint, string>
        {
            { 0, "EU_WB_SET_AUTO" }, { 23, "EU_WB_SET_AUTO_WHITE" }, { 1, "EU_WB_SET_SUN" }, { 2, "EU_WB_SET_CLOUDY" },
            { 3, "EU_WB_SET_TUNGSTEN" }, { 4, "EU_WB_SET_LIGHT" }, { 5, "EU_WB_SET_STROBO" }, { 6, "EU_WB_SET_MANUAL" },
            { 15, "EU_WB_SET_MANUAL2" }, { 16, "EU_WB_SET_MANUAL3" }, { 18, "EU_WB_SET_MANUAL4" }, { 19, "EU_WB_SET_MANUAL5" },
            { 8, "EU_WB_SET_SHADE" }, { 9, "EU_WB_SET_KELVIN" }, { 24, "EU_WB_SET_KELVIN2" }, { 25, "EU_WB_SET_KELVIN3" },
            { 26, "EU_WB_SET_KELVIN4" }, { 10, "EU_WB_SET_PC1" }, { 11, "EU_WB_SET_PC2" }, { 12, "EU_WB_SET_PC3" },
            { 20, "EU_WB_SET_PC4" }, { 21, "EU_WB_SET_PC5" },
        };

        public OLCSetWhiteBalance() : base(EDSDK.PropID_WhiteBalance, StringTable.STR_WB, new Size(40, 32), 6) { }

        /// <summary>
        /// The choices come from the camera model's WhiteBalanceDesc, turned into values by the
        /// base class's List.
        /// </summary>
        protected override IEnumerable<uint> Values() { return List(cameraController.CameraModel.WhiteBalanceDesc); }

        protected override uint Current() { return (uint)cameraController.CameraModel.WB; }

        /// <summary>White balance travels as an int, as OLCWhiteBalance sends it.</summary>
        protected override void Upload(uint value, System.AsyncCallback callback)
        {
            // Sent as "setproperty" with a 4-byte int payload and the caller's callback, which
            // runs when the action completes.
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_WhiteBalance, 0, sizeof(int), (int)value), callback);
        }

        protected override string ImageName(uint value)
        {
            string name;
            // A value missing from the table returns null instead of throwing.
            return names.TryGetValue(value, out name) ? name : null;
        }
    }
}
