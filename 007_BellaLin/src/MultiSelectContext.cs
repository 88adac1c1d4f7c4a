/*
 * Small tool window that closes with Yes (select), No (clear) or Cancel. Yes and No come from the
 * two buttons' DialogResult. Escape, or moving the activation away from the window, gives Cancel.
 * Its position is manual, so the caller sets Location before showing it modally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Small pop-up at the pointer after a range of thumbnails was marked: Yes selects them for
    /// download, No clears them; leaving it (Escape, or clicking elsewhere) answers Cancel.
    /// </summary>
    public class MultiSelectContext : Form
    {
        private CameraController cameraController;

        public MultiSelectContext()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Text = StringTable.STR_DL_MULTIPLEIMAGES_OPERATIONS;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(180, 70);
            Button select = new Button();
            select.Text = StringTable.STR_DL_MULTIPLEIMAGES_SELECT;
            select.DialogResult = DialogResult.Yes;
            select.SetBounds(8, 8, 164, 24);
            Button clear = new Button();
            clear.Text = StringTable.STR_DL_MULTIPLEIMAGES_CLEAR;
            clear.DialogResult = DialogResult.No;
            clear.SetBounds(8, 38, 164, 24);
            Controls.Add(select);
            Controls.Add(clear);
            AcceptButton = select;
        }

        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
        }

        /// <summary>
        /// Escape is handled before the buttons see it. It sets Cancel, which closes the modal
        /// form, and returning true consumes the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            // Only fills in Cancel when no button has already set a result, so a Yes or No click
            // that deactivates the form is kept.
            if (DialogResult == DialogResult.None)
                DialogResult = DialogResult.Cancel;
        }
    }
}
