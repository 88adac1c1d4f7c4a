/*
 * Shows a borderless popup for choosing the camera's colour mode from three buttons: picture
 * style, custom picture and colour filter. setCameraController must be called before the form is
 * shown, because Load reads the camera model through it; it subscribes to the model's property
 * events and requests the current colour mode and its list of allowed values. Replies reach
 * updateValue and updateList, which move to the UI thread, enable only the modes the camera allows
 * and highlight the current one. A click sends a setproperty request whose callback, backMenu,
 * closes the dialog on success. A 500 ms timer closes the popup once the mouse is outside it, and
 * FormClosing removes the event handlers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using EDSDKLib;
using CustomControl;
using System.Drawing;

namespace BellaLin
{
    public partial class ColorModeDlg : Form
    {
        /// <summary>
        /// Property IDs compared against incoming event arguments and passed unchanged to the
        /// controller.
        /// </summary>
        private const uint PROP_ID_AE_MODE = 0x00000400;
        private const uint PROP_ID_COLOR_MODE = 0x010004A2;

        /// <summary>
        /// Set only by setCameraController; setColorMode checks it for null, but Load and
        /// updateList use it directly.
        /// </summary>
        private CameraController cameraController;
        /// <summary>
        /// Order is picture style, custom picture, colour filter; updateButtonFocus resets every
        /// entry and Load searches it for the current mode's button.
        /// </summary>
        private CameraSettingTextBox[] buttons;

        /// <summary>
        /// True when the dialog opened without the mouse over it, which stops the timer closing it
        /// until the mouse has entered once.
        /// </summary>
        protected bool keybordEnter;

        public ColorModeDlg()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the button fields; built earlier, the
            // array would hold nulls.
            buttons = new CameraSettingTextBox[] {
						btnPictureStyle, btnCustomPicture, btnColorFilter
					};
        }

        /// <summary>
        /// Subscribing comes before the two requests so that responses they raise reach updateValue
        /// and updateList.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {

            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);

            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(PROP_ID_COLOR_MODE, 0));
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(PROP_ID_COLOR_MODE));

            this.initControls();
        }

        private void initControls()
        {
            this.labelTitle.Text = StringTable.STR_COLOR_MODE_SETTING;
            this.btnPictureStyle.TextValue = StringTable.STR_PICTURESTYLE;
            this.btnColorFilter.TextValue = StringTable.STR_CF_SETTING_TITLE;
            this.btnCustomPicture.TextValue = StringTable.STR_CP_SETTING_TITLE;
        }

        /// <summary>
        /// Each check is independent; a value outside the three modes leaves ActiveControl
        /// unchanged.
        /// </summary>
        public void SetActiveControl(uint colorMode)
        {
            if (colorMode == (uint)ColorModeEnum.PicotureStyle)
            {
                this.ActiveControl =  this.btnPictureStyle;
            }

            if (colorMode == (uint)ColorModeEnum.CustomPicture)
            {
                this.ActiveControl = this.btnCustomPicture;
            }

            if (colorMode == (uint)ColorModeEnum.ColorFilter)
            {
                this.ActiveControl = this.btnColorFilter;
            }

        }

        /// <summary>
        /// Each branch that needs the UI thread reposts this same handler with the same arguments
        /// through BeginInvoke and returns, so the rest runs on the UI thread.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == PROP_ID_AE_MODE)
            {
                if(this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), 
						                 new object[]{sender, e});
                    return;
                }

                // Closes only while the dialog is visible and the model reports ImageMode; a
                // hidden dialog is left alone.
                if (this.cameraController.CameraModel.ImageMode)
                {
                    if (this.Visible == true)
                    {
                        this.Close();
                        return;
                    }
                }
            }


            if (e.PropertyID == PROP_ID_COLOR_MODE)
            {
                if(this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), 
						                 new object[]{sender, e});
                    return;
                }
				
				// The new value is cast to uint and drives the highlight; Refresh repaints at
				// once.
				this.updateButtonFocus((uint)e.Data);

                this.Refresh();
            }
        }

        /// <summary>
        /// Every button is first disabled, then re-enabled for each matching element of the allowed
        /// list. For example, a list {0, 2} enables picture style and colour filter and leaves
        /// custom picture disabled; an empty list leaves all three disabled; unknown values are
        /// skipped.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {

            if (e.PropertyID == PROP_ID_COLOR_MODE)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList),
                                         new object[] { sender, e });
                    return;
                }

                this.btnPictureStyle.Enabled = false;
                this.btnColorFilter.Enabled = false;
                this.btnCustomPicture.Enabled = false;

                if (e.PropertyDesc.NumElements == 0)
                {
                    this.Invalidate();
                    return;
                }

                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    switch ((uint)e.PropertyDesc.PropDesc[i])
                    {
                        case (uint)ColorModeEnum.PicotureStyle:
                            {
                                this.btnPictureStyle.Enabled = true;
                                break;
                            }
                        case (uint)ColorModeEnum.CustomPicture:
                            {
                                this.btnCustomPicture.Enabled = true;
                                break;
                            }
                        case (uint)ColorModeEnum.ColorFilter:
                            {
                                this.btnColorFilter.Enabled = true;
                                break;
                            }
                        default:
                            continue;
                    }
                }

                // The highlight comes from the model's CustomPictureSetting, not from this event,
                // which carries only the allowed list.
                this.updateButtonFocus(this.cameraController.CameraModel.CustomPictureSetting);

                this.Invalidate();
            }
        }

        /// <summary>
        /// Resets all buttons to white, then colours the matching one Aqua and gives it focus; a
        /// value outside the three modes leaves every button white and focus unchanged.
        /// </summary>
        private void updateButtonFocus(uint propValue)
        {
            foreach (CameraSettingTextBox button in this.buttons)
            {
                button.ForeColor = Color.White;
            }

            switch (propValue)
            {
                // Picture Style
                case (uint)ColorModeEnum.PicotureStyle:

                    this.btnPictureStyle.ForeColor = Color.Aqua;
                    this.btnPictureStyle.Focus();
                    break;

                // Custom Picture
                case (uint)ColorModeEnum.CustomPicture:

                    this.btnCustomPicture.ForeColor = Color.Aqua;
                    this.btnCustomPicture.Focus();
                    break;


                // Color Filter
                case (uint)ColorModeEnum.ColorFilter:

                    this.btnColorFilter.ForeColor = Color.Aqua;
                    this.btnColorFilter.Focus();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Maps a clicked button to its mode value; any other sender falls back to picture style
        /// (0).
        /// </summary>
        private uint Btn2ColorMode(object sender)
        {
            uint colormode = (uint)ColorModeEnum.PicotureStyle;
            if (sender == (object)this.btnPictureStyle)
            {
                colormode = (uint)ColorModeEnum.PicotureStyle;
            }
            else if (sender == (object)this.btnColorFilter)
            {
                colormode = (uint)ColorModeEnum.ColorFilter; // Color Filter
            }
            else if (sender == (object)this.btnCustomPicture)
            {
                colormode = (uint)ColorModeEnum.CustomPicture; // Custom Picture
            }
            return colormode;
        }

        private void setColorMode(object sender, EventArgs e)
        {
            uint colorMode = this.Btn2ColorMode(sender);

            if (this.cameraController != null)
            {
                // The dialog stays open until backMenu receives the outcome of this request.
                this.cameraController.actionPerformed("setproperty", new PropertyChangedEventArgs(PROP_ID_COLOR_MODE, 0, 4, colorMode), backMenu);
            }
        }

        /// <summary>
        /// The callback may arrive on another thread, so it reposts itself to the UI thread first.
        /// AsyncState is read as the result code; only EDS_ERR_OK closes the dialog, and any other
        /// code leaves it open.
        /// </summary>
        private void backMenu(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AsyncCallback(backMenu), new object[] { ar });
                return;
            }

            uint error = Convert.ToUInt32(ar.AsyncState);

            if (error == EDSDK.EDS_ERR_OK)
            {
                this.Close();
            }

        }

        /// <summary>
        /// Runs every 500 ms. Trace: opened from the keyboard with the mouse outside, keybordEnter
        /// is true and the dialog stays open; the mouse enters and the flag clears; the mouse
        /// leaves and the next tick closes it.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if ((this.IsContainsMousePoint == false) && (this.keybordEnter == false))
            {
                this.Close();
            }
            else if (this.IsContainsMousePoint == true)
            {
                this.keybordEnter = false;
            }
        }

        /// <summary>
        /// Returns false on a disposed form before touching its handle. When the active control is
        /// a ComboBox the result is true whatever the cursor position; otherwise the cursor is
        /// tested against the client rectangle.
        /// </summary>
        protected bool IsContainsMousePoint
        {
            get
            {
                if (this.IsDisposed)
                    return false;

                Point pt = Control.MousePosition;
                Point ptTmp = PointToClient(pt);

                if ((this.ActiveControl != null) && (this.ActiveControl is ComboBox))
                {
                    ComboBox comboBox = (ComboBox)this.ActiveControl;

                    if (comboBox.DroppedDown == false)
                    {
                        Rectangle rcCombo = new Rectangle(comboBox.Bounds.Location, comboBox.Bounds.Size);
                    }
                    else
                    {
                        Rectangle rcCombo = new Rectangle(comboBox.Bounds.Location, new Size(comboBox.DropDownWidth, comboBox.DropDownHeight));
                    }
                    return true;
                }
                return this.ClientRectangle.Contains(ptTmp);
            }
        }

        /// <summary>
        /// DrawRectangle spans width+1 by height+1 pixels, so the rectangle is shrunk by one to
        /// keep the right and bottom edges visible; for a 200x100 client area the lines run from 0
        /// to 199 and 0 to 99.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (Pen pen = new Pen(Color.FromArgb(227, 187, 112)))
            {
                Rectangle rc = this.ClientRectangle;

                rc.Width -= 1;
                rc.Height -= 1;

                e.Graphics.DrawRectangle(pen, rc);

                //Edges
                e.Graphics.DrawLine(pen, 0, 1, 3, 1);
                // Short lines of about three pixels reinforce each of the four corners.
                e.Graphics.DrawLine(pen, 1, 0, 1, 3);

                e.Graphics.DrawLine(pen, 0, rc.Bottom - 1, 3, rc.Bottom - 1);
                e.Graphics.DrawLine(pen, 1, rc.Bottom, 1, rc.Bottom - 3);

                e.Graphics.DrawLine(pen, rc.Right, 1, rc.Right - 3, 1);
                e.Graphics.DrawLine(pen, rc.Right - 1, 0, rc.Right - 1, 3);

                e.Graphics.DrawLine(pen, rc.Right, rc.Bottom - 1, rc.Right - 3, rc.Bottom - 1);
                e.Graphics.DrawLine(pen, rc.Right - 1, rc.Bottom, rc.Right - 1, rc.Bottom - 3);
            }

            using (Pen pen = new Pen(Color.FromArgb(143, 143, 143)))
            {
                // Grey separator under the title, at y = 29, from x = 7 to 14 pixels short of the
                // form width.
                e.Graphics.DrawLine(pen, 7, 29, this.Size.Width - 14, 29);
            }
            
        }

        /// <summary>
        /// The timer starts here, and keybordEnter records whether the popup opened away from the
        /// mouse.
        /// </summary>
        private void ColorModeDlg_Load(object sender, EventArgs e)
        {
            this.timer1.Start();
            this.keybordEnter = !IsContainsMousePoint;

            Color defaultColor = Color.FromArgb(133, 102, 47);
            Color overColor = Color.FromArgb(255, 193, 74);


            foreach (CameraSettingTextBox button in this.buttons)
            {
                button.FocusColor = defaultColor;
                button.MouseOverColor = overColor;
                if (this.Btn2ColorMode(button) == this.cameraController.CameraModel.CustomPictureSetting)
                {
                    Point pt = Control.MousePosition;
                    Point ptTmp = PointToClient(pt);
                    // Moves the form up by the button's Y offset, so the current mode's button
                    // sits where the form's top edge was; a button at Y = 60 on a form at Y = 300
                    // moves the form to 240.
                    this.Location = new Point(Location.X, Location.Y - button.Location.Y);
                    ActiveControl = button;
                }
            }
        }

        /// <summary>
        /// Removing the handlers stops the camera model from calling into a closed form.
        /// </summary>
        private void ColorModeDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.cameraController != null)
            {
                this.cameraController.CameraModel.PropertyChanged -=new PropertyChangedEventHandler(updateValue);
                this.cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);
            }
        }
    
        /// <summary>Values of the colour mode property.</summary>
        private enum ColorModeEnum : uint { PicotureStyle = 0, CustomPicture = 1, ColorFilter = 2 }
    }
}
