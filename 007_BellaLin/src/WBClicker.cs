/*
 * Lets a PictureBox act as a white-balance click target. While Enabled, a mouse press sends the
 * DoClickWBEvf command through the CameraController, and spoitCursor is shown while the pointer is
 * over the box.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    class WBClicker : IMouseListener
    {
        private PictureBox pictureBox;

        private CameraController cameraController;
        private bool enabled;

        private Cursor spoitCursor;
        private Cursor preCursor;

        public WBClicker(PictureBox pictureBox, CameraController cameraController)
        {
            this.pictureBox = pictureBox;
            this.cameraController = cameraController;
            // Builds the cursor from the spoitCursor resource bytes once and reuses it on every
            // MouseEnter.
            spoitCursor = new Cursor(new MemoryStream(Properties.Resources.spoitCursor));
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
            }
        }

        public void MouseDown(object sender, MouseEventArgs e)
        {
            if (Enabled)
            {
                // Passes the command by name to actionPerformed with parameter 0; the click
                // position in e is not sent.
                cameraController.actionPerformed("SendEvfCommand", new SendCommandEventArgs(EDSDK.CameraCommand_DoClickWBEvf, 0));
            }
        }

        public void MouseUp(object sender, MouseEventArgs e)
        {
        }

        public void MouseMove(object sender, MouseEventArgs e)
        {
        }

        public void MouseEnter(object sender, EventArgs e)
        {
            if (Enabled)
            {
                // Saves Cursor.Current so that MouseLeave can restore it; MouseLeave checks
                // Enabled again rather than reusing the result from here.
                preCursor = Cursor.Current;
                pictureBox.Cursor = spoitCursor;
            }
        }

        public void MouseLeave(object sender, EventArgs e)
        {
            if (Enabled)
            {
                pictureBox.Cursor = preCursor;
            }
        }
    }
}
