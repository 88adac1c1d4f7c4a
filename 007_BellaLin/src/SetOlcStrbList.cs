using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Flash pop-up listing one text button per value the caller hands over, as
    /// SetOlcStrbRatioFunc does. A click closes it, and the value of the button that has focus
    /// then becomes CurrentValue; the caller compares it with what it had and sends a change.
    /// </summary>
    public abstract class SetOlcStrbList : OLCSetBase
    {
        private int currentValue;
        private bool hasTitle;
        private readonly Label titleLabel = new Label();
        private readonly List<BitmapOlcSetButton> buttons = new List<BitmapOlcSetButton>();

        protected SetOlcStrbList()
        {
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(15, 15, 15);
            DoubleBuffered = true;
            titleLabel.ForeColor = Color.White;
            titleLabel.Location = new Point(6, 4);
            titleLabel.Size = new Size(176, 18);
            titleLabel.Visible = false;
            Controls.Add(titleLabel);
            ClientSize = new Size(188, 14);
            Load += load;
        }

        public int CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; }
        }

        public string Title
        {
            set
            {
                titleLabel.Text = value;
                hasTitle = !string.IsNullOrEmpty(value);
                titleLabel.Visible = hasTitle;
                arrange();
            }
        }

        public Font TextFont
        {
            set { foreach (BitmapOlcSetButton b in buttons) b.Font = value; }
        }

        public TextRenderingHint TextRendering
        {
            set { foreach (BitmapOlcSetButton b in buttons) b.TextRendering = value; }
        }

        /// <summary>Text of a value's button.</summary>
        protected abstract string Label(int value);

        public void SetAvailableList(List<int> desc)
        {
            foreach (BitmapOlcSetButton b in buttons)
                Controls.Remove(b);
            buttons.Clear();
            // No list yet (the camera has not described the property) shows no buttons.
            foreach (int value in desc ?? new List<int>())
            {
                BitmapOlcSetButton b = new BitmapOlcSetButton();
                b.BackColor = Color.Gray;
                b.ForeColor = Color.White;
                b.TextRendering = TextRenderingHint.AntiAlias;
                b.Size = new Size(176, 24);
                b.TabIndex = buttons.Count;
                b.Tag = value;
                b.Text = Label(value);
                b.MouseDown += (s, e) => Close();
                buttons.Add(b);
                Controls.Add(b);
            }
            arrange();
        }

        /// <summary>Buttons one under the other, below the title when there is one.</summary>
        private void arrange()
        {
            int top = hasTitle ? 24 : 7;
            for (int i = 0; i < buttons.Count; i++)
                buttons[i].Location = new Point(6, top + i * 24);
            ClientSize = new Size(188, top + buttons.Count * 24 + 7);
        }

        private void load(object sender, EventArgs e)
        {
            foreach (BitmapOlcSetButton b in buttons)
            {
                if ((int)b.Tag == currentValue)
                {
                    // The current value's button lands where the pop-up was placed.
                    Location = new Point(Location.X - b.Location.X, Location.Y - b.Location.Y);
                    ActiveControl = b;
                }
            }
            if (IsContainsMousePoint)
                timer.Enabled = true;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (AppSettings.Default.MouseWheelInhibit) return;
            SelectNextControl(ActiveControl, e.Delta < 0, true, true, true);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (ActiveControl is BitmapOlcSetButton)
                currentValue = (int)ActiveControl.Tag;
        }

        /// <summary>Losing focus neither closes the pop-up nor takes a value.</summary>
        protected override void OnDeactivate(EventArgs e)
        {
        }
    }
}
