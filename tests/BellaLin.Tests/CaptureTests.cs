using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BellaLin;
using CustomControl;
using EDSDKLib;
using Xunit;

namespace BellaLin.Tests
{
    /// <summary>
    /// The remote-shooting window (issue 9) as BellaLin's start opens it from the launch action,
    /// against the camera stand-in. Forms need a display: run under xvfb-run with MONO_IOMAP=all.
    /// </summary>
    [Collection("camera")]
    public class CaptureTests : IDisposable
    {
        readonly string saveFolder = Path.Combine(Path.GetTempPath(), "bellalin-capture-" + Guid.NewGuid().ToString("N"));
        MainMenu menu;
        Capture capture;
        CameraController controller;

        public CaptureTests()
        {
            Directory.CreateDirectory(saveFolder);
            AppSettings.Default.SaveFolder = saveFolder;
            AppSettings.Default.SubFolderDownload = false;
            AppSettings.Default.AutoLaunchQuickPreview = false;
            AppSettings.Default.LaunchActionCapture = true;
            AppSettings.Default.LaunchActionMainMenu = AppSettings.Default.LaunchActionDownload = AppSettings.Default.LaunchActionSelectDownload = false;
            App.Instance.ShutDownDelay = false;
        }

        /// <summary>Starts BellaLin with the stand-in camera of the given model (null: the default).</summary>
        void Start(string model = null)
        {
            Environment.SetEnvironmentVariable("EDSDK_STANDIN_MODEL", model);
            menu = Program.Open(new string[0]);
            Assert.NotNull(menu);
            controller = (CameraController)typeof(MainMenu).GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
            menu.Show();
            Assert.True(Pump(() => (capture = Application.OpenForms.OfType<Capture>().FirstOrDefault()) != null && All<CustomControl.BitmapTabContorl>(capture).Any()));
            Pump(() => false, 1000);
        }

        public void Dispose()
        {
            if (capture != null && !capture.IsDisposed)
            {
                capture.Close();
                Pump(() => capture.IsDisposed, 10000);
            }
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Close();
            Pump(() => Application.OpenForms.Count == 0, 5000);
            Environment.SetEnvironmentVariable("EDSDK_STANDIN_MODEL", null);
            Directory.Delete(saveFolder, true);
        }

        static bool Pump(Func<bool> done, int ms = 20000)
        {
            DateTime until = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        static IEnumerable<T> All<T>(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T t)
                    yield return t;
                foreach (T inner in All<T>(c))
                    yield return inner;
            }
        }

        T Item<T>() where T : Control
        {
            return All<T>(capture).First();
        }

        uint Camera(uint id)
        {
            EDSDK.EdsGetPropertyData(controller.CameraModel.Camera, id, 0, out uint value);
            return value;
        }

        void Camera(uint id, uint value)
        {
            EDSDK.EdsSetPropertyData(controller.CameraModel.Camera, id, 0, 4, value);
            Pump(() => false, 300);
        }

