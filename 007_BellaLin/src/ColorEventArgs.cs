using System;
using EDSDKLib;
using System.Drawing;

namespace BellaLin
{
	/// <summary>
	/// Color event data
	/// </summary>
	public class ColorEventArgs : EventArgs
    {
        /// <summary>
        /// Values are stored as passed, with no clamping to any channel range, so readers must not
        /// assume a byte range.
        /// </summary>
        private uint red;
        private uint green;
        private uint blue;

        /// <summary>
        /// Constructor
        /// </summary>
        public ColorEventArgs(uint red, uint green, uint blue)
        {
            // The constructor is the only writer; the three channels cannot change after the event
            // is raised.
            this.red = red;
            this.green = green;
            this.blue = blue;
        }

        /// <summary>
        /// Red data
        /// </summary>
        public uint Red
        {
            get { return red; }
        }

        /// <summary>
        /// Green data
        /// </summary>
        public uint Green
        {
            get { return green; }
        }

        /// <summary>
        /// Blue data
        /// </summary>
        public uint Blue
        {
            get { return blue; }
        }
    }
}
