/*
 * Defines integer codes for camera states and settings, plus small holder classes that the library
 * fills from camera SDK data and passes to callers. Most holders have internal constructors and
 * public getters, and some add static newInstance factories for public creation. Several
 * constructors decode packed values: EOSLiveViewState tests bits in a fixed priority order,
 * EOSMovieParam splits one int into bit fields, and EOSFocusInfoData and EOSLiveViewData copy SDK
 * structures and buffers. EOSPassThrough works in both directions: the caller fills its input
 * fields, and internal code reads them and writes the response fields back.
 */
using Microsoft.Maui.Graphics;

namespace com.selnevel.eos
{

	public class EOSData
	{
		/// <summary>
		/// Each remote-state value is a single bit (2, 4, 8), so EOSLiveViewState can test all of
		/// them in one raw device value; 0 means none is set.
		/// </summary>
		public const int EOS_LIVEVIEW_REMOTE_STATE_OFF = 0;
		public const int EOS_LIVEVIEW_REMOTE_STATE_FULLSIZE_ON = 2;
		public const int EOS_LIVEVIEW_REMOTE_STATE_THUMSIZE_ON = 4;
		public const int EOS_LIVEVIEW_REMOTE_STATE_THUMSIZE2_ON = 8;

		/// <summary>
		/// Camera live-view state lives in bit 0 of the same raw value that holds the remote-state
		/// bits.
		/// </summary>
		public const int EOS_LIVEVIEW_CAMERA_STATE_OFF = 0;
		public const int EOS_LIVEVIEW_CAMERA_STATE_ON = 1;

		public const int EOS_LIVEVIEW_MODE_NORMAL = 0;
		public const int EOS_LIVEVIEW_MODE_ECO = 1;
		public const int EOS_LIVEVIEW_MODE_SUSPEND = 2;

		/// <summary>
		/// Sequential codes from 0 to 34, where 0 means no zone is set.
		/// </summary>
		public const int EOS_TIME_ZONE_NONE = 0;
		public const int EOS_TIME_ZONE_CHATHAM = 1;
		public const int EOS_TIME_ZONE_WELLONGTON = 2;
		public const int EOS_TIME_ZONE_SOLOMON = 3;
		public const int EOS_TIME_ZONE_SYDNEY = 4;
		public const int EOS_TIME_ZONE_ADELAIDE = 5;
		public const int EOS_TIME_ZONE_TOKYO = 6;
		public const int EOS_TIME_ZONE_HONGKONG = 7;
		public const int EOS_TIME_ZONE_BANGKOK = 8;
		public const int EOS_TIME_ZONE_YANGON = 9;
		public const int EOS_TIME_ZONE_DHAKA = 10;
		public const int EOS_TIME_ZONE_KATHMANDU = 11;
		public const int EOS_TIME_ZONE_DELHI = 12;
		public const int EOS_TIME_ZONE_KARACHI = 13;
		public const int EOS_TIME_ZONE_KABUL = 14;
		public const int EOS_TIME_ZONE_DUBAI = 15;
		public const int EOS_TIME_ZONE_TEHRAN = 16;
		public const int EOS_TIME_ZONE_MOSCOW = 17;
		public const int EOS_TIME_ZONE_CAIRO = 18;
		public const int EOS_TIME_ZONE_PARIS = 19;
		public const int EOS_TIME_ZONE_LONDON = 20;
		public const int EOS_TIME_ZONE_AZORES = 21;
		public const int EOS_TIME_ZONE_FERNANDO = 22;
		public const int EOS_TIME_ZONE_SANPAOLO = 23;
		public const int EOS_TIME_ZONE_NEWFOUNDLAND = 24;
		public const int EOS_TIME_ZONE_SANTIAGO = 25;
		public const int EOS_TIME_ZONE_CARACAS = 26;
		public const int EOS_TIME_ZONE_NEWYORK = 27;
		public const int EOS_TIME_ZONE_CHICAGO = 28;
		public const int EOS_TIME_ZONE_DENVER = 29;
		public const int EOS_TIME_ZONE_LOSANGELES = 30;
		public const int EOS_TIME_ZONE_ANCHORAGE = 31;
		public const int EOS_TIME_ZONE_HONOLULU = 32;
		public const int EOS_TIME_ZONE_SAMOA = 33;
		public const int EOS_TIME_ZONE_RIYADH = 34;

		/// <summary>
		/// Values of EOSMovieParam.Mode, which is read from bits 24-31 of the packed movie
		/// parameter, so codes up to 255 fit.
		/// </summary>
		public const int EOS_MOVIE_MODE_NORMAL = 0;
		public const int EOS_MOVIE_MODE_CROP = 8;
		public const int EOS_MOVIE_MODE_ZOOM = 12;

