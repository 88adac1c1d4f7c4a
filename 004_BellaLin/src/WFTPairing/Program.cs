using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BellaLin;
using BellaLin.Properties;
using NETWORKLIST;

namespace WFTPairing
{
    static class Program
    {
        /// <summary>
        /// Switches as CommandLineParser reads them; /AutoStartUp starts in the tray with the window
        /// hidden. A second copy ends at once while CameraSelect's mutex is held.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            CommandLineParser parser = new CommandLineParser();
            parser.ParseCmdLine(args);
            CurrentCulture.GetCurrentCulture("EOS Utility");

            Mutex running;
            if (Mutex.TryOpenExisting("SELNEVEL-EOSLIB-MAINSERVER-Shutdown", out running))
                return;

            Regist regist = new Regist();
            regist.Move();
            regist.Make();
            CheckNetwork(Path.GetDirectoryName(Application.ExecutablePath));

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CameraSelect form = Open();
            if (parser.From == CommandLineParser.LaunchFrom.AutoStartUp)
                Application.Run();
            else
                Application.Run(form);
        }

        /// <summary>
        /// Before pairing: the UPnP detector beside this program goes on the firewall's allowed
        /// list, and connected public networks are made private through "WFT FirewallSettings.exe".
        /// </summary>
        static void CheckNetwork(string folder)
        {
            string detector = Path.Combine(folder, "EOSUPNPSV.exe");
            CheckFirewall firewall = new CheckFirewall(Path.GetFileNameWithoutExtension(detector), detector);
            if (!firewall.Check(true))
                firewall.SetAuthorizedApplication();

            CheckNetworkCategory category = new CheckNetworkCategory();
            string publicNetworks = category.ProfileCheck();
            if (publicNetworks.Length != 0)
                category.NetworkCategoryChanged(NLM_NETWORK_CATEGORY.NLM_NETWORK_CATEGORY_PRIVATE, publicNetworks.Replace('\n', '\r'));
        }

        /// <summary>
        /// The selection window, which starts the detector, with its tray icon. The icon's menu item
        /// STR_EXIT closes the window for good (its mailslot gone, the detector ends) and ends the
        /// program, also when it runs without a window (/AutoStartUp).
        /// </summary>
        internal static CameraSelect Open()
        {
            CameraSelect form = new CameraSelect();
            NotifyIcon icon = new NotifyIcon();
            icon.Icon = form.Icon;
            icon.Text = Resources.STR_WFT_PAIRING;
            icon.ContextMenuStrip = new ContextMenuStrip();
            icon.ContextMenuStrip.Items.Add(Resources.STR_EXIT, null, (sender, e) =>
            {
                form.CloseEnable = true;
                form.Close();
                Application.Exit();
            });
            icon.Visible = true;
            form.NotifyIcon = icon;
            form.FormClosed += (sender, e) => icon.Dispose();
            return form;
        }
    }
}
