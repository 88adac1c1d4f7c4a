using System;
using System.Collections.Generic;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// ObjectItemInfo list data including EventArgs
	/// </summary>
	public class ObjectItemInfoListArgs : EventArgs
    {
		/// <summary>
		/// ObjectItemInfo list
		/// </summary>
		protected System.Collections.Generic.List<ObjectItemInfo> objList;

		/// <summary>
		/// Download source
		/// </summary>
		protected DownloadEventArgs.DownloadSource downloadSource;

		/// <summary>
		/// For not poled completed event
		/// </summary>
		protected Boolean finishEventEnabled = true;

		/// <summary>
		/// Constructor
		/// </summary>
		public ObjectItemInfoListArgs(System.Collections.Generic.List<ObjectItemInfo> obj)
        {
            // The list is kept by reference, not copied, so later changes by the sender show up in
            // ObjectList.
            objList = obj;
			// This constructor always marks the source as None; use the two-argument form to carry
			// a real source.
			downloadSource = DownloadEventArgs.DownloadSource.None;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ObjectItemInfoListArgs(System.Collections.Generic.List<ObjectItemInfo> obj, 
			DownloadEventArgs.DownloadSource dlSource)
		{
			// A null list is accepted here and returned as-is from ObjectList.
			objList = obj;
			downloadSource = dlSource;
		}

		/// <summary>
		/// Property
		/// </summary>
		public System.Collections.Generic.List<ObjectItemInfo> ObjectList
		{
			get { return objList; }
		}
		/// <summary>
		/// Download source
		/// </summary>
		public DownloadEventArgs.DownloadSource DownloadSource
		{
			get { return downloadSource; }
		}
	}
}
