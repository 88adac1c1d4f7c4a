/*
 * Records this page as the current NWST page in PageManager, clears the next page, and snapshots
 * the parent page so it is restored whenever the page reappears.
 */
namespace ENST.NwstSetting;

public partial class NwstSettingMainPage : ContentPage
{
	public NwstSettingMainPage()
	{
        PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_NWST;
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NONE;
        parent = PageManager.Instance.ParentPage;

		InitializeComponent();
    }
    PageManager.PAGE_TYPE parent;

    protected override void OnAppearing()
    {
        PageManager.Instance.ParentPage = parent;
        
    }
}
