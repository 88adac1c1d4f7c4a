using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Asks where the live view's click white balance is kept: the manual white balance on
    /// cameras that have it, else one of the five PC white balances (codes 10, 11, 12, 20, 21),
    /// shown with the caption each holds, and the caption to give it. WhiteBalance is the chosen
    /// code; Caption the text typed (empty for manual).
    /// </summary>
    public class SimpleCustomWhiteBalanceDlg : PlainDialog
    {
        private readonly ComboBox slots = new ComboBox();
        private readonly TextBox caption = new TextBox();

        public SimpleCustomWhiteBalanceDlg() : base(StringTable.STR_WB_CLICK, new Size(320, 110))
        {
            slots.DropDownStyle = ComboBoxStyle.DropDownList;
            slots.Location = new Point(12, 12);
            slots.Width = 296;
            caption.Location = new Point(12, 42);
            caption.Width = 296;
            caption.MaxLength = 31;
            caption.KeyPress += (s, e) => e.Handled = !EDSDK.IsEffectiveOfCaption(e.KeyChar);
            Controls.Add(slots);
            Controls.Add(caption);
            AddOkCancel(76, null);
        }

        public void SetCameraController(CameraController cameraController)
        {
            CameraModel model = cameraController.CameraModel;
            slots.Items.Clear();
            if (model.IsSupportManualWhiteBalance)
            {
                slots.Items.Add(new myComboBoxItem(6, StringTable.STR_WB_MANUAL));
                caption.Enabled = false;
            }
            else
            {
                slots.Items.Add(new myComboBoxItem(10, StringTable.STR_WB_PCSET1 + "  " + model.PcWbData1.szCaption));
                slots.Items.Add(new myComboBoxItem(11, StringTable.STR_WB_PCSET2 + "  " + model.PcWbData2.szCaption));
                slots.Items.Add(new myComboBoxItem(12, StringTable.STR_WB_PCSET3 + "  " + model.PcWbData3.szCaption));
                slots.Items.Add(new myComboBoxItem(20, StringTable.STR_WB_PCSET4 + "  " + model.PcWbData4.szCaption));
                slots.Items.Add(new myComboBoxItem(21, StringTable.STR_WB_PCSET5 + "  " + model.PcWbData5.szCaption));
            }
            slots.SelectedIndex = 0;
        }

        public int WhiteBalance
        {
            get { return (int)((myComboBoxItem)slots.SelectedItem).Id; }
        }

        public string Caption
        {
            get { return caption.Enabled ? caption.Text : ""; }
        }
    }
}
