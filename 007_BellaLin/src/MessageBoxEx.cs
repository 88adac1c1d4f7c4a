/*
 * Rebuilds the standard message box as a modal form made of an icon, a label that wraps to 400
 * pixels, and a row of buttons laid out right to left. Setting MessageText moves the buttons below
 * the label. Setting Buttons rebuilds them and sets which one answers Enter and which answers
 * Escape. The static Show fills, shows and disposes a box in one call, and callers that need to
 * close it themselves create an instance instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Message box that is a Form of its own, so its owner can keep a reference and close it from
    /// code (the flash windows close it when the camera's state moves on).
    /// </summary>
    public class MessageBoxEx : PlainDialog
    {
        private readonly PictureBox iconBox = new PictureBox();
        private readonly Label label = new Label();
        private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();

        public MessageBoxEx() : base("", Size.Empty)
        {
            Padding = new Padding(12);

            iconBox.Size = new Size(32, 32);
            iconBox.Location = new Point(12, 12);
            label.AutoSize = true;
            label.MaximumSize = new Size(400, 0);
            label.Location = new Point(56, 12);
            buttonPanel.AutoSize = true;
            // Right-to-left flow means the first button added ends up at the right edge, which is
            // why addButtons adds them in reverse.
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonPanel.Location = new Point(56, 56);

            Controls.Add(iconBox);
            Controls.Add(label);
            Controls.Add(buttonPanel);
            // Defaults to a single OK button, so a box whose Buttons is never set can still be
            // closed.
            Buttons = MessageBoxButtons.OK;
        }

        public string Caption
        {
            get { return Text; }
            set { Text = value; }
        }

        public string MessageText
        {
            get { return label.Text; }
            set
            {
                label.Text = value;
                // Moves the buttons just under the wrapped text but never above y = 56. A label
                // ending at 80 puts them at 92; a one-line label leaves them at 56.
                buttonPanel.Top = Math.Max(56, label.Bottom + 12);
            }
        }

        private MessageBoxIcon messageIcon;
        public MessageBoxIcon MessageIcon
        {
            get { return messageIcon; }
            set
            {
                messageIcon = value;
                switch (value)
                {
                    // Each assignment makes a new bitmap from the system icon; any value other
                    // than the four listed clears the image.
                    case MessageBoxIcon.Warning: iconBox.Image = SystemIcons.Warning.ToBitmap(); break;
                    case MessageBoxIcon.Error: iconBox.Image = SystemIcons.Error.ToBitmap(); break;
                    case MessageBoxIcon.Question: iconBox.Image = SystemIcons.Question.ToBitmap(); break;
                    case MessageBoxIcon.Information: iconBox.Image = SystemIcons.Information.ToBitmap(); break;
                    default: iconBox.Image = null; break;
                }
            }
        }

        private MessageBoxButtons buttons;
        public MessageBoxButtons Buttons
        {
            get { return buttons; }
            set
            {
                buttons = value;
                buttonPanel.Controls.Clear();
                // Both are cleared first, because they would otherwise still point to the buttons
                // that were just removed. A value matched by no case leaves no buttons and no
                // accept or cancel button.
                AcceptButton = CancelButton = null;
                switch (value)
                {
                    case MessageBoxButtons.OK: addButtons(DialogResult.OK); break;
                    case MessageBoxButtons.OKCancel: addButtons(DialogResult.OK, DialogResult.Cancel); break;
                    case MessageBoxButtons.YesNo: addButtons(DialogResult.Yes, DialogResult.No); break;
                    case MessageBoxButtons.YesNoCancel: addButtons(DialogResult.Yes, DialogResult.No, DialogResult.Cancel); break;
                    case MessageBoxButtons.RetryCancel: addButtons(DialogResult.Retry, DialogResult.Cancel); break;
                    case MessageBoxButtons.AbortRetryIgnore: addButtons(DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore); break;
                }
            }
        }

        /// <summary>
        /// OK and Cancel are labelled from the string table; the other answers carry their
        /// DialogResult name.
        /// </summary>
        private void addButtons(params DialogResult[] results)
        {
            // The flow runs right to left, so the buttons are added last first.
            for (int i = results.Length - 1; i >= 0; i--)
            {
                DialogResult result = results[i];
                Button b = new Button();
                b.DialogResult = result;
                // Answers other than OK and Cancel show their enum name, for example "Retry" or
                // "Abort".
                b.Text = result == DialogResult.OK ? StringTable.STR_OK : result == DialogResult.Cancel ? StringTable.STR_CANCEL : result.ToString();
                buttonPanel.Controls.Add(b);
            }
            // For YesNoCancel the loop adds Cancel, No, Yes, so Controls[0] is Cancel and the last
            // control is Yes: Enter gives the first answer and Escape the last. With OK alone,
            // both are the same button.
            AcceptButton = (IButtonControl)buttonPanel.Controls[buttonPanel.Controls.Count - 1];
            CancelButton = (IButtonControl)buttonPanel.Controls[0];
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The using block disposes the form once ShowDialog has returned its result.
            using (MessageBoxEx box = new MessageBoxEx())
            {
                box.MessageText = text;
                box.Caption = caption;
                box.Buttons = buttons;
                box.MessageIcon = icon;
                return box.ShowDialog();
            }
        }
    }
}
