/*
 * Runs a two-step wizard that builds a network setting: an ACTS step, then an NWST step, then a
 * completion step where the setting is named and saved. The current step is kept only in the view
 * model's StepNum. The new-create and select buttons push an edit or selection page and subscribe
 * to its Disappearing event. On return, the handler reads the shared PageManager singleton
 * (CurrentPage and the cancel flags) to decide whether to copy the chosen data into DataManager's
 * EditingNset and advance a step. Each step change ends in UpdateView, and leaving the wizard goes
 * through EndWizardPage.
 */
using CommunityToolkit.Maui.Views;
using ENST.SettingDataSelect;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System;
using System.Collections.Generic;

namespace ENST.NetworkSettingWizard;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class NetworkSettingWizardMainView : ContentView
{
    /// <summary>
    /// Also the BindingContext, and its StepNum decides every handler's branch, so setting StepNum
    /// without calling UpdateView leaves the screen showing the old step.
    /// </summary>
    private SettingDataSelectViewModel vm = new SettingDataSelectViewModel();
    /// <summary>
    /// True only after the ACTS new-create path. Back and exit use it to remove the ACTS entry the
    /// wizard created itself, so an existing entry chosen through the select path is never removed.
    /// </summary>
    private bool isCreateActsSetting = false;

    public NetworkSettingWizardMainView()
    {
        InitializeComponent();
        // The BindingContext is set before the first UpdateView, so the initial layout follows the
        // view model's starting StepNum.
        BindingContext = vm;

        UpdateView();
    }

    private void OnClickedNewCreate(object sender, EventArgs e)
    {
        // Only the ACTS and NWST steps have a create action; UpdateView hides this button in the
        // completion step, and any other StepNum does nothing.
        switch (vm.StepNum)
        {
            // ACTS
            case SettingDataSelectViewModel.IDX_STEP_ACTS_SETTING:
                vm.CreateNewActsSetting();
                // ウィザードによるACTS設定を行う場合は、そのまま編集画面へ遷移
                isCreateActsSetting = true;
                // These PageManager values record that the wizard opened the next page. The return
                // is handled by NewCreate_Disappearing, which reads PageManager.CurrentPage to
                // learn which page closed.
                PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_ACTS;
                PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_WIZARD;
                ActsEdit.ActsEditMainPage newCreateActsSetting = new ActsEdit.ActsEditMainPage();
                // PushAsync is not awaited; the result of the edit page comes back only through
                // this Disappearing subscription on the new page instance.
                newCreateActsSetting.Disappearing += new EventHandler(NewCreate_Disappearing);
                Navigation.PushAsync(newCreateActsSetting);
                break;
            // NWST
            case SettingDataSelectViewModel.IDX_STEP_NWST_SETTING:
                vm.CreateNewNwstSetting();
                // ウィザードによるNWST設定を行う場合は、そのまま編集画面へ遷移
                PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NWST;
                PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_WIZARD;
                // This flag is set only on the NWST path; the ACTS path tracks its new entry in
                // isCreateActsSetting instead.
                PageManager.Instance.IsNwstSettingNew = true;
                NwstSetting.NwstSettingMainPage newCreateNwstSetting = new NwstSetting.NwstSettingMainPage();
                newCreateNwstSetting.Disappearing += new EventHandler(NewCreate_Disappearing);
                Navigation.PushAsync(newCreateNwstSetting);
                break;
        }
    }

