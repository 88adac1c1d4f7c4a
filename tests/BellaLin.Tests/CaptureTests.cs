/*
 * Starts BellaLin with its launch action set to the remote-shooting window and drives that window,
 * its live view and its pop-ups against the camera behind EDSDK. Results are checked on camera
 * properties, in the model and controller, and as JPG files in a save folder made for each test.
 * The constructor sets the app settings every test relies on. Start sets the model class, opens
 * the program, takes the main menu's controller by reflection and waits for the capture window and
 * its tabs. Dispose puts the camera back from bulb and zoom, closes the windows, calls
 * Program.Close and deletes the folder. OnModal arms a timer before any call that blocks in a
 * modal window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BellaLin;
using CustomControl;
using EDSDKLib;
using Xunit;
using static BellaLin.Tests.WindowsPump;

namespace BellaLin.Tests
{
    /// <summary>
    /// The remote-shooting window as BellaLin's start opens it from the launch action,
    /// against the camera stand-in; a body's own functions (interval timer, GPS, flash pop-up) through the model class
    /// CameraFactory.cleateModelID picks. Forms need a display: run under xvfb-run with MONO_IOMAP=all.
    /// </summary>
    [Collection("camera")]
    public class CaptureTests : IDisposable
    {
        const uint K349 = 0x80000349, K408 = 0x80000408;
        /// <summary>
        /// xUnit builds a class instance for each test, so each test gets its own folder. The
        /// constructor creates it and Dispose deletes it.
        /// </summary>
        readonly string saveFolder = Path.Combine(Path.GetTempPath(), "bellalin-capture-" + Guid.NewGuid().ToString("N"));
        MainMenu menu;
        Capture capture;
        /// <summary>
        /// Stays null in tests that never call Start, and Dispose then skips the camera reset.
        /// </summary>
        CameraController controller;

        public CaptureTests()
        {
            Directory.CreateDirectory(saveFolder);
            // Downloads go straight into saveFolder, with no subfolders and no preview. Shots
            // searches only the folder's top level.
            AppSettings.Default.SaveFolder = saveFolder;
            AppSettings.Default.SubFolderDownload = false;
            AppSettings.Default.AutoLaunchQuickPreview = false;
            // Only the capture window is opened at launch.
            AppSettings.Default.LaunchActionCapture = true;
            AppSettings.Default.LaunchActionMainMenu = AppSettings.Default.LaunchActionDownload = AppSettings.Default.LaunchActionSelectDownload = false;
            App.Instance.ShutDownDelay = false;
        }

        /// <summary>Starts BellaLin on the stand-in camera, as the given model class (0: the camera's own).</summary>
        void Start(uint model = 0)
        {
            // Set before Program.Open, which builds the model.
            CameraFactory.cleateModelID = model;
            menu = Program.Open(new string[0]);
            Assert.NotNull(menu);
            // Read by reflection, because the main menu keeps its controller in a private field.
            controller = (CameraController)typeof(MainMenu).GetField("controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(menu);
            menu.Show();
            // capture is assigned inside the condition. The wait also needs a BitmapTabContorl in
            // it, with the name spelled as the class spells it.
            Assert.True(Pump(() => (capture = Application.OpenForms.OfType<Capture>().FirstOrDefault()) != null && All(capture).OfType<CustomControl.BitmapTabContorl>().Any()));
            Pump(() => false, 1000);
        }

        public void Dispose()
        {
            // Skipped when no camera was opened, since Camera goes through the controller.
            if (controller != null)
            {
                // The camera keeps its settings between tests: back from bulb and zoom.
                Camera(EDSDK.PropID_Tv, 0x70);
                Camera(EDSDK.PropID_Evf_Zoom, 1);
            }
            // Some tests have already taken the window down, for example by going back to the main
            // menu.
            if (capture != null && !capture.IsDisposed)
            {
                capture.Close();
                // Up to ten seconds: a window with an open session can wait on the camera's queue
                // before it goes.
                Pump(() => capture.IsDisposed, 10000);
            }
            // ToArray copies the list, because each Close changes Application.OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Close();
            Pump(() => Application.OpenForms.Count == 0, 5000);
            Program.Close();
            // The model class is reset, and the folder is deleted with all the shots in it.
            CameraFactory.cleateModelID = 0;
            Directory.Delete(saveFolder, true);
        }

        T Item<T>() where T : Control
        {
            // The first control of type T anywhere under the capture window.
            return All(capture).OfType<T>().First();
        }

        uint Camera(uint id)
        {
            // Reads a 4-byte value at param 0.
            EDSDK.EdsGetPropertyData(controller.CameraModel.Camera, id, 0, out uint value);
            return value;
        }

        void Camera(uint id, uint value)
        {
            // Every write is followed by a 300 ms pump, so the app has time to react before the
            // caller's next step.
            EDSDK.EdsSetPropertyData(controller.CameraModel.Camera, id, 0, 4, value);
            Pump(() => false, 300);
        }

        /// <summary>Acts on the next modal window of type T that shows (its modal loop keeps timers going).</summary>
        static Func<bool> OnModal<T>(Action<T> act) where T : Form
        {
            // The caller gets the done flag as a function. It can pump on it, or check it once the
            // blocking call has returned.
            bool done = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Only modal, visible windows are taken, so the capture window and other open
                // forms are passed over.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && f.Visible);
                if (form == null) return;
                // Stopped before act, because act may open another modal window and block this
                // tick. A still-running timer would fire into it again.
                timer.Stop();
                act(form);
                done = true;
            };
            timer.Start();
            return () => done;
        }

        /// <summary>A left click as the mouse makes it: focus, press, release, click.</summary>
        static void Click(Control control)
        {
            MouseEventArgs left = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            // Focus comes first and is given 100 ms, as a real press focuses the control before
            // its button events.
            control.Focus();
            Pump(() => false, 100);
            Invoke(control, "OnMouseDown", left);
            Invoke(control, "OnMouseUp", left);
            // Buttons also get PerformClick, so their Click is raised.
            if (control is Button button)
                button.PerformClick();
        }

        string[] Shots()
        {
            // Top-level JPG files only.
            return Directory.GetFiles(saveFolder, "*.JPG");
        }

        [Fact]
        public void TheLaunchActionOpensTheCaptureWindowAndItsMainMenuButtonGoesBack()
        {
            Start();
            Assert.True(capture.Visible);
            Assert.False(menu.Visible);

            // The private handler is called by reflection, with the window as sender.
            Invoke(capture, "mainMenuButton_Click", capture, EventArgs.Empty);

            // The main menu shows again and the capture window is gone.
            Assert.True(Pump(() => menu.Visible && capture.IsDisposed));
        }

        [Fact]
        public void ASessionNotOpenWarningWhileTheWindowClosesUnlocksTheCamera()
        {
            Start();
            CameraModel model = controller.CameraModel;
            // Takes the UI lock once through the controller, as a camera command does.
            controller.actionPerformed("UILock", new UILockedEventArgs());
            Assert.True(Pump(() => model.UILockCount == 1));

            capture.Close();                    // the session is open: the window waits for the camera's queue
            // The session warning arrives while the window is closing.
            controller.actionPerformed("Warning", new WarningEventArgs(EDSDK.EDS_ERR_SESSION_NOT_OPEN));

            // The lock must be released by the warning, or the window would wait on it.
            Assert.True(Pump(() => model.UILockCount == 0));
        }

        [Fact]
        public void LiveViewRunsAfterTheTimerSettingWasCancelled()
        {
            Start();
            // Armed first, because timerButton_Click blocks in the timer dialog until Cancel
            // closes it.
            OnModal<TimerShootingSetting>(dialog => All(dialog).OfType<Button>().Single(b => b.DialogResult == DialogResult.Cancel).PerformClick());
            Invoke(capture, "timerButton_Click", capture, EventArgs.Empty);

            Field<Button>(capture, "liveViewButton").PerformClick();

            // Single fails unless exactly one live view window is open.
            LiveView liveView = Application.OpenForms.OfType<LiveView>().Single();
            // A first frame must be shown after the cancelled timer setting.
            Assert.True(Pump(() => Field<PictureBox>(Field<LvFitPanel>(liveView, "lvFitPanel"), "pictureBox").Image != null));
        }

        [Fact]
        public void TheMainMenuButtonWithLiveViewOpenGoesBackToTheMainMenu()
        {
            Start();
            Field<Button>(capture, "liveViewButton").PerformClick();
            LiveView liveView = Application.OpenForms.OfType<LiveView>().Single();
            Assert.True(Pump(() => Field<PictureBox>(Field<LvFitPanel>(liveView, "lvFitPanel"), "pictureBox").Image != null));
            // Live view has ended before the window is taken down (the camera's events from its end
            // find the window's items); a frame download reports on the camera's thread meanwhile.
            Exception reported = null;
            bool liveViewEndedFirst = false;
            // The live view button's Disposed event marks the moment the window's items are torn
            // down. By then the live view must already be disposed.
            Field<Button>(capture, "liveViewButton").Disposed += (s, e) =>
            {
                liveViewEndedFirst = liveView.IsDisposed;
                // A separate thread plays the camera's thread for the report. Join keeps the
                // teardown waiting until notifyError has returned, and any exception it threw is
                // kept for the assert.
                Thread camera = new Thread(() =>
                {
                    try { controller.CameraModel.notifyError(new BellaLin.ErrorEventArgs(EDSDK.EDS_ERR_OK)); }
                    catch (Exception x) { reported = x; }
                });
                camera.Start();
                camera.Join();
            };

            // Clicked twice: the second click comes while live view is ending.
            Invoke(capture, "mainMenuButton_Click", capture, EventArgs.Empty);
            Invoke(capture, "mainMenuButton_Click", capture, EventArgs.Empty);

            Assert.True(Pump(() => menu.Visible && capture.IsDisposed && liveView.IsDisposed));
            Assert.Null(reported);
            Assert.True(liveViewEndedFirst);
        }

        [Fact]
        public void TheShutterShootsAndTheShotLandsInTheSaveFolder()
        {
            Start();
            Camera(EDSDK.PropID_SaveTo, EDSDK.kEdsSaveTo_Host_Only);        // to the PC

            // The shot is released with a click on the shutter button.
            Click(Item<TakePictureButton>());

            // Exactly one file lands in the save folder.
            Assert.True(Pump(() => Shots().Length == 1));
        }

        /// <summary>Picks values in the item's pop-up, from its last button back, until the camera's property changes.</summary>
        void PickInPopUp(OLCItem item, uint id)
        {
            uint before = Camera(id);
            // At most 12 tries, ending as soon as the property changes. Try k clicks the k-th
            // enabled button from the end: k = 0 clicks the last and k = 1 the one before it.
            for (int k = 0; k < 12 && Camera(id) == before; k++)
            {
                // A for loop has one k shared by all its iterations, and the lambda runs later in
                // a timer tick, so each try keeps its own copy.
                int index = k;
                // Armed before showSettingDialog, which blocks while the pop-up is open.
                OnModal<Form>(popUp =>
                {
                    List<Button> buttons = All(popUp).OfType<Button>().Where(b => b.Visible && b.Enabled).ToList();
                    // When there are fewer enabled buttons than index, nothing is clicked and the
                    // pop-up is only closed.
                    if (index < buttons.Count)
                        Click(buttons[buttons.Count - 1 - index]);
                    // A pick closes the pop-up once the camera has taken it; else it is closed here.
                    Pump(() => popUp.IsDisposed, 1500);
                    if (!popUp.IsDisposed)
                        popUp.Close();
                });
                item.showSettingDialog();
                // Each try gets up to 1.5 s for the camera to change.
                Pump(() => Camera(id) != before, 1500);
            }
            Assert.True(Camera(id) != before, item.GetType().Name + " pop-up");
        }

        [Fact]
        public void EachShootingItemAndItsPopUpSetTheCamerasProperty()
        {
            Start();
            // Manual mode is set first. Each item below must then be visible and enabled.
            Camera(EDSDK.PropID_AEModeSelect, EDSDK.AEMode_Manual);
            var items = new Dictionary<Type, uint>
            {
                { typeof(OLCTv), EDSDK.PropID_Tv }, { typeof(OLCAv), EDSDK.PropID_Av }, { typeof(OLCIso), EDSDK.PropID_ISOSpeed },
                { typeof(OLCExposureCompAEBracket), EDSDK.PropID_ExposureCompensation }, { typeof(OLCMeteringMode), EDSDK.PropID_MeteringMode },
                { typeof(OLCAFMode), EDSDK.PropID_AFMode }, { typeof(OLCDriveMode), EDSDK.PropID_DriveMode }, { typeof(OLCImageQuality), EDSDK.PropID_ImageQuality },
                { typeof(OLCWhiteBalance), EDSDK.PropID_WhiteBalance }, { typeof(OLCMirrorUp), EDSDK.PropID_MirrorUpSetting }, { typeof(OLCSave), EDSDK.PropID_SaveTo },
                { typeof(OLCAEMode), EDSDK.PropID_AEModeSelect },
            };
            foreach (var pair in items)
            {
                OLCItem item = All(capture).OfType<OLCItem>().First(i => i.GetType() == pair.Key);
                Assert.True(item.Visible && item.Enabled, pair.Key.Name);
                uint before = Camera(pair.Value);
                // Items that can step are also checked with next, before their pop-up.
                if (item.canNext())
                {
                    item.next();
                    Assert.True(Pump(() => Camera(pair.Value) != before), pair.Key.Name + " next");
                }
                PickInPopUp(item, pair.Value);
            }
        }

        [Fact]
        public void ARightClickOnAShootingItemRaisesMouseClickOnce()
        {
            // A bare form with a new item, without any camera.
            using (Form form = new Form())
            {
                OLCItem item = new OLCItem();
                form.Controls.Add(item);
                form.Show();
                int clicks = 0;
                item.MouseClick += (s, e) => clicks++;
                // The right button pressed and released over the item (WM_RBUTTONDOWN, WM_RBUTTONUP).
                Invoke(item, "WndProc", Message.Create(item.Handle, 0x204, (IntPtr)2, (IntPtr)0x50005));
                Invoke(item, "WndProc", Message.Create(item.Handle, 0x205, IntPtr.Zero, (IntPtr)0x50005));
                // The down and up pair must raise MouseClick exactly once.
                Assert.Equal(1, clicks);
            }
        }

        [Fact]
        public void TheSaveToItemGivesUpWhenTheCameraKeepsRefusingIt()
        {
            Start();
            // The camera refuses every save-to write (not supported) until the end of the test.
            object camera = typeof(EDSDK).GetField("cam", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The camera object's public ReadOnly set makes writes to its listed properties fail.
            // SaveTo is added here and removed in finally.
            HashSet<uint> readOnly = (HashSet<uint>)camera.GetType().GetField("ReadOnly").GetValue(camera);
            readOnly.Add(EDSDK.PropID_SaveTo);
            OLCSave save = Item<OLCSave>();
            uint result = 0;
            // Runs on its own thread, so a call that keeps retrying cannot hang the test. The Join
            // bounds it to 5 s.
            Thread user = new Thread(() => result = save.setValueSync(EDSDK.kEdsSaveTo_Host_Only));
            try
            {
                user.Start();
                Assert.True(user.Join(5000), "setValueSync still retrying");
                // The camera's refusal must come back as the result.
                Assert.Equal(EDSDK.EDS_ERR_NOT_SUPPORTED, result);
            }
            finally
            {
                // Removed even on failure, so later tests can write SaveTo. The second Join gives
                // a still-running call time to finish.
                readOnly.Remove(EDSDK.PropID_SaveTo);
                user.Join(5000);
            }
        }

        [Fact]
        public void PcTimerShootingShootsOnItsSchedule()
        {
            Start();
            Camera(EDSDK.PropID_SaveTo, EDSDK.kEdsSaveTo_Host_Only);
            // No delay, a 5-second interval and 2 shots.
            AppSettings.Default.DelayTimeMinute = AppSettings.Default.DelayTimeSecond = "00";
            AppSettings.Default.UseInterval = true;
            AppSettings.Default.IntervalTimeMinute = "00";
            AppSettings.Default.IntervalTimeSecond = "05";
            AppSettings.Default.ShootingCount = "2";
            // OK in the timer dialog accepts these settings and starts the schedule.
            OnModal<TimerShootingSetting>(dialog => All(dialog).OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick());

            Invoke(capture, "timerButton_Click", capture, EventArgs.Empty);

            // With no delay, the first file must come within 3 s.
            Assert.True(Pump(() => Shots().Length == 1, 3000));
            DateTime first = DateTime.Now;
            Assert.True(Pump(() => Shots().Length == 2, 8000));
            // The second file must follow 5 s after the first, between 3.5 and 7 s after it was
            // seen. The range allows for when each file was noticed.
            Assert.InRange((DateTime.Now - first).TotalSeconds, 3.5, 7);
        }

        [Fact]
        public void TheTimerSettingTurnsItsBoxesIntoTheSchedule()
        {
            // 01 minutes and 30 seconds should become a delay of 90 seconds.
            AppSettings.Default.DelayTimeMinute = "01";
            AppSettings.Default.DelayTimeSecond = "30";
            AppSettings.Default.UseInterval = true;
            AppSettings.Default.IntervalTimeMinute = "00";
            AppSettings.Default.IntervalTimeSecond = "07";
            AppSettings.Default.ShootingCount = "3";
            CameraController offline = new CameraController(new CameraModelUnknown { AvailableShots = 999 });     // no camera: commands only queue
            // Each call makes a fresh dialog on the offline controller.
            TimerShootingSetting Setting()
            {
                TimerShootingSetting made = new TimerShootingSetting();
                made.SetCameraCotroller(offline);
                return made;
            }
            using (TimerShootingSetting setting = Setting())
            {
                setting.Show();
                // The dialog reads its boxes when it closes with OK.
                setting.DialogResult = DialogResult.OK;
                setting.Close();
                // 1 * 60 + 30 = 90.
                Assert.Equal(90, setting.DelayTimeSecond);
                Assert.Equal(7, setting.IntervalTimeSecond);
                Assert.Equal(3, setting.ShootingCount);
            }

            // Without the interval: one shot. An interval under 5 s is refused with a message.
            AppSettings.Default.UseInterval = false;
            using (TimerShootingSetting setting = Setting())
            {
                setting.Show();
                setting.DialogResult = DialogResult.OK;
                setting.Close();
                // Without the interval, the interval is 0 and the count is 1, whatever the stored
                // count says.
                Assert.Equal(0, setting.IntervalTimeSecond);
                Assert.Equal(1, setting.ShootingCount);
            }
            AppSettings.Default.UseInterval = true;
            // 4 seconds, under the 5-second minimum.
            AppSettings.Default.IntervalTimeSecond = "04";
            using (TimerShootingSetting setting = Setting())
            {
                setting.Show();
                setting.DialogResult = DialogResult.OK;
                // Armed before Close, because the refusal message shows during Close.
                Func<bool> refused = OnModal<Form>(message => message.Close());
                setting.Close();
                Assert.True(Pump(refused, 5000));
                // The refused dialog stays open.
                Assert.True(setting.Visible);
            }
        }

        [Fact]
        public void TheCompensationPopUpOfABodyWithoutBracketingRedrawsItsScaleOnAChange()
        {
            Start(0xFFFFFFFE);                                              // the model class of an unknown camera: no AE bracketing
            Camera(EDSDK.PropID_ExposureCompensation, 0);
            Image shown = null, redrawn = null;
            // Read from the pop-up's scale_shift_1 field.
            int stop = 0;
            Func<bool> done = OnModal<OLCSetExposureComp>(popUp =>
            {
                PictureBox scale = Field<PictureBox>(popUp, "CompAebDispArea");
                shown = scale.Image;
                Camera(EDSDK.PropID_ExposureCompensation, 0x08);           // +1, set on the camera
                // Read right after the camera change, which Camera follows with a 300 ms pump.
                redrawn = scale.Image;
                stop = Field<int>(popUp, "scale_shift_1");
                popUp.Close();
            });
            // Blocks until the pop-up closes, so done is checked once, without pumping.
            Item<OLCExposureCompAEBracket>().showSettingDialog();
            Assert.True(done());
            Assert.NotNull(redrawn);
            Assert.NotSame(shown, redrawn);
            Assert.Equal(30, stop);                                         // one stop on the 3-stop scale image
        }

        [Fact]
        public void TheItemsStepThroughTheCamerasOwnListOfValues()
        {
            Start();
            Camera(EDSDK.PropID_AEModeSelect, EDSDK.AEMode_Manual);
            var items = new Dictionary<Type, uint>
            {
                { typeof(OLCTv), EDSDK.PropID_Tv }, { typeof(OLCAv), EDSDK.PropID_Av }, { typeof(OLCIso), EDSDK.PropID_ISOSpeed },
                { typeof(OLCExposureCompAEBracket), EDSDK.PropID_ExposureCompensation }, { typeof(OLCMeteringMode), EDSDK.PropID_MeteringMode },
                { typeof(OLCDriveMode), EDSDK.PropID_DriveMode },
            };
            foreach (var pair in items)
            {
                OLCItem item = All(capture).OfType<OLCItem>().First(i => i.GetType() == pair.Key);
                // The item's own list of values, compared with the camera's below.
                PropertyList<uint> list = Field<PropertyList<uint>>(item, "propertyList");
                EDSDK.EdsGetPropertyDesc(controller.CameraModel.Camera, pair.Value, out EDSDK.EdsPropertyDesc desc);
                // Only the first NumElements entries of PropDesc are valid.
                List<uint> values = desc.PropDesc.Take(desc.NumElements).Select(v => (uint)v).ToList();
                // At least three values, so the first, the second and the last are three different
                // steps.
                Assert.True(values.Count > 2, pair.Key.Name);
                Assert.Equal(values, list.AvailableList);

                // Starts from the first value. With values a, b and c, next must give b and last
                // must give c.
                Camera(pair.Value, values[0]);
                Assert.True(Pump(() => list.CurrentValue == values[0]), pair.Key.Name);
                item.next();
                Assert.True(Pump(() => Camera(pair.Value) == values[1]), pair.Key.Name + " next");
                item.last();
                Assert.True(Pump(() => Camera(pair.Value) == values[values.Count - 1]), pair.Key.Name + " last");
            }
        }

        /// <summary>
        /// Double-clicks the live view picture at the given share of the shown image; gives the camera's zoom
        /// position afterwards and where a 1200 x 800 frame (the stand-in's 5x frame on its 6000 x 4000
        /// sensor) centred on that point would start, within the width of two screen pixels.
        /// </summary>
        void ZoomAt(LvFitPanel fit, double across, double down, out EDSDK.EdsPoint position, out EDSDK.EdsPoint expected, out int tolerance)
        {
            PictureBox picture = Field<PictureBox>(fit, "pictureBox");
            Size image = picture.Image.Size;
            // The image is taken to be scaled to fit with one scale for both axes and centred,
            // with left and top as its margins. For example, a 600 x 400 image in an 800 x 600 box
            // gets scale 1.333: it is drawn 800 x 533, with left 0 and top 33.
            float scale = Math.Min((float)picture.ClientSize.Width / image.Width, (float)picture.ClientSize.Height / image.Height);
            float left = (picture.ClientSize.Width - image.Width * scale) / 2, top = (picture.ClientSize.Height - image.Height * scale) / 2;
            // The point at the given share of the drawn image. In the example above, across 0.25
            // gives x = 200.
            int x = (int)(left + image.Width * scale * across), y = (int)(top + image.Height * scale * down);
            // The frame's start is its centre less half its size. For across 0.25 and down 0.5
            // that is 1500 - 600 = 900 and 2000 - 400 = 1600.
            expected = new EDSDK.EdsPoint { x = (int)(6000 * across) - 600, y = (int)(4000 * down) - 400 };
            // Two screen pixels in sensor units. For an image drawn 800 wide, 2 * 6000 / 800 = 15.
            tolerance = (int)(2 * 6000 / (image.Width * scale));
            EDSDK.EdsGetPropertyData(controller.CameraModel.Camera, EDSDK.PropID_Evf_ZoomPosition, 0, out EDSDK.EdsPoint before);
            Invoke(fit, "pictureBox_MouseDoubleClick", fit, new MouseEventArgs(MouseButtons.Left, 2, x, y, 0));
            EDSDK.EdsPoint now = before;
            // Waits up to 5 s for the zoom position to move. If it never moves, the old position
            // is returned.
            Pump(() => EDSDK.EdsGetPropertyData(controller.CameraModel.Camera, EDSDK.PropID_Evf_ZoomPosition, 0, out now) == 0 && (now.x != before.x || now.y != before.y), 5000);
            position = now;
        }

        [Fact]
        public void LiveViewShowsTheCamerasFramesAndDrivesTheCamera()
        {
            Start();
            EvfImageEventArgs frame = null;
            int frames = 0;
            // Counts frames and keeps the last one for the focus and zoom checks.
            controller.CameraModel.EvfImageCreated += (s, e) => { frame = e; frames++; };

            Field<Button>(capture, "liveViewButton").PerformClick();
            LiveView liveView = Application.OpenForms.OfType<LiveView>().Single();
            Assert.True(Pump(() => frames > 3));
            LvFitPanel fit = Field<LvFitPanel>(liveView, "lvFitPanel");
            Assert.True(Pump(() => Field<PictureBox>(fit, "pictureBox").Image != null));

            // Focus drive moves the lens off focus; AF brings it back.
            LvFocusPanel focus = Field<LvFocusPanel>(Field<LVControlPanel>(liveView, "lvCtrlPanel"), "focusPanel");
            Field<Button>(focus, "btnNear3").PerformClick();
            // The first focus point must report out of focus.
            Assert.True(Pump(() => frame.FocusInfo.focusPoint[0].justFocus == 0));
            // A focus key drives the lens once; a key that is no drive key drives nothing.
            int drives = 0;
            // Counts only lens drive commands seen by the controller's monitor.
            controller.ActionPerformedMonitor += (action, e) => { if (e is SendCommandEventArgs c && c.Command == EDSDK.CameraCommand_DriveLensEvf) drives++; };
            Invoke(liveView, "OnKeyDown", new KeyEventArgs(Keys.I));
            Invoke(liveView, "OnKeyDown", new KeyEventArgs(Keys.Q));
            Pump(() => false, 500);
            Assert.Equal(1, drives);
            Field<LVControlPanel>(liveView, "lvCtrlPanel").AfOn();
            // AF must bring the first focus point back into focus.
            Assert.True(Pump(() => frame.FocusInfo.focusPoint[0].justFocus == 1));
            Field<LVControlPanel>(liveView, "lvCtrlPanel").AfOff();

            // A double click away from the AF frame centres the zoom frame there and zooms in;
            // near the image's corner the frame stays inside the image.
            ZoomAt(fit, 0.25, 0.5, out EDSDK.EdsPoint centred, out EDSDK.EdsPoint expected, out int tolerance);
            Assert.InRange(centred.x, expected.x - tolerance, expected.x + tolerance);
            Assert.InRange(centred.y, expected.y - tolerance, expected.y + tolerance);
            // The double click also zooms in to 5x.
            Assert.True(Pump(() => frame.ZoomFactor == 5));
            Assert.True(Pump(() => Field<LvZoomPanel>(liveView, "lvZoomPanel").Visible));
            // The zoom is set back to 1x on the camera directly. The frame must follow, with its
            // zoom rectangle 1200 wide.
            Camera(EDSDK.PropID_Evf_Zoom, 1);
            Assert.True(Pump(() => frame.ZoomFactor == 1 && frame.ZoomRect.Width == 1200));
            // Near the corner the frame would start at 60 - 600 = -540 and 40 - 400 = -360, so it
            // must be held at 0, 0.
            ZoomAt(fit, 0.01, 0.01, out EDSDK.EdsPoint corner, out _, out _);
            Assert.Equal(0, corner.x);
            Assert.Equal(0, corner.y);
            Assert.True(Pump(() => frame.ZoomFactor == 5));

            // Click white balance, the movie button and the level.
            liveView.clickWhiteBalance(100, 100);
            // The click must put the camera's live view white balance into click mode.
            Assert.True(Pump(() => Camera(EDSDK.PropID_Evf_WhiteBalance) == EDSDK.WhiteBalance_Click));
            Invoke(fit, "btnRec_Click", fit, EventArgs.Empty);
            // The first press starts recording: 4 in the fit panel and on the camera.
            Assert.True(Pump(() => Field<uint>(fit, "recordStatus") == 4 && Camera(EDSDK.PropID_Record) == 4));
            Invoke(fit, "btnRec_Click", fit, EventArgs.Empty);
            // The second press stops it. Here the live view window's recordStatus field must read
            // 0.
            Assert.True(Pump(() => Field<uint>(liveView, "recordStatus") == 0 && Camera(EDSDK.PropID_Record) == 0));

            liveView.Close();
            Assert.True(Pump(() => liveView.IsDisposed));
            // After live view closes, that bit of the output device must be clear.
            Assert.Equal(0u, Camera(EDSDK.PropID_Evf_OutputDevice) & 2);
        }

        [Fact]
        public void TheThumbnailBrowserOpensTheCaptureWindow()
        {
            // Opened from the main menu without Start, so controller stays null and Dispose skips
            // the camera reset.
            AppSettings.Default.LaunchActionCapture = false;
            AppSettings.Default.LaunchActionMainMenu = true;
            menu = Program.Open(new string[0]);
            menu.Show();
            Assert.True(Pump(() => menu.Visible));
            menu.showSelectAndDownload(menu, EventArgs.Empty);
            SelectedImageDownload browser = Application.OpenForms.OfType<SelectedImageDownload>().Single();
            Assert.True(Pump(() => browser.Visible));

            // The Window menu's remote shooting entry is found by its text.
            Field<ToolStripMenuItem>(browser, "MenuItemWindow").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == StringTable.STR_REMOTE_SHOOTING).PerformClick();

            // The capture window shows and the browser is gone.
            Assert.True(Pump(() => Application.OpenForms.OfType<Capture>().Any(c => c.Visible) && browser.IsDisposed));
        }

        [Fact]
        public void ABulbExposureLastsFromOnePressOfTheShutterToTheNext()
        {
            Start();
            Camera(EDSDK.PropID_SaveTo, EDSDK.kEdsSaveTo_Host_Only);
            Camera(EDSDK.PropID_AEModeSelect, EDSDK.AEMode_Manual);
            // BULB is picked in the Tv item's pop-up, as the user does.
            OnModal<OLCSetTv>(popUp => Click(All(popUp).OfType<BitmapButton>().Single(b => b.Visible && b.Text == "BULB")));
            Item<OLCTv>().showSettingDialog();
            // The model must report bulb mode before the shutter is pressed.
            Assert.True(Pump(() => controller.CameraModel.IsBulbMode));

            Click(Item<TakePictureButton>());
            // The first press opens the shutter. A second later no file must have come yet.
            Assert.True(Pump(() => controller.CameraModel.IsBulb));
            Pump(() => false, 1000);
            Assert.Empty(Shots());
            Click(Item<TakePictureButton>());

            // The second press ends the exposure, and only then does the one file arrive.
            Assert.True(Pump(() => !controller.CameraModel.IsBulb && Shots().Length == 1));
        }

        [Fact]
        public void TheMovieSwitchTurnsTheCamerasMovieModeOnAndOff()
        {
            Start();
            BitmapButton movie = Field<BitmapButton>(capture, "movieButton");
            // The movie button must be offered on this body.
            Assert.True(movie.Visible);

            movie.PerformClick();
            Assert.True(Pump(() => controller.CameraModel.MovieSwStatus == CameraModel.kMovieSwStatus_On));
            movie.PerformClick();
            // A second click turns movie mode off again.
            Assert.True(Pump(() => controller.CameraModel.MovieSwStatus == CameraModel.kMovieSwStatus_Off));
        }

        [Fact]
        public void OnABodyWithThemTheCameraTimersAndTheGpsLogRun()
        {
            Start(K349);        // in-camera interval timer, bulb timer, GPS logger
            Camera(EDSDK.PropID_SaveTo, EDSDK.kEdsSaveTo_Host_Only);

            // The in-camera interval timer: chosen in the select dialog, started and stopped in its own.
            bool started = false, stopped = false;
            // The select dialog's act arms the in-camera dialog's timer before clicking the button
            // that opens it.
            OnModal<TimerShootingSelectDlg>(select =>
            {
                OnModal<TimerShootingInCameraDlg>(inCamera =>
                {
                    Click(Field<Button>(inCamera, "button_start"));
                    // Kept in flags rather than asserted, because the act runs in a timer tick.
                    // Both flags are asserted once the dialogs have closed.
                    started = Pump(() => controller.CameraModel.IntervalTimerState != 0 && Field<Button>(inCamera, "button_stop").Enabled);
                    Click(Field<Button>(inCamera, "button_stop"));
                    stopped = Pump(() => controller.CameraModel.IntervalTimerState == 0 && controller.CameraModel.IntervalTimerSetting.setting == 0);
                    inCamera.Close();
                });
                Click(Field<Button>(select, "btnCameraFunc"));
            });
            // Blocks until the select dialog closes.
            Invoke(capture, "timerButton_Click", capture, EventArgs.Empty);
            Assert.True(started && stopped);
            // The interval timer must have produced at least one shot.
            Assert.True(Pump(() => Shots().Length > 0));

            // The bulb timer: set from the third camera tab, then a bulb shot is released at once and the camera times it.
            OnModal<BulbTimerSettingDlg>(dialog =>
            {
                Field<RadioButton>(dialog, "radioBulbTimerEnable").Checked = true;
                // "03" must become timeSec 3.
                Field<TextBox>(dialog, "textBulbSecond").Text = "03";
                Field<Button>(dialog, "buttonOK").PerformClick();
            });
            MenuItemBase bulbTimer = All(capture).OfType<MenuItemBase>().Single(i => CameraTab3.MenuList.BulbTimer.Equals(i.Tag));
            // The tab item is clicked through OnClick while the dialog's timer is armed.
            Invoke(bulbTimer, "OnClick", EventArgs.Empty);
            Assert.True(Pump(() => controller.CameraModel.BulbTimer.setting == 1 && controller.CameraModel.BulbTimer.timeSec == 3));
            // Counted now, so the assert below needs exactly one more file.
            int shots = Shots().Length;
            Camera(EDSDK.PropID_AEModeSelect, EDSDK.AEMode_Manual);
            Camera(EDSDK.PropID_Tv, EDSDK.TvValue.BULB);
            Assert.True(Pump(() => controller.CameraModel.IsBulbMode));
            Click(Item<TakePictureButton>());
            Assert.True(Pump(() => Shots().Length == shots + 1));
            // Written back as a default struct, so later tests do not shoot with the bulb timer.
            EDSDK.EdsSetPropertyData(controller.CameraModel.Camera, EDSDK.PropID_BulbTimer, 0, 16, new EDSDK.EdsBulbTimer());

            // The GPS log files on the card come to the PC.
            string state = Environment.GetEnvironmentVariable("EDSDK_STANDIN_STATE") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".edsdk-standin");
            string log = Path.Combine(Environment.GetEnvironmentVariable("EDSDK_STANDIN_CARD") ?? Path.Combine(state, "card"), "GPS", "T0001.LOG");
            string copied = Path.Combine(Path.GetTempPath(), "GpsLogFiles", "T0001.LOG");
            Directory.CreateDirectory(Path.GetDirectoryName(log));
            // One NMEA sentence as the log's content.
            File.WriteAllText(log, "$GPGGA,000000,3540.0000,N,13945.0000,E,1,08,1.0,10.0,M,,M,,*00");
            // Any earlier copy is deleted, so an existing file afterwards can only come from this
            // run.
            File.Delete(copied);

            Field<BitmapButton>(capture, "gpsButton").PerformClick();       // the dialog closes itself when done

            // Checked with no pump, so the copy has to be in place when the click returns.
            Assert.True(File.Exists(copied));
            Directory.Delete(Path.GetDirectoryName(log), true);
        }

        [Fact]
        public void TheBuiltInFlashPopsUpFromTheFlashTab()
        {
            Start(K408);      // a body with a built-in flash

            MenuItemBase popUp = All(capture).OfType<MenuItemBase>().Single(i => CameraTab2.MenuList.StroboPopup.Equals(i.Tag));
            Invoke(popUp, "OnClick", EventArgs.Empty);

            // The flash charging item shows once the flash has popped up.
            Assert.True(Pump(() => Item<OLCFlashCharging>().Visible));
        }

        [Fact]
        public void LiveViewsGridLevelPowerZoomAndPictureStyleEditorViewWork()
        {
            Start();
            // Off at the start, so the true read below can only come from the grid checkbox.
            AppSettings.Default.LvGridDisp = false;
            Field<Button>(capture, "liveViewButton").PerformClick();
            LiveView liveView = Application.OpenForms.OfType<LiveView>().Single();
            LvFitPanel fit = Field<LvFitPanel>(liveView, "lvFitPanel");
            Assert.True(Pump(() => Field<PictureBox>(fit, "pictureBox").Image != null));

            Field<CheckBox>(Field<LvGridCtrlPanel>(Field<LVControlPanel>(liveView, "lvCtrlPanel"), "gridPanel"), "gridOn").Checked = true;
            Assert.True(AppSettings.Default.LvGridDisp);
            Field<BitmapToggleButton>(fit, "btnLevel").Checked = true;
            // Checking the button does not call its click handler, so the handler is run by
            // reflection.
            Invoke(fit, "LevelButton_Click", fit, EventArgs.Empty);
            Assert.True(AppSettings.Default.LvDispRollingPitchingLevel);
            // Opens the power zoom dialog at the live view window's position.
            Field<LvPZControl>(liveView, "lvPzControl").dispPZADlg(liveView, liveView.Location);
            Assert.True(Pump(() => Application.OpenForms.OfType<LvPZCtrlDlg>().Any(d => d.Visible)));
            liveView.Close();
            Assert.True(Pump(() => liveView.IsDisposed));

            // The picture style editor's link opens the picture-style live view, which shows the frames.
            PSEInterface link = Field<NotifyPictureStyleEditor>(capture, "linkedAppPSE").IF;
            // Connecting the link opens the picture-style view. Disconnecting must close it.
            link.Connect(true);
            PSLVFitView editorView = null;
            Assert.True(Pump(() => (editorView = Application.OpenForms.OfType<PSLVFitView>().FirstOrDefault()) != null));
            Assert.True(Pump(() => Field<PictureBox>(editorView, "pictureBox").Image != null));
            link.Connect(false);
            Assert.True(Pump(() => editorView.IsDisposed));
        }

        [Fact]
        public void LiveViewsGuideLinesOverlayAndMovieSoundSettingsWork()
        {
            // Put in the save folder, so Dispose deletes it.
            string file = Path.Combine(saveFolder, "overlay.bmp");
            using (Bitmap red = new Bitmap(60, 40))
            {
                using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
                red.Save(file, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            // Kept so the guide line position can be put back.
            decimal v1 = AppSettings.Default.LvGuideLinePos_v1;
            AppSettings.Default.OverlayFilePath = file;         // the overlay the live view restores, opaque
            AppSettings.Default.OverlayDisp = true;
            AppSettings.Default.OverlayAlpha = 100;
            AppSettings.Default.LvGuideLineDisp = false;
            Start();
            Camera(EDSDK.PropID_Evf_Mode, EDSDK.EvfMode.Movie);                    // movie live view: the sound page is offered
            Field<Button>(capture, "liveViewButton").PerformClick();
            LiveView liveView = Application.OpenForms.OfType<LiveView>().Single();
            LvFitPanel fit = Field<LvFitPanel>(liveView, "lvFitPanel");
            LVControlPanel panel = Field<LVControlPanel>(liveView, "lvCtrlPanel");
            PictureBox picture = Field<PictureBox>(fit, "pictureBox");

            // The overlay is drawn over the middle of the frames.
            Assert.True(Pump(() => picture.Image is Bitmap b && b.GetPixel(b.Width / 2, b.Height / 2).ToArgb() == Color.Red.ToArgb()));

            // Guide lines on, the first vertical one to the middle of the picture.
            LvGuideLineCtrlPanel guides = Field<LvGuideLineCtrlPanel>(panel, "guideLinePanel");
            Field<CheckBox>(guides, "guideLineOn").Checked = true;
            // 50 puts the line in the middle of the picture.
            Field<NumericUpDown>(guides, "numericUpDown_v1").Value = 50;
            Control line = Field<Control>(fit, "lvGuideLine_v1");
            Assert.True(line.Visible);
            // The line's centre must lie within 1 pixel of the picture's centre.
            Assert.InRange(line.Left + line.Width / 2 - (picture.Left + picture.Width / 2), -1, 1);

            // The sound page's settings: the built-in microphone's recording level.
            panel.SelectedTabIndex = 4;
            LvAudio audio = Field<LvAudio>(panel, "audioPanel");
            Assert.True(Pump(() => audio.Visible && Field<Button>(audio, "btnAudioSetting").Enabled));
            bool settable = false;
            // The sound dialog's act arms the microphone dialog's timer before pressing the button
            // that opens it.
            OnModal<SoundRecSettingDlg>(sound =>
            {
                OnModal<AudioSetting_IntMicDlg>(mic =>
                {
                    TrackBar level = Field<TrackBar>(mic, "sliderAudioRecordingLevel");
                    // The level must be enabled and start at 32, the value put back at the end.
                    settable = Pump(() => level.Enabled && level.Value == 32, 3000);
                    level.Value = 40;
                    // Setting Value raises ValueChanged but not Scroll, so OnScroll is raised by
                    // hand, as a drag would raise it.
                    Invoke(level, "OnScroll", EventArgs.Empty);
                    Pump(() => Camera(EDSDK.PropID_MovieRecVolume_IntMic) == 40, 3000);
                    mic.Close();
                });
                Button intMic = Field<Button>(sound, "buttonIntMic");
                Pump(() => intMic.Enabled, 3000);
                intMic.PerformClick();
                sound.Close();
            });
            Field<Button>(audio, "btnAudioSetting").PerformClick();
            // Both results are checked after the dialogs have closed.
            Assert.True(settable && Camera(EDSDK.PropID_MovieRecVolume_IntMic) == 40);

            liveView.Close();
            Assert.True(Pump(() => liveView.IsDisposed));
            // The microphone level, live view mode and app settings go back to their values for
            // later tests.
            Camera(EDSDK.PropID_MovieRecVolume_IntMic, 32);
            Camera(EDSDK.PropID_Evf_Mode, 1);
            AppSettings.Default.OverlayDisp = AppSettings.Default.LvGuideLineDisp = false;
            AppSettings.Default.OverlayFilePath = "";
            AppSettings.Default.LvGuideLinePos_v1 = v1;
        }
    }
}
