/*
 * A user control with seven fixed menu slots. SetCameraController fills these slots, in a fixed
 * priority order, with only the camera-setting entries the connected camera model supports, and
 * leaves the remaining slots blank and disabled. Property, property-description and display-info
 * events from the camera model are marshalled to the UI thread. Those events then update each
 * entry's shown value and enabled state, and each entry is found by the MenuList value stored in
 * the slot's Tag. Selecting an entry by click or Enter does one of three things: it requests a
 * "UILock" whose callback opens a modal settings dialog and then sends "UIUnLock", it opens a
 * reusable strobe window, or it sends a one-shot action. Selections not stopped by a warning then
 * raise SelectMenuChanged.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BellaLin.View.Strobo;

namespace BellaLin
{
	public class CameraTab2 : System.Windows.Forms.UserControl
	{
		#region Private Field
		/// <summary>
		/// The modal dialog currently open from one of the show callbacks, or null. While it is
		/// set, a repeated callback skips opening a second dialog but still sends UIUnLock.
		/// </summary>
		private Form openForm;
		/// <summary>
		/// Assigned in SetCameraController, which also subscribes the model handlers that read it.
		/// </summary>
		private CameraController cameraController = null;
		/// <summary>
		/// The slots in display order. This stays null until SetCameraController builds it, so
		/// getMenuItem, SetFoucs and isEmptyTab need that call to have run first.
		/// </summary>
		private MenuItemBase[] menus = null;
		/// <summary>
		/// Last AEB display-info value stored by updateDispInfo. Any nonzero value keeps the
		/// StroboSetting entry disabled in disableMenu.
		/// </summary>
		private uint dispinfo_aeb = 0;
		/// <summary>
		/// Copy of CameraModel.EvfMode, refreshed when the Evf_Mode property changes. It is
		/// compared with 2 in IsAvailableMovieSizeSetting.
		/// </summary>
		private uint evfModeValue = 0;
		private uint outputDevice = 0;
		/// <summary>
		/// Strobe windows are created on the first StroboSetting selection. This one is used for
		/// cameras without IsSupportStroboSetting2, and stroboSettingView2 is used for cameras with
		/// it.
		/// </summary>
		private StroboSetting stroboSettingView = null;
		private StroboSettingK269 stroboSettingView2 = null;
		/// <summary>
		/// Maps built-in strobe mode values to display text for updateBuiltinStroboMode. A value
		/// with no key leaves the shown text unchanged.
		/// </summary>
		private Dictionary<uint, string> builtinStroboMode = new Dictionary<uint, string>();
		#endregion

		#region Designer Field
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The seven designer-created slots. SetCameraController packs supported entries into them
		/// from menuItem1 downward, so which setting a slot shows depends on the camera.
		/// </summary>
		private MenuItemBase menuItem1;
		private MenuItemBase menuItem2;
		private MenuItemBase menuItem3;
		private MenuItemBase menuItem4;
		private MenuItemBase menuItem5;
		private MenuItemBase menuItem6;
		private MenuItemBase menuItem7;
		#endregion

		#region Enum
		/// <summary>
		/// Identifies an entry. It is stored boxed in a slot's Tag, matched in getMenuItem, and
		/// carried by SelectMenuChanged. The order of the members does not set the slot order;
		/// SetCameraController does.
		/// </summary>
		public enum MenuList
		{
			HDR,
			HDR_PQ,
			StroboPopup,
			StroboFiringSetting,
			StroboSetting,
			StroboBuiltinStroboMode,
			ShutterType,
			SilentShutterSetting,
			HdrClogViewAssist,
			DisplaySimulation,
		}

		#endregion

		#region EventArgs

		/// <summary>
		/// Carries the MenuList tag of the slot that was selected.
		/// </summary>
		public class SelectMenuChangedEventArgs : System.EventArgs
		{
			public SelectMenuChangedEventArgs(MenuList menu)
			{
				this.menu = menu;
			}
			private MenuList menu;
			public MenuList SelectMenu
			{
				get { return menu; }
			}
		}

		#endregion

		#region Delegate
		public delegate void SelectMenuChangedEventHandler(object sender, SelectMenuChangedEventArgs e);
		#endregion

		#region Public Event
		/// <summary>
		/// Raised at the end of menuItem_Selected, after the entry's own action has started.
		/// </summary>
		public event SelectMenuChangedEventHandler SelectMenuChanged;
		/// <summary>
		/// These two events are attached to the second strobe window's KeyDown and KeyUp when that
		/// window is created. Because the event's delegate value is added at that moment, handlers
		/// subscribed here later are not forwarded to an existing window.
		/// </summary>
		public event KeyEventHandler OptionKeyDown;
		public event KeyEventHandler OptionKeyUp;
		#endregion

		#region Public Property
		/// <summary>
		/// Null until the first StroboSetting selection creates the window.
		/// </summary>
		public StroboSetting StroboSettingView
		{
			get { return stroboSettingView; }
		}

		public StroboSettingK269 StroboSettingView2
		{
			get { return stroboSettingView2; }
		}
		#endregion

		/// <summary>
		/// Only builds the controls. The slots stay empty and inert until SetCameraController runs.
		/// </summary>
		public CameraTab2()
		{
			// この呼び出しはデザイナで必要です。
			InitializeComponent();
		}

		/// <summary>
		/// AsyncCallback given to the "UILock" action. It re-posts itself to the UI thread when
		/// needed. Only when AsyncState converts to 0 does it show HdrSettingDlg modally, clear
		/// openForm after ShowDialog returns, and send UIUnLock. Any other state does nothing.
		/// </summary>
		private void showHDRSettingDlg(IAsyncResult result)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new AsyncCallback(showHDRSettingDlg), new object[] { result });
				return;
			}
			else
			{
				if (Convert.ToUInt32(result.AsyncState) == 0)
				{
					if (openForm == null)
					{
						AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteHDRSetting);

						HdrSettingDlg dlg = new HdrSettingDlg();
						openForm = dlg;
						dlg.SetCameraController(cameraController);
						dlg.ShowDialog();
						dlg.Dispose();
						openForm = null;
					}
					cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
				}
			}
		}

		/// <summary>
		/// Same flow as showHDRSettingDlg for HdrPQSettingDlg. When IsVirtualMovieSw is true,
		/// menuItem_Selected calls this directly with a CommandResult built from 0, which skips the
		/// UILock request.
		/// </summary>
		private void showHDR_PQ_SettingDlg(IAsyncResult result)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new AsyncCallback(showHDR_PQ_SettingDlg), new object[] { result });
				return;
			}
			else
			{
				if (Convert.ToUInt32(result.AsyncState) == 0)
				{
					if (openForm == null)
					{
						AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteHDRPQSetting);

						HdrPQSettingDlg dlg = new HdrPQSettingDlg();
						openForm = dlg;
						dlg.SetCameraController(cameraController);
						dlg.ShowDialog();
						dlg.Dispose();
						openForm = null;
					}
					cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
				}
			}
		}

		/// <summary>
		/// Same flow as showHDRSettingDlg, opening ShutterTypeDlg.
		/// </summary>
		private void showShutterTypeDlg(IAsyncResult result)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new AsyncCallback(showShutterTypeDlg), new object[] { result });
				return;
			}
			else
			{
				if (Convert.ToUInt32(result.AsyncState) == 0)
				{
					if (openForm == null)
					{
						AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteShutterType);

						ShutterTypeDlg dlg = new ShutterTypeDlg();
						openForm = dlg;
						dlg.SetCameraController(cameraController);
						dlg.ShowDialog();
						dlg.Dispose();
						openForm = null;
					}
					cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
				}
			}
		}

		/// <summary>
		/// Same flow for HdrClogViewAssistSettingDlg. Here the analytics flag is set before the
		/// thread check rather than inside the dialog branch.
		/// </summary>
		private void showHdrClogViewAssist_SettingDlg(IAsyncResult result)
		{
			AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteHDRViewAssist);
			if (InvokeRequired)
			{
				BeginInvoke(new AsyncCallback(showHdrClogViewAssist_SettingDlg), new object[] { result });
				return;
			}
			else
			{
				if (Convert.ToUInt32(result.AsyncState) == 0)
				{
					if (openForm == null)
					{
						HdrClogViewAssistSettingDlg dlg = new HdrClogViewAssistSettingDlg();
						openForm = dlg;
						dlg.SetCameraController(cameraController);
						dlg.ShowDialog();
						dlg.Dispose();
						openForm = null;
					}
					cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
				}
			}
		}

		/// <summary>
		/// Same flow for DisplaySimulationSetting, and it sets no analytics flag.
		/// </summary>
		private void showDisplaySimulationSetting(IAsyncResult result)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new AsyncCallback(showDisplaySimulationSetting), new object[] { result });
				return;
			}
			else
			{
				if (Convert.ToUInt32(result.AsyncState) == 0)
				{
					if (openForm == null)
					{
						DisplaySimulationSetting dlg = new DisplaySimulationSetting();
						openForm = dlg;
						dlg.SetCameraController(cameraController);
						dlg.ShowDialog();
						dlg.Dispose();
						openForm = null;
					}
					cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
				}
			}
		}

		/// <summary>
		/// The model handlers are subscribed before the getproperty requests and the final
		/// DispInfoChanged action, so any events those calls raise reach this control.
		/// </summary>
		public void SetCameraController(CameraController cameraController)
		{
			this.cameraController = cameraController;
			this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(propertyChangedEventHandler);
			this.cameraController.CameraModel.DispInfoChanged += new DispInfoChangedEventHandler(updateDispInfo);
			this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(propertyDescChangedEventHandler);

			CameraModel model = this.cameraController.CameraModel;

			//EVF の情報を取得
			cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CameraModel.kEdsPropID_Evf_Mode, 0));
			cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(CameraModel.kEdsPropID_Evf_OutputDevice, 0));

			// The array order fixes the display order used by the packing below.
			menus = new MenuItemBase[] { menuItem1, menuItem2, menuItem3, menuItem4, menuItem5, menuItem6, menuItem7 };

			// Clear tab
			foreach (MenuItemBase item in menus)
			{
				// Every slot is reset to blank, disabled and untagged. getMenuItem then skips it,
				// and isEmptyTab reports empty unless something fills slot 0.
				item.TextItem = string.Empty;
				item.TextValue = string.Empty;
				item.Tag = null;
				item.Enabled = false;
			}

			// menuIndex is the next free slot, and each supported entry takes it in the order
			// below. For example, a camera supporting only HDR and shutter type gets HDR in slot 0
			// and ShutterType in slot 1, with slots 2 to 6 blank.
			int menuIndex = 0;
			if (model.IsSupportHDRSetting == true)
			{
				menus[menuIndex].Tag = MenuList.HDR;
				menus[menuIndex].TextItem = StringTable.STR_HDR_SETTING;
				menus[menuIndex++].Enabled = true;
			}

			// An Hdr2gSetting of UInt32.MaxValue is treated as not available. ShutterType below
			// uses the same test.
			if (model.Hdr2gSetting != UInt32.MaxValue)
			{
				// Only the HDR PQ, display simulation and view-assist items check the slot count; the
				// other items index menus[menuIndex] directly and throw IndexOutOfRangeException if
				// more than seven apply at once.
				if (menuIndex < menus.Length)
				{
					menus[menuIndex].Tag = MenuList.HDR_PQ;
					menus[menuIndex].TextItem = StringTable.STR_HDR_PQ_SETTING;
					menus[menuIndex++].Enabled = true;
				}
			}

			if (model.IsSupportStroboPopup == true)
			{
				menus[menuIndex].Tag = MenuList.StroboPopup;
				menus[menuIndex].TextItem = StringTable.STR_STROBO_POPUP;
				menus[menuIndex++].Enabled = true;
			}


			// This entry needs both firing-setting support and an internal strobe. StroboSetting
			// below needs setting support and an external strobe.
			if (model.IsSupportStroboFiringSetting && model.IsSupportIntStrobo)
			{
				menus[menuIndex].Tag = MenuList.StroboFiringSetting;
				menus[menuIndex].TextItem = StroboResources.STR_STROBO_FIRING;
				menus[menuIndex++].Enabled = true;
			}

			if (model.IsSupportStroboSetting && model.IsSupportExtStrobo)
			{
				menus[menuIndex].Tag = MenuList.StroboSetting;
				menus[menuIndex].TextItem = StringTable.STR_STROBO_SETTING;
				menus[menuIndex++].Enabled = true;
			}

			if (model.IsSupportShutterType == true && model.ShutterType != UInt32.MaxValue)
			{
				menus[menuIndex].Tag = MenuList.ShutterType;
				menus[menuIndex].TextItem = StringTable.STR_SHUTTER_TYPE;
				menus[menuIndex++].Enabled = true;
			}

			if (model.IsSilentShutterSetting == true)
			{
				menus[menuIndex].Tag = MenuList.SilentShutterSetting;
				menus[menuIndex].TextItem = StringTable.STR_SILENT_SHUTTER_SETTING;
				menus[menuIndex++].Enabled = true;
			}

			// The entry is placed enabled only while the movie switch is off.
			// propertyChangedEventHandler re-evaluates this on EVF mode and output-device changes.
			if (model.IsAfter2025Camera && menuIndex < menus.Length)
			{
				menus[menuIndex].Tag = MenuList.DisplaySimulation;
				menus[menuIndex].TextItem = StringTable.STR_DISPLAY_SIMULATION;
				menus[menuIndex++].Enabled = IsAvailableLvSetting();
			}

			//ViewAssist設定
			if (model.IsSupportHdrClogViewAssistSetting)
			{
				if (menuIndex < menus.Length)
				{
					menus[menuIndex].Tag = MenuList.HdrClogViewAssist;
					menus[menuIndex].TextItem = StringTable.STR_HDRCLOG_VIEWASSIST_SETTING;
					menus[menuIndex++].Enabled = true;
				}
			}

			// If this action raises DispInfoChanged for AEB, updateDispInfo stores the value and
			// runs disableMenu to set the strobe entries' initial state.
			if (this.cameraController != null)
			{
				//DispInfo変更時の処理
				this.cameraController.actionPerformed("DispInfoChanged", new DispInfoChangedEventArgs(CameraModel.kEdsDispInfoID_AEB));
			}

		}

		/// <summary>
		/// ライブビュー撮影設定スタイルが可能な状態かを返す
		/// </summary>
		/// <returns></returns>
		private bool IsAvailableLvSetting()
		{
			// True only when MovieSwStatus equals kMovieSwStatus_Off.
			return cameraController.CameraModel.MovieSwStatus == CameraModel.kMovieSwStatus_Off;
		}

		/// <summary>
		/// Returns whether the movie size setting is available, depending on the camera's type of movie control.
		/// </summary>
		/// <returns>True: available, False: not available</returns>
		private bool IsAvailableMovieSizeSetting()
		{
			bool bRet = false;

			// The test depends on TypeOfMovieControl. EVF-based control needs evfModeValue == 2,
			// AE-mode-based control needs the movie AE mode, and direct control needs
			// MovieSwStatus on. Any other type leaves false.
			if (cameraController.CameraModel.TypeOfMovieControl == CameraModel.kEdsTypeOfMovieControl_EvfBased)
			{
				bRet = (evfModeValue == 2 ? true : false);
			}
			else if (cameraController.CameraModel.TypeOfMovieControl == CameraModel.kEdsTypeOfMovieControl_AEModeBased)
			{
				bRet = (cameraController.CameraModel.AEMode == CameraModel.kEdsAEModeOther_Movie ? true : false);
			}
			else if (cameraController.CameraModel.TypeOfMovieControl == CameraModel.kEdsTypeOfMovieControl_Direct)
			{
				bRet = (cameraController.CameraModel.MovieSwStatus == CameraModel.kMovieSwStatus_On ? true : false);
			}

			return bRet;
		}

		/// <summary>
		/// Does nothing when the camera did not get this entry.
		/// </summary>
		public void SetFoucs(MenuList item)
		{
			MenuItemBase menu = getMenuItem(item);
			if (menu == null)
			{
				return;
			}
			menu.Focus();
		}

		/// <summary>
		/// Linear scan returning the first slot tagged with item, or null. The Tag null check comes
		/// first because unboxing null to MenuList would throw.
		/// </summary>
		private MenuItemBase getMenuItem(MenuList item)
		{
			foreach (MenuItemBase ctrl in menus)
			{
				if (ctrl.Tag != null && (MenuList)ctrl.Tag == item)
				{
					return ctrl;
				}
			}
			return null;
		}

		/// <summary>
		/// Property 値変更時  ハンドラ
		/// </summary>
		private void propertyChangedEventHandler(object sender, PropertyChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				// BeginInvoke queues the call, so the handler reruns later on the UI thread with
				// the same arguments and this call returns at once.
				BeginInvoke(new PropertyChangedEventHandler(propertyChangedEventHandler), new object[] { sender, e });
				return;
			}

			// These properties feed the strobe entries' enabled rules. The checks below are
			// independent ifs, so HDRModeEx runs both disableMenu and updateHDR.
			if (e.PropertyID == EDSDKLib.EDSDK.PropID_AEMode || e.PropertyID == CameraModel.kEdsPropID_FocusStackingFocusShifting || e.PropertyID == CameraModel.kEdsPropID_MovieSelectSwitch || e.PropertyID == CameraModel.kEdsPropID_HDRModeEx)
			{
				disableMenu();
			}

			if (e.PropertyID == CameraModel.kEdsPropID_StroboFiring)
			{
				updateBuiltinStroboMode(sender, e);
			}

			if (e.PropertyID == CameraModel.kEdsPropID_SilentShutterSetting)
			{
				updateSilentShutterSetting(sender, e);
			}

			if (e.PropertyID == CameraModel.kEdsPropID_HDRModeEx)
			{
				updateHDR(sender, e);
			}

			if (e.PropertyID == CameraModel.kEdsPropID_HDR2GMode)
			{
				updateHDR_PQ(sender, e);
			}

			if (e.PropertyID == CameraModel.kEdsPropID_ShutterType)
			{
				updateShutterType(sender, e);
			}

			if (e.PropertyID == CameraModel.kEdsPropID_HDRViewAssistSetting)
			{
				updateHdrClogViewAssist(sender, e);
			}

			if (e.PropertyID == CameraModel.kEdsPropID_Evf_Mode)
			{
				// Caches the mode and re-evaluates DisplaySimulation. The output-device branch
				// below does the same check.
				evfModeValue = cameraController.CameraModel.EvfMode;

				MenuItemBase ims = getMenuItem(MenuList.DisplaySimulation);
				if (ims != null)
				{
					ims.Enabled = IsAvailableLvSetting();
				}
			}
			if (e.PropertyID == CameraModel.kEdsPropID_Evf_OutputDevice)
			{
				outputDevice = cameraController.CameraModel.EvfOutputDevice;
				MenuItemBase ims = getMenuItem(MenuList.DisplaySimulation);
				if (ims != null)
				{
					ims.Enabled = IsAvailableLvSetting();
				}
			}
		}

		/// <summary>
		/// Only the property IDs handled here are marshalled; any other ID returns without posting.
		/// Most entries are enabled when the description lists more than one value, so NumElements
		/// 1 disables the slot and 2 enables it. HDR uses Access != 1 instead.
		/// </summary>
		private void propertyDescChangedEventHandler(object sender, PropertyDescChangedEventArgs e)
		{
			if (e.PropertyID == CameraModel.kEdsPropID_HDR2GMode)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] { sender, e });
					return;
				}

				MenuItemBase ctrl = getMenuItem(MenuList.HDR_PQ);
				if (ctrl != null)
				{
					ctrl.Enabled = e.PropertyDesc.NumElements > 1;
				}
			}
			else if (e.PropertyID == CameraModel.kEdsPropID_HDRModeEx)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] { sender, e });
					return;
				}

				MenuItemBase ctrl = getMenuItem(MenuList.HDR);
				if (ctrl != null)
				{
					ctrl.Enabled = (e.PropertyDesc.Access != 1);
				}
			}
			else if (e.PropertyID == CameraModel.kEdsPropID_SilentShutterSetting)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] { sender, e });
					return;
				}

				MenuItemBase ctrl = getMenuItem(MenuList.SilentShutterSetting);
				if (ctrl != null)
				{
					ctrl.Enabled = e.PropertyDesc.NumElements > 1;
				}
			}
			else if (e.PropertyID == CameraModel.kEdsPropID_ShutterType)
			{
				if (InvokeRequired)
				{
					BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] { sender, e });
					return;
				}

				MenuItemBase ctrl = getMenuItem(MenuList.ShutterType);
				if (ctrl != null)
				{
					ctrl.Enabled = e.PropertyDesc.NumElements > 1;
				}
			}
			else if (e.PropertyID == CameraModel.kEdsPropID_HDRViewAssistSetting)
			{

				if (InvokeRequired)
				{
					BeginInvoke(new PropertyDescChangedEventHandler(propertyDescChangedEventHandler), new object[] { sender, e });
					return;
				}

				MenuItemBase ctrl = getMenuItem(MenuList.HdrClogViewAssist);
				if (ctrl != null)
				{
					ctrl.Enabled = e.PropertyDesc.NumElements > 1;
				}
			}
		}

		/// <summary>
		/// DispInfo 変更時  ハンドラ
		/// </summary>
		private void updateDispInfo(object sender, DispInfoChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new DispInfoChangedEventHandler(updateDispInfo), new object[] { sender, e });
				return;
			}
			// Only AEB display info is handled; other IDs are ignored.
			if (e.DispInfoID == EDSDKLib.EDSDK.EdsDispInfoID.AEB)
			{
				dispinfo_aeb = (uint)e.Data;
				disableMenu();
			}
		}

		private void menuItem_KeyDown(object sender, KeyEventArgs e)
		{
			// Return gives the same action as a click.
			if (e.KeyCode == Keys.Return)
			{
				menuItem_Selected(sender, e);
			}
		}

		private void menuItem_Selected(object sender, EventArgs e)
		{
			// The sender is identified by comparing it with the slot found for each tag. Only HDR
			// asks for the HDRWindow lock type; the others use the default lock arguments.
			if (sender == getMenuItem(MenuList.HDR) && cameraController != null)
			{
				cameraController.actionPerformed("UILock", new UILockedEventArgs(UILockedEventArgs.UILockedType.HDRWindow), showHDRSettingDlg);
			}
			else if (sender == getMenuItem(MenuList.HDR_PQ) && cameraController != null)
			{
				// With a virtual movie switch, the callback is called directly and no UILock is
				// requested.
				if(cameraController.CameraModel.IsVirtualMovieSw != true)
				{
					cameraController.actionPerformed("UILock", new UILockedEventArgs(), showHDR_PQ_SettingDlg);
				}
				else
				{
					showHDR_PQ_SettingDlg(new CommandResult(0, true));
				}
			}
			else if (sender == getMenuItem(MenuList.StroboPopup))
			{
				AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteStorobePopup);
				cameraController.actionPerformed("PopUpStrobo", EventArgs.Empty, null);
			}
			else if (sender == getMenuItem(MenuList.StroboFiringSetting))
			{
				MessageBox.Show("Strobo Firing Setting");
			}
			else if (sender == getMenuItem(MenuList.StroboSetting))
			{
				AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemoteStorobeSetting);

				// The three warnings are checked in order. The first that applies shows its
				// message and returns, so no window opens and SelectMenuChanged is not raised.
				if (cameraController.CameraModel.SilentShutterSetting == CameraModel.kSilentShutterSettingEnable)
				{
					MessageBox.Show(StringTable.MSG_SILENT_SHUTTER_WARNING, "EOS Utility", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (cameraController.CameraModel.IsFocusShiftOn == true)
				{
					MessageBox.Show(StringTable.MSG_FOCUS_BKT_WARNING, "EOS Utility", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (cameraController.CameraModel.DriveMode == CameraModel.kDriveCustomHighSpeedContinuous)
				{
					MessageBox.Show(StringTable.MSG_CUSTOM_HI_CONTI_WARNING, "EOS Utility", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// A single strobe window is created lazily and reused: the later clicks only
				// activate it if it is visible, or rebind the controller and show it again if it
				// is hidden. Cameras without the second flash settings get StroboSetting.
				if (!cameraController.CameraModel.IsSupportStroboSetting2)
				{
					if (stroboSettingView == null)
						stroboSettingView = new StroboSetting();
					if (!stroboSettingView.Visible)
						stroboSettingView.setCameraController(cameraController);
					stroboSettingView.Show();
					stroboSettingView.Activate();
				}
				else if (stroboSettingView2 == null)
				{
					stroboSettingView2 = new StroboSettingK269();
					stroboSettingView2.KeyDown += OptionKeyDown;
					stroboSettingView2.KeyUp += OptionKeyUp;
				}

				// Runs after either branch whenever the second window exists. It either activates
				// the visible window or rebinds and shows a hidden one.
				if (stroboSettingView2 != null)
				{
					if (stroboSettingView2.Visible == true)
					{
						stroboSettingView2.Activate();
					}
					else
					{
						stroboSettingView2.setCameraController(cameraController);
						stroboSettingView2.Show();
					}
				}
			}
			else if (sender == getMenuItem(MenuList.ShutterType) && cameraController != null)
			{
				cameraController.actionPerformed("UILock", new UILockedEventArgs(), showShutterTypeDlg);
			}
			else if (sender == getMenuItem(MenuList.HdrClogViewAssist) && cameraController != null)
			{
				if (cameraController.CameraModel.IsVirtualMovieSw != true)
				{
					cameraController.actionPerformed("UILock", new UILockedEventArgs(), showHdrClogViewAssist_SettingDlg);
				}
				else
				{
					showHdrClogViewAssist_SettingDlg(new CommandResult(0, true));
				}
			}
			else if (sender == getMenuItem(MenuList.DisplaySimulation) && cameraController != null)
			{
				cameraController.actionPerformed("UILock", new UILockedEventArgs(), showDisplaySimulationSetting);
			}
			// The Tag of the selected slot is cast back to MenuList for the event.
			if (SelectMenuChanged != null)
			{
				SelectMenuChanged(this, new SelectMenuChangedEventArgs((MenuList)((MenuItemBase)sender).Tag));
			}
		}

		/// <summary>
		/// Recomputes the enabled state of the strobe entries from the model. All three need
		/// ImageMode false, a non-movie AE mode and the movie switch off. Popup and Setting also
		/// exclude multi-shot noise reduction. Setting further needs HDR off under either off code
		/// and dispinfo_aeb of 0. The built-in mode entry needs StroboFiring equal to
		/// kStroboFiringDisable.
		/// </summary>
		private void disableMenu()
		{
			MenuItemBase ctrl = getMenuItem(MenuList.StroboPopup);
			if (ctrl != null)
			{
				ctrl.Enabled = ((cameraController.CameraModel.ImageMode == false) &&
										(cameraController.CameraModel.AEMode != CameraModel.kEdsAEModeOther_Movie) &&
										(cameraController.CameraModel.MovieSwStatus == CameraModel.kMovieSwStatus_Off) &&
										((cameraController.CameraModel.HiIsoSettingNoiseReduction) != CameraModel.kHiIsoNrMultiShotNoiseReduction));
			}

			ctrl = getMenuItem(MenuList.StroboSetting);
			if (ctrl != null)
			{
				ctrl.Enabled = ((cameraController.CameraModel.ImageMode == false) &&
										(cameraController.CameraModel.AEMode != CameraModel.kEdsAEModeOther_Movie) &&
										(cameraController.CameraModel.MovieSwStatus == CameraModel.kMovieSwStatus_Off) &&
										(cameraController.CameraModel.HiIsoSettingNoiseReduction != CameraModel.kHiIsoNrMultiShotNoiseReduction) &&
										((cameraController.CameraModel.HDRSetting.HDRFunc == CameraModel.kEdsHDRModeOff) || (cameraController.CameraModel.HDRSetting.HDRFunc == CameraModel.kEdsHDRMode_Hdr_Off)) &&
										dispinfo_aeb == 0);
			}

			ctrl = getMenuItem(MenuList.StroboBuiltinStroboMode);
			if (ctrl != null)
			{
				ctrl.Enabled = ((cameraController.CameraModel.ImageMode == false) &&
										(cameraController.CameraModel.AEMode != CameraModel.kEdsAEModeOther_Movie) &&
										(cameraController.CameraModel.MovieSwStatus == CameraModel.kMovieSwStatus_Off) &&
										(cameraController.CameraModel.StroboFiring == CameraModel.kStroboFiringDisable));
			}

		}

		/// <summary>
		/// Wired to the control's Enter event in InitializeComponent; it does nothing.
		/// </summary>
		private void StroboSettingMenu_Enter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Slots are filled from index 0, so an untagged slot 0 means the camera supports none of
		/// the entries.
		/// </summary>
		public bool isEmptyTab()
		{
			return menus[0].Tag == null;
		}

		/// <summary>
		/// BuiltinStroboMode 変更 ハンドラ
		/// </summary>
		private void updateBuiltinStroboMode(object sender, PropertyChangedEventArgs e)
		{
			MenuItemBase item = getMenuItem(MenuList.StroboBuiltinStroboMode);
			if (item == null)
			{
				return;
			}
			// e.Data is unboxed as uint, so the event must carry a boxed uint for this property.
			uint intStroboMode = (uint)e.Data;
			if (builtinStroboMode.ContainsKey(intStroboMode))
			{
				item.TextValue = builtinStroboMode[intStroboMode];
				item.Invalidate();
			}
		}

		/// <summary>
		/// ShutterType 変更 ハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void updateShutterType(object sender, PropertyChangedEventArgs e)
		{
			MenuItemBase item = getMenuItem(MenuList.ShutterType);
			if (item == null)
			{
				return;
			}
			uint shutterType = (uint)e.Data;

			string asw = "";
			// A value outside the three cases leaves asw empty, which blanks the shown value.
			switch (shutterType)
			{
				case (uint)EDSDKLib.EDSDK.EdsShutterType.Mechanical:

					asw = StringTable.STR_SHUTTER_TYPE_MECHANICAL;

					break;
				case (uint)EDSDKLib.EDSDK.EdsShutterType.Mechanical1st:

					asw = StringTable.STR_SHUTTER_TYPE_1ST_CURTAIN;

					break;
				case (uint)EDSDKLib.EDSDK.EdsShutterType.Electric:

					asw = StringTable.STR_SHUTTER_TYPE_ELECTRONIC;

					break;
			}
			item.TextValue = asw;
			item.Invalidate();
		}

		/// <summary>
		/// SilentShutterSetting 変更 ハンドラ
		/// </summary>
		private void updateSilentShutterSetting(object sender, PropertyChangedEventArgs e)
		{
			MenuItemBase item = getMenuItem(MenuList.SilentShutterSetting);
			if (item == null)
			{
				return;
			}
			uint silentShutterSetting = (uint)e.Data;

			// Any value other than kSilentShutterSettingDisable is shown as ON.
			item.TextValue = silentShutterSetting == CameraModel.kSilentShutterSettingDisable ? "OFF" : "ON";
			item.Invalidate();
		}

		/// <summary>
		/// HDR 変更時 ハンドラ
		/// </summary>
		private void updateHDR(object sender, PropertyChangedEventArgs e)
		{
			MenuItemBase item = getMenuItem(MenuList.HDR);
			if (item == null)
			{
				return;
			}
			// e.Data must be a boxed EdsHDRSettingEx. Both off codes show the same OFF text, and
			// an unmatched HDRFunc blanks the value.
			EDSDKLib.EDSDK.EdsHDRSettingEx hdrEx = (EDSDKLib.EDSDK.EdsHDRSettingEx)e.Data;

			string asw = "";
			switch (hdrEx.HDRFunc)
			{
				case (uint)EDSDKLib.EDSDK.EdsHDRMode.Off:
					asw = StringTable.STR_HDR_MODE_OFF;
					break;
				case (uint)EDSDKLib.EDSDK.EdsHDRMode.Auto:
					asw = StringTable.STR_HDR_MODE_AUTO;
					break;
				case (uint)EDSDKLib.EDSDK.EdsHDRMode.PlusMinus1EV:
					asw = StringTable.STR_HDR_MODE_1EV;
					break;
				case (uint)EDSDKLib.EDSDK.EdsHDRMode.PlusMinus2EV:
					asw = StringTable.STR_HDR_MODE_2EV;
					break;
				case (uint)EDSDKLib.EDSDK.EdsHDRMode.PlusMinus3EV:
					asw = StringTable.STR_HDR_MODE_3EV;
					break;
				case CameraModel.kEdsHDRMode_Hdr_Off:
					asw = StringTable.STR_HDR_MODE_OFF;
					break;
				case (uint)EDSDKLib.EDSDK.EdsHDRHdrMode.DynamicRange:
					asw = StringTable.STR_HDR_MODE_DRANGE;
					break;
				case (uint)EDSDKLib.EDSDK.EdsHDRHdrMode.MovingSubjectCorrection:
					asw = StringTable.STR_HDR_MODE_MOVE_SUB;
					break;
			}
			item.TextValue = asw;
			item.Invalidate();
		}

		/// <summary>
		/// HDR/PQ 変更時 ハンドラ
		/// </summary>
		private void updateHDR_PQ(object sender, PropertyChangedEventArgs e)
		{
			MenuItemBase item = getMenuItem(MenuList.HDR_PQ);
			if (item == null)
			{
				return;
			}
			uint hdr2gSetting = (uint)e.Data;

			// Any value other than kHdrPq_Off is shown as ON.
			item.TextValue = (hdr2gSetting == CameraModel.kHdrPq_Off ? "OFF" : "ON");
			item.Invalidate();
		}

		/// <summary>
		/// HdrClogViewAssistSetting 変更時ハンドラ
		/// </summary>
		private void updateHdrClogViewAssist(object sender, PropertyChangedEventArgs e)
		{
			MenuItemBase item = getMenuItem(MenuList.HdrClogViewAssist);
			if (item == null)
			{
				return;
			}
			uint setting = (uint)e.Data;

			// An unmatched value keeps the previous text, but the slot is still repainted.
			switch (setting)
			{
				case CameraModel.kHdrVAOff:
					item.TextValue = StringTable.STR_HDRCLOG_VIEWASSIST_OFF;
					break;
				case CameraModel.HdrVAHdrPq:
				case CameraModel.HdrVAHdrHLG:
				case CameraModel.kHdrVAManual:
					item.TextValue = StringTable.STR_HDRCLOG_VIEWASSIST_ON;
					break;
			}
			item.Invalidate();
		}

		/// <summary>
		/// Stroboスタジオプロセス終了ハンドラです。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void settingPhase(object sender, StroboController.StroboCtrlPhaseEventArgs e)
		{
			// Handler for strobe controller phase events, marshalled to the UI thread. It re-runs
			// disableMenu on every phase, and only at STCTRL_PHASE_END does it return focus to the
			// StroboSetting slot if present.
			if (InvokeRequired)
			{
				BeginInvoke(new StroboController.StroboCtrlPhaseEventHandler(settingPhase), new object[] { sender, e });
				return;
			}

			disableMenu();
			if (e.SettingPhase == StroboController.STCTRL_PHASE_END)
			{
				MenuItemBase ctrl = getMenuItem(CameraTab2.MenuList.StroboSetting);
				if (ctrl != null)
				{
					ctrl.Focus();
				}
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer components container is disposed here.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CameraTab2));
            this.menuItem1 = new BellaLin.MenuItemBase();
            this.menuItem2 = new BellaLin.MenuItemBase();
            this.menuItem3 = new BellaLin.MenuItemBase();
            this.menuItem4 = new BellaLin.MenuItemBase();
            this.menuItem5 = new BellaLin.MenuItemBase();
            this.menuItem6 = new BellaLin.MenuItemBase();
            this.menuItem7 = new BellaLin.MenuItemBase();
            this.SuspendLayout();
            // 
            // menuItem1
            // 
            this.menuItem1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.menuItem1.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_DG;
            this.menuItem1.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            this.menuItem1.ForeColor = System.Drawing.Color.White;
            this.menuItem1.ItemWidth = 140;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            this.menuItem1.Name = "menuItem1";
            this.menuItem1.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem2
            // 
            this.menuItem2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
            this.menuItem2.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
            this.menuItem2.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            this.menuItem2.ForeColor = System.Drawing.Color.White;
            this.menuItem2.ItemWidth = 140;
            resources.ApplyResources(this.menuItem2, "menuItem2");
            this.menuItem2.Name = "menuItem2";
            this.menuItem2.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem3
            // 
            this.menuItem3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.menuItem3.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_DG;
            this.menuItem3.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            this.menuItem3.ForeColor = System.Drawing.Color.White;
            this.menuItem3.ItemWidth = 140;
            resources.ApplyResources(this.menuItem3, "menuItem3");
            this.menuItem3.Name = "menuItem3";
            this.menuItem3.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem4
            // 
            this.menuItem4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
            this.menuItem4.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
            this.menuItem4.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            this.menuItem4.ForeColor = System.Drawing.Color.White;
            this.menuItem4.ItemWidth = 140;
            resources.ApplyResources(this.menuItem4, "menuItem4");
            this.menuItem4.Name = "menuItem4";
            this.menuItem4.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem5
            // 
            this.menuItem5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.menuItem5.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_DG;
            this.menuItem5.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            this.menuItem5.ForeColor = System.Drawing.Color.White;
            this.menuItem5.ItemWidth = 140;
            resources.ApplyResources(this.menuItem5, "menuItem5");
            this.menuItem5.Name = "menuItem5";
            this.menuItem5.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem6
            // 
            this.menuItem6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
            this.menuItem6.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SET_N_LG;
            this.menuItem6.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            this.menuItem6.ForeColor = System.Drawing.Color.White;
            this.menuItem6.ItemWidth = 140;
            resources.ApplyResources(this.menuItem6, "menuItem6");
            this.menuItem6.Name = "menuItem6";
            this.menuItem6.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // menuItem7
            // 
            this.menuItem7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(87)))), ((int)(((byte)(87)))));
            this.menuItem7.BackgroundImage = global::BellaLin.CameraSettingResource.EU_CAM_SE_N_BOTTOM;
            this.menuItem7.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(38)))), ((int)(((byte)(39)))));
            this.menuItem7.ForeColor = System.Drawing.Color.White;
            this.menuItem7.ItemWidth = 140;
            resources.ApplyResources(this.menuItem7, "menuItem7");
            this.menuItem7.Name = "menuItem7";
            this.menuItem7.Click += new System.EventHandler(this.menuItem_Selected);
            this.menuItem7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.menuItem_KeyDown);
            // 
            // StroboSettingMenu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.menuItem1);
            this.Controls.Add(this.menuItem2);
            this.Controls.Add(this.menuItem3);
            this.Controls.Add(this.menuItem4);
            this.Controls.Add(this.menuItem5);
            this.Controls.Add(this.menuItem6);
            this.Controls.Add(this.menuItem7);
            resources.ApplyResources(this, "$this");
            this.Name = "StroboSettingMenu";
            this.Enter += new System.EventHandler(this.StroboSettingMenu_Enter);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
