using System;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// The link with the picture style editor: it rides on the main window (AssignHandle), knows
    /// the editor's window and whether the editor is connected, and tells its listener when the
    /// link changes.
    /// </summary>
    public class PSEInterface : NativeWindow
    {
        public event ReceivedFromPSEEventHandler NotifyEventHandler;

        /// <summary>True while the editor holds the link.</summary>
        public static bool ConnectFlag { get; private set; }

        /// <summary>The editor's window.</summary>
        public static IntPtr PSEHandle { get; set; }

        /// <summary>Opens or ends the link; the listener gets the new state (1 connected, 0 ended).</summary>
        public void Connect(bool connect)
        {
            ConnectFlag = connect;
            if (!connect)
            {
                PSEHandle = IntPtr.Zero;
            }
            if (NotifyEventHandler != null)
            {
                NotifyEventHandler(this, new ReceivedEventFromPSEArgs(connect ? 1 : 0, null));
            }
        }

        /// <summary>Ends the link and leaves the main window.</summary>
        public void EndApp()
        {
            if (ConnectFlag)
            {
                Connect(false);
            }
            ReleaseHandle();
        }
    }

    /// <summary>A message from the picture style editor: its ID and text (ID 0 with no text: the editor has gone).</summary>
    public class ReceivedEventFromPSEArgs : EventArgs
    {
        public ReceivedEventFromPSEArgs(int id, string text)
        {
            ID = id;
            Text = text;
        }

        public int ID { get; private set; }

        public string Text { get; private set; }
    }
}