    private void NewCreate_Disappearing(object sender, EventArgs e)
    {
        // Cancel keeps or restores the current step. OK copies the store's SelectedData into slot
        // 0 of EditingNset and moves one step on. For example, OK on the ACTS page sets StepNum to
        // the NWST step, and UpdateView then shows "(2 / 2)".
        switch (PageManager.Instance.CurrentPage)
        {
            // ACTS編集画面から戻ってきた場合
            case PageManager.PAGE_TYPE.PAGE_ACTS:
                // キャンセルの場合
                if (PageManager.Instance.IsActsSettingCancel)
                {
                    // ACTS設定入力ページへ戻る
                    vm.StepNum = SettingDataSelectViewModel.IDX_STEP_ACTS_SETTING;
                    // A cancelled new ACTS entry is no longer tracked, so a later back or exit
                    // will not call ActsBoxDataStore.Remove for it.
                    isCreateActsSetting = false;
                }
                // OKの場合
                else
                {
                    // ACTS設定内容を反映する
                    DataManager.Instance.EditingNset.SetActs(DataManager.Instance.ActsBoxDataStore.SelectedData, 0);
                    // NWST設定入力ページへ進める
                    vm.StepNum = SettingDataSelectViewModel.IDX_STEP_NWST_SETTING;
                }
                break;
            // NWST編集画面から戻ってきた場合
            case PageManager.PAGE_TYPE.PAGE_NWST:
                // キャンセルの場合
                if (PageManager.Instance.IsNwstSettingCancel)
                {
                    // NWST設定入力ページへ戻る
                    vm.StepNum = SettingDataSelectViewModel.IDX_STEP_NWST_SETTING;
                }
                // OKの場合
                else
                {
                    // NWST設定内容を反映する
                    DataManager.Instance.EditingNset.SetNwst(DataManager.Instance.NwstBoxDataStore.SelectedData, 0);
                    // 入力完了ページへ進める
                    vm.StepNum = SettingDataSelectViewModel.IDX_STEP_COMPLETE;
                }
                break;
        }

        // Runs whichever branch was taken, including a CurrentPage that matches no case, so every
        // return leaves PageManager pointing back at the wizard with no pending next page.
        PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_WIZARD;      // 戻ったのでページ種別を変更しておく
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NONE;
        // Redraws the layout and preview for the StepNum chosen above.
        UpdateView();
    }

    /// <summary>
    /// Mirrors the new-create flow but opens SettingDataSelectMainPage with the page type to pick
    /// an existing entry. It leaves isCreateActsSetting alone, so a selected entry is never removed
    /// on back or exit.
    /// </summary>
    private void OnClickedSelect(object sender, EventArgs e)
    {
        switch (vm.StepNum)
        {
            // ACTS
            case SettingDataSelectViewModel.IDX_STEP_ACTS_SETTING:
                PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_SELECT_ACTS;
                PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_WIZARD;
                SettingDataSelectMainPage actsPage = new SettingDataSelectMainPage(PageManager.PAGE_TYPE.PAGE_SELECT_ACTS);
                actsPage.Disappearing += new EventHandler(SelectPage_Disappearing);
                Navigation.PushAsync(actsPage);
                break;
            // NWST
            case SettingDataSelectViewModel.IDX_STEP_NWST_SETTING:
                PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_SELECT_NWST;
                PageManager.Instance.ParentPage = PageManager.PAGE_TYPE.PAGE_WIZARD;
                SettingDataSelectMainPage nwstPage = new SettingDataSelectMainPage(PageManager.PAGE_TYPE.PAGE_SELECT_NWST);
                nwstPage.Disappearing += new EventHandler(SelectPage_Disappearing);
                Navigation.PushAsync(nwstPage);
                break;
           // 完了
            case SettingDataSelectViewModel.IDX_STEP_COMPLETE:
                // The completion step has no selection; UpdateView hides this button there.
                break;
        }
    }

    private void SelectPage_Disappearing(object sender, EventArgs e)
    {
        // Same pattern as NewCreate_Disappearing, keyed on the selection page types. Because it
        // never changes isCreateActsSetting, a flag set by an earlier new-create in this wizard
        // stays as it was.
        switch (PageManager.Instance.CurrentPage)
        {
            // 設定取得（ACTS）画面から戻ってきた場合
            case PageManager.PAGE_TYPE.PAGE_SELECT_ACTS:

                // キャンセルの場合
                if (PageManager.Instance.IsActsSettingCancel)
                {
                    // ACTS設定入力ページへ戻る
                    vm.StepNum = SettingDataSelectViewModel.IDX_STEP_ACTS_SETTING;
                }
                else
                {
                    // ACTS設定内容を反映する
                    DataManager.Instance.EditingNset.SetActs(DataManager.Instance.ActsBoxDataStore.SelectedData, 0);
                    // NWST設定入力ページへ進める
                    vm.StepNum = SettingDataSelectViewModel.IDX_STEP_NWST_SETTING;
                }
                break;

            // 設定取得（NWST）画面から戻ってきた場合
            case PageManager.PAGE_TYPE.PAGE_SELECT_NWST:
                // キャンセルの場合
                if (PageManager.Instance.IsNwstSettingCancel)
                {
                    // NWST設定入力ページへ戻る
                    vm.StepNum = SettingDataSelectViewModel.IDX_STEP_NWST_SETTING;
                }
                else
                {
                    // NWST設定内容を反映する
                    DataManager.Instance.EditingNset.SetNwst(DataManager.Instance.NwstBoxDataStore.SelectedData, 0);
                    // 入力完了ページへ進める
                    vm.StepNum = SettingDataSelectViewModel.IDX_STEP_COMPLETE;
                }
                break;
        }

        // Returns PageManager to the wizard page type whatever the branch, as in
        // NewCreate_Disappearing.
        PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_WIZARD;      // 戻ったのでページ種別を変更しておく
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NONE;
        UpdateView();
    }

