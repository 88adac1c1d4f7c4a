/*
 * Base class for commands that act on one camera. It keeps the camera reference and, after the
 * usual completion callback, reports any non-zero error back to that camera.
 */
using System.Threading.Tasks;

namespace com.selnevel.eos
{
	public class EOSCameraCommand : EOSCommand
	{
		protected internal EOSCamera mCamera;

		public virtual EOSCamera Camera
		{
			get
			{
				return mCamera;
			}
		}

		public override bool Concurrent
		{
			get
			{
				return mIsConcurrent;
			}
		}

		public EOSCameraCommand(EOSCamera inCamera):base(EOS_CommandID.CameraCommand)
		{
			mCamera = inCamera;
		}

		public EOSCameraCommand(EOSCamera inCamera, EOS_CommandID inCommandSet):base(inCommandSet)
		{
			mCamera = inCamera;
		}

		public override void notifyCompletion(bool inWaitUntilDone)
		{
			base.notifyCompletion(inWaitUntilDone);
			// When waiting, the camera hears of the error on this thread before returning.
			// Otherwise Task.Run passes the report to the thread pool.
			if(inWaitUntilDone)
			{
				if(mError.ErrorID != 0 && mCamera != null)
				{
					mCamera.notifyCommandError(mError, this);
				}
			}
			else if(mError.ErrorID != 0 && mCamera != null)
			{
				Task.Run(()  =>
				{
					mCamera.notifyCommandError(mError, this);
				} );
			}
		}

	}

}
