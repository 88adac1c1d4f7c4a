using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CustomControl;

namespace BellaLin
{
    /// <summary>
    /// Image quality pop-up that lays out one button per value the camera offers, four to a row,
    /// under the title and the size strip. The picture of a value is named from its code the way
    /// the pop-up images are named: RAW part (RAW, MRAW, SRAW, CRAW), then JPEG size (L, M, S, M1,
    /// M2, S1, S2, S3) with F for fine or N for normal. Picking, focusing and the size strip are
    /// OLCSetImageQualityBase's.
    /// </summary>
    public class OLCSetImageQualityList : OLCSetImageQualityBase
    {
        private static readonly Dictionary<uint, string> sizes = new Dictionary<uint, string>
        {
            { 0x00, "L" }, { 0x01, "M" }, { 0x02, "S" }, { 0x05, "M1" }, { 0x06, "M2" }, { 0x0E, "S1" }, { 0x0F, "S2" }, { 0x10, "S3" }
        };

        private readonly PictureBox pictSize = new PictureBox();
        private readonly AntiAliasLabel qualityLabel = new AntiAliasLabel();

        public OLCSetImageQualityList()
        {
            qualityLabel.ForeColor = Color.White;
            qualityLabel.Location = new Point(7, 7);
            qualityLabel.Size = new Size(392, 15);
            qualityLabel.TextAlign = ContentAlignment.MiddleCenter;
            qualityLabel.UseCompatibleTextRendering = true;
            pictSize.BackgroundImage = CaptureResource.EU_IMG_SET_SIZE_LONG;
            pictSize.BackgroundImageLayout = ImageLayout.Stretch;
            pictSize.Location = new Point(7, 27);
            pictSize.Size = new Size(392, 34);
            pictSize.Paint += sizePaint;
            Controls.Add(qualityLabel);
            Controls.Add(pictSize);
            Load += (s, e) =>
            {
                if (cameraController == null) return;
                addButtons();
                load(s, e);
                timer.Enabled = true;
                qualityLabel.Text = StringTable.STR_IMAGE_QUALITY_SETTING;
            };
            // The base subscribes in SetCameraController; a closed pop-up must not hear the camera.
            FormClosed += (s, e) =>
            {
                if (cameraController == null) return;
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
            };
        }

        private void addButtons()
        {
            List<BitmapButton> list = new List<BitmapButton>();
            EDSDKLib.EDSDK.EdsPropertyDesc desc = cameraController.CameraModel.ImageQualityDesc;
            for (int i = 0; i < desc.NumElements; i++)
            {
                uint value = (uint)desc.PropDesc[i];
                string name = imageName(value);
                if (name == null) continue;
                BitmapButton b = new BitmapButton();
                b.BackColor = Color.Transparent;
                b.Size = new Size(96, 32);
                b.Location = new Point(7 + (list.Count % 4) * 98, 65 + (list.Count / 4) * 34);
                b.ImageNormal = CaptureResource.ResourceManager.GetObject(name + "_N") as Image;
                b.ImageMouseOver = CaptureResource.ResourceManager.GetObject(name + "_R") as Image;
                b.ImageFocused = CaptureResource.ResourceManager.GetObject(name + "_C") as Image;
                b.TabIndex = list.Count;
                b.Tag = value;
                b.Enter += gotFocus;
                b.Leave += lostFocus;
                b.MouseEnter += mouseEnter;
                b.MouseLeave += mouseLeave;
                b.MouseDown += mouseDown;
                list.Add(b);
                Controls.Add(b);
            }
            buttons = list.ToArray();
            ClientSize = new Size(406, 72 + Math.Max(1, (list.Count + 3) / 4) * 34);
        }

        /// <summary>
        /// A code holds the main image in its upper 16 bits and the second one (0xFF0F for none)
        /// in its lower 16, each as size (8 bits), format (4) and compression (4). Null when the
        /// code has no picture name.
        /// </summary>
        private static string imageName(uint value)
        {
            string main = part(value >> 16);
            if (main == null) return null;
            if ((value & 0xFFFF) == 0xFF0F) return "EU_IMG_SET_" + main;
            string second = part(value & 0xFFFF);
            if (second == null || !main.Contains("RAW")) return null;
            return "EU_IMG_SET_" + main + "_" + second;
        }

        private static string part(uint code)
        {
            uint size = code >> 8, format = (code >> 4) & 0xF, compress = code & 0xF;
            if (format == 6)
            {
                if (compress == 3) return "CRAW";
                return size == 0 ? "RAW" : size == 1 ? "MRAW" : size == 2 ? "SRAW" : null;
            }
            string name;
            if (format != 1 || !sizes.TryGetValue(size, out name)) return null;
            // The pictures of the two smallest sizes carry no fine/normal mark.
            if (size == 0x0F || size == 0x10) return name;
            return name + (compress == 3 ? "F" : compress == 2 ? "N" : "");
        }
    }

    // Per-model pop-ups that OLCImageQuality opens; each shows what its camera offers.
    public class OLCSetImageQualityEC412 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK169 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK176 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK190 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK234 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK236 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK250 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK261 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK281 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK286 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK382 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK408 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK421 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK428 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK450 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK464 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK495 : OLCSetImageQualityList { }
    public class OLCSetImageQualityK496 : OLCSetImageQualityList { }
}
