using System;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// Event for virtual camera manipulation
	/// Arguments for virtual camera manipulation event
	/// </summary>
	public class VirtualCameraEventArgs : EventArgs
    {
        private int param;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p"></param>
        public VirtualCameraEventArgs(int p)
        {
            // Param is read-only after construction; its meaning is left to sender and receiver.
            param = p;
        }

        /// <summary>
        /// Property
        /// </summary>
        public int Param
        {
            get { return param; }
        }
    }
}
