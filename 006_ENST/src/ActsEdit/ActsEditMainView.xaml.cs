/*
 * Lets the user edit communication settings through a bound ActsEditViewModel, then saves or
 * cancels and leaves the page. Save checks the main view model and, in FTP mode, also the FTP
 * settings view model shown in SelectedModeView. If any check fails, an alert appears and the page
 * stays open. Both save and cancel set PageManager's next page, the wizard or the network page
 * depending on the parent page, before popping navigation.
 */
using DotnetEdsNIFParse;

using ENST;
using ENST.FTPSetting;

namespace ENST.ActsEdit;

public partial class ActsEditMainView : ContentView
{
    private ActsEditViewModel vm = new ActsEditViewModel();

    public ActsEditMainView()
    {
        InitializeComponent();
        // Set after InitializeComponent so the XAML bindings resolve against vm.
        BindingContext = vm;
    }

    private void Content_SizeChanged(object sender, EventArgs e) { }

    private void OnCancelButtonClicked(object sender, EventArgs e)
    {
        vm.Cancel();

        if (PageManager.Instance.ParentPage == PageManager.PAGE_TYPE.PAGE_WIZARD)
        {
            // The wizard reads this flag to learn the settings were abandoned rather than saved.
            PageManager.Instance.IsActsSettingCancel = true;
            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_WIZARD;
        }
        else
        {
            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NETWORK;
        }

        Navigation.PopAsync();
    }

    private async void OnSaveButtonClicked(object sender, EventArgs e)
    {
        var isValid = false;

        isValid = vm.CheckData();

        if (isValid)
        {
            if(vm.SelectedMode.Value == NIFParseWrap.NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP)
            {
                var bindingContext = SelectedModeView.Content.BindingContext;
                // The cast assumes the FTP-mode content is bound to an FtpSettingViewModel; any
                // other context throws InvalidCastException.
                FtpSettingViewModel ftpSettingViewModel = (FtpSettingViewModel)bindingContext;
                isValid = ftpSettingViewModel.CheckData();
            }
        }

        if (isValid)
        {
            vm.Save();

            if (PageManager.Instance.ParentPage == PageManager.PAGE_TYPE.PAGE_WIZARD)
            {
                PageManager.Instance.IsActsSettingCancel = false;
                PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_WIZARD;
            }
            else
            {
                PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NETWORK;
            }

            Navigation.PopAsync();
        }
        else
        {
            await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Msg_CannotSaveTitle, ENST.Resources.COMMON_Msg_CannotSaveMsg, ENST.Resources.COMMON_Button_OK);
        }
    }

    private void Entry_Unfocused(object sender, FocusEventArgs e)
    {
        var target = (Entry)sender;
        if (target == null)
        {
            return;
        }

        // Entries are told apart by StyleId, so only the name entry triggers a name check on
        // losing focus.
        if (target.StyleId.Equals(ActsName_Entry.StyleId))
        {
            vm.CheckAndSetActsName();
        }
    }

}