		public const int EOS_MOVIE_ZOOM_OFF = 0;
		public const int EOS_MOVIE_ZOOM_1_3 = 1;
		public const int EOS_MOVIE_ZOOM_3_10 = 2;
		public const int EOS_MOVIE_ZOOM_1_10 = 3;

		/// <summary>
		/// Size, zoom, frame rate, container, structure and quality are each read from a 4-bit
		/// field of the packed movie parameter, so each can hold at most 16 codes.
		/// </summary>
		public const int EOS_MOVIE_SIZE_1920x1080 = 0;
		public const int EOS_MOVIE_SIZE_1280x720 = 1;
		public const int EOS_MOVIE_SIZE_640x480 = 2;
		public const int EOS_MOVIE_SIZE_4096x2160 = 3;

		public const int EOS_MOVIE_FRAMERATE_2000 = 0;
		public const int EOS_MOVIE_FRAMERATE_2200 = 1;
		public const int EOS_MOVIE_FRAMERATE_2398 = 2;
		public const int EOS_MOVIE_FRAMERATE_2400 = 3;
		public const int EOS_MOVIE_FRAMERATE_2500 = 4;
		public const int EOS_MOVIE_FRAMERATE_2997 = 5;
		public const int EOS_MOVIE_FRAMERATE_5000 = 6;
		public const int EOS_MOVIE_FRAMERATE_5994 = 7;
		public const int EOS_MOVIE_FRAMERATE_10000 = 8;
		public const int EOS_MOVIE_FRAMERATE_11988 = 9;

		public const int EOS_MOVIE_TYPE_FASTSTILL = 1;
		public const int EOS_MOVIE_TYPE_NORMAL_10 = 10;
		public const int EOS_MOVIE_TYPE_NORMAL_12 = 12;
		public const int EOS_MOVIE_TYPE_NORMAL_15 = 15;

		public const int EOS_MOVIE_STRUCTURE_ALLI = 1;
		public const int EOS_MOVIE_STRUCTURE_IPP = 2;
		public const int EOS_MOVIE_STRUCTURE_IPB = 3;

		public const int EOS_MOVIE_CONTAINER_MOV = 0;
		public const int EOS_MOVIE_CONTAINER_MP4 = 1;
		/// <summary>
		/// Stored by EOSPassThrough.setInPtpNextPhase; a new EOSPassThrough starts with NoData.
		/// </summary>
		public const int EOS_PASS_THROUGH_NextPhase_NoData = 0;
		public const int EOS_PASS_THROUGH_NextPhase_ReadData = 1;
		public const int EOS_PASS_THROUGH_NextPhase_WriteData = 2;

		public const int EOS_BLE_PAIRING_REQUEST_NONE = 0;
		public const int EOS_BLE_PAIRING_REQUEST_OK = 1;
		/// <summary>
		/// Most masks are single bits, but CURRENTAREA (0x18) spans bits 3-4 and CURRENTSPEED spans
		/// bits 16-23. checkBit is true only when every bit of the mask is set, so these two need
		/// masking and shifting; for example, a status of 0x00320001 gives a speed of (status &amp;
		/// 0x00FF0000) &gt;&gt; 16 = 0x32 = 50.
		/// </summary>
		public const int EOS_POWERZOOM_STATUS_MASK_ENABLE = 0x00000001;
		public const int EOS_POWERZOOM_STATUS_MASK_POWERMODE = 0x00000002;
		public const int EOS_POWERZOOM_STATUS_MASK_DRIVING = 0x00000004;
		public const int EOS_POWERZOOM_STATUS_MASK_CURRENTAREA = 0x00000018;
		public const int EOS_POWERZOOM_STATUS_MASK_FIT = 0x00000020;
		public const int EOS_POWERZOOM_STATUS_MASK_BATTERY = 0x00000040;
		public const int EOS_POWERZOOM_STATUS_MASK_ZOOMUNLOCK = 0x00000080;
		public const int EOS_POWERZOOM_STATUS_MASK_SPEEDLIMIT = 0x00000100;
		public const int EOS_POWERZOOM_STATUS_MASK_TEMPWARNING = 0x00000200;
		public const int EOS_POWERZOOM_STATUS_MASK_TEMPHIGH = 0x00000400;
		public const int EOS_POWERZOOM_STATUS_MASK_CURRENTSPEED = 0x00FF0000;

