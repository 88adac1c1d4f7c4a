using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Channel item of the radio wireless flash panel (StroboWirelessPanelEx). Its channels go
    /// past the four that OlcStrbChannel has pictures for; those are written as their number.
    /// </summary>
    internal class OlcStrbChannelEx : OlcStrbChannel
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (currentValue > 4)
            {
                string text = currentValue.ToString();
                SizeF size = e.Graphics.MeasureString(text, Font);
                using (Brush brush = new SolidBrush(Enabled ? Color.Black : Color.Gray))
                    e.Graphics.DrawString(text, Font, brush, Width - size.Width - 2, (Height - size.Height) / 2);
            }
        }
    }
}
