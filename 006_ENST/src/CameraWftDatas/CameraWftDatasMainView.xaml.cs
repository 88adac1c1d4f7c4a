/*
 *  CameraWftDatasMainView.xaml.cs
 *
 *	WFTデータ操作意画面クラスファイル
 */
using ENST.CameraWftDatas;

namespace ENST.CameraWftDatas;

/// <summary>
/// WFTデータ操作画面クラス
/// </summary>
public partial class CameraWftDatasMainView : ContentView
{

    /// <summary>
    /// Backing field for vm; OnDelete, OnAction and Close all dereference it, so a view model must
    /// be assigned before any button is pressed.
    /// </summary>
    private CameraWftDatasViewModel _vm;

    // ViewModelプロパティ
    public CameraWftDatasViewModel vm
    {
        get
        {
            return _vm;
        }

        set
        {
            _vm = value;
            // The view model is also made the BindingContext, so the XAML bindings follow
            // whichever view model is assigned.
            BindingContext = _vm;
        }
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public CameraWftDatasMainView()
	{
		InitializeComponent();
	}

    /// <summary>
    /// キャンセルボタン押下時処理
    /// </summary>
    /// <param name="sender">イベント送信側</param>
    /// <param name="e">イベント引き数</param>
    private void OnCancel(object sender, EventArgs e)
    {
        // 接続切り替え
        Close();
    }

    /// <summary>
    /// 削除ボタン押下時処理
    /// </summary>
    /// <param name="sender">イベント送信側</param>
    /// <param name="e">イベント引き数</param>
    private void OnDelete(object sender, EventArgs e)
    {
        // Deletion is left wholly to the view model; this handler neither shows a message nor
        // closes the view.
        _vm.DeleteSet();
    }

    /// <summary>
    /// 決定ボタン押下時処理
    /// </summary>
    /// <param name="sender">イベント送信側</param>
    /// <param name="e">イベント引き数</param>
    private async void OnAction(object sender, EventArgs e)
    {
        // 決定処理
        CameraWftDatasViewModel.ErrorWftDataAction error = await vm.Action();

        // ページを最前面にあるModalPageに変更
        Element el = this.Parent;

        // Walks up the parent chain to the nearest Page; the result message is only shown once
        // such an ancestor is found.
        while (el != null)
        {
            if (el is Page)
            {
                var page = (Page)el;

                string errorString;
                // Maps each action result to a resource message; any value not listed falls to the
                // default case and gets the generic unknown message.
                switch (error)
                {
                    // 成功
                    case CameraWftDatasViewModel.ErrorWftDataAction.Success:
                        errorString = ENST.Resources.CameraWftDatas_Msg_Success;
                        break;

                    // カメラ未接続失敗
                    case CameraWftDatasViewModel.ErrorWftDataAction.CamNotConnect:
                        errorString = ENST.Resources.CameraWftDatas_Msg_CamNotConnect;
                        break;

                    case CameraWftDatasViewModel.ErrorWftDataAction.NotSelect:
                        errorString = ENST.Resources.CameraWftDatas_Msg_NotSelect;
                        break;

                    // コマンド失敗
                    case CameraWftDatasViewModel.ErrorWftDataAction.CommandFail:
                        errorString = ENST.Resources.CameraWftDatas_Msg_CommandFail;
                        break;

                    // インデックス異常
                    case CameraWftDatasViewModel.ErrorWftDataAction.Index:
                        errorString = ENST.Resources.CameraWftDatas_Msg_Index;
                        break;

                    // タイトルが指定されていない
                    case CameraWftDatasViewModel.ErrorWftDataAction.InValid:
                        errorString = ENST.Resources.COMMON_Msg_Setting_None;
                        break;

                    case CameraWftDatasViewModel.ErrorWftDataAction.InValidData:
                        errorString = ENST.Resources.COMMON_Msg_Data_Invalid;
                        break;

                    // すでに登録されている
                    case CameraWftDatasViewModel.ErrorWftDataAction.AlreadyExistData:
                        errorString = ENST.Resources.TopFile_Msg_AlreadyRegisterd;
                        break;

                    case CameraWftDatasViewModel.ErrorWftDataAction.IsSelect:
                        errorString = ENST.Resources.COMMON_Msg_Error_Delete_UnderUsing;
                        break;

                        // 処理キャンセル
                    case CameraWftDatasViewModel.ErrorWftDataAction.WriteCancel:
                        // A cancelled write gets an empty string, which the check below uses to
                        // skip the dialog entirely.
                        errorString = "";
                        break;

                    default:
                        errorString = ENST.Resources.CameraWftDatas_Msg_Unknown;
                        break;
                }

                // The dialog is awaited, so the view stays open until the user dismisses it and
                // only then may close.
                if (errorString != "")
                {
                    await CommonMessageUtil.DisplayAlertDialog(vm.ActionName,
                        errorString, ENST.Resources.COMMON_Button_OK);
                }

                // 継続可能なエラー以外なら終了
                if ((error != CameraWftDatasViewModel.ErrorWftDataAction.InValid) &&
                    (error != CameraWftDatasViewModel.ErrorWftDataAction.CamNotConnect) &&
                    (error != CameraWftDatasViewModel.ErrorWftDataAction.IsSelect) &&
                    (error != CameraWftDatasViewModel.ErrorWftDataAction.WriteCancel) &&
                    (error != CameraWftDatasViewModel.ErrorWftDataAction.NotSelect))
                {
                    // InValid, CamNotConnect, IsSelect, WriteCancel and NotSelect keep the view
                    // open so the user can correct and retry; every other result, Success
                    // included, closes it. For example, CommandFail shows its message and then
                    // closes.
                    Close();
                }

                // Returns here so the fallback Close below does not run a second time.
                return;
            }
            el = el.Parent;
        }

        // Reached only when no ancestor Page exists: no message is shown and the view closes
        // whatever the result was.
        Close();
    }

    /// <summary>
    /// 終了処理
    /// </summary>
    private void Close()
    {
        // クローズ時処理
        vm.Disconnect();

        // ページ切替
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_TOP;
        // The view model is disconnected and the next page is set to the top page before popping;
        // PopAsync is not awaited, so Close returns before the navigation finishes.
        Navigation.PopAsync();
    }
}
