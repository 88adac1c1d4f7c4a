/*
 * Registers the wireless LAN page with PageManager as the current page with no next page, and
 * saves the parent page at construction, which OnAppearing writes back each time the page appears.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Controls.Xaml;

namespace ENST.WirelessLANSetting;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class WirelessLANSettingMainPage : ContentPage
{
    private PageManager.PAGE_TYPE parent;

    public WirelessLANSettingMainPage()
    {
        PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_WIRELESS;
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NONE;
        this.parent = PageManager.Instance.ParentPage;

        InitializeComponent();
    }
    protected override void OnAppearing()
    {
        PageManager.Instance.ParentPage = this.parent;
    }
}
