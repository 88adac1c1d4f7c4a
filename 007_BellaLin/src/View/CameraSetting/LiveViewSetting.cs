using System.Drawing;
using System.Windows.Forms;

namespace BellaLin.View.CameraSetting
{
    /// <summary>
    /// Live view page of the spanner tab: live view off or on, opened showing the camera's
    /// current live view mode (SetActiveControl).
    /// </summary>
    public class LiveViewSetting : UserControl
    {
        private readonly RadioButton off = new RadioButton();
        private readonly RadioButton on = new RadioButton();

        public LiveViewSetting()
        {
            off.Text = StringTable.STR_WIRELESS_FUNCTION_DISABLE;
            off.AutoSize = true;
            off.Location = new Point(10, 10);
            on.Text = StringTable.STR_WIRELESS_FUNCTION_ENABLE;
            on.AutoSize = true;
            on.Location = new Point(10, 36);
            Controls.Add(off);
            Controls.Add(on);
        }

        /// <summary>evfMode 0 is off; any other mode (stills or movie) is on.</summary>
        public void SetActiveControl(uint evfMode)
        {
            RadioButton current = evfMode == 0 ? off : on;
            current.Checked = true;
            ActiveControl = current;
        }
    }
}
