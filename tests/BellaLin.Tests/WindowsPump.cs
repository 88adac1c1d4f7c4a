using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace BellaLin.Tests
{
    /// <summary>Shared by the window tests: they run the message loop themselves and look into the windows.</summary>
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
        /// <summary>Every control below c, depth first.</summary>
        internal static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        /// <summary>A field of o's class or of a class it derives from.</summary>
        internal static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>Calls a non-public method of o's class or of a class it derives from.</summary>
        internal static void Invoke(object o, string method, params object[] args)
        {
            for (Type type = o.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo m = type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    m.Invoke(o, args);
                    return;
                }
            }
            throw new MissingMethodException(method);
        }

        /// <summary>Picks an item as the user does (SelectionChangeCommitted).</summary>
        internal static void Pick(ComboBox c, int index)
        {
            c.SelectedIndex = index;
            Invoke(c, "OnSelectionChangeCommitted", EventArgs.Empty);
        }
    }
}
