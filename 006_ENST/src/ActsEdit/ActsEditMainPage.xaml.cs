/*
 * Code-behind for the acts editing page: it marks itself as the current page in PageManager,
 * clears the next page, and restores the parent page it captured on creation each time it appears.
 */
namespace ENST.ActsEdit;
using Microsoft.Maui.Controls.Xaml;

[Microsoft.Maui.Controls.Xaml.XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ActsEditMainPage : ContentPage
{
    PageManager.PAGE_TYPE parent;

    public ActsEditMainPage()
    {
        PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_ACTS;
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NONE;
        this.parent = PageManager.Instance.ParentPage;
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        // (戻る操作への対応)親画面の覚え書き
        PageManager.Instance.ParentPage = parent;
    }
}
