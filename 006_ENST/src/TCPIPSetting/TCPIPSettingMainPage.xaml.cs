namespace ENST.TCPIPSetting;

/// <summary>
/// TCP/IP設定画面ページ
/// </summary>
public partial class TCPIPSettingMainPage : ContentPage
{
    /// <summary>
    /// 想定遷移元情報
    /// </summary>
    private PageManager.PAGE_TYPE parent;

    /// <summary>
    /// コンストラクター
    /// </summary>
	public TCPIPSettingMainPage()
	{
        // 画面情報を、現在の画面状態の情報として更新
        PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_TCPIP;
        // 遷移先をクリア
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NONE;
        // 遷移先を判定するため、遷移前画面情報を退避
        parent = PageManager.Instance.ParentPage;
        // 画面XAML初期化
        InitializeComponent();
	}

    /// <summary>
    /// 画面表示時処理
    /// </summary>
    protected override void OnAppearing()
    {
        // 戻るボタン押下などで遷移する可能性がある画面の
        // 遷移元画面を自画面の親にする
        PageManager.Instance.ParentPage = parent;
    }
}
