using System;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// Event for command transmission
	/// Arguments for command transmission event
	/// </summary>
	public class SendCommandEventArgs : EventArgs
    {
        private uint command;
        private int param;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="command">Command being processed</param>
		public SendCommandEventArgs(uint command, int param)
        {
            // Both command and param are fixed at construction, and neither property has a setter.
            this.command = command;
            this.param = param;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SendCommandEventArgs(int param)
        {
            // This constructor leaves Command at 0, so a receiver cannot tell it apart from an
            // explicit command value of 0.
            this.param = param;
        }

        /// <summary>
        /// Command being processed
        /// </summary>
        public uint Command
        {
            get { return command; }
        }

        /// <summary>
        /// param
        /// </summary>
        public int Param
        {
            get { return param; }
        }
    }
}
