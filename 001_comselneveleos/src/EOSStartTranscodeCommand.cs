/*
 * Starts transcoding an item in the camera. When the SDK returns a reference to the resulting
 * item, it builds an EOSItem for that item and attaches its directory and parent references. The
 * EOSItem property returns the new item, not the source. A failure in the parent lookup still
 * leaves the item set, but without a parent reference, and mError holds the error.
 */
using System;
using IntPtr = System.IntPtr;


namespace com.selnevel.eos
{
    class EOSStartTranscodeCommand : EOSCameraCommand
    {

		public virtual EOSItem EOSItem
		{
			get
			{
				return this.mTransCodeItem;
			}
		}
		private EOSItem mItem;
		private EOSItem mTransCodeItem;
		public EOSStartTranscodeCommand(EOSCamera inCamera, EOSItem inItem) : base(inCamera)
		{
			mItem = inItem;
			mTransCodeItem = null;
		}
        public override void executeCommand()
        {
			var objectContainer = new EDSDK.ObjectContainer();
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsStartTranscode(mCamera.getCameraRef(), mItem.getDirectoryItemRef(), objectContainer));
				IntPtr transCodeItemRef = objectContainer.ObjectRef;
				// A zero reference leaves the result null without setting an error.
				if (transCodeItemRef != IntPtr.Zero)
				{
					EDSDK.EdsDirectoryItemInfo itemInfo;
					EOSException.throwIfSDKError_(EDSDK.EdsGetDirectoryItemInfo(transCodeItemRef, out itemInfo));
					var directoryItemInfo = new EDSDK.DirectoryItemInfo(itemInfo);
					mTransCodeItem = new EOSItem(directoryItemInfo);
					EOSException.throwIfNull_(mTransCodeItem);
					mTransCodeItem.setDirectoryItemRef(transCodeItemRef);
					EDSDK.EdsRelease(transCodeItemRef);

					IntPtr parentRef;
					EOSException.throwIfSDKError_(EDSDK.EdsGetParent(transCodeItemRef, out parentRef));
					// The parent ref is attached only when the SDK returns a non-zero one.
					if (parentRef != IntPtr.Zero)
					{
						mTransCodeItem.setParentDirectoryItemRef(parentRef);
						EDSDK.EdsRelease(parentRef);
					}
				}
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
