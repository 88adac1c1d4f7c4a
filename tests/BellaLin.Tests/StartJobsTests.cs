/*
 * Drives the main menu's set-up panel dialogs, the download options and the image browser end to
 * end through the running window, answering each dialog the way a user would. Each test queues its
 * dialog answers with Steps, clicks a menu or panel button, and then pumps the message loop with
 * Pump until the expected state appears or the wait runs out. Steps keep running inside modal
 * dialogs because a dialog's own message loop dispatches the timer's ticks. Controls and private
 * state are reached by reflection through Field, All and Invoke. The tests share the class's menu,
 * saveFolder, State and Card members, and they reset the application's settings singletons in
 * finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using EDSDKLib;
using Xunit;
using static BellaLin.Tests.WindowsPump;

namespace BellaLin.Tests
{
    /// <summary>
    /// More of what the main menu does: the set-up panel's registrations (picture style
    /// file, background music, IPTC) and the download filters, each from the main menu against the
    /// camera stand-in, with the dialogs answered as a user would.
    /// </summary>
    public partial class StartTests
    {
        /// <summary>
        /// Runs the steps one after another from a timer, so they go on inside modal dialogs too;
        /// each step is tried again until it returns true.
        /// </summary>
        static System.Windows.Forms.Timer Steps(params Func<bool>[] steps)
        {
            // next is the index of the first step that has not yet succeeded. A step that returns
            // false is called again on the next tick, 100 ms later. For example, if step 0 returns
            // false twice and then true, next becomes 1 on the third tick.
            int next = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Once every step has returned true, further ticks do nothing until the caller
                // disposes the timer.
                if (next < steps.Length && steps[next]())
                    next++;
            };
            // A Windows Forms timer fires only while a message loop runs on this thread, which
            // here is either Pump's DoEvents or the loop of a modal dialog.
            timer.Start();
            // Callers wrap the timer in using, so disposing it stops the ticks and leftover steps
            // cannot act in a later test.
            return timer;
        }

        static T Shown<T>() where T : Form
        {
            // Returns null when no visible form of type T is open. Step lambdas rely on that null
            // to wait for a dialog to appear or close.
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>Clicks once the button can be used; posted, so a dialog it opens does not hold up the steps.</summary>
        static bool Click(Control button)
        {
            // A false return makes the calling step retry on the next tick, until the control
            // exists and can be used.
            if (button == null || !button.Visible || !button.Enabled)
                return false;
            // BeginInvoke queues the click and returns at once, so a modal dialog opened by the
            // click runs on the queue's loop instead of blocking this step. A control that is not
            // an IButtonControl gets its protected OnClick called through reflection.
            button.BeginInvoke(new MethodInvoker(() => { if (button is IButtonControl b) b.PerformClick(); else Invoke(button, "OnClick", EventArgs.Empty); }));
            return true;
        }

        static bool Click(Form form, string text)
        {
            // The ampersand mnemonic markers are removed before comparing, so a button labelled
            // "&OK" matches "OK". A null form returns false, which lets the step retry.
            return form != null && Click(All(form).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == text));
        }

        static Form Message()
        {
            // Message boxes are matched by the runtime type's name, not by a type reference.
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
        }

        /// <summary>A file dialog is open: the file name is typed in and the dialog answered.</summary>
        static bool ChooseFile(string path, string button = "Open")
        {
            // The file dialog is recognised by its title, which must equal the button text, for
            // example "Open".
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == button);
            if (dialog == null)
                return false;
            // The file name box is the control whose type is exactly ComboBox, not a subclass,
            // with DropDown style. First throws if no such control is present.
            All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            return Click(dialog, button);
        }

        /// <summary>
        /// Reopens the program with a chosen camera model; passing 0 reopens it without a specific
        /// model.
        /// </summary>
        void OpenModel(uint model)
        {
            menu.Close();
            Program.Close();
            CameraFactory.cleateModelID = model;
            try
            {
                Open();
            }
            finally
            {
                // Reset in finally, so that later opens get the default model even when Open
                // throws.
                CameraFactory.cleateModelID = 0;
            }
        }

        MainMenuSetupPanel SetUpPanel()
        {
            // Single throws unless exactly one button carries this text and exactly one set-up
            // panel exists after the click.
            menu.Controls.OfType<CustomControl.BitmapButton>().Single(b => b.Text == StringTable.STR_CAMERA_SETTINGS).PerformClick();
            return menu.Controls.OfType<MainMenuSetupPanel>().Single();
        }

        static Control SetUpButton(MainMenuSetupPanel panel, string type)
        {
            // Panel buttons are found by the string form of their Tag, for example "BTN_BGM".
            return All(panel).OfType<CustomControl.PresentationButton>().Single(b => b.Tag != null && b.Tag.ToString() == type);
        }

        /// <summary>The text box of the dialog's first edit of type T, once it shows the camera's text.</summary>
        static TextBox TextOf<T>(Form dialog) where T : CameraTextEdit
        {
            // Matching on the exact type keeps TextOf<CameraTextEdit> from returning an ArtistEdit
            // or another subclass.
            CameraTextEdit edit = dialog == null ? null : All(dialog).OfType<T>().FirstOrDefault(e => e.GetType() == typeof(T));
            // Returns null until the edit's cameraText field is set, so a step that uses this
            // keeps retrying until the camera's text has been read into the dialog.
            return edit == null || Field<string>(edit, "cameraText") == null ? null : Field<TextBox>(edit, "textBox");
        }

        static string MessageText()
        {
            // Null when no message box is showing; otherwise the text is read from the box's
            // private msgbox_text field.
            return Message() == null ? null : Field<string>(Message(), "msgbox_text");
        }

        [Fact]
        public void APictureStyleFileIsRegisteredAsUserStyleOne()
        {
            string file = Path.Combine(saveFolder, "Test.PF3");
            // Writes a picture style file that carries the caption "Start Style", which the test
            // later expects the camera to report for user style 1.
            using (CustomFileParser style = new CustomFileParser())
            {
                style.Create(file, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.Write);
                style.SetProperty(0x200, 0, "Start Style");
                style.SetProperty(0x4000100A, 0, "Test Copyright");
                // ReflectProperty has to succeed before disposal, or the file is not usable by the
                // dialog.
                Assert.Equal(EDSDK.EDS_ERR_OK, style.ReflectProperty());
            }
            CameraModel model = Field<CameraController>(menu, "controller").CameraModel;
            Func<PictureStyleFileDlg> dialog = Shown<PictureStyleFileDlg>;
            // The Load button and the caption combo sit on the dialog's userDef1UI page, so page
            // is applied to the dialog on every call.
            Func<Control, Control> page = d => Field<Control>(d, "userDef1UI");

            // The steps are: click Load once the dialog is up, choose the file, wait for the
            // page's combo to show the caption and press OK, then wait until the dialog has
            // closed.
            using (Steps(() => Click(dialog() == null ? null : Field<Button>(page(dialog()), "btnLoad")),
                         () => ChooseFile(file),
                         () => All(page(dialog())).OfType<ComboBox>().Single().Text == "Start Style" && Click(Field<Button>(dialog(), "btnOK")),
                         () => dialog() == null))
            {
                Click(SetUpButton(SetUpPanel(), "BTN_PICTURESTYLE_FILE"));
                // The caption is read back from the camera model, so this checks that the
                // registration reached the camera and not just the dialog.
                Assert.True(Pump(() => model.PictureStyleUserParam1.szCaption == "Start Style"), "user style 1 read back: " + model.PictureStyleUserParam1.szCaption);
            }
            Assert.Equal(0x21u, model.PictureStyleUser1);
            // Pumps a little longer so the dialog has fully gone before the next test starts.
            Assert.True(Pump(() => dialog() == null));
        }

        [Fact]
        public void MusicIsConvertedAndRegisteredInTheCamera()
        {
            OpenModel(0x80000468);                               // CameraModelK468 takes background music
            string song = Path.Combine(saveFolder, "Test Song.wav");
            // 11025 samples at 22050 Hz give half a second of sine tone with a peak amplitude of
            // 8000.
            short[] tone = Enumerable.Range(0, 11025).Select(i => (short)(8000 * Math.Sin(i / 10.0))).ToArray();
            using (BinaryWriter w = new BinaryWriter(File.Create(song)))
            {
                // Half a second of 22050 Hz 16-bit mono: the camera wants 48000 Hz stereo.
                w.Write("RIFF".ToCharArray()); w.Write(36 + tone.Length * 2); w.Write("WAVEfmt ".ToCharArray());
                // The fmt chunk: length 16, format 1 (PCM), 1 channel, 22050 Hz, a byte rate of
                // 44100 (22050 × 2 bytes), a block align of 2 and 16 bits. The RIFF size above is
                // 36 + 22050 = 22086.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(22050); w.Write(44100); w.Write((short)2); w.Write((short)16);
                // The data chunk holds 11025 × 2 = 22050 bytes.
                w.Write("data".ToCharArray()); w.Write(tone.Length * 2);
                foreach (short v in tone) w.Write(v);
            }
            AppSettings.Default.MusicListPath = song;            // the list kept from the last time
            AppSettings.Default.MusicListTitle = "Test Song";
            AppSettings.Default.MusicListSize = string.Empty;
            Func<Form> dialog = Shown<BGMSettingDlg>;
            // Set only once the final OK click has been posted, so the Pump below cannot succeed
            // before the dialog has been answered.
            bool registered = false;

            // The steps are: press Register, confirm the message box, then press OK once the
            // camera's list shows the song.
            using (Steps(() => Click(dialog() == null ? null : Field<Button>(dialog(), "buttonRegist")),
                         () => Click(Message(), "OK"),
                         () => Field<TextBox>(dialog(), "textBoxCameraList").Text.Contains("Test Song") && (registered = Click(Field<Button>(dialog(), "btnOK")))))
            {
                Click(SetUpButton(SetUpPanel(), "BTN_BGM"));
                // music.txt in the State folder is the camera's listing; the dialog must also have
                // closed.
                Assert.True(Pump(() => registered && File.Exists(Path.Combine(State, "music.txt")) && !Application.OpenForms.OfType<BGMSettingDlg>().Any()), "registered and listed by the camera");
            }

            Assert.Equal(new[] { "MUSIC_01.WAV Test Song" }, File.ReadAllLines(Path.Combine(State, "music.txt")));
            // MUSIC_01.WAV is the converted copy that the camera stores.
            byte[] track = File.ReadAllBytes(Path.Combine(State, "music", "MUSIC_01.WAV"));
            // In a canonical WAV header, offset 22 holds the channel count, 24 the sample rate and
            // 34 the bits per sample. They must read 2, 48000 and 16 after conversion.
            Assert.Equal(new[] { 2, 48000, 16 }, new[] { BitConverter.ToInt16(track, 22), BitConverter.ToInt32(track, 24), BitConverter.ToInt16(track, 34) });
        }

        [Fact]
        public void IptcDataIsWrittenToTheCameraAndReadBack()
        {
            OpenModel(2147484822);                               // CameraModelK496 takes IPTC data
            MainMenuSetupPanel panel = SetUpPanel();
            Func<Form> dialog = Shown<IPTCSettingDlg>;
            bool written = false, read = false;

            using (Steps(() => dialog() != null && Field<string>(dialog(), "xmp") != null,     // the camera's IPTC data read
                         () => (Field<TextBox>(dialog(), "textBoxTitle").Text = "Test Title") != null,
                         () => written = Click(Field<Button>(dialog(), "buttonOK"))))
            {
                Click(SetUpButton(panel, "BTN_IPTC"));
                Assert.True(Pump(() => written && dialog() == null), "written");
            }
            // The dialog is opened a second time; it must show the title it was given before,
            // which comes from reading the camera again. Cancel then closes it without writing.
            using (Steps(() => dialog() != null && Field<TextBox>(dialog(), "textBoxTitle").Text == "Test Title",
                         () => read = Click(Field<Button>(dialog(), "buttonCancel"))))
            {
                Click(SetUpButton(panel, "BTN_IPTC"));
                Assert.True(Pump(() => read && dialog() == null), "read back");
            }
        }

        [Fact]
        public void AFileThatAppearsInTheWatchedFolderIsHandedToTheLinkedApplication()
        {
            string watch = Path.Combine(saveFolder, "watch"), called = Path.Combine(saveFolder, "called.txt"), app = Path.Combine(saveFolder, "linked.sh");
            Directory.CreateDirectory(watch);
            // The linked program is a shell script that appends its first argument to called.txt.
            File.WriteAllText(app, "#!/bin/sh\necho \"$1\" >> '" + called + "'\n");
            // Marks the script executable and waits for chmod to finish before the program could
            // call the script.
            Process.Start("chmod", "+x " + app).WaitForExit();
            AppSettings.Default.LinkedApp = app;
            // Only the "other" linked program and JPEG notification are turned on; the other link
            // choices are turned off on the next line.
            AppSettings.Default.IsLinkedAppOther = AppSettings.Default.NotifyJPG = true;
            AppSettings.Default.IsLinkedAppNA = AppSettings.Default.IsLinkedAppDPP = AppSettings.Default.IsLinkedAppVR = false;
            Properties.Settings.Default.WatchFolder = watch;
            try
            {
                OpenModel(0);                                    // the start finds the folder to watch
                string shot = Path.Combine(watch, "IMG_0001.JPG");
                // Sixteen zero bytes are enough here; the test only checks that the path is handed
                // on.
                File.WriteAllBytes(shot, new byte[16]);

                Assert.True(Pump(() => File.Exists(called)), "linked application started");
                // The script's output must contain the full path of the new file.
                Assert.Contains(shot, File.ReadAllText(called));
            }
            finally
            {
                // Restores the watch folder and the link settings and saves them, so later tests
                // do not start with this linking in place.
                Properties.Settings.Default.WatchFolder = string.Empty;
                AppSettings.Default.IsLinkedAppOther = false;
                AppSettings.Default.IsLinkedAppNA = true;
                AppSettings.Default.Save();
            }
        }

        [Fact]
        public void AFolderChosenInThePreferencesTakesTheDownloads()
        {
            // The folder picker shows the folders under the home folder.
            string chosen = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "bellalin-chosen-" + Guid.NewGuid().ToString("N"));
            // Created under the home folder because the picker lists only folders there; the
            // finally block deletes it.
            Directory.CreateDirectory(chosen);
            Func<ApplicationSettings> dialog = Shown<ApplicationSettings>;
            // The first TreeView in any visible form, which is the folder picker while it is open
            // and null once it has closed.
            Func<TreeView> folders = () => Application.OpenForms.Cast<Form>().Where(f => f.Visible).SelectMany(All).OfType<TreeView>().FirstOrDefault();
            bool closed = false;
            try
            {
                // The assignment yields the page that was set, so the step advances only when that
                // page compares above zero.
                using (Steps(() => dialog() != null && (dialog().TabPage = ApplicationSettings.Page.SaveFolder) > 0,
                             () => Click(Field<Button>(dialog(), "btnSaveFolder")),
                             () =>
                             {
                                 if (folders() == null)
                                     return false;
                                 // SelectedPath is set by reflection on the tree's runtime type.
                                 folders().GetType().GetProperty("SelectedPath").SetValue(folders(), chosen);     // the folder's node selected
                                 return Click(folders().FindForm(), "OK");
                             },
                             () => folders() == null && Click(Field<Button>(dialog(), "btnOK")),
                             () => Click(Message(), "OK") || dialog() == null,                     // a refused folder: the dialog is cancelled
                             () => closed = dialog() == null || Click(Field<Button>(dialog(), "btnCancel"))))
                {
                    Click(menu.Controls.OfType<CustomControl.BitmapButton>().Single(b => b.Text == StringTable.STR_PREFERENCES));
                    Assert.True(Pump(() => closed && dialog() == null), "preferences closed");
                }
                // The choice must have been saved before the download starts.
                Assert.Equal(chosen, AppSettings.Default.SaveFolder);

                PutImagesOnCard(1);
                // count is the number of JPEGs on the card after one image has been added, which
                // is the number that a download of everything should save.
                int count = Directory.GetFiles(Path.Combine(Card, "DCIM"), "*.JPG", SearchOption.AllDirectories).Length;
                AppSettings.Default.DownloadSource = (int)DownloadSettingDlg.autoDownloadSetting.AUTO_DOWNLOAD_ALL_DL;
                menu.startDownload(menu, EventArgs.Empty);

                // The chosen folder must contain exactly the expected file names, compared in
                // sorted order.
                Assert.Equal(Saved(count), Directory.GetFiles(chosen).Select(Path.GetFileName).OrderBy(x => x));
            }
            finally
            {
                // Deleted in finally because the folder lies outside saveFolder.
                Directory.Delete(chosen, true);
            }
        }

        [Fact]
        public void AProgramChosenInPreferencesIsHandedEachDownload()
        {
            string called = Path.Combine(saveFolder, "called.txt"), app = Path.Combine(saveFolder, "linked.sh");
            File.WriteAllText(app, "#!/bin/sh\necho \"$1\" >> '" + called + "'\n");
            Process.Start("chmod", "+x " + app).WaitForExit();
            AppSettings.Default.LinkedApp = Path.Combine(saveFolder, "before.sh");     // the file dialog opens in its folder
            // The file must exist for the dialog to open in its folder.
            File.WriteAllText(AppSettings.Default.LinkedApp, "");
            PutImagesOnCard(1);
            AppSettings.Default.DownloadSource = (int)DownloadSettingDlg.autoDownloadSetting.AUTO_DOWNLOAD_ALL_DL;
            Func<ApplicationSettings> preferences = () => Shown<ApplicationSettings>();
            try
            {
                // Preferences, its linked application tab, "...", the program picked in the file dialog with JPEG ticked, OK, OK.
                using (Steps(() => preferences() != null && (Field<TabControl>(preferences(), "tabControl1").SelectedIndex = (int)ApplicationSettings.Page.LinkedApp) > 0,
                             () => Click(Field<Button>(preferences(), "btnOpenLinkedApp")),
                             () => Click(Shown<LinkedAppSelectDlg>(), "..."),
                             () => ChooseFile(app),
                             () => Field<TextBox>(Shown<LinkedAppSelectDlg>(), "path").Text == app && (Field<CheckBox>(Shown<LinkedAppSelectDlg>(), "jpeg").Checked = true) && Click(Shown<LinkedAppSelectDlg>(), StringTable.STR_OK),
                             () => Shown<LinkedAppSelectDlg>() == null && Click(Field<Button>(preferences(), "btnOK"))))
                    menu.Controls.OfType<CustomControl.BitmapButton>().Single(b => b.Text == StringTable.STR_PREFERENCES).PerformClick();
                // The assertion message names the failure: the VR link turned on together with the
                // chosen program.
                Assert.False(AppSettings.Default.IsLinkedAppVR, "the VR viewer linked as well");

                menu.startDownload(menu, EventArgs.Empty);

                Assert.True(Pump(() => File.Exists(called)), "linked application started");
                // The script must receive the downloaded file's path in saveFolder.
                Assert.Contains(Path.Combine(saveFolder, Saved(1)[0]), File.ReadAllText(called));
            }
            finally
            {
                AppSettings.Default.IsLinkedAppOther = AppSettings.Default.IsLinkedAppVR = false;
                AppSettings.Default.IsLinkedAppNA = true;
                AppSettings.Default.Save();
            }
        }

        [Fact]
        public void ADppLinkBuiltAfterTheFirstClosesWithoutItsMailslot()
        {
            const string dpp = @"SOFTWARE\Selnevel_Inc_IC\DPP4 Shared";
            // Registers an executable path for the linked application under the local machine key.
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(dpp))
                key.SetValue("ExePath", "/bin/true");
            // The class keeps the path in a private static field. It is cleared before and after
            // the test, so a value held from an earlier use does not carry over.
            System.Reflection.FieldInfo exePath = typeof(NotifyDigitalPhotoProfessional).GetField("exePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            exePath.SetValue(null, null);
            try
            {
                // Two links are built; the one made later is closed first and then the first one.
                // The test passes if neither constructor nor Close throws.
                NotifyDigitalPhotoProfessional first = new NotifyDigitalPhotoProfessional(IntPtr.Zero), later = new NotifyDigitalPhotoProfessional(IntPtr.Zero);
                later.Close();
                first.Close();
            }
            finally
            {
                exePath.SetValue(null, null);
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(dpp);
            }
        }

        [Fact]
        public void AuthorAndCopyrightAreWrittenToTheCamera()
        {
            CameraModel model = Field<CameraController>(menu, "controller").CameraModel;
            Func<Form> dialog = Shown<UserNameSettingDlg>;
            bool written = false;
            try
            {
                // Waits until both edits show the camera's current texts, so typing does not race
                // the read.
                using (Steps(() => TextOf<ArtistEdit>(dialog()) != null && TextOf<CopyrightEdit>(dialog()) != null,     // the camera's texts read
                             () => (TextOf<ArtistEdit>(dialog()).Text = "Test Author") != null && (TextOf<CopyrightEdit>(dialog()).Text = "Test Copyright") != null,
                             () => written = Click(dialog(), StringTable.STR_OK)))
                {
                    Click(SetUpButton(SetUpPanel(), "BTN_USER_INFOMATION_SETTING"));
                    // The texts are read back from the camera model, so the check covers the write
                    // as well as the dialog closing.
                    Assert.True(Pump(() => written && dialog() == null && model.Artist == "Test Author" && model.Copyright == "Test Copyright"), "written and read back: " + model.Artist + ", " + model.Copyright);
                }
            }
            finally
            {
                // Clears both properties in finally, so the camera's texts do not leak into later
                // tests.
                EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_Artist, 0, 64, "");
                EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_Copyright, 0, 64, "");
            }
        }

        [Fact]
        public void AWftCaptionIsWrittenToTheCamera()
        {
            OpenModel(2147484822);                               // CameraModelK496 sends images over the network
            CameraModel model = Field<CameraController>(menu, "controller").CameraModel;
            Func<Form> dialog = Shown<WFTCaptionDlg>;
            bool written = false;
            try
            {
                // The text is typed only after the camera's caption has been read, which TextOf's
                // null return enforces.
                using (Steps(() => TextOf<CameraTextEdit>(dialog()) != null && (TextOf<CameraTextEdit>(dialog()).Text = "Test Caption") != null,
                             () => written = Click(dialog(), StringTable.STR_OK)))
                {
                    Click(SetUpButton(SetUpPanel(), "BTN_WFT_CAPTION"));
                    Assert.True(Pump(() => written && dialog() == null && (string)model.getProperty(EDSDK.PropID_TransferCaption, 0) == "Test Caption"), "written and read back");
                }
            }
            finally
            {
                // Clears the caption in finally for later tests.
                EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_TransferCaption, 0, 32, "");
            }
        }

        [Fact]
        public void AFirmwareFileIsSentToTheCamera()
        {
            CameraModel model = Field<CameraController>(menu, "controller").CameraModel;
            string file = Path.Combine(saveFolder, "FIRM0110.FIR");
            // The header the update checks: the camera's model id, 12 reserved bytes, 16 bytes of version.
            File.WriteAllBytes(file, BitConverter.GetBytes(model.ModelID).Concat(new byte[12]).Concat(Encoding.ASCII.GetBytes("1.1.0".PadRight(16))).ToArray());
            Func<Form> dialog = Shown<FirmwareUpdateDlg>;
            // The dialog's buttons live on its nested firmwareUpdate control.
            Func<string, Control> button = name => Field<Control>(Field<FirmwareUpdate>(dialog(), "firmwareUpdate"), name);
            string result = null;

            // The steps are: press OK, choose the file, confirm the version message, record the
            // next message as the result and close it, then press Cancel.
            using (Steps(() => dialog() != null && Click(button("btnOK")),
                         () => ChooseFile(file),
                         () => MessageText() != null && MessageText().StartsWith(StringTable.MSG_UPDATE_FIRMWARE) && Click(Message(), "OK"),    // the versions confirmed
                         () => MessageText() != null && !MessageText().StartsWith(StringTable.MSG_UPDATE_FIRMWARE) && (result = MessageText()) != null && Click(Message(), "OK"),
                         () => Click(button("btnCancel"))))
            {
                Click(SetUpButton(SetUpPanel(), "BTN_FIRM_UPDATE"));
                Assert.True(Pump(() => result != null && dialog() == null), "update answered: " + result);
            }
            // The string table stores line breaks as a backslash followed by n, which the message
            // shows as real newlines.
            Assert.Equal(StringTable.MSG_UPLOADED_FIRM.Replace("\\n", "\n"), result);
            // The camera's state file records the path of the firmware file it received.
            Assert.Contains("firmware=" + file, StateFile("camera.txt"));
        }

        [Fact]
        public void TheCameraClockIsSetToTheChosenDateAndZone()
        {
            CameraModel model = Field<CameraController>(menu, "controller").CameraModel;
            Func<Form> dialog = Shown<WorldTimeSettingDlg>;
            Func<ComboBox> zones = () => Field<ComboBox>(dialog(), "comboBox1");
            // The current zone is saved so that the finally block can restore it.
            uint zone = model.TimeZone;
            bool written = false;
            try
            {
                using (Steps(() => dialog() != null && zones().Items.Count == 4,                 // the camera's zones read
                             () => { int london = zones().Items.IndexOf(StringTable.STR_TIMEZONE_LONDON); if (london >= 0) Pick(zones(), london); return london >= 0; },
                             () => (Field<DateTimePicker>(dialog(), "dateTimePickerShort").Value = new DateTime(2030, 6, 15, 12, 0, 0)) != null,
                             () => written = Click(Field<Button>(dialog(), "btnOK"))))
                {
                    Click(SetUpButton(SetUpPanel(), "BTN_DATE_TIME_SETTING"));
                    // Both the zone and the UTC year are read back from the camera after the
                    // dialog has closed.
                    Assert.True(Pump(() => written && dialog() == null && model.TimeZone == 0x00140000 && ((EDSDK.EdsTime)model.getProperty(EDSDK.PropID_UTCTime, 0)).Year == 2030),
                                "written and read back: " + model.TimeZone.ToString("X8") + ", " + ((EDSDK.EdsTime)model.getProperty(EDSDK.PropID_UTCTime, 0)).Year);
                }
            }
            finally
            {
                // Puts the camera clock back to the current UTC time and restores the saved zone,
                // so later tests see a normal clock.
                DateTime now = DateTime.UtcNow;
                EDSDK.EdsTime time = new EDSDK.EdsTime { Year = now.Year, Month = now.Month, Day = now.Day, Hour = now.Hour, Minute = now.Minute, Second = now.Second };
                EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_UTCTime, 0, Marshal.SizeOf(time), time);
                EDSDK.EdsSetPropertyData(model.Camera, EDSDK.PropID_TimeZone, 0, 4, zone);
            }
        }

        [Fact]
        public void DownloadByRatingTakesOnlyNewImagesOfTheChosenRatings()
        {
            PutImagesOnCard(2);
            string[] fresh = NewCardImages();
            // Each line is a rating, a space and the path relative to the card. Substring drops
            // the card path and its separator, so "/card/DCIM/x.JPG" under Card "/card" gives
            // "DCIM/x.JPG". The first new image gets rating 3 and the others 2.
            File.WriteAllLines(Path.Combine(State, "ratings.txt"), fresh.Select((f, i) => (i == 0 ? 3 : 2) + " " + f.Substring(Card.Length + 1)));
            AppSettings.Default.AutoDownloadRating3 = true;
            AppSettings.Default.AutoDownloadRating1 = AppSettings.Default.AutoDownloadRating2 = AppSettings.Default.AutoDownloadRating4 = AppSettings.Default.AutoDownloadRating5 = false;
            AppSettings.Default.DownloadSource = (int)DownloadSettingDlg.autoDownloadSetting.AUTO_DOWNLOAD_RATING;

            menu.startDownload(menu, EventArgs.Empty);

            // Only rating 3 is enabled, so exactly one file is saved.
            Assert.Equal(Saved(1), SavedFiles());
            // The downloaded image no longer counts as new, while the remaining images still do.
            Assert.Equal(fresh.Skip(1), NewCardImages());
        }

        [Fact]
        public void TheBrowserDeletesTheCheckedImageAndFormatsTheCard()
        {
            PutImagesOnCard(2);
            string dcim = Path.Combine(Card, "DCIM");
            // Returns an empty array once formatting has removed DCIM.
            Func<string[]> onCard = () => Directory.Exists(dcim) ? Directory.GetFiles(dcim, "*", SearchOption.AllDirectories) : new string[0];
            int count = onCard().Length;
            menu.showSelectAndDownload(menu, EventArgs.Empty);
            SelectedImageDownload browser = Application.OpenForms.OfType<SelectedImageDownload>().Single();
            CustomControl.ThumbnailView view = Field<CustomControl.ThumbnailView>(browser, "thumbnailView1");
            Assert.True(Pump(() => browser.Visible && view.ItemCount == count), "the card's images");
            // The file name of the first listed image, used to check that this file is the one
            // deleted.
            string chosen = Path.GetFileName(Field<List<ObjectItemInfo>>(browser, "activeList")[0].SourcePath);
            // The item list is reached by reflection and its indexer is read through the Item
            // property to tick item 0.
            object items = Field<object>(view, "thmCtrlList");
            ((CustomControl.ThumbnailItem)items.GetType().GetProperty("Item").GetValue(items, new object[] { 0 })).Check = true;
            view.FocusThumbnailAtIndex(0);                      // the first image's box ticked, as a click on it does

            // The only step answers Yes to the delete confirmation.
            using (Steps(() => Click(Message(), "Yes")))
            {
                Click(Field<Button>(browser, "bitmapButtonDelete"));
                // The browser is disabled while it deletes; it counts as done once the card has
                // one file fewer and the browser is enabled again.
                Assert.True(Pump(() => onCard().Length == count - 1 && browser.Enabled), "deleted");
            }
            Assert.DoesNotContain(chosen, onCard().Select(Path.GetFileName));
            // The list refreshes separately from the card, so it gets its own 5 second wait.
            Assert.True(Pump(() => view.ItemCount == count - 1, 5000), "the browser lists " + view.ItemCount + " of " + (count - 1));

            // The steps are: confirm on the format form, confirm the message, and then press the
            // final OK only once the card is empty.
            using (Steps(() => Click(Shown<FormatCard>(), StringTable.STR_FORMAT_CARD),
                         () => Click(Message(), "OK"),
                         () => onCard().Length == 0 && Click(Message(), "OK")))
            {
                Click(Field<Button>(browser, "bitmapButtonFormat"));
                Assert.True(Pump(() => onCard().Length == 0 && Shown<FormatCard>() == null), "formatted");
            }
            Assert.True(Pump(() => view.ItemCount == 0, 5000), "the browser lists " + view.ItemCount + " of 0");
        }

        [Fact]
        public void TheBrowserSortsAndSelectsItsThumbnails()
        {
            PutImagesOnCard(2);
            menu.showSelectAndDownload(menu, EventArgs.Empty);
            SelectedImageDownload browser = Application.OpenForms.OfType<SelectedImageDownload>().Single();
            CustomControl.ThumbnailView view = Field<CustomControl.ThumbnailView>(browser, "thumbnailView1");
            Func<List<ObjectItemInfo>> shown = () => Field<List<ObjectItemInfo>>(browser, "activeList");
            Assert.True(Pump(() => browser.Visible && view.ItemCount > 1), "the card's images");
            bool descending = AppSettings.Default.ThumbDescendingOrder;

            // The opposite of the saved order is applied first and the saved order second, so the
            // setting ends as it started.
            foreach (bool down in new[] { !descending, descending })
            {
                Field<ToolStripMenuItem>(browser, down ? "DescendingToolStripMenuItem" : "AscendingToolStripMenuItem").PerformClick();
                int[] numbers = shown().Select(i => i.ImageNumber).ToArray();
                // The list shown must already be in the order that was just chosen.
                Assert.Equal(down ? numbers.OrderByDescending(n => n) : numbers.OrderBy(n => n), numbers);
            }
            foreach (bool all in new[] { true, false })
            {
                Field<ToolStripMenuItem>(browser, all ? "MenuItemAll" : "MenuItemNotSelect").PerformClick();
                // Select all must tick every item, and select none must clear every item.
                Assert.All(shown(), i => Assert.Equal(all, Field<bool>(i.Incidental, "check")));
            }
            // The size buttons step the thumbnails down and back up.
            int size = view.ThumbnailImageSize;
            // The width of the first thumbnail item on screen, compared before and after each size
            // change.
            Func<int> width = () => All(view).OfType<CustomControl.ThumbnailItem>().First().Width;
            int wide = width();
            try
            {
                Assert.True(Click(Field<Control>(browser, "bitmapButtonSmall")) && Pump(() => view.ThumbnailImageSize < size && width() < wide), "smaller thumbnails");
                // One step down and one step up must bring both the setting and the width back to
                // their start values.
                Assert.True(Click(Field<Control>(browser, "bitmapButtonLarge")) && Pump(() => view.ThumbnailImageSize == size && width() == wide), "the size back");
            }
            finally { Properties.Settings.Default.ThumnailImageSize = size; }
        }

        [Fact]
        public void TheThumbnailViewScrollsWithNoRetrieveHandler()
        {
            // A bare view with no handler attached: a scroll event must not throw.
            using (CustomControl.ThumbnailView view = new CustomControl.ThumbnailView())
                Invoke(Field<HScrollBar>(view, "hScrollBar1"), "OnScroll", new ScrollEventArgs(ScrollEventType.SmallIncrement, 1));
        }
    }
}
