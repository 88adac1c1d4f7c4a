/*
 * Asks the SDK whether objects exist on the volume referenced by the given storage info and
 * exposes the answer as IsFileExist. The flag stays false when the call fails or throws.
 */
using System;

namespace com.selnevel.eos
{
	internal class EOSGetCameraObjectExistCommand:EOSCameraCommand
	{
		public virtual bool IsFileExist
		{
			get
			{
				return mExistObject;
			}
		}
		private EOSStorageInfo mStorageInfo;
		private bool mExistObject;
		public EOSGetCameraObjectExistCommand(EOSCamera inCamera, EOSStorageInfo inStorageInfo):base(inCamera)
		{
			this.mStorageInfo = inStorageInfo;
			mExistObject = false;
		}
		
		public override void  executeCommand()
		{
			EDSDK.ObjectContainer container = new EDSDK.ObjectContainer();
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsGetCameraObjectExist(mCamera.getCameraRef(), mStorageInfo.VolumeRef, container));
				// The container's Object is cast to bool, so any other value throws
				// InvalidCastException, which the code records as UNKNOWNERROR.
				mExistObject = (bool) container.Object;
			}
			catch (EOSException inException)
			{
				mError = inException.Error;
			}
			catch (System.Exception)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		}
	}
}
