/*
 * Shows a small aperture picker form: a slider whose positions stand for the aperture codes the
 * connected camera reports as allowed, with display text taken from a fixed table of codes and
 * labels. SetCameraController must be called first, because it subscribes to the camera model and
 * builds descLabels, and the slider, valueUpdate and trackBar1_Scroll all index that list by
 * slider position. Moving the slider sends a setproperty request and restarts a 500 ms timer.
 * While that timer runs, aperture changes coming back from the model are ignored, so they can't
 * pull the slider back. A change to the camera's list of allowed apertures closes the form, and
 * closing removes both model subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    public class OLCSetAvP8 : OLCSetBase
    {
        /// <summary>
        /// Set by SetCameraController. While it is null, Load and upload return early.
        /// </summary>
        CameraController cameraController;
        /// <summary>
        /// Every aperture code this form can show, in ascending code order, built once in the
        /// constructor.
        /// </summary>
        List<idtable> labels;
        /// <summary>
        /// The subset of labels the camera currently allows, in the camera's order. Slider position
        /// i maps to descLabels[i].
        /// </summary>
        List<idtable> descLabels;
        /// <summary>
        /// The control most recently entered through onEnter. mouseDown uploads again only when the
        /// click comes from this same control.
        /// </summary>
        object active;
        /// <summary>
        /// Set by mouseDown and passed with the next setproperty request. upload clears it after
        /// one use, so only the first request carries it.
        /// </summary>
        AsyncCallback callback;

        private IContainer components;
        private CustomControl.AntiAliasLabel antiAliasLabel1;
        private CustomTrackBar trackBar1;
        private CustomControl.AntiAliasLabel labelValue;
        private System.Windows.Forms.Timer setTimer;
        private CustomControl.AntiAliasLabel labelMin;
        private CustomControl.AntiAliasLabel labelMax;
        private Panel panel1;

        /// <summary>
        /// Pairs a camera aperture code with its display text. descLabels holds references to the
        /// same instances that labels holds.
        /// </summary>
        private class idtable
        {
            public uint id;
            public string label;
            public idtable(uint i, String l)
            {
                id = i;
                label = l;
            }
        }

        /// <summary>
        /// Trackbar whose mouse wheel moves one step per event: wheel down increases Value and
        /// wheel up decreases it. Each wheel step raises Scroll, so trackBar1_Scroll sends the new
        /// value to the camera just as a drag would.
        /// </summary>
        public class CustomTrackBar : TrackBar
        {
            protected override void OnMouseWheel(MouseEventArgs e)
            {
                if (e.Delta < 0)
                {
                    if (this.Value < this.Maximum)
                    {
                        this.Value++;
                    }
                }
                else if (e.Delta > 0)
                {
                    if (this.Value > 0)
                    {
                        this.Value--;
                    }
                }
                ((System.Windows.Forms.HandledMouseEventArgs)e).Handled = true;
                // OnScroll is raised by hand because setting Value in code does not fire Scroll.
                // Without it, wheel moves would change the slider but never reach the camera.
                this.OnScroll(new EventArgs());
            }
        }

        /// <summary>
        /// On Load, when a controller is set, the form is shifted up and left by this amount from
        /// its assigned Location.
        /// </summary>
        readonly Point offset = new Point(127, 29);

        /// <summary>
        /// Builds the fixed table. Each code that is a multiple of 8 from 0x08 to 0x70 is a whole
        /// value, and the seven codes after it carry "1/8" to "7/8" suffixes. For example, 0x13
        /// shows as "F1.4 3/8". Codes not in this table can never appear on the slider.
        /// </summary>
        public OLCSetAvP8()
        {
            InitializeComponent();
            this.labels = new List<idtable>();
            this.labels.Add(new idtable(0x00, "00"));
            this.labels.Add(new idtable(0x08, "F1.0"));
            this.labels.Add(new idtable(0x09, "F1.0 1/8"));
            this.labels.Add(new idtable(0x0a, "F1.0 2/8"));
            this.labels.Add(new idtable(0x0b, "F1.0 3/8"));
            this.labels.Add(new idtable(0x0c, "F1.0 4/8"));
            this.labels.Add(new idtable(0x0d, "F1.0 5/8"));
            this.labels.Add(new idtable(0x0e, "F1.0 6/8"));
            this.labels.Add(new idtable(0x0f, "F1.0 7/8"));
            this.labels.Add(new idtable(0x10, "F1.4"));
            this.labels.Add(new idtable(0x11, "F1.4 1/8"));
            this.labels.Add(new idtable(0x12, "F1.4 2/8"));
            this.labels.Add(new idtable(0x13, "F1.4 3/8"));
            this.labels.Add(new idtable(0x14, "F1.4 4/8"));
            this.labels.Add(new idtable(0x15, "F1.4 5/8"));
            this.labels.Add(new idtable(0x16, "F1.4 6/8"));
            this.labels.Add(new idtable(0x17, "F1.4 7/8"));
            this.labels.Add(new idtable(0x18, "F2.0"));
            this.labels.Add(new idtable(0x19, "F2.0 1/8"));
            this.labels.Add(new idtable(0x1a, "F2.0 2/8"));
            this.labels.Add(new idtable(0x1b, "F2.0 3/8"));
            this.labels.Add(new idtable(0x1c, "F2.0 4/8"));
            this.labels.Add(new idtable(0x1d, "F2.0 5/8"));
            this.labels.Add(new idtable(0x1e, "F2.0 6/8"));
            this.labels.Add(new idtable(0x1f, "F2.0 7/8"));
            this.labels.Add(new idtable(0x20, "F2.8"));
            this.labels.Add(new idtable(0x21, "F2.8 1/8"));
            this.labels.Add(new idtable(0x22, "F2.8 2/8"));
            this.labels.Add(new idtable(0x23, "F2.8 3/8"));
            this.labels.Add(new idtable(0x24, "F2.8 4/8"));
            this.labels.Add(new idtable(0x25, "F2.8 5/8"));
            this.labels.Add(new idtable(0x26, "F2.8 6/8"));
            this.labels.Add(new idtable(0x27, "F2.8 7/8"));
            this.labels.Add(new idtable(0x28, "F4.0"));
            this.labels.Add(new idtable(0x29, "F4.0 1/8"));
            this.labels.Add(new idtable(0x2a, "F4.0 2/8"));
            this.labels.Add(new idtable(0x2b, "F4.0 3/8"));
            this.labels.Add(new idtable(0x2c, "F4.0 4/8"));
            this.labels.Add(new idtable(0x2d, "F4.0 5/8"));
            this.labels.Add(new idtable(0x2e, "F4.0 6/8"));
            this.labels.Add(new idtable(0x2f, "F4.0 7/8"));
            this.labels.Add(new idtable(0x30, "F5.6"));
            this.labels.Add(new idtable(0x31, "F5.6 1/8"));
            this.labels.Add(new idtable(0x32, "F5.6 2/8"));
            this.labels.Add(new idtable(0x33, "F5.6 3/8"));
            this.labels.Add(new idtable(0x34, "F5.6 4/8"));
            this.labels.Add(new idtable(0x35, "F5.6 5/8"));
            this.labels.Add(new idtable(0x36, "F5.6 6/8"));
            this.labels.Add(new idtable(0x37, "F5.6 7/8"));
            this.labels.Add(new idtable(0x38, "F8.0"));
            this.labels.Add(new idtable(0x39, "F8.0 1/8"));
            this.labels.Add(new idtable(0x3a, "F8.0 2/8"));
            this.labels.Add(new idtable(0x3b, "F8.0 3/8"));
            this.labels.Add(new idtable(0x3c, "F8.0 4/8"));
            this.labels.Add(new idtable(0x3d, "F8.0 5/8"));
            this.labels.Add(new idtable(0x3e, "F8.0 6/8"));
            this.labels.Add(new idtable(0x3f, "F8.0 7/8"));
            this.labels.Add(new idtable(0x40, "F11"));
            this.labels.Add(new idtable(0x41, "F11 1/8"));
            this.labels.Add(new idtable(0x42, "F11 2/8"));
            this.labels.Add(new idtable(0x43, "F11 3/8"));
            this.labels.Add(new idtable(0x44, "F11 4/8"));
            this.labels.Add(new idtable(0x45, "F11 5/8"));
            this.labels.Add(new idtable(0x46, "F11 6/8"));
            this.labels.Add(new idtable(0x47, "F11 7/8"));
            this.labels.Add(new idtable(0x48, "F16"));
            this.labels.Add(new idtable(0x49, "F16 1/8"));
            this.labels.Add(new idtable(0x4a, "F16 2/8"));
            this.labels.Add(new idtable(0x4b, "F16 3/8"));
            this.labels.Add(new idtable(0x4c, "F16 4/8"));
            this.labels.Add(new idtable(0x4d, "F16 5/8"));
            this.labels.Add(new idtable(0x4e, "F16 6/8"));
            this.labels.Add(new idtable(0x4f, "F16 7/8"));
            this.labels.Add(new idtable(0x50, "F22"));
            this.labels.Add(new idtable(0x51, "F22 1/8"));
            this.labels.Add(new idtable(0x52, "F22 2/8"));
            this.labels.Add(new idtable(0x53, "F22 3/8"));
            this.labels.Add(new idtable(0x54, "F22 4/8"));
            this.labels.Add(new idtable(0x55, "F22 5/8"));
            this.labels.Add(new idtable(0x56, "F22 6/8"));
            this.labels.Add(new idtable(0x57, "F22 7/8"));
            this.labels.Add(new idtable(0x58, "F32"));
            this.labels.Add(new idtable(0x59, "F32 1/8"));
            this.labels.Add(new idtable(0x5a, "F32 2/8"));
            this.labels.Add(new idtable(0x5b, "F32 3/8"));
            this.labels.Add(new idtable(0x5c, "F32 4/8"));
            this.labels.Add(new idtable(0x5d, "F32 5/8"));
            this.labels.Add(new idtable(0x5e, "F32 6/8"));
            this.labels.Add(new idtable(0x5f, "F32 7/8"));
            this.labels.Add(new idtable(0x60, "F45"));
            this.labels.Add(new idtable(0x61, "F45 1/8"));
            this.labels.Add(new idtable(0x62, "F45 2/8"));
            this.labels.Add(new idtable(0x63, "F45 3/8"));
            this.labels.Add(new idtable(0x64, "F45 4/8"));
            this.labels.Add(new idtable(0x65, "F45 5/8"));
            this.labels.Add(new idtable(0x66, "F45 6/8"));
            this.labels.Add(new idtable(0x67, "F45 7/8"));
            this.labels.Add(new idtable(0x68, "F64"));
            this.labels.Add(new idtable(0x69, "F64 1/8"));
            this.labels.Add(new idtable(0x6a, "F64 2/8"));
            this.labels.Add(new idtable(0x6b, "F64 3/8"));
            this.labels.Add(new idtable(0x6c, "F64 4/8"));
            this.labels.Add(new idtable(0x6d, "F64 5/8"));
            this.labels.Add(new idtable(0x6e, "F64 6/8"));
            this.labels.Add(new idtable(0x6f, "F64 7/8"));
            this.labels.Add(new idtable(0x70, "F91"));
            this.labels.Add(new idtable(0xff, "AUTO"));
        }

        /// <summary>
        /// Subscribes to the camera model and builds descLabels in the camera's own PropDesc order.
        /// The rule after this is that slider position i always stands for descLabels[i]. Codes
        /// missing from the labels table are skipped, so descLabels can end up shorter than
        /// NumElements, and Maximum is then trimmed to the last index of descLabels.
        /// </summary>
        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(this.updateList);
            descLabels = new List<idtable>();
            EDSDK.EdsPropertyDesc desc = cameraController.CameraModel.AvDesc;
            // Maximum is raised to the full descriptor size before the loop, so that setting
            // trackBar1.Value inside the loop stays in range. Any index assigned there is below
            // NumElements.
            trackBar1.Maximum = desc.NumElements - 1;
            for(int i = 0; i < desc.NumElements; i++)
            {
                foreach (idtable entry in labels)
                {
                    if ((long)entry.id == desc.PropDesc[i])
                    {
                        // descLabels.Count, read before the Add, is the index this entry is about
                        // to get. Example: PropDesc {0x10, 0x99, 0x18} with Av 0x18 skips 0x99 and
                        // sets Value to 1. If Av matches none, Value and labelValue keep their
                        // earlier contents.
                        if (entry.id == cameraController.CameraModel.Av)
                        {
                            trackBar1.Value = descLabels.Count;
                            labelValue.Text = entry.label;
                        }
                        descLabels.Add(entry);
                        break;
                    }
                }
            }
            // Needs at least one matched code. With none, Maximum becomes -1 and the descLabels[0]
            // lookup below throws.
            trackBar1.Maximum = descLabels.Count - 1;
            labelMin.Text = this.descLabels[0].label;
            labelMax.Text = this.descLabels[this.descLabels.Count - 1].label;
        }

        /// <summary>
        /// Finds av by linear search and moves the slider and text to its index. An av not in
        /// descLabels leaves both unchanged.
        /// </summary>
        private void valueUpdate(uint av)
        {
            for(int i = 0; i < descLabels.Count; i++)
            {
                if(av == descLabels[i].id)
                {
                    trackBar1.Value = i;
                    labelValue.Text = descLabels[i].label;
                    return;
                }
            }
        }

        /// <summary>
        /// Fonts and title are set even without a controller. The aperture read into av is not
        /// applied to the slider here.
        /// </summary>
        private void OLCSetAv_Load(object sender, EventArgs e)
        {
            this.antiAliasLabel1.Text = StringTable.STR_APERTURE_VALUE;

            this.labelValue.Font = MainMenu.conpaneFont;
            this.labelMin.Font = MainMenu.tempFont;
            this.labelMax.Font = MainMenu.tempFont;

            if (cameraController == null)
            {
                return;
            }

            this.Location = new Point(this.Location.X - this.offset.X, this.Location.Y - this.offset.Y);

            uint av;
            if (cameraController.CameraModel.IsSupportDispInfo)
            {
                av = cameraController.CameraModel.DispAv.data;
            }
            else
            {
                av = cameraController.CameraModel.Av;
            }
            // timer is not declared in this class and is enabled only when a controller is
            // present.
            this.timer.Enabled = true;
        }

        /// <summary>
        /// Model callback for property changes, which may arrive off the UI thread. Only aperture
        /// changes are handled.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_Av)
            {
                if (this.InvokeRequired)
                {
                    // Re-posts the same call to the UI thread and returns, so controls are touched
                    // only on the thread that owns them.
                    this.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[] { sender, e });
                    return;
                }
                // While setTimer runs, the user has moved the slider within the last 500 ms.
                // Values arriving then are dropped so the camera's echo of an older request can't
                // snap the slider back.
                if (!setTimer.Enabled)
                {
                    valueUpdate((uint)e.Data);
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        /// When the camera's allowed aperture list changes, descLabels and the slider range are
        /// stale, so the form closes instead of rebuilding them.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_Av)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(this.updateList), new object[] { sender, e });
                    return;
                }
                this.Close();
            }
        }

        /// <summary>
        /// Right clicks are ignored. Any other click arms the one-shot callback, uploads the
        /// control's value again if it is the entered control, and closes the form.
        /// </summary>
        protected void mouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                return;
            }
            this.callback = new AsyncCallback(this.closeWindow);
            if (this.active == sender)
            {
                this.upload(sender, EventArgs.Empty);
            }
            this.Close();
        }

        /// <summary>
        /// BeginInvoke queues upload to run after the current focus event finishes, rather than
        /// sending from inside it.
        /// </summary>
        private void onEnter(object sender, EventArgs e)
        {
            this.active = sender;
            this.BeginInvoke(new EventHandler(this.upload), new object[] { sender, e });
        }

        /// <summary>
        /// Reads the aperture code from the button's Tag. It sends only when the code differs from
        /// the camera's current Av and appears in the camera's allowed list, then clears the
        /// one-shot callback.
        /// </summary>
        private void upload(object sender, EventArgs e)
        {
            if (cameraController == null)
            {
                return;
            }
            CustomControl.BitmapButton b = (CustomControl.BitmapButton)sender;
            if (b.Tag == null)
            {
                return;
            }
            uint av = (uint)b.Tag;
            if (av != this.cameraController.CameraModel.Av)
            {
                EDSDK.EdsPropertyDesc desc = cameraController.CameraModel.AvDesc;
                for (int i = 0; i < desc.NumElements; i++)
                {
                    if ((long)av == desc.PropDesc[i])
                    {
                        this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Av, 0, 4, av), this.callback);
                        this.callback = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Unsubscribes both handlers so the model no longer calls into this closed form. Removal
        /// works with new delegates because delegates over the same target and method compare
        /// equal.
        /// </summary>
        private void OLCSetAv_Closed(object sender, FormClosedEventArgs e)
        {
            if (cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(this.updateValue);
                this.cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(this.updateList);
            }
        }

        /// <summary>
        /// Relies on the SetCameraController rule that slider position equals descLabels index.
        /// Stop followed by Start restarts the full 500 ms suppression window on every step, so it
        /// expires only 500 ms after the last move.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            uint av = descLabels[trackBar1.Value].id;
            labelValue.Text = descLabels[trackBar1.Value].label;
            setTimer.Stop();
            setTimer.Start();
            this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(EDSDK.PropID_Av, 0, 4, av), this.callback);
        }

        /// <summary>
        /// Ends the suppression window after one interval, so later model updates move the slider
        /// again.
        /// </summary>
        private void setTimer_Tick(object sender, EventArgs e)
        {
            setTimer.Stop();
        }

        /// <summary>
        /// Disposes the designer container, which owns setTimer, before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. LargeChange 1 makes page clicks move one aperture step, and
        /// setTimer's 500 ms interval sets the length of the window in which model updates are
        /// ignored.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.labelValue = new CustomControl.AntiAliasLabel();
            this.trackBar1 = new CustomTrackBar();
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.setTimer = new System.Windows.Forms.Timer(this.components);
            this.labelMin = new CustomControl.AntiAliasLabel();
            this.labelMax = new CustomControl.AntiAliasLabel();
            this.panel1 = new Panel();
            ((ISupportInitialize)(this.trackBar1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelValue
            // 
            this.labelValue.ForeColor = Color.White;
            this.labelValue.Location = new Point(102, 7);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new Size(108, 34);
            this.labelValue.TabIndex = 33;
            this.labelValue.Text = "labelValue";
            this.labelValue.TextAlign = ContentAlignment.MiddleCenter;
            this.labelValue.UseCompatibleTextRendering = true;
            // 
            // trackBar1
            // 
            this.trackBar1.BackColor = Color.FromArgb(62, 62, 62);
            this.trackBar1.LargeChange = 1;
            this.trackBar1.Location = new Point(12, 66);
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new Size(311, 45);
            this.trackBar1.TabIndex = 32;
            this.trackBar1.Scroll += new EventHandler(this.trackBar1_Scroll);
            // 
            // antiAliasLabel1
            // 
            this.antiAliasLabel1.ForeColor = Color.White;
            this.antiAliasLabel1.Location = new Point(7, 7);
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.Size = new Size(321, 22);
            this.antiAliasLabel1.TabIndex = 31;
            this.antiAliasLabel1.Text = "antiAliasLabel1";
            this.antiAliasLabel1.TextAlign = ContentAlignment.MiddleCenter;
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // setTimer
            // 
            this.setTimer.Interval = 500;
            this.setTimer.Tick += new EventHandler(this.setTimer_Tick);
            // 
            // labelMin
            // 
            this.labelMin.BackColor = Color.FromArgb(62, 62, 62);
            this.labelMin.ForeColor = Color.White;
            this.labelMin.Location = new Point(12, 31);
            this.labelMin.Name = "labelMin";
            this.labelMin.Size = new Size(37, 35);
            this.labelMin.TabIndex = 34;
            this.labelMin.Text = "min";
            this.labelMin.TextAlign = ContentAlignment.BottomCenter;
            this.labelMin.UseCompatibleTextRendering = true;
            // 
            // labelMax
            // 
            this.labelMax.BackColor = Color.FromArgb(62, 62, 62);
            this.labelMax.ForeColor = Color.White;
            this.labelMax.Location = new Point(292, 31);
            this.labelMax.Name = "labelMax";
            this.labelMax.Size = new Size(34, 35);
            this.labelMax.TabIndex = 34;
            this.labelMax.Text = "max";
            this.labelMax.TextAlign = ContentAlignment.BottomCenter;
            this.labelMax.UseCompatibleTextRendering = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(62, 62, 62);
            this.panel1.Controls.Add(this.labelValue);
            this.panel1.Location = new Point(11, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(316, 80);
            this.panel1.TabIndex = 35;
            // 
            // OLCSetAvP8
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(15, 15, 15);
            this.ClientSize = new Size(335, 123);
            this.Controls.Add(this.labelMax);
            this.Controls.Add(this.labelMin);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.antiAliasLabel1);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "OLCSetAvP8";
            this.FormClosed += new FormClosedEventHandler(this.OLCSetAv_Closed);
            this.Load += new EventHandler(this.OLCSetAv_Load);
            ((ISupportInitialize)(this.trackBar1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
