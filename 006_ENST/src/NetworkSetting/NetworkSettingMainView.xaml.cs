/*
 * Backs the network setting screen. It binds the view to a NetworkSettingViewModel and coordinates
 * the two child setting views on cancel and save. Saving checks the main model, then the acts
 * model, then the nwst model, stopping at the first failure. Only when all three pass are the
 * children and the main model saved and the page popped, with the top page chosen as next.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using ENST.NetworkSetting;
using EdsNIFParseMAUI;

namespace ENST.NetworkSetting {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NetworkSettingMainView : ContentView {
        /// <summary>
        /// The view model shared by every handler; it is created with the view and set as
        /// BindingContext in the constructor.
        /// </summary>
        NetworkSettingViewModel vm = new NetworkSettingViewModel();

        #region ビュー

        public NetworkSettingMainView() {       // コンストラクタ
            InitializeComponent();
            BindingContext = vm;
            // Runs after InitializeComponent, because the child view field exists only once the
            // XAML is loaded.
            NetworkSettingNwstSettingView.UpdatePrimaryNwstList();
        }

        /// <summary>
        /// キャンセルボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCancel(Object? sender, EventArgs e) {
            vm.Cancel();
            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_TOP;
            Navigation.PopAsync();
        }

        /// <summary>
        /// 保存ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void OnSave(Object? sender, EventArgs e) {
            // Each child view model is read from its child view's content binding context; the
            // cast throws if that context is another type.
            NetworkSettingActsSettingViewModel actsViewModel =
                (NetworkSettingActsSettingViewModel)NetworkSettingActsSettingView.Content.BindingContext;
            NetworkSettingNwstSettingViewModel nwstViewModel =
                (NetworkSettingNwstSettingViewModel)NetworkSettingNwstSettingView.Content.BindingContext;
            bool isValid = vm.CheckData();
            if (isValid) {
                isValid = actsViewModel.CheckData();
            }
            if (isValid) {
                isValid = nwstViewModel.CheckData();
            }
            if (isValid) {
                // The children are saved before vm.Save, and the nwst view receives this view as
                // an argument.
                NetworkSettingActsSettingView.Save();
                NetworkSettingNwstSettingView.Save(this);
                vm.Save();
                PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_TOP;
                Navigation.PopAsync();
            } else {
                // Shown when any of the three checks fails; the page stays open so the input can
                // be corrected.
                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Msg_CannotSaveTitle, ENST.Resources.COMMON_Msg_CannotSaveMsg, ENST.Resources.COMMON_Button_OK);
            }
        }

        /// <summary>
        /// 削除ボタン押下イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDelete(object sender, EventArgs e) {
            DataManager.Instance.SettingDataStore.Remove();
        }

        /// <summary>
        /// 入力欄フォーカス終了イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Entry_Unfocused(object sender, FocusEventArgs e) {
            Entry entry = (Entry?)sender;
            if (entry == null) { return; }
            // The entry is identified by comparing its StyleId with that of NSET_Name_Entry, so
            // unfocus events from other entries do nothing.
            if (entry.StyleId.Equals(NSET_Name_Entry.StyleId)) {
                // ネットワーク設定名
                vm.CheckAndSetNSETName();
            }
        }

        #endregion
    }
}
