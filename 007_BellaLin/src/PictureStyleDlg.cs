/*
 * Shows a borderless pop-up list of eleven picture style buttons for a camera and keeps it in step
 * with the camera's picture style property. setCameraController subscribes to the camera model's
 * change events and asks for the style's allowed values and current value. updateList enables only
 * the allowed buttons, and updateValue highlights and focuses the current one. A click sends a
 * setproperty request whose callback, backMenu, may close the form. A 500 ms timer also closes the
 * form once the mouse has left it, and an AE mode change can close it as well.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// setCameraController must be called before the form loads, because PictureStyleDlg_Load reads
    /// cameraController.CameraModel without a null check.
    /// </summary>
    public class PictureStyleDlg : Form
    {
        #region VARIABLES
        /// <summary>
        /// This stays null until setCameraController runs. setPictureStyle and
        /// PictureStyleDlg_FormClosing test it for null before sending requests or removing
        /// handlers.
        /// </summary>
        private CameraController cameraController;
        /// <summary>
        /// The same eleven buttons in one array, so that updateValue can reset every colour and
        /// PictureStyleDlg_Load can style the buttons and find the current one in a single loop. A
        /// button missing from this array keeps any stale aqua highlight.
        /// </summary>
        private CameraSettingTextBox[] buttons;
        /// <summary>
        /// This supplies the three user style captions that btnUser_MouseEnter shows as tooltips.
        /// It is created in setCameraController, not in the constructor.
        /// </summary>
        private PictureStyleCaption ps_caption;
        /// <summary>
        /// One tooltip is shared by the three user buttons and is cleared and refilled on each
        /// mouse entry.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// This is set at load when the mouse starts outside the form. While it is true, timer_Tick
        /// keeps the form open until the mouse has entered once.
        /// </summary>
        protected bool keybordEnter = false;
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// InitializeComponent must run first, because the array below copies the button references
        /// it creates; built earlier, the array would hold nulls.
        /// </summary>
        public PictureStyleDlg()
        {
            this.InitializeComponent();
            this.buttons = new CameraSettingTextBox[]
			{
				this.btnAuto,
				this.btnStandard,
				this.btnPortrait,
				this.btnLandscape,
				this.btnFineDetail,
				this.btnNeutral,
				this.btnFaithful,
				this.btnMono,
				this.btnUser1,
				this.btnUser2,
				this.btnUser3
			};
        }
        /// <summary>
        /// The handlers are attached before the two requests at the end are sent, so replies raised
        /// during those calls already reach updateList and updateValue.
        /// </summary>
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(this.updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(this.updateList);

            // Picture Sutyle変更の確認のために、マウスポインタがあるときのみマウスイベントを
            // 処理する。
            this.btnUser1.MouseEnter += new EventHandler(this.btnUser_MouseEnter);
            this.btnUser2.MouseEnter += new EventHandler(this.btnUser_MouseEnter);
            this.btnUser3.MouseEnter += new EventHandler(this.btnUser_MouseEnter);
            // The tooltip and caption helper exist only after a controller is supplied, and
            // btnUser_MouseEnter uses both, which is why its subscription is made here too.
            this.toolTip = new ToolTip();
            this.ps_caption = new PictureStyleCaption();
            this.ps_caption.setCameraController(cameraController);

            // 現在の値を取得する。
            this.cameraController.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(EDSDK.PropID_PictureStyle));
            // The allowed values are requested before the current value. If the replies come in
            // that order, the matching button is already enabled when updateValue calls Focus,
            // which has no effect on a disabled control.
            this.cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_PictureStyle, 0));
        }
        #endregion

        #region メソッド
        /// <summary>
        /// The captions are read afresh on every entry into any user button instead of being
        /// cached, so a renamed user style shows its new caption the next time the mouse arrives.
        /// </summary>
        private void btnUser_MouseEnter(object sender, EventArgs e)
        {
            string user1Caption = this.ps_caption.getPictureSytleCaption(EDSDK.PictureStyle_User1);
            string user2Caption = this.ps_caption.getPictureSytleCaption(EDSDK.PictureStyle_User2);
            string user3Caption = this.ps_caption.getPictureSytleCaption(EDSDK.PictureStyle_User3);
            // Clearing all tooltips before setting the three new ones leaves no old caption
            // attached to any control.
            this.toolTip.RemoveAll();
            this.toolTip.SetToolTip(this.btnUser1, user1Caption);
            this.toolTip.SetToolTip(this.btnUser2, user2Caption);
            this.toolTip.SetToolTip(this.btnUser3, user3Caption);
        }

        /// <summary>
        /// This only moves keyboard focus and leaves colours to updateValue. The checks are
        /// independent ifs, and a code that matches none of the eleven constants leaves
        /// ActiveControl unchanged.
        /// </summary>
        public void SetActiveControl(uint pictureStyle)
        {
            if (pictureStyle == EDSDK.PictureStyle_Auto)
            {
                this.ActiveControl = this.btnAuto;
            }
            if (pictureStyle == EDSDK.PictureStyle_Standard)
            {
                this.ActiveControl = this.btnStandard;
            }
            if (pictureStyle == EDSDK.PictureStyle_Portrait)
            {
                this.ActiveControl = this.btnPortrait;
            }
            if (pictureStyle == EDSDK.PictureStyle_Landscape)
            {
                this.ActiveControl = this.btnLandscape;
            }
            if (pictureStyle == EDSDK.PictureStyle_FineDetail)
            {
                this.ActiveControl = this.btnFineDetail;
            }
            if (pictureStyle == EDSDK.PictureStyle_Neutral)
            {
                this.ActiveControl = this.btnNeutral;
            }
            if (pictureStyle == EDSDK.PictureStyle_Faithful)
            {
                this.ActiveControl = this.btnFaithful;
            }
            if (pictureStyle == EDSDK.PictureStyle_Monochrome)
            {
                this.ActiveControl = this.btnMono;
            }
            if (pictureStyle == EDSDK.PictureStyle_User1)
            {
                this.ActiveControl = this.btnUser1;
            }
            if (pictureStyle == EDSDK.PictureStyle_User2)
            {
                this.ActiveControl = this.btnUser2;
            }
            if (pictureStyle == EDSDK.PictureStyle_User3)
            {
                this.ActiveControl = this.btnUser3;
            }
        }
        /// <summary>
        /// This handles only AE mode and picture style changes; property IDs other than those two
        /// pass through with no effect. Each branch re-posts itself with BeginInvoke when called
        /// off the UI thread and returns. The re-posted call then finds InvokeRequired false and
        /// touches the controls.
        /// </summary>
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_AEMode)
            {
                if (base.InvokeRequired)
                {
                    base.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[]
					{
						sender,
						e
					});
                    return;
                }
                // After an AE mode change, the form closes only when the model reports ImageMode
                // and the form is on screen; otherwise the change is ignored.
                if (this.cameraController.CameraModel.ImageMode && base.Visible)
                {
                    base.Close();
                }
            }
            if (e.PropertyID == EDSDK.PropID_PictureStyle)
            {
                if (base.InvokeRequired)
                {
                    base.BeginInvoke(new PropertyChangedEventHandler(this.updateValue), new object[]
					{
						sender,
						e
					});
                    return;
                }
                // Only Param 0 is handled; picture style events with any other Param are ignored.
                if (e.Param == 0)
                {
                    // The raw value is matched against style codes below. Keep this switch in
                    // step with the one in updateList, or a style could be enabled but never
                    // highlighted (or the reverse).
                    uint styleCode = (uint)e.Data;
                    // Every button is reset to white before one is set to aqua, so at most one is
                    // highlighted. For example, on a change from Portrait to Landscape,
                    // btnPortrait goes white and btnLandscape turns aqua and takes focus. A code
                    // outside the switch leaves all eleven white and moves no focus.
                    CameraSettingTextBox[] styleButtons = this.buttons;
                    for (int i = 0; i < styleButtons.Length; i++)
                    {
                        CameraSettingTextBox cameraSettingTextBox = styleButtons[i];
                        cameraSettingTextBox.ForeColor = Color.White;
                    }
                    switch (styleCode)
                    {
                        case EDSDK.PictureStyle_User1:
                            this.btnUser1.ForeColor = Color.Aqua;
                            this.btnUser1.Focus();
                            break;
                        case EDSDK.PictureStyle_User2:
                            this.btnUser2.ForeColor = Color.Aqua;
                            this.btnUser2.Focus();
                            break;
                        case EDSDK.PictureStyle_User3:
                            this.btnUser3.ForeColor = Color.Aqua;
                            this.btnUser3.Focus();
                            break;
                        case EDSDK.PictureStyle_Standard:
                            this.btnStandard.ForeColor = Color.Aqua;
                            this.btnStandard.Focus();
                            break;
                        case EDSDK.PictureStyle_Portrait:
                            this.btnPortrait.ForeColor = Color.Aqua;
                            this.btnPortrait.Focus();
                            break;
                        case EDSDK.PictureStyle_Landscape:
                            this.btnLandscape.ForeColor = Color.Aqua;
                            this.btnLandscape.Focus();
                            break;
                        case EDSDK.PictureStyle_Neutral:
                            this.btnNeutral.ForeColor = Color.Aqua;
                            this.btnNeutral.Focus();
                            break;
                        case EDSDK.PictureStyle_Faithful:
                            this.btnFaithful.ForeColor = Color.Aqua;
                            this.btnFaithful.Focus();
                            break;
                        case EDSDK.PictureStyle_Monochrome:
                            this.btnMono.ForeColor = Color.Aqua;
                            this.btnMono.Focus();
                            break;
                        case EDSDK.PictureStyle_Auto:
                            this.btnAuto.ForeColor = Color.Aqua;
                            this.btnAuto.Focus();
                            break;
                        case EDSDK.PictureStyle_FineDetail:
                            this.btnFineDetail.ForeColor = Color.Aqua;
                            this.btnFineDetail.Focus();
                            break;
                    }
                    // Refresh repaints at once rather than waiting for the next paint message, so
                    // the new colours show before the handler returns.
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// This rebuilds the enabled state of all eleven buttons from the camera's list of allowed
        /// picture style values, on the UI thread in the same way as updateValue.
        /// </summary>
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == EDSDK.PropID_PictureStyle)
            {
                if (base.InvokeRequired)
                {
                    base.BeginInvoke(new PropertyDescChangedEventHandler(this.updateList), new object[]
					{
						sender,
						e
					});
                    return;
                }
                // Every button is disabled first, so a style that has dropped out of the camera's
                // list does not stay enabled from an earlier reply.
                this.btnAuto.Enabled = false;
                this.btnStandard.Enabled = false;
                this.btnPortrait.Enabled = false;
                this.btnLandscape.Enabled = false;
                this.btnFineDetail.Enabled = false;
                this.btnNeutral.Enabled = false;
                this.btnFaithful.Enabled = false;
                this.btnMono.Enabled = false;
                this.btnUser1.Enabled = false;
                this.btnUser2.Enabled = false;
                this.btnUser3.Enabled = false;
                // An empty list leaves all eleven buttons disabled; the form is still repainted
                // before returning.
                if (e.PropertyDesc.NumElements == 0)
                {
                    this.Invalidate();
                    return;
                }
                // Only the first NumElements entries are read. A code the switch does not know is
                // skipped, and a repeated code just re-enables the same button. For example, a
                // list of Standard, Portrait and User1 enables those three and leaves the other
                // eight disabled.
                for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                {
                    switch ((uint)e.PropertyDesc.PropDesc[i])
                    {
                        case EDSDK.PictureStyle_User1:
                            this.btnUser1.Enabled = true;
                            break;
                        case EDSDK.PictureStyle_User2:
                            this.btnUser2.Enabled = true;
                            break;
                        case EDSDK.PictureStyle_User3:
                            this.btnUser3.Enabled = true;
                            break;
                        case EDSDK.PictureStyle_Standard:
                            this.btnStandard.Enabled = true;
                            break;
                        case EDSDK.PictureStyle_Portrait:
                            this.btnPortrait.Enabled = true;
                            break;
                        case EDSDK.PictureStyle_Landscape:
                            this.btnLandscape.Enabled = true;
                            break;
                        case EDSDK.PictureStyle_Neutral:
                            this.btnNeutral.Enabled = true;
                            break;
                        case EDSDK.PictureStyle_Faithful:
                            this.btnFaithful.Enabled = true;
                            break;
                        case EDSDK.PictureStyle_Monochrome:
                            this.btnMono.Enabled = true;
                            break;
                        case EDSDK.PictureStyle_Auto:
                            this.btnAuto.Enabled = true;
                            break;
                        case EDSDK.PictureStyle_FineDetail:
                            this.btnFineDetail.Enabled = true;
                            break;
                    }

                }
                // Invalidate queues a repaint rather than drawing at once, unlike the Refresh in
                // updateValue.
                this.Invalidate();
            }
        }
        /// <summary>
        /// InitializeComponent wires this as the Click handler of every style button. The sender is
        /// mapped to a style code by reference, with Standard as the result for any unmatched
        /// sender; this mapping is the same as reqPictureStyle's.
        /// </summary>
        private void setPictureStyle(object sender, EventArgs e)
        {
            uint pictureStyle = EDSDK.PictureStyle_Standard;
            if (sender == this.btnStandard)
            {
                pictureStyle = EDSDK.PictureStyle_Standard;
            }
            else
            {
                if (sender == this.btnPortrait)
                {
                    pictureStyle = EDSDK.PictureStyle_Portrait;
                }
                else
                {
                    if (sender == this.btnLandscape)
                    {
                        pictureStyle = EDSDK.PictureStyle_Landscape;
                    }
                    else
                    {
                        if (sender == this.btnFineDetail)
                        {
                            pictureStyle = EDSDK.PictureStyle_FineDetail;
                        }
                        else
                        {
                            if (sender == this.btnNeutral)
                            {
                                pictureStyle = EDSDK.PictureStyle_Neutral;
                            }
                            else
                            {
                                if (sender == this.btnFaithful)
                                {
                                    pictureStyle = EDSDK.PictureStyle_Faithful;
                                }
                                else
                                {
                                    if (sender == this.btnMono)
                                    {
                                        pictureStyle = EDSDK.PictureStyle_Monochrome;
                                    }
                                    else
                                    {
                                        if (sender == this.btnUser1)
                                        {
                                            pictureStyle = EDSDK.PictureStyle_User1;
                                        }
                                        else
                                        {
                                            if (sender == this.btnUser2)
                                            {
                                                pictureStyle = EDSDK.PictureStyle_User2;
                                            }
                                            else
                                            {
                                                if (sender == this.btnUser3)
                                                {
                                                    pictureStyle = EDSDK.PictureStyle_User3;
                                                }
                                                else
                                                {
                                                    if (sender == this.btnAuto)
                                                    {
                                                        pictureStyle = EDSDK.PictureStyle_Auto;
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // With no controller set, nothing is sent, nothing is recorded and the form stays
            // open.
            if (this.cameraController != null)
            {
                // The analytics flag is raised only when a request is actually sent.
                AnalyticsManager.Instance.FlagOn(AnalyticsManager.AnalyticsLabel.RemotePictureStyle);
                // backMenu is passed as the completion callback, so whether the form closes
                // depends on the result the controller reports, not on the click.
                this.cameraController.actionPerformed
                    ("setproperty",
                     new PropertyChangedEventArgs(EDSDK.PropID_PictureStyle, 0, 4, pictureStyle),
                     new AsyncCallback(this.backMenu));
            }
        }
        /// <summary>
        /// This can run on a non-UI thread, so it re-posts itself with BeginInvoke first. Once on
        /// the UI thread, it closes the form when the reported state is zero and leaves it open
        /// otherwise, so another style can still be picked.
        /// </summary>
        private void backMenu(IAsyncResult ar)
        {
            if (base.InvokeRequired)
            {
                base.BeginInvoke(new AsyncCallback(this.backMenu), new object[]
				{
					ar
				});
                return;
            }
            // Convert.ToUInt32 returns 0 for a null object, so a null AsyncState also closes the
            // form. A state that cannot be converted throws here.
            if (System.Convert.ToUInt32(ar.AsyncState) == 0u)
            {
                base.Close();
            }
        }

        /// <summary>
        /// This runs every 500 ms from timer1. When the mouse is outside and keybordEnter is false,
        /// the form closes. When the mouse is inside, keybordEnter is cleared, so once a form
        /// opened with the mouse outside has been entered, leaving it closes it on the next tick.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            if (!this.IsContainsMousePoint && !keybordEnter)
            {
                base.Close();
            }
            else
            {
                if (this.IsContainsMousePoint)
                {
                    keybordEnter = false;
                }
            }
        }
        /// <summary>
        /// The screen mouse position is converted to client coordinates and tested against
        /// ClientRectangle. For example, with the client area's origin at screen (100,100) and a
        /// size of 200x300, a mouse at (150,450) maps to (50,350) and counts as outside.
        /// </summary>
        protected bool IsContainsMousePoint
        {
            get
            {
                // A disposed form counts as not containing the mouse, and PointToClient is not
                // called on it.
                if (this.IsDisposed)
                {
                    return false;
                }
                System.Drawing.Point mousePoint = Control.MousePosition;
                System.Drawing.Point point = base.PointToClient(mousePoint);
                if (!(this.ActiveControl is System.Windows.Forms.ComboBox))
                {
                    System.Drawing.Rectangle bounds = this.ClientRectangle;
                    return bounds.Contains(point);
                }
                else
                {
                    System.Windows.Forms.ComboBox combo = (System.Windows.Forms.ComboBox)this.ActiveControl;
                    if (!combo.DroppedDown)
                    {
                        new System.Drawing.Rectangle(combo.Bounds.Location, combo.Bounds.Size);
                    }
                    else
                    {
                        new System.Drawing.Rectangle(combo.Bounds.Location, new System.Drawing.Size(combo.DropDownWidth, combo.DropDownHeight));
                    }
                    return true;
                }
            }
        }
        /// <summary>
        /// Draws a one-pixel frame with short marks at the four corners, plus a grey rule under the
        /// title, on top of the standard painting.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            using (Pen pen = new Pen(Color.FromArgb(227, 187, 112)))
            {
                Rectangle r = this.ClientRectangle;
                // DrawRectangle covers Width+1 by Height+1 pixels, so both sizes are reduced by
                // one to keep the right and bottom edges inside the client area. At 200x300,
                // r.Right becomes 199 and r.Bottom becomes 299.
                r.Width -= 1;
                r.Height -= 1;
                e.Graphics.DrawRectangle(pen, r);
                // Each pair of lines lays a short horizontal and vertical stroke one pixel in from
                // a corner, thickening the frame there; the pairs go top-left, bottom-left,
                // top-right, then bottom-right.
                e.Graphics.DrawLine(pen, 0, 1, 3, 1);
                e.Graphics.DrawLine(pen, 1, 0, 1, 3);
                e.Graphics.DrawLine(pen, 0, r.Bottom - 1, 3, r.Bottom - 1);
                e.Graphics.DrawLine(pen, 1, r.Bottom, 1, r.Bottom - 3);
                e.Graphics.DrawLine(pen, r.Right, 1, r.Right - 3, 1);
                e.Graphics.DrawLine(pen, r.Right - 1, 0, r.Right - 1, 3);
                e.Graphics.DrawLine(pen, r.Right, r.Bottom - 1, r.Right - 3, r.Bottom - 1);
                e.Graphics.DrawLine(pen, r.Right - 1, r.Bottom, r.Right - 1, r.Bottom - 3);
            }

            using (Pen pen = new Pen(Color.FromArgb(0x8f, 0x8f, 0x8f)))
            {
                // The rule runs at y=29 from x=7 to the form width minus 14; with a 200-pixel-wide
                // form, that ends at x=186.
                e.Graphics.DrawLine(pen, 7, 29, Size.Width - 14, 29);
            }
        }

        /// <summary>
        /// Starts the close timer and sets keybordEnter from where the mouse is at load. It also
        /// gives every button the same focus and hover colours, replacing the Red and Empty values
        /// set in InitializeComponent.
        /// </summary>
        private void PictureStyleDlg_Load(object sender, EventArgs e)
        {
            this.timer1.Start();
            this.keybordEnter = !this.IsContainsMousePoint;

            Color focus = Color.FromArgb(0x85, 0x66, 0x2F);
            Color mouseOver = Color.FromArgb(0xff, 0xc1, 0x4a);
            foreach (CameraSettingTextBox ctrl in this.buttons)
            {
                ctrl.FocusColor = focus;
                ctrl.MouseOverColor = mouseOver;
                // The button whose style equals the model's current PictureStyle is found by
                // reqPictureStyle. The form is moved up by that button's Y offset, so the current
                // style sits where the form's top edge was placed, and the button becomes the
                // active control.
                if (this.reqPictureStyle(ctrl) == cameraController.CameraModel.PictureStyle)
                {
                    System.Drawing.Point mousePoint = Control.MousePosition;
                    this.PointToClient(mousePoint);
                    // For example, a form placed at Y=400 whose current style button sits at Y=58
                    // inside it moves to Y=342, bringing that button to screen Y=400.
                    this.Location = new Point(this.Location.X, this.Location.Y - ctrl.Location.Y);
                    this.ActiveControl = ctrl;
                }
            }
        }
        /// <summary>
        /// This maps a button to its style code with the same chain as setPictureStyle and returns
        /// Standard for anything unmatched. Because of that fallback, a non-button argument also
        /// compares equal to a Standard current style.
        /// </summary>
        private uint reqPictureStyle(object sender)
        {
            uint pictureStyle = EDSDK.PictureStyle_Standard;
            if (sender == this.btnStandard)
            {
                pictureStyle = EDSDK.PictureStyle_Standard;
            }
            else
            {
                if (sender == this.btnPortrait)
                {
                    pictureStyle = EDSDK.PictureStyle_Portrait;
                }
                else
                {
                    if (sender == this.btnLandscape)
                    {
                        pictureStyle = EDSDK.PictureStyle_Landscape;
                    }
                    else
                    {
                        if (sender == this.btnFineDetail)
                        {
                            pictureStyle = EDSDK.PictureStyle_FineDetail;
                        }
                        else
                        {
                            if (sender == this.btnNeutral)
                            {
                                pictureStyle = EDSDK.PictureStyle_Neutral;
                            }
                            else
                            {
                                if (sender == this.btnFaithful)
                                {
                                    pictureStyle = EDSDK.PictureStyle_Faithful;
                                }
                                else
                                {
                                    if (sender == this.btnMono)
                                    {
                                        pictureStyle = EDSDK.PictureStyle_Monochrome;
                                    }
                                    else
                                    {
                                        if (sender == this.btnUser1)
                                        {
                                            pictureStyle = EDSDK.PictureStyle_User1;
                                        }
                                        else
                                        {
                                            if (sender == this.btnUser2)
                                            {
                                                pictureStyle = EDSDK.PictureStyle_User2;
                                            }
                                            else
                                            {
                                                if (sender == this.btnUser3)
                                                {
                                                    pictureStyle = EDSDK.PictureStyle_User3;
                                                }
                                                else
                                                {
                                                    if (sender == this.btnAuto)
                                                    {
                                                        pictureStyle = EDSDK.PictureStyle_Auto;
                                                    }
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return pictureStyle;
        }
        /// <summary>
        /// If a controller was set, this removes the model and user button handlers added in
        /// setCameraController, so closed forms stop receiving camera events.
        /// </summary>
        private void PictureStyleDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.cameraController != null)
            {
                // A freshly made delegate still removes the earlier subscription, because delegate
                // equality compares target and method rather than instance.
                this.cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(this.updateValue);
                this.cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(this.updateList);
                this.btnUser1.MouseEnter -= new EventHandler(this.btnUser_MouseEnter);
                this.btnUser2.MouseEnter -= new EventHandler(this.btnUser_MouseEnter);
                this.btnUser3.MouseEnter -= new EventHandler(this.btnUser_MouseEnter);
            }
        }

        #endregion

        #region FORM_PART
        /// <summary>
        /// Disposing the designer container also disposes timer1, which was created inside it, so
        /// no tick arrives after disposal through it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// This is the designer-owned container that holds timer1, and it is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private BellaLin.CameraSettingTextBox btnStandard;
        private BellaLin.CameraSettingTextBox btnPortrait;
        private BellaLin.CameraSettingTextBox btnLandscape;
        private BellaLin.CameraSettingTextBox btnNeutral;
        private BellaLin.CameraSettingTextBox btnFaithful;
        private BellaLin.CameraSettingTextBox btnMono;
        private BellaLin.CameraSettingTextBox btnUser1;
        private BellaLin.CameraSettingTextBox btnUser2;
        private BellaLin.CameraSettingTextBox btnUser3;
        private BellaLin.CameraSettingTextBox btnFineDetail;
        private BellaLin.CameraSettingTextBox btnAuto;
        /// <summary>
        /// The interval is 500 ms and the tick goes to timer_Tick; the timer is started in
        /// PictureStyleDlg_Load.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private CustomControl.AntiAliasLabel labelTitle;

        // メモ: 以下のプロシージャは Windows フォーム デザイナで必要です。
        // Windows フォーム デザイナを使用して変更できます。   
        // コード エディタを使って変更しないでください。  
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PictureStyleDlg));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.labelTitle = new CustomControl.AntiAliasLabel();
            this.btnUser3 = new BellaLin.CameraSettingTextBox();
            this.btnUser2 = new BellaLin.CameraSettingTextBox();
            this.btnUser1 = new BellaLin.CameraSettingTextBox();
            this.btnMono = new BellaLin.CameraSettingTextBox();
            this.btnFineDetail = new BellaLin.CameraSettingTextBox();
            this.btnFaithful = new BellaLin.CameraSettingTextBox();
            this.btnNeutral = new BellaLin.CameraSettingTextBox();
            this.btnLandscape = new BellaLin.CameraSettingTextBox();
            this.btnPortrait = new BellaLin.CameraSettingTextBox();
            this.btnAuto = new BellaLin.CameraSettingTextBox();
            this.btnStandard = new BellaLin.CameraSettingTextBox();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // labelTitle
            // 
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.UseCompatibleTextRendering = true;
            // 
            // btnUser3
            // 
            this.btnUser3.DrawEdge = false;
            this.btnUser3.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnUser3, "btnUser3");
            this.btnUser3.MouseOverColor = System.Drawing.Color.Empty;
            this.btnUser3.Name = "btnUser3";
            this.btnUser3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUser3.Click += new System.EventHandler(this.setPictureStyle);
            // 
            // btnUser2
            // 
            this.btnUser2.DrawEdge = false;
            this.btnUser2.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnUser2, "btnUser2");
            this.btnUser2.MouseOverColor = System.Drawing.Color.Empty;
            this.btnUser2.Name = "btnUser2";
            this.btnUser2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUser2.Click += new System.EventHandler(this.setPictureStyle);
            // 
            // btnUser1
            // 
            this.btnUser1.DrawEdge = false;
            this.btnUser1.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnUser1, "btnUser1");
            this.btnUser1.MouseOverColor = System.Drawing.Color.Empty;
            this.btnUser1.Name = "btnUser1";
            this.btnUser1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnUser1.Click += new System.EventHandler(this.setPictureStyle);
            // 
            // btnMono
            // 
            this.btnMono.DrawEdge = false;
            this.btnMono.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnMono, "btnMono");
            this.btnMono.MouseOverColor = System.Drawing.Color.Empty;
            this.btnMono.Name = "btnMono";
            this.btnMono.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMono.Click += new System.EventHandler(this.setPictureStyle);
            // 
            // btnFineDetail
            // 
            this.btnFineDetail.DrawEdge = false;
            this.btnFineDetail.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnFineDetail, "btnFineDetail");
            this.btnFineDetail.MouseOverColor = System.Drawing.Color.Empty;
            this.btnFineDetail.Name = "btnFineDetail";
            this.btnFineDetail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFineDetail.Click += new System.EventHandler(this.setPictureStyle);
            // 
            // btnFaithful
            // 
            this.btnFaithful.DrawEdge = false;
            this.btnFaithful.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnFaithful, "btnFaithful");
            this.btnFaithful.MouseOverColor = System.Drawing.Color.Empty;
            this.btnFaithful.Name = "btnFaithful";
            this.btnFaithful.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFaithful.Click += new System.EventHandler(this.setPictureStyle);
            // 
            // btnNeutral
            // 
            this.btnNeutral.DrawEdge = false;
            this.btnNeutral.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnNeutral, "btnNeutral");
            this.btnNeutral.MouseOverColor = System.Drawing.Color.Empty;
            this.btnNeutral.Name = "btnNeutral";
            this.btnNeutral.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNeutral.Click += new System.EventHandler(this.setPictureStyle);
            // 
            // btnLandscape
            // 
            this.btnLandscape.DrawEdge = false;
            this.btnLandscape.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnLandscape, "btnLandscape");
            this.btnLandscape.MouseOverColor = System.Drawing.Color.Empty;
            this.btnLandscape.Name = "btnLandscape";
            this.btnLandscape.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLandscape.Click += new System.EventHandler(this.setPictureStyle);
            // 
            // btnPortrait
            // 
            this.btnPortrait.DrawEdge = false;
            this.btnPortrait.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnPortrait, "btnPortrait");
            this.btnPortrait.MouseOverColor = System.Drawing.Color.Empty;
            this.btnPortrait.Name = "btnPortrait";
            this.btnPortrait.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPortrait.Click += new System.EventHandler(this.setPictureStyle);
            // 
            // btnAuto
            // 
            this.btnAuto.DrawEdge = false;
            this.btnAuto.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnAuto, "btnAuto");
            this.btnAuto.MouseOverColor = System.Drawing.Color.Empty;
            this.btnAuto.Name = "btnAuto";
            this.btnAuto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAuto.Click += new System.EventHandler(this.setPictureStyle);
            // 
            // btnStandard
            // 
            this.btnStandard.DrawEdge = false;
            this.btnStandard.FocusColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.btnStandard, "btnStandard");
            this.btnStandard.MouseOverColor = System.Drawing.Color.Empty;
            this.btnStandard.Name = "btnStandard";
            this.btnStandard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStandard.Click += new System.EventHandler(this.setPictureStyle);
            // 
            // PictureStyleDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(12)))), ((int)(((byte)(12)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.btnUser3);
            this.Controls.Add(this.btnUser2);
            this.Controls.Add(this.btnUser1);
            this.Controls.Add(this.btnMono);
            this.Controls.Add(this.btnFineDetail);
            this.Controls.Add(this.btnFaithful);
            this.Controls.Add(this.btnNeutral);
            this.Controls.Add(this.btnLandscape);
            this.Controls.Add(this.btnPortrait);
            this.Controls.Add(this.btnAuto);
            this.Controls.Add(this.btnStandard);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PictureStyleDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PictureStyleDlg_FormClosing);
            this.Load += new System.EventHandler(this.PictureStyleDlg_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
