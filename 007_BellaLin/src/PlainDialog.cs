using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Frame shared by the plain dialogs laid out in code: fixed border, no icon, centred on the
    /// owner, either of a given size or sized to its controls (an empty size); OK/Cancel on the
    /// bottom right.
    /// </summary>
    public class PlainDialog : Form
    {
        public PlainDialog(string title, Size clientSize)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            if (clientSize.IsEmpty)
            {
                AutoSize = true;
                AutoSizeMode = AutoSizeMode.GrowAndShrink;
            }
            else
            {
                ClientSize = clientSize;
            }
        }

        protected Button AddButton(string text, int x, int y, DialogResult result)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(x, y);
            button.DialogResult = result;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// OK and Cancel at the right end of row y. OK ends the dialog only when accept (if
        /// given) agrees.
        /// </summary>
        protected void AddOkCancel(int y, Func<bool> accept)
        {
            Button ok = AddButton(StringTable.STR_OK, ClientSize.Width - 168, y, accept == null ? DialogResult.OK : DialogResult.None);
            if (accept != null)
                ok.Click += (s, e) => { if (accept()) DialogResult = DialogResult.OK; };
            AcceptButton = ok;
            CancelButton = AddButton(StringTable.STR_CANCEL, ClientSize.Width - 87, y, DialogResult.Cancel);
        }
    }
}
