namespace com.selnevel.eos
{
	/// <summary>
	/// An error is a type plus an integer ID, and callers compare only the ID. throwIfSDKError_
	/// tags raw SDK results as INTERNAL, while the shared instances below use SDK.
	/// </summary>
	public class EOSError
	{
		public enum ErrorType
		{
			EOS_ERR_TYPE_SDK,
			EOS_ERR_TYPE_CAMERA,
			EOS_ERR_TYPE_INTERNAL
		}
		/// <summary>
		/// An ID of 0 (EOS_ERR_OK) means success for every type.
		/// </summary>
		public virtual int ErrorID
		{
			get
			{
				return mErrorID;
			}
			
		}
		
		public const int EOS_ERR_OK = 0;
		/// <summary>
		/// Values with the 0x10000000 bit stay apart from the small raw codes further down.
		/// 0x100000FF is the ID behind UNKNOWNERROR.
		/// </summary>
		public const int EOS_ERR_INVALID_PARAMETER = 0x10000001;
		public const int EOS_ERR_MEM_ALLOC_FAILED = 0x10000010;
		public const int EOS_ERR_BADSEQUENCE = 0x10000011;
		public const int EOS_ERR_UNKNOWN = 0x100000FF;
		public const int EOS_ERR_NO_INITIALIZED_SDK = 0x10000101;
		public const int EOS_ERR_CAMERA_CONNECTION = 0x10000102;
		public const int EOS_ERR_INVALID_CAMERA_PARAMETER = 0x10000103;
		public const int EOS_ERR_NOTSUPPORT_CAMERA_CONNECTION = 0x10000104;
		
		public const int EOS_ERR_OPERATED_DISCONNECT_CAMERA = 0x10000201;
		public const int EOS_ERR_INIT_DATABASE_NOT_EXSIST_TARGET = 0x10000202;
		public const int EOS_ERR_INVALID_ITEM_PARAMETER = 0x10000203;
		public const int EOS_ERR_DOWNLOADING_SAME_ITEM = 0x10000204;
		/// <summary>
		/// The download commands report a raw not-found result under this ID, not as
		/// file-not-found.
		/// </summary>
		public const int EOS_ERR_DOWNLOAD_FAILED_AT_MOBILE_STRAGE_FULL = 0x10000205;
		public const int EOS_ERR_DOWNLOAD_USER_CANCELED = 0x10000206;
		public const int EOS_ERR_COMMAND_CANCELED = 0x10000207;
		public const int EOS_ERR_RESIZE_OTHER_CAMERA_ITEM = 0x10000208;
		public const int EOS_ERR_RESIZE_TO_SMALL_ITEM = 0x10000209;
		public const int EOS_ERR_RATING_OTHER_CAMERA_ITEM = 0x1000020A;
		public const int EOS_ERR_REQEST_DOWNLOAD_NOT_CR2_ITEM = 0x1000020B;
		public const int EOS_ERR_DELETE_REQEST_DELETED_ITEM = 0x1000020C;
		public const int EOS_ERR_DOWNLOAD_REQEST_NOTSUPPORT_ITEM = 0x1000020D;
		public const int EOS_ERR_REQEST_ALREADY_AF_ON = 0x1000020E;
		public const int EOS_ERR_RESIZE_REQUEST_SUSPENDED = 0x1000020F;
		
		
		public const int EOS_ERR_OPERATED_NOT_EXIST_TARGET = 0x10000301;
		public const int EOS_ERR_LOG_SETTING = 0x10000401;
		public const int EOS_ERR_FILE_CREATE_FAILURE = 0x10000402;
		
		/// <summary>
		/// These small values are matched against raw SDK results carried in INTERNAL errors. For
		/// example, the download commands test ErrorID against EOS_ERR_FILE_NOT_FOUND (0x22).
		/// </summary>
		public const int EOS_ERR_INTERBAL_ERROR = 2;
		public const int EOS_ERR_OPERATION_CANCELLED = 5;
		public const int EOS_ERR_NOT_SUPPORTED = 7;
		public const int EOS_ERR_DEVICE_NOT_FOUND = 128; //System OCC error. An attempt was made to open a device that was not recognized.
		public const int EOS_ERR_DEVICE_BUSY = 129; //System OCC error. A call to the function cannot be completed because of current camera operations.
		public const int EOS_ERR_DEVICE_EMERGENCY = 131; //System OCC error. An attempt was made to open a device that was not recognized by OCC.
		public const int EOS_ERR_DEVICE_DISK_ERROR = 136; //System OCC error. There is a problem with the camera memory card.
		public const int EOS_ERR_DEVICE_NOT_RELEASED = 141; //System OCC error. It is necessary to cancel (EdsCloseSession) devices by using the function all objects under the device becomes invalid.
		public const int EOS_ERR_TAKE_PICTURE_AF_NG = 0x00008D01; //Indicates that an error occurred with the autofocus when attempting to take a picture.
		public const int EOS_ERR_TAKE_PICTURE_RESERVED = 0x00008D02; //Indicates that taking a picture is disabled because there is no reserve of the appropriate.
		public const int EOS_ERR_TAKE_PICTURE_MIRROR_UP_NG = 0x00008D03; //Indicates that an error occured with mirror lock-up when attempting to take a picture.
		public const int EOS_ERR_TAKE_PICTURE_SENSOR_CLEANING_NG = 0x00008D04; //Indicates that an error occurred with sensor cleaning when attempting to take a picture.
		public const int EOS_ERR_TAKE_PICTURE_SILENCE_NG = 0x00008D05; //Indicates that an error occurred with the silent shutter when attempting to take a picture.
		public const int EOS_ERR_TAKE_PICTURE_NO_CARD_NG = 0x00008D06; //Indicates that no memory card is inserted.
		public const int EOS_ERR_TAKE_PICTURE_CARD_NG = 0x00008D07; //Indicates that a memory card cannot be recorded on when attempting to take a picture.
		public const int EOS_ERR_TAKE_PICTURE_CARD_PROTECT_NG = 0x00008D08; //Indicates that the memory card is write protected and a picture cannot be recorded on it.
		public const int EOS_ERR_TAKE_PICTURE_MOVIE_CROP_NG = 0x00008D09; //Indicates that an error occurred while processing a movie when attempting to take a picture.
		public const int EOS_ERR_TAKE_PICTURE_STOROBO_CHARGE_NG = 0x00008D0A; //Indicates that the strobe is charging when attempting to take a picture.
		
