using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Picture style page of the first camera tab: the styles the camera offers, named as the
    /// tab names them; picking one sends it. SetActiveControl marks the camera's style when the
    /// page opens, and the return button goes back to the menu (BackToMenu). The constants are
    /// the camera's style codes, as the tab and the style dialogs use them.
    /// </summary>
    public class PictureStyle : CameraTabPage
    {
        public const uint Standard = 0x81, Portrait = 0x82, Landscape = 0x83, Neutral = 0x84, Faithful = 0x85, Monochrome = 0x86,
            Auto = 0x87, FineDetail = 0x88, User1 = 0x21, User2 = 0x22, User3 = 0x23;

        private static readonly Dictionary<uint, string> names = new Dictionary<uint, string>
        {
            { Standard, StringTable.STR_PS_STANDARD }, { Portrait, StringTable.STR_PS_PORTRAIT }, { Landscape, StringTable.STR_PS_LANDSCAPE },
            { Neutral, StringTable.STR_PS_NEUTRAL }, { Faithful, StringTable.STR_PS_FAITHFUL }, { Monochrome, StringTable.STR_PS_MONO },
            { User1, StringTable.STR_PS_USER1 }, { User2, StringTable.STR_PS_USER2 }, { User3, StringTable.STR_PS_USER3 },
            { Auto, StringTable.STR_PS_AUTO }, { FineDetail, StringTable.STR_PS_FINEDETAIL },
        };

        private CameraController cameraController;
        private readonly ListBox list = new ListBox();
        private bool updating;

        public PictureStyle() : base(StringTable.STR_PICTURESTYLE, 140)
        {
            list.Location = new Point(8, 24);
            list.Size = new Size(218, 110);
            list.SelectedIndexChanged += list_SelectedIndexChanged;
            Controls.Add(list);
        }

        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            cameraController.CameraModel.PropertyChanged += updateValue;
            cameraController.CameraModel.PropertyDescChanged += updateList;
            cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_PictureStyle));
        }

        /// <summary>Marks the given style without sending it.</summary>
        public void SetActiveControl(uint pictureStyle)
        {
            updating = true;
            list.SelectedIndex = -1;
            foreach (myComboBoxItem item in list.Items)
                if (item.Id == pictureStyle) list.SelectedItem = item;
            updating = false;
            ActiveControl = list;
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID != EDSDK.PropID_PictureStyle || e.Param != 0 || !(e.Data is uint)) return;
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                return;
            }
            SetActiveControl((uint)e.Data);
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID != EDSDK.PropID_PictureStyle) return;
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                return;
            }
            updating = true;
            list.Items.Clear();
            for (int i = 0; i < e.PropertyDesc.NumElements; i++)
            {
                uint v = (uint)e.PropertyDesc.PropDesc[i];
                string name;
                list.Items.Add(new myComboBoxItem(v, names.TryGetValue(v, out name) ? name : v.ToString()));
            }
            updating = false;
            SetActiveControl(cameraController.CameraModel.PictureStyle);
        }

        private void list_SelectedIndexChanged(object sender, EventArgs e)
        {
            myComboBoxItem item = list.SelectedItem as myComboBoxItem;
            if (updating || item == null || item.Id == cameraController.CameraModel.PictureStyle) return;
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_PictureStyle, 0, sizeof(uint), item.Id));
        }
    }

    /// <summary>Picture style page of the cameras that offer the Auto style; it lists what the camera offers too.</summary>
    public class PictureStyleForAutoModel : PictureStyle
    {
    }
}
