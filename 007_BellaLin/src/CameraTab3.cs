/*
 * Builds a panel of seven buttons that lists the camera settings the connected camera supports and
 * opens a settings dialog for the one picked. SetCameraController subscribes to the camera model's
 * property and property-description events, then updateMenu fills the buttons, packing supported
 * entries into the first free slots and tagging each with a MenuList value. The event handlers
 * move onto the UI thread, refresh the value text on one button and recompute which buttons are
 * enabled. Picking a button asks the controller for a UI lock or a delay, and that command's
 * completion callback opens the matching modal dialog and then requests an unlock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BellaLin;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// UserControl holding the menu buttons; it keeps no camera state of its own and reads
	/// everything from the CameraModel reached through cameraController.
	/// </summary>
	public class CameraTab3 :  System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Dialog currently shown from this tab, or null; most show* callbacks test it so a second
		/// callback while a dialog is up does not open another, and they clear it once ShowDialog
		/// returns.
		/// </summary>
		private Form openForm;
		/// <summary>
		/// Set by SetCameraController, which also subscribes the handlers, so the handlers only run
		/// once this is non-null.
		/// </summary>
		private CameraController cameraController;
		/// <summary>
		/// The seven buttons in display order; updateMenu fills them from index 0, so a feature can
		/// land in any slot and is found through its Tag by getMenuItem, not by position.
		/// </summary>
		private MenuItemBase[] menus;


		// メニュー選択の通知
		public event SelectMenuChangedEventHandler SelectMenuChanged;

		/// <summary>
		/// Carries the MenuList tag of the button that was selected to SelectMenuChanged listeners.
		/// </summary>
		public class SelectMenuChangedEventArgs : EventArgs 
		{
			private MenuList menu;

			public SelectMenuChangedEventArgs(MenuList menu) 
			{
				this.menu = menu;
			}

			public MenuList SelectMenu
			{
				get { return this.menu; }
			}
		}

		public delegate void SelectMenuChangedEventHandler(object sender, CameraTab3.SelectMenuChangedEventArgs e);


		/// <summary>
		/// Tag values stored on the buttons; the order of this enum is not the display order, which
		/// updateMenu decides.
		/// </summary>
		public enum MenuList
		{
			DevelopParam,
			BulbTimer,
			FocusBKT,
			Flicker,
			FacePriorityAE,
			PreRec,
			DigitalTelecon,
            CinemaViewSetting,
		}
		private System.ComponentModel.IContainer components;
        private Dictionary<uint, String> pictureStyle = new Dictionary<UInt32, String>();
        private MenuItemBase menuItem7;
        private MenuItemBase menuItem6;
        private MenuItemBase menuItem5;
        private MenuItemBase menuItem4;
        private MenuItemBase menuItem3;
        private MenuItemBase menuItem2;
        private MenuItemBase menuItem1;

		/// <summary>
		/// menus can only be built after InitializeComponent, because the button fields are null
		/// until it runs.
		/// </summary>
		public CameraTab3()
		{
			InitializeComponent();

            menus = new MenuItemBase[] { menuItem1, menuItem2, menuItem3, menuItem4, menuItem5, menuItem6, menuItem7 };
        }

		/// <summary>
		/// Hooks both model events, then lays out the buttons from the model's current support
		/// flags.
		/// </summary>
		public void SetCameraController(CameraController cameraController)
		{
			this.cameraController = cameraController;
			this.cameraController.CameraModel.PropertyChanged
				+= new PropertyChangedEventHandler(this.propertyChangedEventHandler);
			this.cameraController.CameraModel.PropertyDescChanged
				+= new PropertyDescChangedEventHandler(this.propertyDescChangedEventHandler);

			CameraModel model = this.cameraController.CameraModel;

            updateMenu(cameraController.CameraModel);
		}

        /// <summary>
        /// Resets every button to blank, untagged and disabled, then gives supported features
        /// consecutive slots in a fixed order. For example, a camera supporting only FocusBKT and
        /// PreRec gets FocusBKT in menus[0] and PreRec in menus[1], and menus[2] to menus[6] stay
        /// blank and disabled.
        /// </summary>
        private void updateMenu(CameraModel model)
        {
            foreach (MenuItemBase menuBase in menus)
            {
                menuBase.TextItem = string.Empty;
                menuBase.TextValue = string.Empty;
                menuBase.Tag = null;
                menuBase.Enabled = false;
            }

            // i is the next free slot; each assignment post-increments it.
            int i = 0;
            if (model.IsSupportDevelopParam)
            {
                menus[i].Tag = MenuList.DevelopParam;
                menus[i].TextItem = StringTable.STR_DEVPARAM;
                menus[i++].Enabled = true;
            }

            if (model.IsSupportFocusBKTSetting)
            {
                menus[i].Tag = MenuList.FocusBKT;
                menus[i].TextItem = StringTable.STR_FOCUS_BKT_SETTING;
                menus[i++].Enabled = true;
            }

            if (model.IsSupportBulbTimer)
            {
                menus[i].Tag = MenuList.BulbTimer;
                menus[i].TextItem = StringTable.STR_BULBTIMER_SETTING;
                menus[i++].Enabled = true;
            }

            // The flicker entry is shown when at least one of the two flicker settings is not
            // UInt32.MaxValue.
            if ((model.HiFreqFlickerSetting != UInt32.MaxValue) || (model.FlickerSetting != UInt32.MaxValue))
            {
                // When all seven slots are already taken, this entry is skipped.
                if (i < menus.Length)
                {
                    menus[i].Tag = MenuList.Flicker;
                    menus[i].TextItem = StringTable.STR_FLICKERLESS;
                    menus[i++].Enabled = true;
                }
            }

            if (model.IsSupportPreRecSetting)
            {
                menus[i].Tag = MenuList.PreRec;
                menus[i].TextItem = StringTable.STR_PREREC_SETTING;
                menus[i++].Enabled = true;
            }

            if (model.IsSupportDigitalTelecon)
            {
                menus[i].Tag = MenuList.DigitalTelecon;
                menus[i].TextItem = StringTable.STR_DIGITAL_TELECON;
                menus[i++].Enabled = true;

                // Sets the value text now so the button shows the current zoom without waiting for
                // a property change.
                updateDigitalTelecon();
            }

            if (model.IsSupportCinemaViewSetting)
            {
                menus[i].Tag = MenuList.CinemaViewSetting;
                menus[i].TextItem = StringTable.STR_CINEMA_VIEW_SETTING;
                menus[i++].Enabled = true;
                // Sets the cinema view text now, from the model's current value.
                updateCinemaView();
            }

            if (model.IsSupportFacePriorityAESetting)
            {
                if (i < menus.Length)
                {
                    menus[i].Tag = MenuList.FacePriorityAE;
                    menus[i].TextItem = StringTable.STR_FACEPRIORITYAE_SETTING;
                    menus[i++].Enabled = true;
                }
            }

            // Replaces the provisional Enabled = true with what the camera's property descriptions
            // allow.
            disableMenu();
        }


		/// <summary>
		/// Focuses the button tagged with item; does nothing when that feature was not laid out.
		/// </summary>
		public void SetFoucs(MenuList item)
		{
			MenuItemBase selectedItem = getMenuItem(item);
			
			if (selectedItem == null)
				return;
			
			selectedItem.Focus();
		}

		/// <summary>
		/// Because updateMenu fills from slot 0, an untagged first slot means no feature was laid
		/// out; before SetCameraController the Tag is also null, so this returns true.
		/// </summary>
		public bool isEmptyTab()
		{
            return this.menus[0].Tag == null;
		}

		/// <summary>
		/// Linear search by Tag; returns the first match, or null when the feature is not shown,
		/// which every caller checks.
		/// </summary>
		private MenuItemBase getMenuItem(MenuList item)
		{
			foreach (MenuItemBase menu in menus)
			{
				if ((menu.Tag != null) && ((MenuList)menu.Tag == item))
					return menu;
			}
			return null;
		}

		/// <summary>
		/// Can be raised off the UI thread; it re-posts itself with BeginInvoke so every button
		/// change happens on the UI thread. Some IDs only rerun disableMenu, while value-carrying
		/// IDs also update one button's text.
		/// </summary>
		private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
		{
			if (this.InvokeRequired) {
				this.BeginInvoke(new PropertyChangedEventHandler(this.propertyChangedEventHandler),
								 new object[] {sender,e});
				return;
			}
			
			// Any of these four IDs triggers a full recompute of enabled states through
			// disableMenu.
			if (   (e.PropertyID == EDSDK.PropID_Evf_OutputDevice)
				|| (e.PropertyID == EDSDK.PropID_AEMode)
				|| (e.PropertyID == EDSDK.PropID_Evf_Mode)
				|| (e.PropertyID == 0x01000019)) {
				disableMenu();
			}

			// PreRec refreshes its own text and then the enabled state of every button.
			if (e.PropertyID == EDSDK.PropID_PreRecSetting) {
				updatePreRec(sender, e);
				disableMenu();
			}

			// The teleconverter label depends on both DigitalZoom and Aspect, so a change to
			// either re-renders it.
			if (e.PropertyID == EDSDK.PropID_DigitalZoom) {
				updateDigitalTelecon();
			}

			if (e.PropertyID == EDSDK.PropID_Aspect) {
				updateDigitalTelecon();
			}

			if (e.PropertyID == EDSDK.PropID_CinemaViewSetting) {
				updateCinemaView();
			}

            if (e.PropertyID == EDSDK.PropID_FacePriorityAESetting)
            {
                updateFacePriorityAE(sender, e);
            }

            if (e.PropertyID == EDSDK.PropID_Form)
            {
                disableMenu();
            }

            if (e.PropertyID == EDSDK.PropID_FocusShiftSetting)
            {
                updateFocusBKT(sender, e);
            }
        }

		/// <summary>
		/// Unlike propertyChangedEventHandler, the thread check sits inside each ID branch, so
		/// events for other IDs return without being marshaled. Each branch updates only its own
		/// button, using the same rules as disableMenu: BulbTimer and FocusBKT are disabled when
		/// Access is 1, and the others need more than one element.
		/// </summary>
		private void propertyDescChangedEventHandler(object sender, PropertyDescChangedEventArgs e)
		{
			if (e.PropertyID == EDSDK.PropID_FacePriorityAESetting) {
				if (this.InvokeRequired) {
					this.BeginInvoke(new PropertyDescChangedEventHandler(this.propertyDescChangedEventHandler),
									new object[] {sender,e});
					return;
				}
				MenuItemBase menu = getMenuItem(MenuList.FacePriorityAE);
				if (menu != null) {
					// Enabled only with more than one element: NumElements 1 gives false, 2 gives
					// true.
					menu.Enabled = e.PropertyDesc.NumElements > 1;
				}
			}

			if (e.PropertyID == EDSDK.PropID_BulbTimer) {
				if (this.InvokeRequired) {
					this.BeginInvoke(new PropertyDescChangedEventHandler(this.propertyDescChangedEventHandler),
									new object[] {sender,e});
					return;
				}
				MenuItemBase menu = getMenuItem(MenuList.BulbTimer);
				if (menu != null) {
					menu.Enabled = !(e.PropertyDesc.Access == 1);
				}
			}

			if (e.PropertyID == EDSDK.PropID_PreRecSetting) {
				if (this.InvokeRequired) {
					this.BeginInvoke(new PropertyDescChangedEventHandler(this.propertyDescChangedEventHandler),
									new object[] {sender,e});
					return;
				}
				MenuItemBase menu = getMenuItem(MenuList.PreRec);
				if (menu != null) {
					menu.Enabled = e.PropertyDesc.NumElements > 1;
				}
			}

			if (e.PropertyID == EDSDK.PropID_DigitalZoom) {
				if (this.InvokeRequired) {
					this.BeginInvoke(new PropertyDescChangedEventHandler(this.propertyDescChangedEventHandler),
									new object[] {sender,e});
					return;
				}
				MenuItemBase menu = getMenuItem(MenuList.DigitalTelecon);
				if (menu != null) {
					menu.Enabled = e.PropertyDesc.NumElements > 1;
				}
			}

			if (e.PropertyID == EDSDK.PropID_FocusShiftSetting) {
				if (this.InvokeRequired) {
					this.BeginInvoke(new PropertyDescChangedEventHandler(this.propertyDescChangedEventHandler),
									new object[] {sender,e});
					return;
				}
				MenuItemBase menu = getMenuItem(MenuList.FocusBKT);
				if (menu != null) {
					menu.Enabled = !(e.PropertyDesc.Access == 1);
				}
			}

			if (e.PropertyID == EDSDK.PropID_HiFreqFlickerSetting ||
				e.PropertyID == EDSDK.PropID_FlickerSetting) {
				if (this.InvokeRequired) {
					this.BeginInvoke(new PropertyDescChangedEventHandler(this.propertyDescChangedEventHandler),
									new object[] {sender,e});
					return;
				}
				MenuItemBase menu = getMenuItem(MenuList.Flicker);
				if (menu != null) {
					// Reads both descriptions from the model instead of e.PropertyDesc, because
					// the button stays enabled when either flicker property has more than one
					// element.
					EDSDK.EdsPropertyDesc hiFreq = cameraController.CameraModel.HiFreqFlickerSettingDesc;
					EDSDK.EdsPropertyDesc freq = cameraController.CameraModel.FlickerSettingDesc;
					menu.Enabled = ((hiFreq.NumElements > 1) ||
									(freq.NumElements > 1));
				}
			}

			if (e.PropertyID == EDSDK.PropID_CinemaViewSetting) {
				if (this.InvokeRequired) {
					this.BeginInvoke(new PropertyDescChangedEventHandler(this.propertyDescChangedEventHandler),
									new object[] {sender,e});
					return;
				}
				MenuItemBase menu = getMenuItem(MenuList.CinemaViewSetting);
				if (menu != null) {
					menu.Enabled = e.PropertyDesc.NumElements > 1;
				}
			}
		}

        /// <summary>
        /// e.Data is cast to UInt32; zero shows OFF and any other value ON, and Invalidate repaints
        /// the button with the new text.
        /// </summary>
        private void updateFacePriorityAE(object sender, PropertyChangedEventArgs e)
        {
            MenuItemBase menu = getMenuItem(MenuList.FacePriorityAE);
            if (menu == null)
            {
                return;
            }

            UInt32 d = (UInt32)e.Data;
            menu.TextValue = (d == 0) ? "OFF" : "ON";
            menu.Invalidate();
        }

        private void updateFocusBKT(object sender, PropertyChangedEventArgs e)
        {
            MenuItemBase menu = getMenuItem(MenuList.FocusBKT);
            if (menu == null)
            {
                return;
            }

            // Only FocusShiftFunction is read from the struct; zero gives OFF, anything else ON.
            EDSDK.EdsFocusShiftSetting d = (EDSDK.EdsFocusShiftSetting)e.Data;
            menu.TextValue = (d.FocusShiftFunction == 0) ? "OFF" : "ON";
            menu.Invalidate();
        }

		private void updatePreRec(object sender, PropertyChangedEventArgs e)
		{
			MenuItemBase menu = getMenuItem(MenuList.PreRec);
			if (menu == null) return;

			UInt32 d = (UInt32) e.Data;
			menu.TextValue = (d == 0)? "OFF" : "ON";
			menu.Invalidate();
		}

        /// <summary>
        /// Picks the label from DigitalZoom, using a separate label set when Aspect is 13. Only 10,
        /// 20 and 40 are mapped, and any other value leaves the previous text. For example,
        /// DigitalZoom 20 shows STR_DIGITAL_TELECON_3_2 with Aspect 13 and STR_DIGITAL_TELECON_2_0
        /// with any other aspect.
        /// </summary>
        private void updateDigitalTelecon()
        {
            MenuItemBase menu = getMenuItem(MenuList.DigitalTelecon);
            if (menu == null) return;

            if (cameraController.CameraModel.Aspect == 13)
            {
                switch (cameraController.CameraModel.DigitalZoom)
                {
                    case 10:
                        menu.TextValue = BellaLin.StringTable.STR_DIGITAL_TELECON_OFF;
                        break;
                    case 20:
                        menu.TextValue = BellaLin.StringTable.STR_DIGITAL_TELECON_3_2;
                        break;
                    case 40:
                        menu.TextValue = BellaLin.StringTable.STR_DIGITAL_TELECON_6_4;
                        break;
                }
            }
            else
            {
                switch (cameraController.CameraModel.DigitalZoom)
                {
                    case 10:
                        menu.TextValue = BellaLin.StringTable.STR_DIGITAL_TELECON_OFF;
                        break;
                    case 20:
                        menu.TextValue = BellaLin.StringTable.STR_DIGITAL_TELECON_2_0;
                        break;
                    case 40:
                        menu.TextValue = BellaLin.StringTable.STR_DIGITAL_TELECON_4_0;
                        break;
                }
            }

            menu.Invalidate();
        }


		/// <summary>
		/// Only 0 and 1 set a label; any other value keeps the old text but still repaints.
		/// </summary>
		private void updateCinemaView()
		{
			MenuItemBase menu = getMenuItem(MenuList.CinemaViewSetting);
			if (menu == null) return;

			if (cameraController.CameraModel.CinemaViewSetting == 0) {
				menu.TextValue = BellaLin.StringTable.STR_CINEMA_VIEW_SETTING_OFF;
			}
			if (cameraController.CameraModel.CinemaViewSetting == 1) {
				menu.TextValue = BellaLin.StringTable.STR_CINEMA_VIEW_SETTING_ON;
			}
			menu.Invalidate();
		}

		/// <summary>
		/// Return acts like a click so a focused button can be opened from the keyboard.
		/// </summary>
		private void menuItem_KeyDown(object sender, KeyEventArgs e) 
		{
			if (e.KeyCode == Keys.Return)
			{
				menuItem_Selected(sender, e);
			}
		}

		/// <summary>
		/// Shared click handler for all seven buttons; it finds the feature by comparing sender
		/// with the button getMenuItem returns. Most branches ask the controller for a UI lock with
		/// the dialog opener as the completion callback, so the dialog opens only after the command
		/// reports its result.
		/// </summary>
		private void menuItem_Selected(object sender, EventArgs e)
		{
			// PreRec
			if (sender == getMenuItem(MenuList.PreRec)) {
				if (cameraController != null) {
					// A lock is requested when MovieSwStatus is 0, or when IsAfterEC412 holds and
					// IsVirtualMovieSw does not; otherwise a delay command with argument 10 runs
					// first, and the same callback opens the dialog.
					if ((cameraController.CameraModel.MovieSwStatus == 0) 
						|| (cameraController.CameraModel.IsAfterEC412 && !cameraController.CameraModel.IsVirtualMovieSw)) {
						this.cameraController.actionPerformed("UILock", 
															 new UILockedEventArgs(0), 
															 new AsyncCallback(showPreRecSettingDlg));
					}
					else {
						this.cameraController.actionPerformed("delay", 
															 new DelayEventArgs(10), 
															 new AsyncCallback(showPreRecSettingDlg));
					}
				}
			}

			// Digital Teleconverter Setting
			if (sender == getMenuItem(MenuList.DigitalTelecon)) {
				if (cameraController != null) {
					this.cameraController.actionPerformed("UILock", 
															new UILockedEventArgs(), 
															new AsyncCallback(showDigitalTeleconSettingDlg));
				}
			}

			// Cinema View Setting
			if (sender == getMenuItem(MenuList.CinemaViewSetting)) {
				if (cameraController != null) {
					// With IsVirtualMovieSw set, no lock is requested and the opener is called
					// directly with a CommandResult built here.
					if (!cameraController.CameraModel.IsVirtualMovieSw) {
						this.cameraController.actionPerformed("UILock", 
															 new UILockedEventArgs(), 
															 new AsyncCallback(showCinemaViewSettingDlg));
					} else {
						showCinemaViewSettingDlg(new CommandResult(0, true));
					}
				}
			}

			// FacePriorityAE
			if (sender == getMenuItem(MenuList.FacePriorityAE)) {
				if (cameraController != null) {
					if (!cameraController.CameraModel.IsVirtualMovieSw) {
						this.cameraController.actionPerformed("UILock", 
															 new UILockedEventArgs(), 
															 new AsyncCallback(showFacePriorityAE_SettingDlg));
					} else {
						showFacePriorityAE_SettingDlg(new CommandResult(0, true));
					}
				}
			}
			
			// BulbTimer
			if (sender == getMenuItem(MenuList.BulbTimer)) {
				if (cameraController != null) {
					this.cameraController.actionPerformed("UILock", 
														 new UILockedEventArgs(), 
														 new AsyncCallback(showBulbTimerSettingDlg));
				}
			}

			// Focus BKT
			if (sender == getMenuItem(MenuList.FocusBKT)) {
				if (cameraController != null) {
					// FocusBKT passes 1 to UILockedEventArgs, the PreRec lock path passes 0, and
					// the other branches use the parameterless form.
					this.cameraController.actionPerformed("UILock", 
														 new UILockedEventArgs(1), 
														 new AsyncCallback(showFocusBKTSettingDlg));
				}
			}

			// Flickerless
			if (sender == getMenuItem(MenuList.Flicker)) {
				if (cameraController != null) {
					if (!cameraController.CameraModel.IsVirtualMovieSw) {
						this.cameraController.actionPerformed("UILock", 
															 new UILockedEventArgs(), 
															 new AsyncCallback(showFlickerlessSettingDlg));
					} else {
						showFlickerlessSettingDlg(new CommandResult(0, true));
					}
				}
			}

            // Raised after any command has been queued; listeners get the sender's MenuList tag.
            if (SelectMenuChanged != null)
            {
                SelectMenuChanged(this, new SelectMenuChangedEventArgs((MenuList)((MenuItemBase)sender).Tag));
            }
        }

        // Digital Teleconverter Setting
        private void showDigitalTeleconSettingDlg(IAsyncResult result)
		{
			// Completion can arrive on another thread, so the callback re-posts itself to the UI
			// thread before creating forms.
			if (this.InvokeRequired) {
				this.BeginInvoke(new AsyncCallback(showDigitalTeleconSettingDlg), new object[]{result});
				return;
			}
			
			// Only a result equal to EDS_ERR_OK opens the dialog and sends UIUnLock; on any other
			// result nothing is shown and no unlock is sent.
			if (Convert.ToUInt32(result.AsyncState) == EDSDK.EDS_ERR_OK) 
			{
				// ShowDialog blocks until the dialog closes; openForm stays set for that time, so
				// a second callback arriving meanwhile skips straight to the unlock.
				if (this.openForm == null) 
				{
					AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteTeleConverter);
					using (DigitalTeleconSettingDlg Form1 = new DigitalTeleconSettingDlg())
					{
						this.openForm = Form1;
						Form1.SetCameraController(cameraController);
						Form1.ShowDialog();
						this.openForm = null;
					}
				}
				// UIUnLock is sent even when the dialog was skipped, pairing with the lock that
				// came before this callback.
				cameraController.actionPerformed("UIUnLock", 
												 new UILockedEventArgs());
			}
		}
		
		// Cinema View Setting
		private void showCinemaViewSettingDlg(IAsyncResult result)
		{
			// The analytics flag is set before the thread check, so it runs on both the first call
			// and the re-posted one.
			AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteCinemaView);
			if (this.InvokeRequired) {
				this.BeginInvoke(new AsyncCallback(showCinemaViewSettingDlg), new object[]{result});
				return;
			}
			
			if (Convert.ToUInt32(result.AsyncState) == EDSDK.EDS_ERR_OK) 
			{
				if (this.openForm == null) 
				{
					using (CinemaViewSettingDlg Form1 = new CinemaViewSettingDlg())
					{
						this.openForm = Form1;
						Form1.SetCameraController(cameraController);
						Form1.ShowDialog();
						this.openForm = null;
					}
				}
				cameraController.actionPerformed("UIUnLock", 
												 new UILockedEventArgs());
			}
		}
		
		// Focus BKT
		private void showFocusBKTSettingDlg(IAsyncResult result)
		{
			if (this.InvokeRequired) 
			{
				this.BeginInvoke(new AsyncCallback(showFocusBKTSettingDlg), new object[]{result});
				return;
			}
			
			// Same pattern: open only on EDS_ERR_OK and when no dialog is showing, then unlock.
			if (Convert.ToUInt32(result.AsyncState) == EDSDK.EDS_ERR_OK) 
			{
				if (this.openForm == null) 
				{
					AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteFocusBracket);
					using (FocusBracketSettingDlg Form1 = new FocusBracketSettingDlg())
					{
						this.openForm = Form1;
						Form1.SetCameraController(cameraController);
						Form1.ShowDialog();
						this.openForm = null;
					}
				}
				cameraController.actionPerformed("UIUnLock",
												 new UILockedEventArgs());
			}
		}
		
		// PreRec
		private void showPreRecSettingDlg(IAsyncResult result) 
		{	
			if (this.InvokeRequired) 
			{
				this.BeginInvoke(new AsyncCallback(showPreRecSettingDlg), new object[]{result});
				return;
			}

			// This opener neither checks nor sets openForm before showing its dialog.
			if (Convert.ToUInt32(result.AsyncState) == EDSDK.EDS_ERR_OK)
			{
				AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteMoviePreRec);
				using (PreRecSettingDlg Form1 = new PreRecSettingDlg())
				{
					Form1.SetCameraController(cameraController);
					Form1.ShowDialog();
				}
				cameraController.actionPerformed("UIUnLock",
												 new UILockedEventArgs());
			}
		}


		// Bulb Timer
		private void showBulbTimerSettingDlg(IAsyncResult result) 
		{
			if (this.InvokeRequired) 
			{
				this.BeginInvoke(new AsyncCallback(showBulbTimerSettingDlg), new object[]{result});
				return;
			}
			
			// Opens the bulb timer dialog only on EDS_ERR_OK and when no other dialog from this
			// tab is open.
			if (Convert.ToUInt32(result.AsyncState) == EDSDK.EDS_ERR_OK) 
			{
				if (this.openForm == null) 
				{
					AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteBulbTimer);
					using (BulbTimerSettingDlg Form1 = new BulbTimerSettingDlg())
					{
						this.openForm = Form1;
						Form1.SetCameraController(cameraController);
						Form1.ShowDialog();
						this.openForm = null;
					}
				}
				cameraController.actionPerformed("UIUnLock", 
												 new UILockedEventArgs());
			}
		}

		
		// FacePriorityAE
		private void showFacePriorityAE_SettingDlg(IAsyncResult result)
		{
			if (this.InvokeRequired) 
			{
				this.BeginInvoke(new AsyncCallback(showFacePriorityAE_SettingDlg), new object[]{result});
				return;
			}
			
			// Opens the face priority AE dialog under the same openForm guard, then unlocks.
			if (Convert.ToUInt32(result.AsyncState) == EDSDK.EDS_ERR_OK) 
			{
				if (this.openForm == null) 
				{
					AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteFacePriorityAE);
					using (FacePriorityAESettingDlg Form1 = new FacePriorityAESettingDlg())
					{
						this.openForm = Form1;
						Form1.SetCameraController(cameraController);
						Form1.ShowDialog();
						this.openForm = null;
					}
				}
				cameraController.actionPerformed("UIUnLock",
												 new UILockedEventArgs());

			}
		}
		
		// Flickerless
		private void showFlickerlessSettingDlg(IAsyncResult result)
		{
			if (this.InvokeRequired) 
			{
				this.BeginInvoke(new AsyncCallback(showFlickerlessSettingDlg), new object[]{result});
				return;
			}
			
			// Flickerless follows the same lock, show and unlock sequence.
			if (Convert.ToUInt32(result.AsyncState) == EDSDK.EDS_ERR_OK) 
			{
				if (this.openForm == null) 
				{
					AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteFlickerLess);
					using (FlickerlessSettingDlg Form1 = new FlickerlessSettingDlg())
					{
						this.openForm = Form1;
						Form1.SetCameraController(cameraController);
						Form1.ShowDialog();
						this.openForm = null;
					}
				}
				cameraController.actionPerformed("UIUnLock",
												 new UILockedEventArgs());
			}
		}
		/// <summary>
		/// Recomputes Enabled for every tagged button from the model's current property
		/// descriptions, skipping features that were not laid out. FocusBKT and BulbTimer are
		/// disabled when Access is 1, Flicker needs either flicker description to have more than
		/// one element, and the rest need more than one element. DevelopParam has no rule here and
		/// keeps what updateMenu set.
		/// </summary>
		private void disableMenu()
		{
			MenuItemBase menu;

			menu = getMenuItem(MenuList.FocusBKT);
			if (menu != null) 
			{
				menu.Enabled = ! (cameraController.CameraModel.FocusShiftSettingDesc.Access 
								  == 1);
			}
			menu = getMenuItem(MenuList.BulbTimer);
			if (menu != null) 
			{
				menu.Enabled = !(cameraController.CameraModel.BulbTimerDesc.Access 
				                 == 1);
			}
			menu = getMenuItem(MenuList.Flicker);
			if (menu != null) 
			{
				menu.Enabled = ((cameraController.CameraModel.HiFreqFlickerSettingDesc.NumElements > 1) 
								||

								(cameraController.CameraModel.FlickerSettingDesc.NumElements > 1));
			}
			menu = getMenuItem(MenuList.PreRec);
			if (menu != null) 
			{
				menu.Enabled = (cameraController.CameraModel.PreRecSettingDesc.NumElements > 1);
			}

			menu = getMenuItem(MenuList.DigitalTelecon);
			if (menu != null) 
			{
				menu.Enabled = (cameraController.CameraModel.DigitalZoomDesc.NumElements > 1);
			}

			menu = getMenuItem(MenuList.CinemaViewSetting);
			if (menu != null) 
			{
				menu.Enabled = (cameraController.CameraModel.CinemaViewSettingDesc.NumElements > 1);
			}

			menu = getMenuItem(MenuList.FacePriorityAE);
			if (menu != null) 
			{
				menu.Enabled = (cameraController.CameraModel.FacePriorityAEDesc.NumElements > 1);
			}
		}
		#region コンポーネント デザイナで生成されたコード 
		
		/// <summary>
		/// Disposes the components container; the child buttons are disposed through the Controls
		/// collection by the base class.
		/// </summary>
		protected override void Dispose( bool disposing ) 
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Creates the seven buttons with alternating background shades and images, sends each
		/// Click to menuItem_Selected and each KeyDown to menuItem_KeyDown, and loads positions and
		/// sizes from resources. SuspendLayout and ResumeLayout batch the layout work until all
		/// buttons are added.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BellaLin.CameraTab3));
            this.menuItem7 = new BellaLin.MenuItemBase();
            this.menuItem6 = new BellaLin.MenuItemBase();
            this.menuItem5 = new BellaLin.MenuItemBase();
            this.menuItem4 = new BellaLin.MenuItemBase();
            this.menuItem3 = new BellaLin.MenuItemBase();
            this.menuItem2 = new BellaLin.MenuItemBase();
            this.menuItem1 = new BellaLin.MenuItemBase();
            this.SuspendLayout();
            // 
            // menuItem7
            // 
            this.menuItem7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
            this.menuItem7.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SE_N_BOTTOM;
            this.menuItem7.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem7, "menuItem7");
            this.menuItem7.ForeColor = System.Drawing.Color.White;
            this.menuItem7.ItemWidth = 140;
            this.menuItem7.Name = "menuItem7";
            this.menuItem7.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem6
            // 
            this.menuItem6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.menuItem6.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
            this.menuItem6.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem6, "menuItem6");
            this.menuItem6.ForeColor = System.Drawing.Color.White;
            this.menuItem6.ItemWidth = 140;
            this.menuItem6.Name = "menuItem6";
            this.menuItem6.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem5
            // 
            this.menuItem5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
            this.menuItem5.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_DG;
            this.menuItem5.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem5, "menuItem5");
            this.menuItem5.ForeColor = System.Drawing.Color.White;
            this.menuItem5.ItemWidth = 140;
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem4
            // 
            this.menuItem4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.menuItem4.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
            this.menuItem4.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem4, "menuItem4");
            this.menuItem4.ForeColor = System.Drawing.Color.White;
            this.menuItem4.ItemWidth = 140;
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem3
            // 
            this.menuItem3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
            this.menuItem3.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_DG;
            this.menuItem3.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem3, "menuItem3");
            this.menuItem3.ForeColor = System.Drawing.Color.White;
            this.menuItem3.ItemWidth = 140;
            this.menuItem3.Name = "menuItem3";
            this.menuItem3.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem2
            // 
            this.menuItem2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.menuItem2.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
            this.menuItem2.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem2, "menuItem2");
            this.menuItem2.ForeColor = System.Drawing.Color.White;
            this.menuItem2.ItemWidth = 140;
            this.menuItem2.Name = "menuItem2";
            this.menuItem2.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem1
            // 
            this.menuItem1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
            this.menuItem1.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_DG_TOP;
            this.menuItem1.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            resources.ApplyResources(this.menuItem1, "menuItem1");
            this.menuItem1.ForeColor = System.Drawing.Color.White;
            this.menuItem1.ItemWidth = 140;
            this.menuItem1.Name = "menuItem1";
            this.menuItem1.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // CameraTab3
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
            resources.ApplyResources(this, "$this");
            this.Name = "ShootingMenu2";
            this.ResumeLayout(false);

		}
		
		#endregion 
	}
}
