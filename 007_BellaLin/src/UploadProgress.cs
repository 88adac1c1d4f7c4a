using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Progress of a background music track being sent to the camera (BGMSettingDlg). The upload
    /// reports through ProgressCallback, which also hands back a press of Cancel; the setting
    /// dialog disposes this window when the upload ends.
    /// </summary>
    public class UploadProgress : PlainDialog
    {
        private readonly Label titleLabel = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private volatile bool cancel;

        public UploadProgress() : base(StringTable.STR_APP_NAME, new Size(320, 100))
        {
            ControlBox = false;
            titleLabel.Location = new Point(12, 10);
            titleLabel.AutoSize = true;
            progressBar.Location = new Point(12, 34);
            progressBar.Size = new Size(296, 20);
            Controls.Add(titleLabel);
            Controls.Add(progressBar);
            Button cancelButton = AddButton(StringTable.STR_CANCEL, 233, 66, DialogResult.None);
            cancelButton.Click += (s, e) => { cancel = true; cancelButton.Enabled = false; };
        }

        public string MusicTitle
        {
            set { titleLabel.Text = value; }
        }

        public int Percent
        {
            set { progressBar.Value = Math.Max(0, Math.Min(100, value)); }
        }

        /// <summary>Called on the upload's thread; outCancel is set once Cancel was pressed.</summary>
        public uint ProgressCallback(int inPercent, IntPtr inContext, ref bool outCancel)
        {
            outCancel = cancel;
            return EDSDKLib.EDSDK.EDS_ERR_OK;
        }
    }
}
