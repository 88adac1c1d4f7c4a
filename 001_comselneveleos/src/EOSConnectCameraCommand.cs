/*
 * Finds a camera by identifier and connects to it, leaving the result in mConnectedCamera. An
 * identifier containing "USBID:" names a USB port, and the camera is described from EOSCore's USB
 * device info. Any other identifier is matched against the MAC addresses in the SDK's UPnP camera
 * list; the match is checked for support, paired using the mobile device name and initiator GUID,
 * then connected. Each failure ends as an EOSError in mError.
 */
using System;
using System.Collections.Generic;

namespace com.selnevel.eos
{


	internal class EOSConnectCameraCommand : EOSCommand
	{
		private string mCameraIdentifier;
		private string mMobileDevName;
		private string mInitiatorGUID;
		public EOSCamera mConnectedCamera;
		/// <summary>
		/// Set through WirelessConnects. The value 1, together with a zero USB ID, skips the camera
		/// support check.
		/// </summary>
		private int mWirelessConnect;
		/// <summary>
		/// Any non-zero value makes the support check pass whatever the SDK reports.
		/// </summary>
		private int mIgnoreSupportCamera;
		private bool mIsDirectConnect;

		public virtual EOSCamera EosCamera
		{
			get
			{
				return mConnectedCamera;
			}
		}

		public virtual int WirelessConnects
		{
			set
			{
				mWirelessConnect = value;
			}
		}

		public virtual int IgnoreSupportCamera
		{
			set
			{
				mIgnoreSupportCamera = value;
			}
		}

		public virtual bool DirectConnect
		{
			set
			{
				mIsDirectConnect = value;
			}
		}

		public EOSConnectCameraCommand(string inCameraIdentifier, string inMobileDevName, string inInitiatorGUID) : base(EOSCommand.EOS_CommandID.Command)
		{
			mCameraIdentifier = inCameraIdentifier;
			mMobileDevName = inMobileDevName;
			mInitiatorGUID = inInitiatorGUID;
			mConnectedCamera = null;
			mWirelessConnect = 0;
			mIgnoreSupportCamera = 0;
			mIsDirectConnect = false;
		}


		/// <summary>
		/// Returns an empty dictionary when the SDK cannot read the device info.
		/// </summary>
		private Dictionary<string, object> getUPnPConnectionInfoFromCamera(IntPtr inUPnPCameraRef)
		{
			Dictionary<string, object> details = new Dictionary<string, object>();
			EDSDK.UPnPDeviceInfo device = new EDSDK.UPnPDeviceInfo();
			if(EDSDK.EdsGetUPnPDeviceInfo(inUPnPCameraRef, out device) == EDSDK.EDS_ERR_OK)
			{
				details["EOS_DETECT_CAMERA_NAME"] = device.mFriendlyName;
				details["EOS_DETECT_CAMERA_MAC_ADDRESS"] = device.mMacAddress;
				details["EOS_DETECT_CAMERA_IP_ADDRESS"] = device.mIPAddress;
				details["EOS_DETECT_CAMERA_NICK_NAME"] = device.mNickName;
				//	Check the pairing information. //
				bool isparing = true;
				// When the old-format GUID check fails, the camera's initiator UUID is compared
				// byte by byte with the 16 bytes parsed from mInitiatorGUID, stopping at the first
				// mismatch.
				if(!EOSCore.isSupportOldInitiatorGUID(device.mInitiatorUUID, mInitiatorGUID))
				{
					byte[] bytedata = EOSCore.getGUIDStringToByteArray(mInitiatorGUID);
					for(int i = 0; isparing && i < 16; ++i)
					{
						isparing = bytedata[i] == device.mInitiatorUUID[i];
					}
				}
				// The stored value is the inverse of the match flag, so true means the camera
				// holds a different initiator.
				details["EOS_DETECT_CAMERA_PAREING"] = !isparing;
			}
			return details;
		}

