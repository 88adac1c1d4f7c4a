using System;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Implements every listener member as a no-op, so a caller can provide only the events it
    /// needs.
    /// </summary>
    class MouseAdapter:IMouseListener
    {
        public void MouseDown(object sender, MouseEventArgs e)
        {
        }

        public void MouseMove(object sender, MouseEventArgs e)
        {
        }

        public void MouseUp(object sender, MouseEventArgs e)
        {
        }
        public void MouseLeave(object sender, EventArgs e)
        {
        }

        public void MouseEnter(object sender, EventArgs e)
        {
        }
    }
}
