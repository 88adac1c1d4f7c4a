using System;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Modeless window of the power zoom panel. Keys pressed in it go to the owner through
    /// keyDownEventHandler/keyUpEventHandler (the live view hands T and W back through
    /// ExternKeyDown/ExternKeyUp); the speed list keeps its own keys while it has focus.
    /// </summary>
    public class LvPZCtrlDlg : Form
    {
        private readonly LvPZCtrlPanel lvPZCtrlPanel = new LvPZCtrlPanel();

        public event KeyEventHandler keyDownEventHandler = null;
        public event KeyEventHandler keyUpEventHandler = null;

        public LvPZCtrlDlg()
        {
            Text = StringTable.STR_PZA_TOOLTIP;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            ClientSize = lvPZCtrlPanel.Size;
            lvPZCtrlPanel.Dock = DockStyle.Fill;
            Controls.Add(lvPZCtrlPanel);
        }

        public void setCameraController(CameraController cameraController)
        {
            lvPZCtrlPanel.setCameraController(cameraController);
        }

        public void ExternKeyDown(object sender, KeyEventArgs e)
        {
            if (lvPZCtrlPanel.isAcceptExternKeyEvent())
                lvPZCtrlPanel.ExternKeyDown(sender, e);
        }

        public void ExternKeyUp(object sender, KeyEventArgs e)
        {
            if (lvPZCtrlPanel.isAcceptExternKeyEvent())
                lvPZCtrlPanel.ExternKeyUp(sender, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!lvPZCtrlPanel.isSpeedComboBoxFocused() && keyDownEventHandler != null)
                keyDownEventHandler(this, e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!lvPZCtrlPanel.isSpeedComboBoxFocused() && keyUpEventHandler != null)
                keyUpEventHandler(this, e);
        }

        /// <summary>A zoom driven by a held key stops when the window loses focus.</summary>
        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            lvPZCtrlPanel.informDeactive();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            lvPZCtrlPanel.closePanel();
        }
    }
}
