namespace ENST.Top
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TopMainView : ContentView
    {
        private TopMainViewModel vm = new TopMainViewModel();
        public TopMainView()
        {
            InitializeComponent();

            BindingContext = vm;
            ShowBuildNumberIfDebug();
        }
        protected override void OnParentSet()
        {
            base.OnParentSet();
        }
        private void ShowBuildNumberIfDebug()
        {
#if DEBUG
            BuildNumberLabels.IsVisible = true;
#endif
        }
        
        /// <summary>
        /// 編集ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEditNetworkSetting(object sender, EventArgs e)
        {
            // 編集用変数に編集対象のデータを設定
            vm.EditData();
            // 次のページ
            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NETWORK;
            // 親（本画面）のページ
            PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_TOP;

            var page = new NetworkSetting.NetworkSettingMainPage();
            page.Disappearing += NetworkSettingPage_Disappearing;   // 別の画面から戻ってきたときに発火するイベント
            Navigation.PushAsync(page);
        }

        /// <summary>
        /// ウィザード起動
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStartSettingWizard(object sender, EventArgs e)
        {
            // 編集用変数に新規項目を設定
            vm.EditNewData();
            // 次のページ
            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_WIZARD;
            // 親（本画面）のページ
            PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_TOP;

            // ウィザード起動
            var page = new NetworkSettingWizard.NetworkSettingWizardMainPage();
            page.Disappearing += NetworkSettingPage_Disappearing;   // 別の画面から戻ってきたときに発火するイベント
            Navigation.PushAsync(page);
        }

        /// <summary>
        /// 新規作成ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEditNewNetworkSetting(object sender, EventArgs e)
        {
            // 編集用変数に、空のデータを設定
            vm.EditNewData();
            // 次のページ
            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NETWORK;
            // 親（本画面）のページ
            PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_TOP;

            var page = new NetworkSetting.NetworkSettingMainPage();
            page.Disappearing += NetworkSettingPage_Disappearing;   // 別の画面から戻ってきたときに発火するイベント
            Navigation.PushAsync(page);
        }

        /// <summary>
        /// 削除ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnDeleteNetworkSetting(object sender, EventArgs e)
        {
            if (vm.SelectedItem == null) return;

            bool isDelete = false;
            var selectedItemName = vm.SelectedItem.Name_ForDisp;
            Application.Current.MainPage.IsEnabled = false;
            isDelete = await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Button_DeleteSetting, $"{ENST.Resources.TopNetworkSetting_Msg_DeleteSettingConfirm}\n {selectedItemName}", ENST.Resources.COMMON_Button_Delete, ENST.Resources.COMMON_Button_Cancel);
            Application.Current.MainPage.IsEnabled = true;
            if (isDelete)
            {
                vm.Delete();
                UpdateBtnAndSelectState();
            }
        }

        /// <summary>
        /// ネットワーク設定変更画面が閉じられたときのイベント処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NetworkSettingPage_Disappearing(object sender, EventArgs e)
        {
            if (PageManager.Instance.NextPage == PageManager.PAGE_TYPE.PAGE_TOP)
            {
                // 本画面に戻ってくる場合
                PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_TOP;
                // 更新
                UpdateView();
                // カメラボタンの更新
                TopCameraViewInastance.updateCameraButtonState();
            }
        }

        private void SettingNamePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateBtnAndSelectState();
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void UpdateView()
        {
            // リスト更新
            vm.ReroadItemList();
            // ボタンと選択状態の更新
            UpdateBtnAndSelectState();
        }

        /// <summary>
        /// ボタンの有効無効状態を更新
        /// </summary>
        private void UpdateBtnAndSelectState()
        {
            if(vm.SelectedItem == null)
            {
                if(vm.Items.Count > 0)
                {
                    // ドロップダウンに項目あり
                    // 先頭を選択
                    SettingNamePicker.SelectedIndex = 0;
                    vm.SelectedItem = vm.Items[0];

                    updateBtnStateOnNoData(true);
                }
                else
                {
                    // ドロップダウンに項目無し
                    updateBtnStateOnNoData(false);
                }
            }
            else
            {
                // ボタンを有効に
                updateBtnStateOnNoData(true);
            }

            // カメラボタンの更新
            TopCameraViewInastance.updateCameraButtonState();
        }

        /// <summary>
        /// ネットワーク設定情報がない場合のボタン状態を設定
        /// </summary>
        /// <param name="isSetEnable"></param>
        private void updateBtnStateOnNoData(bool isSetEnable)
        {
            if (!isSetEnable)
            {
                updateBtnStateOnNoData(true);
            }

            EditNetworkSettingButton.IsEnabled = isSetEnable;
            DeleteNetworkSettingButton.IsEnabled = isSetEnable;

            var writeToFileButton = (Button)TopFileViewInstance.FindByName("WriteToFileButton");
            if (null != writeToFileButton) writeToFileButton.IsEnabled = isSetEnable;
        }

        /// <summary>
        /// ReadOnlyモードに設定した場合のボタン状態を設定
        /// </summary>
        private void updateBtnStateOnReadOnly()
        {
            EditNetworkSettingButton.IsEnabled = true;
            /* network setting button */
            EditNetworkSettingButton.IsEnabled = false;
        }
    }
}
