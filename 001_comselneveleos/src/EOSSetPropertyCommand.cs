/*
 * Writes one camera property through the SDK after converting the caller's value to the SDK's
 * type: an int for UINT32, an EdsTime for dates, an EdsPoint for points, and the raw object for
 * custom functions. Types that map to Unknown send nothing at all. Failures are kept in mError
 * rather than thrown.
 */
using System;

namespace com.selnevel.eos
{
	class EOSSetPropertyCommand : EOSCameraCommand
	{
        public virtual int PropertyID
        {
            get
            {
                return mPropertyID;
            }
        }
		protected internal int mPropertyID;
		protected internal int mParam;
		protected internal EOSProperty.EOSDataType mDataType;
		protected internal object mData;
		/// <summary>
		/// Unlike the other commands here, this passes SetPropertyCommand as the command ID to the
		/// base.
		/// </summary>
		public EOSSetPropertyCommand(EOSCamera inCamera, int inPropertyID, EOSProperty.EOSDataType inDataType, object inData) : base(inCamera, EOSCommand.EOS_CommandID.SetPropertyCommand)
		{
			mPropertyID = inPropertyID;
			mDataType = inDataType;
			mData = inData;
			// The property parameter is always 0, since no constructor argument sets it.
			mParam = 0;
		}
		public override void executeCommand()
		{
			try
			{
				EDSDK.EdsDataType inPropertyType = EDSDK.EdsDataType.Unknown;
				object inPropertyData = null;
				switch (mDataType)
				{
					case EOSProperty.EOSDataType.EOS_DATA_TYPE_UINT32:
						inPropertyType = EDSDK.EdsDataType.UInt32;
						// Unboxing requires mData to be a boxed int; another type throws and is
						// reported as UNKNOWNERROR.
						inPropertyData = (int)mData;
						break;
					case EOSProperty.EOSDataType.EOS_DATA_TYPE_DATE:
						inPropertyType = EDSDK.EdsDataType.Time;
						// Each field is copied as is, e.g. 14:05:09.250 gives Hour 14, Minute 5,
						// Second 9, Milliseconds 250.
						DateTime time = (DateTime)mData;
						inPropertyData = new EDSDK.EdsTime
						{
							Year = time.Year,
							Month = time.Month,
							Day = time.Day,
							Hour = time.Hour,
							Minute = time.Minute,
							Second = time.Second,
							Milliseconds = time.Millisecond
						};
						break;
					case EOSProperty.EOSDataType.EOS_DATA_TYPE_POINT:
						inPropertyType = EDSDK.EdsDataType.Point;
						EOSData.EOSPoint point = (EOSData.EOSPoint)mData;
						EDSDK.EdsPoint point1 = new EDSDK.EdsPoint();
						point1.x = point.X;
						point1.y = point.Y;
						inPropertyData = point1;
						break;
					// The NFC case sets no data; NFC maps to Unknown, so nothing
					// is sent for it.
					case EOSProperty.EOSDataType.EOS_DATA_TYPE_CUSTOM_FUNCTION:
						inPropertyType = EDSDK.EdsDataType.UInt32_Array;
						inPropertyData = mData;
						break;
					case EOSProperty.EOSDataType.EOS_DATA_TYPE_NFC_APPLIINFO:
						inPropertyType = EDSDK.EdsDataType.Unknown;
						break;
					// Any other type also maps to Unknown, so the check below skips the SDK call
					// and the command ends without an error.
					default:
						{
							inPropertyType = EDSDK.EdsDataType.Unknown;
							inPropertyData = mData;
						}
						break;
				}

				if (inPropertyType != EDSDK.EdsDataType.Unknown)
				{
					EOSException.throwIfSDKError_(EDSDK.EdsSetPropertyData(mCamera.getCameraRef(), mPropertyID, inPropertyType, mParam, inPropertyData));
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
