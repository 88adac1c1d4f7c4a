/*
 * Declares the event delegate types the program raises and the enumerations it uses for command
 * identifiers, camera custom-function codes, date settings, object events and communication
 * protocols. Every delegate except GetPixelSizeHandler takes a sender and a matching event-args
 * type; because each delegate is its own type, a handler of one cannot be assigned to another even
 * where the argument types agree. Every enum member has an explicit value, so the numbers, not the
 * declaration order, carry the meaning for any code that stores or exchanges them.
 */
namespace BellaLin {
	#region EventHandler
	/// <summary>
	/// The size is passed by ref so a handler can write its answer back into the caller's variable;
	/// with several handlers attached, each sees the value left by the one before, and the caller
	/// reads the last write.
	/// </summary>
	public delegate void GetPixelSizeHandler( ref System.Drawing.Size size );
	#endregion

	#region delegator
	public delegate void LVDispUserMessageHandler (object sender, LVDispUserMessageArgs		e);
	public delegate void ColorEventHandler        (object sender, ColorEventArgs				e);
	public delegate void DelayEventHandler		  (object sender, DelayEventArgs		e);
	public delegate void FramePointEventHandler		  (object sender, FramePointEventArgs		e);
	public delegate void ProgressEventHandler	  (object sender, ProgressEventArgs	    e);
	public delegate void BulbExposureTimeEventHandler	  (object sender, BulbExposureTimeEventArgs	e);
	public delegate void CtgInfoEventHandler	  (object sender, CtgInfoEventArgs	e);
	/// <summary>
	/// Unlike its neighbours, the argument type here is TetherEventArgs rather than a type named
	/// after the event.
	/// </summary>
	public delegate void DataReceivedEventHandler	  (object sender, TetherEventArgs	e);
	public delegate void DispInfoChangedEventHandler	  (object sender, DispInfoChangedEventArgs	e);
	public delegate void DownloadEventHandler	  (object sender, DownloadEventArgs	e);
	public delegate void DownloadStartEventHandler	  (object sender, DownloadStartEventArgs	e);
	public delegate void ErrorEventHandler	  (object sender, ErrorEventArgs	e);
	public delegate void EuIfEventHandler	  (object sender, EuIfEventArgs	e);
	public delegate void EvfImageEventHandler	  (object sender, EvfImageEventArgs	e);
	public delegate void FileDetectedEventHandler	  (object sender, FileDetectedEventArgs	e);
	public delegate void LVWhiteBalanceChangeEventHandler	  (object sender, LVWhiteBalanceChangeEventArgs	e);
	public delegate void ObjectEventHandler	  (object sender, ObjectEventArgs	e);
	public delegate void ObjectItemInfoListHandler	  (object sender, ObjectItemInfoListArgs	e);
	public delegate void OverlayImageEventHandler	  (object sender, OverlayImageEventArgs	e);
	public delegate void PZActionEventHandler	  (object sender, PZActionEventArgs	e);
	/// <summary>
	/// Inside namespace BellaLin, this name binds to the delegate declared here before any
	/// same-named type brought in by a using directive. The same holds for ErrorEventHandler.
	/// Qualify the name to reach the System.ComponentModel or System.IO type.
	/// </summary>
	public delegate void PropertyChangedEventHandler	  (object sender, PropertyChangedEventArgs	e);
	public delegate void PropertyDescChangedEventHandler	  (object sender, PropertyDescChangedEventArgs	e);
	public delegate void PropertyDescExChangedEventHandler	  (object sender, PropertyDescExChangedEventArgs	e);
	#endregion

	#region tether /  notify

	/// <summary>
	/// Member values run from 0 to 12 without gaps; None is also what an unset field of this type
	/// holds, since an enum defaults to 0.
	/// </summary>
	public enum CommandType:int {
		/// <summary> なし </summary>
		None = 0,
		/// <summary> Download commandId </summary>
		Download = 1,
		/// <summary> DownloadEvf commandId </summary>
		DownloadEvf = 2,
		/// <summary> UILock commandId </summary>
		UILock	= 3,
		/// <summary> TakePicture commandId </summary>
		TakePicture = 4,
		/// <summary> GetProperty commandId </summary>
		GetProperty = 5,
		/// <summary> GetVolumeInfo commandId </summary>
		GetVolumeInfo = 6,
		/// <summary> DirectoryObject commandId </summary>
		DirectoryObject = 7,
		/// <summary> ReleaseSwitch commandId </summary>
		ReleaseSwitch = 8,
		/// <summary> SetProperty commandId </summary>
		SetProperty = 9,
		/// <summary> GetCtgInfo commandId </summary>
		GetCtgInfo = 10,
		/// <summary> GetDispInfo commandId </summary>
		GetDispInfo =11,
		/// <summary> GetPropertyDesc commandId </summary>
		GetPropertyDesc = 12,
	}

	#endregion 

