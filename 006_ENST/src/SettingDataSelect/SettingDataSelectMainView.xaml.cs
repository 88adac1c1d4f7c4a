/*
 * Shows a list of setting data entries from its view model and lets the user pick one for either
 * the ACTS or the NWST setting, depending on the page manager's current page. Tapping a row stores
 * it as the pending selection. Select needs that selection, clears the matching cancel flag and
 * selects its Id in the matching data store. Cancel sets the matching cancel flag instead, and
 * both buttons set the wizard as the next page before popping.
 */
namespace ENST.SettingDataSelect
{
	public partial class SettingDataSelectMainView : ContentView
    {
        /// <summary>
        /// Created at field initialisation, so it already exists when the constructor makes it the
        /// binding context.
        /// </summary>
        SettingDataSelectViewModel vm = new SettingDataSelectViewModel();

        public SettingDataSelectMainView()
        {
            InitializeComponent();
            BindingContext = vm;

            Initialize();
        }

    	void Initialize()
        {
            UpdateView();
        }

    	void UpdateView()
        {
            List<SettingDataSelectViewModel.ListDataFormat> list =  vm.CreateDataList();
            DATA_LIST.ItemsSource = list;

            PageManager.PAGE_TYPE pageType = PageManager.Instance.CurrentPage;
		    // The header text follows the current page; any other page leaves it blank and logs an
		    // error.
		    switch (pageType)
            {
                case PageManager.PAGE_TYPE.PAGE_SELECT_ACTS:
                    VIEW_LABEL.Text = ENST.Resources.NetworkSettingActs_Label_ActsSetting;
                    break;

                case PageManager.PAGE_TYPE.PAGE_SELECT_NWST:
                    VIEW_LABEL.Text = ENST.Resources.NetworkSettingNwst_Label_NwstSetting;
                    break;

                default:
                    VIEW_LABEL.Text = "";
                    Console.WriteLine("Error@UpdateView, pageType is unknown");
                    break;
            }
        }

        /// <summary>
        /// Stays null until a row is tapped, then holds the last tapped row.
        /// </summary>
        private SettingDataSelectViewModel.ListDataFormat? SelectedData { get; set; }

    	private void Btn_Cancel_Clicked(object sender, EventArgs e)
        {
            PageManager.PAGE_TYPE pageType = PageManager.Instance.CurrentPage;
		    // On other page types no flag is set, but the wizard navigation below still runs.
		    switch (pageType)
            {
                case PageManager.PAGE_TYPE.PAGE_SELECT_ACTS:
                    PageManager.Instance.IsActsSettingCancel = true;
                    break;

                case PageManager.PAGE_TYPE.PAGE_SELECT_NWST:
                    PageManager.Instance.IsNwstSettingCancel = true;
                    break;
            }

        	PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_WIZARD;

        	Navigation.PopAsync();
        }

    	private async void Btn_Select_Clicked(object sender, EventArgs e)
        {
            // With nothing tapped, the user gets an alert and the page stays open.
            if (SelectedData is null)
            {
                await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.COMMON_Msg_Error, ENST.Resources.CameraWftDatas_Msg_NotSelect, ENST.Resources.COMMON_Button_OK);
                return;
            }

            PageManager.PAGE_TYPE pageType = PageManager.Instance.CurrentPage;
		    switch (pageType)
            {
                case PageManager.PAGE_TYPE.PAGE_SELECT_ACTS:
                    PageManager.Instance.IsActsSettingCancel = false;
                    DataManager.Instance.ActsBoxDataStore.Select(SelectedData.Id);
                break;

                case PageManager.PAGE_TYPE.PAGE_SELECT_NWST:
                    PageManager.Instance.IsNwstSettingCancel = false;
                    DataManager.Instance.NwstBoxDataStore.Select(SelectedData.Id);
                    break;
            }

            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_WIZARD;
            Navigation.PopAsync();
        }

        private void DATA_LIST_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // A null selected item is ignored, so the earlier selection is kept.
            SettingDataSelectViewModel.ListDataFormat? item = (SettingDataSelectViewModel.ListDataFormat)DATA_LIST.SelectedItem;
            if (item != null)
            {
                SelectedData = item;
            }
        }
    }
}
