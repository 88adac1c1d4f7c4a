using System;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// Shooting process and result event
	/// Shooting processing result event argument
	/// </summary>
	public class TakePictureResultEventArgs : EventArgs
    {
        private uint result;
        private Boolean isBulb;
        private Boolean bulbStart;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="result">Shooting end result</param>
		public TakePictureResultEventArgs(uint result)
        {
            // A plain result always means not BULB, with bulbStart false.
            this.result = result;
            this.isBulb = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bulbStart">BULB shooting start flag</param>
        public TakePictureResultEventArgs(uint result, Boolean bulbStart)
        {
            // The two-argument form always sets isBulb true; pass false through the three-argument
            // form for a non-BULB result with a start flag.
            this.result = result;
            this.isBulb = true;
            this.bulbStart = bulbStart;
        }

        public TakePictureResultEventArgs(uint result, Boolean isbulb, Boolean bulbStart)
        {
            // This form lets the caller control isBulb and bulbStart separately.
            this.result = result;
            this.isBulb = isbulb;
            this.bulbStart = bulbStart;
        }

        /// <summary>
        /// Shooting end result
        /// </summary>
        public uint Result
        {
            get { return result; }
        }

		/// <summary>
		/// Rather than the BULB photography
		/// </summary>
        public Boolean IsBulb
        {
            get { return isBulb; }
        }

		/// <summary>
		/// Shooting process: presence of the shooting start in the BULB shooting
		/// </summary>
        public Boolean BulbStart
        {
            get { return bulbStart; }
        }
    }
}