	#region camera
	/// <summary>
	/// Item codes put a category in the high byte and an index in the low byte:
	/// HIGHLIGHT_TONE_PRIORITY 0x203 is MASK_IMAGE 0x200 plus 3. The masks are not single bits,
	/// because MASK_FLASHEXP 0x300 equals MASK_EXPOSURE | MASK_IMAGE. To find a code's category,
	/// compare code &amp; 0xFF00 for equality with a mask; a test such as (0x305 &amp;
	/// MASK_EXPOSURE) != 0 is true even though 0x305 is a flash code.
	/// </summary>
	public enum CFnEx:int {
		/// <summary>
		/// Group numbers 1 to 4 form a separate small range that overlaps no mask or item code,
		/// since those all lie at 0x100 and above.
		/// </summary>
		GROUP_EXPOSURE = 1,
		GROUP_IMAGE_FLASH_DISP = 2,
		GROUP_AF_DRIVE = 3,
		GROUP_OPERATION_OTHERS = 4,
		MASK_EXPOSURE = 0x100,
		MASK_IMAGE = 0x200,
		MASK_FLASHEXP = 0x300,
		MASK_DISP = 0x400,
		MASK_AF = 0x500,
		MASK_DRIVE = 0x600,
		MASK_OPERATION = 0x700,
		MASK_OTHERS = 0x800,
		EXPOSURE_LEVEL_INCREMENTS = 0x101,
		ISOSPEED_SETTING_INCREMENTS = 0x102,
		SET_ISO_SPEED_RANGE = 0x103,
		BRACKETING_AUTO_CANCEL = 0x104,
		BRACKETING_SEQUENCE = 0x105,
		NUMBER_OF_BRACKETED_SHOTS = 0x106,
		SPOT_METER_LINK_TO_AF_POINT = 0x107,
		SAFETY_SHIFT = 0x108,
		SELECT_USABLE_SHOOTING_MODES = 0x109,
		SELECT_USABLE_METERING_MODES = 0x10A,
		EXPOSURE_MODE_IN_MANUAL_EXPO = 0x10B,
		SET_SHUTTER_SPEED_RANGE = 0x10C,
		SET_APERTURE_VALUE_RANGE = 0x10D,
		APPLY_SHOOTING_METERING_MODE = 0x10E,
		FLASH_SYNC_SPEED_IN_AV_MODE = 0x10F,
		EXPOSURE_STANDARD_ADJUSTMENT = 0x110,
		FLASH_EXPO_STANDARD_ADJUST = 0x111,
		SAME_EXPO_FOR_NEW_APERTURE = 0x112,
		EXPOSURE_AUTO_CANCEL = 0x113,
		AFTER_AF_SETTING_AE_LOCK = 0x114,
		LONG_EXP_NOISE_REDUCTION = 0x201,
		HIGH_ISO_SPEED_NOISE_REDUCTION = 0x202,
		HIGHLIGHT_TONE_PRIORITY = 0x203,
		IMAGE_BRIGHTNESS_AUTO_CORR = 0x204,
		/// <summary>
		/// The low byte 4 here is also used by IMAGE_BRIGHTNESS_AUTO_CORR 0x204, so only the full
		/// value identifies an item.
		/// </summary>
		ETTL_II_FLASH_METERING = 0x304,
		SHUTTER_CURTAIN_SYNC = 0x305,
		FLASH_FIRING = 0x306,
		VIEWFINDER_INFO_DURING_EXP = 0x407,
		LCD_PANEL_ILLUMI_DURING_BULB = 0x408,
		INFO_BUTTON_WHEN_SHOOTING = 0x409,
		WARNINGS_IN_VIEWFINDER = 0x40A,
		LV_SHOOTING_AREA_DISPLAY = 0x40B,
		LV_SHOOTING_RANGE = 0x40C,
		USM_LENS_ELECTRONIC_MF = 0x501,
		AI_SERVO_TRACKING_SENSITIVITY = 0x502,
		AI_SERVO_1ST_2ND_IMG_PRIORITY = 0x503,
		AI_SERVO_AF_TRACKING_METHOD = 0x504,
		LENS_DRIVE_WHEN_AF_IMPOSSIBLE = 0x505,
		LENS_AF_STOP_BUTTON_FUNCTION = 0x506,
		AF_MICROADJUSTMENT = 0x507,
		AF_EXPANSION_WSELECTED_PT = 0x508,
		SELECTABLE_AF_POINT = 0x509,
		AF_POINT_AUTO_SELECTION = 0x50A,
		SWITCH_TO_REGISTERED_AF_POINT = 0x50B,
		AF_POINT_DISPLAY_DURING_FOCUS = 0x50C,
		AF_POINT_BRIGHTNESS = 0x50D,
		AF_ASSIST_BEAM_FIRING = 0x50E,
		AF_FLAME_SELECT_METHOD = 0x50F,
		DISPLAY_SUPERIMPOSE = 0x510,
		AF_DURING_LIVE_VIEW_SHOOTING = 0x511,
		SELECT_AF_AREA_SELEC_MODE = 0x512,
		MANUAL_AF_PT_SELECT_PATTERN = 0x513,
		DISPLAY_AF_POINTS_POSITION = 0x514,
		FOCUS_CONFIRMATION_IN_MF = 0x515,
		ORIENTATION_LINKED_AF_POINT = 0x516,
		MULTI_CONTROLLER_WHILE_METER = 0x517,
		ACCELE_DECEL_TRACKING = 0x518,
		AI_SERVO_1ST_IMAGE_PRIORITY = 0x519,
		AI_SERVO_2ND_IMAGE_PRIORITY = 0x51A,
		AF_AREA_SELECTION_METHOD = 0x51B,
		AUTO_AF_PT_SEL_EOS_ITR_AF = 0x51C,
		VF_DISPLAY_ILLUMINATION = 0x51D,
		INITIAL_AFPT_AI_SERVO_AF = 0x51E,
		/// <summary>
		/// Low bytes do not always start at 1 within a category; the first drive code is 0x60F, so
		/// an item's code cannot be found by counting members.
		/// </summary>
		MIRROR_LOCKUP = 0x60F,
		CONTINUOUS_SHOOTING_SPEED = 0x610,
		LIMIT_CONTINUOUS_COUNT = 0x611,
		RESTRICT_DRIVE_MODES = 0x612,
		SHUTTER_BUTTON_AF_ON_BUTTON = 0x701,
		AF_ON_AE_LOCK_BUTTON_SWITCH = 0x702,
		QUICK_CONTROL_DIAL_IN_METER = 0x703,
		SET_BUTTON_WHEN_SHOOTING = 0x704,
		TV_AV_SETTING_FOR_MANUAL_EXP = 0x705,
		DIAL_DIRECTION_DURING_TV_AV = 0x706,
		AV_SETTING_WITHOUT_LENS = 0x707,
		WB_MEDIA_IMAGE_SIZE_SETTING = 0x708,
		PROTECT_MIC_BUTTON_FUNCTION = 0x709,
		BUTTON_FUNCTION_WHEN_SUB_OFF = 0x70A,
		FUNCTION_BUTTON_SETTING = 0x70B,
		CUSTOM_CONTROLS = 0x70C,
		START_MOVIE_SHOOTING = 0x70D,
		POPUP_BUTTON_SETTING = 0x70E,
		MULTI_FUNCTION_LOCK = 0x70F,
		DOWN_BUTTON_WHEN_SHOOTING = 0x710,
		NON_LENS_RELEASE = 0x711,
		FOCUSING_SCREEN = 0x80B,
		TIMER_LENGTH_FOR_TIMER = 0x80C,
		SHORTENED_RELEASE_TIME_LAG = 0x80D,
		ADD_ASPECT_RATIO_INFORMATION = 0x80E,
		ADD_ORIGINAL_DECISION_DATA = 0x80F,
		LIVE_VIEW_EXPOSURE_SIMULATION = 0x810,
		LCD_DISPLAY_WHEN_POWER_ON = 0x811,
		MEMO_AUDIO_QUALITY = 0x812,
		DEFAULT_ERASE_OPTION = 0x813,
		RETRACT_LENS_ON_POWER_OFF = 0x814,
		ADD_IPTC_INFORMATION = 0x815,
	}

