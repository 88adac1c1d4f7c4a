/*
 * Turns a directory item reference into an EOSItem: it reads the item's info from the SDK, wraps
 * it, and attaches the same reference to the item. Item stays null if reading fails, and the error
 * is kept in mError.
 */
using System;
using IntPtr = System.IntPtr;

namespace com.selnevel.eos
{
	class EOSRequestTransferCommand : EOSCameraCommand
	{
        public virtual EOSItem Item
        {
            get
            {
                return mItem;
            }
        }
        public virtual IntPtr Ref
        {
            get
            {
                return mRef;
            }
        }
		private IntPtr mRef;
		private EOSItem mItem;
		public EOSRequestTransferCommand(EOSCamera inCamera, IntPtr inRef) : base(inCamera)
		{
			mRef = inRef;
			mItem = null;
		}
		public override void executeCommand()
		{
			try
			{
				EDSDK.ObjectContainer objContainer = new EDSDK.ObjectContainer();
				EDSDK.EdsDirectoryItemInfo edsDirectoryItemInfo;
				EOSException.throwIfSDKError_(EDSDK.EdsGetDirectoryItemInfo(mRef, out edsDirectoryItemInfo));
				EDSDK.DirectoryItemInfo p6 = new EDSDK.DirectoryItemInfo(edsDirectoryItemInfo);
				mItem = new EOSItem(p6);
				// Rating and transcode commands pass getDirectoryItemRef to the SDK, so the item
				// needs the ref set here.
				mItem.setDirectoryItemRef(mRef);
			}
			catch (EOSException ex)
			{
				mError = ex.Error;
			}
			catch (Exception ex)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		}
	}
}
