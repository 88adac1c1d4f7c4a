/*
 * Card formatting user control and the dialog that hosts it. The host sets SlotImage, Slot,
 * TargetVolume and the controller before the control is shown. The label text is built at load
 * time from those values. Pressing the button and confirming sends a "format" request with the
 * volume label and a callback. The callback returns to the UI thread, reports success or failure
 * and raises Formatted, which the FormatCard dialog uses to close itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Formats one card of the camera: shows the card (slot picture, label, capacity), asks for
    /// confirmation and has the camera format the volume with that label. Formatted is raised
    /// once the camera has answered.
    /// </summary>
    public class CardFormat : UserControl
    {
        private CameraController cameraController;
        /// <summary>
        /// Must be set before OnLoad, since the label text is read from it then and not updated
        /// afterwards.
        /// </summary>
        private EDSDK.EdsVolumeInfo targetVolume;
        private readonly PictureBox slotPicture = new PictureBox();
        private readonly Label cardLabel = new Label();
        private readonly Button btnFormat = new Button();

        public event EventHandler Formatted;

        public CardFormat()
        {
            slotPicture.Location = new Point(8, 8);
            slotPicture.SizeMode = PictureBoxSizeMode.AutoSize;
            cardLabel.Location = new Point(8, 48);
            cardLabel.AutoSize = true;
            btnFormat.Location = new Point(8, 80);
            btnFormat.AutoSize = true;
            btnFormat.Text = StringTable.STR_FORMAT_CARD;
            btnFormat.Click += btnFormat_Click;
            Controls.Add(slotPicture);
            Controls.Add(cardLabel);
            Controls.Add(btnFormat);
        }

        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
        }

        public Image SlotImage { set { slotPicture.Image = value; } }

        /// <summary>0 first slot, 1 second.</summary>
        public int Slot { get; set; }

        public EDSDK.EdsVolumeInfo TargetVolume
        {
            get { return targetVolume; }
            set { targetVolume = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Shifting by 20 turns bytes into whole MiB, rounding down: a free space of
            // 5,000,000,000 bytes shows as 4768.
            cardLabel.Text = (Slot == 1 ? StringTable.STR_CARD2 : StringTable.STR_CARD1) + "  " + targetVolume.szVolumeLabel
                + "  " + (targetVolume.FreeSpaceInBytes >> 20) + " / " + (targetVolume.MaxCapacity >> 20) + " MB";
        }

        private void btnFormat_Click(object sender, EventArgs e)
        {
            // The message text holds the two characters backslash-n, which are turned into real
            // line breaks here.
            if (MessageBox.Show(this, StringTable.MSG_FORMAT_CARD.Replace("\\n", "\n"), StringTable.STR_APP_NAME, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                return;
            // Disabled until the callback re-enables it, so a second format cannot be sent while
            // one is pending.
            btnFormat.Enabled = false;
            Cursor = Cursors.WaitCursor;
            // Needs SetCameraController to have run first; the callback is invoked once the camera
            // has answered.
            cameraController.actionPerformed("format", new ObjectEventArgs(IntPtr.Zero, targetVolume.szVolumeLabel), formatted);
        }

        private void formatted(IAsyncResult ar)
        {
            // The callback can arrive on another thread, so it re-posts itself to the UI thread
            // before touching controls.
            if (InvokeRequired)
            {
                BeginInvoke(new AsyncCallback(formatted), new object[] { ar });
                return;
            }
            Cursor = Cursors.Default;
            btnFormat.Enabled = true;
            // AsyncState carries the camera's result code; anything other than EDS_ERR_OK is
            // reported as failure.
            bool ok = Convert.ToUInt32(ar.AsyncState) == EDSDK.EDS_ERR_OK;
            MessageBox.Show(this, (ok ? StringTable.MSG_FINISH_FORMAT : StringTable.MSG_UNABLE_FORMAT).Replace("\\n", "\n"), StringTable.STR_APP_NAME);
            // Raised after the message box is closed, whether the format succeeded or failed.
            if (Formatted != null)
                Formatted(this, EventArgs.Empty);
        }
    }

    /// <summary>Card format window of the image browser; the work is CardFormat's.</summary>
    public class FormatCard : PlainDialog
    {
        private readonly CardFormat cardFormat = new CardFormat();

        public FormatCard() : base(StringTable.STR_FORMAT_CARD, new Size(320, 120))
        {
            cardFormat.Dock = DockStyle.Fill;
            // Closing on Formatted means the dialog also closes after a failed format.
            cardFormat.Formatted += (s, e) => Close();
            Controls.Add(cardFormat);
        }

        public void SetCameraController(CameraController cameraController)
        {
            cardFormat.SetCameraController(cameraController);
        }

        /// <summary>
        /// Name used as it stands; it passes the image straight to CardFormat.SlotImage.
        /// </summary>
        public Image tab1 { set { cardFormat.SlotImage = value; } }

        public int Slot { get { return cardFormat.Slot; } set { cardFormat.Slot = value; } }

        public EDSDK.EdsVolumeInfo TargetVolume { set { cardFormat.TargetVolume = value; } }
    }
}
