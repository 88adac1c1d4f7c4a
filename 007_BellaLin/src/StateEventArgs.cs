using System;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// State event
	/// State event argument
	/// </summary>
	public class StateEventArgs : EventArgs
    {
        private uint state;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="state">Processed state</param>
		public StateEventArgs(uint state)
        {
            // The value is passed through unchanged; its meaning is defined by whoever raises the
            // event.
            this.state = state;
        }

		/// <summary>
		/// State
		/// </summary>
		public uint State
        {
            get { return state; }
        }
    }
}
