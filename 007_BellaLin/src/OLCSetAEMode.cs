/*
 * Shows the camera's selectable AE modes as up to ten bitmap buttons in a small popup and sends
 * the focused choice back to the camera. The constructor builds a table from each mode value to
 * three images. SetCameraController must run before the form loads: it hooks the model's change
 * events, swaps in movie images when the movie icon flag and movie live view mode are both set,
 * and asks for the custom mode property. Load then fills the buttons from the model's AE mode
 * descriptor, moves the form so the current mode's button sits where the form was placed, and
 * starts uploading on focus changes. Model events afterwards refocus a button, redraw the custom
 * mode overlays or close the popup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// OLC Window of the AE Mode
    /// </summary>
    public class OLCSetAEMode : OLCSetBase
    {
        // Member Variable
        private CameraController cameraController;
        /// <summary>
        /// Last AE mode value known to be selected; updateButton focuses the button whose value
        /// equals it, and updateValue keeps it in step with the camera.
        /// </summary>
        private UInt32 currentValue;
        /// <summary>
        /// True once SetCameraController has loaded the movie image table, which already has the
        /// custom mode art, so updateCustomAeMode skips drawing overlays.
        /// </summary>
        private Boolean movieIcon;
        /// <summary>
        /// Button at index i shows element i of the AE mode descriptor, so this order decides which
        /// grid slot each mode lands in.
        /// </summary>
        private CustomControl.BitmapButton[] buttons;
        /// <summary>
        /// Maps an AE mode value to { normal, mouse-over, focused } images, in the order
        /// updateButton assigns them; a descriptor value with no key here leaves its button
        /// unassigned.
        /// </summary>
        private Dictionary<UInt32, Image[]> images;
        /// <summary>
        /// Button that most recently received focus, recorded by onEnter and compared by mouseDown
        /// to tell a click on the selected button from a click elsewhere.
        /// </summary>
        private Object active = null;
        /// <summary>
        /// One-shot completion passed with the next matching setproperty upload and then cleared;
        /// mouseDown sets it to closeWindow.
        /// </summary>
        private AsyncCallback callback = null;

        // Designer Variable
        private System.ComponentModel.IContainer components = null;
        private CustomControl.BitmapButton btnMode0;
        private CustomControl.BitmapButton btnMode1;
        private CustomControl.BitmapButton btnMode2;
        private CustomControl.BitmapButton btnMode3;
        private CustomControl.BitmapButton btnMode4;
        private CustomControl.BitmapButton btnMode5;
        private CustomControl.BitmapButton btnMode6;
        private CustomControl.BitmapButton btnMode7;
        private CustomControl.BitmapButton btnMode8;
        private CustomControl.BitmapButton btnMode9;
        private CustomControl.AntiAliasLabel antiAliasLabel1;

        /// <summary>
        /// Constructor Processing
        /// </summary>
        public OLCSetAEMode()
        {
            InitializeComponent();

            // Array order, not designer tab order, ties each button to a descriptor index in
            // updateButton.
            buttons = new CustomControl.BitmapButton[] {
                btnMode0, btnMode1, btnMode2, btnMode3, btnMode4,
                btnMode5, btnMode6, btnMode7, btnMode8, btnMode9 };

            images = new Dictionary<UInt32, Image[]>();

            // Keys must equal the raw values the camera reports in its AE mode descriptor; the
            // three images of every entry are stored in normal, mouse-over, focused order.
            images.Add(0, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_P_N, global::BellaLin.CaptureResource.EU_MODE_SET_P_R, global::BellaLin.CaptureResource.EU_MODE_SET_P_C });
            images.Add(1, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_TV_N, global::BellaLin.CaptureResource.EU_MODE_SET_TV_R, global::BellaLin.CaptureResource.EU_MODE_SET_TV_C });
            images.Add(2, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_AV_N, global::BellaLin.CaptureResource.EU_MODE_SET_AV_R, global::BellaLin.CaptureResource.EU_MODE_SET_AV_C });
            images.Add(3, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_M_N, global::BellaLin.CaptureResource.EU_MODE_SET_M_R, global::BellaLin.CaptureResource.EU_MODE_SET_M_C });
            images.Add(4, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_BULB_N, global::BellaLin.CaptureResource.EU_MODE_SET_BULB_R, global::BellaLin.CaptureResource.EU_MODE_SET_BULB_C });
            images.Add(0x37, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_FV_N, global::BellaLin.CaptureResource.EU_MODE_SET_FV_R, global::BellaLin.CaptureResource.EU_MODE_SET_FV_C });
            // Keys 7, 16 and 17 are the slots whose art updateCustomAeMode later overlays with the
            // mode held in AEModeCustom[0], [1] and [2].
            images.Add(7, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_C1_N, global::BellaLin.CaptureResource.EU_MODE_SET_C1_R, global::BellaLin.CaptureResource.EU_MODE_SET_C1_C });
            images.Add(16, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_C2_N, global::BellaLin.CaptureResource.EU_MODE_SET_C2_R, global::BellaLin.CaptureResource.EU_MODE_SET_C2_C });
            images.Add(17, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_C3_N, global::BellaLin.CaptureResource.EU_MODE_SET_C3_R, global::BellaLin.CaptureResource.EU_MODE_SET_C3_C });
            images.Add(0x16, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_AUTO_PLUS_N, global::BellaLin.CaptureResource.EU_MODE_SET_AUTO_PLUS_R, global::BellaLin.CaptureResource.EU_MODE_SET_AUTO_PLUS_C });
            
            // The designer text is only a placeholder; the visible heading comes from the string
            // table.
            antiAliasLabel1.Text = StringTable.STR_AE_MODE;
        }

        /// <summary>
        /// Set CameraController
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            // Stored first because the handlers attached below and every later method read the
            // model through this field.
            this.cameraController = cameraController;

            // Add the event handler of delegate.
            this.cameraController.CameraModel.PropertyChanged +=
                new PropertyChangedEventHandler(updateValue);
            // Descriptor changes go to updateList, which closes the popup once one or fewer modes
            // remain.
            this.cameraController.CameraModel.PropertyDescChanged +=
                new PropertyDescChangedEventHandler(updateList);

            // In movie live view with the movie icon flag set, the whole table is rebuilt with
            // movie art, so any value without a movie key below gets no images.
            if (this.cameraController.CameraModel.IsSetMovieIcon &&
                (this.cameraController.CameraModel.EvfMode == EDSDK.EvfCameraMode.Movie))
            {
                images.Clear();
                images.Add(0, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C });
                images.Add(0x16, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_AUTO_PLUS_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_AUTO_PLUS_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_AUTO_PLUS_C });
                images.Add(1, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_TV_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_TV_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_TV_C });
                images.Add(2, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_AV_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_AV_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_AV_C });
                images.Add(3, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_MANUAL_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_MANUAL_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_MANUAL_C });
                images.Add(4, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_BULB_N, global::BellaLin.CaptureResource.EU_MODE_SET_BULB_R, global::BellaLin.CaptureResource.EU_MODE_SET_BULB_C });
                images.Add(0x37, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_FV_N, global::BellaLin.CaptureResource.EU_MODE_SET_FV_R, global::BellaLin.CaptureResource.EU_MODE_SET_FV_C });
                // The custom slots 0x07, 0x10 and 0x11 (7, 16, 17) get art chosen from the mode
                // stored in each custom entry; an entry other than P, Tv, Av or M adds no key, so
                // that slot stays unassigned in updateButton.
                switch (this.cameraController.CameraModel.AEModeCustom[0])
                {
                    case (int)EDSDK.AeModeKind.P:

                        images.Add(0x07, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C1P_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C1P_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C1P_C });
                        break;
                    case (int)EDSDK.AeModeKind.Tv:
                        images.Add(0x07, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C1Tv_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C1Tv_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C1Tv_C });
                        break;
                    case (int)EDSDK.AeModeKind.Av:
                        images.Add(0x07, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C1Av_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C1Av_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C1Av_C });
                        break;
                    case (int)EDSDK.AeModeKind.M:
                        images.Add(0x07, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C1M_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C1M_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C1M_C });
                        break;
                }
                switch (this.cameraController.CameraModel.AEModeCustom[1])
                {
                    case (int)EDSDK.AeModeKind.P:

                        images.Add(0x10, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C2P_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C2P_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C2P_C });
                        break;
                    case (int)EDSDK.AeModeKind.Tv:
                        images.Add(0x10, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C2Tv_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C2Tv_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C2Tv_C });
                        break;
                    case (int)EDSDK.AeModeKind.Av:
                        images.Add(0x10, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C2Av_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C2Av_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C2Av_C });
                        break;
                    case (int)EDSDK.AeModeKind.M:
                        images.Add(0x10, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C2M_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C2M_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C2M_C });
                        break;
                }
                switch (this.cameraController.CameraModel.AEModeCustom[2])
                {
                    case (int)EDSDK.AeModeKind.P:

                        images.Add(0x11, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C3P_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C3P_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C3P_C });
                        break;
                    case (int)EDSDK.AeModeKind.Tv:
                        images.Add(0x11, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C3Tv_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C3Tv_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C3Tv_C });
                        break;
                    case (int)EDSDK.AeModeKind.Av:
                        images.Add(0x11, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C3Av_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C3Av_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C3Av_C });
                        break;
                    case (int)EDSDK.AeModeKind.M:
                        images.Add(0x11, new Image[] { global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C3M_N, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C3M_R, global::BellaLin.CaptureResource.EU_MODE_SET_MOVIE_C3M_C });
                        break;
                }
                // Set only on this branch, so the overlay drawing in updateCustomAeMode runs for
                // the still-image table alone.
                movieIcon = true;
            }

            // Requests the custom mode property; when a PropID_AEModeCustom change reaches
            // updateValue, the custom overlays are redrawn.
            cameraController.actionPerformed("getproperty",
                new PropertyChangedEventArgs(EDSDK.PropID_AEModeCustom, 0));
        }

        #region Event

        /// <summary>
        /// 'Load' Event processing
        /// </summary>
        private void OLCSetAEMode_Load(object sender, EventArgs e)
        {
            // Without a controller no buttons are filled and no focus handlers are attached, so
            // the popup stays empty and inert.
            if (cameraController == null) return;

            // Runs first so every shown button has its Tag set before the loop below matches tags
            // to the selected mode.
            updateButton();

            UInt32 AEMode = cameraController.CameraModel.AEMode;
            UInt32 AEModeSelect = cameraController.CameraModel.AEModeSelect;

            // Shifting by the button's offset puts the selected button where the form's corner
            // was; a form at (500, 300) with the selected button at (91, 27) moves to (409, 273).
            foreach (CustomControl.BitmapButton button in buttons)
            {
                if (button.Tag != null && (UInt32)button.Tag == AEModeSelect)
                {
                    this.Location = new Point(this.Location.X - button.Location.X, this.Location.Y - button.Location.Y);
                    // Set button focus
                    this.ActiveControl = button;
                }
            }

            // Records the mode now shown as selected, so later comparisons start from the camera's
            // value.
            currentValue = AEModeSelect;

            // Enable the timer progress
            timer.Enabled = true;

            // Enter handlers are attached only after the initial focus is set up in this method;
            // from here on, any focus change uploads a value.
            foreach (CustomControl.BitmapButton button in buttons)
            {
                button.Enter += new EventHandler(onEnter);
            }

            // Update Custom Ae Mode List
            updateCustomAeMode();
        }

        /// <summary>
        /// 'FormClosed' Event processing
        /// </summary>
        private void OLCSetAEMode_Closed(object sender, FormClosedEventArgs e)
        {
            // A new delegate to the same method removes the earlier subscription, because delegate
            // equality compares target and method; without this the model would keep calling into
            // a closed form.
            if (cameraController != null)
            {
                // The removal of the event handler of delegate
                cameraController.CameraModel.PropertyChanged -=
                    new PropertyChangedEventHandler(updateValue);
                cameraController.CameraModel.PropertyDescChanged -=
                    new PropertyDescChangedEventHandler(updateList);
            }
        }

        /// <summary>
        /// Value changed event handler(PropertyChanged)
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Each branch below re-posts itself with BeginInvoke when raised off the UI thread,
            // then runs again on it, since controls may only be touched from their own thread.
            if (e.PropertyID == EDSDK.PropID_AEModeSelect)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(
                        new PropertyChangedEventHandler(updateValue),
                        new object[] { sender, e });
                }
                else
                {
                    foreach (CustomControl.BitmapButton button in buttons)
                    {
                        // Finds the button whose tag matches the value the camera reports; if none
                        // matches, focus and currentValue stay unchanged.
                        if (button.Tag != null && (UInt32)button.Tag == (UInt32)e.Data)
                        {
                            // onEnter is detached around the programmatic Focus so showing the
                            // camera's own value does not queue an upload that sends it straight
                            // back.
                            button.Enter -= new EventHandler(onEnter);
                            button.Focus();
                            currentValue = (UInt32)e.Data;
                            button.Enter += new EventHandler(onEnter);
                            break;
                        }
                    }

                    //Update Custom Ae Mode List
                    updateCustomAeMode();
                }
            }

            if (e.PropertyID == EDSDK.PropID_AEModeCustom)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(
                        new PropertyChangedEventHandler(updateValue),
                        new object[] { sender, e });
                }
                else
                {
                    //Update Custom Ae Mode List
                    updateCustomAeMode();
                }
            }

            // A movie switch change closes the popup, whose button set no longer fits.
            if (e.PropertyID == EDSDK.PropID_MovieSwStatus)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(
                        new PropertyChangedEventHandler(updateValue),
                        new object[] { sender, e });
                }
                else
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Update Custom Ae Mode
        /// </summary>
        private void updateCustomAeMode()
        {
            // The movie table already has one image per custom mode, so drawing overlays would
            // stack art on top of it.
            if (movieIcon) return;

            foreach (CustomControl.BitmapButton button in buttons)
            {
                if (button.Tag != null)
                {
                    // Tags 7, 16 and 17 read custom entries 0, 1 and 2, matching the C1, C2 and C3
                    // keys of the still-image table.
                    if (7u == (UInt32)button.Tag)
                    {
                        updateCustomAeModeImage(button, cameraController.CameraModel.AEModeCustom[0]);
                    }
                    else if (16u == (UInt32)button.Tag)
                    {
                        updateCustomAeModeImage(button, cameraController.CameraModel.AEModeCustom[1]);
                    }
                    else if (17u == (UInt32)button.Tag)
                    {
                        updateCustomAeModeImage(button, cameraController.CameraModel.AEModeCustom[2]);
                    }
                }
            }
        }
        /// <summary>
        /// Update Custom Ae Mode
        /// </summary>
        private void updateCustomAeModeImage(CustomControl.BitmapButton btn, int aemode)
        {
            // The int is cast to UInt32 to compare with the AeModeKind constants; any other value
            // draws nothing and leaves the plain custom slot art.
            switch ((UInt32)aemode)
            {
                case EDSDK.AeModeKind.Av:
                    drawCustomAeMode(btn,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_AV_C,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_AV_N,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_AV_R);
                    break;
                case EDSDK.AeModeKind.Bulb:
                    drawCustomAeMode(btn,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_BULB_C,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_BULB_N,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_BULB_R);
                    break;
                case EDSDK.AeModeKind.M:
                    drawCustomAeMode(btn,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_M_C,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_M_N,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_M_R);
                    break;
                case EDSDK.AeModeKind.P:
                    drawCustomAeMode(btn,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_P_C,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_P_N,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_P_R);
                    break;
                case EDSDK.AeModeKind.Tv:
                    drawCustomAeMode(btn,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_TV_C,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_TV_N,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_TV_R);
                    break;
                case EDSDK.AeModeKind.FlexibleExposure:
                    drawCustomAeMode(btn,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_FV_C,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_FV_N,
                        global::BellaLin.CaptureResource.EU_MODE_SET_CUSTOM_FV_R);
                    break;
            }
        }

        /// <summary>
        /// Draw Custom AE Mode
        /// </summary>
        private void drawCustomAeMode(CustomControl.BitmapButton btn, Image imgC, Image imgN, Image imgR)
        {
            // Overlays go at x = 21 on the 40 by 32 button, so they cover the right part of the
            // slot image.
            Point pt = new Point(21, 0);

            // Draws into the button's current bitmaps in place, which are the instances stored in
            // the images table, so the overlay persists in that table; each refresh draws over the
            // previous result.
            Graphics g = Graphics.FromImage(btn.ImageNormal);
            g.DrawImage(imgN, pt);
            g.Dispose();

            // Parameters arrive as focused, normal, mouse-over, so imgC goes to the focused bitmap
            // and imgR to the mouse-over bitmap, matching the table's N, R, C use.
            Graphics g2 = Graphics.FromImage(btn.ImageFocused);
            g2.DrawImage(imgC, pt);
            g2.Dispose();

            Graphics g3 = Graphics.FromImage(btn.ImageMouseOver);
            g3.DrawImage(imgR, pt);
            g3.Dispose();
        }

        /// <summary>
        /// Element changed event handler(PropertyDescChanged)
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_AEModeSelect)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(
                        new PropertyDescChangedEventHandler(updateList),
                        new object[] { sender, e });
                }
                else
                {
                    // One element or none leaves nothing to choose between, so the popup closes.
                    if (e.PropertyDesc.NumElements <= 1)
                    {
                        this.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Update Button
        /// </summary>
        private void updateButton()
        {
            // The descriptor's first NumElements entries of PropDesc are the mode values, in the
            // order they fill the buttons.
            EDSDK.EdsPropertyDesc desc = this.cameraController.CameraModel.AEModeSelectDesc;

            int modeCount = desc.NumElements;
            // With no modes there is nothing to show, so the form closes before any button is
            // touched.
            if (modeCount == 0)
            {
                Close();
                return;
            }

            // Iterates over the buttons, not the descriptor, so with more than ten modes only the
            // first ten appear; buttons past the count are cleared and hidden.
            for (int i = 0; i < buttons.Length; i++)
            {
                if (i < modeCount)
                {
                    UInt32 data = (UInt32)desc.PropDesc[i];
                    // A value with no key in the table leaves the button's images, tag and
                    // visibility as they were.
                    if (images.ContainsKey(data))
                    {
                        Image[] image = images[data];
                        buttons[i].ImageNormal = image[0];
                        buttons[i].ImageMouseOver = image[1];
                        buttons[i].ImageFocused = image[2];
                        buttons[i].Tag = data;
                        buttons[i].Visible = true;
                        buttons[i].Invalidate();

                        // Focus goes to the slot matching currentValue.
                        if (data == currentValue)
                        {
                            buttons[i].Focus();
                        }
                    }
                }
                else
                {
                    buttons[i].ImageNormal = null;
                    buttons[i].ImageMouseOver = null;
                    buttons[i].ImageFocused = null;
                    buttons[i].Tag = null;
                    buttons[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// Control of the event handler of delegate(MouseDown)
        /// </summary>
        protected void mouseDown(object sender, MouseEventArgs e)
        {
            // Right clicks do nothing; any other button press either confirms or dismisses.
            if (e.Button == MouseButtons.Right) return;

            // Set before branching; the upload that next finds a match passes this callback,
            // including one queued by onEnter.
            callback = closeWindow;
            // A click on the button already recorded by onEnter sends its value at once; a click
            // on any other button closes the popup.
            if (this.active == sender)
            {
                upload(sender, EventArgs.Empty);
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Event handler of the mouse wheel
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // Negative delta (wheel toward the user) moves forward in tab order, positive moves
            // back, wrapping at the ends; the focus move fires onEnter, so scrolling changes the
            // camera setting.
            this.SelectNextControl(this.ActiveControl, (e.Delta < 0), true, true, true);
        }

        /// <summary>
        /// Event handler of the button focus enter
        /// </summary>
        private void onEnter(Object sender, EventArgs e)
        {
            // Records the button now, but posts the upload so it runs after the current focus
            // processing finishes.
            this.active = sender;
            this.BeginInvoke(new EventHandler(upload), new Object[] { sender, e });
        }

        /// <summary>
        /// Upload setting value
        /// </summary>
        private void upload(object sender, EventArgs e)
        {
            // Hidden and unassigned buttons carry a null tag and never upload.
            if (cameraController == null) return;

            CustomControl.BitmapButton btn = (CustomControl.BitmapButton)sender;
            if (btn.Tag == null) return;

            UInt32 data = (UInt32)btn.Tag;
            EDSDK.EdsPropertyDesc desc = cameraController.CameraModel.AEModeSelectDesc;
            int modeCount = desc.NumElements;
            // The value is sent only if it is still in the current descriptor; a mode dropped by
            // the camera since the buttons were filled is ignored, and the callback stays pending.
            for (int i = 0; i < modeCount; i++)
            {
                // The UInt32 tag widens to UInt64 so it compares with the descriptor element on
                // equal terms.
                if (data == (UInt64)desc.PropDesc[i])
                {
                    cameraController.actionPerformed("setproperty",
                        new PropertyChangedEventArgs(EDSDK.PropID_AEModeSelect, 0, 4, data),
                        callback);
                    // Cleared after one send so a later focus-driven upload does not repeat the
                    // completion.
                    callback = null;

                    break;
                }
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; images and camera subscriptions are
            // not released by this method.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize the controls of the window
        /// </summary>
        private void InitializeComponent()
        {
            this.btnMode5 = new CustomControl.BitmapButton();
            this.btnMode4 = new CustomControl.BitmapButton();
            this.btnMode3 = new CustomControl.BitmapButton();
            this.btnMode2 = new CustomControl.BitmapButton();
            this.btnMode1 = new CustomControl.BitmapButton();
            this.btnMode0 = new CustomControl.BitmapButton();
            this.btnMode6 = new CustomControl.BitmapButton();
            this.btnMode7 = new CustomControl.BitmapButton();
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.btnMode8 = new CustomControl.BitmapButton();
            this.btnMode9 = new CustomControl.BitmapButton();
            this.SuspendLayout();
            // 
            // btnMode5
            // 
            this.btnMode5.BackColor = System.Drawing.Color.Gray;
            this.btnMode5.FlatAppearance.BorderSize = 0;
            this.btnMode5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode5.ForeColor = System.Drawing.Color.Transparent;
            this.btnMode5.Image = null;
            this.btnMode5.ImageClicked = null;
            this.btnMode5.ImageDisabled = null;
            this.btnMode5.ImageFocused = null;
            this.btnMode5.ImageMask = null;
            this.btnMode5.ImageMouseOver = null;
            this.btnMode5.ImageNormal = null;
            this.btnMode5.Location = new System.Drawing.Point(7, 61);
            this.btnMode5.Name = "btnMode5";
            this.btnMode5.Size = new System.Drawing.Size(40, 32);
            this.btnMode5.TabIndex = 5;
            this.btnMode5.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode5.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode5.UseVisualStyleBackColor = false;
            this.btnMode5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMode4
            // 
            this.btnMode4.BackColor = System.Drawing.Color.Gray;
            this.btnMode4.FlatAppearance.BorderSize = 0;
            this.btnMode4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode4.ForeColor = System.Drawing.Color.Transparent;
            this.btnMode4.Image = null;
            this.btnMode4.ImageClicked = null;
            this.btnMode4.ImageDisabled = null;
            this.btnMode4.ImageFocused = null;
            this.btnMode4.ImageMask = null;
            this.btnMode4.ImageMouseOver = null;
            this.btnMode4.ImageNormal = null;
            this.btnMode4.Location = new System.Drawing.Point(175, 27);
            this.btnMode4.Name = "btnMode4";
            this.btnMode4.Size = new System.Drawing.Size(40, 32);
            this.btnMode4.TabIndex = 4;
            this.btnMode4.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode4.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode4.UseVisualStyleBackColor = false;
            this.btnMode4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMode3
            // 
            this.btnMode3.BackColor = System.Drawing.Color.Gray;
            this.btnMode3.FlatAppearance.BorderSize = 0;
            this.btnMode3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode3.ForeColor = System.Drawing.Color.Transparent;
            this.btnMode3.Image = null;
            this.btnMode3.ImageClicked = null;
            this.btnMode3.ImageDisabled = null;
            this.btnMode3.ImageFocused = null;
            this.btnMode3.ImageMask = null;
            this.btnMode3.ImageMouseOver = null;
            this.btnMode3.ImageNormal = null;
            this.btnMode3.Location = new System.Drawing.Point(133, 27);
            this.btnMode3.Name = "btnMode3";
            this.btnMode3.Size = new System.Drawing.Size(40, 32);
            this.btnMode3.TabIndex = 3;
            this.btnMode3.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode3.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode3.UseVisualStyleBackColor = false;
            this.btnMode3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMode2
            // 
            this.btnMode2.BackColor = System.Drawing.Color.Gray;
            this.btnMode2.FlatAppearance.BorderSize = 0;
            this.btnMode2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode2.ForeColor = System.Drawing.Color.Transparent;
            this.btnMode2.Image = null;
            this.btnMode2.ImageClicked = null;
            this.btnMode2.ImageDisabled = null;
            this.btnMode2.ImageFocused = null;
            this.btnMode2.ImageMask = null;
            this.btnMode2.ImageMouseOver = null;
            this.btnMode2.ImageNormal = null;
            this.btnMode2.Location = new System.Drawing.Point(91, 27);
            this.btnMode2.Name = "btnMode2";
            this.btnMode2.Size = new System.Drawing.Size(40, 32);
            this.btnMode2.TabIndex = 2;
            this.btnMode2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode2.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode2.UseVisualStyleBackColor = false;
            this.btnMode2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMode1
            // 
            this.btnMode1.BackColor = System.Drawing.Color.Gray;
            this.btnMode1.FlatAppearance.BorderSize = 0;
            this.btnMode1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode1.ForeColor = System.Drawing.Color.Transparent;
            this.btnMode1.Image = null;
            this.btnMode1.ImageClicked = null;
            this.btnMode1.ImageDisabled = null;
            this.btnMode1.ImageFocused = null;
            this.btnMode1.ImageMask = null;
            this.btnMode1.ImageMouseOver = null;
            this.btnMode1.ImageNormal = null;
            this.btnMode1.Location = new System.Drawing.Point(49, 27);
            this.btnMode1.Name = "btnMode1";
            this.btnMode1.Size = new System.Drawing.Size(40, 32);
            this.btnMode1.TabIndex = 1;
            this.btnMode1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode1.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode1.UseVisualStyleBackColor = false;
            this.btnMode1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMode0
            // 
            this.btnMode0.BackColor = System.Drawing.Color.Gray;
            this.btnMode0.FlatAppearance.BorderSize = 0;
            this.btnMode0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode0.ForeColor = System.Drawing.Color.Transparent;
            this.btnMode0.Image = null;
            this.btnMode0.ImageClicked = null;
            this.btnMode0.ImageDisabled = null;
            this.btnMode0.ImageFocused = null;
            this.btnMode0.ImageMask = null;
            this.btnMode0.ImageMouseOver = null;
            this.btnMode0.ImageNormal = null;
            this.btnMode0.Location = new System.Drawing.Point(7, 27);
            this.btnMode0.Name = "btnMode0";
            this.btnMode0.Size = new System.Drawing.Size(40, 32);
            this.btnMode0.TabIndex = 0;
            this.btnMode0.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode0.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode0.UseVisualStyleBackColor = false;
            this.btnMode0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMode6
            // 
            this.btnMode6.BackColor = System.Drawing.Color.Gray;
            this.btnMode6.FlatAppearance.BorderSize = 0;
            this.btnMode6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode6.ForeColor = System.Drawing.Color.Transparent;
            this.btnMode6.Image = null;
            this.btnMode6.ImageClicked = null;
            this.btnMode6.ImageDisabled = null;
            this.btnMode6.ImageFocused = null;
            this.btnMode6.ImageMask = null;
            this.btnMode6.ImageMouseOver = null;
            this.btnMode6.ImageNormal = null;
            this.btnMode6.Location = new System.Drawing.Point(49, 61);
            this.btnMode6.Name = "btnMode6";
            this.btnMode6.Size = new System.Drawing.Size(40, 32);
            this.btnMode6.TabIndex = 6;
            this.btnMode6.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode6.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode6.UseVisualStyleBackColor = false;
            this.btnMode6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMode7
            // 
            this.btnMode7.BackColor = System.Drawing.Color.Gray;
            this.btnMode7.FlatAppearance.BorderSize = 0;
            this.btnMode7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode7.ForeColor = System.Drawing.Color.Transparent;
            this.btnMode7.Image = null;
            this.btnMode7.ImageClicked = null;
            this.btnMode7.ImageDisabled = null;
            this.btnMode7.ImageFocused = null;
            this.btnMode7.ImageMask = null;
            this.btnMode7.ImageMouseOver = null;
            this.btnMode7.ImageNormal = null;
            this.btnMode7.Location = new System.Drawing.Point(91, 61);
            this.btnMode7.Name = "btnMode7";
            this.btnMode7.Size = new System.Drawing.Size(40, 32);
            this.btnMode7.TabIndex = 7;
            this.btnMode7.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode7.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode7.UseVisualStyleBackColor = false;
            this.btnMode7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // antiAliasLabel1
            // 
            this.antiAliasLabel1.ForeColor = System.Drawing.Color.White;
            this.antiAliasLabel1.Location = new System.Drawing.Point(27, 7);
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.Size = new System.Drawing.Size(166, 16);
            this.antiAliasLabel1.TabIndex = 34;
            this.antiAliasLabel1.Text = "antiAliasLabel1";
            this.antiAliasLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // btnMode8
            // 
            this.btnMode8.BackColor = System.Drawing.Color.Gray;
            this.btnMode8.FlatAppearance.BorderSize = 0;
            this.btnMode8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode8.ForeColor = System.Drawing.Color.Transparent;
            this.btnMode8.Image = null;
            this.btnMode8.ImageClicked = null;
            this.btnMode8.ImageDisabled = null;
            this.btnMode8.ImageFocused = null;
            this.btnMode8.ImageMask = null;
            this.btnMode8.ImageMouseOver = null;
            this.btnMode8.ImageNormal = null;
            this.btnMode8.Location = new System.Drawing.Point(133, 61);
            this.btnMode8.Name = "btnMode8";
            this.btnMode8.Size = new System.Drawing.Size(40, 32);
            this.btnMode8.TabIndex = 35;
            this.btnMode8.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode8.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode8.UseVisualStyleBackColor = false;
            this.btnMode8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // btnMode9
            // 
            this.btnMode9.BackColor = System.Drawing.Color.Gray;
            this.btnMode9.FlatAppearance.BorderSize = 0;
            this.btnMode9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMode9.ForeColor = System.Drawing.Color.Transparent;
            this.btnMode9.Image = null;
            this.btnMode9.ImageClicked = null;
            this.btnMode9.ImageDisabled = null;
            this.btnMode9.ImageFocused = null;
            this.btnMode9.ImageMask = null;
            this.btnMode9.ImageMouseOver = null;
            this.btnMode9.ImageNormal = null;
            this.btnMode9.Location = new System.Drawing.Point(175, 61);
            this.btnMode9.Name = "btnMode9";
            this.btnMode9.Size = new System.Drawing.Size(40, 32);
            this.btnMode9.TabIndex = 37;
            this.btnMode9.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode9.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode9.UseVisualStyleBackColor = false;
            this.btnMode9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            // 
            // OLCSetAEMode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
            this.ClientSize = new System.Drawing.Size(222, 101);
            this.Controls.Add(this.btnMode9);
            this.Controls.Add(this.btnMode8);
            this.Controls.Add(this.antiAliasLabel1);
            this.Controls.Add(this.btnMode7);
            this.Controls.Add(this.btnMode5);
            this.Controls.Add(this.btnMode4);
            this.Controls.Add(this.btnMode3);
            this.Controls.Add(this.btnMode6);
            this.Controls.Add(this.btnMode2);
            this.Controls.Add(this.btnMode1);
            this.Controls.Add(this.btnMode0);
            this.DoubleBuffered = true;
            this.Name = "OLCSetAEMode";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OLCSetAEMode_Closed);
            this.Load += new System.EventHandler(this.OLCSetAEMode_Load);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