		public override void executeCommand()
		{
			try
			{
				int count;

				if(mCameraIdentifier.Contains("USBID:"))
				{
					// For "USBID:port1" the split gives "USBID" and "port1", and the second part
					// is taken as the port name.
					string[] ids = mCameraIdentifier.Split(':');
					if(2 <= ids.Length)
					{
						string portName = ids[1];
						Dictionary<string, object> details = new Dictionary<string, object>();
						EDSDK.USBDeviceInfo device = EOSCore.getInstance().getUSBDeviceInfo(portName);
						// If no device info is found, the camera is still built, from an empty
						// dictionary.
						if(device != null)
						{
							details["EOS_DETECT_CAMERA_NAME"] = device.mDeviceName;
							details["EOS_DETECT_CAMERA_PORT_NAME"] = portName;
							if(device.mProductId != 0)
							{
								// A product ID of 0x1A is written as "0x001A". With no product ID,
								// the port name is used instead.
								details["EOS_DETECT_CAMERA_USB_ID"] = string.Format("0x{0:X4}", device.mProductId);
							}
							else
							{
								details["EOS_DETECT_CAMERA_USB_ID"] = portName;
							}
							details["EOS_DETECT_CAMERA_MAC_ADDRESS"] = "";
							details["EOS_DETECT_CAMERA_IP_ADDRESS"] = "";
							details["EOS_DETECT_CAMERA_NICK_NAME"] = "";
						}
						mConnectedCamera = new EOSCamera(details);
						// A non-zero connect result is replaced by a fixed SDK-type error code.
						EOSException.throwIf_(mConnectedCamera.connect().ErrorID != 0, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, 0x10000102));
					}
				}
				else
				{
				Dictionary<string, object> connectinfo = null;

				IntPtr UPnPCameralistRef = EDSDK.OBJ_NULL;
				IntPtr upnpcamera = EDSDK.OBJ_NULL;

				EOSException.throwIfSDKError_(EDSDK.EdsGetUPnPCameraList(out UPnPCameralistRef));
				EOSException.throwIfSDKError_(EDSDK.EdsGetChildCount(UPnPCameralistRef, out count));
				// Each entry is described and its MAC address compared with the identifier. A
				// match keeps its reference; the others are released and cleared.
				for(int i = 0; i < count; ++i)
				{
					EOSException.throwIfSDKError_(EDSDK.EdsGetChildAtIndex(UPnPCameralistRef, i, out upnpcamera));
					connectinfo = getUPnPConnectionInfoFromCamera(upnpcamera);
					// If a device's info could not be read, the empty dictionary makes this lookup
					// throw, and the command ends with UNKNOWNERROR.
					if(mCameraIdentifier.Equals(connectinfo["EOS_DETECT_CAMERA_MAC_ADDRESS"]))
					{
						break;
					}

					EDSDK.EdsRelease(upnpcamera);
					upnpcamera = EDSDK.OBJ_NULL;
				}
				EDSDK.EdsRelease(UPnPCameralistRef);
				// A null reference here means no listed camera had the identifier's MAC address.
				EOSException.throwIf_(upnpcamera == EDSDK.OBJ_NULL, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, 0x10000103));

				EDSDK.UPnPDeviceInfo device = null;
				EOSException.throwIfSDKError_(EDSDK.EdsGetUPnPDeviceInfo(upnpcamera, out device));
				EDSDK.ObjectContainer container = new EDSDK.ObjectContainer();

				//******************************** <V3 //Due to a bug of the specifications of EDSDK and the camera, request transmission of the camera profile is excluded from the condition of wireless connection to the camera. ver. 1.07.10

				if((device.mUsbId != 0) || mWirelessConnect != 1)
				{
					// Skipped only when the USB ID is zero and the wireless setting is 1.
					int isSupport;
					EOSException.throwIfSDKError_(EDSDK.EdsIsSupportCamera((int)device.mUsbId, out isSupport));
					isSupport = mIgnoreSupportCamera != 0 ? 1 : isSupport;
					EOSException.throwIf_(isSupport != 1, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, 0x10000104));
				}

				//******************************** V3> //Due to a bug of the specifications of EDSDK and the camera, request transmission of the camera profile is excluded from the condition of wireless connection to the camera. ver. 1.07.10

				byte[] bytedata = EOSCore.getGUIDStringToByteArray(mInitiatorGUID);

				// A pairing failure reuses the error code of the camera-not-found case.
				EOSException.throwIf_(EDSDK.EdsPairingUPnPCamera(upnpcamera, mMobileDevName, bytedata) != EDSDK.EDS_ERR_OK, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, 0x10000103));
				EDSDK.EdsRelease(upnpcamera);

				// connectinfo belongs to the matched camera, because the search loop broke on it.
				mConnectedCamera = new EOSCamera(connectinfo);
				EOSException.throwIf_(mConnectedCamera.connect().ErrorID != 0, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, 0x10000102));
				}
			}
			catch(EOSException e)
			{
				mError = e.Error;
			}
			catch(Exception)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		}

	}

}
