/*
 * Deletes one directory item through the SDK as a camera command, storing any failure in mError
 * instead of letting it propagate.
 */
namespace com.selnevel.eos
{

	internal class EOSDeleteItemCommand : EOSCameraCommand
	{
		internal EOSItem mItem;

		public virtual EOSItem Item
		{
			get
			{
				return mItem;
			}
		}

		public EOSDeleteItemCommand(EOSCamera inCamera, EOSItem item) : base(inCamera)
		{
			mItem = item;
		}

		public override void executeCommand()
		{
			try
			{
				// EOSException keeps its Error code; any other exception, such as one from a null
				// mItem, becomes UNKNOWNERROR.
				EOSException.throwIfSDKError_(EDSDK.EdsDeleteDirectoryItem(mItem.getDirectoryItemRef()));
			}
			catch (EOSException e)
			{
				mError = e.Error;
			}
			catch (System.Exception)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		}
	}
}
