using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EDSDKLib;
using Xunit;
using static BellaLin.Tests.WindowsPump;

namespace BellaLin.Tests
{
    /// <summary>
    /// More of the jobs the start joins (issue 8): the set-up panel's registrations (picture style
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
            int next = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (next < steps.Length && steps[next]())
                    next++;
            };
            timer.Start();
            return timer;
        }

        static T Shown<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        /// <summary>Clicks once the button can be used; posted, so a dialog it opens does not hold up the steps.</summary>
        static bool Click(Control button)
        {
            if (button == null || !button.Visible || !button.Enabled)
                return false;
            button.BeginInvoke(new MethodInvoker(((IButtonControl)button).PerformClick));
            return true;
        }

        static bool Click(Form form, string text)
        {
            return form != null && Click(All(form).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == text));
        }

        static Form Message()
        {
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
        }

        /// <summary>A file dialog is open: the file name is typed in and the dialog answered.</summary>
        static bool ChooseFile(string path, string button = "Open")
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == button);
            if (dialog == null)
                return false;
            All(dialog).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            return Click(dialog, button);
        }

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
                CameraFactory.cleateModelID = 0;
            }
        }

        MainMenuSetupPanel SetUpPanel()
        {
            menu.Controls.OfType<CustomControl.BitmapButton>().Single(b => b.Text == StringTable.STR_CAMERA_SETTINGS).PerformClick();
            return menu.Controls.OfType<MainMenuSetupPanel>().Single();
        }

        static Control SetUpButton(MainMenuSetupPanel panel, string type)
        {
            return All(panel).OfType<CustomControl.PresentationButton>().Single(b => b.Tag != null && b.Tag.ToString() == type);
        }

        [Fact]
        public void APictureStyleFileIsRegisteredAsUserStyleOne()
        {
            string file = Path.Combine(saveFolder, "Test.PF3");
            using (CustomFileParser style = new CustomFileParser())
            {
                style.Create(file, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.Write);
                style.SetProperty(0x200, 0, "Start Style");
                style.SetProperty(0x4000100A, 0, "Test Copyright");
                Assert.Equal(EDSDK.EDS_ERR_OK, style.ReflectProperty());
            }
            CameraModel model = Field<CameraController>(menu, "controller").CameraModel;
            Func<PictureStyleFileDlg> dialog = Shown<PictureStyleFileDlg>;
            Func<Control, Control> page = d => Field<Control>(d, "userDef1UI");

            using (Steps(() => Click(dialog() == null ? null : Field<Button>(page(dialog()), "btnLoad")),
                         () => ChooseFile(file),
                         () => All(page(dialog())).OfType<ComboBox>().Single().Text == "Start Style" && Click(Field<Button>(dialog(), "btnOK")),
                         () => dialog() == null))
            {
                Click(SetUpButton(SetUpPanel(), "BTN_PICTURESTYLE_FILE"));
                Assert.True(Pump(() => model.PictureStyleUserParam1.szCaption == "Start Style"), "user style 1 read back: " + model.PictureStyleUserParam1.szCaption);
            }
            Assert.Equal(0x21u, model.PictureStyleUser1);
            Assert.True(Pump(() => dialog() == null));
        }

        [Fact]
        public void MusicIsConvertedAndRegisteredInTheCamera()
        {
            OpenModel(0x80000468);                               // CameraModelK468 takes background music
            string song = Path.Combine(saveFolder, "Test Song.wav");
            short[] tone = Enumerable.Range(0, 11025).Select(i => (short)(8000 * Math.Sin(i / 10.0))).ToArray();
            using (BinaryWriter w = new BinaryWriter(File.Create(song)))
            {
                // Half a second of 22050 Hz 16-bit mono: the camera wants 48000 Hz stereo.
                w.Write("RIFF".ToCharArray()); w.Write(36 + tone.Length * 2); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(22050); w.Write(44100); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(tone.Length * 2);
                foreach (short v in tone) w.Write(v);
            }
            AppSettings.Default.MusicListPath = song;            // the list kept from the last time
            AppSettings.Default.MusicListTitle = "Test Song";
            AppSettings.Default.MusicListSize = string.Empty;
            Func<Form> dialog = Shown<BGMSettingDlg>;

            using (Steps(() => Click(dialog() == null ? null : Field<Button>(dialog(), "buttonRegist")),
                         () => Click(Message(), "OK"),
                         () => Field<TextBox>(dialog(), "textBoxCameraList").Text.Contains("Test Song") && Click(Field<Button>(dialog(), "btnOK"))))
            {
                Click(SetUpButton(SetUpPanel(), "BTN_BGM"));
                Assert.True(Pump(() => File.Exists(Path.Combine(State, "music.txt")) && !Application.OpenForms.OfType<BGMSettingDlg>().Any()), "registered and listed by the camera");
            }

            Assert.Equal(new[] { "MUSIC_01.WAV Test Song" }, File.ReadAllLines(Path.Combine(State, "music.txt")));
            byte[] track = File.ReadAllBytes(Path.Combine(State, "music", "MUSIC_01.WAV"));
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
            using (Steps(() => dialog() != null && Field<TextBox>(dialog(), "textBoxTitle").Text == "Test Title",
                         () => read = Click(Field<Button>(dialog(), "buttonCancel"))))
            {
                Click(SetUpButton(panel, "BTN_IPTC"));
                Assert.True(Pump(() => read && dialog() == null), "read back");
            }
        }

        [Fact]
        public void DownloadByRatingTakesOnlyNewImagesOfTheChosenRatings()
        {
            PutImagesOnCard(2);
            string[] fresh = NewCardImages();
            File.WriteAllLines(Path.Combine(State, "ratings.txt"), fresh.Select((f, i) => (i == 0 ? 3 : 2) + " " + f.Substring(Card.Length + 1)));
            AppSettings.Default.AutoDownloadRating3 = true;
            AppSettings.Default.AutoDownloadRating1 = AppSettings.Default.AutoDownloadRating2 = AppSettings.Default.AutoDownloadRating4 = AppSettings.Default.AutoDownloadRating5 = false;
            AppSettings.Default.DownloadSource = (int)DownloadSettingDlg.autoDownloadSetting.AUTO_DOWNLOAD_RATING;

            menu.startDownload(menu, EventArgs.Empty);

            Assert.Equal(Saved(1), SavedFiles());
            Assert.Equal(fresh.Skip(1), NewCardImages());
        }
    }
}