		public const int EOS_TRANSCODE_STATE_NORMAL = 1;
		public const int EOS_TRANSCODE_STATE_CANCE = 2;
		public const int EOS_TRANSCODE_STATE_ERROR = 3;

		/// <summary>
		/// True only when every bit of the bit mask is also set in data. For example, checkBit(6,
		/// 2) gives 6 &amp; 2 = 2, which is true, while checkBit(6, 1) gives 0, which is false. A
		/// mask of 0 always returns true.
		/// </summary>
		internal static bool checkBit(int data, int bit)
		{
			return ((data & bit) == bit);
		}

		/// <summary>
		/// Immutable integer coordinate pair: the internal constructor sets it once, and
		/// newInstancePoint is the public way to create one.
		/// </summary>
		public class EOSPoint
		{
			private int mX = 0;
			private int mY = 0;

			public virtual int X
			{
				get
				{
					return mX;
				}
			}

			public virtual int Y
			{
				get
				{
					return mY;
				}
			}

			internal EOSPoint(int inX, int inY)
			{
				mX = inX;
				mY = inY;
			}

			public static EOSPoint newInstancePoint(int inX, int inY)
			{
				return new EOSPoint(inX, inY);
			}
		}

		/// <summary>
		/// Immutable integer width and height, created publicly through newInstanceSize.
		/// </summary>
		public class EOSSize
		{
			private int mWidth = 0;
			private int mHeight = 0;

			public virtual int Width
			{
				get
				{
					return mWidth;
				}
			}

			public virtual int Height
			{
				get
				{
					return mHeight;
				}
			}

			internal EOSSize(int width, int height)
			{
				mWidth = width;
				mHeight = height;
			}

			public static EOSSize newInstanceSize(int width, int height)
			{
				return new EOSSize(width, height);
			}
		}

		/// <summary>
		/// Each construction builds a new EOSPoint and a new EOSSize from the four integers, so
		/// rectangles share no point or size objects.
		/// </summary>
		public class EOSRect
		{
			private EOSPoint mPoint = null;
			private EOSSize mSize = null;

			public virtual EOSPoint Point
			{
				get
				{
					return mPoint;
				}
			}

			public virtual EOSSize Size
			{
				get
				{
					return mSize;
				}
			}

			internal EOSRect(int x, int y, int width, int height)
			{
				mPoint = EOSPoint.newInstancePoint(x, y);
				mSize = EOSSize.newInstanceSize(width, height);
			}

			public static EOSRect newInstanceRect(int x, int y, int width, int height)
			{
				return new EOSRect(x, y, width, height);
			}
		}

		/// <summary>
		/// Decodes one raw live-view device value into a remote state, a camera state and an on/off
		/// flag, and keeps the raw value for internal use.
		/// </summary>
		public class EOSLiveViewState
		{
			private int mDeviceValue = 0;
			private int mRemoteState = EOSData.EOS_LIVEVIEW_REMOTE_STATE_OFF;
			private int mCameraState = EOSData.EOS_LIVEVIEW_CAMERA_STATE_OFF;
			private bool mIsLiveView = false;
			private int mLiveViewMode = EOSData.EOS_LIVEVIEW_MODE_NORMAL;

			public virtual int RemoteState
			{
				get
				{
					return mRemoteState;
				}
			}

			public virtual int CameraState
			{
				get
				{
					return mCameraState;
				}
			}

			public virtual bool IsLiveView
			{
				get
				{
					return mIsLiveView;
				}
			}

			internal virtual int DeviceValue
			{
				get
				{
					return mDeviceValue;
				}
			}

			/// <summary>
			/// inData must be a boxed int; unboxing any other type, including a boxed long, throws
			/// InvalidCastException.
			/// </summary>
			internal EOSLiveViewState(object inData)
			{
				mDeviceValue = (int)inData;
				// Bits are tested in priority order: FULLSIZE, then THUMSIZE, then THUMSIZE2. A
				// raw value of 6 (bits 2 and 4) yields FULLSIZE_ON, and a raw value of 1 yields
				// OFF.
				mRemoteState = (checkBit(mDeviceValue, EOS_LIVEVIEW_REMOTE_STATE_FULLSIZE_ON) ? EOS_LIVEVIEW_REMOTE_STATE_FULLSIZE_ON : (checkBit(mDeviceValue, EOS_LIVEVIEW_REMOTE_STATE_THUMSIZE_ON) ? EOS_LIVEVIEW_REMOTE_STATE_THUMSIZE_ON : (checkBit(mDeviceValue, EOS_LIVEVIEW_REMOTE_STATE_THUMSIZE2_ON) ? EOS_LIVEVIEW_REMOTE_STATE_THUMSIZE2_ON : EOS_LIVEVIEW_REMOTE_STATE_OFF)));
				// Decoded from bit 0 alone, separately from the remote bits, so a raw value of 3
				// gives camera ON and remote FULLSIZE_ON.
				mCameraState = checkBit(mDeviceValue, EOS_LIVEVIEW_CAMERA_STATE_ON) ? EOS_LIVEVIEW_CAMERA_STATE_ON : EOS_LIVEVIEW_CAMERA_STATE_OFF;
				// True for any nonzero raw value. A raw value of 1 therefore gives IsLiveView true
				// while RemoteState is OFF.
				mIsLiveView = (mDeviceValue != EOS_LIVEVIEW_REMOTE_STATE_OFF);
				// The mode does not come from the device value; it stays NORMAL until
				// setLiveViewMode changes it.
				mLiveViewMode = EOS_LIVEVIEW_MODE_NORMAL;
			}

