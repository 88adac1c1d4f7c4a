/*
 * Holds a single, eagerly created adapter that exposes the current USB device and routes send and
 * receive requests to it. The static handlers look up the singleton's device and return 2 when
 * there is none; otherwise they return the device's own result. notityDetectedUsbCamera announces
 * detected cameras by firing a core event through the event broadcaster.
 */
namespace com.selnevel.eos
{
    public class EOSUSBAdapter
    {


        private static EOSUSBAdapter sInstance = new EOSUSBAdapter();

        public static EOSUSBAdapter Instance
        {
            get
            {
                return EOSUSBAdapter.sInstance;
            }
        }
        private EOSDevice mCurrentDevice;

		/// <summary>
		/// Returns null when no device is set; otherwise reads the field under a lock on the device
		/// object itself.
		/// </summary>
		public virtual EOSDevice CurrnetDevice
		{
			get
			{
				EOSDevice result;
				if (mCurrentDevice != null)
				{
					lock (mCurrentDevice)
					{
						result = mCurrentDevice;
					}
				}
				else
				{
					return null;
				}
				return result;
			}
		}

		public virtual void initialize()
		{
		}

        public virtual bool detectUSBCamera()
		{
			return true;
		}
		public void notityDetectedUsbCamera()
		{
			// The event carries the core's current detected-camera list and is fired with a null
			// sender object.
			EOSEvent inEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_CAMERA_DETECTED, EOSCore.getInstance().getDetectCameraList());
			EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CORE_EVENT, null, inEvent);
		}

        public class EOSDevice
        {

            /// <summary>
            /// Exposes the mDeviceCode field under the name DeviceId.
            /// </summary>
            public virtual int DeviceId
            {
                get
                {
                    return mDeviceCode;
                }
            }

            public virtual int ProductId
            {
                get
                {
                    return mProductId;
                }
            }

            private int mProductId;
            private int mDeviceCode;

            /// <summary>
            /// Opening reports EDS_ERR_OK without doing any device work.
            /// </summary>
            public virtual int openEOSDevice()
			{
				return EDSDK.EDS_ERR_OK;
			}

			/// <summary>
			/// Closing only tells the SDK that the USB camera was detached.
			/// </summary>
			internal virtual void closeConnectEOSDevice()
			{
				EDSDK.EdsDetachedCameraUSB();
			}

            /// <summary>
            /// Send and read both return 2 whatever their arguments.
            /// </summary>
            public virtual int sendDataUSB(int inSize, sbyte[] inData, int inTimeout)
			{
				return 2;
			}


            public virtual int readDataUSB(int inDeviceCode, int inDataSize, int inTimeout)
			{
				return 2;
			}
		}

		public virtual int openUsbDevice(string inProductId)
		{
			return EDSDK.EDS_ERR_OK;
		}

		/// <summary>
		/// inDeviceCode is not passed on here, because the device's send takes only size, data and
		/// timeout.
		/// </summary>
		protected internal static int sendDataHandler(int inDeviceCode, int inSize, sbyte[] inData, int inTimeout)
		{
			int retVal = 2;
			EOSUSBAdapter adapter = EOSUSBAdapter.Instance;
			if (adapter.CurrnetDevice != null)
			{
				retVal = adapter.CurrnetDevice.sendDataUSB(inSize, inData, inTimeout);
			}
			return retVal;
		}
        
		/// <summary>
		/// Unlike the send path, this forwards inDeviceCode to the device's read.
		/// </summary>
		protected internal static int receiveDataHandler(int inDeviceCode, int inDataSize, int inTimeout)
		{
			int retVal = 2;
			EOSUSBAdapter adapter = EOSUSBAdapter.Instance;
			if (adapter.CurrnetDevice != null)
			{
				retVal = adapter.CurrnetDevice.readDataUSB(inDeviceCode, inDataSize, inTimeout);
			}
			return retVal;
		}
	}
}
