using System;

namespace BellaLin
{
    /// <summary>A message a live view panel asks the live view window to show.</summary>
    public class LVDispUserMessageArgs : EventArgs
    {
        public LVDispUserMessageArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }

    /// <summary>Data received over the tether link (DataReceivedEventHandler).</summary>
    public class TetherEventArgs : EventArgs
    {
        public TetherEventArgs(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }
}
