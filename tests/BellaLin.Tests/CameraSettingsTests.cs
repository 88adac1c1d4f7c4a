/*
 * Drives the settings dialogs of the remote-shooting window's tabs through their menu items, as a
 * user does, and reads back through EDSDK what each one leaves on the camera. Every test starts
 * with Open, which sets the model class and the launch settings, shows the main menu and opens
 * Capture from it, then waits until the first tab has its camera controller. Dispose resets the
 * model class, closes every form and then calls Program.Close. Select brings an item's tab page
 * forward and clicks it. On arms a timer before the click, so the dialog it opens, often in a
 * modal loop, is still found and acted on; Dialog joins the two. Several tests put back the camera
 * properties and settings they changed.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BellaLin;
using BellaLin.View.CameraSetting;
using EDSDKLib;
using Xunit;
using static BellaLin.Tests.WindowsPump;

namespace BellaLin.Tests
{
    /// <summary>
    /// The settings tabs of the remote-shooting window: each dialog opened from its
    /// tab menu as a user does, in the window the main menu makes, and what it leaves on the camera
    /// stand-in. The model class is picked through CameraFactory.cleateModelID, as offline mode does.
    /// Forms need a display: run under xvfb-run with MONO_IOMAP=all.
    /// </summary>
    [Collection("camera")]
    public class CameraSettingsTests : IDisposable
    {
        /// <summary>
        /// Model IDs handed to Open for CameraFactory.cleateModelID. Open's default of 0 is also
        /// what Dispose puts back.
        /// </summary>
        const uint K495 = 0x80000495, K269 = 0x80000269;
        /// <summary>
        /// Set by Open. Read by the helpers and by Dispose.
        /// </summary>
        MainMenu menu;
        /// <summary>
        /// Null until Open has found the window, so Dispose closes it only when a test got that
        /// far.
        /// </summary>
        Capture capture;

        /// <summary>
        /// The launch settings leave only the main menu to show at start, with no capture, download
        /// or selection window, so the capture window comes from menu.showCapture as the user's
        /// click makes it. beforeCapture runs after the main menu is up but before Capture exists,
        /// so camera state set there is already in place when the tabs are built.
        /// </summary>
        void Open(uint model = 0, Action beforeCapture = null)
        {
            // Set before Program.Open, so the model built when the program opens uses this class.
            CameraFactory.cleateModelID = model;
            AppSettings.Default.LaunchActionMainMenu = true;
            AppSettings.Default.LaunchActionDownload = AppSettings.Default.LaunchActionSelectDownload = AppSettings.Default.LaunchActionCapture = false;
            App.Instance.ShutDownDelay = false;
            menu = Program.Open(new string[0]);
            menu.Show();
            beforeCapture?.Invoke();
            menu.showCapture(menu, EventArgs.Empty);
            // capture is assigned inside the condition as a side effect. The wait also needs the
            // first tab's cameraController, because Tab and the tests read fields through it.
            Assert.True(Pump(() => (capture = Application.OpenForms.OfType<Capture>().FirstOrDefault()) != null && Field<CameraController>(Tab("CameraTab1"), "cameraController") != null));
        }

        /// <summary>
        /// The model class is reset first. The capture window is closed and waited on before the
        /// other forms, and Program.Close runs only after the open-form list has emptied.
        /// </summary>
        public void Dispose()
        {
            CameraFactory.cleateModelID = 0;
            if (capture != null) { capture.Close(); Pump(() => capture.IsDisposed, 5000); }
            // ToArray takes a copy, because each Close removes the form from Application.OpenForms
            // while this loop walks it.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                f.Close();
            Pump(() => Application.OpenForms.Count == 0, 3000);
            Program.Close();
        }

        /// <summary>
        /// Looked up through the main menu's controller on every use, so it always gives the camera
        /// of the model Open built.
        /// </summary>
        IntPtr Camera => Field<CameraController>(menu, "controller").CameraModel.Camera;

        /// <summary>
        /// param picks the entry of an indexed property, such as a picture style for
        /// PictureStyleDesc. A read that does not return EDS_ERR_OK fails the test, so no value is
        /// taken from a failed call.
        /// </summary>
        T Read<T>(uint id, int param = 0)
        {
            T value;
            Assert.Equal(EDSDK.EDS_ERR_OK, EDSDK.EdsGetPropertyData(Camera, id, param, out value));
            return value;
        }

        /// <summary>
        /// Calls the protected OnClick through reflection, which raises Click without any mouse
        /// events.
        /// </summary>
        static void Click(Control c) { Invoke(c, "OnClick", EventArgs.Empty); }

        object Tab(string name)
        {
            // Only spannerTab1 lives in the spanner tab group. Every other name is looked up in
            // the camera tab group.
            return name == "spannerTab1" ? Field<object>(Field<SpannerTabGroup>(capture, "spannerTabGroup"), name)
                : Field<object>(Field<CameraTabGroup>(capture, "cameraTabGroup"), name);
        }

        /// <summary>Brings the tab up and selects its menu item.</summary>
        MenuItemBase Select(string tab, object item)
        {
            // The item is the one whose Tag equals the given MenuList value. Single fails the test
            // when none or several match.
            MenuItemBase m = Field<MenuItemBase[]>(Tab(tab), "menus").Single(x => item.Equals(x.Tag));
            // Walks up the parents and selects every TabPage on the way, so a page nested inside
            // another page is brought forward too.
            for (Control c = m; c != null; c = c.Parent)
                if (c is TabPage page) ((TabControl)page.Parent).SelectedTab = page;
            // Lets the page switch be handled before the click is sent.
            Application.DoEvents();
            Click(m);
            return m;
        }

        /// <summary>Runs act on the window T that trigger opens (modal loops keep timers going), then closes it.</summary>
        static void On<T>(Action trigger, Action<T> act, Func<T, bool> which = null) where T : Form
        {
            bool done = false;
            Exception failed = null;
            // The timer starts before trigger runs, because trigger may block in the dialog's
            // modal loop. Ticks still run inside that loop every 100 ms.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Takes the first visible T that also passes which, when which is given.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                if (form == null) return;
                // Stopped before act runs, so a slow act, or a window it opens in turn, is not
                // ticked into again.
                timer.Stop();
                // The exception is kept and thrown after the pump, so a failed assert in act fails
                // the test in this method and not inside the timer tick.
                try { act(form); } catch (Exception x) { failed = x; }
                // act may already have closed the window, for example through its OK button. Only
                // a window still showing is closed here.
                if (!form.IsDisposed && form.Visible) form.Close();
                done = true;
            };
            timer.Start();
            trigger();
            // If no matching window shows before the pump gives up, the test fails, and the
            // message names T.
            Assert.True(Pump(() => done), typeof(T).Name + " opened");
            if (failed != null) throw failed;
        }

        /// <summary>
        /// Opens the dialog through the tab's menu item and runs act on it.
        /// </summary>
        void Dialog<T>(string tab, object item, Action<T> act) where T : Form
        {
            On(() => Select(tab, item), act);
        }

        [Fact]
        public void ColourModeAndColourFilterDialogsOfTheFirstTab()
        {
            Open();
            // Both properties start from known values, so the dialogs' effect and display can be
            // checked. The custom picture setting starts at 0 and the filter at clear blue.
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_CustomPictureSetting, 0, 4, 0u);
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_ColorFilter, 0, 4, EDSDK.CFVal.CF_ClearBlue);

            // The colour filter button is expected to leave the dialog and turn the custom picture
            // setting from 0 to 2. The pump waits until the dialog is hidden before On closes it.
            Dialog<ColorModeDlg>("CameraTab1", CameraTab1.MenuList.ColorMode, d => { Click(Field<Control>(d, "btnColorFilter")); Pump(() => !d.Visible, 3000); });
            Assert.Equal(2u, Read<uint>(EDSDK.PropID_CustomPictureSetting));

            string shown = null;
            // The filter dialog's value label must show the string for the clear blue filter
            // written above.
            Dialog<ColorFilterSettingDlg>("CameraTab1", CameraTab1.MenuList.ColorFilter, d => shown = Field<Label>(d, "label_colorFilterValue").Text);
            Assert.Equal(StringTable.STR_CF_SETTING_CLEAR_BLUE, shown);
        }

        [Fact]
        public void CustomPictureAndMovieSizeDialogsOfTheFirstTab()
        {
            Open();
            // Sharpness starts at 0, so reading 3 afterwards can only come from the dialog.
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_CPSharpnessLevel, 0, 4, 0);

            // Setting Value raises the box's change handling. The pump holds the dialog open until
            // the camera has 3, so it is not closed before the write lands.
            Dialog<CustomPictureSettingDlg>("CameraTab1", CameraTab1.MenuList.CustomPicture, d => { Field<NumericUpDown>(d, "cpSharpnessLevelNumericUpDown").Value = 3; Pump(() => Read<int>(EDSDK.PropID_CPSharpnessLevel) == 3, 3000); });
            Assert.Equal(3, Read<int>(EDSDK.PropID_CPSharpnessLevel));

            // One left press at (1, 1). Both movie dialogs' buttons are driven through OnMouseDown
            // with it.
            MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
            // MovieSizeSetting opens from inside MovieFuncSetting, so a second On runs inside the
            // first one's act, and its timer ticks in the nested modal loop.
            Dialog<MovieFuncSetting>("CameraTab1", CameraTab1.MenuList.MovieFuncSetting, d =>
                On<MovieSizeSetting>(() => Invoke(Field<Control>(d, "MovieParamSettingButton"), "OnMouseDown", press), m =>
                {
                    ListBox sizes = Field<ListBox>(m, "MovieSizeListBox");
                    // The last size in the list is chosen. The test needs only that MovieParamEx
                    // leaves its starting value, 0x00310300.
                    sizes.SelectedIndex = sizes.Items.Count - 1;
                    Invoke(Field<Control>(m, "CameraSetMovieParamButton"), "OnMouseDown", press);
                    Pump(() => Read<ulong>(EDSDK.PropID_MovieParamEx) != 0x00310300ul, 3000);
                }));
            Assert.NotEqual(0x00310300ul, Read<ulong>(EDSDK.PropID_MovieParamEx));
        }

        [Fact]
        public void PictureStyleAndItsDetailFromTheFirstTab()
        {
            // Run with the K495 model class.
            Open(K495);
            CameraTabGroup group = Field<CameraTabGroup>(capture, "cameraTabGroup");
            // The first tab's page panel. Select swaps in the picture style and detail pages, and
            // each is found on SelectedPage.
            CustomControl.Panels pages = Field<CustomControl.Panels>(group, "panelCameraTab1");

            Select("CameraTab1", CameraTab1.MenuList.PictureStyle);
            ListBox styles = Field<ListBox>(pages.SelectedPage.Controls.OfType<PictureStyle>().Single(), "list");
            // Selecting Landscape in the list goes to the camera. The model's PictureStyle follows
            // only once the camera reports the change, so the test pumps for it.
            styles.SelectedItem = styles.Items.Cast<myComboBoxItem>().Single(i => i.Id == PictureStyle.Landscape);
            Assert.True(Pump(() => Field<CameraController>(menu, "controller").CameraModel.PictureStyle == PictureStyle.Landscape));

            Select("CameraTab1", CameraTab1.MenuList.PSDesc);
            Control sharpness = Field<Control>(pages.SelectedPage.Controls.OfType<PictureStyleDesc>().Single(), "sharpness");
            // x = 42 + 23 * 6 + 2 = 182. Read as a scale starting at 42 with steps 23 pixels wide,
            // counted from 0, the seventh step is step 6, which is the sharpness asserted below.
            // The extra 2 puts the point just inside that step.
            Invoke(sharpness, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 42 + 23 * 6 + 2, 5, 0));   // the seventh step
            // The move places the slider and the release commits it. The desc is read back with
            // Landscape as the param.
            Invoke(sharpness, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 42 + 23 * 6 + 2, 5, 0));
            Assert.True(Pump(() => Read<EDSDK.EdsPictureStyleDesc>(EDSDK.PropID_PictureStyleDesc, (int)PictureStyle.Landscape).sharpness == 6));
        }

        [Fact]
        public void PictureStyleFileIsRegisteredAsUserStyle()
        {
            // A fresh folder per run, so the file dialog lists only this file.
            string folder = Path.Combine(Path.GetTempPath(), "bellalin-style-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "style.pf2");
            using (CustomFileParser parser = new CustomFileParser())
            {
                Assert.Equal(EDSDK.EDS_ERR_OK, parser.Create(file, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.ReadWrite));
                parser.SetProperty(0x200, 0, "Test Style");                                                       // caption
                parser.SetProperty(0x4000100A, 0, "tester");                                                      // copyright
                parser.SetProperty(EDSDK.PropID_PictureStyleDesc, 0, (object)new EDSDK.EdsPictureStyleDesc { sharpness = 4, sharpFineness = 2, sharpThreshold = 2 });
                Assert.Equal(EDSDK.EDS_ERR_OK, parser.ReflectProperty());
            }
            // The open dialog starts in the folder that holds the file.
            Properties.Settings.Default.PictureStyleFileInitialDirectory = folder;
            Open(K495);

            Dialog<PictureStyleFileDlg>("CameraTab1", CameraTab1.MenuList.PSRegist, d =>
            {
                // The Load button opens a file dialog. which accepts only forms from the Windows
                // Forms assembly itself, so PictureStyleFileDlg, also a visible Form, is not taken
                // for it.
                On<Form>(() => Click(Field<Control>(Field<PSFileRegister>(d, "userDef1UI"), "btnLoad")), open =>
                {
                    Pump(() => false, 1000);    // the file list is ready: closing it earlier waits on its thumbnail thread
                    // The file name box is the editable combo box that is still empty. The full
                    // path is typed there and Open is pressed, as a user does.
                    open.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle != ComboBoxStyle.DropDownList && c.Text == "").Text = file;
                    open.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                }, f => f.GetType().Assembly == typeof(Form).Assembly);                        // the file dialog
                // OK registers the loaded file. The pump waits until the dialog has gone.
                Click(Field<Button>(d, "btnOK"));
                Pump(() => d.IsDisposed || !d.Visible, 5000);
            });

            // The user set is read with User1 as the param. Valid 1 and the file's caption show
            // that the file was registered in that slot.
            EDSDK.EdsUsersetData user1 = Read<EDSDK.EdsUsersetData>(0x01000203, (int)PictureStyle.User1);
            Assert.Equal(1u, user1.Valid);
            Assert.Equal("Test Style", user1.szCaption);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ShootingDialogsOfTheSecondAndThirdTabs()
        {
            Open();
            // All three settings start at 0, so the 1 asserted for each below can only come from
            // its dialog.
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_SilentShutterSetting, 0, 4, 0u);
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_FlickerSetting, 0, 4, 0u);
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_CinemaViewSetting, 0, 4, 0u);

            Dialog<HdrSettingDlg>("CameraTab2", CameraTab2.MenuList.HDR, d => Pick(Field<ComboBox>(d, "comboHDRFunc"), 1));
            Dialog<SilentShutterSetting>("CameraTab2", CameraTab2.MenuList.SilentShutterSetting, d => { Click(Field<Control>(d, "btnEnable")); Pump(() => !d.Visible, 3000); });
            Dialog<FocusBracketSettingDlg>("CameraTab3", CameraTab3.MenuList.FocusBKT, d => Pick(Field<ComboBox>(d, "comboFocusBracket"), 0));
            // The flicker setting is expected to reach the camera from the SelectedIndex change
            // alone. The cinema view index is committed with OK.
            Dialog<FlickerlessSettingDlg>("CameraTab3", CameraTab3.MenuList.Flicker, d => Field<ComboBox>(d, "comboFlickerless").SelectedIndex = 1);
            Dialog<CinemaViewSettingDlg>("CameraTab3", CameraTab3.MenuList.CinemaViewSetting, d => { Field<ComboBox>(d, "comboCameraViewSetting").SelectedIndex = 1; Click(Field<Control>(d, "btnOK")); });
            // A half-second pump before the reads below, so the last dialog's write has time to
            // reach the camera.
            Pump(() => false, 500);

            Assert.Equal(1u, Read<EDSDK.EdsHDRSettingEx>(CameraModel.kEdsPropID_HDRModeEx).HDRFunc);
            Assert.Equal(1u, Read<uint>(EDSDK.PropID_SilentShutterSetting));
            Assert.Equal(1u, Read<EDSDK.EdsFocusShiftSetting>(EDSDK.PropID_FocusShiftSetting).FocusShiftFunction);
            Assert.Equal(1u, Read<uint>(EDSDK.PropID_FlickerSetting));
            Assert.Equal(1u, Read<uint>(EDSDK.PropID_CinemaViewSetting));
            // HDR and focus bracketing stop other jobs (a picture style file's registration): back off.
            EDSDK.EdsSetPropertyData(Camera, CameraModel.kEdsPropID_HDRModeEx, 0, Marshal.SizeOf(typeof(EDSDK.EdsHDRSettingEx)), new EDSDK.EdsHDRSettingEx());
            // Both are written with default structs.
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_FocusShiftSetting, 0, Marshal.SizeOf(typeof(EDSDK.EdsFocusShiftSetting)), new EDSDK.EdsFocusShiftSetting());
        }

        [Fact]
        public void FocusBracketDialogTakesTheCamerasNewSettingWithoutWritingItBack()
        {
            Open();
            // Both writes below pass this size with the struct.
            int size = Marshal.SizeOf(typeof(EDSDK.EdsFocusShiftSetting));
            EDSDK.EdsFocusShiftSetting start = new EDSDK.EdsFocusShiftSetting { Version = 3, ShootingNumber = 100, StepWidth = 4, ExposureSmoothing = 1, FocusStackingTrimming = 1 }, setting = start;
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_FocusShiftSetting, 0, size, start);
            Dialog<FocusBracketSettingDlg>("CameraTab3", CameraTab3.MenuList.FocusBKT, d =>
            {
                // The camera changes while the dialog is open. The dialog must pick up the new
                // values and must not write its old ones back when it closes.
                setting.ShootingNumber = 50;                    // changed on the camera while the dialog is open
                setting.StepWidth = 7;
                EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_FocusShiftSetting, 0, size, setting);
                // Waits until the dialog shows the camera's 50. The next half second gives any
                // write-back time to happen before the dialog is closed.
                Pump(() => Field<NumericUpDown>(d, "numericUpDownShots").Value == 50, 3000);
                Pump(() => false, 500);
            });
            EDSDK.EdsFocusShiftSetting after = Read<EDSDK.EdsFocusShiftSetting>(EDSDK.PropID_FocusShiftSetting);
            // Still 50 and 7 after closing, so the dialog did not write back the values it opened
            // with.
            Assert.Equal(new uint[] { 50, 7 }, new[] { after.ShootingNumber, after.StepWidth });
            // Puts back the setting the test started from.
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_FocusShiftSetting, 0, size, start);
        }

        [Fact]
        public void FlickerDialogKeepsItsSettingWhenALensIsMounted()
        {
            Open();
            // -2 is below any SelectedIndex, which runs from -1 up.
            int before = -2, after = -2;
            Dialog<FlickerlessSettingDlg>("CameraTab3", CameraTab3.MenuList.Flicker, d =>
            {
                ComboBox hiFreq = Field<ComboBox>(d, "comboHiFreqFlicker");
                before = hiFreq.SelectedIndex;
                EDSDK.EdsSetPropertyData(Camera, 0x010004B2, 0, 4, 1u);                     // a VR lens mounted while the dialog is open
                // Waits until the model has seen the lens, then half a second more for the dialog
                // to react before the index is read again.
                Pump(() => Field<CameraController>(menu, "controller").CameraModel.VRLensInfo == 1);
                Pump(() => false, 500);
                after = hiFreq.SelectedIndex;
            });
            // The lens is removed again before the assert, so later tests never see it, even when
            // this test fails.
            EDSDK.EdsSetPropertyData(Camera, 0x010004B2, 0, 4, 0u);                          // the lens off again
            Assert.Equal(before, after);
        }

        [Fact]
        public void PreRecordingDialogOfTheThirdTab()
        {
            Open(K495);
            Dialog<PreRecSettingDlg>("CameraTab3", CameraTab3.MenuList.PreRec, d =>
            {
                // Switching pre-recording on fills the time list. The pump waits for its two
                // entries before one is picked.
                Field<ComboBox>(d, "comboPreRecSetting").SelectedIndex = 1;
                ComboBox time = Field<ComboBox>(d, "comboPreRecTime");
                Pump(() => time.Items.Count == 2, 3000);
                time.SelectedIndex = 1;
                // The second entry is expected to write 5. The dialog stays open until the camera
                // holds it.
                Pump(() => Read<uint>(EDSDK.PropID_PreRecordTime) == 5, 3000);
            });

            Assert.Equal(1u, Read<uint>(EDSDK.PropID_PreRecSetting));
            Assert.Equal(5u, Read<uint>(EDSDK.PropID_PreRecordTime));
            // Puts back 0 and 3 for later tests.
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_PreRecSetting, 0, 4, 0u);
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_PreRecordTime, 0, 4, 3u);
        }

        [Fact]
        public void FlashSettingsWindowChangesTheFlashAndFreesTheCamera()
        {
            Open();
            CameraModel model = Field<CameraController>(menu, "controller").CameraModel;
            // Firing is written on the flash handle, model.Flash, not on the camera handle.
            EDSDK.EdsSetPropertyData(model.Flash, EdsCFParse.PROPID_StroboFiring, 0, 4, 0);                                   // firing off
            // With silent shutter on, the flash settings item is refused.
            SilentShutter(1);
            // The refusal shows a message box, matched by type name. An empty act lets On simply
            // close it. No flash window may be open afterwards.
            On<Form>(() => Select("CameraTab2", CameraTab2.MenuList.StroboSetting), warning => { }, f => f.GetType().Name == "MessageBoxForm");   // refused: warning
            Assert.Empty(Application.OpenForms.OfType<StroboSettingK269>());

            SilentShutter(0);
            // With silent shutter off, the same item opens the flash window.
            Select("CameraTab2", CameraTab2.MenuList.StroboSetting);
            Form window = null;
            // window is assigned inside the condition. The wait also needs UILockCount back to 0,
            // so the window has finished its camera work before it is used.
            Assert.True(Pump(() => (window = Application.OpenForms.OfType<StroboSettingK269>().FirstOrDefault(f => f.Visible)) != null && model.UILockCount == 0));

            OlcStrbItem firing = Field<OlcStrbItem>(Field<Control>(window, "stroboSettingPanelEx"), "olcStrbFiring1");
            // A left press on the firing item toggles it.
            Invoke(firing, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            int value = 0;
            // Done only when the flash reads 1, the item is no longer busy and the UI lock is
            // released.
            Assert.True(Pump(() => EDSDK.EdsGetPropertyData(model.Flash, EdsCFParse.PROPID_StroboFiring, 0, out value) == 0 && value == 1 && !firing.IsBusy && model.UILockCount == 0));

            On<Form>(() => Click(Field<Button>(window, "btnSave")), save =>                          // saved where no file can be made
            {
                // /proc takes no new files, so the save fails. The test only needs the UI lock to
                // be released afterwards.
                save.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle != ComboBoxStyle.DropDownList && c.Text == "").Text = "/proc/flash.eff";
                save.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
            }, f => f.GetType().Assembly == typeof(Form).Assembly);                                    // the file dialog
            Assert.True(Pump(() => model.UILockCount == 0));
            window.Close();
        }

        /// <summary>
        /// Writes silent shutter on or off, plus a focus shift setting whose function is left at
        /// its default. The wait also needs IsFocusShiftOn false, so focus bracketing cannot be
        /// what refuses the flash window.
        /// </summary>
        void SilentShutter(uint on)
        {
            CameraModel model = Field<CameraController>(menu, "controller").CameraModel;
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_SilentShutterSetting, 0, 4, on);
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_FocusShiftSetting, 0, 32, new EDSDK.EdsFocusShiftSetting { Version = 3, ShootingNumber = 100, StepWidth = 4 });
            Assert.True(Pump(() => model.SilentShutterSetting == on && !model.IsFocusShiftOn));
        }

        [Fact]
        public void DisplaySimulationSwitchesLiveViewOn()
        {
            Open();
            // Live view mode 0 is set, and the model must have it before the dialog opens, so the
            // later 1 comes from the dialog.
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_Evf_Mode, 0, 4, 0u);
            Assert.True(Pump(() => Field<CameraController>(menu, "controller").CameraModel.EvfMode == 0));

            Dialog<DisplaySimulationSetting>("CameraTab2", CameraTab2.MenuList.DisplaySimulation, d =>
            {
                // Choosing stills only and pressing OK is expected to set Evf_Mode to 1.
                Click(Field<RadioButton>(d, "radioStillsOnly"));
                Click(Field<Control>(d, "buttonOK"));
            });
            Assert.True(Pump(() => Read<uint>(EDSDK.PropID_Evf_Mode) == 1, 3000));
        }

        [Fact]
        public void VrSettingsWithAVrLens()
        {
            // The stored setting is kept so it can be put back. The pick below flips it.
            int transfer = AppSettings.Default.VRSettingAFTransOP;
            // The lens is set in beforeCapture, so the model reports it before the capture window
            // and its tabs are built.
            Open(0, () =>
            {
                EDSDK.EdsSetPropertyData(Camera, 0x010004B2, 0, 4, 0xBu);                   // a VR lens on the camera
                Pump(() => Field<CameraController>(menu, "controller").CameraModel.VRLensInfo == 0xB);
            });
            EDSDK.EdsSetPropertyData(Camera, CameraModel.kEdsPropID_VRClearMode, 0, 4, 0u);

            // The mode combo box sits on the dialog's first child control. The dialog stays open
            // until the camera holds 1.
            Dialog<VRClearModeSettingDlg>("CameraTab4", CameraTab4.MenuList.VRClearMode, d => { Pick(d.Controls[0].Controls.OfType<ComboBox>().Single(), 1); Pump(() => Read<uint>(CameraModel.kEdsPropID_VRClearMode) == 1, 3000); });
            // 1 - transfer picks 1 when 0 is stored and 0 when 1 is stored, so the setting always
            // changes.
            Dialog<VRSettingDlg>("spannerTab1", SpannerTab1.MenuList.VRSetting, d => Field<ComboBox>(d, "comboTransAFOP").SelectedIndex = 1 - transfer);

            Assert.Equal(1u, Read<uint>(CameraModel.kEdsPropID_VRClearMode));
            Assert.Equal(1 - transfer, AppSettings.Default.VRSettingAFTransOP);
            // The flipped setting is put back and saved, so later runs start from the old value.
            AppSettings.Default.VRSettingAFTransOP = transfer;
            AppSettings.Default.Save();
            EDSDK.EdsSetPropertyData(Camera, 0x010004B2, 0, 4, 0u);                          // the lens off again
        }

        [Fact]
        public void LiveViewQualityFromTheSetUpTab()
        {
            // other is 8 unless the stored quality is already 8, in which case it is 2, so the
            // pick always changes the value.
            uint quality = AppSettings.Default.LvResolution, other = quality == 8u ? 2u : 8u;
            Open();
            try
            {
                Dialog<LiveViewResolutionSettingDlg>("spannerTab1", SpannerTab1.MenuList.LiveViewResolution, d =>
                {
                    ComboBox qualities = All(d).OfType<ComboBox>().Single();
                    // The index of the entry whose Id is other.
                    Pick(qualities, qualities.Items.Cast<myComboBoxItem>().ToList().FindIndex(i => i.Id == other));
                });
                Assert.Equal(other, AppSettings.Default.LvResolution);
                MenuItemBase item = Field<MenuItemBase[]>(Tab("spannerTab1"), "menus").Single(m => SpannerTab1.MenuList.LiveViewResolution.Equals(m.Tag));
                // The menu item's text must name the new quality: LOW for 8 and NORMAL for 2.
                Assert.Equal(other == 8u ? StringTable.STR_LIVEVIEWRESOLUTION_LOW : StringTable.STR_LIVEVIEWRESOLUTION_NORMAL, item.TextValue);
            }
            finally
            {
                // Restored even when an assert fails.
                AppSettings.Default.LvResolution = quality;
            }
        }

        [Theory]
        [InlineData(0u)]
        [InlineData(K269)]                                                                  // a body without the live-view quality setting
        public void RecordingFunctionAndCardFromTheSetUpTab(uint model)
        {
            Open(model);
            try
            {
                Dialog<RecordFuncAndCardFolderSelDlg>("spannerTab1", SpannerTab1.MenuList.RecordFunc, d =>
                {
                    // The first combo box is the recording function and the fourth, at index 3, is
                    // the card.
                    ComboBox function = All(d).OfType<ComboBox>().First(), card = All(d).OfType<ComboBox>().ElementAt(3);
                    // Both boxes must be enabled and the card box must have a selection before
                    // anything is picked.
                    Assert.True(Pump(() => function.Enabled && card.Enabled && card.SelectedItem != null, 3000));
                    Pick(function, 2);
                    Pick(card, 1);
                    Click(Field<Button>(d, "btnOK"));
                });
                // Function 2 and card 1 are expected to give CardExtension 2 and StillCurrentMedia
                // 2.
                Assert.True(Pump(() => Read<uint>(EDSDK.PropID_CardExtension) == 2 && Read<uint>(EDSDK.PropID_StillCurrentMedia) == 2, 3000));
            }
            finally
            {
                // Puts back 0 and 1, even when the test fails.
                EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_CardExtension, 0, 4, 0u);
                EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_StillCurrentMedia, 0, 4, 1u);
            }
        }

        [Fact]
        public void MyMenuEditorWritesTheCamerasMyMenu()
        {
            Open(K269);
            // Six ints, 24 bytes: the first entry is 0 and the other five are -1.
            EDSDK.EdsSetPropertyData(Camera, EDSDK.PropID_MyMenu, 0, 24, new[] { 0, -1, -1, -1, -1, -1 });
            CameraModel model = Field<CameraController>(Tab("CameraTab1"), "cameraController").CameraModel;
            // Waits until the model holds the array just written.
            Assert.True(Pump(() => model.MyMenu != null && model.MyMenu[0] == 0 && model.MyMenu[1] == -1));
            Control item = Field<Control>(Field<MyMenu>(capture, "myMenu"), "menuItem1");
            // Brings forward the tab pages that hold the My Menu item, as Select does for tab
            // items.
            for (Control c = item; c != null; c = c.Parent)
                if (c is TabPage page) ((TabControl)page.Parent).SelectedTab = page;

            On<MyMenuEditor>(() => Click(item), d =>
            {
                ListView items = Field<ListView>(d, "listViewItems"), chosen = Field<ListView>(d, "listViewSelected");
                // The editor must list more than one item and show the one chosen entry before the
                // second item is picked.
                Pump(() => items.Items.Count > 1 && chosen.Items.Count == 1);
                items.Items[1].Selected = true;
                Pump(() => Field<Button>(d, "buttonLeft").Enabled);
                // The left arrow moves the picked item into the chosen list, which then has two
                // entries.
                Click(Field<Button>(d, "buttonLeft"));
                Pump(() => chosen.Items.Count == 2);
                Click(Field<Button>(d, "buttonSet"));
                // Set writes the menu. The editor stays open until the camera's second entry is 1.
                Pump(() => Read<int[]>(EDSDK.PropID_MyMenu)[1] == 1);
            });
            // The new item must fill the second slot, with the others unchanged.
            Assert.Equal(new[] { 0, 1, -1, -1, -1, -1 }, Read<int[]>(EDSDK.PropID_MyMenu));
        }
    }
}