    /// <summary>
    /// The handler is async void so that it can await the confirmation dialog. Only the NWST step
    /// reacts, because UpdateView hides the left button in the ACTS and completion steps.
    /// </summary>
    private async void OnLeftBtnClicked(object sender, EventArgs e)
    {
        switch (vm.StepNum)
        {
            // NWST設定入力ステップの場合
            case SettingDataSelectViewModel.IDX_STEP_NWST_SETTING:

                // 一つ前のステップへ戻ることを確認する
                bool isAgree = await CommonMessageUtil.DisplayAlertDialog(
                    ENST.Resources.Wizard_Button_BackToPreStep,
                    ENST.Resources.Wizard_Msg_Alert_BackToStep,
                    ENST.Resources.COMMON_Button_OK,
                    ENST.Resources.COMMON_Button_Cancel);

                // If the user declines, nothing changes and the step stays at NWST.
                if (isAgree)
                {
                    // 新規作成したACTS設定を削除
                    if (isCreateActsSetting)
                    {
                        // Removes the ACTS entry the wizard created, then clears the flag so the
                        // entry cannot be removed twice.
                        DataManager.Instance.ActsBoxDataStore.Remove();
                        isCreateActsSetting = false;
                    }

                    // 選択・入力した値を初期化する
                    NsetBox nset = DataManager.Instance.EditingNset;
                    // EditingNset is set to null when the wizard exits, so it is checked before
                    // use.
                    if (nset != null)
                    {
                        // Clears ACTS slot 0, undoing what the Disappearing handlers set when ACTS
                        // was confirmed.
                        nset.SetActs(null, 0);
                    }

                    // ACTS設定選択に戻る
                    vm.StepNum = SettingDataSelectViewModel.IDX_STEP_ACTS_SETTING;
                    // The redraw happens only on agreement, after StepNum has returned to the ACTS
                    // step.
                    UpdateView();
                }
                break;

            // 完了画面の戻るボタンは非表示
            case SettingDataSelectViewModel.IDX_STEP_COMPLETE:
                break;
        }
        ;
    }

    /// <summary>
    /// Exit without saving. The ACTS step closes at once, while the NWST step asks first because
    /// ACTS data has already been applied by then.
    /// </summary>
    private async void OnRightBtnClicked(object sender, EventArgs e)
    {
        switch (vm.StepNum)
        {
            // ACTS設定入力ステップの場合
            // 戻る ⇒ウィザードを閉じる（確認なし）
            case SettingDataSelectViewModel.IDX_STEP_ACTS_SETTING:

                // 編集用データを破棄してウィザードを終了させる
                DataManager.Instance.SettingDataStore.Cancel();
                // The store's Cancel runs before both Nset references are cleared, and the page is
                // popped last.
                DataManager.Instance.SavedNset = null;
                DataManager.Instance.EditingNset = null;
                EndWizardPage();

                break;

            // NWST設定入力ステップの場合
            // 保存しないで終了 ⇒ウィザードを閉じる（確認を行う）
            case SettingDataSelectViewModel.IDX_STEP_NWST_SETTING:

                // 保存せずに終了することを確認する
                bool isAgree = await CommonMessageUtil.DisplayAlertDialog(
                    ENST.Resources.Wizard_Button_ExitNoSave,
                    ENST.Resources.Wizard_Msg_Alert_BackToStep,
                    ENST.Resources.COMMON_Button_OK,
                    ENST.Resources.COMMON_Button_Cancel);

                // On decline the wizard stays open with nothing changed.
                if (isAgree)
                {
                    // 編集用データを破棄してウィザードを終了させる
                    DataManager.Instance.SettingDataStore.Cancel();
                    // A wizard-created ACTS entry is discarded too, so exiting leaves no entry the
                    // wizard made.
                    if (isCreateActsSetting)
                    {
                        DataManager.Instance.ActsBoxDataStore.Remove();
                        isCreateActsSetting = false;
                    }
                    DataManager.Instance.SavedNset = null;
                    DataManager.Instance.EditingNset = null;
                    EndWizardPage();
                }

                break;

            // 完了画面の閉じるはボタンは非表示
            case SettingDataSelectViewModel.IDX_STEP_COMPLETE:
                break;
        }
    }