			public virtual int getLiveViewMode()
			{
				return mLiveViewMode;
			}

			internal virtual void setLiveViewMode(int inLiveViewMode)
			{
				mLiveViewMode = inLiveViewMode;
			}
		}

		/// <summary>
		/// Focus frame information: the image area, an execute mode, and one EOSFocusPointData for
		/// each focus point reported.
		/// </summary>
		public class EOSFocusInfoData
		{
			private EOSRect mImageRect = null;

			public class EOSFocusPointData
			{
				public int mValid = 0;
				public int mSelected = 0;
				public int mJustFocus = 0;
				public EOSData.EOSRect mRect;

				/// <summary>
				/// Copies one SDK focus point, casting each field to int and turning its rectangle
				/// into a new EOSRect.
				/// </summary>
				public EOSFocusPointData(EDSDK.EdsFocusPoint focusPoint)
				{
					mJustFocus = (int)focusPoint.justFocus;
					mRect = EOSRect.newInstanceRect((int)focusPoint.rect.x, (int)focusPoint.rect.y, (int)focusPoint.rect.width, (int)focusPoint.rect.height);
					mSelected = (int)focusPoint.selected;
					mValid = (int)focusPoint.valid;
				}
			}

			private System.Collections.Generic.List<EOSFocusPointData> mFocusPoint = null;
			private int mExecuteMode = 0;

			/// <summary>
			/// Keeps the given list itself, not a copy, so later changes the caller makes to it
			/// show through getFocusPoint.
			/// </summary>
			public EOSFocusInfoData(EOSRect ImageRect, int ExecuteMode, System.Collections.Generic.List<EOSFocusPointData> FocusPoint)
			{
				mImageRect = ImageRect;
				mExecuteMode = ExecuteMode;
				mFocusPoint = FocusPoint;
			}

			/// <summary>
			/// Builds the whole object from the SDK structure: the image rectangle, the execute
			/// mode, and a new list of converted points.
			/// </summary>
			public EOSFocusInfoData(EDSDK.EdsFocusInfo edsFocusInfo)
			{
				mImageRect = EOSRect.newInstanceRect((int)edsFocusInfo.imageRect.x, (int)edsFocusInfo.imageRect.y, (int)edsFocusInfo.imageRect.width, (int)edsFocusInfo.imageRect.height);
				mExecuteMode = (int)edsFocusInfo.executeMode;
				mFocusPoint = new System.Collections.Generic.List<EOSFocusPointData>();

				// Copies entries 0 to pointNumber - 1; pointNumber must not exceed the length of
				// the focusPoint array. With pointNumber 0 the list stays empty.
				for (int index = 0; index < (long)edsFocusInfo.pointNumber; index++)
				{
					mFocusPoint.Add(new EOSFocusPointData(edsFocusInfo.focusPoint[index]));
				}
			}

			public virtual EOSRect ImageRect
			{
				get
				{
					return mImageRect;
				}
			}

			public virtual int ExecuteMode
			{
				get
				{
					return mExecuteMode;
				}
			}

			/// <summary>
			/// Returns the stored list itself, so callers can change the contents held here.
			/// </summary>
			public System.Collections.Generic.List<EOSFocusPointData> getFocusPoint()
			{
				return mFocusPoint;
			}
		}

		/// <summary>
		/// One live-view frame: its JPEG bytes together with zoom and clip rectangles, coordinate
		/// size, zoom value, focus information and power-zoom positions.
		/// </summary>
		public class EOSLiveViewData : System.IDisposable
		{
			private byte[] mByteJpeg = null;
			private EOSRect mZoomRect = null;
			private EOSRect mClipRect = null;
			private EOSSize mCoordinateSystem = null;
			private int mZoom = 0;
			private EOSFocusInfoData mFocusInfoData = null;
			private int mPzMaxPos = 0;
			private int mPzMinPos = 0;
			private int mPzCurPos = 0;

