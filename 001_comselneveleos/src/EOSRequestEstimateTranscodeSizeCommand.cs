/*
 * Asks the camera for the estimated size of transcoding one item and keeps it for EstimateSize.
 * The value stays 0 until a run succeeds. SDK failures set mError to the SDK code, and anything
 * else sets UNKNOWNERROR.
 */
using System;
using IntPtr = System.IntPtr;

namespace com.selnevel.eos
{
	class EOSRequestEstimateTranscodeSizeCommand : EOSCameraCommand
	{
        public virtual long EstimateSize
        {
            get
            {
                return mEstimateSize;
            }
        }
		private EOSItem mItem;
		private long mEstimateSize;

		public EOSRequestEstimateTranscodeSizeCommand(EOSCamera inCamera, EOSItem inItem) : base(inCamera)
		{
			mItem = inItem;
			mEstimateSize = 0;
		}
		public override void executeCommand()
		{
			EDSDK.ObjectContainer objContainer = new EDSDK.ObjectContainer();
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsGetEstimateTranscodeSize(mCamera.getCameraRef(), (int)mItem.getDirectoryItemRef(), objContainer));
				// The unboxing cast needs the container to hold a boxed long; any other type
				// throws and ends in the generic catch.
				this.mEstimateSize = (long)(objContainer.Object);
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
