using System.Drawing;

namespace BellaLin
{
    /// <summary>
    /// Button of the flash pop-ups: a BitmapButton whose caption can be moved by TextOffset from
    /// the place TextAlign gives it, so a label can sit beside the picture on the button.
    /// </summary>
    public class BitmapOlcSetButton : CustomControl.BitmapButton
    {
        public Point TextOffset { get; set; }

        protected override Point CalcTextTopLeft(ContentAlignment align, Rectangle rect, Size size)
        {
            Point pt = base.CalcTextTopLeft(align, rect, size);
            pt.Offset(TextOffset);
            return pt;
        }
    }
}
