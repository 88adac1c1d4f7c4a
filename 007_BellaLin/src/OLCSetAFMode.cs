/*
 * Implements a popup that lets the user pick the camera's AF mode, using up to three image buttons
 * filled from the property description. SetCameraController must run before the Load event. Load
 * builds the buttons, records the current mode as both loadValue and currentValue, and shifts the
 * popup so the matching button sits where the popup was placed. Focusing a button only updates
 * currentValue; the camera is written once in OnClosed, and only when the choice differs from
 * loadValue. An AF mode change, or any property change while the mouse is outside, closes the
 * popup.
 */
namespace BellaLin
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using EDSDKLib;
    using CustomControl;

    public class OLCSetAFMode : OLCSetBase
    {

        private CameraController cameraController;
        /// <summary>
        /// currentValue tracks the last button focused, and loadValue the mode at Load. OnClosed
        /// compares the two to decide whether to write.
        /// </summary>
        private uint currentValue;                      // 最新値
        private uint loadValue;                         // ロード時点の値

        private BitmapButton[] buttons;
        /// <summary>
        /// This maps each AF mode value to three images indexed by ImageType: normal, mouse-over
        /// and focused.
        /// </summary>
        private Dictionary<uint, Image[]> images;
        /// <summary>
        /// active holds the button most recently entered, which mouseDown compares against its
        /// sender.
        /// </summary>
        private object active;
        private AsyncCallback callback;


        public OLCSetAFMode()
        {
            this.InitializeComponent();

            // The array order fixes the layout: button i shows description element i.
            buttons = new BitmapButton[] { btnAfMode0, btnAfMode1, btnAfMode2 };

            images = new Dictionary<uint, Image[]>();
            images.Add(EDSDK.EdsAFMode.One_Shot, new Image[] { CaptureResource.EU_IMG_SET_AF_ONE_N, CaptureResource.EU_IMG_SET_AF_ONE_R, CaptureResource.EU_IMG_SET_AF_ONE_C });
            images.Add(EDSDK.EdsAFMode.AI_Servo, new Image[] { CaptureResource.EU_IMG_SET_AF_AI_N, CaptureResource.EU_IMG_SET_AF_AI_R, CaptureResource.EU_IMG_SET_AF_AI_C });
            images.Add(EDSDK.EdsAFMode.AI_Focus, new Image[] { CaptureResource.EU_IMG_SET_AF_AIFOCUS_N, CaptureResource.EU_IMG_SET_AF_AIFOCUS_R, CaptureResource.EU_IMG_SET_AF_AIFOCUS_C });

            antiAliasLabel1.Text = StringTable.STR_AF_MODE;
        }

        public void SetCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
            this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
            this.cameraController.CameraModel.PropertyDescChanged += new PropertyDescChangedEventHandler(updateList);
        }

        #region Private Method

        /// <summary>
        /// Without a controller, Load returns before filling buttons or attaching the Enter
        /// handlers.
        /// </summary>
        private void OLCSetAFMode_Load(object sender, EventArgs e)
        {
            if (cameraController == null)
            {
                return;
            }

            // 選択肢の設定
            EDSDK.EdsPropertyDesc desc = cameraController.CameraModel.AfModeDesc;
            // The model's cached description is fed through updateList, so the buttons are built
            // the same way as for a live description event.
            updateList(this, new PropertyDescChangedEventArgs(EDSDK.PropID_AFMode, desc));

            // 現在値の設定
            uint mode = cameraController.CameraModel.AFMode;

            loadValue = currentValue = mode;
            foreach (BitmapButton btn in buttons)
            {
                // Buttons beyond NumElements have a null Tag and are skipped. Tag unboxes as uint
                // because updateList stores uint values.
                if ((btn.Tag != null) && ((uint)btn.Tag == mode))
                {
                    // The popup moves back by the button's offset so that button lands at the
                    // popup's former top-left. For example, Location (100,200) with the button at
                    // (8,40) gives (92,160).
                    Location = new Point(Location.X - btn.Location.X, Location.Y - btn.Location.Y);
                    // The Enter handlers are attached only after this loop, so this first
                    // selection does not pass through onEnter.
                    this.ActiveControl = btn;                
                }
            }


            timer.Enabled = false;

            foreach (BitmapButton btn in buttons)
            {
                btn.Enter += new EventHandler(onEnter);
            }
        }

        private bool isAvailSetCurrentVal()
        {
            foreach (BitmapButton btn in buttons)
            {
                if ((btn.Tag != null) && (currentValue == (uint)btn.Tag))
                {
                    return true;
                }
            }
            return false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
        }
        #endregion

        #region Event

        // 設定値の変更
        private void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // This handler marshals before checking the ID, so every property event costs a
            // UI-thread hop.
            if (this.InvokeRequired)
            {
                BeginInvoke(new PropertyChangedEventHandler(updateValue), new object[] { sender, e });
                return;
            }

            if (e.PropertyID == EDSDK.PropID_AFMode)
            {
                Close();
            }


            // IsContainsMousePoint comes from the base class, and any property change while it is
            // false closes the popup.
            if (!IsContainsMousePoint)
            {
                Close();
            }
        }


        // 設定値のリストの変更
        private void updateList(object sender, PropertyDescChangedEventArgs e)
        {


            if (e.PropertyID == EDSDK.PropID_AFMode)
            {
                if (this.InvokeRequired)
                {
                    BeginInvoke(new PropertyDescChangedEventHandler(updateList), new object[] { sender, e });
                    return;
                }

                // An empty description closes the popup and leaves the buttons as they were.
                if (e.PropertyDesc.NumElements == 0)
                {
                    Close();
                    return;
                }

                EDSDK.EdsPropertyDesc desc = e.PropertyDesc;
                int counter = 0;
                // For example, NumElements 2 with both values known fills buttons 0 and 1 and
                // clears button 2. That gives counter 2, so Height becomes btnAfMode1.Bottom + 7.
                for (int i = 0; i < buttons.Length; i++)
                {
                    if (i < desc.NumElements)
                    {
                        uint val = (uint)desc.PropDesc[i];
                        // An unrecognised mode hides its button without incrementing counter, and
                        // the button keeps its earlier images and Tag.
                        if (images.ContainsKey(val))
                        {
                            Image[] image = images[val];

                            buttons[i].ImageNormal = getStringImageIcon(image[(int)ImageType.NORMAL], ImageType.NORMAL, "", buttons[i].Width, buttons[i].Height);
                            buttons[i].ImageMouseOver = getStringImageIcon(image[(int)ImageType.MOUSEOVER], ImageType.MOUSEOVER, "", buttons[i].Width, buttons[i].Height);
                            buttons[i].ImageFocused = getStringImageIcon(image[(int)ImageType.FOCUSED], ImageType.FOCUSED, "", buttons[i].Width, buttons[i].Height);
                            buttons[i].Tag = val;
                            buttons[i].Visible = true;
                            counter += 1;
                        }
                        else
                        {
                            buttons[i].Visible = false;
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

                // Height ends 7 pixels below the button at index counter − 1, or is 7 when no
                // value was recognised.
                Height = (counter >= 1) ? buttons[counter - 1].Bottom + 7 : 7;
            }
        }

        /// <summary>
        /// This creates a new width×height bitmap, fills it with the same (15,15,15) colour as the
        /// form background, and draws img unscaled at the top-left. The caller owns the returned
        /// bitmap.
        /// </summary>
        private Image getStringImageIcon(
            Image img,
            ImageType type,
            string str,
            int width,
            int height
        )
        {
            Image stringImageIcon = (Image)(new Bitmap(width, height));
            Graphics graphics = Graphics.FromImage(stringImageIcon);
            Point point = new Point(0, 0);
            graphics.FillRectangle(new SolidBrush(Color.FromArgb(15,15,15)), new Rectangle(0, 0, stringImageIcon.Width, stringImageIcon.Height));
            graphics.DrawImage(img, point);
            graphics.Dispose();
            return stringImageIcon;
        }

        // ボタンがクリックされた際の処理
        protected void mouseDown(object sender, MouseEventArgs e)
        {
            callback = new AsyncCallback(closeWindow);
            // A press on the button that already has focus commits it directly, because no new
            // Enter event will fire for it.
            if (active == sender)
            {
                upload(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Releasing the mouse closes the popup, and OnClosed then writes any change.
        /// </summary>
        protected void mouseUp(object sender, MouseEventArgs e)
        {
            Close();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (AppSettings.Default.MouseWheelInhibit)
            {
                return;
            }

            // A negative delta (wheel down) moves focus forward, and a positive delta moves it
            // back. Selection wraps at both ends.
            this.SelectNextControl(this.ActiveControl, (e.Delta < 0) ? true : false, true, true, true);
        }

        private void onEnter(object sender, EventArgs e)
        {
            active = sender;
            // upload is posted rather than called, so currentValue changes after the focus change
            // completes.
            BeginInvoke(new EventHandler(upload), new object[] { sender, e });
        }

        private void upload(object sender, EventArgs e)
        {
            if (cameraController == null)
            {
                return;
            }

            BitmapButton btn = (BitmapButton)sender;
            if (btn.Tag == null)
            {
                return;
            }

            // Only the local choice is recorded here; the camera is written in OnClosed.
            currentValue = (uint)btn.Tag;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // Unsubscribing stops the closed popup from reacting to later model events.
            if (cameraController != null)
            {
                cameraController.CameraModel.PropertyChanged -= new PropertyChangedEventHandler(updateValue);
                cameraController.CameraModel.PropertyDescChanged -= new PropertyDescChangedEventHandler(updateList);
            }

            // setproperty is sent only when the selection differs from the mode read at Load.
            if (loadValue != currentValue)
            {
                cameraController.actionPerformed(
                    "setproperty",
                    new PropertyChangedEventArgs(EDSDK.PropID_AFMode, 0, 4, currentValue),
                    null
                );
            }
        }

        #endregion

        #region Inner Type

        /// <summary>
        /// The enum values are the indexes into each images array.
        /// </summary>
        private enum ImageType
        {
            NORMAL = 0,
            MOUSEOVER = 1,
            FOCUSED = 2,
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All three buttons share the mouseDown and mouseUp handlers, and Load is wired to
        /// OLCSetAFMode_Load.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OLCSetAFMode));
            this.btnAfMode0 = new BitmapButton();
            this.btnAfMode1 = new BitmapButton();
            this.btnAfMode2 = new BitmapButton();
            this.antiAliasLabel1 = new CustomControl.AntiAliasLabel();
            this.SuspendLayout();
            // 
            // btnAfMode0
            // 
            this.btnAfMode0.BackColor = System.Drawing.Color.Gray;
            this.btnAfMode0.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnAfMode0, "btnAfMode0");
            this.btnAfMode0.ForeColor = System.Drawing.Color.Transparent;
            this.btnAfMode0.ImageClicked = null;
            this.btnAfMode0.ImageDisabled = null;
            this.btnAfMode0.ImageFocused = null;
            this.btnAfMode0.ImageMask = null;
            this.btnAfMode0.ImageMouseOver = null;
            this.btnAfMode0.ImageNormal = null;
            this.btnAfMode0.Name = "btnAfMode0";
            this.btnAfMode0.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnAfMode0.TransparentColor = System.Drawing.Color.Empty;
            this.btnAfMode0.UseVisualStyleBackColor = false;
            this.btnAfMode0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            this.btnAfMode0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouseUp);
            // 
            // btnAfMode1
            // 
            this.btnAfMode1.BackColor = System.Drawing.Color.Gray;
            this.btnAfMode1.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnAfMode1, "btnAfMode1");
            this.btnAfMode1.ForeColor = System.Drawing.Color.Transparent;
            this.btnAfMode1.ImageClicked = null;
            this.btnAfMode1.ImageDisabled = null;
            this.btnAfMode1.ImageFocused = null;
            this.btnAfMode1.ImageMask = null;
            this.btnAfMode1.ImageMouseOver = null;
            this.btnAfMode1.ImageNormal = null;
            this.btnAfMode1.Name = "btnAfMode1";
            this.btnAfMode1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnAfMode1.TransparentColor = System.Drawing.Color.Empty;
            this.btnAfMode1.UseVisualStyleBackColor = false;
            this.btnAfMode1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            this.btnAfMode1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouseUp);
            // 
            // btnAfMode2
            // 
            this.btnAfMode2.BackColor = System.Drawing.Color.Gray;
            this.btnAfMode2.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.btnAfMode2, "btnAfMode2");
            this.btnAfMode2.ForeColor = System.Drawing.Color.Transparent;
            this.btnAfMode2.ImageClicked = null;
            this.btnAfMode2.ImageDisabled = null;
            this.btnAfMode2.ImageFocused = null;
            this.btnAfMode2.ImageMask = null;
            this.btnAfMode2.ImageMouseOver = null;
            this.btnAfMode2.ImageNormal = null;
            this.btnAfMode2.Name = "btnAfMode2";
            this.btnAfMode2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnAfMode2.TransparentColor = System.Drawing.Color.Empty;
            this.btnAfMode2.UseVisualStyleBackColor = false;
            this.btnAfMode2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            this.btnAfMode2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouseUp);
            // 
            // antiAliasLabel1
            // 
            resources.ApplyResources(this.antiAliasLabel1, "antiAliasLabel1");
            this.antiAliasLabel1.ForeColor = System.Drawing.Color.White;
            this.antiAliasLabel1.Name = "antiAliasLabel1";
            this.antiAliasLabel1.UseCompatibleTextRendering = true;
            // 
            // OLCSetAFMode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.antiAliasLabel1);
            this.Controls.Add(this.btnAfMode2);
            this.Controls.Add(this.btnAfMode1);
            this.Controls.Add(this.btnAfMode0);
            this.DoubleBuffered = true;
            this.Name = "OLCSetAFMode";
            this.Load += new System.EventHandler(this.OLCSetAFMode_Load);
            this.ResumeLayout(false);

        }

        #region Field
        
        private System.ComponentModel.IContainer components;
        private BitmapButton btnAfMode0;
        private BitmapButton btnAfMode1;
        private BitmapButton btnAfMode2;
        private CustomControl.AntiAliasLabel antiAliasLabel1;
        #endregion
        #endregion
    }
}
