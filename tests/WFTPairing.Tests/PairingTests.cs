/*
 * Drives the pairing program through four parts: its Regist registry setup, its CameraSelect
 * window and tray icon, a full process run and its command-line parser. Tests run one at a time
 * because they all share the LocalMachine keys and Settings.Default.PairingUUID, which the
 * constructor clears before each test. The UI tests put a Windows Forms timer on the message loop
 * whose ticks act as the user. A time limit or a final tick ends the loop, so that Application.Run
 * returns to the asserts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using BellaLin;
using BellaLin.Properties;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WFTPairing.Tests
{
    public class PairingTests
    {
        // Regist's own keys: the old one and the one it moves the pairing ID to.
        static readonly string OldKey = Key("regOldKeyName"), NewKey = Key("regKeyName");

        /// <summary>
        /// Reads a private instance field of a new Regist by reflection, so the tests use the same
        /// key paths as the code under test.
        /// </summary>
        static string Key(string field)
        {
            return (string)typeof(Regist).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(new Regist());
        }
        static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

        public PairingTests()
        {
            // Passing false makes a missing key not an error.
            Registry.LocalMachine.DeleteSubKey(OldKey, false);
            Registry.LocalMachine.DeleteSubKey(NewKey, false);
            Settings.Default.PairingUUID = string.Empty;
        }

        [Fact]
        public void SelectedCameraIsPairedToThePairingId()
        {
            new Regist().Make();
            string paired = Path.Combine(Folder, "EOSUPNPSV.paired");
            File.Delete(paired);
            string mac = null;
            DateTime end = DateTime.Now.AddSeconds(30);

            // Open returns the window. Application.Run below runs the loop with it.
            CameraSelect form = Program.Open();
            ListView list = (ListView)form.Controls["listView1"];
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The first tick that sees a camera takes its MAC from column 1, selects it and
                // clicks button1. This happens only once, because mac is set from then on.
                if (mac == null && list.Items.Count > 0)
                {
                    mac = list.Items[0].SubItems[1].Text;
                    list.Items[0].Selected = true;
                    ((Button)form.Controls["button1"]).PerformClick();
                }
                // The loop ends once EOSUPNPSV.paired appears or 30 seconds pass.
                if (File.Exists(paired) || DateTime.Now > end)
                {
                    timer.Stop();
                    form.CloseEnable = true;
                    form.Close();
                }
            };
            timer.Start();
            Application.Run(form);

            // Each paired line is the MAC and the pairing ID made by Make, joined by a comma.
            Assert.Contains(mac + "," + Settings.Default.PairingUUID, File.ReadAllLines(paired));
        }

        [Fact]
        public void TheTrayIconsExitItemEndsTheProgramAndItsDetector()
        {
            new Regist().Make();
            CameraSelect form = Program.Open();
            NotifyIcon icon = (NotifyIcon)typeof(CameraSelect).GetField("notifyIcon1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            int ticks = 0;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // ticks counts every tick. Tick 100, ten seconds in, is only a fallback that ends
                // the loop.
                if (++ticks == 1)
                    form.Show(); // as a click on the icon does
                else if (ticks == 2)
                    icon.ContextMenuStrip.Items[0].PerformClick();
                else if (ticks == 100)
                    Application.ExitThread();
            };
            timer.Start();
            Application.Run(); // as under /AutoStartUp
            timer.Stop();

            // A count of 2 shows that the exit item ended the message loop right after its click,
            // before any third tick.
            Assert.Equal(2, ticks);
            // the detector ends once its event slot takes no more messages
            Assert.False(new Mailslot("\\\\.\\mailslot\\Global\\WFTPAIRING\\EVENT").Send("Complete"));
        }

        [Fact]
        public void PairingIdIsMadeOnceAndKept()
        {
            new Regist().Make();
            string id = Settings.Default.PairingUUID;
            new Regist().Make();

            // The ID is a 36-character upper-case GUID in braces, and the second Make leaves it
            // unchanged.
            Assert.Matches("^\\{[0-9A-F-]{36}\\}$", id);
            Assert.Equal(id, Settings.Default.PairingUUID);
        }

        [Fact]
        public void OldKeyMovesAndItsTargetIdBecomesThePairingId()
        {
            // After Move, the old key is gone and its values sit under the new key. Make then
            // takes the CALTargetID entry as the pairing ID instead of making one.
            using (RegistryKey old = Registry.LocalMachine.CreateSubKey(OldKey))
            {
                old.SetValue("SearchType", "UPNP");
                old.SetValue("PinInterval", 5, RegistryValueKind.DWord);
                old.SetValue("SearchInterval", 30, RegistryValueKind.DWord);
                old.SetValue("CALTargetID", new[] { "{OLD-TARGET}" }, RegistryValueKind.MultiString);
            }
            Regist regist = new Regist();
            regist.Move();
            regist.Make();

            Assert.Null(Registry.LocalMachine.OpenSubKey(OldKey));
            Assert.Equal(30, Registry.LocalMachine.OpenSubKey(NewKey).GetValue("SearchInterval"));
            Assert.Equal("{OLD-TARGET}", Settings.Default.PairingUUID);
        }

        [Fact]
        public void OldKeyWithoutTargetIdMovesAndAPairingIdIsMade()
        {
            // Without CALTargetID, Move still moves the key and Make creates a new braced GUID.
            using (RegistryKey old = Registry.LocalMachine.CreateSubKey(OldKey))
                old.SetValue("SearchInterval", 30, RegistryValueKind.DWord);
            Regist regist = new Regist();
            regist.Move();
            regist.Make();

            Assert.Null(Registry.LocalMachine.OpenSubKey(OldKey));
            Assert.Equal(30, Registry.LocalMachine.OpenSubKey(NewKey).GetValue("SearchInterval"));
            Assert.Matches("^\\{[0-9A-F-]{36}\\}$", Settings.Default.PairingUUID);
        }

        [Fact]
        public void StartAllowsTheDetectorAndMakesPublicNetworksPrivate()
        {
            string state = Path.Combine(Folder, "networkfirewall-standin.txt");
            // The expected line says PRIVATE. The file is seeded with the same line made PUBLIC,
            // so the loop below waits for exactly that change.
            string network = "network\tCafe\tNLM_NETWORK_CATEGORY_PRIVATE\t1\t" + Guid.NewGuid();
            File.WriteAllLines(state, new[] { "firewall\t1", "service\tUPnP\t0\t0", network.Replace("PRIVATE", "PUBLIC") });
            // Runs the executable as its own process so that the environment variable reaches only
            // it. The file is polled every 200 ms for up to 30 seconds, and then the process is
            // killed.
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(Folder, "WFTPairing.exe")) { UseShellExecute = false, WorkingDirectory = Folder };
            start.EnvironmentVariables["NETWORK_STANDIN_STATE"] = state;
            string[] lines;
            using (Process program = Process.Start(start))
            {
                DateTime end = DateTime.Now.AddSeconds(30);
                do
                {
                    Thread.Sleep(200);
                    lines = File.ReadAllLines(state);
                } while (!lines.Contains(network) && DateTime.Now < end);
                program.Kill();
            }
            // the detector it started ends once the window's mailslot is gone
            Thread.Sleep(2000);

            // The detector's app line holds its name, its full path beside the exe and flag 1.
            Assert.Contains(lines, l => l.StartsWith("app\tEOSUPNPSV\t" + Path.Combine(Folder, "EOSUPNPSV.exe") + "\t1"));
            Assert.Contains(network, lines);
        }

        [Fact]
        public void LaterSwitchDecidesTheLaunchButEarlierSaveFolderStays()
        {
            CommandLineParser parser = new CommandLineParser();
            // From ends as AutoStartUp even with /DPP4 after it, and /PATH takes the next argument
            // as SaveFolder.
            parser.ParseCmdLine(new[] { "/AutoStartUp", "/DPP4", "/PATH", "pics" });

            Assert.Equal(CommandLineParser.LaunchFrom.AutoStartUp, parser.From);
            Assert.Equal("pics", parser.SaveFolder);
        }
    }
}
