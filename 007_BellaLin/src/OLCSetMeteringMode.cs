/*
 * A popup offers up to four metering-mode buttons in a row, drawn with images chosen by mode code,
 * and sends the picked mode to the camera. Load fills the buttons from the camera's allowed list,
 * moves the form so the current mode sits under the pointer, and then attaches Enter handlers;
 * focusing a button defers upload, which sends a "setproperty" request. Camera echoes refocus the
 * matching button with the Enter handler detached, so they are not sent back, and a change in the
 * allowed list closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CustomControl;
using EDSDKLib;

namespace BellaLin {
    public partial class OLCSetMeteringMode : OLCSetBase {
        public OLCSetMeteringMode() {
            InitializeComponent();
            // Fixed designer buttons; only the first NumElements entries of the camera's list can
            // be shown.
            buttons = new BitmapButton[] { btnMetering0, btnMetering1, btnMetering2, btnMetering3 };
            // Each entry holds the normal, mouse-over and focused images for a mode code; codes
            // not in this table are never given a button.
            images = new Dictionary<uint, Image[]>();
            images.Add(1, new Image[] { CaptureResource.EU_METERING_SET_SPOT_N, CaptureResource.EU_METERING_SET_SPOT_R, CaptureResource.EU_METERING_SET_SPOT_C });
            images.Add(3, new Image[] { CaptureResource.EU_METERING_SET_EVALUTION_N, CaptureResource.EU_METERING_SET_EVALUTION_R, CaptureResource.EU_METERING_SET_EVALUTION_C });
            images.Add(4, new Image[] { CaptureResource.EU_METERING_SET_POINT_N, CaptureResource.EU_METERING_SET_POINT_R, CaptureResource.EU_METERING_SET_POINT_C });
            images.Add(5, new Image[] { CaptureResource.EU_METERING_SET_CENTER_N, CaptureResource.EU_METERING_SET_CENTER_R, CaptureResource.EU_METERING_SET_CENTER_C });
            antiAliasLabel1.Text = StringTable.STR_METERING_MODE;
        }
        private CameraController cameraController = null;
        /// <summary>
        /// Camera's current mode as last seen; updateButton refocuses the button whose code matches
        /// it.
        /// </summary>
        private uint currentValue;
        private BitmapButton[] buttons;
        private Dictionary<uint, Image[]> images;

        /// <summary>
        /// Must run before Load, which returns early without a controller;
        /// OLCSetMeteringMode_Closed removes both handlers.
        /// </summary>
        public void SetCameraController(CameraController cameraController) {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
        }

        private void OLCSetMeteringMode_Load(object sender, EventArgs e) {
            if (cameraController == null) return;

            updateButton();

            uint current = cameraController.CameraModel.MeteringMode;
            foreach (BitmapButton b in buttons) {
                if (b.Tag != null && (uint)b.Tag == current) {
                    // Subtracting the button's offset places that button where the form's corner
                    // was, under the pointer.
                    Location = new Point(this.Location.X - b.Location.X, this.Location.Y - b.Location.Y);
                    this.ActiveControl = b;
                }
            }
            currentValue = current;

            timer.Enabled = true;

            // Removing before adding keeps exactly one handler per button; they are attached after
            // the initial focus is set.
            foreach (BitmapButton b in buttons) {
                b.Enter -= new EventHandler(onEnter);
                b.Enter += new EventHandler(onEnter);
            }
        }

        private void OLCSetMeteringMode_Closed(object sender, FormClosedEventArgs e) {
            if (cameraController != null) {
                cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
                cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);
            }
        }
        private void updateValue(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyID == EDSDK.PropID_MeteringMode) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                } else {
                    foreach (BitmapButton b in buttons) {
                        if (b.Tag != null && (uint)b.Tag == (uint)e.Data) {
                            // Detaching onEnter around Focus keeps a camera-driven selection from
                            // being uploaded back to the camera.
                            b.Enter -= new EventHandler(onEnter);
                            b.Focus();
                            currentValue = (uint)e.Data;
                            b.Enter += new EventHandler(onEnter);
                            break;
                        }
                    }
                }
            }
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e) {
            if (e.PropertyID == EDSDK.PropID_MeteringMode) {
                if (InvokeRequired) {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                } else {
                    Close();
                }
            }
        }


        private void updateButton() {
            EDSDK.EdsPropertyDesc desc = cameraController.CameraModel.MeteringModeDesc;
            if (desc.NumElements == 0) {
                Close();
                return;
            }

            // A listed code with no images leaves its button as it was; buttons past the list are
            // cleared, untagged and hidden.
            for (int i = 0; i < buttons.Length; i++) {
                if (i < desc.NumElements) {
                    uint value = (uint)desc.PropDesc[i];
                    if (images.ContainsKey(value)) {
                        Image[] img = images[value];
                        buttons[i].ImageNormal = img[0];
                        buttons[i].ImageMouseOver = img[1];
                        buttons[i].ImageFocused = img[2];
                        buttons[i].Tag = value;
                        buttons[i].Visible = true;
                        buttons[i].Invalidate();
                        if (value == currentValue) {
                            buttons[i].Focus();
                        }
                    }
                } else {
                    buttons[i].ImageNormal = null;
                    buttons[i].ImageMouseOver = null;
                    buttons[i].ImageFocused = null;
                    buttons[i].Tag = null;
                    buttons[i].Visible = false;
                }
            }
        }

		private AsyncCallback callback = null;

		/// <summary>
		/// A left click on the button that already has focus sends its value with the closeWindow
		/// callback; a click on any other button closes the form without sending.
		/// </summary>
		protected void mouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                return;
            }
            callback = new AsyncCallback(closeWindow);
			if (active == sender) {
				upload(sender, EventArgs.Empty);
			} else {
				Close();
			}
        }

		/// <summary>
		/// Unlike the ISO list, wheel focus wraps around, since the last SelectNextControl argument
		/// is true.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);
			SelectNextControl(ActiveControl, (e.Delta < 0), true, true, true);
		}

		private object active = null;
		private void onEnter(object sender, EventArgs e) {
            active = sender;
            this.BeginInvoke(new EventHandler(upload), new object[] { sender, e });
        }

        /// <summary>
        /// Sends whenever the tag is in the allowed list, even if it equals the current mode; the
        /// callback is used once and cleared.
        /// </summary>
        private void upload(object sender, EventArgs e) {
            if (cameraController == null) return;
            BitmapButton button = (BitmapButton)sender;
			if (button.Tag == null)
				return;
            uint value = (uint)button.Tag;
            EDSDK.EdsPropertyDesc desc = cameraController.CameraModel.MeteringModeDesc;
            for (int i = 0; i < desc.NumElements; i++) {
                if (value == desc.PropDesc[i]) {
                    cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_MeteringMode, 0, 4, value), callback);
					callback = null;
                    return;
                }
            }
        }

		/// <summary>
		/// Lays out four 47×32 buttons side by side at x 7, 56, 105 and 154 under the title label,
		/// all routed to mouseDown.
		/// </summary>
		private void InitializeComponent() {
			this.btnMetering0 = new CustomControl.BitmapButton();
			this.btnMetering1 = new CustomControl.BitmapButton();
			this.btnMetering2 = new CustomControl.BitmapButton();
			this.btnMetering3 = new CustomControl.BitmapButton();
			this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
			this.SuspendLayout();
			//
			// btnMetering0
			//
			this.btnMetering0.BackColor = System.Drawing.Color.Gray;
			this.btnMetering0.FlatAppearance.BorderSize = 0;
			this.btnMetering0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMetering0.ForeColor = System.Drawing.Color.Transparent;
			this.btnMetering0.Image = null;
			this.btnMetering0.ImageClicked = null;
			this.btnMetering0.ImageDisabled = null;
			this.btnMetering0.ImageFocused = null;
			this.btnMetering0.ImageMask = null;
			this.btnMetering0.ImageMouseOver = null;
			this.btnMetering0.ImageNormal = null;
			this.btnMetering0.Location = new System.Drawing.Point(7, 26);
			this.btnMetering0.Name = "btnMetering0";
			this.btnMetering0.Size = new System.Drawing.Size(47, 32);
			this.btnMetering0.TabIndex = 0;
			this.btnMetering0.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnMetering0.TransparentColor = System.Drawing.Color.Empty;
			this.btnMetering0.UseVisualStyleBackColor = false;
			this.btnMetering0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
			//
			// btnMetering1
			//
			this.btnMetering1.BackColor = System.Drawing.Color.Gray;
			this.btnMetering1.FlatAppearance.BorderSize = 0;
			this.btnMetering1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMetering1.ForeColor = System.Drawing.Color.Transparent;
			this.btnMetering1.Image = null;
			this.btnMetering1.ImageClicked = null;
			this.btnMetering1.ImageDisabled = null;
			this.btnMetering1.ImageFocused = null;
			this.btnMetering1.ImageMask = null;
			this.btnMetering1.ImageMouseOver = null;
			this.btnMetering1.ImageNormal = null;
			this.btnMetering1.Location = new System.Drawing.Point(56, 26);
			this.btnMetering1.Name = "btnMetering1";
			this.btnMetering1.Size = new System.Drawing.Size(47, 32);
			this.btnMetering1.TabIndex = 1;
			this.btnMetering1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnMetering1.TransparentColor = System.Drawing.Color.Empty;
			this.btnMetering1.UseVisualStyleBackColor = false;
			this.btnMetering1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
			//
			// btnMetering2
			//
			this.btnMetering2.BackColor = System.Drawing.Color.Gray;
			this.btnMetering2.FlatAppearance.BorderSize = 0;
			this.btnMetering2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMetering2.ForeColor = System.Drawing.Color.Transparent;
			this.btnMetering2.Image = null;
			this.btnMetering2.ImageClicked = null;
			this.btnMetering2.ImageDisabled = null;
			this.btnMetering2.ImageFocused = null;
			this.btnMetering2.ImageMask = null;
			this.btnMetering2.ImageMouseOver = null;
			this.btnMetering2.ImageNormal = null;
			this.btnMetering2.Location = new System.Drawing.Point(105, 26);
			this.btnMetering2.Name = "btnMetering2";
			this.btnMetering2.Size = new System.Drawing.Size(47, 32);
			this.btnMetering2.TabIndex = 2;
			this.btnMetering2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnMetering2.TransparentColor = System.Drawing.Color.Empty;
			this.btnMetering2.UseVisualStyleBackColor = false;
			this.btnMetering2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
			//
			// btnMetering3
			//
			this.btnMetering3.BackColor = System.Drawing.Color.Gray;
			this.btnMetering3.FlatAppearance.BorderSize = 0;
			this.btnMetering3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnMetering3.ForeColor = System.Drawing.Color.Transparent;
			this.btnMetering3.Image = null;
			this.btnMetering3.ImageClicked = null;
			this.btnMetering3.ImageDisabled = null;
			this.btnMetering3.ImageFocused = null;
			this.btnMetering3.ImageMask = null;
			this.btnMetering3.ImageMouseOver = null;
			this.btnMetering3.ImageNormal = null;
			this.btnMetering3.Location = new System.Drawing.Point(154, 26);
			this.btnMetering3.Name = "btnMetering3";
			this.btnMetering3.Size = new System.Drawing.Size(47, 32);
			this.btnMetering3.TabIndex = 3;
			this.btnMetering3.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.btnMetering3.TransparentColor = System.Drawing.Color.Empty;
			this.btnMetering3.UseVisualStyleBackColor = false;
			this.btnMetering3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
			//
			// antiAliasLabel1
			//
			this.antiAliasLabel1.ForeColor = System.Drawing.Color.White;
			this.antiAliasLabel1.Location = new System.Drawing.Point(7, 7);
			this.antiAliasLabel1.Name = "antiAliasLabel1";
			this.antiAliasLabel1.Size = new System.Drawing.Size(193, 15);
			this.antiAliasLabel1.TabIndex = 0x21;
			this.antiAliasLabel1.Text = "antiAliasLabel1";
			this.antiAliasLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.antiAliasLabel1.UseCompatibleTextRendering = true;
			//
			// OLCSetMeteringMode
			//
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
			this.ClientSize = new System.Drawing.Size(207, 65);
			this.Controls.Add(this.antiAliasLabel1);
			this.Controls.Add(this.btnMetering3);
			this.Controls.Add(this.btnMetering2);
			this.Controls.Add(this.btnMetering1);
			this.Controls.Add(this.btnMetering0);
			this.DoubleBuffered = true;
			this.Name = "OLCSetMeteringMode";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OLCSetMeteringMode_Closed);
			this.Load += new System.EventHandler(this.OLCSetMeteringMode_Load);
			this.ResumeLayout(false);
		}

		private CustomControl.BitmapButton btnMetering0;
		private CustomControl.BitmapButton btnMetering1;
		private CustomControl.BitmapButton btnMetering2;
		private CustomControl.BitmapButton btnMetering3;
		private CustomControl.AntiAliasLabel antiAliasLabel1;
	}
}
