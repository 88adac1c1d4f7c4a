/*
 * Page for choosing setting data. On construction it registers its page type with PageManager,
 * clears the pending next page and keeps the current parent page.
 */
using ENST.SettingDataSelect;

namespace ENST.SettingDataSelect;

/// <summary>
/// 設定データ選択画面
/// </summary>
public partial class SettingDataSelectMainPage : ContentPage
{
    PageManager.PAGE_TYPE parent;
	public SettingDataSelectMainPage(PageManager.PAGE_TYPE type)
	{
        PageManager.Instance.CurrentPage = type;
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NONE;
        this.parent = PageManager.Instance.ParentPage;

		InitializeComponent();
    }

    protected override void OnAppearing()
    {
        // Puts back the parent page captured at construction, in case the shared PageManager value
        // changed while this page was hidden.
        PageManager.Instance.ParentPage = parent;
    }
}
