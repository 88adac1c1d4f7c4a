/*
 * Fetches the camera's GPS tag objects for a start and end date and converts each SDK entry into
 * an EOSGpsTagObject holding its handle and UTC time. Callers read the result with getArray after
 * executeCommand. On failure mError is set, and the list keeps whatever was added before the
 * error.
 */
using System;
using System.Collections.Generic;


namespace com.selnevel.eos
{
	class EOSRequestGpsTagObjectListCommand : EOSCameraCommand
	{
		private DateTime mStartDate;
		private DateTime mEndDate;
		/// <summary>
		/// Created once with the command; each run appends to it, so running twice lists the first
		/// run's entries again.
		/// </summary>
		private List<EOSData.EOSGpsTagObject> mGpsTagObjects = new List<EOSData.EOSGpsTagObject>();

		public EOSRequestGpsTagObjectListCommand(EOSCamera inCamera, DateTime inStartDate, DateTime inEndDate) : base(inCamera)
		{
			mStartDate = inStartDate;
			mEndDate = inEndDate;
		}

		public override void executeCommand()
		{
			try
			{
				EDSDK.ObjectContainer objContainer = new EDSDK.ObjectContainer();
				EOSException.throwIfSDKError_(EDSDK.EdsGetGpsTagObjectList(mCamera.getCameraRef(), mStartDate, mEndDate, objContainer));
				List<EDSDK.GpsTagObject> p = (List<EDSDK.GpsTagObject>)(objContainer.Object);
				// A null list from the SDK leaves the result empty without setting an error.
				if (p != null)
				{
					foreach(var item in p)
					{
						this.mGpsTagObjects.Add(new EOSData.EOSGpsTagObject(item.mObjectHandle, item.mUTCTime));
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

		/// <summary>
		/// Returns the live list rather than a copy, so changes made by the caller show up in the
		/// command.
		/// </summary>
		public List<EOSData.EOSGpsTagObject> getArray()
		{
			return mGpsTagObjects;
		}

	}
}
