/*
 * Hosts the grid customization panel and relays its activity outward: panel changes are re-raised
 * through the public customGridValueChanged delegate, Space key presses through GridCustomKeyDown
 * and GridCustomKeyUp, and btnColor closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace BellaLin
{
    public partial class LVGridCustomDlg : Form
    {
        public EventHandler customGridValueChanged = null;

        public LVGridCustomDlg()
        {
            InitializeComponent();

            // Hooked after InitializeComponent so the panel already exists; without it, listeners
            // of customGridValueChanged never hear of panel changes.
            this.lvGridCustomCtrlPanel1.customGridValueChanged += new EventHandler(customGridDispChanged);
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void customGridDispChanged(object sender, EventArgs args)
        {
            if (this.customGridValueChanged != null)
            {
                this.customGridValueChanged(sender, args);
            }
        }

        public event KeyEventHandler GridCustomKeyDown = null;
        public event KeyEventHandler GridCustomKeyUp = null;

        /// <summary>
        /// KeyPreview is on, so Space arrives here even while a child control has focus; other keys
        /// are not relayed.
        /// </summary>
        private void LVGirdCustomDlg_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                if (this.GridCustomKeyDown != null)
                {
                    this.GridCustomKeyDown(sender, e);
                }
            }
        }

        private void LVGirdCustomDlg_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                if (this.GridCustomKeyUp != null)
                {
                    this.GridCustomKeyUp(sender, e);
                }
            }
        }
    }
}
