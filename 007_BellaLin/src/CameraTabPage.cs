using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Setting page shown in place of a camera tab's menu: a title on top and a button at
    /// returnTop that goes back to the menu (BackToMenu).
    /// </summary>
    public class CameraTabPage : UserControl
    {
        public event EventHandler BackToMenu;

        public CameraTabPage(string title, int returnTop)
        {
            Label label = new Label();
            label.Text = title;
            label.ForeColor = Color.White;
            label.Location = new Point(8, 4);
            label.AutoSize = true;
            Button btnReturn = new Button();
            btnReturn.Text = StringTable.STR_OK;
            btnReturn.Location = new Point(8, returnTop);
            btnReturn.BackColor = Color.FromArgb(62, 62, 62);
            btnReturn.ForeColor = Color.White;
            btnReturn.Click += (s, e) => { if (BackToMenu != null) BackToMenu(this, EventArgs.Empty); };
            Controls.Add(label);
            Controls.Add(btnReturn);
        }
    }
}
