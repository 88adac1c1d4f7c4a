using System;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// Shutdown notification event
	/// Arguments for shutdown notification event
	/// </summary>
	public class WillSoonShutDownEventArgs : EventArgs
    {
        private uint count;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="count">Shutdown notification count</param>
		public WillSoonShutDownEventArgs(uint count)
        {
            // The count is stored exactly as received, with no range check; its meaning is set by
            // whoever raises the event.
            this.count = count;
        }

		/// <summary>
		/// Shutdown notification count
		/// </summary>
		public uint Count
        {
            get { return count; }
        }
    }
}
