/*
 * Code-behind for the TCP/IP settings screen. The constructor binds a TCPIPSettingViewModel, and
 * picker handlers then show or hide the IPv4, IPv6 and DNS input areas from the view model's
 * selected choices. When an entry loses focus, it is handed to the view model for checking. Save
 * and Cancel both set the network settings page as the next page and pop this screen, but Save
 * does so only after vm.CheckData passes. The onInitializing flag is true only during construction
 * and keeps the addressing-mode handlers from re-initialising DNS settings while the screen is
 * first set up.
 */
using DotnetEdsNIFParse;
using static DotnetEdsNIFParse.NIFParseWrap;
using Microsoft.Maui.Controls.Xaml;

namespace ENST.TCPIPSetting;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TCPIPSettingMainView : ContentView
{
    //ビューモデル
    private TCPIPSettingViewModel vm = new TCPIPSettingViewModel();
    //初期化処理かどうか判定用
    private bool onInitializing = true;

    /// <summary>
    /// The order matters: controls exist only after InitializeComponent, and the binding context is
    /// set before VerifyMode. onInitializing is cleared last, so selection-change events raised
    /// during setup skip the DNS re-initialisation.
    /// </summary>
    public TCPIPSettingMainView()
	{
		InitializeComponent();
        this.BindingContext = vm;
        VerifyMode();

        onInitializing = false;
    }

    /// <summary>
    /// サイズ変更時に呼ばれる
    /// </summary>
    /// <param name="sender">イベント発火元</param>
    /// <param name="e">イベント</param>
    private void Content_SizeChanged(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// 開くモードを考慮した画面制御
    /// </summary>
    private void VerifyMode()
    {
        // IPv6利用の有無選択領域
        if (DataManager.Instance.EditingNwst?.Nmtd != NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_EXTERNAL_IF
            && DataManager.Instance.EditingNwst?.Wset.Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_AUTO)
        {
            // The IPv6 use area is hidden only when the transfer method is not the external
            // interface and the wireless connection type is micro AP auto. If EditingNwst is null,
            // the Ctyp comparison is false, so the area stays visible.
            Ipv6Use_Setting.IsVisible = false;
        }
        else
        {
            Ipv6Use_Setting.IsVisible = true;
        }
    }

    /// <summary>
    /// キャンセルボタンクリック時のハンドル
    /// </summary>
    /// <param name="sender">送り元オブジェクト</param>
    /// <param name="e">イベント</param>
    private void OnCancelButtonClicked(object sender, EventArgs e)
    {
        vm.OnCancel();
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NWST;
        Navigation.PopAsync();
    }

    /// <summary>
    /// 保存ボタンクリック時のハンドル
    /// </summary>
    /// <param name="sender">送り元オブジェクト</param>
    /// <param name="e">イベント</param>
    private async void OnSaveButtonClicked(object sender, EventArgs e)
    {
        //入力チェックの実行
        bool isValid = false;
        // When CheckData fails, OnSave is not called and the user stays on this screen after the
        // alert.
        isValid = vm.CheckData();
        //入力チェック結果で分岐
        if (isValid)
        {
            //ビューモデルの更新処理を実行
            vm.OnSave();
            //画面遷移
            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NWST;
            this.Navigation.PopAsync();
        }
        else
        {
            //チェックNGの場合はメッセージを表示する
            await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Msg_CannotSaveTitle, ENST.Resources.COMMON_Msg_CannotSaveMsg, ENST.Resources.COMMON_Button_OK);
        }
    }
    /// <summary>
    /// IPv6利用有無のピッカーで選択された際の挙動
    /// </summary>
    /// <param name="sender">送り元オブジェクト</param>
    /// <param name="e">イベント</param>
    private void OnChangeIPv6UseChoice(object sender, EventArgs e)
    {
        if (vm != null && vm.SelectedIPv6UseChoice != null)
        {
            // A true selection shows the IPv6 label and frame, and false hides them. A null
            // selection leaves their visibility unchanged.
            if (vm.SelectedIPv6UseChoice.Value)
            {
                //ビューモデルの値がtrue = IPv6を利用する時の処理
                IPv6_Label.IsVisible = true;
                IPv6_Frame.IsVisible = true;
                
            }
            else
            {
                IPv6_Label.IsVisible = false;
                IPv6_Frame.IsVisible = false;
            }
        }
    }

