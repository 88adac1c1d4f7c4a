/*
 * A scrolling popup lists the ISO speeds the camera currently allows as a column of buttons and
 * sends the focused one to the camera. The constructor builds a fixed pool of hidden buttons and a
 * code-to-text table; on Load the table gets the model's LO/HI/H1–H3 codes, updateButton shows one
 * button per allowed code, and the form is moved and scrolled so the current ISO sits under the
 * pointer. Focusing a button (Enter) defers upload, which sends a "setproperty" request and starts
 * setTimer; camera echoes are ignored until setTimer ticks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CustomControl;
using EDSDKLib;

namespace BellaLin {
    public partial class OLCSetIso : OLCSetBase {
        /// <summary>
        /// Subtracted once on Load from the form position, so the popup's button area lines up with
        /// where it was opened.
        /// </summary>
        readonly Point offset = new Point(15, 27);
		public OLCSetIso() {
			InitializeComponent();
			// Keys are raw ISO property codes from the camera; values are the text drawn on the
			// buttons.
			labels = new Dictionary<uint, string>();
			labels.Add(0x00, "AUTO");
			labels.Add(0x40, "50");
			labels.Add(0x48, "100");
			labels.Add(0x4b, "125");
			labels.Add(0x4d, "160");
			labels.Add(0x50, "200");
			labels.Add(0x53, "250");
			labels.Add(0x55, "320");
			labels.Add(0x58, "400");
			labels.Add(0x5b, "500");
			labels.Add(0x5d, "640");
			labels.Add(0x60, "800");
			labels.Add(0x63, "1000");
			labels.Add(0x65, "1250");
			labels.Add(0x68, "1600");
			labels.Add(0x6b, "2000");
			labels.Add(0x6d, "2500");
			labels.Add(0x70, "3200");
			labels.Add(0x73, "4000");
			labels.Add(0x75, "5000");
			labels.Add(0x78, "6400");
			labels.Add(0x7b, "8000");
			labels.Add(0x7d, "10000");
			labels.Add(0x80, "12800");
			labels.Add(0x83, "16000");
			labels.Add(0x85, "20000");
			labels.Add(0x88, "25600");
			labels.Add(0x8b, "32000");
			labels.Add(0x8d, "40000");
			labels.Add(0x90, "51200");
			labels.Add(0x93, "64000");
			labels.Add(0x95, "80000");
			labels.Add(0x98, "102400");
			labels.Add(0xa0, "204800");
			labels.Add(0xa8, "409600");
			labels.Add(0xb0, "819200");
			// One button per table entry at this point, so the pool can hold as many buttons as
			// there are labelled codes; updateButton reuses them by index rather than creating new
			// ones.
			buttons = new List<BitmapButton>();
			for (int i = 0; i < labels.Count; ++i) {
				int btn_height = 32;
				BitmapButton b = new BitmapButton();
				b.Font = MainMenu.conpaneFont;
				b.Location = new Point(0, btn_height * i);
				b.Size = new Size(85, btn_height);
				b.ForeColor = Color.White;
				b.TabIndex = i;
				b.ImageNormal = CaptureResource.EU_ISO_SET_N;
				b.ImageMouseOver = CaptureResource.EU_ISO_SET_R;
				b.ImageFocused = CaptureResource.EU_ISO_SET_C;
				b.MouseDown += new MouseEventHandler(mouseDown);
				b.Visible = false;
				buttons.Add(b);
			}
            antiAliasLabel1.Text = StringTable.ISO_SPEED;
        }
		/// <summary>
		/// Set only through SetCameraController; Load, upload and the close handler do nothing
		/// camera-related while it is null.
		/// </summary>
		private CameraController cameraController = null;
		private Dictionary<uint, string> labels = null;
		private List<BitmapButton> buttons = null;
		/// <summary>
		/// Last visible button and its index, set by updateButton; the wheel and key handlers stop
		/// at this button, and Load uses the index for scrolling.
		/// </summary>
		private BitmapButton lastButton = null;
		private int lastIndex;

		/// <summary>
		/// Must be called before the form loads, because Load returns early without a controller;
		/// the two subscriptions are removed again in OLCSetIso_Closed.
		/// </summary>
		public void SetCameraController(CameraController cameraController) {
			this.cameraController = cameraController;
			this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
			this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
		}

		private void OLCSetIso_Load(object sender, EventArgs e) {
			if (cameraController == null) return;

			// A zero code means the camera reports no such extended setting; a nonzero one
			// replaces any existing text for that code or adds a new entry.
			uint lo = cameraController.CameraModel.IsoValueL;
			uint hi = cameraController.CameraModel.IsoValueH;
			if (lo != 0) {
				labels.Remove(lo);
				labels.Add(lo, "LO");
			}

			if (hi != 0) {
				labels.Remove(hi);
				labels.Add(hi, "HI");
			}

			hi = cameraController.CameraModel.IsoValueH1;
			if (hi != 0) {
				labels.Remove(hi);
				labels.Add(hi, "H1");
			}

			hi = cameraController.CameraModel.IsoValueH2;
			if (hi != 0) {
				labels.Remove(hi);
				labels.Add(hi, "H2");
			}

			hi = cameraController.CameraModel.IsoValueH3;
			if (hi != 0) {
				labels.Remove(hi);
				labels.Add(hi, "H3");
			}
            // Size and offset are applied only after the controller check, so a popup without a
            // controller keeps its designer size and position.
            Size = new Size(124, 354);
            Location = new Point(Location.X - offset.X, Location.Y - offset.Y);

			updateButton();
			// Runs updateValue by hand with the current ISO so the matching button receives focus
			// before the Enter handlers are attached below.
			updateValue(cameraController.CameraModel, new PropertyChangedEventArgs(EDSDK.PropID_ISOSpeed, 0, cameraController.CameraModel.Iso));
			int index = 0;
			for (int i = 0; i < buttons.Count; ++i) {
				if (buttons[i].Tag != null && cameraController.CameraModel.Iso == (uint)buttons[i].Tag) {
					this.ActiveControl = buttons[i];
					buttons[i].ForeColor = Color.Black;
					index = i;
				}
                buttons[i].Enter += new EventHandler(onEnter);
			}

			// Shows up to 4 rows above the current button; near the end of the list it shows more.
			// Example: lastIndex 20, index 18 gives 4 + 4 − 2 + 1 = 7 rows, offset_y 224, scroll
			// 576 − 224 = 352. With index 10, lastIndex 30 it stays 4 rows: offset_y 128, scroll
			// 192.
			int MENU_COUNT = 4;
			if ((lastIndex - index) <= MENU_COUNT) {
				MENU_COUNT += MENU_COUNT - (lastIndex - index) + 1;
			}

			int offset_y = (index < MENU_COUNT ? index : MENU_COUNT) * buttons[0].Height;
			timer.Enabled = true;

			// Moving the form up by offset_y and scrolling by the rest keeps the current button at
			// the form's original vertical position.
			Location = new Point(Location.X, Location.Y - offset_y);
			panel2.AutoScrollPosition = new Point(0, (index * buttons[0].Height) - offset_y);
		}

		private void updateValue(object sender, PropertyChangedEventArgs e) {
			// While setTimer runs after a user pick, camera echoes are ignored so intermediate
			// values do not pull focus back; setTimer_Tick re-syncs afterwards.
			if (!setTimer.Enabled && e.PropertyID == EDSDK.PropID_ISOSpeed) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
				} else {
					// Focusing a button fires Enter and so upload, but upload sends nothing when
					// the value equals the camera's current ISO.
					for (int i = 0; i < buttons.Count; ++i) {
						if ((buttons[i].Visible) && ((uint)buttons[i].Tag == (uint)e.Data)) {
							buttons[i].Focus();
						}
					}
					Invalidate();
				}
			}
		}

		/// <summary>
		/// A change in the allowed ISO list closes the popup instead of rebuilding it.
		/// </summary>
		private void updateList(object sender, PropertyDescChangedEventArgs e) {
			if (e.PropertyID == EDSDK.PropID_ISOSpeed) {
				if (InvokeRequired) {
					BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
				} else {
					Close();
				}
			}
		}

		/// <summary>
		/// An empty description closes the form and leaves the buttons untouched.
		/// </summary>
		private void updateButton() {
			EDSDK.EdsPropertyDesc desc = cameraController.CameraModel.IsoDesc;
			if (desc.NumElements == 0) {
				Close();
				return;
			}
			panel2.Controls.Clear();
			List<uint> list = new List<uint>();
			int i;
			for (i = 0; i < desc.NumElements; i++) {
				uint isoValue = (uint)desc.PropDesc[i];
				list.Add(isoValue);

				int btn_height = 32;
				// Button i shows desc element i, so the order on screen follows the camera's
				// description.
				BitmapButton b = buttons[i];
				b.Location = new Point(0, btn_height * i);
				b.Size = new Size(85, btn_height);
				b.TabIndex = i;
				b.Tag = (uint)desc.PropDesc[i];
				b.Text = "   " + labels[(uint)desc.PropDesc[i]];
				// Labels longer than five characters, such as "102400", get a smaller font and one
				// more leading space.
				if (labels[(uint)desc.PropDesc[i]].Length > 5) {
					b.Font = MainMenu.iso6Font;
					b.Text = "    " + labels[(uint)desc.PropDesc[i]];
				}
				b.Visible = true;
				panel2.Controls.Add(b);
			}
			lastButton = buttons[i - 1];
			lastIndex = i - 1;

			// Hides pool buttons left over from a longer previous list.
			for (; i < buttons.Count; ++i) {
				buttons[i].Visible = false;
			}
			Invalidate();
		}

		private AsyncCallback callback = null;

		/// <summary>
		/// The callback is attached only to a request made from this click; every left click then
		/// closes the popup.
		/// </summary>
		protected void mouseDown(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				return;
			}
			callback = new AsyncCallback(closeWindow);
			if (active == sender) {
				upload(sender, EventArgs.Empty);
			}
			Close();
		}

		private object active = null;
		private void onEnter(object sender, EventArgs e) {
			active = sender;
			// Deferred with BeginInvoke so the send runs after the focus change has finished.
			this.BeginInvoke(new EventHandler(upload), new object[] { sender, e });
		}

		private void upload(object sender, EventArgs e) {
			if (cameraController == null)
				return;
			BitmapButton bb = (BitmapButton)sender;
			if (bb.Tag == null)
				return;
			// Blackens the chosen button's text and whitens the rest.
			for (int i = 0; i < buttons.Count; ++i) {
				buttons[i].ForeColor = (bb.Tag == buttons[i].Tag) ? Color.Black : Color.White;
			}

			uint value = (uint)bb.Tag;
			if (value != cameraController.CameraModel.Iso) {
				EDSDK.EdsPropertyDesc desc = cameraController.CameraModel.IsoDesc;
				for (int i = 0; i < desc.NumElements; i++) {
					if (value == desc.PropDesc[i]) {
						// Restarting the timer extends the quiet period by 500 ms after each new
						// send.
						setTimer.Stop();
						setTimer.Start();
						// The callback is cleared right after so later keyboard or wheel sends do
						// not carry it.
						cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_ISOSpeed, 0, 4, value), callback);
						callback = null;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Wheel moves focus one button (down for negative delta) and stops at the first and last
		/// visible buttons.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e) {
			base.OnMouseWheel(e);
			if (ActiveControl == buttons[0] && e.Delta > 0) {
				return;
			}
			if (ActiveControl == lastButton && e.Delta < 0) {
				return;
			}
			SelectNextControl(ActiveControl, (e.Delta < 0), true, true, true);
		}

		private void OLCSetIso_Closed(object sender, FormClosedEventArgs e) {
			if (cameraController != null) {
				cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
				cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);
			}
		}

		/// <summary>
		/// Returning true swallows arrow and Tab keys at the first and last buttons so focus does
		/// not wrap around.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData) {
			if ((keyData & Keys.KeyCode) == Keys.Left &&  ActiveControl == buttons[0]) {
				return true;
			}
			if ((keyData & Keys.KeyCode) == Keys.Right && ActiveControl == lastButton) {
				return true;
			}
			if ((keyData & Keys.KeyCode) == Keys.Up && ActiveControl == buttons[0]) {
				return true;
			}
			if ((keyData & Keys.KeyCode) == Keys.Down && ActiveControl == lastButton) {
				return true;
			}
			if ((keyData & (Keys.KeyCode | Keys.Shift)) == (Keys.Tab | Keys.Shift) && ActiveControl == buttons[0]) {
				return true;
			}
			if ((keyData & (Keys.KeyCode | Keys.Shift)) == Keys.Tab && ActiveControl == lastButton) {
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// One-shot: after 500 ms of no new sends, refocuses the button for the camera's actual
		/// ISO.
		/// </summary>
		private void setTimer_Tick(object sender, EventArgs e) {
			setTimer.Stop();
			updateValue(this, new PropertyChangedEventArgs(EDSDK.PropID_ISOSpeed, 0, cameraController.CameraModel.Iso));
		}
    }
}
