using System;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// Limited compatible category EventArgs
	/// </summary>
	public class CtgInfoEventArgs : EventArgs
	{
		/// <summary>
		/// Both handles are raw native references held without ownership; this class never releases
		/// them, so their lifetime is managed by whoever raised the event.
		/// </summary>
		private IntPtr ctgInfoRef;
		private IntPtr dirItemRef;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dirItemRef">Limited compatible image references</param>
		/// <param name="ctgInfoRef">Limited compatible category references</param>
		public CtgInfoEventArgs(IntPtr dirItemRef, IntPtr ctgInfoRef)
		{
			// Parameter order is dirItemRef then ctgInfoRef, the reverse of field order, so keep
			// call sites aligned.
			this.ctgInfoRef = ctgInfoRef;
			this.dirItemRef = dirItemRef;
		}

		/// <summary>
		/// Limited compatible category references
		/// </summary>
		public IntPtr CtgInfoRef
		{
			get { return ctgInfoRef; }
		}

		/// <summary>
		/// Limited compatible image references
		/// </summary>
		public IntPtr DirItemRef
		{
			get { return dirItemRef; }
		}
	}
}
