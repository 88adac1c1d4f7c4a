/*
 *  CameraMacAddressPage.xaml.cs
 *
 *	カメラMACアドレスページクラスファイル
 */
using ENST.CameraWftDatas;

namespace ENST.CameraMacAddress;

/// <summary>
/// カメラMACアドレスページクラス
/// </summary>
public partial class CameraMacAddressPage : ContentPage
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="inViewModel">ViewModelオブジェクト</param>
    public CameraMacAddressPage(CameraMacAddressViewModel inViewModel)
    {
        // Registers this page as the current page and clears any pending next-page request before
        // the view is built.
        PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_CAMMAC;
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NONE;

        // ページタイプを取得
        parent = PageManager.Instance.ParentPage;

        InitializeComponent();
        CameraMacAddressView.vm = inViewModel;
    }

    /// <summary>
    /// Parent page type captured at construction, so later pages that overwrite
    /// PageManager.ParentPage do not change what this page restores.
    /// </summary>
    private PageManager.PAGE_TYPE parent;
    protected override void OnAppearing()
    {
        // Each time this page reappears, the parent page type it was created with is put back.
        PageManager.Instance.ParentPage = parent;
    }
}