		/// <summary>
		/// Decimal and hex are mixed in this group: 80 is 0x50, so PROPERTIES_UNAVAILABLE and
		/// PROPERTIES_MISMATCH (0x51) are consecutive, and 100 is 0x64.
		/// </summary>
		public const int EOS_ERR_FILE_PERMISSION_ERROR = 0x29; //File cannot be accessed due to write protection or to permissions for a device, directory, or file
		public const int EOS_ERR_PROPERTIES_UNAVAILABLE = 80; //System OCC error. The properties for the object cannot be acquired.
		public const int EOS_ERR_PROPERTIES_MISMATCH = 0x51; //System OCC error. An attempt was made to set a readonly property.
		public const int EOS_ERR_INVALID_LENGTH = 100; //System OCC error. Specified buffer size is insufficient.
		public const int EOS_ERR_FILE_IO_ERROR = 0x20; //Input/output error on camera memory card
		public const int EOS_ERR_FILE_NOT_FOUND = 0x22;
		public const int EOS_ERR_FILE_DISK_FULL_ERROR = 0x2A; //Camera memory card is full
		public const int EOS_ERR_FILE_FORMAT_UNRECOGNIZED = 0x2C; //System OCC error. It is necessary to format the camera memory card.
		public const int EOS_ERR_LOW_BATTERY = 0xA001; //Indicates that the camera battery level is too low when attempting to take a picture.
		public const int EOS_ERR_OBJECT_NOTREADY = 0xA002;
		public const int EOS_ERR_CANNOT_MAKE_OBJECT = 0xA004;
		/// <summary>
		/// The thumbnail command answers this ID by setting WaitUntilDone, not by remapping it.
		/// </summary>
		public const int EOS_ERR_MEMORYSTATUS_NOTREADY = 0xA006;
		public const int EOS_ERR_OPERATIONFAILED = 0xE00E; //The camera refused the operation, e.g. reading a setting slot that holds no data.
		
		//internal SDK error 
		public const int EOS_ERR_INVALID_POINTER = 0x00000062;
		public const int EOS_ERR_INVALID_FN_POINTER = 0x00000065;
		
		
		/// <summary>
		/// These are shared instances, so code must assign them and never modify them. NOERR has ID
		/// 0 and SDK type.
		/// </summary>
		internal static readonly EOSError NOERR = new EOSError();
		internal static readonly EOSError PARAMERROR = new EOSError(ErrorType.EOS_ERR_TYPE_SDK, EOS_ERR_INVALID_PARAMETER);
		internal static readonly EOSError MEMORYERROR = new EOSError(ErrorType.EOS_ERR_TYPE_SDK, EOS_ERR_MEM_ALLOC_FAILED);
		internal static readonly EOSError SEQUENCEERROR = new EOSError(ErrorType.EOS_ERR_TYPE_SDK, EOS_ERR_BADSEQUENCE);
		
		internal static readonly EOSError NOTCONNECTEDERROR = new EOSError(ErrorType.EOS_ERR_TYPE_SDK, EOS_ERR_OPERATED_DISCONNECT_CAMERA);
		internal static readonly EOSError UNKNOWNERROR = new EOSError(ErrorType.EOS_ERR_TYPE_SDK, EOS_ERR_UNKNOWN);
		/// <summary>
		/// This reuses the small raw ID 7 but carries the SDK type.
		/// </summary>
		internal static readonly EOSError NOTSUPPORTED = new EOSError(ErrorType.EOS_ERR_TYPE_SDK, EOS_ERR_NOT_SUPPORTED);
		
		/// <summary>
		/// The default constructor builds a success value: SDK type, ID 0.
		/// </summary>
		internal EOSError()
		{
			mErrorType = ErrorType.EOS_ERR_TYPE_SDK;
			mErrorID = 0;
		}
		internal EOSError(ErrorType inErrorType, int inErrorID)
		{
			mErrorType = inErrorType;
			mErrorID = inErrorID;
		}
		
		public virtual ErrorType getErrorType()
		{
			return mErrorType;
		}
		
		private ErrorType mErrorType;
		private int mErrorID;
	}
}