	/// <summary> 日付書式 </summary>
	public enum DateFormatType:uint {
		YYYY_MM_DD = 0,
		YY_MM_DD = 1,
		// Names the preferences use: L is the four-digit year.
		LOCAL_FORMAT_L = YYYY_MM_DD,
		/// <summary>
		/// These aliases share values with the members above, so ToString or Enum.GetName on the
		/// value 1 may return either YY_MM_DD or LOCAL_FORMAT; do not compare the returned name
		/// with a fixed string.
		/// </summary>
		LOCAL_FORMAT = YY_MM_DD,
	}

	/// <summary> 日付の並び順 </summary>
	public enum DateOrderType:uint {
		/// <summary>
		/// Zero, and so the value of an unset field, is year-month-day.
		/// </summary>
		YEAR_MONTH_DAY = 0,
		MONTH_DAY_YEAR = 1,
		DAY_MONTH_YEAR = 2,
	}

	/// <summary> オブジェクトイベント </summary>
	public enum ObjectItemEvent:uint {
		/// <summary>
		/// Codes lie in 0x201 to 0x207 plus 0x20C and 0x20D, declared out of numeric order. 0x208
		/// to 0x20B, and any other number, can still be cast to this type but match no member, so a
		/// switch over such a value falls through to its default branch.
		/// </summary>
		Non = 0,
		Removed = 0x205,
		Update = 0x203,
		Created = 0x204,
		InfoChanged = 0x206,
		ContentChanged = 0x207,
		VolumeInfoChanged = 0x201,
		VolumeUpdate = 0x202,
		VolumeAdded = 0x20C,
		VolumeRemoved = 0x20D,
	}

	/// <summary> 通信プロトコル </summary>
	internal enum Protocol:int {
		/// <summary>
		/// RAPI is 0 and therefore the value of any Protocol field left unassigned.
		/// </summary>
		RAPI = 0,
		DCPPTP = 1,
		EOSPTP = 2,
	}
	#endregion

}
