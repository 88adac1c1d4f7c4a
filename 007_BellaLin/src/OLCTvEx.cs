/*
 * Shows the camera's TvEx value as centered text over a panel image, and only while the
 * high-frequency flicker setting is 1. setCameraController stores the controller, subscribes to
 * property changes and reads the initial TvEx and visibility. updateValue moves to the UI thread
 * and updates the value or the visibility. OnPaint turns the raw value into text through the SDK.
 * The Enter key or showSettingDialog opens the flickerless dialog, locking the camera UI around it
 * outside movie mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EDSDKLib;
using static EDSDKLib.EDSDK;

namespace BellaLin
{
	internal class OLCTvEx : OLCItem
	{
		private OLCWindow<uint> olc = null;
		private PropertyList<uint> propertyList = null;
		private CameraController cameraController = null;
		/// <summary>
		/// Raw TvEx value that the SDK turns into text. Initialize sets it to 5376, and the model's
		/// TvEx replaces that once a controller is set.
		/// </summary>
		private uint tvex = 0;
		private IContainer components;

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
			this.Name = "OLCTv";
			this.Size = new Size(114, 32);
			this.ResumeLayout(false);
		}

		public OLCTvEx()
		{
			Initialize();
		}

		/// <summary>
		/// A single image set is registered under key 0, and CurrentValue stays 0, so the
		/// background never changes with the value.
		/// </summary>
		private void Initialize()
		{
			this.Size = new Size(96, 32);

			propertyList = new PropertyList<uint>();
			mouseWheelReverse = true;

			olc = new OLCWindow<uint>();
			this.StatusChanged += new EventHandler(olc.StatusChanged);

			tvex = 5376;

			string path = olc.addChildLocation(new Point(0, 0));

			olc.setOlcSize(this.Size);

			olc.addNormal(0, new string[] { path, "EU_TV_PANEL_N" });
			olc.addMouseOver(0, new string[] { path, "EU_TV_PANEL_R" });
			olc.addFocused(0, new string[] { path, "EU_TV_PANEL_C" });
			olc.addDisable(0, new string[] { path, "EU_TV_PANEL_D" });

			olc.CurrentValue = 0;
		}

		public void setCameraController(CameraController cameraController)
		{
			this.cameraController = cameraController;
			this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
			tvex = this.cameraController.CameraModel.TvEx;
			this.Visible = this.cameraController.CameraModel.HiFreqFlickerSetting == 1;
		}

		private void updateValue(object sender, PropertyChangedEventArgs e)
		{
			// InvokeRequired is checked inside each branch, so only the two relevant properties
			// are marshalled to the UI thread.
			if (e.PropertyID == 0x0100046B) {
				if (this.InvokeRequired) {
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}
				tvex = (uint)e.Data;
				this.Invalidate();
			}
			if (e.PropertyID == EDSDK.PropID_HiFreqFlickerSetting) {
				if (this.InvokeRequired) {
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
					return;
				}
				this.Visible = ((uint)e.Data == 1);
				this.Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (olc != null) {
				olc.OnPaint(this, e);
			}

			// Text is drawn only after setCameraController has run.
			if (cameraController != null) {
                Font font = BellaLin.MainMenu.conpaneFont;

                IntPtr stringPtr;
                EDSDK.EdsTvExToString(tvex, out stringPtr);
                string valStr = Marshal.PtrToStringAnsi(stringPtr);

                SizeF valSize = e.Graphics.MeasureString(valStr, font);

                // Centers the text. For example, a width of 96 with text 40 wide gives x = 28.
                Point valPt = new Point((this.Width - (int)valSize.Width) / 2,
                                        (this.Height - (int)valSize.Height) / 2);

                // Disabled status uses lighter colors for both the main text and its shadow.
                Color fontColor1 =
                    (Status == ItemStatus.Disable) ?
                        Color.FromArgb(0x58, 0x5d, 0x56) : Color.FromArgb(34, 34, 34);
                Color fontColor2 =
                    (Status == ItemStatus.Disable) ?
                        Color.FromArgb(114, 121, 110) : Color.FromArgb(85, 85, 85);

                using (Brush brush1 = new SolidBrush(fontColor1))
                using (Brush brush2 = new SolidBrush(fontColor2))
                {
                    // Anti-aliasing is turned off when the current culture asks for it.
                    e.Graphics.TextRenderingHint = CurrentCulture.isNotAntiAlias() ?
                                                        System.Drawing.Text.TextRenderingHint.SystemDefault :
                                                        System.Drawing.Text.TextRenderingHint.AntiAlias;
                    // The lighter shadow is drawn one pixel down and to the right first, then the
                    // main text over it.
                    e.Graphics.DrawString(valStr, font, brush2, new Point(valPt.X + 1, valPt.Y + 1));
                    e.Graphics.DrawString(valStr, font, brush1, valPt);
                }
			}
		}

		/// <summary>
		/// Record == 4 counts as movie mode. The UI is locked only outside movie mode and without
		/// the virtual movie switch. The dialog opens only if the lock succeeded or was skipped,
		/// and is unlocked under the same condition after the dialog closes. Movie mode limits the
		/// dialog to Tv only.
		/// </summary>
		public override void showSettingDialog()
		{
			uint err = EDSDK.EDS_ERR_OK;
			bool movieMode = (cameraController.CameraModel.Record == 4);

			if (!cameraController.CameraModel.IsVirtualMovieSw && !movieMode) {
				err = cameraController.actionPerformedSync("UILock", new UILockedEventArgs());
			}
			if (err == EDSDK.EDS_ERR_OK) {
				using (FlickerlessSettingDlg flickerlessSettingDialog = new FlickerlessSettingDlg()) {
					flickerlessSettingDialog.SetCameraController(cameraController);
					flickerlessSettingDialog.TvOnly = movieMode ? true : false;

					Point pt = this.Parent.PointToScreen(new Point(this.Left, this.Top));
					flickerlessSettingDialog.Left = pt.X;
					flickerlessSettingDialog.Top = pt.Y;
					flickerlessSettingDialog.ShowDialog();

					if (!cameraController.CameraModel.IsVirtualMovieSw && !movieMode) {
						cameraController.actionPerformedSync("UIUnLock", new UILockedEventArgs());
					}
				}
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
	}
}
