using System;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// Bulb exposure Event during
	/// </summary>
	public class BulbExposureTimeEventArgs : EventArgs
    {
        private uint totoalTime;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="totoalTime">Bulb exposure time</param>
		public BulbExposureTimeEventArgs(uint totoalTime)
        {
            // The spelling totoal is used consistently in the field, the parameter and the public
            // property; renaming any of them is a breaking change.
            this.totoalTime = totoalTime;
        }

		/// <summary>
		/// Bulb exposure time
		/// </summary>
		public uint TotoalTime
        {
            get { return totoalTime; }
        }
    }
}