    /// <summary>
    /// Saving depends on vm.CheckData accepting the entered NSET name; if the name is rejected, the
    /// wizard stays on the completion step.
    /// </summary>
    private void OnClickedComplete(object sender, EventArgs e)
    {
        // NSET名入力に不備が無ければ処理を継続する
        if (vm.CheckData())
        {
            // Reads the current selection of each of the three stores, which the Disappearing
            // handlers and the view model left in place.
            ActsBox actsBox = DataManager.Instance.ActsBoxDataStore.SelectedData;
            NwstBox nwstBox = DataManager.Instance.NwstBoxDataStore.SelectedData;
            SettingData settingData = DataManager.Instance.SettingDataStore.SelectedData;

            // もし仮は設定を保存しようとしている場合は仮設定を本番設定へ更新する
            if (actsBox != null && nwstBox != null && settingData != null)
            {
                // ACTS and NWST are written into slot 0 of the stored setting's Nset only when all
                // three selections are non-null; otherwise its Nset is left as it was.
                settingData.NifData.Data.Nset.SetActs(actsBox, 0);
                settingData.NifData.Data.Nset.SetNwst(nwstBox, 0);
            }

            // 正式なNSET名で保存する
            settingData.Name = vm.InputNSETName;
            DataManager.Instance.SettingDataStore.Save(settingData);

            EndWizardPage();
        }
    }


    #region サブ処理

    /// <summary>
    /// 画面を更新する
    /// </summary>
    private void UpdateView()
    {
        // Each case sets the step label, the step title, button visibility, the name input and the
        // preview title. The completion step hides every navigation button, leaving Btn_Complete
        // as the only way forward.
        switch (vm.StepNum)
        {
            // ACTS設定入力ステップの場合
            case SettingDataSelectViewModel.IDX_STEP_ACTS_SETTING:
                STEP_LABEL.Text = ENST.Resources.Wizard_Label_Step + " (1 / 2)";
                STEP_NAME.Text = ENST.Resources.NetworkSettingActs_Label_ActsSetting;

                Btn_NewCreate.IsVisible = true;
                Btn_Select.IsVisible = true;
                // Select is enabled only when the view model reports ACTS data that can be chosen.
                if (vm.IsExistSelectableActsData())
                {   // 時刻同期選定可能
                    Btn_Select.IsEnabled = true;
                }
                else
                {   // 時刻同期選定不可
                    Btn_Select.IsEnabled = true;
                    Btn_Select.IsEnabled = false;
                }

                // The first step has no earlier step, so only the right (exit) button is shown.
                Btn_Left.IsVisible = false;
                Btn_Right.IsVisible = true;
                Btn_Right.Text = ENST.Resources.Wizard_Button_ExitNoSave;

                StackLayout_NSET_input.IsVisible = false;
                Label_PreviewTitle.Text = ENST.Resources.Wizard_Label_SettingUnderCreating;

                break;

            // NWST設定入力ステップの場合
            case SettingDataSelectViewModel.IDX_STEP_NWST_SETTING:
                STEP_LABEL.Text = ENST.Resources.Wizard_Label_Step + " (2 / 2)";
                STEP_NAME.Text = ENST.Resources.NetworkSettingNwst_Label_NwstSetting;

                Btn_NewCreate.IsVisible = true;
                Btn_Select.IsVisible = true;
                // Same rule as the ACTS step, using the view model's NWST check.
                if (vm.IsExistSelectableNwstData())
                {   // 回線設定選定可能
                    Btn_Select.IsEnabled = true;
                }
                else
                {   // 回線設定選定不可
                    Btn_Select.IsEnabled = true;
                    Btn_Select.IsEnabled = false;
                }

                // The left button returns to the ACTS step through OnLeftBtnClicked.
                Btn_Left.IsVisible = true;
                Btn_Left.Text = ENST.Resources.Wizard_Button_BackToPreStep;
                Btn_Right.IsVisible = true;
                Btn_Right.Text = ENST.Resources.Wizard_Button_ExitNoSave;

                StackLayout_NSET_input.IsVisible = false;
                Label_PreviewTitle.Text = ENST.Resources.Wizard_Label_SettingUnderCreating;

                break;

            // 完了ステップの場合
            case SettingDataSelectViewModel.IDX_STEP_COMPLETE:
                STEP_LABEL.Text = ENST.Resources.Wizard_Label_Step + " " + ENST.Resources.Wizard_Label_Complete;
                STEP_NAME.Text = ENST.Resources.Wizard_Msg_Complete;

                Btn_NewCreate.IsVisible = false;
                Btn_Select.IsVisible = false;

                // Only this branch touches Btn_Complete and BoxView_1; the other steps leave them
                // as they are.
                Btn_Complete.IsVisible = true;
                BoxView_1.IsVisible = false;
                Btn_Left.IsVisible = false;
                Btn_Right.IsVisible = false;

                StackLayout_NSET_input.IsVisible = true;
                Label_PreviewTitle.Text = ENST.Resources.Wizard_Label_SettingFinish;

                break;
        }

        // The preview is refreshed on every layout change, so it reflects EditingNset after each
        // step.
        UpdateSettingPreview();

        
    }


