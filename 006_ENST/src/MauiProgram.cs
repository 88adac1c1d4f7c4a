using System.Text;

namespace ENST
{
    public static class MauiProgram
    {
        public static MauiApp CreateMauiApp()
        {
            // NetworkCommonUtil checks input with the Shift-JIS code page.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            var builder = MauiApp.CreateBuilder();
            builder.UseMauiApp<App>();
            return builder.Build();
        }
    }
}
