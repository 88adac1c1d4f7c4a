/*
 * Lets the user edit the live-view guide line settings in AppSettings.Default. OnLoad copies the
 * color, line width, rate switch and width and height rates into the controls, btnOK_Click writes
 * them back and calls Save, and Cancel closes without writing. The chosen color waits in
 * colorPicBox.BackColor until OK. chageRate tracks whether either rate spinner changed since load
 * and is exposed through IsChangeRate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    public partial class LvGuideRateDlg : Form
    {
        /// <summary>
        /// Reset at the end of OnLoad because assigning the saved rates there can raise
        /// ValueChanged.
        /// </summary>
        bool chageRate;

        public LvGuideRateDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reports spinner edits, not saving: it stays true after Cancel.
        /// </summary>
        public bool IsChangeRate { get { return chageRate; } }

        /// <summary>
        /// 画面開いたときに設定値でRGB表示
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // AppSettingsから現在のガイドライン設定取ってきてRGBを表示する。
            this.colorPicBox.BackColor = AppSettings.Default.LvGuideLineColor;
            // Value throws ArgumentOutOfRangeException if a stored setting is outside the
            // spinner's range: 1 to 10 here, 1 to 9999 for the rates.
            this.numericUpDown_width.Value = AppSettings.Default.LvGuideLineWidth;
            this.guideLineRateOn.Checked = AppSettings.Default.LvGuideLineRateOn;
            this.numericUpDown_rate_w.Value = AppSettings.Default.LvGuideLineWRate;
            this.numericUpDown_rate_h.Value = AppSettings.Default.LvGuideLineHRate;

            // Needed besides the CheckedChanged handler, since assigning false to an unchecked box
            // raises no event.
            numericUpDown_rate_w.Enabled = guideLineRateOn.Checked;
            numericUpDown_rate_h.Enabled = guideLineRateOn.Checked;

            chageRate = false;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            if (guideLineColorDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Only the preview changes here; the setting is written on OK.
                this.colorPicBox.BackColor = guideLineColorDialog.Color;          //新しい色のを表示する
            }
        }

        private void guideLineRateOn_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown_rate_w.Enabled = guideLineRateOn.Checked;
            numericUpDown_rate_h.Enabled = guideLineRateOn.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // ガイドラインのRGB値をAppSettingsに格納する。
            AppSettings.Default.LvGuideLineColor = this.colorPicBox.BackColor;
            AppSettings.Default.LvGuideLineWidth = (int)this.numericUpDown_width.Value;
            AppSettings.Default.LvGuideLineRateOn = this.guideLineRateOn.Checked;
            // AwayFromZero rounding turns 12.5 into 13, where default banker's rounding would give
            // 12.
            AppSettings.Default.LvGuideLineWRate = Math.Round(this.numericUpDown_rate_w.Value, 0, MidpointRounding.AwayFromZero);
            AppSettings.Default.LvGuideLineHRate = Math.Round(this.numericUpDown_rate_h.Value, 0, MidpointRounding.AwayFromZero);
            AppSettings.Default.Save();
            this.Close();
        }

        private void numericUpdownInt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits and backspace (0x08) pass; setting Handled drops anything else, such as
            // '-' or '.'.
            if (('0' <= e.KeyChar) && (e.KeyChar <= '9'))
            {
                // 数字の場合何もしない
            }
            else if (e.KeyChar == 0x08)
            {
                // BackStapceの場合何もしない
            }
            else
            {
                e.Handled = true;               
            }
        }

        private void numericUpDown_Leave(object sender, EventArgs e)
        {
            NumericUpDown upDown = (NumericUpDown)sender;
            // 値が０になるとTextがから文字になってしまうので復元する
            if (upDown.Text == string.Empty)
            {
                // Shows the spinner's unchanged Value again instead of a blank box.
                upDown.Text = upDown.Value.ToString();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void numericUpDown_rate_w_ValueChanged(object sender, EventArgs e)
        {
            this.chageRate = true;
        }

        private void numericUpDown_rate_h_ValueChanged(object sender, EventArgs e)
        {
            this.chageRate = true;
        }
    }
}
