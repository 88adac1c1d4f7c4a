using System;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// Event to start download operation
	/// Argument for the event to start download operation
	/// </summary>
	public class SetDownloadSequenceEventArgs : EventArgs
    {
		/// <summary>
		/// status
		/// </summary>
		private Object state;
		/// <summary>
		/// Succeed starts false and can be set by handlers, letting the sender read the result back
		/// after raising the event.
		/// </summary>
		private Boolean succeed;

		/// <summary>
		/// Constructor
		/// </summary>
		public SetDownloadSequenceEventArgs()
        {

        }
        /// <summary>
        /// Constructor
        /// </summary>
		public SetDownloadSequenceEventArgs(Object state)
        {
            // State is opaque to this class and has no setter; the parameterless constructor
            // leaves it null.
            this.state = state;
        }

		public Object State
        {
            get { return state; }
        }

        /// <summary>
        /// Download succeed
        /// </summary>
        public Boolean Succeed
        {
            get { return succeed; }
            set { succeed = value; }
        }
    }
}