			public virtual byte[] LiveViewImage
			{
				get
				{
					return mByteJpeg;
				}
			}

			public virtual EOSData.EOSRect ZoomRect
			{
				get
				{
					return mZoomRect;
				}
			}

			public virtual EOSData.EOSRect ClipRect
			{
				get
				{
					return mClipRect;
				}
			}

			public virtual EOSData.EOSSize CoordinateSystem
			{
				get
				{
					return mCoordinateSystem;
				}
			}

			public virtual int Zoom
			{
				get
				{
					return mZoom;
				}
			}

			public virtual EOSFocusInfoData FocusInfo
			{
				get
				{
					return mFocusInfoData;
				}
			}

			public virtual int PzMaxPos
			{
				get
				{
					return mPzMaxPos;
				}
			}

			public virtual int PzMinPos
			{
				get
				{
					return mPzMinPos;
				}
			}

			public virtual int PzCurPos
			{
				get
				{
					return mPzCurPos;
				}
			}

			private static bool sIsLinkageError = false;

			internal EOSLiveViewData(byte[] lvImageData, int lvImageSize, EOSRect zoomRect, EOSRect clipRect, EOSSize coordinateSystem, int zoom, EOSFocusInfoData focusInfoData, int pzMaxPos, int pzMinPos, int pzCurPos)
			{
				mZoomRect = zoomRect;
				mClipRect = clipRect;
				mCoordinateSystem = coordinateSystem;
				mZoom = zoom;
				mFocusInfoData = focusInfoData;
				mPzMaxPos = pzMaxPos;
				mPzMinPos = pzMinPos;
				mPzCurPos = pzCurPos;

				// When lvImageData is null, LiveViewImage stays null while the other fields are
				// still set.
				if (lvImageData != null)
				{
					// Locks on the source array while copying, so the copy does not interleave
					// with other code that locks the same array.
					lock (lvImageData)
					{
						// Copies only the first lvImageSize bytes into a new array, so the caller
						// may reuse its buffer afterwards. lvImageSize must lie between 0 and
						// lvImageData.Length, or the allocation or Array.Copy throws.
						mByteJpeg = new byte[lvImageSize];
						global::System.Array.Copy(lvImageData, 0, mByteJpeg, 0, lvImageSize);
					}
				}
			}

			public void Dispose()
			{
			}
		}

		/// <summary>
		/// Pairs a camera item with its thumbnail image.
		/// </summary>
		public class EOSDownloadThumbnail
		{
			private EOSItem mItem;
			private IImage mImage;

			public virtual EOSItem Item
			{
				get
				{
					return mItem;
				}
			}

			public virtual IImage Image
			{
				get
				{
					return mImage;
				}
			}

			internal EOSDownloadThumbnail(EOSItem inItem, IImage inBitmap)
			{
				mItem = inItem;
				mImage = inBitmap;
			}
		}

		/// <summary>
		/// A custom function id together with its list of values. An instance from the public
		/// parameterless constructor has Id 0 and a null value list.
		/// </summary>
		public class EOSCustomFunction
		{
			private int mId = 0;
			private System.Collections.Generic.List<int> mValue = null;

			public EOSCustomFunction()
			{
			}

			public virtual int Id
			{
				get
				{
					return mId;
				}
			}

			public static EOSCustomFunction newInstanceCFn(int inId, System.Collections.Generic.List<int> inValue)
			{
				return new EOSCustomFunction(inId, inValue);
			}

			/// <summary>
			/// Keeps the given list by reference; getValue returns that same list.
			/// </summary>
			internal EOSCustomFunction(int inId, System.Collections.Generic.List<int> inValue)
			{
				mId = inId;
				mValue = inValue;
			}

			public System.Collections.Generic.List<int> getValue()
			{
				return mValue;
			}
		}

		/// <summary>
		/// Movie settings decoded from one packed int. The field defaults only apply until the
		/// constructor overwrites every field.
		/// </summary>
		public class EOSMovieParam
		{
			private int mMode = EOSData.EOS_MOVIE_MODE_NORMAL;
			private int mSize = EOSData.EOS_MOVIE_SIZE_1920x1080;
			private int mFramerate = EOSData.EOS_MOVIE_FRAMERATE_2398;
			private int mZoom = EOSData.EOS_MOVIE_ZOOM_OFF;
			private int mStructure = EOSData.EOS_MOVIE_STRUCTURE_ALLI;
			private int mContainer = EOSData.EOS_MOVIE_CONTAINER_MOV;
			private int mQuality = EOSData.EOS_MOVIE_TYPE_NORMAL_15;