    /// <summary>
    /// IPv4のオート・マニュアルのピッカーで選択された際の挙動
    /// </summary>
    /// <param name="sender">送り元オブジェクト</param>
    /// <param name="e">イベント</param>
    private void OnChangeIPv4AutoOrManualChoice(object sender, EventArgs e)
    {
        // Addresses are entered only for MANUAL and DHCP_SERVER_MANUAL; every other
        // addressing mode hides the fields.
        if (vm != null && vm.SelectedIPv4AutoOrManualChoice != null)
        {
            if (vm.SelectedIPv4AutoOrManualChoice.Value == NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_MANUAL ||
                vm.SelectedIPv4AutoOrManualChoice.Value == NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_SERVER_MANUAL)
            {
                IPv4_IPSetting.IsVisible = true;
            }
            else
            {
                IPv4_IPSetting.IsVisible = false;
            }

            // After construction, changing the IPv4 addressing mode re-initialises the IPv4 DNS
            // settings through the view model. During construction the call is skipped.
            if (!onInitializing)
            {
                vm.InitIpv4DnsSetting();
            }
        }

    }

    /// <summary>
    /// IPv4のDNS設定取得の選択肢（manual設定時の）挙動
    /// </summary>
    /// <param name="sender">送り元オブジェクト</param>
    /// <param name="e">イベント</param>
    private void OnChangeIPv4DNSChoice(object sender, EventArgs e)
    {
        if (vm != null && vm.SelectedIPv4DNSChoice != null)
        {
            // Only a manual DNS choice shows the IPv4 DNS input; any other choice hides it.
            if (vm.SelectedIPv4DNSChoice.Value == NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_MANUAL)
            {
                IPv4DNSSetting.IsVisible = true;
            }
            else
            {
                IPv4DNSSetting.IsVisible = false;
            }
        }
        
    }


    /// <summary>
    /// IPv6のオート・マニュアルのピッカーで選択された際の挙動
    /// </summary>
    /// <param name="sender">送り元オブジェクト</param>
    /// <param name="e">イベント</param>
    private void OnChangeIPv6AutoOrManualChoice(object sender, EventArgs e)
    {
        if (vm != null && vm.SelectedIPv6AutoOrManualChoice != null)
        {
            // The choice is matched by its display name against the localized Auto resource
            // string, not by value. Any other name shows the IPv6 address fields.
            if (vm.SelectedIPv6AutoOrManualChoice.Name.Equals(ENST.Resources.COMMON_Picker_Choise_Auto))
            {
                IPv6_IPSetting.IsVisible = false;
            }
            else
            {
                IPv6_IPSetting.IsVisible = true;
            }

            // As with IPv4, a mode change after construction re-initialises the IPv6 DNS settings.
            if (!onInitializing)
            {
                vm.InitIpv6DnsSetting();
            }
        }
        
    }

    /// <summary>
    /// IPv6のDNS設定取得の選択肢（manual設定時の）挙動
    /// </summary>
    /// <param name="sender">送り元オブジェクト</param>
    /// <param name="e">イベント</param>
    private void OnChangeIPv6DNSChoice(object sender, EventArgs e)
    {
        if (vm != null && vm.SelectedIPv6DNSChoice != null)
        {
            // Only a manual DNS choice shows the IPv6 DNS input.
            if (vm.SelectedIPv6DNSChoice.Value == NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_MANUAL)
            {
                IPv6DNSSetting.IsVisible = true;
            }
            else
            {
                IPv6DNSSetting.IsVisible = false;
            }
        }
        
    }

    /// <summary>
    /// Runs when an entry loses focus and routes it, by StyleId, to the view model method that
    /// checks and stores that field. An entry whose StyleId matches none of the listed fields is
    /// ignored.
    /// </summary>
    private void Entry_Unfocused(object sender, FocusEventArgs e)
    {
        // The cast throws for a sender that is not an Entry, so the null check covers only a null
        // sender.
        Entry entry = (Entry)sender;
        if (entry == null)
        {
            return;
        }
        
        if (entry.StyleId.Equals(Ipv4Adr_Entry.StyleId))
        {
            vm.CheckAndSetIpv4Adr();
        }
        else if (entry.StyleId.Equals(Ipv4Sbnm_Entry.StyleId))
        {
            vm.CheckAndSetIpv4Sbnm();
        }
        else if (entry.StyleId.Equals(Ipv4Gwad_Entry.StyleId))
        {
            vm.CheckAndSetIpv4Gwad();
        }
        else if (entry.StyleId.Equals(Ipv4Pdns_Entry.StyleId))
        {
            vm.CheckAndSetIpv4Pdns();
        }
        else if (entry.StyleId.Equals(Ipv6Adr_Entry.StyleId))
        {
            vm.CheckAndSetIpv6Adr();
        }
        else if (entry.StyleId.Equals(Ipv6pf_Entry.StyleId))
        {
            vm.CheckAndSetIpv6pf();
        }
        else if (entry.StyleId.Equals(Ipv6gw_Entry.StyleId))
        {
            vm.CheckAndSetIpv6gw();
        }
        else if (entry.StyleId.Equals(Ipv6pd_Entry.StyleId))
        {
            // The Ipv6pd entry is handled as the IPv6 DNS field.
            vm.CheckAndSetIpv6dns();
        }

    }


}
