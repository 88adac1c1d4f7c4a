/*
 * Registers this page as current in PageManager's shared state and captures the parent page at
 * construction, so it can be written back each time the page reappears.
 */
namespace ENST.NetworkSetting;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class NetworkSettingMainPage : ContentPage
{
    // 親ページ（フッターのSTARTボタン押下後の画面）
    private PageManager.PAGE_TYPE parent;

    public NetworkSettingMainPage()
    {
        // 現在ページに自身を登録
        PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_NETWORK;
        // 次の遷移先にページなしを登録（コンテンツ表示済のため）
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NONE;

        // 親ページ情報の保存
        parent = PageManager.Instance.ParentPage;
        InitializeComponent();
    }

    /// <summary>
    /// Overwrites whatever ParentPage holds from other pages with the value captured in the
    /// constructor.
    /// </summary>
    protected override void OnAppearing()
    {
        // 親ページ情報の復元
        PageManager.Instance.ParentPage = parent;
    }
}