			public virtual int Mode
			{
				get
				{
					return mMode;
				}
			}

			public virtual int Zoom
			{
				get
				{
					return mZoom;
				}
			}

			public virtual int Size
			{
				get
				{
					return mSize;
				}
			}

			public virtual int Framerate
			{
				get
				{
					return mFramerate;
				}
			}

			public virtual int Structure
			{
				get
				{
					return mStructure;
				}
			}

			public virtual int Container
			{
				get
				{
					return mContainer;
				}
			}

			public virtual int Quality
			{
				get
				{
					return mQuality;
				}
			}

			/// <summary>
			/// Bit layout: mode 24-31, zoom 20-23, size 16-19, container 12-15, frame rate 8-11,
			/// structure 4-7, quality 0-3. For example, 0x0C23153C decodes to mode 12 (ZOOM), zoom
			/// 2, size 3 (4096x2160), container 1 (MP4), frame rate 5, structure 3 (IPB) and
			/// quality 12.
			/// </summary>
			internal EOSMovieParam(int intValue)
			{
				// The mask needs unchecked because 0xFF000000 does not fit in an int. Because the
				// masked value is a signed int, >> is arithmetic: a top byte of 0x80 or more gives
				// a negative mode, so 0x80000000 yields -128.
				mMode = (intValue & unchecked((int)0xFF000000)) >> 24;
				mZoom = (intValue & 0x00F00000) >> 20;
				mSize = (intValue & 0x000F0000) >> 16;
				mContainer = (intValue & 0x0000F000) >> 12;
				mFramerate = (intValue & 0x00000F00) >> 8;
				mStructure = (intValue & 0x000000F0) >> 4;
				mQuality = (intValue & 0x0000000F);
			}
		}

		/// <summary>
		/// Container for a raw pass-through command. The caller sets the operation code, the
		/// parameter count, up to four parameters, the next phase and the data buffers; internal
		/// code reads those through the internal getters and stores the response code and output
		/// parameters through the internal setters.
		/// </summary>
		public class EOSPassThrough
		{
			private int mInOperationCode;
			private int mInNumParams;
			private int mInPtpNextPhase;
			private int[] mInParams;
			private int mOutResponseCode;
			private int[] mOutParams;
			private sbyte[] mInOutReadData;
			private sbyte[] mInWriteData;

			public virtual sbyte[] InOutReadData
			{
				get
				{
					return mInOutReadData;
				}
				set
				{
					this.mInOutReadData = value;
				}
			}

			public virtual sbyte[] InWriteData
			{
				get
				{
					return mInWriteData;
				}
				set
				{
					this.mInWriteData = value;
				}
			}

			public static EOSPassThrough newInstance()
			{
				return new EOSPassThrough();
			}

			internal EOSPassThrough()
			{
				mInOperationCode = 0;
				mInNumParams = 0;
				mInPtpNextPhase = EOSData.EOS_PASS_THROUGH_NextPhase_NoData;
				// Both parameter arrays have exactly four slots, matching the numbered setters and
				// getters for indexes 0 to 3.
				mInParams = new int[4]; ;
				mOutResponseCode = 0;
				mOutParams = new int[4]; ;

				// Both data buffers stay null until the caller sets them through the properties.
				mInOutReadData = null;
				mInWriteData = null;
			}

			public virtual void setInOperationCode(int inOperationCode)
			{
				mInOperationCode = inOperationCode;
			}

			/// <summary>
			/// The count is stored as given; it does not change which of the four slots hold
			/// values.
			/// </summary>
			public virtual void setInNumParams(int inNumParams)
			{
				mInNumParams = inNumParams;
			}

			public virtual void setInPtpNextPhase(int inPtpNextPhase)
			{
				mInPtpNextPhase = inPtpNextPhase;
			}

			public virtual void setInParameter1(int inParameter1)
			{
				mInParams[0] = inParameter1;
			}

			public virtual void setInParameter2(int inParameter2)
			{
				mInParams[1] = inParameter2;
			}

			public virtual void setInParameter3(int inParameter3)
			{
				mInParams[2] = inParameter3;
			}

			public virtual void setInParameter4(int inParameter4)
			{
				mInParams[3] = inParameter4;
			}

			/// <summary>
			/// Returns 0, like each output parameter, until internal code has written a response.
			/// </summary>
			public virtual int getOutResponseCode()
			{
				return mOutResponseCode;
			}

