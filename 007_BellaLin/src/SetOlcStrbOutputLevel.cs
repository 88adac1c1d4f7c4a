/*
 * A popup of three fixed buttons for minimum, medium and maximum output level. SetAvailableList
 * fills the buttons from the available values, tagging each with its value and hiding unused ones.
 * Load then moves the form so the button matching CurrentValue lies at the position the caller
 * set, and focuses that button. Any button click closes the form, and OnClosed reads the value
 * from whichever control has focus, so a wheel or keyboard choice is what gets returned. The title
 * strip is painted with a fixed prefix text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using CustomControl;

namespace BellaLin
{
    public partial class SetOlcStrbOutputLevel : OLCSetBase
    {
        private int currentValue;

        /// <summary>
        /// Holds the designer buttons in S, M, L order, which is the order in which
        /// SetAvailableList assigns values to them.
        /// </summary>
        private BitmapButton[] buttons;
        /// <summary>
        /// Maps each level value 0 to 2 to its normal, mouse-over and focused images; all three
        /// entries share the same set.
        /// </summary>
        private Dictionary<uint, Image[]> images;

        public int CurrentValue
        {
            set
            {
                currentValue = value;
            }

            get
            {
                return currentValue;
            }
        }

        /// <summary>
        /// Write-only; sets the font of all three buttons at once.
        /// </summary>
        public Font TextFont
        {
            set
            {
                foreach (BitmapButton btn in buttons)
                {
                    btn.Font = value;
                }
            }
        }

        public TextRenderingHint TextRendering
        {
            set
            {
                foreach (BitmapButton btn in buttons)
                {
                    btn.TextRendering = value;
                }
            }
        }

        public SetOlcStrbOutputLevel()
        {
            InitializeComponent();

            buttons = new BitmapButton[] { btnLevelS, btnLevelM, btnLevelL };
            images = new Dictionary<uint, Image[]>();

            uint key = 0;
            images.Add(key, new Image[] { StroboResource.EU_SET_ETTLII_N, StroboResource.EU_SET_ETTLII_R, StroboResource.EU_SET_ETTLII_C });
            key = 1;
            images.Add(key, new Image[] { StroboResource.EU_SET_ETTLII_N, StroboResource.EU_SET_ETTLII_R, StroboResource.EU_SET_ETTLII_C });
            key = 2;
            images.Add(key, new Image[] { StroboResource.EU_SET_ETTLII_N, StroboResource.EU_SET_ETTLII_R, StroboResource.EU_SET_ETTLII_C });
        }

        private void SetOlcStrbOutputLevel_Load(object sender, EventArgs e)
        {
            foreach (BitmapButton btn in buttons)
            {
                if (btn.Tag != null)
                {
                    if (currentValue == (int)btn.Tag)
                    {
                        // Shifts the form by the button's offset so that button, not the form
                        // corner, sits where the caller placed the form.
                        Location = new Point(Location.X - btn.Location.X, Location.Y - btn.Location.Y);
                        ActiveControl = btn;
                    }
                }
            }

            // The timer is started only when the mouse is over the form; IsContainsMousePoint and
            // timer come from the base class.
            if (IsContainsMousePoint)
            {
                timer.Enabled = true;
            }
        }

        public void SetAvailableList(List<int> desc)
        {
            for (int i = 0; i < buttons.Length; i++)
            {
                // Values beyond the third are ignored.
                if (i < desc.Count)
                {
                    uint value = (uint)desc[i];
                    // A value with no image entry leaves that button as it was, with no tag or
                    // text set here.
                    if (!images.ContainsKey(value))
                    {
                        continue;
                    }

                    Image[] img = images[value];

                    buttons[i].ImageNormal = img[0];
                    buttons[i].ImageMouseOver = img[1];
                    buttons[i].ImageFocused = img[2];
                    buttons[i].Tag = (int)value;
                    buttons[i].Visible = true;

                    // Only 0, 1 and 2 get a label, and they are also the only keys that pass the
                    // check above.
                    switch ((int)buttons[i].Tag)
                    {
                        case 0:
                            buttons[i].Text = StringTable.STR_FLASH_OUTPUTLEVEL_MIN;
                            break;
                        case 1:
                            buttons[i].Text = StringTable.STR_FLASH_OUTPUTLEVEL_MED;
                            break;
                        case 2:
                            buttons[i].Text = StringTable.STR_FLASH_OUTPUTLEVEL_MAX;
                            break;
                    }
                }
                else
                {
                    // Unused buttons lose their tag and are hidden, so focus moves pass over them
                    // and the tag check in Load skips them.
                    buttons[i].ImageNormal = null;
                    buttons[i].ImageMouseOver = null;
                    buttons[i].ImageFocused = null;
                    buttons[i].Tag = null;
                    buttons[i].Visible = false;
                }
            }
        }

        protected void mouseDown(object sender, MouseEventArgs e)
        {
            // Closing is the only click action; the value is taken from focus in OnClosed.
            this.Close();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // Wraps from last to first and back, unlike the count popup; hidden buttons cannot
            // take focus and are passed over.
            this.SelectNextControl(ActiveControl, (e.Delta < 0) ? true : false, true, true, true);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (ActiveControl != null)
            {
                // The focused control must be a tagged button for this cast to succeed.
                CurrentValue = (int)ActiveControl.Tag;
            }
        }

        private void titlePaint(object sender, PaintEventArgs e)
        {
            SizeF actualSize = SizeF.Empty;

            int prefixPositionX = 3;

            string prefix = StringTable.STR_FLASH_OUTPUT;

            using (Font prefixFont = new Font(Control.DefaultFont.FontFamily, 12))
            {
                actualSize = e.Graphics.MeasureString(prefix, prefixFont);

                // Centres the text in a 22-pixel band starting at y = 6, e.g. a 16-pixel-high
                // string is drawn at y = 9.
                Point prefixPoint = new Point(prefixPositionX, (int)(6 + (22 - actualSize.Height) / 2));
                e.Graphics.TextRenderingHint = CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias;
                e.Graphics.DrawString(prefix, prefixFont, new SolidBrush(Color.FromArgb(34, 34, 34)), prefixPoint);
            }
        }
    }
}
