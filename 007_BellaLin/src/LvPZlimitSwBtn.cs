/*
 * A FAST/SLOW toggle whose checked state means SLOW. A click, or Enter pressed while the button
 * has focus, raises swChanged with 1 for SLOW and 0 for FAST. Disabling the control dims the
 * labels and the scale image, and shows the disabled picture that matches the current state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using CustomControl;
using EDSDKLib;
using BellaLin;

namespace BellaLin
{
    public partial class LvPZlimitSwBtn : UserControl
    {
        public event StateEventHandler swChanged;

        public LvPZlimitSwBtn()
        {
            this.InitializeComponent();
        }

        public void updateSwDisp(bool isSlow)
        {
            limitToggleBtn.Checked = isSlow;
        }

        private void LvPZlimitSwBtn_EnabledChanged(object sender, EventArgs e)
        {
            bool enabled = this.Enabled;

            label_fast.Enabled = enabled;
            label_slow.Enabled = enabled;
            img_scale.Enabled = enabled;

            if (!enabled)
            {
                if (limitToggleBtn.Checked)
                {
                    // The designer sets only the FAST disabled image, so the image is chosen from
                    // the current state before the button is disabled.
                    limitToggleBtn.ImageDisabled = LiveViewResource.EU_PZA_BTN_SW_SLOW_D;
                }
                else
                {
                    limitToggleBtn.ImageDisabled = LiveViewResource.EU_PZA_BTN_SW_FAST_D;
                }
            }
            limitToggleBtn.Enabled = enabled;
        }

        private void img_scale_Paint(object sender, PaintEventArgs e)
        {
            if ((img_scale.Image != null) && (!this.Enabled))
            {
                // While the control is disabled, the disabled scale image is painted over the
                // normal one.
                ControlPaint.DrawImageDisabled(e.Graphics, LiveViewResource.EU_PZA_SW_SCALE_D, 0, 0, this.BackColor);
            }
        }

        private void limitToggleBtn_Click(object sender, EventArgs e)
        {
            int isSlow = limitToggleBtn.Checked ? 1 : 0;

            if (swChanged != null)
            {
                swChanged(this, new StateEventArgs((uint)isSlow));
            }
        }

        private void limitToggleBtn_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Makes Enter count as an input key so it reaches KeyUp, which turns it into a
                // click.
                e.IsInputKey = true;
            }
        }

        private void limitToggleBtn_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                limitToggleBtn.PerformClick();
            }
        }
    }
}
