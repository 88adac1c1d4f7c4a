/*
 * Context menu choosing how the live-view panel shows lens distance: hidden, meters or feet. A
 * click records analytics and sends the matching unit to the camera unless hidden was chosen. It
 * then updates the checks, saves the choice in AppSettings and tells the LvFitPanel to reload.
 * Camera changes to the display setting flow back the same way, but only while the panel shows
 * lens distance. SetCameraController stores the controller and panel and subscribes, and Dispose
 * unsubscribes.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
	class LvLensDistansMenuStrip : ContextMenuStrip
	{
		private CameraController cameraController;
		private LvFitPanel mLvFitPanel;

		private ToolStripMenuItem itemHidden;
		private ToolStripMenuItem itemMeter;
		private ToolStripMenuItem itemFeet;

		public LvLensDistansMenuStrip(IContainer container) : base(container)
		{
			InitInstance();
			this.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(setData);
		}

		public void SetCameraController(CameraController cameraController, LvFitPanel panel)
		{
			// With no controller, the panel is not stored either, so clicks update only the checks
			// and settings.
			if (cameraController == null)
			{
				return;
			}
			this.cameraController = cameraController;
			this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(propertyChangedEventHandler);
			mLvFitPanel = panel;
		}

		protected override void Dispose(bool disposing)
		{
			if (cameraController != null & disposing)
			{
				cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(propertyChangedEventHandler);
			}
			base.Dispose(disposing);
		}

		private void setData(object sender, ToolStripItemClickedEventArgs e)
		{
			int newTagVal = (int)e.ClickedItem.Tag;

			AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.LvLensInfoDisp);

			// Hidden sends nothing to the camera and is kept only in the menu, the settings and
			// the panel; any non-hidden tag other than meters maps to feet.
			if (newTagVal != EDSDK.EvfLensDistStatus_Disable)
			{
				int lensDispSetting = EDSDK.EvfLensDistUnit_Meter;

				if (newTagVal == EDSDK.EvfLensDistStatus_Meter)
				{
					lensDispSetting = EDSDK.EvfLensDistUnit_Meter;
				}
				else
				{
					lensDispSetting = EDSDK.EvfLensDistUnit_Feet;
				}

				if (cameraController != null)
				{
					cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Evf_LensDisplaySetting, 0, sizeof(int), lensDispSetting));
				}
			}

			updateCheckStatus(newTagVal);

			if (mLvFitPanel != null)
			{
				mLvFitPanel.ReloadLensDistanceSetting(this, new StateEventArgs((uint)newTagVal));
			}
		}
		private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
		{

			//NOTE: Lens info
			if (e.PropertyID == EDSDK.PropID_Evf_LensDisplaySetting) {

				// Only lens-display changes reach this point, so only they are posted to the UI
				// thread.
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new PropertyChangedEventHandler(propertyChangedEventHandler), new object[] { sender, e });
					return;
				}

				// While the panel hides lens distance, camera changes are ignored, so the saved
				// hidden choice stays. A meter unit maps to the meter status, and any other unit
				// maps to feet.
				if ((mLvFitPanel != null) && (mLvFitPanel.IsShowingLensDist()))
				{
					int newTagValue;
					if ((uint)e.Data == EDSDK.EvfLensDistUnit_Meter)
					{
						newTagValue = EDSDK.EvfLensDistStatus_Meter;
					}
					else
					{
						newTagValue = EDSDK.EvfLensDistStatus_Feet;
					}
					updateCheckStatus(newTagValue);
					if (mLvFitPanel != null) {

						mLvFitPanel.ReloadLensDistanceSetting(this, new StateEventArgs((uint)newTagValue));
					}
				}
			}
		}

		/// <summary>
		/// Every call saves AppSettings, camera-driven ones included; a value outside the three
		/// statuses clears all checks but is still saved.
		/// </summary>
		public void updateCheckStatus(int newTagVal)
		{
			itemHidden.Checked = false;
			itemMeter.Checked = false;
			itemFeet.Checked = false;

			switch (newTagVal)
			{
				case EDSDK.EvfLensDistStatus_Disable:
					itemHidden.Checked = true;
					break;
				case EDSDK.EvfLensDistStatus_Meter:
					itemMeter.Checked = true;
					break;
				case EDSDK.EvfLensDistStatus_Feet:
					itemFeet.Checked = true;
					break;
			}

			AppSettings.Default.LensDistStatus = newTagVal;
			AppSettings.Default.Save();

			this.Invalidate();
		}

		private void InitInstance()
		{
			this.itemHidden = new System.Windows.Forms.ToolStripMenuItem();
			this.itemMeter = new System.Windows.Forms.ToolStripMenuItem();
			this.itemFeet = new System.Windows.Forms.ToolStripMenuItem();
			// 
			// itemHidden
			// 
			this.itemHidden.Name = "itemHidden";
			this.itemHidden.Size = new System.Drawing.Size(140, 22);
			this.itemHidden.Text = StringTable.STR_LENSINFO_OFF;
			// The literal tags 0, 1 and 2 are compared with the EvfLensDistStatus constants in
			// setData and updateCheckStatus, so they must equal those constants for the checks to
			// match.
			this.itemHidden.Tag = 0;
			// 
			// itemMeter
			// 
			this.itemMeter.Name = "itemMeter";
			this.itemMeter.Size = new System.Drawing.Size(140, 22);
			this.itemMeter.Text = StringTable.STR_LENSINFO_ON_METER;
			this.itemMeter.Tag = 1;
			// 
			// itemFeet
			// 
			this.itemFeet.Name = "itemFeet";
			this.itemFeet.Size = new System.Drawing.Size(140, 22);
			this.itemFeet.Text = StringTable.STR_LENSINFO_ON_FEET;
			this.itemFeet.Tag = 2;

			this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.itemHidden,
			this.itemMeter,
			this.itemFeet});

			this.Name = "contextLensDist";

		}
	}
}
