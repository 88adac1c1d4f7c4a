/*
 * Gives every IMouseListener handler an empty virtual body, so a subclass overrides only the
 * events it needs and the rest do nothing.
 */
using System;
using System.Windows.Forms;

namespace BellaLin
{
    class MouseAdapter:IMouseListener
    {
        public virtual void MouseDown(object sender, MouseEventArgs e)
        {
        }

        public virtual void MouseMove(object sender, MouseEventArgs e)
        {
        }

        public virtual void MouseUp(object sender, MouseEventArgs e)
        {
        }
        public virtual void MouseLeave(object sender, EventArgs e)
        {
        }

        public virtual void MouseEnter(object sender, EventArgs e)
        {
        }
    }
}
