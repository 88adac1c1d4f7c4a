/*
 * Hosts a fixed column of seven MenuItemBase rows under a title label; only menuItem1 responds to
 * click or Return. A click asks the camera controller for a "UILock" action, and its callback
 * opens the MyMenuEditor dialog modally on the UI thread and then sends "UIUnLock". A camera
 * property listener enables or disables menuItem1 from the live-view output device value.
 * SetCameraController must be called before clicks do anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CustomControl;

namespace BellaLin
{
	/**
	 * マイメニュー設定のメニューコンポーネント
	 */
	public class MyMenu : UserControl
	{
		#region private フィールド
		private CameraController cameraController;
		/// <summary>
		/// Holds the editor dialog while it is shown; non-null blocks further clicks from starting
		/// another lock and dialog.
		/// </summary>
		private Form openForm;
		private IContainer components;
		private AntiAliasLabel labelTitle;
		private MenuItemBase menuItem7;
		private MenuItemBase menuItem6;
		private MenuItemBase menuItem5;
		private MenuItemBase menuItem4;
		private MenuItemBase menuItem3;
		private MenuItemBase menuItem2;
		private MenuItemBase menuItem1;
		#endregion

		#region public メソッド
		public MyMenu()
		{
			InitializeComponent();
		}

		public void SetCameraController(CameraController cameraController)
		{
			this.cameraController = cameraController;
			// Each call adds another subscription to the model's PropertyChanged event.
			this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.propertyChangedEventHandler);

		}
		#endregion

		#region イベントハンドラ(OS呼び出し用)
		private void menuItem_Click(object sender, EventArgs e)
		{
			if (this.cameraController != null && this.openForm == null) {
				// showMyMenuEditorDlg is passed as the callback, so the dialog opens only when the
				// controller invokes it.
				cameraController.actionPerformed("UILock", new UILockedEventArgs(), this.showMyMenuEditorDlg);
			}
		}

		private void menuItem_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				menuItem_Click(sender, e);
			}
		}
		#endregion

		#region プライベートメソッド
		private void showMyMenuEditorDlg(IAsyncResult result)
		{
			// The dialog opens, and UIUnLock is sent, only when AsyncState converts to zero; any
			// other value does nothing.
			if (Convert.ToUInt32(result.AsyncState) == 0)
			{
				if (this.InvokeRequired)
				{
					// The callback may arrive on another thread, so it re-enters itself on the UI
					// thread before touching controls.
					this.BeginInvoke(new AsyncCallback(this.showMyMenuEditorDlg), new object[] { result });
					return;
				}
				if (this.openForm == null)
				{
					using (MyMenuEditor dlg = new MyMenuEditor())
					{
						this.openForm = dlg;
						dlg.setCameraController(this.cameraController);
						dlg.ShowDialog();
						// ShowDialog blocks until the editor closes, so openForm stays set for the
						// whole time the dialog is up.
						this.openForm = null;
					}
				}
				// Sent even when a dialog was already open and none was shown here.
				cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
			}
		}

		private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyID == EDSDKLib.EDSDK.PropID_Evf_OutputDevice)
			{
				if (this.InvokeRequired)
				{
					// Marshals to the UI thread because the event can be raised off it, and
					// Enabled must be set on the owning thread.
					this.BeginInvoke(new PropertyChangedEventHandler(this.propertyChangedEventHandler), new object[] { sender, e });
					return;
				}

				// menuItem1 is enabled only when the output device value is zero.
				menuItem1.Enabled = ((uint)e.Data == 0);
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyMenu));
			this.menuItem7 = new MenuItemBase();
			this.menuItem6 = new MenuItemBase();
			this.menuItem5 = new MenuItemBase();
			this.menuItem4 = new MenuItemBase();
			this.menuItem3 = new MenuItemBase();
			this.menuItem2 = new MenuItemBase();
			this.menuItem1 = new MenuItemBase();
			this.labelTitle = new CustomControl.AntiAliasLabel();
			this.SuspendLayout();
			// 
			// menuItem7
			// 
			this.menuItem7.BackColor = System.Drawing.Color.FromArgb(87, 87, 87);
			this.menuItem7.BackgroundImage = CameraSettingResource.EU_CAM_SE_N_BOTTOM;
			resources.ApplyResources(this.menuItem7, "menuItem7");
			this.menuItem7.FocusColor = System.Drawing.Color.FromArgb(40, 200, 30);
			this.menuItem7.ForeColor = System.Drawing.Color.White;
			this.menuItem7.ItemWidth = 140;
			this.menuItem7.Name = "menuItem7";
			this.menuItem7.TextItem = null;
			this.menuItem7.TextValue = null;
			// 
			// menuItem6
			// 
			this.menuItem6.BackColor = System.Drawing.Color.FromArgb(109, 109, 109);
			this.menuItem6.BackgroundImage = CameraSettingResource.EU_CAM_SET_N_LG;
			resources.ApplyResources(this.menuItem6, "menuItem6");
			this.menuItem6.FocusColor = System.Drawing.Color.FromArgb(40, 200, 30);
			this.menuItem6.ForeColor = System.Drawing.Color.White;
			this.menuItem6.ItemWidth = 140;
			this.menuItem6.Name = "menuItem6";
			this.menuItem6.TextItem = null;
			this.menuItem6.TextValue = null;
			// 
			// menuItem5
			// 
			this.menuItem5.BackColor = System.Drawing.Color.FromArgb(87, 87, 87);
			this.menuItem5.BackgroundImage = CameraSettingResource.EU_CAM_SET_N_DG;
			resources.ApplyResources(this.menuItem5, "menuItem5");
			this.menuItem5.FocusColor = System.Drawing.Color.FromArgb(40, 200, 30);
			this.menuItem5.ForeColor = System.Drawing.Color.White;
			this.menuItem5.ItemWidth = 140;
			this.menuItem5.Name = "menuItem5";
			this.menuItem5.TextItem = null;
			this.menuItem5.TextValue = null;
			// 
			// menuItem4
			// 
			this.menuItem4.BackColor = System.Drawing.Color.FromArgb(109, 109, 109);
			this.menuItem4.BackgroundImage = CameraSettingResource.EU_CAM_SET_N_LG;
			resources.ApplyResources(this.menuItem4, "menuItem4");
			this.menuItem4.FocusColor = System.Drawing.Color.FromArgb(40, 200, 30);
			this.menuItem4.ForeColor = System.Drawing.Color.White;
			this.menuItem4.ItemWidth = 140;
			this.menuItem4.Name = "menuItem4";
			this.menuItem4.TextItem = null;
			this.menuItem4.TextValue = null;
			// 
			// menuItem3
			// 
			this.menuItem3.BackColor = System.Drawing.Color.FromArgb(87, 87, 87);
			this.menuItem3.BackgroundImage = CameraSettingResource.EU_CAM_SET_N_DG;
			resources.ApplyResources(this.menuItem3, "menuItem3");
			this.menuItem3.FocusColor = System.Drawing.Color.FromArgb(40, 200, 30);
			this.menuItem3.ForeColor = System.Drawing.Color.White;
			this.menuItem3.ItemWidth = 140;
			this.menuItem3.Name = "menuItem3";
			this.menuItem3.TextItem = null;
			this.menuItem3.TextValue = null;
			// 
			// menuItem2
			// 
			this.menuItem2.BackColor = System.Drawing.Color.FromArgb(109, 109, 109);
			this.menuItem2.BackgroundImage = CameraSettingResource.EU_CAM_SET_N_LG;
			resources.ApplyResources(this.menuItem2, "menuItem2");
			this.menuItem2.FocusColor = System.Drawing.Color.FromArgb(40, 200, 30);
			this.menuItem2.ForeColor = System.Drawing.Color.White;
			this.menuItem2.ItemWidth = 140;
			this.menuItem2.Name = "menuItem2";
			this.menuItem2.TextItem = null;
			this.menuItem2.TextValue = null;
			// 
			// menuItem1
			// 
			this.menuItem1.BackColor = System.Drawing.Color.FromArgb(87, 87, 87);
			this.menuItem1.BackgroundImage = CameraSettingResource.EU_CAM_SET_N_DG_TOP;
			this.menuItem1.FocusColor = System.Drawing.Color.FromArgb(40, 200, 30);
			this.menuItem1.ForeColor = System.Drawing.Color.White;
			this.menuItem1.ItemWidth = 140;
			resources.ApplyResources(this.menuItem1, "menuItem1");
			this.menuItem1.Name = "menuItem1";
			this.menuItem1.TextValue = null;
			this.menuItem1.Click += new System.EventHandler(this.menuItem_Click);
			this.menuItem1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
			// 
			// labelTitle
			// 
			this.labelTitle.ForeColor = System.Drawing.Color.Black;
			this.labelTitle.Image = CameraSettingResource.EU_SET_BAR_TITLE;
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.UseCompatibleTextRendering = true;
			// 
			// MyMenu
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.menuItem7);
			this.Controls.Add(this.menuItem6);
			this.Controls.Add(this.menuItem5);
			this.Controls.Add(this.menuItem4);
			this.Controls.Add(this.menuItem3);
			this.Controls.Add(this.menuItem2);
			this.Controls.Add(this.menuItem1);
			this.Controls.Add(this.labelTitle);
			resources.ApplyResources(this, "$this");
			this.Name = "MyMenu";
			this.ResumeLayout(false);
		}
	}
}
