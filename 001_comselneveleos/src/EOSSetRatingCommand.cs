/*
 * Sets the rating of one item. The SDK call takes the item's directory reference, not the
 * camera's, and errors are kept in mError.
 */
using System;

namespace com.selnevel.eos
{
	class EOSSetRatingCommand : EOSCameraCommand
	{
		private EOSItem mItem;
		private int mValue;
		public EOSSetRatingCommand(EOSCamera inCamera, EOSItem inItem, int inValue) : base(inCamera)
		{
			mItem = inItem;
			mValue = inValue;
		}
		public override void executeCommand()
		{
			try
			{
				EOSException.throwIfSDKError_(EDSDK.EdsSetRating(mItem.getDirectoryItemRef(), mValue));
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