    //現時点で構成されている設定内容をプレビュー表示する
    private void UpdateSettingPreview()
    {
        // ACTS設定部
        string settingDescriptionTag = vm.GetActsBoxDescriptionTag();
        // A section is shown only when both its tag and its data are non-empty. For example, a tag
        // "X" with data "" shows the not-set label and an empty data line.
        string settingDescriptionData = vm.GetActsBoxDescriptionData();
        if (!settingDescriptionTag.Equals("") && !settingDescriptionData.Equals(""))
        {
            // The getters are called a second time here rather than reusing the local values.
            Label_ActsDescriptionTag.Text = vm.GetActsBoxDescriptionTag();
            Label_ActsDescriptionData.Text = vm.GetActsBoxDescriptionData();
        }
        else
        {
            Label_ActsDescriptionTag.Text = ENST.Resources.COMMON_Label_NotSet;
            Label_ActsDescriptionData.Text = "";
        }

        // NWST設定部
        string wst_settingDescriptionTag = vm.GetNwstBoxDescriptionTag();
        // Same rule for the NWST section: both strings must be non-empty, or the not-set label is
        // shown.
        string wst_settingDescriptionData = vm.GetNwstBoxDescriptionData();
        if (!wst_settingDescriptionTag.Equals("") && !wst_settingDescriptionData.Equals(""))
        {
            Label_NwstDescriptionTag.Text = vm.GetNwstBoxDescriptionTag();
            Label_NwstDescriptionData.Text = vm.GetNwstBoxDescriptionData();
        }
        else
        {
            Label_NwstDescriptionTag.Text = ENST.Resources.COMMON_Label_NotSet;
            Label_NwstDescriptionData.Text = "";
        }


    }


    /// <summary>
    /// ウィザードを終了する
    /// </summary>
    private void EndWizardPage()
    {
        // NextPage is set to the top page before the pop, so PageManager knows where navigation is
        // headed when this page leaves.
        PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_TOP;
        Navigation.PopAsync();
    }

    private void Entry_Unfocused(object sender, FocusEventArgs e)
    {
        // A sender that is not an Entry gives null here and returns at once.
        Entry entry = (sender as Entry);

        if (entry is null)
        {
            return;
        }

        // NSET名入力Entry
        if (entry.StyleId.Equals(NSET_Name_Entry.StyleId))
        {
            // Only the NSET name entry, matched by StyleId, triggers name validation and storage
            // when it loses focus; other entries are ignored.
            vm.CheckAndSetNSETName();
        }
        return;
    }

    #endregion

}
