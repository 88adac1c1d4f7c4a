using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WFTPairing
{
    /// <summary>
    /// The system (window) menu of a form.
    /// </summary>
    class SystemMenu
    {
        [DllImport("USER32.DLL")]
        static extern IntPtr GetSystemMenu(IntPtr hWnd, uint bRevert);

        private IntPtr menu;

        private SystemMenu(IntPtr menu)
        {
            this.menu = menu;
        }

        /// <summary>
        /// Throws NoSystemMenuException when the form has no system menu.
        /// </summary>
        public static SystemMenu FromForm(Form form)
        {
            IntPtr menu = GetSystemMenu(form.Handle, 0);
            if (menu == IntPtr.Zero)
                throw new NoSystemMenuException();
            return new SystemMenu(menu);
        }
    }
}
