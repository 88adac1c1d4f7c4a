/*
 * Sets up one run of the registration tool. Environment variables and a registry country point the
 * camera and the two server folders at files this class writes. Run then calls Program.Main by
 * reflection and plays the user from a timer. Each Tool gets its own folder under
 * webservice-tests, but the camera state folder is shared and set once by the static constructor,
 * so camera properties carry over between tests unless a test sets them. Static helpers find
 * controls by name, click buttons, make icons, and read or write camera properties through EDSDK;
 * tests swap Login, Loaded and Other to steer each run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CustomControl;
using EDSDKLib;
using EOS_Web_Service_Register;
using Microsoft.Win32;
using SolreNix;
using Timer = System.Windows.Forms.Timer;

namespace WebServiceRegister.Tests
{
    /// <summary>
    /// Runs the tool as Program.Main does, against the stand-in camera (a K432) and the stand-in
    /// servers in a fresh folder (account alice/secret with the services Album and Family of type
    /// 201 and Video of type 202), and plays the user from a timer: message boxes are noted and
    /// closed, the login dialog is answered by Login, Loaded runs once the lists are loaded and
    /// Other sees every other open window.
    /// </summary>
    class Tool
    {
        static readonly string Root = Path.Combine(Path.GetTempPath(), "webservice-tests");
        public readonly string Dir = Path.Combine(Root, Guid.NewGuid().ToString("N"));
        public readonly List<string> Messages = new List<string>();
        public int Logins;
        /// <summary>
        /// Login is called after Logins has been raised, so a handler sees 1 during the first
        /// login.
        /// </summary>
        public Action<WebServiveLoginDlg> Login = login => Answer(login, "alice", "secret");
        public Action<WebServiceRegisterDlg> Loaded = dlg => dlg.Close();
        public Action<Form> Other = form => { };

        static Tool()
        {
            Environment.SetEnvironmentVariable("EDSDK_STANDIN_MODEL", "K432");
            Environment.SetEnvironmentVariable("EDSDK_STANDIN_STATE", Path.Combine(Root, "camera"));
        }

        public Tool(string country = "US")
        {
            Directory.CreateDirectory(Ccl("."));
            Directory.CreateDirectory(Au("."));
            Environment.SetEnvironmentVariable("CCL_STANDIN_DIR", Ccl("."));
            Environment.SetEnvironmentVariable("AU_STANDIN_DIR", Au("."));
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\SolvaNia\EOS Web Service Registration Tool\CCLInfo"))
            {
                // The country goes into the CCLInfo key, and ToolTests deletes that key after each
                // test.
                key.SetValue("Country", country);
            }
            File.WriteAllText(Ccl("accounts.txt"), "alice\tsecret\n");
            File.WriteAllBytes(Ccl("a.png"), Icon(Color.Red, ImageFormat.Png));
            File.WriteAllBytes(Ccl("b.png"), Icon(Color.Green, ImageFormat.Png));
            // Each services line has tab fields: account, service type, alias, name, icon file and
            // a capability field. Album and Family share type 201 and a.png, while Video is 202
            // with b.png.
            File.WriteAllText(Ccl("services.txt"), "alice\t201\tAL1\tAlbum\ta.png\t1,1,10,1000000/0\n" +
                "alice\t201\tAL2\tFamily\ta.png\t1,1,10,1000000/0\nalice\t202\tVD1\tVideo\tb.png\t2,2,1,5000000/0\n");
            // The root certificate step runs once a process; each test starts where the tool starts.
            typeof(WebServiceRegisterDlg).GetField("rootCertificateEnd", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }

        public string Ccl(string name) => Path.Combine(Dir, "ccl", name);
        public string Au(string name) => Path.Combine(Dir, "au", name);

        public void Run()
        {
            bool loaded = false;
            DateTime end = DateTime.Now.AddSeconds(60);
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // OpenForms is copied first because closing a form inside the loop changes the
                    // collection.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // After 60 seconds every open window is closed instead, so a stuck run
                        // still ends and its asserts fail.
                        if (DateTime.Now > end) form.Close();
                        else if (form.GetType().Name == "MessageBoxForm")
                        {
                            // The message box text is read from its private msgbox_text field
                            // before the box is closed.
                            Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                            form.Close();
                        }
                        else if (form is WebServiveLoginDlg login)
                        {
                            // Only a visible login with no answer yet is handled, so each showing
                            // is answered once even though the timer keeps ticking.
                            if (login.Visible && login.DialogResult == DialogResult.None)
                            {
                                Logins++;
                                Login(login);
                            }
                        }
                        else if (form is WebServiceRegisterDlg dlg && !loaded && List(dlg, "serverListView").Items.Count > 0 && dlg.Controls["btnOK"].Enabled)
                        {
                            // Loaded fires once, on the first tick where the server list has items
                            // and OK is enabled.
                            loaded = true;
                            // Outside the tick, so that a dialog it opens does not stop the timer.
                            dlg.BeginInvoke(new Action(() => Loaded(dlg)));
                        }
                        else Other(form);
                    }
                };
                timer.Start();
                // Main takes no parameters, hence the null arguments. The call returns once its
                // message loop ends.
                typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
        }

        /// <summary>
        /// A null user makes it click Cancel instead of OK, and the text boxes are filled either
        /// way.
        /// </summary>
        public static void Answer(WebServiveLoginDlg login, string user, string password)
        {
            login.Controls["textUserName"].Text = user;
            login.Controls["textPassword"].Text = password;
            ((Button)login.Controls[user == null ? "btnCancel" : "btnOK"]).PerformClick();
        }

        public static PelneZaCustomListView List(Form dlg, string name) => (PelneZaCustomListView)dlg.Controls[name];

        public static string[] Names(Form dlg, string list) => List(dlg, list).Items.Select(item => item.Text).ToArray();

        /// <summary>
        /// FindIndex gives -1 when no item has that text.
        /// </summary>
        public static void Select(Form dlg, string list, string name) => List(dlg, list).SelectedIndex = List(dlg, list).Items.FindIndex(item => item.Text == name);

        public static void Click(Form dlg, string button) => ((Button)dlg.Controls[button]).PerformClick();

        /// <summary>
        /// Makes a 64 by 64 image filled with one color and encoded in the given format.
        /// </summary>
        public static byte[] Icon(Color color, ImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(64, 64))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (MemoryStream stream = new MemoryStream())
            {
                g.Clear(color);
                bitmap.Save(stream, format);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Initializes the SDK and takes the first camera in the list on every call.
        /// </summary>
        static IntPtr Camera()
        {
            EDSDK.EdsInitializeSDK();
            EDSDK.EdsGetCameraList(out IntPtr list);
            EDSDK.EdsGetChildAtIndex(list, 0, out IntPtr camera);
            return camera;
        }

        public static byte[] Property(uint id)
        {
            EDSDK.EdsGetPropertyData(Camera(), id, 0, out byte[] data);
            return data;
        }

        public static void SetProperty(uint id, byte[] data) => EDSDK.EdsSetPropertyData(Camera(), id, 0, data.Length, data);

        /// <summary>The camera's web service list (property 98) as the camera's spec (97) lays it out.</summary>
        public static WebServiceDataContainer CameraServices() =>
            new WebServiceDataContainer(new WebServiceSpecDataContainer { Data = Property(97u) }.WebServiceSpecData);

        /// <summary>
        /// aliasAndNames is read in pairs, alias then account name. IconData is the given bytes and
        /// the capability list starts empty.
        /// </summary>
        public static WebServiceData Service(uint id, byte[] icon, params string[] aliasAndNames)
        {
            WebServiceData service = new WebServiceData { ServiceID = id, IconData = new MemoryStream(icon), AccountDataList = new List<WebAccountData>(), CapabilityDataList = new List<WebCapabilityData>() };
            for (int i = 0; i < aliasAndNames.Length; i += 2)
            {
                service.AccountDataList.Add(new WebAccountData { AccountAliasID = aliasAndNames[i], AccountName = aliasAndNames[i + 1] });
            }
            return service;
        }
    }
}
