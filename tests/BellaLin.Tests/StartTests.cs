/*
 * Starts the program through Program.Open and checks what follows: the main menu, command-line
 * starts, downloads, camera events, set-up buttons and camera removal. Each test gets a fresh save
 * folder and a fresh start in the constructor. Dispose closes every form, closes the program and
 * deletes the folder. The camera is reached through files: images go into its card folder, events
 * are asked for by appending words to its action file, and its state files are read back. Saved
 * names follow the TST prefix and 4-digit numbering set in the constructor, which Saved
 * reproduces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BellaLin;
using Microsoft.Win32;
using Xunit;
using static BellaLin.Tests.WindowsPump;

// One camera and one settings file serve every test: none run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BellaLin.Tests
{
    /// <summary>
    /// BellaLin's start: Program.Open against the camera stand-in, the main menu and what it opens
    /// and does from there. Forms need a display: run under xvfb-run with MONO_IOMAP=all.
    /// </summary>
    [Collection("camera")]
    public partial class StartTests : IDisposable
    {
        /// <summary>
        /// A unique folder per test instance, since xUnit builds a new instance for each test;
        /// deleted in Dispose.
        /// </summary>
        readonly string saveFolder = Path.Combine(Path.GetTempPath(), "bellalin-start-" + Guid.NewGuid().ToString("N"));
        MainMenu menu;

        static StartTests()
        {
            // The models EdsCh takes as connected go to a file of the test's own.
            if (Environment.GetEnvironmentVariable("EDSCH_HISTORY_FILE") == null)
                Environment.SetEnvironmentVariable("EDSCH_HISTORY_FILE", Path.Combine(Path.GetTempPath(), "bellalin-tests-edsch-history"));
        }

        public StartTests()
        {
            Directory.CreateDirectory(saveFolder);
            // These settings make every start land in the main menu with no download, capture or
            // subfolder, so tests begin from the same screen.
            AppSettings.Default.SaveFolder = saveFolder;
            AppSettings.Default.LaunchActionMainMenu = true;
            AppSettings.Default.LaunchActionDownload = AppSettings.Default.LaunchActionSelectDownload = AppSettings.Default.LaunchActionCapture = false;
            AppSettings.Default.SubFolderDownload = false;
            AppSettings.Default.FileCustomizeIndex = 1;          // preset: prefix + sequential number
            AppSettings.Default.FileNamePrefix = "TST";
            // With prefix TST, first number 1 and 4 digits, the first saved file is TST_0001.JPG,
            // as Saved(1) expects.
            AppSettings.Default.FileNameNumber = 1;
            AppSettings.Default.FileNameFigure = 4;
            AppSettings.Default.AutoLaunchQuickPreview = false;
            // Off, so camera removal closes the menu without delay;
            // CameraRemovalClosesTheMenuOnceNoDialogDelaysIt turns it on for itself.
            App.Instance.ShutDownDelay = false;
            Program.LaunchEUFamilyAppPath = string.Empty;
            Open();
        }

        void Open(params string[] args)
        {
            SelectedImageDownload.theTree = null;               // each start opens the camera anew
            menu = Program.Open(args);
            Assert.NotNull(menu);
            menu.Show();
            Pump(() => false, 1000);                            // the panels' first property reads
        }

        public void Dispose()
        {
            // ToArray copies the list first, because closing a form removes it from
            // Application.OpenForms during the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Close();
            // Up to 3 s for the forms to go; the program is closed afterwards either way.
            Pump(() => Application.OpenForms.Count == 0, 3000);
            Program.Close();
            Directory.Delete(saveFolder, true);
        }

        /// <summary>The stand-in camera's state folder and card, found as the stand-in finds them.</summary>
        static string State
        {
            get
            {
                // With neither variable set, State is a folder in the user profile and Card its
                // "card" subfolder; a variable set to an empty string falls back too.
                string state = Environment.GetEnvironmentVariable("EDSDK_STANDIN_STATE");
                return string.IsNullOrEmpty(state) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".edsdk-standin") : state;
            }
        }

        static string Card
        {
            get
            {
                string card = Environment.GetEnvironmentVariable("EDSDK_STANDIN_CARD");
                return string.IsNullOrEmpty(card) ? Path.Combine(State, "card") : card;
            }
        }

        static string StateFile(string name)
        {
            string path = Path.Combine(State, name);
            // A missing state file reads as empty, so Contains checks fail instead of throwing.
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        /// <summary>What happens on the camera's side: a word for the stand-in ("transfer", "warn", "remove", "attach").</summary>
        static void OnTheCamera(string word)
        {
            // The word is appended as one line to the action file in the state folder.
            File.AppendAllText(Path.Combine(State, "action"), word + "\n");
            // Waits up to 5 s for the file to vanish, which shows the word was taken; the result
            // is not checked.
            Pump(() => !File.Exists(Path.Combine(State, "action")), 5000);
        }

        /// <summary>The card's images the camera has not given yet (its Archive bit).</summary>
        static string[] NewCardImages()
        {
            string dcim = Path.Combine(Card, "DCIM");
            // An image counts as given once its full path appears anywhere in downloaded.txt.
            string downloaded = StateFile("downloaded.txt");
            return Directory.Exists(dcim) ? Directory.GetFiles(dcim, "*.JPG", SearchOption.AllDirectories).Where(f => !downloaded.Contains(f)).ToArray() : new string[0];
        }

        static void PutImagesOnCard(int count)
        {
            string dir = Path.Combine(Card, "DCIM", "101TEST_");
            Directory.CreateDirectory(dir);
            // Numbering continues after the files already in 101TEST_: with 2 there and count 2,
            // IMG_0003.JPG and IMG_0004.JPG are written as blank 64×48 JPEGs.
            int next = Directory.GetFiles(dir).Length + 1;
            for (int i = next; i < next + count; i++)
                using (Bitmap b = new Bitmap(64, 48))
                    b.Save(Path.Combine(dir, string.Format("IMG_{0:0000}.JPG", i)), ImageFormat.Jpeg);
        }

        string[] Saved(int count)
        {
            // Saved(2) gives TST_0001.JPG and TST_0002.JPG, in the order SavedFiles sorts.
            return Enumerable.Range(1, count).Select(n => string.Format("TST_{0:0000}.JPG", n)).ToArray();
        }

        string[] SavedFiles()
        {
            return Directory.GetFiles(saveFolder).Select(Path.GetFileName).OrderBy(x => x).ToArray();
        }

        [Fact]
        public void StartOpensTheCameraInTheMainMenu()
        {
            // The menu's caption carries the camera's name, and the controller's model must have
            // an open session and the save folder set in the constructor.
            Assert.Contains("Stand-in Camera", menu.Text);
            Assert.True(Field<CameraController>(menu, "controller").CameraModel.IsOpenSessioned);
            Assert.Equal(saveFolder, Field<CameraController>(menu, "controller").CameraModel.SaveFolder);
        }

        [Fact]
        public void NoCameraOnTheGivenPortEndsTheStartQuietlyAfterItsMessage()
        {
            menu.Close();
            Program.Close();
            bool told = false;
            // Every 200 ms any visible modal form, such as the no-camera message, is noted and
            // closed, so the start can end.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToArray())
                {
                    told = true;
                    box.Close();
                }
            };
            closer.Start();

            // Program.Main from the exe's entry point, as mono runs it (the splash reads the entry assembly).
            AppDomain.CurrentDomain.ExecuteAssembly(typeof(Program).Assembly.Location, new[] { "/DevicePort:usb9" });

            closer.Stop();
            // The message must have appeared, and no main menu may remain.
            Assert.True(told);
            Assert.Empty(Application.OpenForms.OfType<MainMenu>());
        }

        [Fact]
        public void PclvonOpensTheCaptureWindowWithItsLiveViewOn()
        {
            menu.Close();
            Program.Close();

            // The /PCLVON argument must bring up both the capture window and a visible live view.
            Open("/PCLVON");

            LiveView liveView = null;
            Assert.True(Pump(() => (liveView = Application.OpenForms.OfType<LiveView>().FirstOrDefault(v => v.Visible)) != null), "live view window");
            Capture capture = Application.OpenForms.OfType<Capture>().Single();
            Assert.True(capture.Visible);
            // Frames count as arriving once the fit panel's picture box holds an image.
            Assert.True(Pump(() => Field<PictureBox>(Field<LvFitPanel>(liveView, "lvFitPanel"), "pictureBox").Image != null), "the camera's frames");

            // Closed by the user, the capture window ends live view first; BellaLin then ends.
            capture.Close();
            Assert.True(Pump(() => capture.IsDisposed && liveView.IsDisposed && menu.IsDisposed), "BellaLin ended");
        }

        [Fact]
        public void ACameraCountsAsSupportedOnceItWasConnected()
        {
            // The model id is taken before closing. The connection history is then emptied, so the
            // model reads as unsupported until Open connects it again.
            uint model = CameraFactory.ModelID(Field<CameraController>(menu, "controller").CameraModel);
            menu.Close();
            Program.Close();
            EDSDKLib.EdsCh.EdsChResetHistory();
            Assert.False(EDSDKLib.EdsCh.EdsChIsSupport(model));

            Open();

            Assert.True(EDSDKLib.EdsCh.EdsChIsSupport(model));
        }

        [Fact]
        public void DownloadAllCopiesTheCardIntoTheSaveFolderUnderTheNamingRules()
        {
            PutImagesOnCard(2);
            int count = Directory.GetFiles(Path.Combine(Card, "DCIM"), "*.JPG", SearchOption.AllDirectories).Length;
            RenameCountroller rules = new RenameCountroller();
            // The naming sample for the selected rule, with 4 digits and number 1, must match the
            // constructor's settings.
            Assert.Equal("TST_0001.xxx", RenameCountroller.GetFileSample(rules.GetFileCustomizeSelectedRule(), 4, 1));
            AppSettings.Default.DownloadSource = (int)DownloadSettingDlg.autoDownloadSetting.AUTO_DOWNLOAD_ALL_DL;

            menu.startDownload(menu, EventArgs.Empty);

            // Every JPEG on the card must end up under the next sequential name, with nothing else
            // in the folder.
            Assert.Equal(Saved(count), SavedFiles());
        }

        [Fact]
        public void DownloadNewTakesOnlyWhatTheCameraHasNotGivenYet()
        {
            PutImagesOnCard(1);
            int count = NewCardImages().Length;
            AppSettings.Default.DownloadSource = (int)DownloadSettingDlg.autoDownloadSetting.AUTO_DOWNLOAD_NOT_DL;

            menu.startDownload(menu, EventArgs.Empty);

            Assert.Equal(Saved(count), SavedFiles());
            Assert.Empty(NewCardImages());

            menu.startDownload(menu, EventArgs.Empty);          // the camera told the app of each cleared mark

            // Nothing new remains on the card, so the folder must be unchanged.
            Assert.Equal(Saved(count), SavedFiles());
        }

        [Fact]
        public void TheBrowserStandsInForTheMenuAndClosingItEndsBellaLin()
        {
            PutImagesOnCard(1);
            menu.showSelectAndDownload(menu, EventArgs.Empty);
            SelectedImageDownload browser = Application.OpenForms.OfType<SelectedImageDownload>().Single();
            // The browser must replace the menu on screen.
            Assert.True(Pump(() => browser.Visible && !menu.Visible), "browser in the menu's place");
            int count = Directory.GetFiles(Path.Combine(Card, "DCIM"), "*.JPG", SearchOption.AllDirectories).Length;
            // The browser's tree must list as many items over all volumes as there are JPEGs on
            // the card.
            Assert.True(Pump(() => SelectedImageDownload.theTree.VolumeList.Sum(v => v.Items.Count) == count), "the card's images: " + SelectedImageDownload.theTree.VolumeList.Sum(v => v.Items.Count) + " of " + count);

            Button mainMenuButton = Field<Button>(browser, "bitmapButtonMainMenu");
            Assert.True(Pump(() => mainMenuButton.CanSelect), "main menu button");
            // Main menu must close the browser and show the menu again.
            mainMenuButton.PerformClick();
            Assert.True(Pump(() => menu.Visible && browser.IsDisposed), "main menu back: " + menu.Visible + " " + browser.IsDisposed + " " + browser.Visible);

            menu.showSelectAndDownload(menu, EventArgs.Empty);
            Application.OpenForms.OfType<SelectedImageDownload>().Single().Close();
            // Closing the browser itself instead ends the program, disposing the menu.
            Assert.True(Pump(() => menu.IsDisposed));
        }

        [Fact]
        public void AShotTheCameraSendsIsRenamedPreviewedAndHandedToTheLinkedApplication()
        {
            string called = Path.Combine(saveFolder, "called.txt");
            // The script lives in the temp folder rather than the save folder and is deleted in
            // finally.
            string app = Path.Combine(Path.GetTempPath(), "bellalin-linked-" + Guid.NewGuid().ToString("N") + ".sh");
            File.WriteAllText(app, "#!/bin/sh\necho \"$1\" >> '" + called + "'\n");
            Process.Start("chmod", "+x " + app).WaitForExit();
            AppSettings.Default.LinkedApp = app;
            AppSettings.Default.IsLinkedAppOther = true;
            AppSettings.Default.IsLinkedAppNA = AppSettings.Default.IsLinkedAppDPP = AppSettings.Default.IsLinkedAppVR = false;
            AppSettings.Default.NotifyJPG = true;
            AppSettings.Default.AutoLaunchQuickPreview = true;
            AppSettings.Default.Save();
            IntPtr camera = Field<CameraController>(menu, "controller").CameraModel.Camera;
            EDSDKLib.EDSDK.EdsSetPropertyData(camera, EDSDKLib.EDSDK.PropID_SaveTo, 0, 4, EDSDKLib.EDSDK.kEdsSaveTo_Host_Only);      // to the PC
            try
            {
                // The shot must be saved under the first sequential name, handed to the script and
                // shown in a quick preview titled with that name.
                EDSDKLib.EDSDK.EdsSendCommand(camera, EDSDKLib.EDSDK.CameraCommand_TakePicture, 0);

                string shot = Path.Combine(saveFolder, "TST_0001.JPG");
                Assert.True(Pump(() => File.Exists(shot)), "renamed into the save folder");
                Assert.True(Pump(() => File.Exists(called)), "linked application started");
                Assert.Contains(shot, File.ReadAllText(called));
                QuickPreview preview = Application.OpenForms.OfType<QuickPreview>().Single();
                Assert.True(Pump(() => preview.Visible && preview.Text.Contains("TST_0001.JPG")), "quick preview");
            }
            finally
            {
                // The camera saves to its card again, and the linked-app settings go back and are
                // saved to the shared file.
                EDSDKLib.EDSDK.EdsSetPropertyData(camera, EDSDKLib.EDSDK.PropID_SaveTo, 0, 4, EDSDKLib.EDSDK.SaveTo.Camera);
                AppSettings.Default.IsLinkedAppOther = false;
                AppSettings.Default.IsLinkedAppNA = true;
                AppSettings.Default.Save();
                File.Delete(app);
            }
        }

        [Fact]
        public void TheCamerasDownloadButtonSendsItsNewImagesIntoTheSaveFolder()
        {
            PutImagesOnCard(2);
            int count = NewCardImages().Length;

            // "transfer" presses the camera's download button; the new images must arrive under
            // sequential names, and none may stay new.
            OnTheCamera("transfer");

            Pump(() => SavedFiles().SequenceEqual(Saved(count)));
            Assert.Equal(Saved(count), SavedFiles());
            Assert.Empty(NewCardImages());
        }

        [Fact]
        public void TheCameraIsKeptAwake()
        {
            OnTheCamera("warn");

            // "warn" must lead to an "extended=" entry with today's date in camera.txt, while the
            // menu stays open.
            Assert.True(Pump(() => StateFile("camera.txt").Contains("extended=" + DateTime.Now.ToString("yyyy-MM-dd"))));
            Assert.False(menu.IsDisposed);
        }

        [Fact]
        public void EachSetUpButtonOpensItsDialog()
        {
            menu.Close();
            Program.Close();
            CameraFactory.cleateModelID = 2147484822;           // CameraModelK496: most set-up buttons
            try
            {
                Open();
            }
            finally
            {
                CameraFactory.cleateModelID = 0;
            }
            menu.Controls.OfType<CustomControl.BitmapButton>().Single(b => b.Text == StringTable.STR_CAMERA_SETTINGS).PerformClick();
            MainMenuSetupPanel panel = menu.Controls.OfType<MainMenuSetupPanel>().Single();
            panel.KeyDownEventHandler(panel, new KeyEventArgs(Keys.D | Keys.Control | Keys.Shift));    // shows the special button
            List<string> opened = new List<string>();
            // Every 100 ms each visible modal dialog other than the menu is recorded by type name
            // and closed.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != menu && f.Visible && f.Modal).ToArray())
                {
                    opened.Add(dialog.GetType().Name);
                    dialog.Close();
                }
            };
            closer.Start();
            foreach (CustomControl.PresentationButton button in All(panel).OfType<CustomControl.PresentationButton>().Where(b => b.Visible && b.Enabled).ToArray())
            {
                if (new[] { "BTN_NETWORK_SETTING", "BTN_LENS_REGISTER" }.Contains(button.Tag.ToString()))
                    continue;                                   // family tools: see FamilyToolStartsAfterTheMainMenuCloses
                int before = opened.Count;
                button.PerformClick();
                // Each clicked button must open at least one dialog; the 300 ms pause lets it
                // close before the next click.
                Assert.True(Pump(() => opened.Count > before), button.Tag.ToString());
                Pump(() => false, 300);
            }
            closer.Stop();

            // Except leaves the names that never opened, so the result must be empty; extra
            // dialogs do not matter.
            Assert.Empty(new[] { "FirmwareUpdateDlg", "WorldTimeSettingDlg", "PictureStyleFileDlg", "UserNameSettingDlg", "IPTCSettingDlg", "CustomWhiteBalanceDlg", "WFTCaptionDlg", "SpecialSettingDlg" }.Except(opened));
        }

        [Fact]
        public void FamilyToolStartsAfterTheMainMenuCloses()
        {
            string tool = Path.Combine(saveFolder, "tool.exe");
            File.WriteAllText(tool, "");
            // The tool's path is stored under its name in the local-machine registry, where
            // GetLocalMachineNewRegistry finds it below.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Selnevel_Inc_IC\EOS Web Service Registration Tool"))
                key.SetValue("ExePath", tool);

            // settingPelneza must close the menu and leave the tool's path in
            // Program.LaunchEUFamilyAppPath.
            menu.Controls.OfType<MainMenuSetupPanel>().Single().settingPelneza();

            Assert.True(Pump(() => menu.IsDisposed));
            Assert.Equal(tool, Program.LaunchEUFamilyAppPath);
            Assert.Equal(tool, MainMenu.GetLocalMachineNewRegistry("EOS Web Service Registration Tool", "ExePath"));
            // An unknown tool name gives null.
            Assert.Null(MainMenu.GetLocalMachineNewRegistry("No Such Tool", "ExePath"));
        }

        [Fact]
        public void PreferencesMoveTheCamerasSaveFolderAndSendItsFreeSpace()
        {
            string other = Path.Combine(saveFolder, "other");
            Directory.CreateDirectory(other);
            string cameraText = Path.Combine(State, "camera.txt");
            // Existing capacity lines are dropped, so the later check passes only on a fresh
            // write.
            File.WriteAllLines(cameraText, File.ReadAllLines(cameraText).Where(l => !l.StartsWith("capacity=")));
            AppSettings.Default.SaveFolder = other;
            AppSettings.Default.Save();

            // Saving the settings must move the model's save folder at once.
            Assert.Equal(other, Field<CameraController>(menu, "controller").CameraModel.SaveFolder);
            Assert.True(Pump(() => StateFile("camera.txt").Contains("capacity=")), "the PC's free space sent to the camera");
        }

        [Fact]
        public void CameraRemovalClosesTheMenuOnceNoDialogDelaysIt()
        {
            // With ShutDownDelay on, removal must leave the menu open for at least 500 ms; turning
            // it off lets the close go ahead.
            App.Instance.ShutDownDelay = true;
            try
            {
                OnTheCamera("remove");
                Pump(() => false, 500);
                Assert.False(menu.IsDisposed);

                App.Instance.ShutDownDelay = false;
                Assert.True(Pump(() => menu.IsDisposed));
            }
            finally
            {
                // "attach" reconnects the camera for the next test, even if an assert failed.
                OnTheCamera("attach");
            }
        }
    }

    public class CommandLineTests
    {
        [Theory]
        [InlineData(new[] { "/DevicePort:usb1" }, CommandLineParser.LaunchFrom.PORT, false)]
        [InlineData(new[] { "/DPP4", "/TETHER" }, CommandLineParser.LaunchFrom.DPP4, true)]
        [InlineData(new[] { "/TETHER" }, CommandLineParser.LaunchFrom.Single, false)]
        public void CommandLineNamesWhereTheStartCameFrom(string[] args, CommandLineParser.LaunchFrom from, bool tether)
        {
            // A /DevicePort start is PORT, /DPP4 with /TETHER is DPP4 in tether mode, and /TETHER
            // alone is Single without tether.
            CommandLineParser parser = new CommandLineParser();
            parser.ParseCmdLine(args);
            Assert.Equal(from, parser.From);
            Assert.Equal(tether, parser.IsTetherMode);
        }
    }
}
