/*
 * Implements all five IMouseListener handlers, and each one throws a plain Exception when called.
 * Forwarding any down, move, up, enter or leave event to an instance raises that exception in the
 * caller.
 */
using System;
using System.Windows.Forms;

namespace BellaLin
{
    class FocusRectMover : IMouseListener
    {
        #region IMouseListener メンバ

        public void MouseDown(object sender, MouseEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void MouseMove(object sender, MouseEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void MouseUp(object sender, MouseEventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public void MouseEnter(object sender, EventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void MouseLeave(object sender, EventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
