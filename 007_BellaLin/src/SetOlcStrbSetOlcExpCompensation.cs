using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Flash exposure compensation pop-up: a slider over the offered values that lie on the
    /// current step scale (OlcStrbExpCompensation's 1/3 or 1/2 table). CurrentValue follows the
    /// slider; the caller sends it when it differs from what it had.
    /// </summary>
    public class SetOlcStrbSetOlcExpCompensation : OLCSetBase
    {
        private readonly Label titleLabel = new Label();
        private readonly TrackBar compBar = new TrackBar();
        private readonly Label compLabel = new Label();
        private List<int> available = new List<int>();
        private List<int> values = new List<int>();
        private bool stop1per3 = true;
        private int currentValue;
        protected bool updating;

        public SetOlcStrbSetOlcExpCompensation()
        {
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.FromArgb(15, 15, 15);
            titleLabel.ForeColor = Color.White;
            titleLabel.Location = new Point(6, 4);
            titleLabel.Size = new Size(268, 18);
            Controls.Add(titleLabel);
            AddSlider(compBar, compLabel, 24);
            compBar.ValueChanged += (s, e) => { if (!updating) { currentValue = values[compBar.Value]; compLabel.Text = CompText(currentValue); } };
            Load += (s, e) => { if (IsContainsMousePoint) timer.Enabled = true; };
        }

        public int CurrentValue
        {
            get { return currentValue; }
            set { currentValue = value; show(compBar, compLabel, values, value); }
        }

        public string Title { set { titleLabel.Text = value; } }

        public void SetAvailableList(List<int> list)
        {
            available = list ?? new List<int>();
            values = OnScale(available);
            show(compBar, compLabel, values, currentValue);
        }

        public void SetSettingStep(bool stop1per3)
        {
            this.stop1per3 = stop1per3;
            SetAvailableList(available);
        }

        /// <summary>Offered values on the current step scale, in scale order.</summary>
        protected List<int> OnScale(List<int> list)
        {
            List<int> result = new List<int>();
            foreach (int code in stop1per3 ? OlcStrbExpCompensation.CompTablePer3 : OlcStrbExpCompensation.CompTablePer2)
                if (list.Contains(code)) result.Add(code);
            return result;
        }

        /// <summary>Adds a slider with its value text at the given height and grows the pop-up.</summary>
        protected void AddSlider(TrackBar bar, Label label, int top)
        {
            bar.Location = new Point(6, top);
            bar.Size = new Size(200, 32);
            bar.TickStyle = TickStyle.BottomRight;
            label.ForeColor = Color.White;
            label.Location = new Point(210, top + 4);
            label.Size = new Size(64, 18);
            Controls.Add(bar);
            Controls.Add(label);
            ClientSize = new Size(280, top + 40);
        }

        /// <summary>Puts the slider on the value (or the first one) without changing the picked value.</summary>
        protected void show(TrackBar bar, Label label, List<int> values, int value)
        {
            updating = true;
            bar.Enabled = values.Count > 1;
            bar.Maximum = Math.Max(0, values.Count - 1);
            int index = Math.Max(0, values.IndexOf(value));
            bar.Value = index;
            label.Text = values.Count > 0 ? CompText(values[index]) : "";
            updating = false;
        }

        /// <summary>
        /// Code in eighth steps as a signed byte, shown as whole steps and a third or a half:
        /// 0x0B is "+1 1/3", 0xFC is "-1/2".
        /// </summary>
        protected static string CompText(int code)
        {
            int steps = (sbyte)(byte)code;
            int abs = Math.Abs(steps), whole = abs / 8;
            string frac = (abs % 8 == 3) ? "1/3" : (abs % 8 == 4) ? "1/2" : (abs % 8 == 5) ? "2/3" : "";
            if (steps == 0) return "0";
            string text = whole > 0 ? whole.ToString() + (frac.Length > 0 ? " " + frac : "") : frac;
            return (steps < 0 ? "-" : "+") + text;
        }
    }

    /// <summary>Flash compensation with a second slider for the flash exposure bracketing amount.</summary>
    public class SetOlcStrbSetOlcExpCompAndFEB : SetOlcStrbSetOlcExpCompensation
    {
        private readonly TrackBar febBar = new TrackBar();
        private readonly Label febLabel = new Label();
        private readonly Label febTitle = new Label();
        private List<int> febValues = new List<int>();
        private int currentFebValue;

        public SetOlcStrbSetOlcExpCompAndFEB()
        {
            febTitle.ForeColor = Color.White;
            febTitle.Location = new Point(6, 62);
            febTitle.Size = new Size(268, 18);
            febTitle.Text = StringTable.STR_FEB;
            Controls.Add(febTitle);
            AddSlider(febBar, febLabel, 82);
            febBar.ValueChanged += (s, e) => { if (!updating) { currentFebValue = febValues[febBar.Value]; febLabel.Text = CompText(currentFebValue); } };
        }

        public int CurrentFebValue
        {
            get { return currentFebValue; }
            set { currentFebValue = value; show(febBar, febLabel, febValues, value); }
        }

        public void SetFebAvailableList(List<int> list)
        {
            febValues = OnScale(list ?? new List<int>());
            show(febBar, febLabel, febValues, currentFebValue);
        }
    }
}
