/*
 * Hosts the primary and secondary acts pickers of the network settings screen and keeps their
 * edit, delete and secondary-validate buttons in step with the view model vm, which is the binding
 * context and holds the lists and selections. Edit actions record target pages in PageManager and
 * push an ActsEditMainPage. When that page disappears and NextPage is PAGE_NETWORK, the lists are
 * reloaded and the button states recomputed. Selection changes and returns also ask the sibling
 * NetworkSettingNwstSettingView, found through Parent, to refresh. ShowSecondryView opens the
 * secondary form and OnReleaseSecondary closes it, each switching the primary description labels
 * between half and full width styles.
 */
namespace ENST.NetworkSetting;

using DotnetEdsNIFParse;
using ENST.ActsEdit;
using Microsoft.Maui.Controls;
using System;

public partial class NetworkSettingActsSettingView : ContentView
{
    /// <summary>
    /// Created at field initialisation, so the binding context exists before InitializeComponent
    /// runs and every handler below reads this same instance.
    /// </summary>
    NetworkSettingActsSettingViewModel vm = new NetworkSettingActsSettingViewModel();

    public NetworkSettingActsSettingView()
    {
        InitializeComponent();

        BindingContext = vm;

        // Handlers are attached before InitSelect, so the selection it sets also raises
        // PropertyChanged and re-evaluates the secondary picker's enabled state.
        PrimaryPicker.PropertyChanged += PrimaryPicker_CheckEnable;
        SecondaryPicker.PropertyChanged += SecondaryPicker_CheckEnable;

        InitSelect();
    }

    private void InitSelect()
    {
        // With no primary selection and at least one item, the first item is selected; with an
        // empty list the picker stays unselected.
        if (vm.PrimarySelectedItem == null)
        {
            // 本選択なし
            if (vm.PrimaryItems.Count > 0)
            {
                PrimaryPicker.SelectedIndex = 0;
            }
        }

        // A secondary selection already present opens the secondary form at load, the same as
        // pressing the validate button.
        if (vm.SecondarySelectedItem != null)
        {
            // 2次選択あり
            ShowSecondryView();
        }
    }

    private void PrimaryPicker_CheckEnable(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Any property change on the primary picker runs the same check as one on the secondary
        // picker.
        SecondaryPicker_CheckEnable(sender, e);
    }

    private void SecondaryPicker_CheckEnable(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Its own enabled state is what this sets: reacting to that change would set it again without end.
        if (e?.PropertyName == nameof(IsEnabled)) return;
        // When ItemsSource is null the enabled state is left as it was; otherwise the picker is
        // enabled only for a non-empty list.
        if (SecondaryPicker.ItemsSource != null)
        {
            if (SecondaryPicker.ItemsSource.Count > 0)
            {
                SecondaryPicker.IsEnabled = true;
            }
            else
            {
                SecondaryPicker.IsEnabled = false;
            }
        }
    }

    // event handler kits
    private void OnReleaseSecondary(object sender, EventArgs e)
    {
        // The validate button comes back when primary data exists, or when the selected data has
        // isNotFtpData set even if the primary list is empty.
        if (!vm.IsDataEmptyCheck() || DataManager.Instance.SettingDataStore.SelectedData.isNotFtpData)
        {
            SetSecondaryValidateButton(true);
        }

        // Hiding the form and restoring the full-width label styles undoes what ShowSecondryView
        // set, before the view model releases the secondary selection.
        SecondoryActs_Form.IsVisible = false;

        PrimaryDescriptionTagActs.Style = Application.Current.Resources["labelDescriptionTagFull"] as Style;
        PrimaryDescriptionDataActs.Style = Application.Current.Resources["labelDescriptionDataFull"] as Style;
        vm.ReleaseSecondary();
    }

    private void OnEditNewData(object sender, EventArgs e)
    {
        // Unlike the edit handlers, EditNewActsData is called with no RememberPrimaryIndex check.
        vm.EditNewActsData();
        // NextPage and ParentPage are set before pushing; NextPage_Disappearing acts only if
        // NextPage has become PAGE_NETWORK by the time the editor disappears.
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_ACTS;
        PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_NETWORK;

        ActsEditMainPage acte = new ActsEditMainPage();
        acte.Disappearing += NextPage_Disappearing;
        Navigation.PushAsync(acte);
    }

