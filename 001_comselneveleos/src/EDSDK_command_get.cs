/*
 * Four camera commands each read one kind of data through the EDSDK wrapper and record how it went
 * as an EOSError in mError. The property command first asks the SDK for the property's data type
 * and size, then reads the value in the matching shape and stores it on the camera. The
 * description command fetches a property's description and stores it the same way, keyed by ID.
 * The transcode command builds a progress object and, when the SDK reports an item, attaches it
 * with its parent reference. The WFT command copies bytes out of an unmanaged buffer; EOSException
 * becomes its own code and any other exception becomes UNKNOWNERROR.
 */
using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	namespace com.selnevel.eos
	{

		// DESCRIPTION:
		// For retrieving information from a camera.
		// 
		internal class EOSGetPropertyCommand : EOSCameraCommand
		{
			/// <summary>
			/// Passed to every SDK call and used as the key when the value is stored on the camera.
			/// </summary>
			protected internal int mPropertyID;
			/// <summary>
			/// Passed to the SDK as the parameter argument; for CFn it is also handed to
			/// newInstanceCFn.
			/// </summary>
			protected internal int mParam;

			public virtual int PropertyID
			{
				get
				{
					return mPropertyID;
				}
			}

			public virtual int Param
			{
				get
				{
					return mParam;
				}
			}

			/// <summary>
			/// Leaves the parameter at 0 for properties that take none.
			/// </summary>
			public EOSGetPropertyCommand(EOSCamera inCamera, int inPropertyID) : base(inCamera)
			{
				mPropertyID = inPropertyID;
				mParam = 0;
			}

			public EOSGetPropertyCommand(EOSCamera inCamera, int inPropertyID, int inParam) : base(inCamera)
			{
				mPropertyID = inPropertyID;
				mParam = inParam;
			}


			/// <summary>
			/// Returns an error code instead of throwing. kEdsPropID_Unknown gives UNKNOWNERROR
			/// without calling the SDK, and an ID not in the case list falls to default and returns
			/// NOERR with nothing read or stored.
			/// </summary>
			private com.selnevel.eos.EOSError getProperty(int inPropertyID, int inParam)
			{
				EOSError error = EOSError.NOERR;

				try
				{
					if (inPropertyID == EDSDK.kEdsPropID_Unknown)
					{
						error = EOSError.UNKNOWNERROR;
					}
					else
					{
						switch (inPropertyID)
						{
							case EDSDK.kEdsPropID_AEMode:
							case EDSDK.kEdsPropID_Tv:
							case EDSDK.kEdsPropID_Av:
							case EDSDK.kEdsPropID_ISOSpeed:
							case EDSDK.kEdsPropID_MeteringMode:
							case EDSDK.kEdsPropID_ImageQuality:
							case EDSDK.kEdsPropID_AFMode:
							case EOSProperty.EOS_PropID_DriveMode:
							case EDSDK.kEdsPropID_WhiteBalance:
							case EDSDK.kEdsPropID_ExposureCompensation:
							case EDSDK.kEdsPropID_AvailableShots:
							case EOSProperty.EOS_PropID_BatteryLevel:
							case EDSDK.kEdsPropID_Evf_OutputDevice:
							case EOSProperty.EOS_PropID_UTCTime:
							case EOSProperty.EOS_PropID_SummerTimeSetting:
							case EOSProperty.EOS_PropID_TimeZone:
							case EOSProperty.EOS_PropID_Record:
							case EDSDK.kEdsPropID_Evf_Mode:
							case EDSDK.kEdsPropID_Evf_AFMode:
							case EOSProperty.EOS_PropID_ShowImageConfig:
							case EDSDK.kEdsPropID_CFn:
							case EOSProperty.EOS_PropID_Aspect:
							case EOSProperty.EOS_PropID_TempStatus:
							case EOSProperty.EOS_PropID_Evf_CFilterKind:
							case EOSProperty.EOS_PropID_LensStatus:
							case EDSDK.kEdsPropID_DispAv:
							case EOSProperty.EOS_PropID_CotinuousAfMode:
							case EOSProperty.EOS_PropID_MovieServoAf:
							case EOSProperty.EOS_PropID_NfcAppliInfo:
							case EOSProperty.EOS_PropID_MirrorUpSetting:
							case EOSProperty.EOS_PropID_FixedMovie:
							case EOSProperty.EOS_PropID_PushMode:
							case EOSProperty.EOS_PropID_PowerZoom_Speed:
							case EOSProperty.EOS_PropID_AvailableImageSize:
							case EOSProperty.EOS_PropID_CurrentStorage:
							case EOSProperty.EOS_PropID_AEModeMovie:
							// These numeric IDs go through the same size, type and read path as
							// the named ones.
							case 0x01000600:
							case 0x01000601:
							case 0x01000603:
							case 0x01000604:
							case 0x01000019:
							case EDSDK.kEdsPropID_IFillMaintenanceInfo:
							case EDSDK.kEdsPropID_INetworkUploadInfo:
							case EDSDK.kEdsPropID_INetworkUploadHistory:
							case EDSDK.kEdsPropID_MacAddress:
							{
								EDSDK.EdsDataType dataType;
								int dataSize;
								// The size query comes first because the reported data type picks
								// the branch below and dataSize decides how many CFn entries are
								// read.
								EOSException.throwIfSDKError_(EDSDK.EdsGetPropertySize(mCamera.getCameraRef(), inPropertyID, inParam, out dataType, out dataSize));

								if ((dataType == EDSDK.EdsDataType.Int32) || (dataType == EDSDK.EdsDataType.UInt32))
								{
									if (inPropertyID == EDSDK.kEdsPropID_CFn)
									{
										// CFn holds several ints, so the array is sized from the
										// byte count: a dataSize of 16 gives 4 entries, which are
										// copied into a list and wrapped together with inParam.
										int[] data = new int[dataSize / sizeof(int)];
										EOSException.throwIfSDKError_(EDSDK.EdsGetPropertyData(mCamera.getCameraRef(), inPropertyID, inParam, out data));
										List<int> dataArray = new List<int>();
										for (int i = 0; i < dataSize / sizeof(int); i++)
										{
											dataArray.Add(data[i]);
										}
										EOSData.EOSCustomFunction cFnValue = EOSData.EOSCustomFunction.newInstanceCFn(inParam, dataArray);
										mCamera.setProperty(inPropertyID, cFnValue);
									}
									else
									{
										// Int32 and UInt32 properties are both read into a signed
										// Int32.
										Int32 value;
										value = default(Int32);
										EOSException.throwIfSDKError_(EDSDK.EdsGetPropertyData(mCamera.getCameraRef(), inPropertyID, inParam, out value));
										mCamera.setProperty(inPropertyID, value);
									}									
								}
								else if (dataType == EDSDK.EdsDataType.String)
								{
									string value;
									value = default(string);
									EOSException.throwIfSDKError_(EDSDK.EdsGetPropertyData(mCamera.getCameraRef(), inPropertyID, inParam, out value));   
									mCamera.setProperty(inPropertyID, value);
								}
								else if (dataType == EDSDK.EdsDataType.UInt32_Array)
								{
									int[] value;
									value = default(int[]);
									EOSException.throwIfSDKError_(EDSDK.EdsGetPropertyData(mCamera.getCameraRef(), inPropertyID, inParam, out value));
									mCamera.setProperty(inPropertyID, value);
								}
								else if (dataType == EDSDK.EdsDataType.ByteBlock)
								{
									// ByteBlock data is read differently per ID: DispAv as one
									// Int32, the network IDs as their SDK structs, the MAC address
									// as bytes, and anything else as a raw byte array.
									if (inPropertyID == EDSDK.kEdsPropID_DispAv)
									{
										Int32 value;
										value = default(Int32);
										EOSException.throwIfSDKError_(EDSDK.EdsGetPropertyData(mCamera.getCameraRef(), inPropertyID, inParam, out value));
										mCamera.setProperty(inPropertyID, value);
									}
									else if (inPropertyID == EDSDK.kEdsPropID_IFillMaintenanceInfo)
									{
										EDSDK.EdsNetworkSetInfoArray networkInfo;
										networkInfo = default(EDSDK.EdsNetworkSetInfoArray);
										EOSException.throwIfSDKError_(EDSDK.EdsGetPropertyData(mCamera.getCameraRef(), inPropertyID, inParam, out networkInfo));
										mCamera.setProperty(inPropertyID, networkInfo);
									}
									else if ((inPropertyID == EDSDK.kEdsPropID_INetworkUploadInfo) || (inPropertyID == EDSDK.kEdsPropID_INetworkUploadHistory))
									{
										EDSDK.EdsNetActInfoArray networkInfo;
										networkInfo = default(EDSDK.EdsNetActInfoArray);
										EOSException.throwIfSDKError_(EDSDK.EdsGetPropertyData(mCamera.getCameraRef(), inPropertyID, inParam, out networkInfo));
										mCamera.setProperty(inPropertyID, networkInfo);
									}
									else if (inPropertyID == EDSDK.kEdsPropID_MacAddress)
									{
										byte[] value;
										value = default(byte[]);
										EOSException.throwIfSDKError_(EDSDK.EdsGetPropertyData(mCamera.getCameraRef(), inPropertyID, inParam, out value));
										// The MAC address goes through setMacAddressData, not
										// setProperty, so it is not stored under its property ID.
										mCamera.setMacAddressData(value);
									}
									else
									{
										Byte[] value;
										value = default(Byte[]);
										EOSException.throwIfSDKError_(EDSDK.EdsGetPropertyData(mCamera.getCameraRef(), inPropertyID, inParam, out value));
										mCamera.setProperty(inPropertyID, value);
									}									
								}
								else if (dataType == EDSDK.EdsDataType.Time)
								{
									EDSDK.EdsTime value;
									value = default(EDSDK.EdsTime);
									EOSException.throwIfSDKError_(EDSDK.EdsGetPropertyData(mCamera.getCameraRef(), inPropertyID, inParam, out value));
									// The DateTime constructor throws ArgumentOutOfRangeException
									// for impossible fields such as a month of 0; the general
									// catch turns that into UNKNOWNERROR.
									DateTime dateValue = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, value.Second, value.Milliseconds);
									mCamera.setProperty(inPropertyID, dateValue);
								}
								// A data type matching none of the branches stores nothing and
								// still returns NOERR.
								break;
							}
							default:
								break;
						}
					}
				}
				catch (EOSException eosErr)
				{
					// SDK failures keep the code carried by the exception.
					error = eosErr.Error;
				}
				catch (System.Exception exception)
				{
					// Any other exception, including cast or range errors, collapses to
					// UNKNOWNERROR.
					error = EOSError.UNKNOWNERROR;
				}
				return error;
			}

			public override void executeCommand()
			{
				// The outcome is reported only through mError.
				mError = getProperty(mPropertyID, mParam);
			}
		}

		// DESCRIPTION:
		// For getting the description information of the property.
		// 
		internal class EOSGetPropertyDescCommand : EOSCameraCommand
		{
			protected internal int mPropertyID;

			public virtual int PropertyID
			{
				get
				{
					return mPropertyID;
				}
			}


			public EOSGetPropertyDescCommand(EOSCamera inCamera, int inPropertyID) : base(inCamera)
			{
				mPropertyID = inPropertyID;
			}

			/// <summary>
			/// This list is shorter than the one in getProperty. IDs such as AvailableShots,
			/// BatteryLevel and CFn return NOERR here without any description being fetched.
			/// </summary>
			private com.selnevel.eos.EOSError getPropertyDesc(int inPropertyID)
			{
				EOSError error = EOSError.NOERR;

				try
				{
					if (inPropertyID == EDSDK.kEdsPropID_Unknown)
					{
						error = EOSError.UNKNOWNERROR;
					}
					else
					{
						EDSDK.EdsPropertyDesc desc = new EDSDK.EdsPropertyDesc();
						switch (inPropertyID)
						{
							case EDSDK.kEdsPropID_AEMode:
							case EDSDK.kEdsPropID_Tv:
							case EDSDK.kEdsPropID_Av:
							case EDSDK.kEdsPropID_ISOSpeed:
							case EDSDK.kEdsPropID_MeteringMode:
							case EDSDK.kEdsPropID_ImageQuality:
							case EDSDK.kEdsPropID_AFMode:
							case EOSProperty.EOS_PropID_DriveMode:
							case EDSDK.kEdsPropID_WhiteBalance:
							case EDSDK.kEdsPropID_ExposureCompensation:
							case EOSProperty.EOS_PropID_UTCTime:
							case EOSProperty.EOS_PropID_SummerTimeSetting:
							case EOSProperty.EOS_PropID_TimeZone:
							case EOSProperty.EOS_PropID_Record:
							case EDSDK.kEdsPropID_Evf_Mode:
							case EDSDK.kEdsPropID_Evf_AFMode:
							case EOSProperty.EOS_PropID_Aspect:
							case EOSProperty.EOS_PropID_LensStatus:
							case EDSDK.kEdsPropID_DispAv:
							case EOSProperty.EOS_PropID_CotinuousAfMode:
							case EOSProperty.EOS_PropID_MovieServoAf:
							case EOSProperty.EOS_PropID_MirrorUpSetting:
							case EOSProperty.EOS_PropID_FixedMovie:
							case EOSProperty.EOS_PropID_PowerZoom_Speed:
							case EOSProperty.EOS_PropID_AEModeMovie:
							case 0x01000600:
							case 0x01000601:
							case 0x01000603:
							{
								EOSException.throwIfSDKError_(EDSDK.EdsGetPropertyDesc(mCamera.getCameraRef(), inPropertyID, out desc));
								// The description is stored on the camera under the same property
								// ID.
								mCamera.setPropertyDesc(inPropertyID, desc);
								break;							
							}
							default:
								break;
						}
					}
				}
				catch (EOSException eosErr)
				{
					error = eosErr.Error;
				}
				catch (System.Exception exception)
				{
					error = EOSError.UNKNOWNERROR;
				}
				return error;
			}

			public override void executeCommand()
			{
				mError = getPropertyDesc(mPropertyID);
			}
		}

		// DESCRIPTION:
		// For retrieving transcode progress information.
		// 
		internal class EOSGetTranscodeProgressCommand : EOSCameraCommand
		{
			public virtual EOSData.DCTrascodeProgress TrascodeProgress
			{
				get
				{
					return mTrascodeProgress;
				}
			}
			/// <summary>
			/// Starts with a null item and zero values, so the property is never null before
			/// executeCommand runs.
			/// </summary>
			private EOSData.DCTrascodeProgress mTrascodeProgress = new EOSData.DCTrascodeProgress(null, 0, 0);

			public EOSGetTranscodeProgressCommand(EOSCamera inCamera) : base(inCamera)
			{
			}

			public override void executeCommand()
			{
				EDSDK.ObjectContainer objContainer = new EDSDK.ObjectContainer();
				EDSDK.TranscodeProgress transcodeProgress = new EDSDK.TranscodeProgress();         
				EOSItem outItem  = null;

				try
				{
					// The SDK fills the container; casting its Object to TranscodeProgress throws
					// if it holds another type, which ends as UNKNOWNERROR.
					EOSException.throwIfSDKError_(EDSDK.EdsGetTranscodeProgress(mCamera.getCameraRef(), objContainer));
					transcodeProgress = (EDSDK.TranscodeProgress)objContainer.Object;
					EOSException.throwIfNull_(transcodeProgress);

					// Percent and status are recorded before the item lookup, so they remain set
					// even if a later step fails.
					mTrascodeProgress = new EOSData.DCTrascodeProgress(null, transcodeProgress.mPercent, transcodeProgress.mStatus); 

					// A zero reference means no item is attached, and the progress keeps a null
					// item.
					if (transcodeProgress.mObjectRef != IntPtr.Zero)
					{
						EDSDK.EdsDirectoryItemInfo dirItemInfo;
						EOSException.throwIfSDKError_(EDSDK.EdsGetDirectoryItemInfo(transcodeProgress.mObjectRef, out dirItemInfo));
						EOSException.throwIfNull_(dirItemInfo);

						outItem = new EOSItem(new EDSDK.DirectoryItemInfo(dirItemInfo));
						EOSException.throwIfNull_(outItem);

						// The item is given the reference before EdsRelease is called on it.
						outItem.setDirectoryItemRef(transcodeProgress.mObjectRef);
						EDSDK.EdsRelease(transcodeProgress.mObjectRef);

						IntPtr parentRef;

						EOSException.throwIfSDKError_(EDSDK.EdsGetParent(transcodeProgress.mObjectRef, out parentRef));

						// The parent reference is attached only when the SDK returns a non-zero
						// one.
						if (parentRef != IntPtr.Zero)
						{
							outItem.setParentDirectoryItemRef(parentRef);
							EDSDK.EdsRelease(parentRef);
						}

						mTrascodeProgress.setTranscodeItem(outItem);
					}
				}
				catch (EOSException error)
				{
					mError = error.Error;
				}
				catch (System.Exception exception)
				{
					mError = EOSError.UNKNOWNERROR;
				}
			}

			/// <summary>
			/// Resets the error, runs the read on the calling thread and then signals completion
			/// with false.
			/// </summary>
			public override void execute()
			{
				mError = EOSError.NOERR;
				executeCommand();
				notifyCompletion(false);
			}
		}

		// DESCRIPTION:
		// For retrieving the WFT data.
		// 
		internal class EOSGetWftDataCommand : EOSCameraCommand
		{
			/// <summary>
			/// Stays null until executeCommand succeeds.
			/// </summary>
			private byte[] wftData;
			// Number of sections 
			private int mNumber;

			/// <summary>
			/// inNum is passed to EdsGetWftData as the section number.
			/// </summary>
			public EOSGetWftDataCommand(EOSCamera inCamera, int inNum) : base(inCamera)
			{
				mNumber = inNum;				
			}

			public byte[] WftData
			{
				get
				{
					return wftData;
				}
			}

			public override void executeCommand()
			{
				try
				{                  

					// A fixed 10000-byte data buffer and a 4-byte slot are allocated; the SDK
					// writes the returned byte count into the slot as an Int32.
					IntPtr mData = Marshal.AllocHGlobal(10000);
					IntPtr mOutLength = Marshal.AllocHGlobal(4);
					EOSException.throwIfSDKError_(EDSDK.EdsGetWftData(mCamera.getCameraRef(), mNumber, mOutLength, mData));

					// Copy out length to integer.
					int outLength = Marshal.ReadInt32(mOutLength, 0);

					// The managed array is sized from the reported length; a reported 256 copies
					// the first 256 bytes of the buffer.
					wftData = new byte[outLength];
					Marshal.Copy(mData, wftData, 0, outLength);	

					// Both unmanaged blocks are freed once the copy is made.
					Marshal.FreeHGlobal(mData);
					Marshal.FreeHGlobal(mOutLength);
				}
				catch (EOSException eosErr)
				{
					// An SDK failure leaves wftData as it was and records the error code.
					mError = eosErr.Error;
				}
				catch (System.Exception exception)
				{
					mError = EOSError.UNKNOWNERROR;
				}
			}
		}
	}