			public virtual int getOutParameter1()
			{
				return mOutParams[0];
			}

			public virtual int getOutParameter2()
			{
				return mOutParams[1];
			}

			public virtual int getOutParameter3()
			{
				return mOutParams[2];
			}

			public virtual int getOutParameter4()
			{
				return mOutParams[3];
			}

			// SDK internal method
			internal virtual int getInOperationCode()
			{
				return mInOperationCode;
			}

			internal virtual int getInNumParams()
			{
				return mInNumParams;
			}

			internal virtual int getInPtpNextPhase()
			{
				return mInPtpNextPhase;
			}

			internal virtual int getInParameter1()
			{
				return mInParams[0];
			}

			internal virtual int getInParameter2()
			{
				return mInParams[1];
			}

			internal virtual int getInParameter3()
			{
				return mInParams[2];
			}

			internal virtual int getInParameter4()
			{
				return mInParams[3];
			}

			/// <summary>
			/// Internal side of the exchange: these setters write the results that the public
			/// getters return.
			/// </summary>
			internal virtual void setOutResponseCode(int outResponseCode)
			{
				mOutResponseCode = outResponseCode;
			}

			internal virtual void setOutParameter1(int outParameter1)
			{
				mOutParams[0] = outParameter1;
			}

			internal virtual void setOutParameter2(int outParameter2)
			{
				mOutParams[1] = outParameter2;
			}

			internal virtual void setOutParameter3(int outParameter3)
			{
				mOutParams[2] = outParameter3;
			}

			internal virtual void setOutParameter4(int outParameter4)
			{
				mOutParams[3] = outParameter4;
			}
		}

		/// <summary>
		/// Import settings: resize size, resize quality and the items to import. An instance from
		/// the public constructor has zeros and a null item list.
		/// </summary>
		public class EOSImportData
		{
			private int mResizeSize = 0;
			private int mResizeQuality = 0;
			private System.Collections.Generic.List<EOSItem> mItemList = null;

			public EOSImportData()
			{
				InitBlock();
			}

			private void InitBlock()
			{
			}

			public virtual int ResizeSize
			{
				get
				{
					return mResizeSize;
				}
			}

			public virtual int ResizeQuality
			{
				get
				{
					return mResizeQuality;
				}
			}

			/// <summary>
			/// Keeps the item list by reference; getItemList returns that same list.
			/// </summary>
			internal EOSImportData(int resizeSize, int resizeQuality, System.Collections.Generic.List<EOSItem> itemList)
			{
				mResizeSize = resizeSize;
				mResizeQuality = resizeQuality;
				mItemList = itemList;
			}

			public System.Collections.Generic.List<EOSItem> getItemList()
			{
				return mItemList;
			}
		}

		/// <summary>
		/// Mutable holder for a version and two strings, all settable after construction.
		/// </summary>
		public class EOSNfcData
		{
			private int mVersion;
			private string mAAR;
			private string mURI;

			public virtual int Version
			{
				get
				{
					return mVersion;
				}
				set
				{
					mVersion = value;
				}
			}

			public virtual string AAR
			{
				get
				{
					return mAAR;
				}
				set
				{
					mAAR = value;
				}
			}

			public virtual string URI
			{
				get
				{
					return mURI;
				}
				set
				{
					mURI = value;
				}
			}

			internal EOSNfcData(int version, string aar, string uri)
			{
				mVersion = version;
				mAAR = aar;
				mURI = uri;
			}
		}

		/// <summary>
		/// Up to three hardware addresses taken from one byte array: bytes 0-5, 6-11 and 12-17.
		/// Each formatted string stays empty until setMacAddress fills it.
		/// </summary>
		public class EOSMacAddressData
		{
			private byte[] mMacAddress = null;
			private string mStrMacAddress = "";
			private string mStrMacAddressWft = "";
			private string mStrMacAddressEthernet = "";

			internal EOSMacAddressData()
			{
			}

			internal EOSMacAddressData(byte[] data)
			{
				setMacAddress(data);
			}

