using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BellaLin
{
    public partial class CameraModel
    {
        private static readonly FieldInfo[] eventFields = typeof(CameraModel).GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
            .Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)).ToArray();

        /// <summary>
        /// Takes off the camera's events the handlers of controls that are gone. Most windows and
        /// pop-ups subscribe and never unsubscribe; under Mono a gone control still reports
        /// InvokeRequired and its BeginInvoke throws on the thread raising the event, which ends the
        /// command queue. Run before each action (CameraController.ActionPerformedMonitor).
        /// </summary>
        internal void DetachDisposedControls()
        {
            foreach (FieldInfo field in eventFields)
            {
                Delegate handlers = (Delegate)field.GetValue(this);
                if (handlers == null)
                    continue;
                Delegate alive = handlers;
                foreach (Delegate handler in handlers.GetInvocationList())
                {
                    Control control = handler.Target as Control;
                    if (control != null && control.IsDisposed)
                        alive = Delegate.Remove(alive, handler);
                }
                if (alive != handlers)
                    field.SetValue(this, alive);
            }
        }
    }
}
