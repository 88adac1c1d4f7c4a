/*
 * Edits the diagonal-line settings held in AppSettings.Default. The constructor copies the stored
 * line count, colour and four show flags into the controls, and each control's change handler
 * writes its value back and saves at once. The four reset buttons return one line's top/bottom or
 * left/right pair to 0.125 or its mirror 0.875. Because KeyPreview is on, Space key presses reach
 * the form first and are raised again to subscribers of the two public events.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace BellaLin
{
    public partial class LVDiagonalCustomDlg : Form
    {
        /// <summary>
        /// Static, so every dialog instance shares it; nothing shown here changes it from 0, and it
        /// is read through AngleOrign.
        /// </summary>
        private static int angleOrign = 0;
        /// <summary>
        /// Default position for the first vertical and horizontal lines; the second lines use its
        /// mirror, 1 - 0.125 = 0.875.
        /// </summary>
        private const float resetVal = 0.125f;

        public static int AngleOrign
        {
            get { return angleOrign; }
        }


        // KeyDown/KeyUp イベントハンドラ
        public event KeyEventHandler DiagonalCustomKeyDown;
        public event KeyEventHandler DiagonalCustomKeyUp;

        /// <summary>
        /// InitializeComponent wires the handlers, so each assignment below that differs from the
        /// designer default (count 1, boxes unchecked) fires its handler, which writes the same
        /// value back and saves.
        /// </summary>
        public LVDiagonalCustomDlg()
        {
            InitializeComponent();
            numericLineNum.Value = AppSettings.Default.LvDiagonalLineNum;
            colorPicBox.BackColor = AppSettings.Default.LvDiagonalColor;
            checkBoxV1.Checked = AppSettings.Default.LvDiagonalShowV1;
            checkBoxV2.Checked = AppSettings.Default.LvDiagonalShowV2;
            checkBoxH1.Checked = AppSettings.Default.LvDiagonalShowH1;
            checkBoxH2.Checked = AppSettings.Default.LvDiagonalShowH2;
        }

        private void LVGirdCustomDlg_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only Space is forwarded, and the null check skips raising the event when nobody has
            // subscribed.
            if (e.KeyCode == Keys.Space && DiagonalCustomKeyDown != null) {
                DiagonalCustomKeyDown(sender, e);
            }
        }
        private void LVGirdCustomDlg_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space && DiagonalCustomKeyUp != null) {
                DiagonalCustomKeyUp(sender, e);
            }
        }

        private void LVDiagonalCustomDlg_Load(object sender, EventArgs e)
        {
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = AppSettings.Default.LvDiagonalColor;
            // Cancel leaves both the swatch and the stored colour unchanged.
            if (dlg.ShowDialog(this) == DialogResult.OK) {
                colorPicBox.BackColor = dlg.Color;
                AppSettings.Default.LvDiagonalColor = colorPicBox.BackColor;
                AppSettings.Default.Save();
            }
        }

        private void numericValueChanged(object sender, EventArgs e)
        {
            // The designer limits the control to 1–10, so the cast to uint never sees a negative
            // value; Save runs whatever the sender is.
            if ((object)numericLineNum == sender) AppSettings.Default.LvDiagonalLineNum = (uint)numericLineNum.Value;
            AppSettings.Default.Save();
        }

        private void checkBoxV1_CheckedChanged(object sender, EventArgs e)
        {
            AppSettings.Default.LvDiagonalShowV1 = checkBoxV1.Checked;
            AppSettings.Default.Save();
        }

        private void checkBoxV2_CheckedChanged(object sender, EventArgs e)
        {
            AppSettings.Default.LvDiagonalShowV2 = checkBoxV2.Checked;
            AppSettings.Default.Save();
        }

        private void checkBoxH1_CheckedChanged(object sender, EventArgs e)
        {
            AppSettings.Default.LvDiagonalShowH1 = checkBoxH1.Checked;
            AppSettings.Default.Save();
        }

        private void checkBoxH2_CheckedChanged(object sender, EventArgs e)
        {
            AppSettings.Default.LvDiagonalShowH2 = checkBoxH2.Checked;
            AppSettings.Default.Save();
        }

        private void btnV1Reset_Click(object sender, EventArgs e)
        {
            AppSettings.Default.LvDiagonalV1T = resetVal;
            AppSettings.Default.LvDiagonalV1B = resetVal;
        }

        private void btnV2Reset_Click(object sender, EventArgs e)
        {
            AppSettings.Default.LvDiagonalV2T = 0.875f;
            AppSettings.Default.LvDiagonalV2B = 0.875f;
        }

        private void btnH1Reset_Click(object sender, EventArgs e)
        {
            AppSettings.Default.LvDiagonalH1L = resetVal;
            AppSettings.Default.LvDiagonalH1R = resetVal;
        }

        private void btnH2Reset_Click(object sender, EventArgs e)
        {
            AppSettings.Default.LvDiagonalH2L = 0.875f;
            AppSettings.Default.LvDiagonalH2R = 0.875f;
        }

    }
}
