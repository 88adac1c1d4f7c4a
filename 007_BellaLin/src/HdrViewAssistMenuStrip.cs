/*
 * Context menu for the HDR view-assist property. Each item's Tag holds an EDSDK zebra value, and a
 * click sends that value to the camera as PropID_HDR_Zebra. Camera property events keep the check
 * marks and the shown items in step with the camera. SetCameraController subscribes to the model
 * and syncs the menu from its current description and value, and Dispose unsubscribes. Events are
 * re-posted to the UI thread with BeginInvoke before any item is touched.
 */
using System.Windows.Forms;
using System.ComponentModel;
using EDSDKLib;

namespace BellaLin
{
	class HdrViewAssistMenuStrip : ContextMenuStrip
	{
		private CameraController cameraController;

		private ToolStripMenuItem itemAssist1;
		private ToolStripMenuItem itemAssist2;

		public HdrViewAssistMenuStrip(IContainer container) : base(container)
		{
			InitInstance();
			this.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(setAssist);
		}

		public void SetCameraController(CameraController cameraController)
		{
			if (cameraController == null)
			{
				return;
			}
			this.cameraController = cameraController;
			this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(propertyChangedEventHandler);
			this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(propertyDescChangedEventHandler);

			// The list is rebuilt before the value is applied, in the same order the
			// description-change handler uses.
			updateList(this.cameraController.CameraModel.HdrViewAssistModeRecDesc);
			updateValue(this.cameraController.CameraModel.HdrViewAssistModeRec);
		}

		
		protected override void Dispose(bool disposing)
		{
			if (cameraController != null & disposing)
			{
				cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(propertyChangedEventHandler);
				cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(propertyDescChangedEventHandler);
			}
			base.Dispose(disposing);
		}


		private void setAssist(object sender, ToolStripItemClickedEventArgs e)
		{
			// Tag is the boxed int set in InitInstance; a click before a controller is set changes
			// nothing.
			int newTagVal = (int)e.ClickedItem.Tag;

			if (cameraController != null)
			{
				cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_HDR_Zebra, 0, sizeof(int), newTagVal));
			}
		}
		
		private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
		{
			//NOTE: Evf Hdr ViewAssistSwitch
			if (e.PropertyID == EDSDK.PropID_HDR_Zebra)
			{
				// The ID is checked before marshalling, so unrelated property changes are not
				// posted to the UI thread.
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new PropertyChangedEventHandler(propertyChangedEventHandler), new object[] { sender, e });
					return;
				}

				uint vassist = (uint)e.Data;
				updateValue(vassist);
			}
		}
		
		private void propertyDescChangedEventHandler(object sender, PropertyDescChangedEventArgs e)
		{
			//NOTE: Evf ViewAssistSwitching Desc info
			if (e.PropertyID == EDSDK.PropID_HDR_Zebra)
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] { sender, e });
					return;
				}

				updateList(e.PropertyDesc);
				// The sender is the camera model; its current value is applied again because the
				// rebuild may have changed which items are shown.
				updateValue(((CameraModel)sender).HdrViewAssistModeRec);
			}
		}

		/// <summary>
		/// Both checks are cleared first, so a value other than the two known ones leaves neither
		/// checked.
		/// </summary>
		private void updateValue(uint vassist)
		{
			itemAssist1.Checked = false;
			itemAssist2.Checked = false;

			switch (vassist)
			{
				case EDSDK.EvfZebra_NotUse:
					itemAssist1.Checked = true;
					break;
				case EDSDK.EvfZebra_VAssist:
					itemAssist2.Checked = true;
					break;
			}

			this.Invalidate();
		}

		/// <summary>
		/// The prebuilt items are re-added in the order the camera lists its supported values, and
		/// unknown values are skipped. An empty description leaves the menu empty and disabled.
		/// </summary>
		private void updateList(EDSDK.EdsPropertyDesc desc)
		{
			this.Items.Clear();

			if (desc.NumElements == 0) //NG
			{
				this.Enabled = false;

				return;
			}

			this.Enabled = true;

			for (int i = 0; i < desc.NumElements; i++) 
			{
				switch (desc.PropDesc[i])
				{
					case EDSDK.EvfZebra_NotUse:
						this.Items.Add(itemAssist1);
						break;
					case EDSDK.EvfZebra_VAssist:
						this.Items.Add(itemAssist2);
						break;
					default:
						break;
				}
			}
		}

		private void InitInstance()
		{
			this.itemAssist1 = new System.Windows.Forms.ToolStripMenuItem();
			this.itemAssist2 = new System.Windows.Forms.ToolStripMenuItem();
			// 
			// itemAssist1
			// 
			this.itemAssist1.Name = "itemAssist1";
			this.itemAssist1.Size = new System.Drawing.Size(140, 22);
			this.itemAssist1.Text = "V.Assist1";
			this.itemAssist1.Tag = (int)EDSDK.EvfZebra_NotUse;
			// 
			// itemAssist2
			// 
			this.itemAssist2.Name = "itemAssist2";
			this.itemAssist2.Size = new System.Drawing.Size(140, 22);
			this.itemAssist2.Text = "V.Assist2";
			this.itemAssist2.Tag = (int)EDSDK.EvfZebra_VAssist;

			// Both items are listed until a description first rebuilds the list.
			this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.itemAssist1,
			this.itemAssist2 });

			this.Name = "contextAssist";

		}
	}
}
