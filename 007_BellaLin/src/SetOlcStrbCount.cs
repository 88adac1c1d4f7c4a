/*
 * A popup list that builds one 32-pixel button per available count and lets the user pick one by
 * click, mouse wheel or keys. SetAvailableList must run before the form loads, since Load sizes
 * the form from the list and focuses and scrolls to the button whose tag matches CurrentValue.
 * Focus drives selection: each button's Enter posts an upload that recolours the buttons and
 * stores the value, and a left click closes the form. Wheel and arrow or Tab keys move focus
 * between buttons but stop at the first and last ones instead of wrapping.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CustomControl;

namespace BellaLin
{
    public partial class SetOlcStrbCount : OLCSetBase
    {
        /// <summary>
        /// Equals the designer location of Panel1; Load subtracts it so the panel, not the form
        /// corner, sits at the position set by the caller.
        /// </summary>
        private readonly Point offset = new Point(15, 27);
        private string title = string.Empty;
        private PropertyList<int> propertyList;
        private List<BitmapButton> buttons;
        private BitmapButton lastButton;
        /// <summary>
        /// Read back by the caller after the dialog closes.
        /// </summary>
        private int currentValue;
        /// <summary>
        /// The button that last received focus, set in onEnter and compared in mouseDown.
        /// </summary>
        private object active;

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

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

        public SetOlcStrbCount()
        {
            InitializeComponent();

            propertyList = new PropertyList<int>();
            buttons = new List<BitmapButton>();

            antiAliasLabel1.Text = StringTable.STR_FLASH_COUNT;
        }

        /// <summary>
        /// desc must hold at least one value, because lastButton is read at index i - 1 after the
        /// loop.
        /// </summary>
        public void SetAvailableList(List<int> desc)
        {
            propertyList.AvailableList = desc;

            Panel1.Controls.Clear();

            int i = 0;
            for (; i < desc.Count; i++)
            {
                BitmapButton btn = new BitmapButton();
                int value = desc[i];
                int height = 32;

                btn.Font = MainMenu.conpaneFont;
                // Buttons stack downward, e.g. the fourth one (i = 3) starts at y = 96.
                btn.Location = new Point(0, height * i);
                btn.Size = new Size(70, height);
                btn.ForeColor = Color.White;
                btn.UseCompatibleTextRendering = true;

                btn.TabIndex = i;
                btn.Visible = true;

                btn.ImageNormal = StroboResource.EU_SET_FLASH_COUNT_N;
                btn.ImageMouseOver = StroboResource.EU_SET_FLASH_COUNT_R;
                btn.ImageFocused = StroboResource.EU_SET_FLASH_COUNT_C;
                btn.MouseDown += mouseDown;

                btn.Tag = value;

                // A value of 0 is shown as "--" rather than a number.
                if (value == 0)
                {
                    btn.Text = "--";
                }
                else
                {
                    btn.Text = value.ToString();
                }

                buttons.Add(btn);
                Panel1.Controls.Add(btn);
            }

            lastButton = buttons[i - 1];
        }

        private void SetOlcStrbCount_Load(object sender, EventArgs e)
        {
            // Ten or more buttons keep the full 354-pixel form and let the panel scroll. Fewer
            // buttons shrink the form and panel by 32 pixels per missing slot, e.g. 4 values give
            // a form height of 162 and a panel height of 128.
            if (propertyList.AvailableList.Count >= 10)
            {
                Size = new Size(109, 354);
                Panel1.Size = new System.Drawing.Size(Panel1.Size.Width, Panel1.Size.Height);
            }
            else
            {
                Size = new Size(109, Size.Height - 32 * (10 - propertyList.AvailableList.Count));
                Panel1.Size = new System.Drawing.Size(Panel1.Size.Width, Panel1.Size.Height - 32 * (10 - propertyList.AvailableList.Count));
            }

            Location = new Point(Location.X - offset.X, Location.Y - offset.Y);

            antiAliasLabel1.Text = title;

            propertyList.CurrentValue = currentValue;

            int index = 0;
            for (int i = 0; i < buttons.Count; i++)
            {
                // The button matching the current value gets focus and black text; if several
                // match, the last one wins.
                if (buttons[i].Tag != null && currentValue == (int)buttons[i].Tag)
                {
                    ActiveControl = buttons[i];
                    buttons[i].ForeColor = Color.Black;

                    index = i;
                }

                buttons[i].Enter += onEnter;
            }

            timer.Enabled = true;

            // Scrolls so the selected button sits at the top of the panel, e.g. index 5 scrolls by
            // 160 pixels; buttons[0] must exist.
            Panel1.AutoScrollPosition = new Point(0, index * buttons[0].Height);
        }

        protected void mouseDown(object sender, MouseEventArgs e)
        {
            // Right clicks neither select nor close.
            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            // Commits the pressed button's value right away when it is already the active one; the
            // form closes in either case.
            if (active == sender)
            {
                upload(sender, EventArgs.Empty);
            }

            Close();
        }

        private void onEnter(object sender, EventArgs e)
        {
            active = sender;

            // The update is posted rather than run inline, so it runs after the focus change has
            // been handled.
            this.BeginInvoke(new EventHandler(upload), sender, e);
        }

        private void upload(object sender, EventArgs e)
        {
            BitmapButton btn = (BitmapButton)sender;

            if (btn.Tag == null)
            {
                return;
            }

            for (int i = 0; i < buttons.Count; i++)
            {
                // Compares the boxed tags by reference, so only the sender's own tag matches and
                // every other button turns white.
                buttons[i].ForeColor = (btn.Tag == buttons[i].Tag) ? Color.Black : Color.White;
            }

            // Stores the count both in the field the caller reads and in the local PropertyList.
            currentValue = (int)btn.Tag;
            propertyList.CurrentValue = currentValue;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            // Wheel up on the first button and wheel down on the last are ignored, so focus does
            // not wrap.
            if (ActiveControl == buttons[0] && e.Delta > 0)
            {
                return;
            }

            if (ActiveControl == lastButton && e.Delta < 0)
            {
                return;
            }

            // A negative delta (wheel down) moves forward to the next button.
            SelectNextControl(ActiveControl, (e.Delta < 0), true, true, true);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Returning true swallows the key, keeping focus on the first or last button instead
            // of letting it wrap or leave the list.
            if ((keyData & Keys.KeyCode) == Keys.Left && ActiveControl == buttons[0])
            {
                return true;
            }
            if ((keyData & Keys.KeyCode) == Keys.Right && ActiveControl == lastButton)
            {
                return true;
            }
            if ((keyData & Keys.KeyCode) == Keys.Up && ActiveControl == buttons[0])
            {
                return true;
            }
            if ((keyData & Keys.KeyCode) == Keys.Down && ActiveControl == lastButton)
            {
                return true;
            }
            // Masking with KeyCode and Shift tells Shift+Tab from Tab while ignoring Ctrl and Alt.
            if ((keyData & (Keys.KeyCode | Keys.Shift)) == (Keys.Tab | Keys.Shift) && ActiveControl == buttons[0])
            {
                return true;
            }
            if ((keyData & (Keys.KeyCode | Keys.Shift)) == Keys.Tab && ActiveControl == lastButton)
            {
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }
    }
}
