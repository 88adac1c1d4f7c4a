/*
 * Marks the wizard as the current page in PageManager with no next page, and remembers the parent
 * page seen at construction so it can be restored whenever the page appears.
 */
namespace ENST.NetworkSettingWizard
{
    // All the code in this file is included in all platforms.
    public partial class NetworkSettingWizardMainPage : ContentPage
    {
        PageManager.PAGE_TYPE parent;
        public NetworkSettingWizardMainPage()
        {
            PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_WIZARD;
            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NONE;
            parent = PageManager.Instance.ParentPage;

            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // Restores the parent captured in the constructor, undoing any change made while other
            // pages were shown.
            PageManager.Instance.ParentPage = parent;
        }
    }
}
