using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Window of the set-up panel's firmware update. The work is FirmwareUpdate's; its return to
    /// the menu closes the window.
    /// </summary>
    public class FirmwareUpdateDlg : PlainDialog
    {
        private readonly FirmwareUpdate firmwareUpdate = new FirmwareUpdate();

        public FirmwareUpdateDlg() : base(StringTable.STR_FIRMWARE_UPDATE_SETTING, Size.Empty)
        {
            BackColor = Color.FromArgb(87, 87, 87);
            AutoSize = false;
            ClientSize = firmwareUpdate.Size;
            firmwareUpdate.Dock = DockStyle.Fill;
            firmwareUpdate.BackToMenu += (s, e) => Close();
            Controls.Add(firmwareUpdate);
        }

        /// <summary>Largest free card space, handed on to FirmwareUpdate.</summary>
        public ulong freeSpace
        {
            set { firmwareUpdate.freeSpace = value; }
        }

        public void setCameraController(CameraController cameraController)
        {
            firmwareUpdate.setCameraController(cameraController);
            // FirmwareUpdate shows the version and enables its button from these answers.
            foreach (uint id in new uint[] { EDSDK.PropID_FirmwareVersion, EDSDK.PropID_Evf_OutputDevice, EDSDK.PropID_CurrentStorage })
                cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(id, 0));
        }
    }
}
