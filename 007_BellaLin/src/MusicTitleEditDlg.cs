using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Title of a background music track for the camera: printable ASCII, at most 25 characters
    /// (what BGMSettingDlg accepts from a file name). The file it belongs to is shown above.
    /// </summary>
    public class MusicTitleEditDlg : PlainDialog
    {
        private readonly Label fileLabel = new Label();
        private readonly TextBox titleBox = new TextBox();

        public MusicTitleEditDlg() : base(StringTable.STR_TRACKNAME, new Size(320, 100))
        {
            fileLabel.Location = new Point(12, 10);
            fileLabel.AutoSize = true;
            titleBox.Location = new Point(12, 32);
            titleBox.Width = 296;
            titleBox.MaxLength = 25;
            // Keys outside printable ASCII (other than editing keys) are dropped.
            titleBox.KeyPress += (s, e) => e.Handled = !EDSDKLib.EDSDK.IsEffectiveOfCaption(e.KeyChar);
            Controls.Add(fileLabel);
            Controls.Add(titleBox);
            AddOkCancel(66, () => titleBox.Text.Trim().Length > 0 && isAscii(titleBox.Text));
        }

        public string Filename
        {
            set { fileLabel.Text = value; }
        }

        public string MusicTitle
        {
            get { return titleBox.Text; }
            set { titleBox.Text = value; }
        }

        /// <summary>Pasted text is checked too.</summary>
        private static bool isAscii(string text)
        {
            foreach (char c in text)
                if (c < 0x20 || c > 0x7E) return false;
            return true;
        }
    }
}
