/*
 * The top page records itself in the PageManager singleton as the current page with no next page,
 * then swaps its content for a new TopMainView. Each time it appears, it clears the return-page
 * marker and reacts to the error left by app data initialization.
 */
using System;
using System.Diagnostics;
using System.Text.Json;
using Microsoft.Maui.Controls;

namespace ENST.Top;

public partial class TopMainPage : ContentPage
{
	public TopMainPage()
	{
        //画面情報をセット
        var pageManager = PageManager.Instance;
        pageManager.CurrentPage = PageManager.PAGE_TYPE.PAGE_TOP;
        pageManager.NextPage = PageManager.PAGE_TYPE.PAGE_NONE;
        InitializeComponent();
        // Set after InitializeComponent, so this replaces any content the XAML assigned.
        this.Content = new TopMainView();
	}

    protected async override void OnAppearing()
    {
        //各ボタン表示（復帰画面ではないので、復帰画面情報クリア)
        PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_NONE;

        //アプリ初期化エラー時処理
        switch (DataManager.Instance.initializeDataError.ErrorCode)
        {
            // The code is not reset here, so the exit path is taken if the page appears again.
            case ENSTError.ERROR_CODE.ENST_ERROR_APP_REQUIRE_UPDATE:
                //アプリバージョンが古い場合はアプリ終了
                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.App_Msg_NewFormatDataFound, ENST.Resources.App_Msg_ExitApp, ENST.Resources.COMMON_Button_OK);
                Process.GetCurrentProcess().CloseMainWindow();
                break;
            case ENSTError.ERROR_CODE.ENST_ERROR_APP_REQUIRE_CHANGE_MOVIEMODE:
                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Msg_Error_NotSupportedVideoMode,"", ENST.Resources.COMMON_Button_OK);
                // Resetting to OK makes this message appear only on the first appearance, not
                // every time the page is shown.
                DataManager.Instance.initializeDataError.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_OK;
                break;
            default:
                //Nothing to do.
                break;
        }

    }
}
