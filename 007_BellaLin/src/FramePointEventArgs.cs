using System;

namespace BellaLin
{
	/// <summary>
	/// Pint event
	/// Pint event argument
	/// </summary>
	public class FramePointEventArgs : EventArgs
    {
        private EDSDKLib.EDSDK.EdsFramePoint framePoint;

		/// <summary>
		/// Contructor
		/// </summary>
		/// <param name="point">Frame point</param>
		public FramePointEventArgs(EDSDKLib.EDSDK.EdsFramePoint point)
        {
            // EdsFramePoint is stored exactly as given, and FramePoint has no setter, so the value
            // cannot be replaced once the event is raised.
            this.framePoint = point;
        }

		/// <summary>
		/// Frame point
		/// </summary>
		public EDSDKLib.EDSDK.EdsFramePoint FramePoint
        {
            get { return framePoint; }
        }
    }
}
