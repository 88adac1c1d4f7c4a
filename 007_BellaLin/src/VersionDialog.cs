/*
 * A fixed-size dialog showing the program's name and product version, with one OK button that both
 * Enter and Esc trigger.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>Shows the program's name and version.</summary>
    public class VersionDialog : PlainDialog
    {
        public VersionDialog() : base(StringTable.STR_APP_NAME, new Size(280, 90))
        {
            Label label = new Label();
            label.Location = new Point(12, 12);
            label.AutoSize = true;
            // ProductVersion comes from the assembly's version attributes.
            label.Text = StringTable.STR_APP_NAME + "  " + Application.ProductVersion;
            Controls.Add(label);
            AcceptButton = CancelButton = AddButton(StringTable.STR_OK, 193, 55, DialogResult.OK);
        }
    }
}