        /// <summary>Acts on the next modal window of type T that shows (its modal loop keeps timers going).</summary>
        static Func<bool> OnModal<T>(Action<T> act) where T : Form
        {
            bool done = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && f.Visible);
                if (form == null) return;
                timer.Stop();
                act(form);
                done = true;
            };
            timer.Start();
            return () => done;
        }

        static void Invoke(object o, string method, params object[] args)
        {
            for (Type type = o.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo m = type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    m.Invoke(o, args);
                    return;
                }
            }
            throw new MissingMethodException(method);
        }

        /// <summary>A left click as the mouse makes it: focus, press, release, click.</summary>
        static void Click(Control control)
        {
            MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            control.Focus();
            Pump(() => false, 100);
            Invoke(control, "OnMouseDown", left);
            Invoke(control, "OnMouseUp", left);
            if (control is Button button)
                button.PerformClick();
        }

        string[] Shots()
        {
            return Directory.GetFiles(saveFolder, "*.JPG");
        }

        [Fact]
        public void TheLaunchActionOpensTheCaptureWindowAndItsMainMenuButtonGoesBack()
        {
            Start();
            Assert.True(capture.Visible);
            Assert.False(menu.Visible);

            Invoke(capture, "mainMenuButton_Click", capture, EventArgs.Empty);

            Assert.True(Pump(() => menu.Visible && capture.IsDisposed));
        }

        [Fact]
        public void TheShutterShootsAndTheShotLandsInTheSaveFolder()
        {
            Start();
            Camera(EDSDK.PropID_SaveTo, 2);        // to the PC

            Click(Item<TakePictureButton>());

            Assert.True(Pump(() => Shots().Length == 1));
        }

        /// <summary>Picks values in the item's pop-up, from its last button back, until the camera's property changes.</summary>
        void PickInPopUp(OLCItem item, uint id)
        {
            uint before = Camera(id);
            for (int k = 0; k < 12 && Camera(id) == before; k++)
            {
                int index = k;
                OnModal<Form>(popUp =>
                {
                    List<Button> buttons = All<Button>(popUp).Where(b => b.Visible && b.Enabled).ToList();
                    if (index < buttons.Count)
                        Click(buttons[buttons.Count - 1 - index]);
                    // A pick closes the pop-up once the camera has taken it; else it is closed here.
                    Pump(() => popUp.IsDisposed, 1500);
                    if (!popUp.IsDisposed)
                        popUp.Close();
                });
                item.showSettingDialog();
                Pump(() => Camera(id) != before, 1500);
            }
            Assert.True(Camera(id) != before, item.GetType().Name + " pop-up");
        }

        [Fact]
        public void EachShootingItemAndItsPopUpSetTheCamerasProperty()
        {
            Start();
            Camera(EDSDK.PropID_AEModeSelect, EDSDK.AEMode_Manual);
            var items = new Dictionary<Type, uint>
            {
                { typeof(OLCTv), EDSDK.PropID_Tv }, { typeof(OLCAv), EDSDK.PropID_Av }, { typeof(OLCIso), EDSDK.PropID_ISOSpeed },
                { typeof(OLCExposureCompAEBracket), EDSDK.PropID_ExposureCompensation }, { typeof(OLCMeteringMode), EDSDK.PropID_MeteringMode },
                { typeof(OLCAFMode), EDSDK.PropID_AFMode }, { typeof(OLCDriveMode), EDSDK.PropID_DriveMode }, { typeof(OLCImageQuality), EDSDK.PropID_ImageQuality },
                { typeof(OLCWhiteBalance), EDSDK.PropID_WhiteBalance }, { typeof(OLCMirrorUp), 0x01000438u }, { typeof(OLCSave), EDSDK.PropID_SaveTo },
                { typeof(OLCAEMode), EDSDK.PropID_AEModeSelect },
            };
            foreach (var pair in items)
            {
                OLCItem item = All<OLCItem>(capture).First(i => i.GetType() == pair.Key);
                Assert.True(item.Visible && item.Enabled, pair.Key.Name);
                uint before = Camera(pair.Value);
                if (item.canNext())
                {
                    item.next();
                    Assert.True(Pump(() => Camera(pair.Value) != before), pair.Key.Name + " next");
                }
                PickInPopUp(item, pair.Value);
            }
        }

        [Fact]
        public void PcTimerShootingShootsOnItsSchedule()
        {
            Start();
            Camera(EDSDK.PropID_SaveTo, 2);
            AppSettings.Default.DelayTimeMinute = AppSettings.Default.DelayTimeSecond = "00";
            AppSettings.Default.UseInterval = true;
            AppSettings.Default.IntervalTimeMinute = "00";
            AppSettings.Default.IntervalTimeSecond = "05";
            AppSettings.Default.ShootingCount = "2";
            OnModal<TimerShootingSetting>(dialog => All<Button>(dialog).Single(b => b.DialogResult == DialogResult.OK).PerformClick());

            Invoke(capture, "timerButton_Click", capture, EventArgs.Empty);

            Assert.True(Pump(() => Shots().Length == 1, 3000));
            Assert.True(Pump(() => Shots().Length == 2, 8000));
        }

        static T Field<T>(object o, string name)
        {
            for (Type type = o.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo f = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        [Fact]
        public void LiveViewShowsTheCamerasFramesAndDrivesTheCamera()
        {
            Start();
            EvfImageEventArgs frame = null;
            int frames = 0;
            controller.CameraModel.EvfImageCreated += (s, e) => { frame = e; frames++; };

            Field<Button>(capture, "liveViewButton").PerformClick();
            LiveView liveView = Application.OpenForms.OfType<LiveView>().Single();
            Assert.True(Pump(() => frames > 3));
            LvFitPanel fit = Field<LvFitPanel>(liveView, "lvFitPanel");
            Assert.True(Pump(() => Field<PictureBox>(fit, "pictureBox").Image != null));

            // Focus drive moves the lens off focus; AF brings it back.
            LvFocusPanel focus = Field<LvFocusPanel>(Field<LVControlPanel>(liveView, "lvCtrlPanel"), "focusPanel");
            Field<Button>(focus, "btnNear3").PerformClick();
            Assert.True(Pump(() => frame.FocusInfo.focusPoint[0].justFocus == 0));
            Field<LVControlPanel>(liveView, "lvCtrlPanel").AfOn();
            Assert.True(Pump(() => frame.FocusInfo.focusPoint[0].justFocus == 1));
            Field<LVControlPanel>(liveView, "lvCtrlPanel").AfOff();

            // A double click away from the AF frame puts the zoom frame there and zooms in.
            PictureBox picture = Field<PictureBox>(fit, "pictureBox");
            Invoke(fit, "pictureBox_MouseDoubleClick", fit, new MouseEventArgs(MouseButtons.Left, 2, picture.Width / 4, picture.Height / 2, 0));
            Assert.True(Pump(() => frame.ZoomFactor == 5));
            Assert.True(Pump(() => Field<LvZoomPanel>(liveView, "lvZoomPanel").Visible));

            // Click white balance, the movie button and the level.
            liveView.clickWhiteBalance(100, 100);
            Assert.True(Pump(() => Camera(EDSDK.PropID_Evf_WhiteBalance) == EDSDK.WhiteBalance_Click));
            Invoke(fit, "btnRec_Click", fit, EventArgs.Empty);
            Assert.True(Pump(() => Field<uint>(fit, "recordStatus") == 4 && Camera(EDSDK.PropID_Record) == 4));
            Invoke(fit, "btnRec_Click", fit, EventArgs.Empty);
            Assert.True(Pump(() => Field<uint>(liveView, "recordStatus") == 0 && Camera(EDSDK.PropID_Record) == 0));

            liveView.Close();
            Assert.True(Pump(() => liveView.IsDisposed));
            Assert.Equal(0u, Camera(EDSDK.PropID_Evf_OutputDevice) & 2);
        }

        [Fact]
        public void TheThumbnailBrowserOpensTheCaptureWindow()
        {
            AppSettings.Default.LaunchActionCapture = false;
            AppSettings.Default.LaunchActionMainMenu = true;
            menu = Program.Open(new string[0]);
            menu.Show();
            Assert.True(Pump(() => menu.Visible));
            menu.showSelectAndDownload(menu, EventArgs.Empty);
            SelectedImageDownload browser = Application.OpenForms.OfType<SelectedImageDownload>().Single();
            Assert.True(Pump(() => browser.Visible));

            Field<ToolStripMenuItem>(browser, "MenuItemWindow").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == StringTable.STR_REMOTE_SHOOTING).PerformClick();

            Assert.True(Pump(() => Application.OpenForms.OfType<Capture>().Any(c => c.Visible) && browser.IsDisposed));
        }

        [Fact]
        public void ABulbExposureLastsFromOnePressOfTheShutterToTheNext()
        {
            Start();
            Camera(EDSDK.PropID_SaveTo, 2);
            Camera(EDSDK.PropID_AEModeSelect, EDSDK.AEMode_Manual);
            Camera(EDSDK.PropID_Tv, EDSDK.TvValue.BULB);
            Assert.True(Pump(() => controller.CameraModel.IsBulbMode));

            Click(Item<TakePictureButton>());
            Assert.True(Pump(() => controller.CameraModel.IsBulb));
            Click(Item<TakePictureButton>());

            Assert.True(Pump(() => !controller.CameraModel.IsBulb && Shots().Length == 1));
        }

        [Fact]
        public void TheMovieSwitchTurnsTheCamerasMovieModeOnAndOff()
        {
            Start();
            BitmapButton movie = Field<BitmapButton>(capture, "movieButton");
            Assert.True(movie.Visible);

            movie.PerformClick();
            Assert.True(Pump(() => controller.CameraModel.MovieSwStatus == CameraModel.kMovieSwStatus_On));
            movie.PerformClick();
            Assert.True(Pump(() => controller.CameraModel.MovieSwStatus == CameraModel.kMovieSwStatus_Off));
        }

        /// <summary>Clicks each enabled menu item of the settings tabs; returns the windows they opened (closed again).</summary>
        List<string> OpenEachSettingsItem()
        {
            List<string> opened = new List<string>();
            foreach (MenuItemBase item in All<MenuItemBase>(capture).Where(i => i.Tag != null && i.Enabled).ToList())
            {
                Form[] before = Application.OpenForms.Cast<Form>().ToArray();
                Form window = null;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    window = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && !before.Contains(f));
                    if (window == null) return;
                    timer.Stop();
                    opened.Add(window.GetType().Name);
                    window.Close();
                };
                timer.Start();
                Invoke(item, "OnClick", EventArgs.Empty);
                Pump(() => window != null, 3000);
                timer.Stop();
                Pump(() => false, 300);
            }
            return opened;
        }

        [Fact]
        public void TheSettingsTabsOpenTheirDialogs()
        {
            Start();

            List<string> opened = OpenEachSettingsItem();

            string[] expected = { "MovieFuncSetting", "ColorFilterSettingDlg", "CustomPictureSettingDlg", "ColorModeDlg", "HdrSettingDlg",
                "StroboSettingK269", "DisplaySimulationSetting", "HdrClogViewAssistSettingDlg", "FacePriorityAESettingDlg", "CinemaViewSettingDlg",
                "DigitalTeleconSettingDlg", "FlickerlessSettingDlg", "FocusBracketSettingDlg", "LiveViewResolutionSettingDlg" };
            Assert.Empty(expected.Except(opened));
        }

        [Fact]
        public void OnABodyWithThemTheCameraTimersMyMenuAndTheGpsLogRun()
        {
            Start("K349");      // in-camera interval timer, bulb timer, My Menu, GPS logger
            Camera(EDSDK.PropID_SaveTo, 2);

            // The in-camera interval timer: chosen in the select dialog, started and stopped in its own.
            bool started = false, stopped = false;
            OnModal<TimerShootingSelectDlg>(select =>
            {
                OnModal<TimerShootingInCameraDlg>(inCamera =>
                {
                    Click(Field<Button>(inCamera, "button_start"));
                    started = Pump(() => controller.CameraModel.IntervalTimerState != 0 && Field<Button>(inCamera, "button_stop").Enabled);
                    Click(Field<Button>(inCamera, "button_stop"));
                    stopped = Pump(() => controller.CameraModel.IntervalTimerState == 0 && controller.CameraModel.IntervalTimerSetting.setting == 0);
                    inCamera.Close();
                });
                Click(Field<Button>(select, "btnCameraFunc"));
            });
            Invoke(capture, "timerButton_Click", capture, EventArgs.Empty);
            Assert.True(started && stopped);

            // The settings tabs' dialogs of this body: the bulb timer and My Menu among them.
            Assert.Contains("BulbTimerSettingDlg", OpenEachSettingsItem());

            // My Menu: an entry added in the editor goes to the camera.
            int[] before = controller.CameraModel.MyMenu;
            Func<bool> edited = OnModal<MyMenuEditor>(editor =>
            {
                ListView items = Field<ListView>(editor, "listViewItems");
                Pump(() => items.Items.Count > 0);
                items.Items[items.Items.Count - 1].Selected = true;
                Invoke(editor, "buttonLeft_Click", editor, EventArgs.Empty);
                Invoke(editor, "buttonSet_Click", editor, EventArgs.Empty);
                Pump(() => controller.CameraModel.MyMenu != before);
                editor.Close();
            });
            Invoke(Field<MenuItemBase>(Field<MyMenu>(capture, "myMenu"), "menuItem1"), "OnClick", EventArgs.Empty);
            Assert.True(Pump(edited));
            Assert.NotEqual(before, controller.CameraModel.MyMenu);

            // The GPS log files on the card come to the PC.
            string state = Environment.GetEnvironmentVariable("EDSDK_STANDIN_STATE") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".edsdk-standin");
            string log = Path.Combine(Environment.GetEnvironmentVariable("EDSDK_STANDIN_CARD") ?? Path.Combine(state, "card"), "GPS", "T0001.LOG");
            string copied = Path.Combine(Path.GetTempPath(), "GpsLogFiles", "T0001.LOG");
            Directory.CreateDirectory(Path.GetDirectoryName(log));
            File.WriteAllText(log, "$GPGGA,000000,3540.0000,N,13945.0000,E,1,08,1.0,10.0,M,,M,,*00");
            File.Delete(copied);

            Field<BitmapButton>(capture, "gpsButton").PerformClick();       // the dialog closes itself when done

            Assert.True(File.Exists(copied));
            Directory.Delete(Path.GetDirectoryName(log), true);
        }

        [Fact]
        public void TheBuiltInFlashPopsUpFromTheFlashTab()
        {
            Start("K287");      // a body with a built-in flash

            MenuItemBase popUp = All<MenuItemBase>(capture).Single(i => CameraTab2.MenuList.StroboPopup.Equals(i.Tag));
            Invoke(popUp, "OnClick", EventArgs.Empty);

            Assert.True(Pump(() => Item<OLCFlashCharging>().Visible));
        }

        [Fact]
        public void VrSettingsOpenWithAVrLensAttached()
        {
            Environment.SetEnvironmentVariable("EDSDK_STANDIN_LENS", "vr");
            try
            {
                Start();
                Assert.Contains("VRSettingDlg", OpenEachSettingsItem());
            }
            finally
            {
                Environment.SetEnvironmentVariable("EDSDK_STANDIN_LENS", null);
            }
        }
    }
}
