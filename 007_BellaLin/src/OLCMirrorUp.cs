/*
 * Shows the camera's mirror lockup state as a small icon button and opens a settings dialog for
 * it. Initialize registers the icon images for each display state and the text labels for each
 * setting value. setCameraController subscribes to the camera model's events and asks for the
 * current setting, either as a special property or as a normal property. The event handlers move
 * to the UI thread, store the setting in mirrorUpSetting and olc.CurrentValue, and then show or
 * hide the control again. setCameraController must succeed before any handler or showSettingDialog
 * runs, because they use cameraController.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BellaLin;

namespace BellaLin
{
	internal class OLCMirrorUp : OLCItem
	{
		/// <summary>
		/// Holds the registered images for each display state and paints the one selected by
		/// CurrentValue.
		/// </summary>
		private OLCWindow<uint> olc = null;
		/// <summary>
		/// Receives the camera's allowed values from updateList and the display-state value from
		/// updateValue, and is marked cyclic.
		/// </summary>
		private PropertyList<uint> propertyList = null;
		private CameraController cameraController = null;
		/// <summary>
		/// Last mirror lockup setting value reported by the camera (0–7, matching the labels keys
		/// and MarkDispState). It picks the radio text in showSettingDialog.
		/// </summary>
		private int mirrorUpSetting = 0;
		/// <summary>
		/// Display-state value from property 0x01000421. When both it and mirrorUpSetting equal 2,
		/// the dialog's check box is ticked.
		/// </summary>
		private uint mirrorUpDispState = 0;
		private Dictionary<uint, string> labels;
		private IContainer components;
		/// <summary>
		/// Created afresh on each showSettingDialog call and kept here so that updateState can
		/// close it while it is open.
		/// </summary>
		private ContextMenuStrip context;
		private Point mupMarkPt = new Point(0, 0);
		private Point arrowMarkPt = new Point(0, 20);
		/// <summary>
		/// The value 0xFFFFFFFF means the mirror-down entry is not offered. It becomes 0 for
		/// CameraModelK281 in Special mode on the first dialog and then stays 0.
		/// </summary>
		private uint mirrorDown = 0xFFFFFFFF;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}

		public OLCMirrorUp()
		{
			Initialize();
		}

		/// <summary>
		/// The size is fixed before setOlcSize so the image area matches the control. Each of the
		/// nine MarkDispState values gets four image variants (normal, mouse-over, focused,
		/// disabled) at the same child location.
		/// </summary>
		private void Initialize()
		{
			this.Size = new Size(40, 32);

			propertyList = new PropertyList<uint>();
			propertyList.IsCyclic = true;
			mouseWheelReverse = true;

			olc = new OLCWindow<uint>();
			// Passes this control's status changes to olc so it can choose among the variants
			// registered below.
			this.StatusChanged += new EventHandler(olc.StatusChanged);

			string path = olc.addChildLocation(new Point(0, 0));

			olc.setOlcSize(this.Size);

			olc.addNormal((uint)MarkDispState.Off, new string[] { path, "EU_MIRROR_OFF_N" });
			olc.addMouseOver((uint)MarkDispState.Off, new string[] { path, "EU_MIRROR_OFF_R" });
			olc.addFocused((uint)MarkDispState.Off, new string[] { path, "EU_MIRROR_OFF_C" });
			olc.addDisable((uint)MarkDispState.Off, new string[] { path, "EU_MIRROR_OFF_D" });

			olc.addNormal((uint)MarkDispState.On, new string[] { path, "EU_MIRROR_ON_N" });
			olc.addMouseOver((uint)MarkDispState.On, new string[] { path, "EU_MIRROR_ON_R" });
			olc.addFocused((uint)MarkDispState.On, new string[] { path, "EU_MIRROR_ON_C" });
			olc.addDisable((uint)MarkDispState.On, new string[] { path, "EU_MIRROR_ON_D" });

			olc.addNormal((uint)MarkDispState.DownSet, new string[] { path, "EU_MIRROR_DOWNSET_N" });
			olc.addMouseOver((uint)MarkDispState.DownSet, new string[] { path, "EU_MIRROR_DOWNSET_R" });
			olc.addFocused((uint)MarkDispState.DownSet, new string[] { path, "EU_MIRROR_DOWNSET_C" });
			olc.addDisable((uint)MarkDispState.DownSet, new string[] { path, "EU_MIRROR_DOWNSET_D" });

			olc.addNormal((uint)MarkDispState.On_1_8s, new string[] { path, "EU_MIRROR_ON_1_8_N" });
			olc.addMouseOver((uint)MarkDispState.On_1_8s, new string[] { path, "EU_MIRROR_ON_1_8_R" });
			olc.addFocused((uint)MarkDispState.On_1_8s, new string[] { path, "EU_MIRROR_ON_1_8_C" });
			olc.addDisable((uint)MarkDispState.On_1_8s, new string[] { path, "EU_MIRROR_ON_1_8_D" });

			olc.addNormal((uint)MarkDispState.On_1_4s, new string[] { path, "EU_MIRROR_ON_1_4_N" });
			olc.addMouseOver((uint)MarkDispState.On_1_4s, new string[] { path, "EU_MIRROR_ON_1_4_R" });
			olc.addFocused((uint)MarkDispState.On_1_4s, new string[] { path, "EU_MIRROR_ON_1_4_C" });
			olc.addDisable((uint)MarkDispState.On_1_4s, new string[] { path, "EU_MIRROR_ON_1_4_D" });

			olc.addNormal((uint)MarkDispState.On_1_2s, new string[] { path, "EU_MIRROR_ON_1_2_N" });
			olc.addMouseOver((uint)MarkDispState.On_1_2s, new string[] { path, "EU_MIRROR_ON_1_2_R" });
			olc.addFocused((uint)MarkDispState.On_1_2s, new string[] { path, "EU_MIRROR_ON_1_2_C" });
			olc.addDisable((uint)MarkDispState.On_1_2s, new string[] { path, "EU_MIRROR_ON_1_2_D" });

			olc.addNormal((uint)MarkDispState.On_1s, new string[] { path, "EU_MIRROR_ON_1_N" });
			olc.addMouseOver((uint)MarkDispState.On_1s, new string[] { path, "EU_MIRROR_ON_1_R" });
			olc.addFocused((uint)MarkDispState.On_1s, new string[] { path, "EU_MIRROR_ON_1_C" });
			olc.addDisable((uint)MarkDispState.On_1s, new string[] { path, "EU_MIRROR_ON_1_D" });

			olc.addNormal((uint)MarkDispState.On_2s, new string[] { path, "EU_MIRROR_ON_2_N" });
			olc.addMouseOver((uint)MarkDispState.On_2s, new string[] { path, "EU_MIRROR_ON_2_R" });
			olc.addFocused((uint)MarkDispState.On_2s, new string[] { path, "EU_MIRROR_ON_2_C" });
			olc.addDisable((uint)MarkDispState.On_2s, new string[] { path, "EU_MIRROR_ON_2_D" });

			olc.addNormal((uint)MarkDispState.Blink, new string[] { path, "EU_MIRROR_BLINK_N" });
			olc.addMouseOver((uint)MarkDispState.Blink, new string[] { path, "EU_MIRROR_BLINK_R" });
			olc.addFocused((uint)MarkDispState.Blink, new string[] { path, "EU_MIRROR_BLINK_C" });
			olc.addDisable((uint)MarkDispState.Blink, new string[] { path, "EU_MIRROR_BLINK_D" });

			// Blink (8) is the panel-only display value. It has no entry in labels, whose keys
			// stop at 7.
			olc.PanelOnlyDispValue = (uint)MarkDispState.Blink;

			// Maps setting values to dialog texts. The generic dialog branch looks values up here
			// directly, so a descriptor value outside 0–7 would throw KeyNotFoundException.
			labels = new Dictionary<uint, string>();
			labels.Add(0x0, StringTable.STR_MIRROR_LOCKUP_DISABLE);
			labels.Add(0x1, StringTable.STR_MIRROR_LOCKUP_ENABLE);
			labels.Add(0x2, StringTable.STR_MIRROR_LOCKUP_SET_DOWN);
			labels.Add(0x3, StringTable.STR_MIRROR_LOCKUP_ENABLE_1_8S);
			labels.Add(0x4, StringTable.STR_MIRROR_LOCKUP_ENABLE_1_4S);
			labels.Add(0x5, StringTable.STR_MIRROR_LOCKUP_ENABLE_1_2S);
			labels.Add(0x6, StringTable.STR_MIRROR_LOCKUP_ENABLE_1S);
			labels.Add(0x7, StringTable.STR_MIRROR_LOCKUP_ENABLE_2S);
		}

		/// <summary>
		/// If the model lacks mirror-up support, the control is hidden and disabled and no events
		/// are hooked. The controller is not stored in that case.
		/// </summary>
		public void setCameraController(CameraController cameraController)
		{
			if (!cameraController.CameraModel.IsSupportMirrorUpSetting) {
				Enabled = this.Visible = false;
				return;
			}

			cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
			cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
			cameraController.CameraModel.SpecialPropertyChanged += new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler);
			cameraController.CameraModel.JobStatusChanged += new StateEventHandler(cameraJobStatusChangedEventHandler);
			this.cameraController = cameraController;

			BlinkTimerEventHandler += new EventHandler(blinkTimerEventHandler);

			// The requested value comes back through cameraSpecialPropertyChangedEventHandler in
			// Special mode, or through updateValue otherwise.
			if (this.cameraController.CameraModel.TypeOfMirrorUpSetting == OLCWindow<uint>.TransactionType.Special) {
				this.cameraController.actionPerformed("GetSpecialProperty", new SpecialPropertyChangedEventArgs("mirrorup"));
			} else {
				this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDKLib.EDSDK.PropID_MirrorUpSetting, 0));
			}
			mirrorUpDispState = cameraController.CameraModel.MirrorUpStetus;
		}

		private void cameraSpecialPropertyChangedEventHandler(object sender, SpecialPropertyChangedEventArgs e)
		{
			if (this.InvokeRequired) {
				// BeginInvoke posts the same call to the UI thread and returns at once, so the
				// body below always runs on the UI thread.
				this.BeginInvoke(new SpecialPropertyChangedEventHandler(cameraSpecialPropertyChangedEventHandler), new object[] { sender, e });
				return;
			}

			// The name is compared without regard to case.
			if (string.Compare(e.SpecialProperty, "mirrorup", true) == 0) {
				mirrorUpSetting = (int)e.Data;
				olc.CurrentValue = (uint)mirrorUpSetting;
				updateState();
			}
		}

		private void cameraJobStatusChangedEventHandler(object sender, StateEventArgs e)
		{
			if (this.InvokeRequired) {
				this.BeginInvoke(new StateEventHandler(cameraJobStatusChangedEventHandler), new object[] { sender, e });
				return;
			}

			updateState();
		}

		/// <summary>
		/// Closes any open menu so its choices do not go stale, then recomputes visibility and
		/// enabled state.
		/// </summary>
		private void updateState()
		{
			if (context != null && context.Visible) {
				context.Close();
			}
			dispMirrorUpMark();
		}

		/// <summary>
		/// Flips olc.Blink on every timer tick and redraws, so the icon alternates between its
		/// images.
		/// </summary>
		private void blinkTimerEventHandler(object sender, EventArgs e)
		{
			olc.Blink = !olc.Blink;
			updateButton();
			this.Invalidate();
		}

		/// <summary>
		/// The rules are checked in order: hidden for image mode or a nonzero EVF output device,
		/// then for the movie warning on the TFT, then for missing support. Otherwise the control
		/// is visible and is enabled only if the descriptor lists at least one element, so
		/// NumElements 0 leaves it visible but disabled.
		/// </summary>
		private void dispMirrorUpMark()
		{
			if (cameraController.CameraModel.ImageMode || cameraController.CameraModel.EvfOutputDevice != 0) {
				Enabled = this.Visible = false;
			} else if (cameraController.CameraModel.IsMovieWarningOnTFT) {
				Enabled = this.Visible = false;
			} else if (!cameraController.CameraModel.IsSupportMirrorUpSetting) {
				Enabled = this.Visible = false;
			} else {
				this.Visible = true;
				Enabled = (cameraController.CameraModel.MirrorUpSettingDesc.NumElements == 0) ? false : true;
			}
			this.Invalidate();
		}

		/// <summary>
		/// Each if tests a different property ID, so one event runs at most one branch.
		/// </summary>
		private void updateValue(object sender, PropertyChangedEventArgs e)
		{
			if (this.InvokeRequired) {
				this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
				return;
			}

			if (e.PropertyID == EDSDKLib.EDSDK.PropID_AEMode) {
				updateState();
				this.Invalidate();
			}

			// The icon keeps showing the stored setting rather than the event data. The event data
			// only drives blinking, which is on for value 2 (DownSet), and the property list's
			// current value.
			if (e.PropertyID == 0x01000421) {
				mirrorUpDispState = (uint)(e.Data);
				olc.CurrentValue = (uint)mirrorUpSetting;
				this.Blink = ((uint)(e.Data) == 2) ? true : false;
				propertyList.CurrentValue = (uint)e.Data;
				updateButton();
				this.Invalidate();
			}

			if (e.PropertyID == EDSDKLib.EDSDK.PropID_Evf_OutputDevice) {
				updateState();
				this.Invalidate();
			}

			// In Special mode this property is ignored, because the special-property event carries
			// the setting there instead.
			if (e.PropertyID == EDSDKLib.EDSDK.PropID_MirrorUpSetting &&
				cameraController.CameraModel.TypeOfMirrorUpSetting != OLCWindow<uint>.TransactionType.Special) {
				uint edata = (uint)(e.Data);
				mirrorUpSetting = (int)edata;
				olc.CurrentValue = (uint)e.Data;
				updateState();
				this.Invalidate();
			}
		}

		/// <summary>
		/// Rebuilds the allowed-value list from the first NumElements descriptor entries, then
		/// re-evaluates visibility.
		/// </summary>
		private void updateList(object sender, PropertyDescChangedEventArgs e)
		{
			if (this.InvokeRequired) {
				this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
				return;
			}

			if (e.PropertyID == 0x01000421) {
				List<uint> propList = new List<uint>();
				for (int i = 0; i < e.PropertyDesc.NumElements; i++) {
					propList.Add((uint)e.PropertyDesc.PropDesc[i]);
				}
				propertyList.AvailableList = propList;
				updateButton();
				this.Invalidate();
				dispMirrorUpMark();
			}

			if (e.PropertyID == EDSDKLib.EDSDK.PropID_MirrorUpSetting) {
				updateState();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (olc != null) {
				olc.OnPaint(this, e);
			}
		}

		/// <summary>
		/// The radio text follows mirrorUpSetting. A value outside 0–7 leaves it as "". The option
		/// list depends on the mode. Special mode gives [mirror down], disable, enable, [set down],
		/// where the bracketed entries appear only when mirrorDown is set. Two elements give
		/// disable and enable. Three elements give those plus set down and mirror down. Anything
		/// else maps each descriptor value through labels. For example, a K281 in Special mode
		/// yields mirror down, disable, enable, set down.
		/// </summary>
		public override void showSettingDialog()
		{
			using (OLCSetMirrorUp mirrorUpDialog = new OLCSetMirrorUp()) {
				List<string> flagsText = new List<string>();
				string radio = "";
				bool check = false;
				switch (mirrorUpSetting) {
				case 0: radio = StringTable.STR_MIRROR_LOCKUP_DISABLE; break;
				case 1: radio = StringTable.STR_MIRROR_LOCKUP_ENABLE; break;
				case 2: radio = StringTable.STR_MIRROR_LOCKUP_SET_DOWN; break;
				case 3: radio = StringTable.STR_MIRROR_LOCKUP_ENABLE_1_8S; break;
				case 4: radio = StringTable.STR_MIRROR_LOCKUP_ENABLE_1_4S; break;
				case 5: radio = StringTable.STR_MIRROR_LOCKUP_ENABLE_1_2S; break;
				case 6: radio = StringTable.STR_MIRROR_LOCKUP_ENABLE_1S; break;
				case 7: radio = StringTable.STR_MIRROR_LOCKUP_ENABLE_2S; break;
				}

				// Separators collected in items are added to this menu.
				context = new ContextMenuStrip();
				List<ToolStripItem> items = new List<ToolStripItem>();

				if (cameraController.CameraModel.TypeOfMirrorUpSetting == OLCWindow<uint>.TransactionType.Special) {
					if (cameraController.CameraModel is CameraModelK281 && mirrorDown == 0xFFFFFFFF) {
						// K281だけKC系に存在する「ミラー降機能付き」の表示が無いためここで追加
						mirrorDown = 0;
					}
					if (mirrorDown != 0xFFFFFFFF) {
						// Ticked only when both the display state and the setting are 2.
						check = (mirrorUpDispState == 2 && mirrorUpSetting == 2);
						flagsText.Add(StringTable.STR_MIRROR_DOWN);
						items.Add(new ToolStripSeparator());
					}

					flagsText.Add(StringTable.STR_MIRROR_LOCKUP_DISABLE);
					flagsText.Add(StringTable.STR_MIRROR_LOCKUP_ENABLE);
					if (mirrorDown != 0xFFFFFFFF) {
						flagsText.Add(StringTable.STR_MIRROR_LOCKUP_SET_DOWN);
					}
				} else if (cameraController.CameraModel.MirrorUpSettingDesc.NumElements == 2) {
					flagsText.Add(StringTable.STR_MIRROR_LOCKUP_DISABLE);
					flagsText.Add(StringTable.STR_MIRROR_LOCKUP_ENABLE);
				} else if (cameraController.CameraModel.MirrorUpSettingDesc.NumElements == 3) {
					check = (mirrorUpDispState == 2 && mirrorUpSetting == 2);
					items.Add(new ToolStripSeparator());
					flagsText.Add(StringTable.STR_MIRROR_LOCKUP_DISABLE);
					flagsText.Add(StringTable.STR_MIRROR_LOCKUP_ENABLE);
					flagsText.Add(StringTable.STR_MIRROR_LOCKUP_SET_DOWN);
					flagsText.Add(StringTable.STR_MIRROR_DOWN);
				} else {
					EDSDKLib.EDSDK.EdsPropertyDesc pd = cameraController.CameraModel.MirrorUpSettingDesc;
					for (int i = 0; i < pd.NumElements; ++i) {
						string label = labels[(uint)pd.PropDesc[i]];
						flagsText.Add(label);
					}
				}

				context.Items.AddRange(items.ToArray());

				mirrorUpDialog.SetCameraController(cameraController);
				mirrorUpDialog.SetItemValueState(flagsText.ToArray(), radio, check);

				// Places the dialog's top-left corner at the control's top-left, converted to
				// screen coordinates.
				Point pt = this.Parent.PointToScreen(new Point(this.Left, this.Top));
				mirrorUpDialog.Left = pt.X;
				mirrorUpDialog.Top = pt.Y;
				mirrorUpDialog.ShowDialog();
			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// 0x0100 is WM_KEYDOWN. Pressing Enter opens the dialog and consumes the key.
			if (msg.Msg == 0x0100 && keyData == Keys.Return) {
				showSettingDialog();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Values 0–7 match the camera's setting values and the labels keys. Blink (8) is an extra
		/// display-only state.
		/// </summary>
		private enum MarkDispState
		{
			Off = 0x0,
			On = 0x1,
			DownSet = 0x2,
			On_1_8s = 0x3,
			On_1_4s = 0x4,
			On_1_2s = 0x5,
			On_1s = 0x6,
			On_2s = 0x7,
			Blink = 0x8,
		}
	}
}
