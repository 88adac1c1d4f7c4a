using System;
using System.Collections.Generic;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Save-to pop-up of OLCSave: 1 card, 2 PC, 3 PC and card. The pick goes to the camera
    /// through OLCSave.setValueSync and is kept as the PC's SaveTo setting.
    /// </summary>
    public class OLCSetSaveModeDlg : OLCSetPicker
    {
        private OLCSave olcSave;

        public OLCSetSaveModeDlg() : base(EDSDK.PropID_SaveTo, null, new Size(85, 32), 3) { }

        public void SetOlcSave(OLCSave olcSave)
        {
            this.olcSave = olcSave;
        }

        protected override IEnumerable<uint> Values() { return new uint[] { 1, 2, 3 }; }

        protected override uint Current() { return olcSave.getCurrentValue(); }

        /// <summary>Pictures follow OLCSave: no card, or JPEG only sent with RAW+JPEG.</summary>
        protected override string ImageName(uint value)
        {
            CameraModel model = cameraController.CameraModel;
            bool noCard = !model.IsMediaInCamera;
            switch (value)
            {
                case 1: return "EU_SAVE_SET_CARD";
                case 2: return "EU_SAVE_SET_PC";
                case 3:
                    if (noCard) return "EU_SAVE_SET_PC_NOCARD";
                    if (AppSettings.Default.OnlyTransferJpeg && EDSDK.checkJpegPlusRaw(model.ImageQuality)) return "EU_SAVE_SET_PC_JPEG_CARD";
                    return "EU_SAVE_SET_PC_CARD";
            }
            return null;
        }

        protected override void Upload(uint value, AsyncCallback callback)
        {
            if (olcSave.setValueSync(value) == 0)
            {
                AppSettings.Default.SaveTo = value;
                AppSettings.Default.SaveCF = value != 2;
                AppSettings.Default.Save();
            }
            if (callback != null)
                Close();
        }
    }
}
