/*
 * Code-behind for a network setting screen: it binds a view model, shows or hides the TCP/IP and
 * wireless forms for the chosen interface and wireless connection method, and opens TCP/IP and
 * wireless LAN sub-pages. Navigation state goes through the shared PageManager singleton. Before
 * pushing a sub-page, the screen records the next and parent page, and it reloads only when the
 * sub-page sets NextPage back to this screen. Save and Cancel route back to the wizard or the
 * network screen, depending on ParentPage.
 */
using ENST.TCPIPSetting;
using ENST.WirelessLANSetting;
using DotnetEdsNIFParse;

namespace ENST.NwstSetting;

public partial class NwstSettingMainView : ContentView
{
	private NwstSettingViewModel vm = new NwstSettingViewModel();
	/// <summary>
	/// Stays true until construction ends, so selection handlers raised while the view is being
	/// built keep the loaded values and skip view-model resets.
	/// </summary>
	private bool onInitializing = true;

	public NwstSettingMainView(){
		InitializeComponent();
		BindingContext = vm;
		// Cleared only after the BindingContext assignment, so handlers triggered by the initial
		// binding still see the initializing state.
		onInitializing = false;
	}

	private void OnEditTcpip(object sender, EventArgs e){
		vm.UpdateEditingData();
		PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_TCPIP;
		PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_NWST;
		var tcpipPage = new TCPIPSettingMainPage();
		// Disappearing also fires when the sub-page navigates elsewhere, which is why the handler
		// checks NextPage first.
		tcpipPage.Disappearing += TcpipPage_Disappearing;
		Navigation.PushAsync(tcpipPage);
	}

	private void OnEditWirelesslan(object sender, EventArgs e){
		vm.UpdateEditingData();
		PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_WIRELESS;
		PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_NWST;
		var wirelesslanPage = new WirelessLANSettingMainPage();
		wirelesslanPage.Disappearing += WirelessLanPage_Disappearing;
		Navigation.PushAsync(wirelesslanPage);
	}

	private void WirelessLanPage_Disappearing(object? sender, EventArgs e){
		// Nothing is done unless the sub-page sent navigation back to this screen.
		if(PageManager.Instance.NextPage == PageManager.PAGE_TYPE.PAGE_NWST){
			PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_NWST;
			var page = (WirelessLANSettingMainPage?)sender;
			if(page != null){
				var view = page.FindByName<WirelessLANSettingMainView>("WirelessLANSettingMainView");
				// A saved wireless page clears the missing-setting state, which hides the error
				// label and shows the description.
				if(view != null && view.isSaved){
					SetWirelessSettingFlag(false);
				}
			}
			vm.ReloadItem();
		}
	}

	private void TcpipPage_Disappearing(object? sender, EventArgs e){
		if(PageManager.Instance.NextPage == PageManager.PAGE_TYPE.PAGE_NWST){
			PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_NWST;
			vm.ReloadItem();
		}
	}

	private void OnCancelButtonClicked(object sender, EventArgs e){
		vm.Cancel();
		// When opened from the wizard, IsNwstSettingCancel tells the wizard that the user
		// cancelled.
		if(PageManager.Instance.ParentPage == PageManager.PAGE_TYPE.PAGE_WIZARD){
			PageManager.Instance.IsNwstSettingCancel = true;
			PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_WIZARD;
		}
		else{
			PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NETWORK;
		}
		Navigation.PopAsync();
	}

	private async void OnSaveButtonClicked(object sender, EventArgs e){
		var error = vm.CheckData();
		if(error.ErrorCode == ENSTError.ERROR_CODE.ENST_ERROR_OK){
			vm.Save();
			if(PageManager.Instance.ParentPage == PageManager.PAGE_TYPE.PAGE_WIZARD){
				PageManager.Instance.IsNwstSettingCancel = false;
				PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_WIZARD;
			}
			else{
				PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NETWORK;
			}
			Navigation.PopAsync();
		}
		else{
			// Error codes not listed below still show an alert, with an empty title and message.
			var errTitle = "";
			var errMessage = "";
			switch(error.ErrorCode){
				case ENSTError.ERROR_CODE.ENST_ERROR_COMMON_PARAMETER_CHECK_NG:
					errTitle = ENST.Resources.COMMON_Msg_CannotSaveTitle;
					errMessage = ENST.Resources.COMMON_Msg_CannotSaveMsg;
					break;
				case ENSTError.ERROR_CODE.ENST_ERROR_WIRELESS_SETTING_NOT_SET:
					errTitle = ENST.Resources.COMMON_Msg_CannotSaveTitle;
					errMessage = ENST.Resources.NwstSetting_Msg_NeedWirelessSetting;
					break;
				default:
					break;
			}
			await CommonMessageUtil.DisplayAlertDialog(errTitle, errMessage, ENST.Resources.COMMON_Button_OK);
		}
	}

