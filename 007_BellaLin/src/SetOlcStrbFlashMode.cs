/*
 * Popup form that lists up to six flash modes as bitmap buttons and returns the chosen mode code.
 * Before showing it, the caller sets CurrentValue and calls SetAvailableList, which sizes the form
 * and gives each visible button its images and a mode code in Tag. On Load, the button whose Tag
 * equals CurrentValue gets focus, and the form moves so that button sits where the form's corner
 * was. Pointer and focus changes set focusControl, whose Tag picks the mode name drawn in the
 * title strip. A mouse press on any button closes the form, and OnClosed copies the active
 * control's Tag into CurrentValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    public class SetOlcStrbFlashMode : OLCSetBase
    {
        /// <summary>
        /// Mode code preset by the caller; after closing, it holds the code of the active button.
        /// </summary>
        int currentValue = default(Int32);

        /// <summary>
        /// The six layout buttons in tab order; index i shows the i-th code of the available list.
        /// </summary>
        private CustomControl.BitmapButton[] buttons;
        /// <summary>
        /// Maps a mode code to its normal, mouse-over and focused images, in that order. Codes
        /// without an entry are never assigned to a button.
        /// </summary>
        private Dictionary<UInt32, Image[]> images;

        /// <summary>
        /// Control whose mode name the title shows; null shows only the label.
        /// </summary>
        private Control focusControl = null;

        private System.ComponentModel.IContainer components = null;
        private CustomControl.BitmapButton btnMode0;
        private CustomControl.BitmapButton btnMode1;
        private CustomControl.BitmapButton btnMode2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private CustomControl.BitmapButton btnMode3;
        private CustomControl.BitmapButton btnMode4;
        private CustomControl.BitmapButton btnMode5;

        public int CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
        }

        public SetOlcStrbFlashMode()
        {
            InitializeComponent();
            // Must come after InitializeComponent, which creates the buttons.
            this.buttons = new CustomControl.BitmapButton[] { this.btnMode0, this.btnMode1, this.btnMode2, this.btnMode3, this.btnMode4, this.btnMode5, };

            this.images = new Dictionary<UInt32, Image[]>();

            UInt32 key;
            key = 0x00;
            this.images.Add(key, new Image[] { StroboResource.EU_SET_FLASH_MODE_ETTLII_N, StroboResource.EU_SET_FLASH_MODE_ETTLII_R, StroboResource.EU_SET_FLASH_MODE_ETTLII_C });

            key = 0x01;
            this.images.Add(key, new Image[] { StroboResource.EU_SET_FLASH_MODE_M_N, StroboResource.EU_SET_FLASH_MODE_M_R, StroboResource.EU_SET_FLASH_MODE_M_C });

            key = 0x02;
            this.images.Add(key, new Image[] { StroboResource.EU_SET_FLASH_MODE_MULTI_N, StroboResource.EU_SET_FLASH_MODE_MULTI_R, StroboResource.EU_SET_FLASH_MODE_MULTI_C });

            key = 0x03;
            this.images.Add(key, new Image[] { StroboResource.EU_SET_FLASH_MODE_TTL_N, StroboResource.EU_SET_FLASH_MODE_TTL_R, StroboResource.EU_SET_FLASH_MODE_TTL_C });

            key = 0x04;
            this.images.Add(key, new Image[] { StroboResource.EU_SET_FLASH_AUTO_EXTFLASH_N, StroboResource.EU_SET_FLASH_AUTO_EXTFLASH_R, StroboResource.EU_SET_FLASH_AUTO_EXTFLASH_C });

            key = 0x05;
            this.images.Add(key, new Image[] { StroboResource.EU_SET_FLASH_M_EXTFLASH_N, StroboResource.EU_SET_FLASH_M_EXTFLASH_R, StroboResource.EU_SET_FLASH_M_EXTFLASH_C });

            key = 0x06;
            this.images.Add(key, new Image[] { StroboResource.EU_SET_FLASH_MODE_CSP_N, StroboResource.EU_SET_FLASH_MODE_CSP_R, StroboResource.EU_SET_FLASH_MODE_CSP_C });

            key = 0x08;
            this.images.Add(key, new Image[] { StroboResource.EU_SET_FLASH_MODE_Gr_N, StroboResource.EU_SET_FLASH_MODE_Gr_R, StroboResource.EU_SET_FLASH_MODE_Gr_C });

            key = 0x09;
            this.images.Add(key, new Image[] { StroboResource.EU_SET_FLASH_MODE_NON_N, StroboResource.EU_SET_FLASH_MODE_NON_R, StroboResource.EU_SET_FLASH_MODE_NON_C });
        }

        /// <summary>
        /// Relies on SetAvailableList having set the Tags. Example: if the match is btnMode2 at
        /// (233, 49), the form moves 233 px left and 49 px up, so that button appears where the
        /// form's top-left corner was.
        /// </summary>
        private void SetOlcStrbFlashMode_Load(object sender, EventArgs e)
        {
            foreach (CustomControl.BitmapButton btn in this.buttons)
            {
                if (btn.Tag != null)
                {
                    // Tags hold boxed Int32 codes from SetAvailableList, so this unboxing cast
                    // matches them.
                    if (this.currentValue == (Int32)btn.Tag)
                    {
                        this.Location = new Point(this.Location.X - btn.Location.X, this.Location.Y - btn.Location.Y);
                        this.ActiveControl = btn;
                        this.focusControl = btn;
                    }
                }
            }

            if (this.IsContainsMousePoint)
            {
                // timer belongs to the base form and is started only when the pointer is already
                // over the form.
                this.timer.Enabled = true;
            }

            foreach (CustomControl.BitmapButton b in buttons)
            {
                // Hooked after the initial focus is set, so later keyboard moves between buttons
                // update the title.
                b.Enter += new EventHandler(onEnter);
            }
        }

        /// <summary>
        /// With 4 codes the title strip is 4 × 109 + 3 × 3 = 445 px wide and the form 445 + 19 =
        /// 464 px, matching the 112 px button pitch of the layout. An empty list leaves the size
        /// unchanged and hides every button. Codes past the sixth get no button.
        /// </summary>
        public void SetAvailableList(List<int> desc)
        {
            // サイズ更新
            if (desc.Count > 0)
            {
                Int32 space = 3;
                Int32 border = 9 + 9 + 1; // 左9px + 右9px + 枠線1px

                this.pictureBox1.Width = this.btnMode0.Width * desc.Count + space * (desc.Count - 1);
                this.Width = this.pictureBox1.Width + border;
            }

            // ボタン表示更新
            for (int i = 0; i < this.buttons.Length; ++i)
            {
                if (i < desc.Count)
                {
                    UInt32 buttonCode = (UInt32)desc[i];
                    // A code with no images leaves this button as it was: its earlier images, Tag
                    // and visibility, or its initial layout state.
                    if (this.images.ContainsKey(buttonCode))
                    {
                        Image[] images = this.images[buttonCode];
                        this.buttons[i].ImageNormal = images[0];
                        this.buttons[i].ImageMouseOver = images[1];
                        this.buttons[i].ImageFocused = images[2];
                        this.buttons[i].Tag = (Int32)buttonCode;
                        this.buttons[i].Visible = true;
                    }
                }
                else
                {
                    // Unused slots are cleared as well as hidden, so Load and OnClosed cannot pick
                    // up an old Tag.
                    this.buttons[i].ImageNormal = null;
                    this.buttons[i].ImageMouseOver = null;
                    this.buttons[i].ImageFocused = null;
                    this.buttons[i].Tag = null;
                    this.buttons[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// Wired to MouseDown on every button; OnClosed then takes the selection from the active
        /// control.
        /// </summary>
        protected void mouseDown(object sender, MouseEventArgs e)
        {
            this.Close();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Wheel down (negative delta) moves forward in tab order and wheel up moves back,
            // wrapping at either end.
            this.SelectNextControl(this.ActiveControl, e.Delta < 0 ? true : false, true, true, true);
        }

        /// <summary>
        /// Pointer over a button shows its mode name; invalidating pictureBox1 repaints the title
        /// through titlePaint.
        /// </summary>
        private void mouseEnter(object sender, EventArgs e)
        {
            this.focusControl = sender as Control;
            this.pictureBox1.Invalidate();
        }

        /// <summary>
        /// Clears the mode name when the pointer leaves a button, even if a button keeps keyboard
        /// focus.
        /// </summary>
        private void mouseLeave(object sender, EventArgs e)
        {
            this.focusControl = null;
            this.pictureBox1.Invalidate();
        }

        /// <summary>
        /// Keyboard focus arriving on a button, including moves made with the wheel, shows that
        /// button's mode.
        /// </summary>
        private void onEnter(object sender, EventArgs e)
        {
            this.focusControl = sender as Control;
            this.pictureBox1.Invalidate();
        }

        /// <summary>
        /// The result is the Tag of whichever control is active at closing; with no active control,
        /// CurrentValue keeps its preset value.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (this.ActiveControl != null)
            {
                this.CurrentValue = (Int32)this.ActiveControl.Tag;
            }
        }

        /// <summary>
        /// Appends the mode name for focusControl's Tag to the label. A code with no matching case
        /// leaves the label with only a trailing space.
        /// </summary>
        private void titlePaint(object sender, PaintEventArgs e)
        {
            SizeF stringSize = SizeF.Empty;
            SizeF partialStringSize = SizeF.Empty;
            Int32 left = 3;

            string modeString = StringTable.STR_FLASH_MODE;

            if (focusControl != null && focusControl.Tag != null)
            {
                modeString += " ";
                switch ((int)focusControl.Tag)
                {
                    case (int)PropertyValue.StrbFlashMode.ETTLII:
                        modeString += StringTable.STR_FLASH_MODE_ETTLII;
                        break;
                    case (int)PropertyValue.StrbFlashMode.MANUAL:
                        modeString += StringTable.STR_FLASH_MODE_MANUAL;
                        break;
                    case (int)PropertyValue.StrbFlashMode.MULTI:
                        modeString += StringTable.STR_FLASH_MODE_MULTI;
                        break;
                    case (int)PropertyValue.StrbFlashMode.SLAVE:
                        modeString += StringTable.STR_FLASH_MODE_TTL;
                        break;
                    case (int)PropertyValue.StrbFlashMode.EXT_AUTO:
                        modeString += StringTable.STR_FLASH_MODE_AUTO_EXT_FLASH;
                        break;
                    case (int)PropertyValue.StrbFlashMode.EXT_M:
                        modeString += StringTable.STR_FLASH_MODE_MAN_EXT_FLASH;
                        break;
                    case (int)PropertyValue.StrbFlashMode.GROUP:
                        modeString += StringTable.STR_FLASH_MODE_GROUP;
                        break;
                    case (int)PropertyValue.StrbFlashMode.CSP:
                        modeString += StringTable.STR_FLASH_MODE_MICRO_FLASH;
                        break;
                    case (int)PropertyValue.StrbFlashMode.NONE:
                        modeString += StringTable.STR_FLASH_MODE_NONE;
                        break;
                    default:
                        break;
                }
            }

            using (Font f = new Font(Control.DefaultFont.FontFamily, 11f))
            {
                stringSize = e.Graphics.MeasureString(modeString, f);

                // Centres the text in a 22 px band that starts 6 px down: an 18 px high string
                // gives y = 6 + 2 = 8.
                Point point = new Point(left, (int)(6f + ((float)22 - (float)stringSize.Height) / 2));


                // テキストレンダリング設定を反映
                if (global::BellaLin.CurrentCulture.isNotAntiAlias())
                {
                    // Used when the current culture asks for text without anti-aliasing; otherwise
                    // the anti-aliased hint applies.
                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                }
                else
                {
                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                }
                e.Graphics.DrawString(modeString, f, new SolidBrush(Color.FromArgb(34, 34, 34)), point);
                left += (int)stringSize.Width;
            }

        }

        /// <summary>
        /// Releases the component container if one was created, then the form.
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
        /// Lays out six 109 × 32 px buttons at x 9, 121, 233, 345, 457 and 569 (a 112 px pitch) on
        /// row y 49. They all share the same MouseDown, MouseEnter and MouseLeave handlers and
        /// start with no images. btnMode5 has TabIndex 7, which still puts it after btnMode4
        /// because pictureBox1 is not a tab stop.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnMode2 = new CustomControl.BitmapButton();
            this.btnMode1 = new CustomControl.BitmapButton();
            this.btnMode0 = new CustomControl.BitmapButton();
            this.btnMode3 = new CustomControl.BitmapButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnMode4 = new CustomControl.BitmapButton();
            this.btnMode5 = new CustomControl.BitmapButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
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
            this.btnMode2.Location = new System.Drawing.Point(233, 49);
            this.btnMode2.Name = "btnMode2";
            this.btnMode2.Size = new System.Drawing.Size(109, 32);
            this.btnMode2.TabIndex = 2;
            this.btnMode2.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode2.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode2.UseVisualStyleBackColor = false;
            this.btnMode2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            this.btnMode2.MouseEnter += new System.EventHandler(this.mouseEnter);
            this.btnMode2.MouseLeave += new System.EventHandler(this.mouseLeave);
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
            this.btnMode1.Location = new System.Drawing.Point(121, 49);
            this.btnMode1.Name = "btnMode1";
            this.btnMode1.Size = new System.Drawing.Size(109, 32);
            this.btnMode1.TabIndex = 1;
            this.btnMode1.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode1.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode1.UseVisualStyleBackColor = false;
            this.btnMode1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            this.btnMode1.MouseEnter += new System.EventHandler(this.mouseEnter);
            this.btnMode1.MouseLeave += new System.EventHandler(this.mouseLeave);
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
            this.btnMode0.Location = new System.Drawing.Point(9, 49);
            this.btnMode0.Name = "btnMode0";
            this.btnMode0.Size = new System.Drawing.Size(109, 32);
            this.btnMode0.TabIndex = 0;
            this.btnMode0.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode0.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode0.UseVisualStyleBackColor = false;
            this.btnMode0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            this.btnMode0.MouseEnter += new System.EventHandler(this.mouseEnter);
            this.btnMode0.MouseLeave += new System.EventHandler(this.mouseLeave);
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
            this.btnMode3.Location = new System.Drawing.Point(345, 49);
            this.btnMode3.Name = "btnMode3";
            this.btnMode3.Size = new System.Drawing.Size(109, 32);
            this.btnMode3.TabIndex = 3;
            this.btnMode3.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode3.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode3.UseVisualStyleBackColor = false;
            this.btnMode3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            this.btnMode3.MouseEnter += new System.EventHandler(this.mouseEnter);
            this.btnMode3.MouseLeave += new System.EventHandler(this.mouseLeave);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = StroboResource.EU_FLASH_SET_TITLE_SHORT;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(10, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(668, 34);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.titlePaint);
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
            this.btnMode4.Location = new System.Drawing.Point(457, 49);
            this.btnMode4.Name = "btnMode4";
            this.btnMode4.Size = new System.Drawing.Size(109, 32);
            this.btnMode4.TabIndex = 4;
            this.btnMode4.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode4.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode4.UseVisualStyleBackColor = false;
            this.btnMode4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            this.btnMode4.MouseEnter += new System.EventHandler(this.mouseEnter);
            this.btnMode4.MouseLeave += new System.EventHandler(this.mouseLeave);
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
            this.btnMode5.Location = new System.Drawing.Point(569, 49);
            this.btnMode5.Name = "btnMode5";
            this.btnMode5.Size = new System.Drawing.Size(109, 32);
            this.btnMode5.TabIndex = 7;
            this.btnMode5.TextRendering = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnMode5.TransparentColor = System.Drawing.Color.Empty;
            this.btnMode5.UseVisualStyleBackColor = false;
            this.btnMode5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mouseDown);
            this.btnMode5.MouseEnter += new System.EventHandler(this.mouseEnter);
            this.btnMode5.MouseLeave += new System.EventHandler(this.mouseLeave);
            // 
            // SetOlcStrbFlashMode
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(15, 15, 15);
            this.ClientSize = new System.Drawing.Size(688, 90);
            this.Controls.Add(this.btnMode5);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnMode4);
            this.Controls.Add(this.btnMode3);
            this.Controls.Add(this.btnMode2);
            this.Controls.Add(this.btnMode1);
            this.Controls.Add(this.btnMode0);
            this.DoubleBuffered = true;
            this.Name = "SetOlcStrbFlashMode";
            this.Load += new System.EventHandler(this.SetOlcStrbFlashMode_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    
        /// <summary>
        /// Names for flash mode codes, used only by titlePaint's switch to pick the label text.
        /// </summary>
        private static class PropertyValue
        {
            /// <summary>Flash modes (EdsCFParse.EdsStroboFlashMode; 7, the one gap there, is the slave mode).</summary>
            public enum StrbFlashMode
            {
                ETTLII = (int)EDSDKLib.EdsCFParse.EdsStroboFlashMode.STROBO_MODE_ETTL2, MANUAL = (int)EDSDKLib.EdsCFParse.EdsStroboFlashMode.STROBO_MODE_MANUAL,
                MULTI = (int)EDSDKLib.EdsCFParse.EdsStroboFlashMode.STROBO_MODE_MULTI, EXT_AUTO = (int)EDSDKLib.EdsCFParse.EdsStroboFlashMode.STROBO_MODE_AUTO_EXTERNAL_METERING,
                EXT_M = (int)EDSDKLib.EdsCFParse.EdsStroboFlashMode.STROBO_MODE_MANUAL_EXTERNAL_METERING, CSP = (int)EDSDKLib.EdsCFParse.EdsStroboFlashMode.STROBO_MODE_CSP,
                SLAVE = 7, GROUP = (int)EDSDKLib.EdsCFParse.EdsStroboFlashMode.STROBO_MODE_GROUP, NONE = (int)EDSDKLib.EdsCFParse.EdsStroboFlashMode.STROBO_MODE_NONE
            }
        }
    }
}
