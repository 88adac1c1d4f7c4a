/*
 * Drive-mode button that shows an icon for the camera's current drive mode and lets the user step
 * through the modes the camera allows. Initialize registers image names for four visual states per
 * drive-mode value in an OLCWindow. setCameraController must run afterwards: it re-registers some
 * of those images for the specific model, subscribes to model events, and uses Parent to host a
 * movie self-timer sibling. Camera events set the displayed value and the PropertyList of allowed
 * values. prev, next, first and last move through that list and send the chosen value back through
 * actionPerformed. Pressing Enter opens a settings dialog.
 */
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BellaLin
{
	internal class OLCDriveMode : OLCItem
	{
		/// <summary>
		/// Draws the icon and holds the image names per drive-mode value, plus the value currently
		/// shown.
		/// </summary>
		private OLCWindow<uint> olc;
		/// <summary>
		/// Holds the allowed drive-mode values reported by the camera, together with the current
		/// position that the step methods move from.
		/// </summary>
		private PropertyList<uint> propertyList;
		private CameraController cameraController;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Key returned by addChildLocation for the single child at the origin. It is passed as the
		/// first element of every image registration.
		/// </summary>
		private string loc_base;
		/// <summary>
		/// Created only when the model's MovieSelfTimer is not uint.MaxValue. updateValue swaps its
		/// visibility with this control's.
		/// </summary>
		private OLCMovieSelfTimer olcMovieSelfTimer;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// OLCDriveMode
			// 
			this.ResumeLayout(false);

		}

		public OLCDriveMode()
		{
			Initialize();
		}

		// ‰Šú‰»
		private void Initialize()
		{
			// ƒTƒCƒYÝ’è
			this.Size = new System.Drawing.Size(47, 32);
			propertyList = new PropertyList<uint>();
			propertyList.IsCyclic = true;
			// ƒ}ƒEƒXƒzƒCƒ‹‚É‚æ‚é‘€ì‚ð‹t‚É
			mouseWheelReverse = true;

			// ‰æ‘œÝ’è
			olc = new OLCWindow<uint>();
			// OLC‚©‚çƒAƒCƒeƒ€‚Ö‚ÌStatus•ÏX‚ðÝ’è
			StatusChanged += olc.StatusChanged;
			loc_base = olc.addChildLocation(new Point(0, 0));
			olc.setOlcSize(this.Size);
			// Each drive-mode value gets four image names; the _N, _R, _C and _D suffixes go to
			// addNormal, addMouseOver, addFocused and addDisable. Values such as 0x02 or 0x03 are
			// not registered here.
			olc.addNormal(0x00, new string[] { loc_base, "EU_DRV_ONE_N" });
			olc.addMouseOver(0x00, new string[] { loc_base, "EU_DRV_ONE_R" });
			olc.addFocused(0x00, new string[] { loc_base, "EU_DRV_ONE_C" });
			olc.addDisable(0x00, new string[] { loc_base, "EU_DRV_ONE_D" });
			olc.addNormal(0x01, new string[] { loc_base, "EU_DRV_NORMAL_N" });
			olc.addMouseOver(0x01, new string[] { loc_base, "EU_DRV_NORMAL_R" });
			olc.addFocused(0x01, new string[] { loc_base, "EU_DRV_NORMAL_C" });
			olc.addDisable(0x01, new string[] { loc_base, "EU_DRV_NORMAL_D" });
			olc.addNormal(0x04, new string[] { loc_base, "EU_DRV_HIGHT_N" });
			olc.addMouseOver(0x04, new string[] { loc_base, "EU_DRV_HIGHT_R" });
			olc.addFocused(0x04, new string[] { loc_base, "EU_DRV_HIGHT_C" });
			olc.addDisable(0x04, new string[] { loc_base, "EU_DRV_HIGHT_D" });
			olc.addNormal(0x05, new string[] { loc_base, "EU_DRV_LOW_N" });
			olc.addMouseOver(0x05, new string[] { loc_base, "EU_DRV_LOW_R" });
			olc.addFocused(0x05, new string[] { loc_base, "EU_DRV_LOW_C" });
			olc.addDisable(0x05, new string[] { loc_base, "EU_DRV_LOW_D" });
			olc.addNormal(0x06, new string[] { loc_base, "EU_DRV_SILENT_N" });
			olc.addMouseOver(0x06, new string[] { loc_base, "EU_DRV_SILENT_R" });
			olc.addFocused(0x06, new string[] { loc_base, "EU_DRV_SILENT_C" });
			olc.addDisable(0x06, new string[] { loc_base, "EU_DRV_SILENT_D" });
			olc.addNormal(0x07, new string[] { loc_base, "EU_DRV_TIME_CUSTOM_N" });
			olc.addMouseOver(0x07, new string[] { loc_base, "EU_DRV_TIME_CUSTOM_R" });
			olc.addFocused(0x07, new string[] { loc_base, "EU_DRV_TIME_CUSTOM_C" });
			olc.addDisable(0x07, new string[] { loc_base, "EU_DRV_TIME_CUSTOM_D" });
			olc.addNormal(0x10, new string[] { loc_base, "EU_DRV_TIME_N" });
			olc.addMouseOver(0x10, new string[] { loc_base, "EU_DRV_TIME_R" });
			olc.addFocused(0x10, new string[] { loc_base, "EU_DRV_TIME_C" });
			olc.addDisable(0x10, new string[] { loc_base, "EU_DRV_TIME_D" });
			olc.addNormal(0x11, new string[] { loc_base, "EU_DRV_TIME2_N" });
			olc.addMouseOver(0x11, new string[] { loc_base, "EU_DRV_TIME2_R" });
			olc.addFocused(0x11, new string[] { loc_base, "EU_DRV_TIME2_C" });
			olc.addDisable(0x11, new string[] { loc_base, "EU_DRV_TIME2_D" });
			olc.addNormal(0x12, new string[] { loc_base, "EU_DRV_H_PLUS_N" });
			olc.addMouseOver(0x12, new string[] { loc_base, "EU_DRV_H_PLUS_R" });
			olc.addFocused(0x12, new string[] { loc_base, "EU_DRV_H_PLUS_C" });
			olc.addDisable(0x12, new string[] { loc_base, "EU_DRV_H_PLUS_D" });
			olc.addNormal(0x13, new string[] { loc_base, "EU_DRV_S_SINGLE_N" });
			olc.addMouseOver(0x13, new string[] { loc_base, "EU_DRV_S_SINGLE_R" });
			olc.addFocused(0x13, new string[] { loc_base, "EU_DRV_S_SINGLE_C" });
			olc.addDisable(0x13, new string[] { loc_base, "EU_DRV_S_SINGLE_D" });
			olc.addNormal(0x14, new string[] { loc_base, "EU_DRV_S_CONTI_N" });
			olc.addMouseOver(0x14, new string[] { loc_base, "EU_DRV_S_CONTI_R" });
			olc.addFocused(0x14, new string[] { loc_base, "EU_DRV_S_CONTI_C" });
			olc.addDisable(0x14, new string[] { loc_base, "EU_DRV_S_CONTI_D" });
			olc.addNormal(0x15, new string[] { loc_base, "EU_DRV_S_HIGHT_N" });
			olc.addMouseOver(0x15, new string[] { loc_base, "EU_DRV_S_HIGHT_R" });
			olc.addFocused(0x15, new string[] { loc_base, "EU_DRV_S_HIGHT_C" });
			olc.addDisable(0x15, new string[] { loc_base, "EU_DRV_S_HIGHT_D" });
			olc.addNormal(0x16, new string[] { loc_base, "EU_DRV_S_LOW_N" });
			olc.addMouseOver(0x16, new string[] { loc_base, "EU_DRV_S_LOW_R" });
			olc.addFocused(0x16, new string[] { loc_base, "EU_DRV_S_LOW_C" });
			olc.addDisable(0x16, new string[] { loc_base, "EU_DRV_S_LOW_D" });
			olc.addNormal(0x17, new string[] { loc_base, "EU_DRV_SELF_DOG_N" });
			olc.addMouseOver(0x17, new string[] { loc_base, "EU_DRV_SELF_DOG_R" });
			olc.addFocused(0x17, new string[] { loc_base, "EU_DRV_SELF_DOG_C" });
			olc.addDisable(0x17, new string[] { loc_base, "EU_DRV_SELF_DOG_D" });
			olc.addNormal(0x18, new string[] { loc_base, "EU_DRV_CUSTOM_HI_CONTI_N" });
			olc.addMouseOver(0x18, new string[] { loc_base, "EU_DRV_CUSTOM_HI_CONTI_R" });
			olc.addFocused(0x18, new string[] { loc_base, "EU_DRV_CUSTOM_HI_CONTI_C" });
			olc.addDisable(0x18, new string[] { loc_base, "EU_DRV_CUSTOM_HI_CONTI_D" });
		}

		/// <summary>
		/// Keeps the controller for the step methods and the dialog, then re-registers images for
		/// some values according to the model. It also uses this.Parent, so the control must
		/// already be placed in a container.
		/// </summary>
		public void setCameraController(CameraController cameraController)
		{
			this.cameraController = cameraController;

			this.cameraController.CameraModel.PropertyChanged += updateValue;
			this.cameraController.CameraModel.PropertyDescChanged += updateList;

			// When IsDriveModeLowIcon is false, value 0x05 gets the same EU_DRV_NORMAL images as
			// value 0x01.
			if (!cameraController.CameraModel.IsDriveModeLowIcon)
			{
				olc.addNormal(0x05, new string[] { loc_base, "EU_DRV_NORMAL_N" });
				olc.addMouseOver(0x05, new string[] { loc_base, "EU_DRV_NORMAL_R" });
				olc.addFocused(0x05, new string[] { loc_base, "EU_DRV_NORMAL_C" });
				olc.addDisable(0x05, new string[] { loc_base, "EU_DRV_NORMAL_D" });
			}
			if (cameraController.CameraModel.IsSupportRemoteSelfTimerShooting)
			{
				// The index picks the images for values 0x10 and 0x11. Index 2 changes only 0x10
				// and leaves 0x11 as Initialize set it. Any unlisted index re-registers the same
				// names that Initialize used.
				switch (cameraController.CameraModel.selfTimerIconIndex)
				{
					case 1:
						olc.addNormal(0x11, new string[] { loc_base, "EU_DRV_TIME2_N" });
						olc.addMouseOver(0x11, new string[] { loc_base, "EU_DRV_TIME2_R" });
						olc.addFocused(0x11, new string[] { loc_base, "EU_DRV_TIME2_C" });
						olc.addDisable(0x11, new string[] { loc_base, "EU_DRV_TIME2_D" });
						olc.addNormal(0x10, new string[] { loc_base, "EU_DRV_TIME10_N" });
						olc.addMouseOver(0x10, new string[] { loc_base, "EU_DRV_TIME10_R" });
						olc.addFocused(0x10, new string[] { loc_base, "EU_DRV_TIME10_C" });
						olc.addDisable(0x10, new string[] { loc_base, "EU_DRV_TIME10_D" });
						break;
					case 2:
						olc.addNormal(0x10, new string[] { loc_base, "EU_DRV_TIME_10_N" });
						olc.addMouseOver(0x10, new string[] { loc_base, "EU_DRV_TIME_10_R" });
						olc.addFocused(0x10, new string[] { loc_base, "EU_DRV_TIME_10_C" });
						olc.addDisable(0x10, new string[] { loc_base, "EU_DRV_TIME_10_D" });
						break;
					case 3:
						olc.addNormal(0x11, new string[] { loc_base, "EU_DRV_REMOCON_TIME2_N" });
						olc.addMouseOver(0x11, new string[] { loc_base, "EU_DRV_REMOCON_TIME2_R" });
						olc.addFocused(0x11, new string[] { loc_base, "EU_DRV_REMOCON_TIME2_C" });
						olc.addDisable(0x11, new string[] { loc_base, "EU_DRV_REMOCON_TIME2_D" });
						olc.addNormal(0x10, new string[] { loc_base, "EU_DRV_REMOCON_TIME_N" });
						olc.addMouseOver(0x10, new string[] { loc_base, "EU_DRV_REMOCON_TIME_R" });
						olc.addFocused(0x10, new string[] { loc_base, "EU_DRV_REMOCON_TIME_C" });
						olc.addDisable(0x10, new string[] { loc_base, "EU_DRV_REMOCON_TIME_D" });
						break;
					case 4:
						olc.addNormal(0x11, new string[] { loc_base, "EU_DRV_TIME2_N" });
						olc.addMouseOver(0x11, new string[] { loc_base, "EU_DRV_TIME2_R" });
						olc.addFocused(0x11, new string[] { loc_base, "EU_DRV_TIME2_C" });
						olc.addDisable(0x11, new string[] { loc_base, "EU_DRV_TIME2_D" });
						olc.addNormal(0x10, new string[] { loc_base, "EU_DRV_REMOCON_TIME_N" });
						olc.addMouseOver(0x10, new string[] { loc_base, "EU_DRV_REMOCON_TIME_R" });
						olc.addFocused(0x10, new string[] { loc_base, "EU_DRV_REMOCON_TIME_C" });
						olc.addDisable(0x10, new string[] { loc_base, "EU_DRV_REMOCON_TIME_D" });
						break;
					default:
						olc.addNormal(0x11, new string[] { loc_base, "EU_DRV_TIME2_N" });
						olc.addMouseOver(0x11, new string[] { loc_base, "EU_DRV_TIME2_R" });
						olc.addFocused(0x11, new string[] { loc_base, "EU_DRV_TIME2_C" });
						olc.addDisable(0x11, new string[] { loc_base, "EU_DRV_TIME2_D" });
						olc.addNormal(0x10, new string[] { loc_base, "EU_DRV_TIME_N" });
						olc.addMouseOver(0x10, new string[] { loc_base, "EU_DRV_TIME_R" });
						olc.addFocused(0x10, new string[] { loc_base, "EU_DRV_TIME_C" });
						olc.addDisable(0x10, new string[] { loc_base, "EU_DRV_TIME_D" });
						break;
				}
			}
			// This model type gets its own image set for value 0x12.
			if (cameraController.CameraModel is CameraModelK269)
			{
				olc.addNormal(0x12, new string[] { loc_base, "EU_DRV_SUPER_HIGHT_N" });
				olc.addMouseOver(0x12, new string[] { loc_base, "EU_DRV_SUPER_HIGHT_R" });
				olc.addFocused(0x12, new string[] { loc_base, "EU_DRV_SUPER_HIGHT_C" });
				olc.addDisable(0x12, new string[] { loc_base, "EU_DRV_SUPER_HIGHT_D" });
			}
			// The sibling is added to this control's parent at the same location and size and
			// starts hidden. This lets updateValue show it in exactly this spot.
			if (cameraController.CameraModel.MovieSelfTimer != uint.MaxValue)
			{
				olcMovieSelfTimer = new OLCMovieSelfTimer();
				olcMovieSelfTimer.Location = this.Location;
				olcMovieSelfTimer.Size = this.Size;
				olcMovieSelfTimer.setCameraController(cameraController);
				this.Parent.Controls.Add(olcMovieSelfTimer);
				olcMovieSelfTimer.Visible = false;
			}
		}

		// PropertyChanged‚ÅŒÄ‚Î‚ê‚é®(c¦)
		private void updateValue(object sender, PropertyChangedEventArgs e)
		{
			// Both olc and propertyList take the reported value, so the shown icon and the
			// stepping position agree. No setproperty is sent from here, so the camera's own
			// report is not echoed back.
			if (e.PropertyID == (uint)PropertyID.DriveMode)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}
				olc.CurrentValue = (uint)e.Data;
				propertyList.CurrentValue = (uint)e.Data;
				updateButton();
				this.Invalidate();
			}
			// ƒAƒCƒRƒ“•ÏX
			if (cameraController.CameraModel.MovieSelfTimer != uint.MaxValue)
			{
				// Reached only under the same MovieSelfTimer check that created olcMovieSelfTimer.
				// An Evf mode of 2 hides this control and shows the timer; any other value does
				// the reverse.
				if (e.PropertyID == EDSDKLib.EDSDK.PropID_Evf_Mode)
				{
					if (InvokeRequired)
					{
						BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
						return;
					}
					bool onOff = ((uint)e.Data == 0x2);
					this.Visible = !onOff;
					olcMovieSelfTimer.Visible = onOff;
				}
			}
		}

		// PropertyDescChanged‚ÅŒÄ‚Î‚ê‚é®(c¦)
		private void updateList(object sender, PropertyDescChangedEventArgs e)
		{
			// Rebuilds the allowed list from the camera's description. For example, NumElements 3
			// copies PropDesc[0] to PropDesc[2].
			if (e.PropertyID == (uint)PropertyID.DriveMode)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
					return;
				}

				// With one value or none there is nothing to step to, so the control is disabled.
				if (e.PropertyDesc.NumElements > 1)
				{
					Enabled = true;
				}
				else
				{
					Enabled = false;
				}

				// List‚ÌXV
				List<uint> tmp = new List<uint>();
				for (int i = 0; i < e.PropertyDesc.NumElements; ++i)
				{
					tmp.Add((uint)e.PropertyDesc.PropDesc[i]);
				}
				propertyList.AvailableList = tmp;

				// Refreshing the buttons after replacing the list keeps the canPrev/canNext
				// answers in line with the new values.
				updateButton();
				this.Invalidate();
			}
		}

		// •`‰æŽž
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Guards painting that runs before olc is assigned.
			if (this.olc != null)
			{
				olc.OnPaint(this, e);
			}
		}

		/// <summary>
		/// Returns silently until setCameraController has run. Without remote self-timer support,
		/// values 0x10, 0x11 and 0x07 are stepped over. If prev moves one entry back, then from
		/// 0x01 in the list [0x00, 0x10, 0x11, 0x01] it lands on 0x00.
		/// </summary>
		public override void prev()
		{
			if (cameraController == null)
			{
				return;
			}
			uint prev = propertyList.prev();
			if (!cameraController.CameraModel.IsSupportRemoteSelfTimerShooting)
			{
				while (prev == 0x10 || prev == 0x11 || prev == 0x07)
				{
					prev = propertyList.prev();
				}
			}
			// The icon changes before the camera answers. If the camera then reports DriveMode,
			// updateValue replaces the value with the reported one.
			olc.CurrentValue = prev;
			this.Invalidate();
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.DriveMode, 0, 4, prev));
			updateButton();
		}

		/// <summary>
		/// Mirrors prev in the forward direction, stepping over the same three values when remote
		/// self-timer shooting is not supported.
		/// </summary>
		public override void next()
		{
			if (cameraController == null)
			{
				return;
			}
			uint next = propertyList.next();
			if (!cameraController.CameraModel.IsSupportRemoteSelfTimerShooting)
			{
				while (next == 0x10 || next == 0x11 || next == 0x07)
				{
					next = propertyList.next();
				}
			}
			olc.CurrentValue = next;
			this.Invalidate();
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.DriveMode, 0, 4, next));
			updateButton();
		}

		/// <summary>
		/// Unlike prev and next, first and last do not step over 0x10, 0x11 or 0x07.
		/// </summary>
		public override void first()
		{
			if (cameraController == null)
			{
				return;
			}
			uint first = propertyList.first();
			olc.CurrentValue = first;
			this.Invalidate();
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.DriveMode, 0, 4, first));
			updateButton();
		}

		public override void last()
		{
			if (cameraController == null)
			{
				return;
			}
			uint last = propertyList.last();
			olc.CurrentValue = last;
			this.Invalidate();
			cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs((uint)PropertyID.DriveMode, 0, 4, last));
			updateButton();
		}

		/// <summary>
		/// The four can* queries only forward to propertyList and do not consult the remote
		/// self-timer setting.
		/// </summary>
		public override bool canPrev()
		{
			return (propertyList.canPrev());
		}

		public override bool canNext()
		{
			return (propertyList.canNext());
		}

		public override bool canFirst()
		{
			return (propertyList.canFirst());
		}

		public override bool canLast()
		{
			return (propertyList.canLast());
		}

		/// <summary>
		/// Opens the dialog at this control's top-left corner in screen coordinates, which requires
		/// Parent to be set. The using block disposes the form once the modal dialog closes.
		/// </summary>
		public override void showSettingDialog()
		{
			using (OLCSetDriveMode messageBox = new OLCSetDriveMode())
			{
				messageBox.SetCameraController(this.cameraController);
				Point p = this.Parent.PointToScreen(new Point(this.Left, this.Top));
				messageBox.Left = p.X;
				messageBox.Top = p.Y;
				messageBox.ShowDialog();
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// 0x100 is WM_KEYDOWN. Enter opens the dialog and returning true consumes the key;
			// every other key goes to the base handling.
			if (msg.Msg == 0x100)
			{
				if (keyData == Keys.Enter)
				{
					showSettingDialog();
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}
}
