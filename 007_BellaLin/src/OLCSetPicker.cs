using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CustomControl;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Pop-up with one picture button per value the camera allows for a property, in rows of
    /// <c>columns</c> under a title. It behaves as OLCSetMeteringMode: focusing a button (wheel,
    /// keys) sends its value at once, a click on the focused button sends it and closes, a click
    /// on another closes, and a new list of allowed values closes the pop-up. The button images
    /// are CaptureResource bitmaps named by ImageName(value) + "_N", "_R" and "_C".
    /// </summary>
    public abstract class OLCSetPicker : OLCSetBase
    {
        protected CameraController cameraController;
        private readonly uint propertyID;
        private readonly Size buttonSize;
        private readonly int columns;
        private readonly AntiAliasLabel title = new AntiAliasLabel();
        private readonly List<BitmapButton> buttons = new List<BitmapButton>();
        private AsyncCallback callback;
        private object active;

        protected OLCSetPicker(uint propertyID, string title, Size buttonSize, int columns)
        {
            this.propertyID = propertyID;
            this.buttonSize = buttonSize;
            this.columns = columns;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(15, 15, 15);
            DoubleBuffered = true;
            this.title.ForeColor = Color.White;
            this.title.Location = new Point(7, 7);
            this.title.Size = new Size(columns * (buttonSize.Width + 2) - 2, 15);
            this.title.Text = title;
            this.title.TextAlign = ContentAlignment.MiddleCenter;
            this.title.UseCompatibleTextRendering = true;
            Controls.Add(this.title);
            Load += load;
            FormClosed += closed;
        }

        /// <summary>Values offered, in the camera's order.</summary>
        protected abstract IEnumerable<uint> Values();

        /// <summary>Value the camera has now.</summary>
        protected abstract uint Current();

        /// <summary>Resource name of the value's picture, without the state suffix.</summary>
        protected abstract string ImageName(uint value);

        /// <summary>Sends the picked value; the pop-up closes when callback is given and runs.</summary>
        protected virtual void Upload(uint value, AsyncCallback callback)
        {
            cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(propertyID, 0, 4, value), callback);
        }

        protected static IEnumerable<uint> List(EDSDK.EdsPropertyDesc desc)
        {
            for (int i = 0; i < desc.NumElements; i++)
                yield return (uint)desc.PropDesc[i];
        }

        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            cameraController.CameraModel.PropertyChanged += updateValue;
            cameraController.CameraModel.PropertyDescChanged += updateList;
        }

        private void load(object sender, EventArgs e)
        {
            if (cameraController == null) return;

            foreach (uint value in Values())
            {
                string name = ImageName(value);
                if (name == null) continue;
                int i = buttons.Count;
                BitmapButton b = new BitmapButton();
                b.BackColor = Color.Gray;
                b.Size = buttonSize;
                b.Location = new Point(7 + (i % columns) * (buttonSize.Width + 2), 26 + (i / columns) * (buttonSize.Height + 2));
                b.ImageNormal = image(name + "_N");
                b.ImageMouseOver = image(name + "_R");
                b.ImageFocused = image(name + "_C");
                b.TabIndex = i;
                b.Tag = value;
                b.MouseDown += mouseDown;
                buttons.Add(b);
                Controls.Add(b);
            }
            if (buttons.Count == 0)
            {
                Close();
                return;
            }
            int rows = (buttons.Count + columns - 1) / columns;
            ClientSize = new Size(14 + columns * (buttonSize.Width + 2) - 2, 33 + rows * (buttonSize.Height + 2) - 2);

            uint current = Current();
            foreach (BitmapButton b in buttons)
            {
                if ((uint)b.Tag == current)
                {
                    // The current value's button lands where the pop-up was placed.
                    Location = new Point(Location.X - b.Location.X, Location.Y - b.Location.Y);
                    ActiveControl = b;
                }
            }
            timer.Enabled = true;
            // Hooked after the first focus so that it sends nothing.
            foreach (BitmapButton b in buttons)
                b.Enter += onEnter;
        }

        private static Image image(string name)
        {
            return CaptureResource.ResourceManager.GetObject(name) as Image;
        }

        private void closed(object sender, FormClosedEventArgs e)
        {
            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
            }
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID != propertyID || !(e.Data is uint || e.Data is int)) return;
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                return;
            }
            uint value = e.Data is int ? (uint)(int)e.Data : (uint)e.Data;
            foreach (BitmapButton b in buttons)
            {
                if ((uint)b.Tag == value)
                {
                    // A change made on the camera is not sent back to it.
                    b.Enter -= onEnter;
                    b.Focus();
                    b.Enter += onEnter;
                    break;
                }
            }
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID != propertyID) return;
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                return;
            }
            Close();
        }

        private void mouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) return;
            callback = closeWindow;
            // Another button's value was sent when it got focus, so the pop-up just closes.
            if (active == sender)
                upload(sender, EventArgs.Empty);
            else
                Close();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            SelectNextControl(ActiveControl, e.Delta < 0, true, true, true);
        }

        private void onEnter(object sender, EventArgs e)
        {
            active = sender;
            BeginInvoke(new EventHandler(upload), new object[] { sender, e });
        }

        private void upload(object sender, EventArgs e)
        {
            if (cameraController == null) return;
            uint value = (uint)((Control)sender).Tag;
            foreach (uint v in Values())
            {
                if (v == value)
                {
                    Upload(value, callback);
                    callback = null;
                    return;
                }
            }
        }
    }
}
