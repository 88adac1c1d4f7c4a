/*
 * Registers this page as the current camera page in the shared PageManager, saves the parent page
 * at construction, and puts it back each time the page appears.
 */
using ENST.CameraWftDatas;
using Microsoft.Maui.Controls.Xaml;

namespace ENST.CameraWftDatas
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CameraWftDatasMainPage : ContentPage
    {
        PageManager.PAGE_TYPE parent;

        public CameraWftDatasMainPage(CameraWftDatasViewModel inViewModel)
        {
            PageManager.Instance.CurrentPage = PageManager.PAGE_TYPE.PAGE_CAMWFT;
            PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_NONE;
            // Saved now because other pages may later overwrite the shared ParentPage.
            parent = PageManager.Instance.ParentPage;
            InitializeComponent();
            CameraWftDatasMainView.vm = inViewModel;
        }

        protected override void OnAppearing()
        {
            // Brings back the saved parent after another page may have changed it.
            PageManager.Instance.ParentPage = parent;
        }
    }
}
