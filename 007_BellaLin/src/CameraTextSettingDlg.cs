/*
 * Dialog base class that groups CameraTextEdit rows above an OK/Cancel row. A subclass adds its
 * rows with Add in its constructor. When the dialog is shown, each row receives the camera
 * controller, and OK applies every row before the dialog closes. Cancel closes without applying
 * anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Dialog of camera text properties: an explanation, one CameraTextEdit per property, OK and
    /// Cancel. The camera's texts are asked for each time it is shown; OK sends the changed ones.
    /// </summary>
    public class CameraTextSettingDlg : PlainDialog
    {
        /// <summary>
        /// The controller is handed to the rows in OnShown rather than at construction, so rows
        /// added by a subclass constructor receive it too.
        /// </summary>
        private readonly CameraController cameraController;
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel();
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel();
        /// <summary>
        /// Kept alongside panel.Controls so OK and OnShown reach only the edit rows, not the label
        /// or the buttons.
        /// </summary>
        private readonly List<CameraTextEdit> edits = new List<CameraTextEdit>();

        public CameraTextSettingDlg(CameraController cameraController, string title, string explanation) : base(title, Size.Empty)
        {
            this.cameraController = cameraController;

            panel.FlowDirection = FlowDirection.TopDown;
            panel.AutoSize = true;
            panel.Padding = new Padding(10);
            Label label = new Label();
            label.AutoSize = true;
            // Width is capped at 304 so long explanations wrap; a height of 0 leaves the height
            // unbounded.
            label.MaximumSize = new Size(304, 0);
            label.Text = explanation;
            panel.Controls.Add(label);

            buttons.AutoSize = true;
            Button ok = new Button();
            ok.Text = StringTable.STR_OK;
            ok.DialogResult = DialogResult.OK;
            // Apply runs for every row in the order they were added, before the dialog result
            // closes the form.
            ok.Click += (s, e) => edits.ForEach(t => t.Apply());
            Button cancel = new Button();
            cancel.Text = StringTable.STR_CANCEL;
            cancel.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            panel.Controls.Add(buttons);
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        protected void Add(CameraTextEdit edit)
        {
            edits.Add(edit);
            panel.Controls.Add(edit);
            // Moves the button row back to the last position after each added row, so OK/Cancel
            // stay at the bottom however many rows a subclass adds.
            panel.Controls.SetChildIndex(buttons, panel.Controls.Count - 1);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Runs on every showing, so rows are handed the controller again each time the dialog
            // opens.
            edits.ForEach(t => t.SetCameraController(cameraController));
        }
    }

    /// <summary>Owner (where the camera has one), author and copyright.</summary>
    public class UserNameSettingDlg : CameraTextSettingDlg
    {
        public UserNameSettingDlg(CameraController cameraController)
            : base(cameraController, StringTable.STR_COPYRIGHT_REGIST_SETTING, StringTable.STR_COPYRIGHT_REGIST_EXPLANATION)
        {
            if (cameraController.CameraModel.IsSupportOwnerName)
                Add(new OwnerName());
            Add(new ArtistEdit());
            Add(new CopyrightEdit());
        }
    }

    /// <summary>Captions the camera attaches to images it sends over the network, five of them.</summary>
    public class WFTCaptionDlg : CameraTextSettingDlg
    {
        public WFTCaptionDlg(CameraController cameraController)
            : base(cameraController, StringTable.STR_TRANSFER_CAPTION, StringTable.STR_WFT_CAPTION_REGIST_EXPLANATION)
        {
            // Indexes 0 to 4 are sent with the caption property, while the labels count from 1, so
            // index 0 is shown as caption 1.
            for (int i = 0; i < 5; i++)
                Add(new CameraTextEdit(EDSDKLib.EDSDK.PropID_TransferCaption, i, StringTable.STR_CAPTION + " " + (i + 1), 32));
        }
    }
}
