/*
 * Shows a scrolling popup list of the camera's Tv values (drawn with labels such as 1/125 or BULB)
 * and writes the chosen value back through CameraController. SetCameraController must run before
 * the form loads. It subscribes to the model's value and description events. Load then fills a
 * pool of buttons from the model's Tv description, focuses the current value and moves the form so
 * that button sits where the form was placed. Focusing a button by key, wheel or click sends its
 * value, and a 500 ms timer after each send holds off incoming updates before resyncing. A change
 * in the allowed list closes the form, and closing unsubscribes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using EDSDKLib;

namespace BellaLin
{
    public class OLCSetTv : OLCSetBase
    {
        CameraController cameraController;
        /// <summary>
        /// Maps each Tv code to its button text, and several codes share one text. updateButton
        /// indexes this table directly, so every code in the camera's description must be a key
        /// here.
        /// </summary>
        Dictionary<uint, string> labels;
        List<CustomControl.BitmapButton> buttons;
        /// <summary>
        /// lastButton and lastIndex are set by updateButton to the last visible button. They act as
        /// the end stop for keys and wheel, and Load uses lastIndex when working out the scroll.
        /// </summary>
        CustomControl.BitmapButton lastButton;
        int lastIndex;
        readonly Point offset = new Point(30, 27); //offset = normal - scroll
        uint tvValue;
        /// <summary>
        /// True when no button matched the current value at load. The next Enter then only clears
        /// focus instead of sending a value.
        /// </summary>
        bool offFocus;
        /// <summary>
        /// The button whose Enter most recently queued an upload. mouseDown compares the clicked
        /// button against it.
        /// </summary>
        object active;
        /// <summary>
        /// Set only by mouseDown and handed to the next setproperty request, then cleared, so only
        /// a send caused by a click carries it.
        /// </summary>
        AsyncCallback callback;
        private System.ComponentModel.IContainer components;
        private NonWheelPanel panel2;
        private CustomControl.AntiAliasLabel antiAliasLabel1;
        private System.Windows.Forms.Timer setTimer;

        public OLCSetTv()
        {
            InitializeComponent();
            labels = new Dictionary<uint, string>();
            labels.Add(0x0C, "BULB");
            labels.Add(0x10, "30\"");
            labels.Add(0x13, "25\"");
            labels.Add(0x14, "20\"");
            labels.Add(0x15, "20\"");
            labels.Add(0x18, "15\"");
            labels.Add(0x1B, "13\"");
            labels.Add(0x1C, "10\"");
            labels.Add(0x1D, "10\"");
            labels.Add(0x20, "8\"");
            labels.Add(0x23, "6\"");
            labels.Add(0x24, "6\"");
            labels.Add(0x25, "5\"");
            labels.Add(0x28, "4\"");
            labels.Add(0x2B, "3\"2");
            labels.Add(0x2C, "3\"");
            labels.Add(0x2D, "2\"5");
            labels.Add(0x30, "2\"");
            labels.Add(0x33, "1\"6");
            labels.Add(0x34, "1\"5");
            labels.Add(0x35, "1\"3");
            labels.Add(0x38, "1\"");
            labels.Add(0x3B, "0\"8");
            labels.Add(0x3C, "0\"7");
            labels.Add(0x3D, "0\"6");
            labels.Add(0x40, "0\"5");
            labels.Add(0x43, "0\"4");
            labels.Add(0x44, "0\"3");
            labels.Add(0x45, "0\"3");
            labels.Add(0x48, "1/4");
            labels.Add(0x4B, "1/5");
            labels.Add(0x4C, "1/6");
            labels.Add(0x4D, "1/6");
            labels.Add(0x50, "1/8");
            labels.Add(0x53, "1/10");
            labels.Add(0x54, "1/10");
            labels.Add(0x55, "1/13");
            labels.Add(0x58, "1/15");
            labels.Add(0x5B, "1/20");
            labels.Add(0x5C, "1/20");
            labels.Add(0x5D, "1/25");
            labels.Add(0x60, "1/30");
            labels.Add(0x63, "1/40");
            labels.Add(0x64, "1/45");
            labels.Add(0x65, "1/50");
            labels.Add(0x68, "1/60");
            labels.Add(0x6B, "1/80");
            labels.Add(0x6C, "1/90");
            labels.Add(0x6D, "1/100");
            labels.Add(0x70, "1/125");
            labels.Add(0x73, "1/160");
            labels.Add(0x74, "1/180");
            labels.Add(0x75, "1/200");
            labels.Add(0x78, "1/250");
            labels.Add(0x7B, "1/320");
            labels.Add(0x7C, "1/350");
            labels.Add(0x7D, "1/400");
            labels.Add(0x80, "1/500");
            labels.Add(0x83, "1/640");
            labels.Add(0x84, "1/750");
            labels.Add(0x85, "1/800");
            labels.Add(0x88, "1/1000");
            labels.Add(0x8B, "1/1250");
            labels.Add(0x8C, "1/1500");
            labels.Add(0x8D, "1/1600");
            labels.Add(0x90, "1/2000");
            labels.Add(0x93, "1/2500");
            labels.Add(0x94, "1/3000");
            labels.Add(0x95, "1/3200");
            labels.Add(0x98, "1/4000");
            labels.Add(0x9B, "1/5000");
            labels.Add(0x9C, "1/6000");
            labels.Add(0x9D, "1/6400");
            labels.Add(0xA0, "1/8000");
            labels.Add(0xA3, "1/10000");
            labels.Add(0xA4, "1/12000");
            labels.Add(0xA5, "1/12800");
            labels.Add(0xA8, "1/16000");
            labels.Add(0xAB, "1/20000");
            labels.Add(0xAC, "1/24000");
            labels.Add(0xAD, "1/25600");
            labels.Add(0xB0, "1/32000");
            labels.Add(0xB3, "1/40000");
            labels.Add(0xB4, "1/48000");
            labels.Add(0xB5, "1/51200");
            labels.Add(0xB8, "1/64000");
            labels.Add(0x04, "AUTO");
            buttons = new List<CustomControl.BitmapButton>();
            // Making one button per label sets the pool size to the table size, which is the most
            // values updateButton can show. Buttons stay hidden until updateButton gives them a
            // code. Each is 32 px high, so the 320 px panel shows ten rows.
            for (int i = 0; i < labels.Count; i++)
            {
                int h = 32;
                CustomControl.BitmapButton button = new CustomControl.BitmapButton();
                button.Font = MainMenu.conpaneFont;
                button.Location = new Point(0, h * i);
                button.Size = new Size(96, h);
                button.ForeColor = Color.White;
                button.UseCompatibleTextRendering = true;
                button.TabIndex = i;
                button.ImageNormal = CaptureResource.EU_TV_SET_PANEL_N;
                button.ImageMouseOver = CaptureResource.EU_TV_SET_PANEL_R;
                button.ImageFocused = CaptureResource.EU_TV_SET_PANEL_C;
                button.MouseDown += mouseDown;
                button.Visible = false;
                buttons.Add(button);
            }
            antiAliasLabel1.Text = StringTable.STR_SHUTTER_SPEED;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += updateValue;
            this.cameraController.CameraModel.PropertyDescChanged += updateList;
        }

        // Handlers
        #region Handlers

        private void OLCSetTv_Load(object sender, EventArgs e)
        {
            // Without a controller the form loads empty, so SetCameraController has to be called
            // first.
            if (cameraController == null)
                return;

            Size = new Size(150, 354);
            // Shifting up-left by offset puts panel2's origin, which sits at 30,27 inside the
            // form, on the point where the form was placed.
            Location = new Point(Location.X - offset.X, Location.Y - offset.Y);
            tvValue = cameraController.CameraModel.Tv;
            // When display info is supported, the displayed value rather than Tv picks the initial
            // button.
            if (cameraController.CameraModel.IsSupportDispInfo)
            { 
                tvValue = cameraController.CameraModel.DispTv.data;
            }
            updateButton();
            // Called before the Enter handlers are attached below, so this first focus pass sends
            // nothing.
            updateValue(cameraController.CameraModel, new PropertyChangedEventArgs(EDSDK.PropID_Tv, 0, tvValue));

            int focusButtonIndex = 0;
            for (int i = 0; i < buttons.Count; i++)
            {
                if (buttons[i].Tag != null && tvValue == (uint)buttons[i].Tag)
                {
                    ActiveControl = buttons[i];
                    buttons[i].ForeColor = Color.Black;
                    focusButtonIndex = i;
                }
                buttons[i].Enter += onEnter;
            }
            offFocus = ActiveControl == null;
            timer.Enabled = true;
            
            // activeの少なくとも1ブロック下に配置する。
            int maxBlock = 4;
            // Worked example with lastIndex 50 and the focus on 20: diff is 30, maxBlock stays 4,
            // scroll is 128 px and the panel scrolls to 512, so the focused button is the fifth
            // row. With the focus on 48 instead, diff is 2, maxBlock becomes 7 and scroll becomes
            // 224, so the ten visible rows end exactly at the last button. Moving the form up by
            // scroll keeps the focused button on the original placement point.
            int diff = lastIndex - focusButtonIndex;
            if (diff <= maxBlock)
            {
                maxBlock += maxBlock - diff + 1;
            }
            int scroll = (focusButtonIndex < maxBlock ? focusButtonIndex : maxBlock) * buttons[0].Height; 
            timer.Enabled = true;

            Location = new Point(Location.X, Location.Y - scroll);
            panel2.AutoScrollPosition = new Point(0, focusButtonIndex * buttons[0].Height - scroll);
        }
        //camera
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // While setTimer runs after a send, the camera's interim reports are ignored so they
            // can't pull focus away from the user's choice. setTimer_Tick resyncs afterwards.
            if (setTimer.Enabled)
                return;
            if (e.PropertyID != EDSDK.PropID_Tv)
                return;
            // Camera events can arrive off the UI thread, so the handler re-posts itself to the
            // form's thread.
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                return;
            }
            uint value = (uint)e.Data;
            for (int i = 0; i < buttons.Count; i++)
            {
                // Hidden buttons are skipped first, so only tags that updateButton assigned are
                // unboxed.
                if (buttons[i].Visible && (uint)buttons[i].Tag == value)
                    buttons[i].Focus();
            }
            Invalidate();
        }
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID != EDSDK.PropID_Tv)
                return;
            if (InvokeRequired)
            {
                BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                return;
            }
            // Any change in the allowed values closes the list rather than rebuilding it.
            Close();
        }

        private void updateButton()
        {
            EDSDK.EdsPropertyDesc desc = cameraController.CameraModel.TvDesc;
            // With no allowed values there is nothing to pick, so the form closes.
            if (desc.NumElements == 0)
            {
                Close();
                return;
            }
            panel2.Controls.Clear();
            List<uint> values = new List<uint>();
            int i = 0;
            // Buttons are reused in order: button i gets the i-th allowed code as its Tag and that
            // code's label as its text. The description must not list more codes than the pool
            // holds.
            for (; i < desc.NumElements; i++)
            {
                values.Add((uint)desc.PropDesc[i]);
                int h = 32;
                CustomControl.BitmapButton button = buttons[i];
                button.Location = new Point(0, h * i);
                button.Tag = (uint)desc.PropDesc[i];
                button.Text = labels[(uint)desc.PropDesc[i]];
                button.Visible = true;
                panel2.Controls.Add(button);
            }
            // i now equals NumElements, which is at least 1 at this point.
            lastButton = buttons[i - 1];
            lastIndex = i - 1;
            for (; i < buttons.Count; i++)
            {
                buttons[i].Visible = false;
            }
            Invalidate();

        }
        //button
        protected void mouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                return;
            callback = new AsyncCallback(closeWindow);
            // A click on the button that already has focus raises no Enter, so its value is sent
            // here directly. In every case a non-right click then closes the form.
            if (active == sender)
                upload(sender, EventArgs.Empty);
            Close();
        }
        private void onEnter(object sender, EventArgs e)
        {
            if (offFocus)
            {
                ActiveControl = null;
                offFocus = false;
                return;
            }
            active = sender;
            // BeginInvoke defers the send until the current focus handling has finished.
            BeginInvoke(new EventHandler(upload), new object[] { sender, e });
        }
        private void upload(object sender, EventArgs e)
        {
            if (cameraController == null)
                return;
            CustomControl.BitmapButton button = (CustomControl.BitmapButton)sender;
            if (button.Tag == null)
                return;
            for (int i = 0; i < buttons.Count; i++)
            {
                // Tags are compared as objects, that is by reference, so only the sender itself
                // turns black.
                buttons[i].ForeColor = button.Tag == buttons[i].Tag ? Color.Black : Color.White;
            }
            uint value = (uint)button.Tag;
            // A value is sent only when it differs from the model's Tv and appears in the current
            // description.
            if (value != cameraController.CameraModel.Tv)
            {
                EDSDK.EdsPropertyDesc desc = cameraController.CameraModel.TvDesc;
                for (int i = 0; i < desc.NumElements; i++)
                {
                    if (value == desc.PropDesc[i]) //change value is writable
                    {
                        // Stop then Start restarts the 500 ms window on each send. Quick wheel
                        // steps therefore keep updateValue paused until 500 ms after the last one.
                        setTimer.Stop();
                        setTimer.Start();
                        cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Tv, 0, 4, value), callback);
                        callback = null;
                        return;
                    }
                }
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // At either end the wheel does nothing instead of wrapping. Otherwise a downward turn
            // (negative Delta) selects the next button and an upward turn the previous one, and
            // that focus change sends its value through onEnter.
            if (ActiveControl == (Control)buttons[0] && e.Delta > 0)
            { 
                return;
            }
            if (ActiveControl == (Control)lastButton && e.Delta < 0)
            { 
                return;
            }

            SelectNextControl(ActiveControl, e.Delta < 0, true, true, true);
        }
        #endregion

        /// <summary>
        /// Unsubscribing stops the camera model from calling into a closed form.
        /// </summary>
        private void OLCSetTv_Closed(object sender, FormClosedEventArgs e)
        {
            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Left or Up on the first button and Right or Down on the last are consumed, so focus
            // can't wrap around.
            if ((keyData & Keys.KeyCode) == Keys.Left && ActiveControl == (Control)buttons[0])
            { 
                return true;
            }
            if ((keyData & Keys.KeyCode) == Keys.Right && ActiveControl == (Control)lastButton)
            { 
                return true;
            }
            if ((keyData & Keys.KeyCode) == Keys.Up && ActiveControl == (Control)buttons[0])
            { 
                return true;
            }
            if ((keyData & Keys.KeyCode) == Keys.Down && ActiveControl == (Control)lastButton)
            { 
                return true;
            }
            // LButton | Back has the same value as Tab, so this check matches Shift+Tab on the
            // first button. The next check, with Shift in its mask, matches plain Tab only on the
            // last button.
            if ((keyData & (Keys.KeyCode | Keys.Shift)) == (Keys.LButton | Keys.Back | Keys.Shift) && ActiveControl == (Control)buttons[0])
            { 
                return true;
            }
            if ((keyData & (Keys.KeyCode | Keys.Shift)) == (Keys.Tab) && ActiveControl == (Control)lastButton)
            { 
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        private void setTimer_Tick(object sender, EventArgs e)
        {
            setTimer.Stop();
            // Resyncs focus with the model's current Tv once the pause after a send ends.
            updateValue(this, new PropertyChangedEventArgs(EDSDK.PropID_Tv, 0, cameraController.CameraModel.Tv));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the title label, the auto-scrolling panel at the same position as offset, and the
        /// 500 ms timer, then hooks Load and FormClosed.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            panel2 = new NonWheelPanel();
            setTimer = new System.Windows.Forms.Timer(components);
            SuspendLayout();
            // antiAliasLabel1
            antiAliasLabel1.ForeColor = Color.White;
            antiAliasLabel1.Location = new Point(7, 7);
            antiAliasLabel1.Name = "antiAliasLabel1";
            antiAliasLabel1.Size = new Size(136, 16);
            antiAliasLabel1.TabIndex = 33;
            antiAliasLabel1.Text = "antiAliasLabel1";
            antiAliasLabel1.TextAlign = ContentAlignment.MiddleCenter;
            antiAliasLabel1.UseCompatibleTextRendering = true;
            // panel2
            panel2.AutoScroll = true;
            panel2.Location = new Point(30, 27);
            panel2.Name = "panel2";
            panel2.Size = new Size(113, 320);
            panel2.TabIndex = 11;
            // setTimer
            setTimer.Interval = 500;
            setTimer.Tick += setTimer_Tick;
            // OLCSetTv
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(15, 15, 15);
            ClientSize = new Size(150, 354);
            Controls.Add(antiAliasLabel1);
            Controls.Add(panel2);
            DoubleBuffered = true;
            Name = "OLCSetTv";
            FormClosed += OLCSetTv_Closed;
            Load += OLCSetTv_Load;
            ResumeLayout(false);
        }

        /// <summary>
        /// Swallows wheel input so the list can't scroll on its own, apart from the selection.
        /// </summary>
        public class NonWheelPanel : Panel
        {
            protected override void OnMouseWheel(MouseEventArgs e)
            {
            }
        }

    }
}
