/*
 * A fixed-size owner-drawn item that shows one of two labels, keyed 0 and 1 for the disable and
 * enable strings, over a background that an OLCWindow paints for each item status. Initialize
 * registers the four status images for each key, then shrinks a font until the longest label fits.
 * Property change events can arrive off the UI thread, so they are marshalled back with
 * BeginInvoke. The handler then copies the value into both the window and a local PropertyList
 * before repainting. showSettingDialog opens a popup at the control's screen position and writes
 * the chosen value back through setProperty only when it differs.
 */
using System.Collections.Generic;
using CustomControl;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace BellaLin
{
    internal class OlcStrbRatioFunc : OlcStrbItem
    {
        /// <summary>
        /// Paints the status background and holds the value used to pick the label; StatusChanged
        /// on this control is forwarded to it.
        /// </summary>
        private OLCWindow<int> olc;
        private PropertyList<int> propertyList;
        /// <summary>
        /// Chosen once in Initialize and reused by every paint.
        /// </summary>
        private Font textFont;
        private Dictionary<int, string> labels;

        /// <summary>
        /// Margins in pixels kept clear on both sides of the text when fitting the font.
        /// </summary>
        const int textX = 3;
        const int textY = 2;

        public OlcStrbRatioFunc()
        {
            Initialize();
        }

        private void Initialize()
        {
            Size = new Size(107, 21);

            propertyList = new PropertyList<int>();
            olc = new OLCWindow<int>();

            this.StatusChanged += olc.StatusChanged;

            this.olc.addChildLocation(new Point(0, 0));
            this.olc.setOlcSize(Size);

            OLCItem.ItemStatus normal = OLCItem.ItemStatus.Normal;
            OLCItem.ItemStatus mouseOver = OLCItem.ItemStatus.MouseOver;
            OLCItem.ItemStatus focus = OLCItem.ItemStatus.Focused;
            OLCItem.ItemStatus disable = OLCItem.ItemStatus.Disable;

            labels = new Dictionary<int, string>();
            labels.Add(0, StringTable.STR_WIRELESS_FUNCTION_DISABLE);
            labels.Add(1, StringTable.STR_WIRELESS_FUNCTION_ENABLE);

            SizeF maxSize = SizeF.Empty;
            string maxLabel = string.Empty;

            // Every key gets the same images for each status, so only the text drawn in OnPaint
            // tells the two values apart.
            foreach (int key in labels.Keys)
            {
                this.olc.add(this, normal, key, new KeyValuePair<int, Image>(0, StroboResource.EU_WIRELESS_COMBO_N));
                this.olc.add(this, mouseOver, key, new KeyValuePair<int, Image>(0, StroboResource.EU_WIRELESS_COMBO_R));
                this.olc.add(this, focus, key, new KeyValuePair<int, Image>(0, StroboResource.EU_WIRELESS_COMBO_R));
                this.olc.add(this, disable, key, new KeyValuePair<int, Image>(0, StroboResource.EU_WIRELESS_COMBO_D));

                // The longest label is picked by character count, and on a tie the earlier key is
                // kept.
                if (maxLabel.Length < labels[key].Length)
                {
                    maxLabel = labels[key];
                }
            }

            // With the 107x21 size this gives a 101x17 box for the text.
            SizeF actualSize = new SizeF(Width - (textX * 2), Height - (textY * 2));
            Graphics graphics = CreateGraphics();

            // Tries sizes 12 down to 6 and keeps the first that fits strictly inside the box; if
            // none fits, the size 6 font stays in textFont.
            for (int i = 12; i > 5; i--)
            {
                textFont = new Font(Control.DefaultFont.FontFamily, i);

                maxSize = graphics.MeasureString(maxLabel, textFont);

                if (maxSize.Height < actualSize.Height && maxSize.Width < actualSize.Width)
                {
                    break;
                }
            }
        }

        protected override void updateValue(object sender, PropertyChangedEventArgs e)
        {
            // Events for other properties are ignored.
            if (e.PropertyID == this.propertyID)
            {
                if (this.InvokeRequired)
                {
                    // Re-queues the same call on the UI thread with the same arguments, so the
                    // else branch runs on that thread.
                    this.BeginInvoke(new PropertyChangedEventHandler(updateValue), sender, e);
                }
                else
                {
                    // e.Data must hold an int; the window value drives painting and the list value
                    // is kept alongside it.
                    this.olc.CurrentValue = (int)e.Data;

                    propertyList.CurrentValue = (int)e.Data;

                    Invalidate();
                }
            }
        }

        protected override void updateList(object sender, PropertyDescChangedEventArgs e)
        {
            if (e.PropertyID == this.propertyID)
            {
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(new PropertyDescChangedEventHandler(updateList), sender, e);
                }
                else
                {
                    List<int> itemList = new List<int>();

                    // Copies only the first NumElements entries of PropDesc.
                    for (int i = 0; i < e.PropertyDesc.NumElements; i++)
                    {
                        itemList.Add(e.PropertyDesc.PropDesc[i]);
                    }

                    propertyList.AvailableList = itemList;

                    Invalidate();
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (olc != null)
            {
                olc.OnPaint(this, e);

                SizeF renderSize = SizeF.Empty;

                Color textColor = Color.Black;

                // labels holds only keys 0 and 1, so the current value must be one of them.
                string text = labels[olc.CurrentValue];

                renderSize = e.Graphics.MeasureString(text, textFont);

                // Centres the measured text, e.g. a 60x14 string in the 107x21 control lands at
                // (23, 3) after integer division.
                Point textPoint = new Point((Width - (int)renderSize.Width) / 2, (Height - (int)renderSize.Height) / 2);
                e.Graphics.TextRenderingHint = CurrentCulture.isNotAntiAlias() ? System.Drawing.Text.TextRenderingHint.SystemDefault : System.Drawing.Text.TextRenderingHint.AntiAlias;
                e.Graphics.DrawString(text, textFont, new SolidBrush(textColor), textPoint);
            }
        }

        public void OlcStrbFiring_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
        }

        public override void showSettingDialog()
        {
            if (cameraController != null)
            {
                using (SetOlcStrbRatioFunc form = new SetOlcStrbRatioFunc())
                {
                    form.SetAvailableList(propertyList.AvailableList);
                    form.CurrentValue = CurrentValue;

                    // Converts the control's top-left from parent coordinates to screen
                    // coordinates so the dialog opens over the control.
                    Point absoluteLocation = Parent.PointToScreen(new Point(Left, Top));

                    form.Left = absoluteLocation.X;
                    form.Top = absoluteLocation.Y;

                    form.ShowDialog(ParentForm);

                    // Only a changed selection triggers setProperty; closing without a change
                    // sends nothing.
                    if (form.CurrentValue != currentValue)
                    {
                        setProperty(propertyID, form.CurrentValue);
                    }
                }
            }
        }
    }
}