    private void OnEditPrimary(object sender, EventArgs e)
    {
        // Navigation happens only when RememberPrimaryIndex returns true.
        if (vm.RememberPrimaryIndex())
        {
            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_ACTS;
            PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_NETWORK;
            ActsEditMainPage acte = new ActsEditMainPage();
            acte.Disappearing += NextPage_Disappearing;
            Navigation.PushAsync(acte);
        }
    }

    private async void OnDeletePrimary(object sender, EventArgs e)
    {
        if (vm.RememberPrimaryIndex())
        {
            bool isDelete = false;
            ActsBox selecedItem = vm.PrimarySelectedItem;
            if (selecedItem == null)
                return;
            string selectedItemName = selecedItem.Anme_ForDisp;
            isDelete = await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Button_DeleteSetting, ENST.Resources.NetworkSettingActs_Msg_DeleteSettingCinfirm +"\n "+ selectedItemName, ENST.Resources.COMMON_Button_Delete, ENST.Resources.COMMON_Button_Cancel);

            if(isDelete)
            {
                vm.DeletePrimaryItem(selecedItem);
            }

            // This check runs whether or not the delete was confirmed, so cancelling with an
            // already empty list still disables the primary buttons and hides the validate button.
            if (vm.IsDataEmptyCheck())
            {
                // 削除したらボタンを押せなく設定
                SetPrimaryButtonEnable(false);
                SetSecondaryValidateButton(false);
            }
        }
    }

    private void OnEditSecondary(object sender, EventArgs e)
    {
        if (vm.RememberSecondaryIndex())
        {
            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_ACTS;
            PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_NETWORK;

            ActsEditMainPage acte = new ActsEditMainPage();
            acte.Disappearing += NextPage_DisappearingForEditSecondary;
            Navigation.PushAsync(acte);
        }
    }

    private async void OnDeleteSecondary(object sender, EventArgs e)
    {
        // Unlike primary delete, no index is remembered first; a null secondary selection ends the
        // handler before any dialog is shown.
        ActsBox selecedItem = vm.SecondarySelectedItem;
        if (selecedItem == null)
            return;
        string selectedItemName = selecedItem.Anme_ForDisp;
        bool isDelete = false;
        isDelete = await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Button_DeleteSetting, ENST.Resources.NetworkSettingNwst_Msg_DeleteSettingCinfirm+"\n "+ selectedItemName, ENST.Resources.COMMON_Button_Delete, ENST.Resources.COMMON_Button_Cancel);

        if (isDelete)
        {
            vm.DeleteSecondaryItem(selecedItem);
            // 削除したら２：編集、３：削除ボタンを押せなく設定
            SetSecondaryButtonEnable(false);
        }
    }

    private void OnSelctPrimary(object sender, EventArgs e)
    {
        // １次選択、２次フォーム非表示なら２次ボタン有効化
        if (vm.PrimarySelectedItem != null && (!SecondoryActs_Form.IsVisible))
        {
            SetSecondaryValidateButton(true);
        }

        // １次のFTPは編集のみ不能
        if((vm.PrimarySelectedItem != null) && (!DataManager.Instance.SettingDataStore.SelectedData.isNotFtpData))
        {
            // 本選択時は１：編集、２：削除ボタンを押せるように設定
            SetPrimaryButtonEnable(true);
        }
        else
        {
            // 非表示に設定
            SetPrimaryButtonEnable(false);
        }

        // Any non-null primary selection refreshes the sibling view; if the sibling cannot be
        // found the refresh is skipped.
        if(vm.PrimarySelectedItem != null)
        {
            var nwstSettingView = Parent?.FindByName<NetworkSettingNwstSettingView>(nameof(NetworkSettingNwstSettingView));
            if(nwstSettingView != null)
            {
                nwstSettingView.UpdatePrimaryNwstList();
            }
        }
    }

    private void OnSelectSecondary(object sender, EventArgs e)
    {
        // 本選択時は２：編集、３：削除ボタンを押せるように設定
        if (vm.SecondarySelectedItem != null)
        {
            SetSecondaryButtonEnable(true);
        }
        else
        {
            // 非表示に設定
            SetSecondaryButtonEnable(false);
        }

        // 本設定でサーバー送りが選択されたら再取得
        if (vm.PrimarySelectedItem != null && vm.PrimarySelectedItem.Mode == NIFParseWrap.NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP)
        {
            // This refresh runs only while the primary selection uses the FTP communication mode,
            // whatever the secondary choice is.
            var nwstSettingView = Parent?.FindByName<NetworkSettingNwstSettingView>(nameof(NetworkSettingNwstSettingView));
            if (nwstSettingView != null)
            {
                nwstSettingView.UpdatePrimaryNwstList();
            }
        }
    }

    private void OnValidateSecondary(object sender, EventArgs e)
    {
        ShowSecondryView();
    }


    private void ShowSecondryView()
    {
        // The validate button is hidden while the form is open, and the secondary picker is
        // enabled without checking its item count.
        SetSecondaryValidateButton(false);
        SecondoryActs_Form.IsVisible = true;
        SecondaryPicker.IsEnabled = true;
        PrimaryDescriptionTagActs.Style = Application.Current.Resources["labelDescriptionTagHalf"] as Style;
        PrimaryDescriptionDataActs.Style = Application.Current.Resources["labelDescriptionDataHalf"] as Style;
    }

    /// <summary>
    /// 戻り処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void NextPage_Disappearing(object sender, EventArgs e)
    {
        // Returns with any other NextPage leave the lists and buttons unchanged.
        if (PageManager.Instance.NextPage == PageManager.PAGE_TYPE.PAGE_NETWORK)
        {
            PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_NETWORK;
            vm.ReroadItemList();

            // １次選択肢あるなら
            if (!vm.IsDataEmptyCheck() && !DataManager.Instance.SettingDataStore.SelectedData.isNotFtpData)
            {
                // 本選択時は１：編集、２：削除ボタンを押せるように設定
                SetPrimaryButtonEnable(true);
            }
            else
            {
                // 押せなく設定
                SetPrimaryButtonEnable(false);
            }

            // The validate button appears only when the view model allows it and the secondary
            // form is closed, matching ShowSecondryView, which hides it when opening the form.
            if (vm.IsShowValidateSecondaryButton() && (!SecondoryActs_Form.IsVisible))
            {
                // ２次ボタン表示フラグあるなら表示
                SetSecondaryValidateButton(true);
            }
            else
            {
                //非表示
                SetSecondaryValidateButton(false);
            }

            // 共通 コーデック設定
            if (sender != null)
            {
                // The sibling is called with a null sender; when this method itself gets a null
                // sender, this step is skipped.
                NetworkSettingNwstSettingView view = Parent.FindByName<NetworkSettingNwstSettingView>("NetworkSettingNwstSettingView");
                view.NextPage_Disappearing(null, null);
            }
        }

    }

    /// <summary>
    /// 戻り処理(No2用特殊処理)
    /// 戻り処理の後に共通コーデック設定を行うため。
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void NextPage_DisappearingForEditSecondary(object sender, EventArgs e)
    {
        if (PageManager.Instance.NextPage == PageManager.PAGE_TYPE.PAGE_NETWORK)
        {
            // NextPage is tested here and again inside NextPage_Disappearing, so both tests must
            // pass for the refresh to run.
            NextPage_Disappearing(sender, e);
        }

    }

    // save
    public void Save()
    {
        // Saving is left entirely to the view model.
        vm.Save();
    }

    private void SetPrimaryButtonEnable(bool isSetEnable)
    {
        // Trace for false: the recursive call with true enables both buttons and returns, then
        // both are set to false; a call with true does not recurse, so the depth is at most one.
        if (!isSetEnable)
        {
            // 有効にしてからから無効にしないと表示更新が発生しないため、ここで先に有効に設定しておく
            SetPrimaryButtonEnable(true);
        }
        EditPrimary_Button.IsEnabled = isSetEnable;
        DeletePrimary_Button.IsEnabled = isSetEnable;
    }

    private void SetSecondaryButtonEnable(bool isSetEnable)
    {
        // Same pattern as the primary buttons: false first enables both secondary buttons through
        // one recursive call, then disables them.
        if (!isSetEnable)
        {
            // 有効にしてからから無効にしないと表示更新が発生しないため、ここで先に有効に設定しておく
            SetSecondaryButtonEnable(true);
        }
        EditSecondary_Button.IsEnabled = isSetEnable;
        DeleteSecondary_Button.IsEnabled = isSetEnable;
    }

    private void SetSecondaryValidateButton(bool isVisible)
    {
        // This button is controlled by visibility, not IsEnabled, so it has no enable-then-disable
        // step.
        SecondaryValidateButton.IsVisible = isVisible;
    }
}