			/// <summary>
			/// data must not be null, since its Length is read. Six or more bytes fill the first
			/// string; more than six bytes need at least 18, because indexes up to 17 are read.
			/// </summary>
			public void setMacAddress(byte[] data)
			{
				// Stores the array by reference. A later call with a shorter array leaves the
				// second and third strings at their previous values.
				mMacAddress = data;
				if (mMacAddress.Length >= 6)
				{
					// X2 writes each byte as two uppercase hex digits separated by colons, so the
					// value 10 becomes "0A".
					mStrMacAddress = string.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}", mMacAddress[0] & 0xff, mMacAddress[1] & 0xff, mMacAddress[2] & 0xff, mMacAddress[3] & 0xff, mMacAddress[4] & 0xff, mMacAddress[5] & 0xff);
				}
				if (mMacAddress.Length > 6)
				{
					mStrMacAddressWft = string.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}", mMacAddress[6] & 0xff, mMacAddress[7] & 0xff, mMacAddress[8] & 0xff, mMacAddress[9] & 0xff, mMacAddress[10] & 0xff, mMacAddress[11] & 0xff);
					mStrMacAddressEthernet = string.Format("{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}", mMacAddress[12] & 0xff, mMacAddress[13] & 0xff, mMacAddress[14] & 0xff, mMacAddress[15] & 0xff, mMacAddress[16] & 0xff, mMacAddress[17] & 0xff);
				}
			}

			public string MacAddress
			{
				get
				{
					return mStrMacAddress;
				}
			}

			public string MacAddressWft
			{
				get
				{
					return mStrMacAddressWft;
				}
			}

			public string MacAddressEthernet
			{
				get
				{
					return mStrMacAddressEthernet;
				}
			}
		}

		/// <summary>
		/// Event data for a camera mode change: the new mode and a reason code, both fixed at
		/// construction.
		/// </summary>
		public class DCChangeCameraModeData
		{
			private int mMode;
			private int mReason;

			public virtual int Mode
			{
				get
				{
					return mMode;
				}
			}

			public virtual int Reason
			{
				get
				{
					return mReason;
				}
			}

			internal DCChangeCameraModeData(int mode, int reason)
			{
				mMode = mode;
				mReason = reason;
			}
		}

		/// <summary>
		/// GPS tagging request for one object: its internal ID, the UTC capture time, and an NMEA
		/// string that stays null until set.
		/// </summary>
		public class EOSGpsTagObject
		{
			private int mObjectID;
			private System.DateTime mUtcCaptureDate;
			private string mNmeaGpsValue;

			internal virtual int ObjectID
			{
				get
				{
					return mObjectID;
				}
			}

			public virtual System.DateTime UtcCaptureDate
			{
				get
				{
					return mUtcCaptureDate;
				}
			}

			public virtual string NmeaGpsStringValue
			{
				get
				{
					return mNmeaGpsValue;
				}
				set
				{
					mNmeaGpsValue = value;
				}
			}


			internal EOSGpsTagObject(int inObjectID, System.DateTime inDate)
			{
				mObjectID = inObjectID;
				mUtcCaptureDate = inDate;
			}
		}

		/// <summary>
		/// Transcode progress report: a percent, a status and the item being transcoded. Only the
		/// item can be replaced after construction, through setTranscodeItem.
		/// </summary>
		public class DCTrascodeProgress
		{
			private EOSItem mTranscodeItem;
			private int mPercent;
			private int mStatus;

			public virtual int Percent
			{
				get
				{
					return mPercent;
				}
			}

			public virtual int Status
			{
				get
				{
					return mStatus;
				}
			}

			internal DCTrascodeProgress(EOSItem inItem, int inPercent, int inStatus)
			{
				mTranscodeItem = inItem;
				mPercent = inPercent;
				mStatus = inStatus;
			}

			internal virtual void setTranscodeItem(EOSItem inItem)
			{
				mTranscodeItem = inItem;
			}

			public virtual EOSItem getTranscodeItem()
			{
				return mTranscodeItem;
			}
		}

		/// <summary>
		/// BLE pairing request: a reason code and an address held as a long.
		/// </summary>
		public class EOSBlePairingRequest
		{
			private int mReason;
			private long mAddress;

			public virtual long Address
			{
				get
				{
					return mAddress;
				}
			}

			public virtual int Reason
			{
				get
				{
					return mReason;
				}
			}

			internal EOSBlePairingRequest(int reason, long address)
			{
				mReason = reason;
				mAddress = address;
			}
		}

		/// <summary>
		/// One image option: a quality code with a new EOSSize built from width and height.
		/// </summary>
		public class EOSAbailableImageData
		{
			private int mImageQuality;
			private EOSData.EOSSize mImageSize;

			public virtual int ImageQuality
			{
				get
				{
					return mImageQuality;
				}
			}

			public virtual EOSData.EOSSize ImageSize
			{
				get
				{
					return mImageSize;
				}
			}

			internal EOSAbailableImageData(int inImageQuality, int inWidth, int inHeight)
			{
				mImageQuality = inImageQuality;
				mImageSize = EOSData.EOSSize.newInstanceSize(inWidth, inHeight);
			}
		}
	}

}
