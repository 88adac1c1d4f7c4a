/*
 * Backs a settings view where the user picks a primary entry and an optional secondary entry from
 * two pickers, and can create, edit or delete those entries. The view model is created with the
 * view and becomes its binding context, so all data changes go through it. This code-behind only
 * switches button states, the visibility of the secondary form, and the label styles that move
 * between full and half width. Creating or editing sets PageManager's navigation fields and pushes
 * a separate settings page. That page's Disappearing event brings control back to
 * NextPage_Disappearing, which reloads the list and resets the buttons.
 */
using System;
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Storage;

namespace ENST.NetworkSetting
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NetworkSettingNwstSettingView : ContentView
    {
		/// <summary>
		/// VM
		/// </summary>
		NetworkSettingNwstSettingViewModel vm = new NetworkSettingNwstSettingViewModel();

        public NetworkSettingNwstSettingView()
        {
            InitializeComponent();
			BindingContext = vm;
            // A change to any property on either picker, such as SelectedIndex or ItemsSource,
            // reruns the enable check for the secondary picker.
            PrimaryPicker.PropertyChanged += PrimaryPicker_CheckEnable;
            SecondaryPicker.PropertyChanged += SecondaryPicker_CheckEnable;

            // Runs after the binding context is set, because it reads the view model's selections
            // and item lists. Setting SelectedIndex inside it also fires the PropertyChanged
            // handlers attached just above.
            InitSelect();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void InitSelect()
        {
            // プライマリの選択アイテム判定
            if (vm.PrimarySelectedItem == null)
            {
                // 未選択の場合
                if (vm.PrimaryItems.Count > 0)
                {
                    // アイテムが存在する場合は未選択状態
                    PrimaryPicker.SelectedIndex = 0;
                }
            }

            // セカンダリの選択アイテム判定
            if(vm.SecondarySelectedItem != null)
            {
                // 選択済みの場合

                // セカドニブラを表示する
                ShowSecondaryView();
            }
        }

        /// <summary>
        /// Primaryのピッカー選択物のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PrimaryPicker_CheckEnable(object sender, PropertyChangedEventArgs e)
        {
            // Both handlers apply one rule: whichever picker raised the change, the secondary
            // picker is enabled only when its own item source has entries.
            SecondaryPicker_CheckEnable(sender, e);
        }


        /// <summary>
        /// Secondaryのピッカー選択物のチェック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SecondaryPicker_CheckEnable(object sender, PropertyChangedEventArgs e)
        {
            // Its own enabled state is what this sets: reacting to that change would set it again without end.
            if (e?.PropertyName == nameof(IsEnabled)) return;
            // For example, with three secondary items the picker is enabled, and after the last
            // one is removed it is disabled.
            if (SecondaryPicker.ItemsSource.Count > 0)
            {
                // Textにイベント追加して選択できるようにする
                SecondaryPicker.IsEnabled = true;
            }
            else
            {
				SecondaryPicker.IsEnabled = false;
            }
        }

        /// <summary>
        /// セカンダリでVRを共有しないを押した時の表示切替
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnReleaseSecondary(object sender, EventArgs e)
        {
            // The share button comes back only while there is data to share; with no entries it
            // stays hidden.
            if (!vm.IsDataEmptyCheck())
            {
				SetSecondaryValidateButton(true);
            }
            // セカンダリを表示しない
            SecondoryNwst_Form.IsVisible = false;
			// With the secondary form gone, the primary description labels take the full-width
			// styles, looked up by key in the application resources.
			PrimaryDescriptionTagNwst.Style = Application.Current.Resources["labelDescriptionTagFull"] as Style;
			PrimaryDescriptionDataNwst.Style = Application.Current.Resources["labelDescriptionDataFull"] as Style;
            vm.ReleaseSecondary();
		}

        /// <summary>
        /// VRの新規作成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnEditNewNwstData(object sender, EventArgs e)
        {
            // The view model prepares a fresh entry before the page that edits it is created.
            vm.EditNewNwstData();
			PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NWST;
			PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_NETWORK;
            // The flag is true on this path and false on both edit paths, so the pushed page can
            // tell creation from editing.
            PageManager.Instance.IsNwstSettingNew = true;
			ENST.NwstSetting.NwstSettingMainPage nwstSettingMainPage = new ENST.NwstSetting.NwstSettingMainPage();
			// Subscribing before the push makes sure that leaving that page reaches
			// NextPage_Disappearing, which refreshes this view.
			nwstSettingMainPage.Disappearing += new EventHandler(NextPage_Disappearing);

			Navigation.PushAsync(nwstSettingMainPage);
		}

    

        /// <summary>
        /// Primaryの編集ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        void OnEditPrimary(object sender, EventArgs e)
        {
            // Navigation happens only when the view model reports a usable primary selection;
            // otherwise the press does nothing.
            if (vm.SelectPrimaryIndex())
            {
                // 存在する場合

                // 値更新
                PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NWST;
                PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_NETWORK;
                PageManager.Instance.IsNwstSettingNew = false;
                ENST.NwstSetting.NwstSettingMainPage nwstSettingMainPage = new ENST.NwstSetting.NwstSettingMainPage();
                nwstSettingMainPage.Disappearing += new EventHandler(NextPage_Disappearing);

                Navigation.PushAsync(nwstSettingMainPage);
            }
        }

        /// <summary>
        /// Primaryの削除ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        async void OnDeletePrimary(object sender, EventArgs e)
        {
            if(vm.SelectPrimaryIndex())
            {
                // 存在する場合
                bool isDelete = false;

                NwstBox selecedItem = vm.PrimarySelectedItem;
                if (selecedItem == null) return; // 表示名が見つからない場合はアプリのバグ想定のためリターン
                string selectedItemName = selecedItem.Nmme_ForDisp;
                // The user's answer decides the deletion; the message adds the entry's display
                // name on a new line.
                isDelete = await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Button_DeleteSetting, 
                    ENST.Resources.NetworkSettingNwst_Msg_DeleteSettingCinfirm + "\n " + selectedItemName,
                    ENST.Resources.COMMON_Button_Delete,
                    ENST.Resources.COMMON_Button_Cancel);

                if (isDelete)
                {
                    vm.DeleteItem(selecedItem);
                }
				// The empty check runs whether or not the user confirmed, so with no entries left
				// the buttons are disabled and the share button is hidden even after a cancel.
				if (vm.IsDataEmptyCheck())
				{
					SetPrimaryButtonEnable(false);
					SetSecondaryValidateButton(false);
				}
			}
        }

        /// <summary>
        /// Secondaryの編集ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        void OnEditSecondary(object sender, EventArgs e)
        {
            // As with the primary edit, nothing happens unless the view model confirms a secondary
            // selection.
            if (vm.SelectSecondaryIndex())
            {
                // 存在する場合

                // 値更新
                PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NWST;
                PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_NETWORK;
                PageManager.Instance.IsNwstSettingNew = false;
                ENST.NwstSetting.NwstSettingMainPage nwstSettingMainPage = new ENST.NwstSetting.NwstSettingMainPage();
                // Uses the secondary return handler, which forwards to NextPage_Disappearing only
                // when NextPage is PAGE_NETWORK.
                nwstSettingMainPage.Disappearing += new EventHandler(NextPage_DisappearingForEditSecondary);

                Navigation.PushAsync(nwstSettingMainPage);
            }
        }

        /// <summary>
        /// Secondaryの削除ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        async void OnDeleteSecondary(object sender, EventArgs e)
        {
            // Unlike the primary delete, no view model index check comes first; the selected item
            // itself is the only guard.
            NwstBox selecedItem = vm.SecondarySelectedItem;
            if (selecedItem == null) return; // 表示名が見つからない場合はアプリのバグ想定のためリターン
            string selectedItemName = selecedItem.Nmme_ForDisp;
            bool isDelete = false;
            isDelete = await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Button_DeleteSetting,
                   ENST.Resources.NetworkSettingNwst_Msg_DeleteSettingCinfirm + "\n " + selectedItemName,
                   ENST.Resources.COMMON_Button_Delete,
                   ENST.Resources.COMMON_Button_Cancel);

            if (isDelete)
            {
                vm.DeleteItem(selecedItem);
				// After a confirmed delete the secondary edit and delete buttons end disabled; a
				// cancelled dialog leaves them unchanged.
				SetSecondaryButtonEnable(false);

            }
        }

		/// <summary>
		/// Primaryのピッカーを押下した時に編集と削除ボタンを操作不可とする場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnSelctPrimary(object sender, EventArgs e)
		{
            // Picking a primary entry while the secondary form is hidden offers the share button;
            // while the form is visible the button stays hidden.
            if ((vm.PrimarySelectedItem != null) && SecondoryNwst_Form.IsVisible == false)
            {
                SetSecondaryValidateButton(true);
            }
            if (vm.PrimarySelectedItem != null)
			{
				SetPrimaryButtonEnable(true);
			}
			else
			{
				SetPrimaryButtonEnable(false);
			}

		}

		/// <summary>
		/// Secondaryのピッカーを押下した時に編集と削除ボタンを操作不可とする場合
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void OnSelectSecondary(object sender, EventArgs e)
		{
			if (vm.SecondarySelectedItem != null)
			{
				SetSecondaryButtonEnable(true);
			}
			else
			{
				SetSecondaryButtonEnable(false);
			}
		}

        /// <summary>
        /// VR共有ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnValidateSecondary(object sender, EventArgs e)
        {
            // The share button is hidden because the form it opens is now shown;
            // OnReleaseSecondary reverses these three changes.
            SetSecondaryValidateButton(false);
			// セカドニブラを表示する
			SecondoryNwst_Form.IsVisible = true;

            PrimaryDescriptionTagNwst.Style = Application.Current.Resources["labelDescriptionTagHalf"] as Style;
            PrimaryDescriptionDataNwst.Style = Application.Current.Resources["labelDescriptionDataHalf"] as Style;
        }

        /// <summary>
        /// 2分割にした時に表示するための処理
        /// </summary>
        private void ShowSecondaryView()
        {
			// Uses the same layout as OnValidateSecondary. In addition, the secondary picker is
			// enabled only when it already has a selection, that is, when SelectedIndex is not -1.
			SetSecondaryValidateButton(false);
			SecondoryNwst_Form.IsVisible = true;
            // 2分割にした時のセットアップ
            if (SecondaryPicker.SelectedIndex == -1)
            {
                // 未選択の場合
                SecondaryPicker.IsEnabled = false;
            }
            else
            {
                SecondaryPicker.IsEnabled = true;
            }

			PrimaryDescriptionTagNwst.Style = Application.Current.Resources["labelDescriptionTagHalf"] as Style;
			PrimaryDescriptionDataNwst.Style = Application.Current.Resources["labelDescriptionDataHalf"] as Style;
		}

		// 画面遷移でもどってきたタイミング
		public void NextPage_Disappearing(object sender, EventArgs e)
		{
			// This handler runs on every disappearance of the pushed page, so it acts only when
			// PageManager's NextPage is PAGE_NETWORK at that moment.
			if (PageManager.Instance.NextPage == PageManager.PAGE_TYPE.PAGE_NETWORK)
			{
				PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_NETWORK;

                // ネットワーク設定データを再読み込みしてVMに反映
                vm.ReloadItemList();

                // プライマリ側のボタン表示
                if (!vm.IsDataEmptyCheck())
				{
                    SetPrimaryButtonEnable(true);
				}
				else
				{
                    SetPrimaryButtonEnable(false);
                }

				// セカンダリ側のボタン
				if (vm.IsShowValidateSecondaryButton() && SecondoryNwst_Form.IsVisible == false)
				{
					// The share button appears only if the view model allows it and the secondary
					// form is hidden.
					SetSecondaryValidateButton(true);
				}
				else
				{
					SetSecondaryValidateButton(false);
				}

				// 親のネットワーク設定画面の更新
				if (sender != null)
				{
                    // The sibling view is found by name through this view's parent. It is called
                    // with a null sender, the same value that makes this method skip this step.
                    NetworkSettingActsSettingView networkSettingActsSettingView = this.Parent.FindByName<NetworkSettingActsSettingView>("NetworkSettingActsSettingView");
                    networkSettingActsSettingView.NextPage_Disappearing(null, null);
				}
			}

		}

		/// <summary>
		/// Keeps the PAGE_NETWORK condition and passes the original sender on, so the sibling view
		/// is refreshed as well.
		/// </summary>
		private void NextPage_DisappearingForEditSecondary(object sender, EventArgs e)
		{
			if (PageManager.Instance.NextPage == PageManager.PAGE_TYPE.PAGE_NETWORK)
			{
                // 通常のNext_Page_Disappearingを呼び出す
                NextPage_Disappearing(sender, e);
			}

		}

		/// <summary>
		/// Saving is left wholly to the view model; the sender is not used.
		/// </summary>
		public void Save(object sender)
        {
            vm.Save();
        }

        /// <summary>
        /// プライマリーのボタン制御
        /// </summary>
        /// <param name="isSetEnable"></param>
		private void SetPrimaryButtonEnable(bool isSetEnable)
        {
			// A false argument first runs the true path, which briefly enables both buttons, and
			// then sets them to false. The end state matches the argument, and a true argument
			// does not recurse further.
			if (isSetEnable == false)
            {
                SetPrimaryButtonEnable(true); // 削除ボタンはかならず有効タイミングあり
			}
			EditPrimary_Button.IsEnabled = isSetEnable;
			DeletePrimary_Button.IsEnabled = isSetEnable;
		}

        /// <summary>
        /// セカンダリーのボタン制御
        /// </summary>
        /// <param name="isSetEnable"></param>
		private void SetSecondaryButtonEnable(bool isSetEnable)
		{
			// Follows the same pattern as SetPrimaryButtonEnable: false briefly enables, then
			// disables, the secondary edit and delete buttons.
			if (isSetEnable == false)
			{
				SetSecondaryButtonEnable(true); // 削除ボタンはかならず有効タイミングあり
			}
			EditSecondary_Button.IsEnabled = isSetEnable;
			DeleteSecondary_Button.IsEnabled = isSetEnable;
		}

		/// <summary>
		/// セカンダリー共有ボタンの制御
		/// </summary>
		/// <param name="isVisible"></param>
		private void SetSecondaryValidateButton(bool isVisible)
		{
			// Only visibility changes; the button's enabled state is left as it is.
			SecondaryValidateButton.IsVisible = isVisible;
		}
        /// <summary>
        /// プライマリーリストの更新
        /// </summary>
		public void UpdatePrimaryNwstList()
        {
			// Refreshes the primary list in the view model. Unlike NextPage_Disappearing, it does
			// not recompute any button states.
			vm.UpdatePrimaryItems();
		}
	}
}
