/*
 * Displays MAC addresses for three network interfaces, each with a caption built in code and a
 * button that copies its shown value to the clipboard. Values arrive through bindings to a
 * CameraMacAddressViewModel, which the constructor creates and the vm property can replace.
 * Cancelling disconnects that view model, sets the top page as next and pops navigation.
 */
using ENST;
using Microsoft.Maui.Controls.Xaml;

namespace ENST.CameraMacAddress;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CameraMacAddressView : ContentView
{
    private CameraMacAddressViewModel _vm;

    /// <summary>
    /// Setting this also rebinds the view, so bindings and Close use the same instance.
    /// </summary>
    public CameraMacAddressViewModel vm
    {
        get
        {
            return _vm;
        }
        set
        {
            _vm = value;
            this.BindingContext = _vm;
        }
    }

    public CameraMacAddressView()
    {
        InitializeComponent();
        InitializeLabel();
        _vm = new CameraMacAddressViewModel();
        this.BindingContext = _vm;
    }

    private void InitializeLabel()
    {
        // Each caption joins the common MAC address text with one interface name in parentheses.
        WifiMacAddressLabel.Text = ENST.Resources.COMMON_Label_MacAddress + " (" + ENST.Resources.NwstSetting_Picker_Choise_NWInterface_InWireless + ")";
        WftMacAddressLabel.Text = ENST.Resources.COMMON_Label_MacAddress + " (" + ENST.Resources.NwstSetting_Picker_Choise_NWInterface_WFTWireless + ")";
        EthernetMacAddressLabel.Text = ENST.Resources.COMMON_Label_MacAddress + " (" + ENST.Resources.NwstSetting_Picker_Choise_NWInterface_Ether + ")";
    }

    private void OnCancel(object sender, EventArgs e)
    {
        Close();
    }

    private void OnCopyWifiMacAddress(object sender, EventArgs e)
    {
        ClipboardUtil clipboardUtil = new ClipboardUtil();
        if (clipboardUtil != null)
        {
            // Copies the displayed label text rather than a view-model value.
            clipboardUtil.SetClipboardString(WifiMacAddressValue.Text);
        }
    }

    private void OnCopyWftMacAddress(object sender, EventArgs e)
    {
        ClipboardUtil clipboardUtil = new ClipboardUtil();
        if (clipboardUtil != null)
        {
            clipboardUtil.SetClipboardString(WftMacAddressValue.Text);
        }
    }

    private void OnCopyEthernetMacAddress(object sender, EventArgs e)
    {
        ClipboardUtil clipboardUtil = new ClipboardUtil();
        if (clipboardUtil != null)
        {
            clipboardUtil.SetClipboardString(EthernetMacAddressValue.Text);
        }
    }

    private void Close()
    {
        _vm.Disconnect();
        // NextPage is set before PopAsync, so it is already in place when the pop happens.
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_TOP;
        Navigation.PopAsync();
    }
}
