/*
 * Erases stored app data after the user confirms: it empties the DataManager's setting, acts and
 * nwst lists, deletes their three saved files, then has the main view found through the parent
 * refresh.
 */
namespace ENST.Top
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TopAppSettingView : ContentView
    {
        public TopAppSettingView() => InitializeComponent();

        async void OnClearData(object sender, EventArgs e)
        {
            bool isDelete = false;

            var now = Application.Current.MainPage;
            now.IsEnabled = false;
            isDelete = await CommonMessageUtil.DisplayAlertDialog(ENST.Resources.TopAppSetting_Button_DeleteSetting, ENST.Resources.TopAppSetting_Msg_DeleteConfirm, ENST.Resources.COMMON_Button_OK, ENST.Resources.COMMON_Button_Cancel);
            if (isDelete) { DeleteAppSetting(); }
        }

        private void DeleteAppSetting()
        {
            DataManager.Instance.SettingDataStore.DataList.Clear();
            DataManager.Instance.ActsBoxDataStore.DataList.Clear();
            DataManager.Instance.NwstBoxDataStore.DataList.Clear();

            ENST.FileManager fm= new ENST.FileManager();
            string path = fm.GetUserDataPath();
            // File names are appended straight to the returned path, so it must already end with a
            // separator; File.Delete does not throw when a file is absent.
            File.Delete($"{path}SettingData.bin");
            File.Delete($"{path}NwstData.bin");
            File.Delete($"{path}ActsData.bin");

            //再描画
            TopMainView tmv = ((TopMainView)(this.Parent).FindByName("TopMainViewInstance"));
            tmv.UpdateView();
        }
    }
}
