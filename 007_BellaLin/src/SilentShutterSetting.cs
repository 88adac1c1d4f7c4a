/*
 * A borderless popup form that lets the user choose the camera's silent shutter setting from two
 * buttons. setCameraController subscribes to the camera model's value and list notifications and
 * requests both. updateList enables only the values the camera lists, and updateValue highlights
 * and focuses the current value. A click sends a setproperty request, and backMenu closes the form
 * when the async state is zero. A 500 ms timer closes the form once the mouse has been inside and
 * then leaves, and FormClosing removes the model subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    public class SilentShutterSetting : Form
    {
        private CameraController cameraController;
        /// <summary>
        /// Holds both option buttons so color and enabled resets can loop over them; it is built in
        /// the constructor because the fields are null until InitializeComponent runs.
        /// </summary>
        private CameraSettingTextBox[] buttons;

        private ToolTip toolTip = null;

        /// <summary>
        /// Set at load when the form opens without the mouse over it, so the timer does not close
        /// the form before the mouse has entered.
        /// </summary>
        protected bool keybordEnter;

        private IContainer components = null;
        private CameraSettingTextBox btnEnable;
        private CameraSettingTextBox btnDisable;
        private Timer timer1;
        private CustomControl.AntiAliasLabel labelTitle;

        public SilentShutterSetting()
        {
            InitializeComponent();

            buttons = new CameraSettingTextBox[] {
                btnDisable,
                btnEnable,
            }; 
        }

        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;

            // These handlers are removed again in PictureStyleDlg_FormClosing.
            this.cameraController.CameraModel.PropertyChanged += updateValue;         // Property value change notification
            this.cameraController.CameraModel.PropertyDescChanged += updateList;      // List change notification

            toolTip = new ToolTip();

            // Asks for the allowed values first and then the current value of the same property.
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PropertyID.SilentShutterSetting));
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PropertyID.SilentShutterSetting, 0));
        }


        /// <summary>
        /// Values other than the two known ones leave ActiveControl unchanged.
        /// </summary>
        private void setActiveControl(uint val)
        {
            if (val == (uint)SilentShutterValue.Disable)
            {
                this.ActiveControl = btnDisable;
                
            }
            if (val == (uint)SilentShutterValue.Enable)
            {
                this.ActiveControl = btnEnable;
            }
        }

        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Other properties are filtered out before marshaling, so they never queue work on the
            // UI thread.
            if (e.PropertyID != PropertyID.SilentShutterSetting) return;      // Not a target

            // Update value
            if (this.InvokeRequired)
            {
                // Re-runs this method on the UI thread with the same arguments and does not wait
                // for it to finish.
                this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });     // Marshaling
                return;
            }

            // Any value other than Disable, including an unknown one, highlights btnEnable.
            uint val = (uint)e.Data;
            foreach (CameraSettingTextBox btn in buttons)
            {
                btn.ForeColor = Color.White;
            }
            if (val == (uint)SilentShutterValue.Disable)
            {
                btnDisable.ForeColor = Color.Aqua;
                btnDisable.Focus();
            }
            else
            {
                btnEnable.ForeColor = Color.Aqua;
                btnEnable.Focus();
            }
            this.Refresh();
        }

        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID != PropertyID.SilentShutterSetting) return;

            // Update list
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                return;
            }
            // Both buttons are disabled first, so values missing from the list stay disabled; an
            // empty list leaves both disabled.
            foreach (CameraSettingTextBox btn in buttons)
            {
                btn.Enabled = false;
            }
            if (e.PropertyDesc.NumElements == 0)
            {
                this.Invalidate();
                return;
            }
            for (int i = 0; i < e.PropertyDesc.NumElements; i++)
            {
                // Values the switch does not recognise are ignored.
                SilentShutterValue val = (SilentShutterValue)e.PropertyDesc.PropDesc[i];
                switch (val)
                {
                    case SilentShutterValue.Disable:
                        btnDisable.Enabled = true;
                        break;
                    case SilentShutterValue.Enable:
                        btnEnable.Enabled = true;
                        break;
                }
            }
            this.Invalidate();
        }

        private void setSilentShutterSetting(object sender, EventArgs e)
        {
            // Any sender other than btnEnable maps to Disable.
            uint data = (uint)SilentShutterValue.Disable;
            if (sender == btnEnable)
            {
                data = (uint)SilentShutterValue.Enable;
            }

            if(cameraController != null) {
                cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PropertyID.SilentShutterSetting, 0, 4, data),new AsyncCallback(backMenu));
            }
        }

        private void backMenu(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(backMenu), new object[] { ar });
                return;
            }

            // A nonzero state keeps the form open so the user can choose again.
            if (Convert.ToUInt32(ar.AsyncState) == 0)
            {
                Close();
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // If the mouse is outside and keyboard mode is off, the form closes. Once the mouse is
            // inside, keyboard mode is cleared, so the next tick with the mouse outside closes the
            // form.
            if (!IsContainsMousePoint && !keybordEnter)
            {
                this.Close();
                return;
            }

            if (IsContainsMousePoint)
            {
                keybordEnter = false;
            }
        }

        protected bool IsContainsMousePoint
        {
            get
            {
                if (this.IsDisposed) return false;

                // Cursor.Position is in screen coordinates, so it is converted to client
                // coordinates before the bounds test.
                Point posMouse = Cursor.Position; // Get mouse position
                Point posControl = PointToClient(posMouse);
                // While a ComboBox has focus, the form counts as containing the mouse wherever the
                // cursor is.
                if (this.ActiveControl != null && this.ActiveControl is ComboBox)
                {
                    return true;
                }
                return ClientRectangle.Contains(posControl);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (Pen pen = new Pen(Color.FromArgb(227, 187, 112)))
            {
                Rectangle rect = ClientRectangle;
                // DrawRectangle covers width+1 by height+1 pixels, so shrinking by one keeps the
                // right and bottom edges visible.
                rect.Width -= 1;
                rect.Height -= 1;

                e.Graphics.DrawRectangle(pen, rect);
                // Short three-pixel ticks one pixel inside each corner thicken the frame corners.
                e.Graphics.DrawLine(pen, 0, 0 + 1, 0 + 3, 0 + 1);
                e.Graphics.DrawLine(pen, 0 + 1, 0, 0 + 1, 0 + 3);
                e.Graphics.DrawLine(pen, 0, rect.Bottom - 1, 0 + 3, rect.Bottom - 1);
                e.Graphics.DrawLine(pen, 0 + 1, rect.Bottom, 0 + 1, rect.Bottom - 3);
                e.Graphics.DrawLine(pen, rect.Right, 0 + 1, rect.Right - 3, 0 + 1);
                e.Graphics.DrawLine(pen, rect.Right - 1, 0, rect.Right - 1, 0 + 3);
                e.Graphics.DrawLine(pen, rect.Right, rect.Bottom - 1, rect.Right - 3, rect.Bottom - 1);
                e.Graphics.DrawLine(pen, rect.Right - 1, rect.Bottom, rect.Right - 1, rect.Bottom - 3);
            }

            using (Pen pen = new Pen(Color.FromArgb(143, 143, 143)))
            {
                // Divider under the title, running from x=7 to 14 pixels short of the form width.
                e.Graphics.DrawLine(pen, 7, 29, this.Size.Width - 14, 29);
            }
        }

        private void PictureStyleDlg_Load(object sender, EventArgs e)
        {
            timer1.Start();
            // keybordEnter is true when the form opens without the cursor over it.
            keybordEnter = !this.IsContainsMousePoint;

            // Both buttons start enabled; a later list notification may disable them.
            btnDisable.Enabled = true;
            btnEnable.Enabled = true;

            // cameraController must already be set, so setCameraController has to be called before
            // the form loads.
            setActiveControl(cameraController.CameraModel.SilentShutterSetting);

            Color c1 = Color.FromArgb(133, 102, 47);
            Color c2 = Color.FromArgb(255, 193, 74);

            foreach (CameraSettingTextBox btn in buttons)
            {
                btn.FocusColor = c1;
                btn.MouseOverColor = c2;

                if (reqButtonValue(btn) == cameraController.CameraModel.SilentShutterSetting)
                {
                    // Moves the form up by the button's Y offset, so the current option sits where
                    // the form's top was placed; a button at Y=60 moves the form up 60 pixels.
                    this.Location = new Point(this.Location.X, this.Location.Y - btn.Location.Y);
                    this.ActiveControl = btn;
                }
            }
        }

        /// <summary>
        /// Uses the same button-to-value mapping as setSilentShutterSetting.
        /// </summary>
        private uint reqButtonValue(object sender)
        {
            uint ret = (uint)SilentShutterValue.Disable;
            if (sender == btnEnable) ret = (uint)SilentShutterValue.Enable;
            return ret;
        }

        private void PictureStyleDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The check covers a form that closes without a controller ever being set.
            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= updateValue;
                cameraController.CameraModel.PropertyDescChanged -= updateList;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SilentShutterSetting));
            this.timer1 = new Timer(this.components);
            this.labelTitle = new CustomControl.AntiAliasLabel();
            this.btnDisable = new CameraSettingTextBox();
            this.btnEnable = new CameraSettingTextBox();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new EventHandler(this.timer_Tick);
            // 
            // labelTitle
            // 
            this.labelTitle.ForeColor = Color.White;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.UseCompatibleTextRendering = true;
            // 
            // btnDisable
            // 
            this.btnDisable.DrawEdge = false;
            this.btnDisable.FocusColor = Color.Red;
            resources.ApplyResources(this.btnDisable, "btnDisable");
            this.btnDisable.MouseOverColor = Color.Empty;
            this.btnDisable.Name = "btnDisable";
            this.btnDisable.TextAlign = ContentAlignment.MiddleLeft;
            this.btnDisable.Click += new EventHandler(this.setSilentShutterSetting);
            // 
            // btnEnable
            // 
            this.btnEnable.DrawEdge = false;
            this.btnEnable.FocusColor = Color.Red;
            resources.ApplyResources(this.btnEnable, "btnEnable");
            this.btnEnable.MouseOverColor = Color.Empty;
            this.btnEnable.Name = "btnEnable";
            this.btnEnable.TextAlign = ContentAlignment.MiddleLeft;
            this.btnEnable.Click += new EventHandler(this.setSilentShutterSetting);
            // 
            // SilentShutterSetting
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(12, 12, 12);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.btnDisable);
            this.Controls.Add(this.btnEnable);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "SilentShutterSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.PictureStyleDlg_FormClosing);
            this.Load += new EventHandler(this.PictureStyleDlg_Load);
            this.ResumeLayout(false);
        }
    
        /// <summary>
        /// The values are taken from CameraModel constants, so the casts in this class match the
        /// model's property data.
        /// </summary>
        private enum SilentShutterValue : uint { Disable = CameraModel.kSilentShutterSettingDisable, Enable = CameraModel.kSilentShutterSettingEnable }
    }
}
