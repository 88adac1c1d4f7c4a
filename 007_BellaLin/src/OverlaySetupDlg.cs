/*
 * Lets the user choose between two overlay modes kept in AppSettings.Default.OverlayMode. Load
 * shows the stored value on the radio buttons, and FormClosed writes the choice back.
 */
using System;
using System.Windows.Forms;
using System.Management;


namespace BellaLin
{
    public partial class OverlaySetupDlg : Form
    {
        public OverlaySetupDlg()
        {
            InitializeComponent();
        }

        private void OverlaySetupDlg_Load(object sender, EventArgs e)
        {

            // Only 1 checks the app-end button; 0 or any other value checks the forever button.
            if (AppSettings.Default.OverlayMode == 1)
            {
                radioButtonAppEnd.Checked = true;
            }
            else
            {
                radioButtonForever.Checked = true;
            }
        }

        private void OverlaySetupDlg_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Writes only 0 or 1, so any other stored value becomes 0 on close.
            if (radioButtonAppEnd.Checked)
            {
                AppSettings.Default.OverlayMode = 1;
            }
            else
            {
                AppSettings.Default.OverlayMode = 0;
            }
        }
    }
}
