using System;
using System.Threading;
using System.Windows.Forms;

namespace BellaLin.Tests
{
    /// <summary>Shared by the window tests: they run the message loop themselves.</summary>
    static class WindowsPump
    {
        /// <summary>Runs the message loop until done() or the time is up.</summary>
        internal static bool Pump(Func<bool> done, int ms = 20000)
        {
            DateTime until = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }
    }
}
