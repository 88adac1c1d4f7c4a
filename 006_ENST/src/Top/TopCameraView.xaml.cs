/*
 * Holds the top screen's camera buttons and the steps that lead from them to the camera item list
 * and MAC address pages. Each handler first connects through the shared view model. On success it
 * builds the next page's view model, records the target and caller pages in the PageManager
 * singleton, and pushes the page. The button states come from two view model flags. They are
 * refreshed when the view is built, when the view model raises its update event, and when a pushed
 * page disappears while PageManager's next page is the top screen.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using com.selnevel.eos;
using ENST.CameraWftDatas;
using ENST.CameraMacAddress;

namespace ENST.Top
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TopCameraView : ContentView
    {

        /// <summary>
        /// One view model per view instance. It serves as the XAML binding context and also answers
        /// the connection, selection and list queries made by the handlers.
        /// </summary>
        private TopCameraViewModel cameraViewModel = new TopCameraViewModel();

        public TopCameraView()
        {
            InitializeComponent();

            // This is set after InitializeComponent, so the XAML bindings resolve against this
            // view model.
            this.BindingContext = this.cameraViewModel;
            // The view model can ask this view to recompute its button states through this event,
            // without holding a reference to the view.
            this.cameraViewModel.UpdateCameraBtnStateEvent += updateCameraButtonState;

            // カメラボタン状態更新
            this.updateCameraButtonState();
        }

        // "ReadFromCamera" ボタン押下
        private async void OnReadFromCamera(object sender, EventArgs e)
        {
            // If the connection fails, an alert is shown. If it succeeds but the list is null or
            // empty, the handler does nothing: no alert and no navigation.
            if (cameraViewModel.ConnectCameraWithUILock() == true)
            {
                // 選択中の設定№確認
                int currentNum = cameraViewModel.GetCurrentSelectSetNumber();

                // カメラ項目ViewModelリスト取得
                List<WftCameraData>? targetWftDataList = cameraViewModel.GetWftDataList();

                if (targetWftDataList != null && targetWftDataList.Count > 0)
                {
                    // ViewModel生成
                    CameraWftDatasViewModel wftDatasVm = new CameraWftDatasViewModel(currentNum, targetWftDataList, CameraWftDatasViewModel.WftDataActionType.Read);

                    // 遷移履歴
                    PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_CAMWFT;       // 遷移先：カメラ項目リスト画面
                    // Both values are written before the push. NextPage stays PAGE_CAMWFT here, so
                    // NextPage_Disappearing ignores the page leaving until something sets NextPage
                    // back to PAGE_TOP.
                    PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_TOP;        // 呼び出し元：トップ

                    // カメラ項目リスト画面へ遷移
                    CameraWftDatasMainPage nextPage = new CameraWftDatasMainPage(wftDatasVm);
                    // The handler is subscribed before the push, so the return from the pushed
                    // page is observed.
                    nextPage.Disappearing += NextPage_Disappearing;
                    // PushAsync is not awaited, so this handler returns as soon as navigation
                    // starts.
                    this.Navigation.PushAsync(nextPage);
                }
            }
            else
            {
                // アラートダイアログを表示（カメラ接続失敗）
                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Msg_CameraConnection_Failed, "", ENST.Resources.COMMON_Button_OK);
            }

        }

        // "WriteToCamera" ボタン押下
        private async void OnWriteToCamera(object sender, EventArgs e)
        {
            // Same flow as the read handler. The only difference is that the page's view model
            // gets the Write action type.
            if (cameraViewModel.ConnectCameraWithUILock() == true)
            {
                // 選択中の設定№確認
                int currentNum = cameraViewModel.GetCurrentSelectSetNumber();

                // カメラ項目ViewModelリスト取得
                List<WftCameraData>? targetWftDataList = cameraViewModel.GetWftDataList();

                if (targetWftDataList != null && targetWftDataList.Count > 0)
                {
                    // ViewModel生成
                    CameraWftDatasViewModel wftDatasVm = new CameraWftDatasViewModel(currentNum, targetWftDataList, CameraWftDatasViewModel.WftDataActionType.Write);

                    // 遷移履歴
                    PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_CAMWFT;       // 遷移先：カメラ項目リスト画面
                    PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_TOP;        // 呼び出し元：トップ

                    // カメラ項目リスト画面へ遷移
                    CameraWftDatasMainPage nextPage = new CameraWftDatasMainPage(wftDatasVm);
                    nextPage.Disappearing += NextPage_Disappearing;
                    this.Navigation.PushAsync(nextPage);
                }
            }
            else
            {
                // アラートダイアログを表示（カメラ接続失敗）
                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Msg_CameraConnection_Failed, "", ENST.Resources.COMMON_Button_OK);
            }

        }

        // "ChangeSetNumToCamera" ボタン押下
        private async void OnChangeSetNumToCamera(object sender, EventArgs e)
        {
            // カメラに接続して選択中カメラの設定を読み込み

            if (cameraViewModel.ConnectCameraWithUILock() == true)
            {
                // 選択中の設定№確認
                int currentNum = cameraViewModel.GetCurrentSelectSetNumber();

                // カメラ項目ViewModelリスト取得
                List<WftCameraData>? targetWftDataList = cameraViewModel.GetWftDataList();

                // Same flow again, but this handler passes the Delete action type to the list
                // page.
                if (targetWftDataList != null && targetWftDataList.Count > 0)
                {
                    // ViewModel生成
                    CameraWftDatasViewModel wftDatasVm = new CameraWftDatasViewModel(currentNum, targetWftDataList, CameraWftDatasViewModel.WftDataActionType.Delete);

                    // 遷移履歴
                    PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_CAMWFT;       // 遷移先：カメラ項目リスト画面
                    PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_TOP;        // 呼び出し元：トップ

                    // カメラ項目リスト画面へ遷移
                    CameraWftDatasMainPage nextPage = new CameraWftDatasMainPage(wftDatasVm);
                    nextPage.Disappearing += NextPage_Disappearing;
                    this.Navigation.PushAsync(nextPage);
                }
            }
            else
            {
                // アラートダイアログを表示（カメラ接続失敗）
                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Msg_CameraConnection_Failed, "", ENST.Resources.COMMON_Button_OK);
            }

        }

        // "ReadMacAddressCamera" ボタン押下
        private async void OnReadMacAddressCamera(object sender, EventArgs e)
        {
            if (cameraViewModel.ConnectCameraWithUILock() == true)
            {
                // A successful connect call can still leave this null. In that case the handler
                // ends without navigating or alerting.
                EOSCamera? camera = EOSCore.getInstance().getConnectedCamera();
                if (camera != null)
                {
                    // Navigation happens inside the callback and only when ErrorID is 0. Any other
                    // error ends silently, with no alert.
                    camera.requestMacAddress(1, true, (err) =>
                    {
                        if (err.ErrorID == 0)
                        {
                            // ViewModel生成
                            CameraMacAddressViewModel vm_Mac = new CameraMacAddressViewModel();
                            // getMacAddress is called on the new view model before that view model
                            // is handed to the page.
                            vm_Mac.getMacAddress();

                            // 遷移履歴
                            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_CAMMAC;       // 遷移先：カメラMacアドレス画面
                            PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_TOP;        // 呼び出し元：トップ

                            // カメラMacアドレス画面へ遷移
                            CameraMacAddressPage nextPage = new CameraMacAddressPage(vm_Mac);
                            nextPage.Disappearing += NextPage_Disappearing;
                            this.Navigation.PushAsync(nextPage);

                        }

                    });
                }
            }
            else
            {
                // アラートダイアログを表示（カメラ接続失敗）
                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Msg_CameraConnection_Failed, "", ENST.Resources.COMMON_Button_OK);
            }

        }


        /// <summary>
        /// Public, so it can be called from the view model's event and from the Disappearing
        /// handler. The first four assignments are always overwritten, so the final states depend
        /// only on the two flags. For example, with IsSelectCameraItem true and
        /// IsWritableCameraItem false, Write is disabled and the other three buttons are enabled.
        /// </summary>
        public void updateCameraButtonState()
        {
            // 各ボタンを初期化
            WriteToCameraButton.IsEnabled = true;
            ReadFromCameraButton.IsEnabled = true;
            ReadMacAddressCamera.IsEnabled = true;
            ChangeToCameraButton.IsEnabled = true;

            // 各ボタン状態更新
            WriteToCameraButton.IsEnabled = cameraViewModel.IsWritableCameraItem;
            ReadFromCameraButton.IsEnabled = cameraViewModel.IsSelectCameraItem;
            ReadMacAddressCamera.IsEnabled = cameraViewModel.IsSelectCameraItem;
            ChangeToCameraButton.IsEnabled = cameraViewModel.IsSelectCameraItem;

        }

        /// <summary>
        /// 遷移先画面の戻るイベントハンドラ
        /// </summary>
        private void NextPage_Disappearing(object? sender, EventArgs e)
        {
            // 遷移先：トップ画面
            if (PageManager.Instance.NextPage == PageManager.PAGE_TYPE.PAGE_TOP)
            {
                // 遷移関連を初期化
                PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_TOP;           // 現在表示画面：トップ
                // The top view is looked up by name through this view's Parent. If it is not
                // found, viewTop is null and UpdateView is skipped, but the button refresh below
                // still runs.
                TopMainView? viewTop = this.Parent.FindByName<TopMainView>("TopMainViewInstance");

                // 各ビューの表示を初期化（情報更新）
                viewTop?.UpdateView();

                // カメラボタン状態更新
                this.updateCameraButtonState();

            }

        }

    }
}
