using System.Runtime.CompilerServices;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

#if IOS
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using Keyboard = Microsoft.Maui.Controls.Keyboard;
#endif

namespace ENST.BrowserRemoteSetting
{
    [Microsoft.Maui.Controls.Xaml.XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class BrowserRemoteSettingMainView : ContentView
    {
        private BrowserRemoteSettingViewModel vm = new BrowserRemoteSettingViewModel();

        public BrowserRemoteSettingMainView()
        {
            InitializeComponent();
            this.BindingContext = this.vm;
        }

        public void OnSave()
        {
            vm.Save();

        }
    }
}