	private void OnSelectedIFChanged(object sender, EventArgs e){
		// Built-in and WFT wireless are both treated as wireless interfaces.
		if(vm.SelectedIF.Value == NIFParseWrap.NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS
			|| vm.SelectedIF.Value == NIFParseWrap.NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_WFT_WIRELESS){
			WirelessConnectionMethodForm.IsVisible = true;
			if(vm.SelectedWirelessConnectMethodChoice.Value == NIFParseWrap.NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_AUTO){
				WirelessSettingForm.IsVisible = false;
			}
			else{
				WirelessSettingForm.IsVisible = true;
			}
			// The TCP/IP form's visibility is decided by the wireless-method handler.
			OnSelectedWirelessMethod(sender, e);
		}
		else{
			WirelessConnectionMethodForm.IsVisible = false;
			WirelessSettingForm.IsVisible = false;
			TCPIPSettingForm.IsVisible = true;
			// A wired interface always clears the wireless flag, but TCP/IP defaults are applied
			// only after initialization.
			if(!onInitializing){
				vm.SetTCPIPSettingForEther();
			}
			SetWirelessSettingFlag(false);
		}
	}

	private void OnSelectedWirelessMethod(object sender, EventArgs e){
		// Ignored while the interface is wired.
		if(!WirelessConnectionMethodForm.IsVisible){
			return;
		}
		// AUTO hides TCP/IP and needs no wireless data. MANUAL shows both forms and requires
		// wireless data. The remaining choice uses infrastructure AP defaults.
		if(vm.SelectedWirelessConnectMethodChoice.Value == NIFParseWrap.NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_AUTO){
			TCPIPSettingForm.IsVisible = false;
			WirelessSettingForm.IsVisible = true;
			if(!onInitializing){
				SetWirelessSettingFlag(false);
				vm.SetTCPIPSettingForCameraAP();
				vm.ResetWirelessSetting();
			}
		}
		else if(vm.SelectedWirelessConnectMethodChoice.Value == NIFParseWrap.NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_MANUAL){
			TCPIPSettingForm.IsVisible = true;
			WirelessSettingForm.IsVisible = true;
			if(!onInitializing){
				SetWirelessSettingFlag(true);
				vm.SetTCPIPSettingForCameraAP();
				vm.ResetWirelessSetting();
			}
		}
		else{
			TCPIPSettingForm.IsVisible = true;
			WirelessSettingForm.IsVisible = true;
			if(!onInitializing
				|| PageManager.Instance.IsNwstSettingNew){
				SetWirelessSettingFlag(true);
				vm.SetTCPIPSettingForInfraAP();
				vm.ResetWirelessSetting();
			}
		}
		vm.OnChangeWirelessMethod();
	}

	private void Entry_Unfocused(object sender, FocusEventArgs e){
		Entry? entry = (Entry)sender;
		if(entry == null){
			return;
		}
		// The sender is identified by StyleId. Only the name entry triggers a name check.
		if(entry.StyleId.Equals(NwstName_Entry.StyleId)){
			vm.CheckAndSetNwstName();
		}
	}

	/// <summary>
	/// true means wireless settings are still required: the error label is shown and the
	/// description is hidden. The flag is also passed to the view model.
	/// </summary>
	private void SetWirelessSettingFlag(bool flag){
		if(flag){
			WirelessDescriptionTag.IsVisible = false;
			WirelessDescriptionData.IsVisible = false;
			WirelessDescriptionError.IsVisible = true;
		}
		else{
			WirelessDescriptionTag.IsVisible = true;
			WirelessDescriptionData.IsVisible = true;
			WirelessDescriptionError.IsVisible = false;
		}
		vm.SetWirelessSettingFlag(flag);
	}
}
