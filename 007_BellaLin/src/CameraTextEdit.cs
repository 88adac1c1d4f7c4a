using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Caption and text box for one text property of the camera (owner, artist, copyright). It
    /// shows the camera's text and Apply sends the edited one, if it changed.
    /// </summary>
    public class CameraTextEdit : UserControl
    {
        private CameraController cameraController;
        private readonly Label caption = new Label();
        protected readonly TextBox textBox = new TextBox();
        private string cameraText;
        private readonly uint propertyID;
        private readonly int param;
        private readonly string captionText;
        private readonly int maxBytes = 64;

        /// <summary>Edits text property propertyID (at param) of at most maxBytes bytes.</summary>
        public CameraTextEdit(uint propertyID, int param, string caption, int maxBytes) : this()
        {
            this.propertyID = propertyID;
            this.param = param;
            this.captionText = caption;
            this.maxBytes = maxBytes;
        }

        protected CameraTextEdit()
        {
            caption.AutoSize = true;
            caption.Location = new Point(0, 3);
            textBox.Location = new Point(0, 20);
            textBox.Width = 300;
            Controls.Add(caption);
            Controls.Add(textBox);
            Size = new Size(304, 44);
        }

        /// <summary>Property and caption; read when the controller is set, so subclasses may decide late.</summary>
        protected virtual uint PropertyID { get { return propertyID; } }
        protected virtual string Caption { get { return captionText; } }

        /// <summary>Longest text the camera takes, terminating zero included.</summary>
        protected virtual int MaxBytes { get { return maxBytes; } }

        public void SetCameraController(CameraController cameraController)
        {
            if (this.cameraController == null)
                cameraController.CameraModel.PropertyChanged += propertyChanged;
            this.cameraController = cameraController;
            caption.Text = Caption;
            textBox.MaxLength = MaxBytes - 1;
            cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropertyID, param));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && cameraController != null)
                cameraController.CameraModel.PropertyChanged -= propertyChanged;
            base.Dispose(disposing);
        }

        private void propertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A kept dialog, once closed, has no handle: it asks the camera again when shown.
            if (e.PropertyID != PropertyID || e.Param != param || !IsHandleCreated) return;
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(propertyChanged), new object[] { sender, e });
                return;
            }
            cameraText = e.Data as string ?? "";
            textBox.Text = cameraText;
        }

        /// <summary>Sends the text when it differs from the camera's.</summary>
        public void Apply()
        {
            if (cameraController != null && textBox.Text != cameraText)
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropertyID, param, MaxBytes, textBox.Text));
        }
    }

    /// <summary>Owner name of the camera.</summary>
    public class OwnerName : CameraTextEdit
    {
        protected override uint PropertyID { get { return EDSDKLib.EDSDK.PropID_OwnerName; } }
        protected override string Caption { get { return StringTable.STR_OWNERNAME; } }
        protected override int MaxBytes { get { return 32; } }
    }

    /// <summary>Copyright holder; as ArtistEdit (isArtist) the author.</summary>
    public class CopyrightEdit : CameraTextEdit
    {
        protected bool isArtist;

        protected override uint PropertyID { get { return isArtist ? EDSDKLib.EDSDK.PropID_Artist : EDSDKLib.EDSDK.PropID_Copyright; } }
        protected override string Caption { get { return isArtist ? StringTable.STR_ARTIST : StringTable.STR_COPYRIGHT; } }
    }
}
