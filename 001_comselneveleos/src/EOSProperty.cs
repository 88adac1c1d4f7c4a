/*
 * Holds one camera property as an ID, a data type, a value, an optional list of allowed values and
 * an access flag word, and gathers the integer codes that property IDs and values are compared
 * against. The ID and type are fixed when the object is built, either by the internal constructor
 * or by newInstanceProperty. The value, allowed list and access word can change later and are read
 * and written under a lock on the instance. EOSGetImageSize is the one computation: it pulls an
 * image-size code out of a packed image-quality value. Most of the rest is constant data grouped
 * by the property it describes.
 */
using System;
using System.Collections.Generic;

namespace com.selnevel.eos
{
	/// <summary>
	/// In the ISO, shutter-time and aperture tables, codes grow by 8 between values one stop apart:
	/// EOS_ISO_100 is 0x48 and EOS_ISO_200 is 0x50, EOS_TV_1S is 0x38 and EOS_TV_0_DOT_5S is 0x40,
	/// EOS_AV_2 is 0x18 and EOS_AV_2_DOT_8 is 0x20. Names ending in _1_2 sit 4 above such a code.
	/// Exposure compensation uses the same scale in one signed byte, so EOS_EXP_COMP_N100 is 0xF8
	/// (-8 as a signed byte), mirroring EOS_EXP_COMP_P100 at 0x08. Values above int.MaxValue, such
	/// as 0x80000001, become negative ints through unchecked casts, so EOS_AEMode_Unknown equals
	/// -1.
	/// </summary>
	public class EOSProperty
	{

		#region [public [static] [constant] EOS_PropID_*]

		/// <summary>
		/// Property IDs are plain ints handed around as PropertyID. Many share the 0x01000000 base;
		/// for example, EOS_PropID_CanonLogGanmma is 0x01000000 + 0x19 = 0x01000019. The list is
		/// not in numeric order (EOS_PropID_CurrentStorage 0x0C follows the 0x81D GPS entry), so a
		/// new ID has to be checked against every entry to avoid a duplicate. EOS_PropID_Unknown,
		/// 0xFFFF, doubles as the low-16-bit mask in EOSGetImageSize, so changing its value changes
		/// that method's result.
		/// </summary>
		public const int EOS_PropID_ProductName = (0X00000002),
		EOS_PropID_BodyID = (0X00000003),
		EOS_PropID_OwnerName = (0X00000004),
		EOS_PropID_MakerName = (0X00000005),
		EOS_PropID_DateTime = (0X00000006),
		EOS_PropID_BatteryLevel = (0X00000008),
		EOS_PropID_CFn = (0X00000009),
		EOS_PropID_SaveTo = (0X0000000b),



		EOS_PropID_ImageQuality = (0X00000100),
		EOS_PropID_Orientation = (0X00000102),
		EOS_PropID_FocusInfo = (0X00000104),
		EOS_PropID_WhiteBalance = (0X00000106),
		EOS_PropID_ColorSpace = (0X0000010d),
		EOS_PropID_AEMode = (0X00000400),
		EOS_PropID_DriveMode = (0X00000401),
		EOS_PropID_ISOSpeed = (0X00000402),
		EOS_PropID_MeteringMode = (0X00000403),
		EOS_PropID_AFMode = (0X00000404),
		EOS_PropID_Av = (0X00000405),
		EOS_PropID_Tv = (0X00000406),
		EOS_PropID_ExposureCompensation = (0X00000407),

		EOS_PropID_FocalLength = (0X00000409),
		EOS_PropID_AvailableShots = (0X0000040a),
		EOS_PropID_Bracket = (0X0000040b),
		EOS_PropID_LensName = (0X0000040d),
		EOS_PropID_LensStatus = (0X00000416),

		EOS_PropID_PowerZoom_Speed = (0X00000444),

		EOS_PropID_Evf_OutputDevice = (0X00000500),
		EOS_PropID_Evf_Mode = (0X00000501),
		EOS_PropID_Evf_DepthOfFieldPreview = (0X00000504),
		EOS_PropID_Evf_Zoom = (0X00000507),
		EOS_PropID_Evf_ZoomPosition = (0X00000508),
		EOS_PropID_Evf_FocusAid = (0X00000509),
		EOS_PropID_Evf_Histogram = (0X0000050a),
		EOS_PropID_Evf_ImagePosition = (0X0000050b),
		EOS_PropID_Evf_HistogramStatus = (0X0000050c),
		EOS_PropID_Evf_AFMode = (0X0000050e),
		EOS_PropID_Record = (0X00000510),
		EOS_PropID_Evf_LiveFocusInfo = (0X01000511),
		EOS_PropID_Evf_HistogramY = (0X00000515),
		EOS_PropID_Evf_HistogramR = (0X00000516),
		EOS_PropID_Evf_HistogramG = (0X00000517),
		EOS_PropID_Evf_HistogramB = (0X00000518),


		EOS_PropID_Evf_CoordinateSystem = (0X00000540),
		EOS_PropID_Evf_ZoomRect = (0X00000541),

		EOS_PropID_Evf_ImageClipRect = (0X00000545),

		EOS_PropID_Evf_MovieMode = (0X01000542),
		EOS_PropID_Evf_AudioLevel = (0X01000543),
		EOS_PropID_Evf_RollingPitching = (0X01000544),




		EOS_PropID_Evf_VisibleRect = (0x01000546),
		EOS_PropID_Evf_DioramaArea = (0x01000547),



		EOS_PropID_GPSVersionID = (0X00000800),
		EOS_PropID_GPSLatitudeRef = (0X00000801),
		EOS_PropID_GPSLatitude = (0X00000802),
		EOS_PropID_GPSLongitudeRef = (0X00000803),
		EOS_PropID_GPSLongitude = (0X00000804),
		EOS_PropID_GPSAltitudeRef = (0X00000805),
		EOS_PropID_GPSAltitude = (0X00000806),
		EOS_PropID_GPSTimeStamp = (0X00000807),
		EOS_PropID_GPSSatellites = (0X00000808),
		EOS_PropID_GPSStatus = (0X00000809),

		EOS_PropID_GPSMapDatum = (0X00000812),

		EOS_PropID_GPSDateStamp = (0X0000081d),

		EOS_PropID_CurrentStorage = (0x0000000c),
		EOS_PropID_ModelID = (0x01000001),
		EOS_PropID_UTCTime = (0x01000016),
		EOS_PropID_TimeZone = (0x01000017),
		EOS_PropID_SummerTimeSetting = (0x01000018),

		EOS_PropID_CanonLogGanmma = (0x01000000 + 0x19),

		EOS_PropID_NetworkCommunicationMode = (0x01000000 + 0x23),
		EOS_PropID_ShowImageConfig = (0x01000000 + 0x42),

		EOS_PropID_DPRAWState = (0x01000213),
		EOS_PropID_TrimmingInfo = (0x01000227),
		EOS_PropID_MovieDuration = (0x01000280),
		EOS_PropID_VideoBitRate = (0x01000283),
		EOS_PropID_VideoSnapTime = (0x01000281),
		EOS_PropID_TimeLaps = (0x01000282),
		EOS_PropID_MovieMode = (0x01000284),
		EOS_PropID_TempStatus = (0x01000415),

		EOS_PropID_MovieParam = (0x01000423),
		EOS_PropID_Aspect = (0x01000431),
		EOS_PropID_CotinuousAfMode = (0x01000433),
		EOS_PropID_MirrorUpSetting = (0x01000438),
		EOS_PropID_MovieServoAf = (0x0100043e),
		EOS_PropID_Evf_CFilterKind = (0x0100050f),

		EOS_PropID_NfcAppliInfo = (0x01000e83),

		EOS_PropID_FixedMovie = (0x01000422),
		EOS_PropID_PushMode = (0x01000447),
		EOS_PropID_AEModeMovie = (0x01000425),
		EOS_PropID_AvailableImageSize = (0x0100044d),

		EOS_PropID_Wft_NetworkSetInfo = (0x0100005a),
		EOS_PropID_Wft_NetInfo = (0x0100005b),
		EOS_PropID_Wft_ActInfo = (0x0100005c),

		EOS_PropID_MACAddress = (0x00000060),

		EOS_PropID_Unknown = (0x0000ffff);

		/// <summary>
		/// Equals the 0x01000000 base that IDs such as EOS_PropID_ModelID (0x01000001) and the
		/// 0x01000000 + n entries above are built on; being private, it is visible only inside this
		/// class.
		/// </summary>
		private const int EOS_PropID_PrivateKey = (0x01000000);

		#endregion

		#region [public [static] [constant] DC_PropID_*]

		/// <summary>
		/// These IDs sit in the 0x010006xx range; 0x01000602 is not assigned, so the four values
		/// are not contiguous.
		/// </summary>
		public const int DC_PropID_Zoom = 0x01000600, DC_PropID_Strobe = 0x01000601, DC_PropID_ConnectTrigger = 0x01000603, DC_PropID_ChangeCameraMode = 0x01000604;

		#endregion

		#region public [constant] EOS_PROP_*

		//---------------------------------------------------------- [public [constant] EOS_PROP_*

		public const int EOS_PROP_ACCESS_NONE = (0x00000000), EOS_PROP_ACCESS_READ = (0x00000001), EOS_PROP_ACCESS_WRITE = (0x00000002), EOS_PROP_ACCESS_NO_AVAIL_LIST = (0x00000004);

		// EOSProperty.EOS_AEMode_*
		public const int EOS_AEMode_Program = (0), EOS_AEMode_Tv = (1), EOS_AEMode_Av = (2), EOS_AEMode_Manual = (3), EOS_AEMode_Bulb = (4), EOS_AEMode_A_DEP = (5), EOS_AEMode_DEP = (6), EOS_AEMode_Custom = (7), EOS_AEMode_Lock = (8), EOS_AEMode_Green = (9), EOS_AEMode_NightPortrait = (10), EOS_AEMode_Sports = (11), EOS_AEMode_Portrait = (12), EOS_AEMode_Landscape = (13), EOS_AEMode_Closeup = (14), EOS_AEMode_FlashOff = (15), EOS_AEMode_Custom2 = (16), EOS_AEMode_Custom3 = (17), EOS_AEMode_CreativeAuto = (0x13), EOS_AEMode_Movie = (0x14), EOS_AEMode_CreativeMovie = (0x15), EOS_AEMode_SceneIntelligentAuto = (0x16), EOS_AEMode_HoldingsNightView = (0x17), EOS_AEMode_AutoHdr = (0x18), EOS_AEMode_SCN = (0x19), EOS_AEMode_Child = (0x1A), EOS_AEMode_Cooking = (0x1B), EOS_AEMode_CandleLight = (0x1C), EOS_AEMode_CreativeFilter = (0x1D),

		EOS_AEMode_DS_RoughMonoChrome = (0x1E), EOS_AEMode_DS_SoftFocus = (0x1F), EOS_AEMode_DS_ToyCamera = (0x20), EOS_AEMode_DS_Fisheye = (0x21), EOS_AEMode_DS_WaterColor = (0x22), EOS_AEMode_DS_Miniature = (0x23),

		EOS_AEMode_Hdr_Standard = (0x24), EOS_AEMode_Hdr_Vivid = (0x25), EOS_AEMode_Hdr_Bold = (0x26), EOS_AEMode_Hdr_Embossed = (0x27),

		EOS_AEMode_Movie_Fantasy = (0x28), EOS_AEMode_Movie_Old = (0x29), EOS_AEMode_Movie_Memory = (0x2A), EOS_AEMode_Movie_DirectMono = (0x2B),
		EOS_AEMode_Movie_Mini = (0x2C),

		EOS_AEMode_CreativeAssist = (unchecked((int)0x80000001)), EOS_AEMode_DigestAuto = (unchecked((int)0x80000002)), EOS_AEMode_Fisheye = (unchecked((int)0x80000003)), EOS_AEMode_Miniature = (unchecked((int)0x80000004)), EOS_AEMode_ToyCamera = (unchecked((int)0x80000005)), EOS_AEMode_SoftFocus = (unchecked((int)0x80000006)), EOS_AEMode_HandHdr = (unchecked((int)0x80000007)), EOS_AEMode_WaterColor = (unchecked((int)0x80000008)), EOS_AEMode_Oil = (unchecked((int)0x80000009)), EOS_AEMode_RoughMonochrome = (unchecked((int)0x8000000a)), EOS_AEMode_Myself = (unchecked((int)0x8000000b)),

		EOS_AEMode_Unknown = unchecked((int)0xFFFFFFFF);

		// EOSProperty.EOS_DriveMode_*
		public const int EOS_DriveMode_SINGLE = (0), EOS_DriveMode_CONTINU = (1), EOS_DriveMode_VIDEO = (2), EOS_DriveMode_CONTI_HIGH = (4), EOS_DriveMode_CONTI_LOW = (5), EOS_DriveMode_SILENT = (6), EOS_DriveMode_SELF_CUSTOM = (7), EOS_DriveMode_SELF_10 = (0x10), EOS_DriveMode_SELF_2 = (0x11), EOS_DriveMode_CONTI_SUPER_HIGH = (0x12), EOS_DriveMode_SILENT_SINGLE = (0x13), EOS_DriveMode_SILENT_CONTI = (0x14), EOS_DriveMode_SILENT_CONTI_HIGH = (0x15), EOS_DriveMode_SILENT_CONTI_LOW = (0x16);

		// EOSProperty.EOS_MeteringMode_*
		public const int EOS_MeteringMode_SPOT = (0x0001), EOS_MeteringMode_AVERAGE = (0x0002), EOS_MeteringMode_EVALUATIVE = (0x0003), EOS_MeteringMode_PARTIAL = (0x0004), EOS_MeteringMode_CENTER_AVERAGE = (0x0005);

		// EOSProperty.EOS_AFMode_*
		public const int EOS_AFMode_ONE_SHOT = (0x0000), EOS_AFMode_AI_SERVO = (0x0001), EOS_AFMode_AI_FOCUS = (0x0002), EOS_AFMode_MANUAL = (0x0003), EOS_AFMode_Unknown = (unchecked((int)0xffffffff));

		/// <summary>
		/// Live-view AF codes: 0 to 3 here are the same numbers as EOS_AFMode_ONE_SHOT through
		/// EOS_AFMode_MANUAL, so a raw value only has a meaning once it is known which property it
		/// came from.
		/// </summary>
		public const int EOS_Evf_AFMode_Quick = 0x0000, EOS_Evf_AFMode_Live = 0x0001, EOS_Evf_AFMode_LiveFace = 0x0002, EOS_Evf_AFMode_LiveMulti = 0x0003;

		// EOSProperty.EOS_AV_*
		public const int EOS_AV_NO_LENS = 0x00, EOS_AV_1 = 0x08, EOS_AV_1_DOT_1 = 0x0B, EOS_AV_1_DOT_2_1_2 = 0x0C, EOS_AV_1_DOT_2 = 0x0D, EOS_AV_1_DOT_4 = 0x10, EOS_AV_1_DOT_6 = 0x13, EOS_AV_1_DOT_8_1_2 = 0x14, EOS_AV_1_DOT_8 = 0x15, EOS_AV_2 = 0x18, EOS_AV_2_DOT_2 = 0x1B, EOS_AV_2_DOT_5_1_2 = 0x1C, EOS_AV_2_DOT_5 = 0x1D, EOS_AV_2_DOT_8 = 0x20, EOS_AV_3_DOT_2 = 0x23, EOS_AV_3_DOT_5_1_2 = 0x24, EOS_AV_3_DOT_5 = 0x25, EOS_AV_4 = 0x28, EOS_AV_4_DOT_5 = 0x2B, EOS_AV_4_DOT_5_1_2 = 0x2C, EOS_AV_5 = 0x2D, EOS_AV_5_DOT_6 = 0x30, EOS_AV_6_DOT_3 = 0x33, EOS_AV_6_DOT_7 = 0x34, EOS_AV_7_DOT_1 = 0x35, EOS_AV_8 = 0x38, EOS_AV_9 = 0x3B, EOS_AV_9_DOT_5 = 0x3C, EOS_AV_10 = 0x3D, EOS_AV_11 = 0x40, EOS_AV_13 = 0x43, EOS_AV_13_1_2 = 0x44, EOS_AV_14 = 0x45, EOS_AV_16 = 0x48, EOS_AV_18 = 0x4B, EOS_AV_19 = 0x4C, EOS_AV_20 = 0x4D, EOS_AV_22 = 0x50, EOS_AV_25 = 0x53, EOS_AV_27 = 0x54, EOS_AV_29 = 0x55, EOS_AV_32 = 0x58, EOS_AV_36 = 0x5B, EOS_AV_38 = 0x5C, EOS_AV_40 = 0x5D, EOS_AV_45 = 0x60, EOS_AV_51 = 0x63, EOS_AV_54 = 0x64, EOS_AV_57 = 0x65, EOS_AV_64 = 0x68, EOS_AV_72 = 0x6B, EOS_AV_76 = 0x6C, EOS_AV_81 = 0x6D, EOS_AV_91 = 0x70, EOS_AV_3_DOT_3 = 0xA2, EOS_AV_3_DOT_4 = 0xA3, EOS_AV_4_DOT_9 = 0xAF, EOS_AV_6_DOT_5 = 0xBC, EOS_AV_6_DOT_9 = 0xBF;

		// EOSProperty.EOS_TV_*
		public const int EOS_TV_BULB = 0x0C, EOS_TV_30S = 0x10, EOS_TV_25S = 0x13, EOS_TV_20S_1_2 = 0x14, EOS_TV_20S = 0x15, EOS_TV_15S = 0x18, EOS_TV_13S = 0x1B, EOS_TV_10S_1_2 = 0x1C, EOS_TV_10S = 0x1D, EOS_TV_8S = 0x20, EOS_TV_6S = 0x23, EOS_TV_6S_1_2 = 0x24, EOS_TV_5S = 0x25, EOS_TV_4S = 0x28, EOS_TV_3_DOT_2S = 0x2B, EOS_TV_3S_1_2 = 0x2C, EOS_TV_2_DOT_5S = 0x2D, EOS_TV_2S = 0x30, EOS_TV_1_DOT_6S = 0x33, EOS_TV_1_DOT_5S_1_2 = 0x34, EOS_TV_1_DOT_3S = 0x35, EOS_TV_1S = 0x38, EOS_TV_0_DOT_8S = 0x3B, EOS_TV_0_DOT_7S_1_2 = 0x3C, EOS_TV_0_DOT_6S = 0x3D, EOS_TV_0_DOT_5S = 0x40, EOS_TV_0_DOT_4S = 0x43, EOS_TV_0_DOT_3S_1_2 = 0x44, EOS_TV_0_DOT_3S = 0x45, EOS_TV_1_4S = 0x48, EOS_TV_1_5S = 0x4B, EOS_TV_1_6S_1_2 = 0x4C, EOS_TV_1_6S = 0x4D, EOS_TV_1_8S = 0x50, EOS_TV_1_10S = 0x53, EOS_TV_1_10S_1_2 = 0x54, EOS_TV_1_13S = 0x55, EOS_TV_1_15S = 0x58, EOS_TV_1_20S = 0x5B, EOS_TV_1_20S_1_2 = 0x5C, EOS_TV_1_25S = 0x5D, EOS_TV_1_30S = 0x60, EOS_TV_1_40S = 0x63, EOS_TV_1_45S = 0x64, EOS_TV_1_50S = 0x65, EOS_TV_1_60S = 0x68, EOS_TV_1_80S = 0x6B, EOS_TV_1_90S = 0x6C, EOS_TV_1_100S = 0x6D, EOS_TV_1_125S = 0x70, EOS_TV_1_160S = 0x73, EOS_TV_1_180S = 0x74, EOS_TV_1_200S = 0x75, EOS_TV_1_250S = 0x78, EOS_TV_1_300S = 0x79, EOS_TV_1_320S = 0x7B, EOS_TV_1_350S = 0x7C, EOS_TV_1_400S = 0x7D, EOS_TV_1_500S = 0x80, EOS_TV_1_640S = 0x83, EOS_TV_1_750S = 0x84, EOS_TV_1_800S = 0x85, EOS_TV_1_1000S = 0x88, EOS_TV_1_1250S = 0x8B, EOS_TV_1_1500S = 0x8C, EOS_TV_1_1600S = 0x8D, EOS_TV_1_2000S = 0x90, EOS_TV_1_2500S = 0x93, EOS_TV_1_3000S = 0x94, EOS_TV_1_3200S = 0x95, EOS_TV_1_4000S = 0x98, EOS_TV_1_5000S = 0x9B, EOS_TV_1_6000S = 0x9C, EOS_TV_1_6400S = 0x9D, EOS_TV_1_8000S = 0xA0, EOS_TV_1_10000S = 0xA3, EOS_TV_1_12000S = 0xA4, EOS_TV_1_12800S = 0xA5, EOS_TV_1_16000S = 0xA8;

		// EOSProperty.EOS_ISO_*
		public const int EOS_ISO_AUTO = 0x0, EOS_ISO_6 = 0x28, EOS_ISO_8 = 0x2B, EOS_ISO_10 = 0x2D, EOS_ISO_12 = 0x30, EOS_ISO_16 = 0x33, EOS_ISO_20 = 0x35, EOS_ISO_25 = 0x38, EOS_ISO_32 = 0x3B, EOS_ISO_40 = 0x3D, EOS_ISO_50 = 0x40, EOS_ISO_64 = 0x43, EOS_ISO_80 = 0x45, EOS_ISO_100 = 0x48, EOS_ISO_125 = 0x4B, EOS_ISO_160 = 0x4D, EOS_ISO_200 = 0x50, EOS_ISO_250 = 0x53, EOS_ISO_320 = 0x55, EOS_ISO_400 = 0x58, EOS_ISO_500 = 0x5B, EOS_ISO_640 = 0x5D, EOS_ISO_800 = 0x60, EOS_ISO_1000 = 0x63, EOS_ISO_1250 = 0x65, EOS_ISO_1600 = 0x68, EOS_ISO_2000 = 0x6B, EOS_ISO_2500 = 0x6D, EOS_ISO_3200 = 0x70, EOS_ISO_4000 = 0x73, EOS_ISO_5000 = 0x75, EOS_ISO_6400 = 0x78, EOS_ISO_8000 = 0x7B, EOS_ISO_10000 = 0x7D, EOS_ISO_12800 = 0x80, EOS_ISO_16000 = 0x83, EOS_ISO_20000 = 0x85, EOS_ISO_25600 = 0x88, EOS_ISO_32000 = 0x8B, EOS_ISO_40000 = 0x8D, EOS_ISO_51200 = 0x90, EOS_ISO_64000 = 0x93, EOS_ISO_80000 = 0x95, EOS_ISO_102400 = 0x98, EOS_ISO_128000 = 0x9B, EOS_ISO_160000 = 0x9D, EOS_ISO_204800 = 0xA0, EOS_ISO_256000 = 0xA3, EOS_ISO_409600 = 0xA8;

		// EOSProperty.EOS_ImageType_*
		public const int EOS_ImageType_Unknown = 0x00, EOS_ImageType_Jpeg = 0x01, EOS_ImageType_CRW = 0x02, EOS_ImageType_RAW = 0x04, EOS_ImageType_CR2 = 0x06;

		// EOSProperty.EOS_ImageSize_*
		public const int EOS_ImageSize_Large = (0x00), EOS_ImageSize_Middle = (0x01), EOS_ImageSize_Small = (0x02), EOS_ImageSize_Middle1 = (0x05), EOS_ImageSize_Middle2 = (0x06), EOS_ImageSize_Small1 = (0x0e), EOS_ImageSize_Small2 = (0x0f), EOS_ImageSize_Small3 = (0x10), EOS_ImageSize_Unknown = (unchecked((int)0xffffffff));

		// EOSProperty.EOS_CompressQuality_*
		public const int EOS_CompressQuality_Normal = (0x02), EOS_CompressQuality_Fine = (0x03), EOS_CompressQuality_Lossless = (0x04), EOS_CompressQuality_SuperFine = (0x05), EOS_CompressQuality_Unknown = (unchecked((int)0xffffffff));

		// EOSProperty.EOS_ImageQuality_*
		public const int EOS_ImageQuality_LJ = 0x0010FF0F, EOS_ImageQuality_M1J = 0x0510FF0F, EOS_ImageQuality_M2J = 0x0610FF0F, EOS_ImageQuality_SJ = 0x0210FF0F, EOS_ImageQuality_LJSF = 0x0015FF0F, EOS_ImageQuality_LJF = 0x0013FF0F, EOS_ImageQuality_LJN = 0x0012FF0F, EOS_ImageQuality_MJSF = 0x0115FF0F, EOS_ImageQuality_MJF = 0x0113FF0F, EOS_ImageQuality_MJN = 0x0112FF0F, EOS_ImageQuality_M1JSF = 0x0515FF0F, EOS_ImageQuality_M1JF = 0x0513FF0F, EOS_ImageQuality_M1JN = 0x0512FF0F, EOS_ImageQuality_M2JSF = 0x0615FF0F, EOS_ImageQuality_M2JF = 0x0613FF0F, EOS_ImageQuality_M2JN = 0x0612FF0F, EOS_ImageQuality_SJSF = 0x0215FF0F, EOS_ImageQuality_SJF = 0x0213FF0F, EOS_ImageQuality_SJN = 0x0212FF0F, EOS_ImageQuality_S1JF = 0x0E13FF0F, EOS_ImageQuality_S1JN = 0x0E12FF0F, EOS_ImageQuality_S2JF = 0x0F13FF0F, EOS_ImageQuality_S3JF = 0x1013FF0F,

		EOS_ImageQuality_LR = 0x0064FF0F, EOS_ImageQuality_LRLJSF = 0x00640015, EOS_ImageQuality_LRLJF = 0x00640013, EOS_ImageQuality_LRLJN = 0x00640012, EOS_ImageQuality_LRMJSF = 0x00640115, EOS_ImageQuality_LRMJF = 0x00640113, EOS_ImageQuality_LRMJN = 0x00640112, EOS_ImageQuality_LRM1JSF = 0x00640515, EOS_ImageQuality_LRM1JF = 0x00640513, EOS_ImageQuality_LRM1JN = 0x00640512, EOS_ImageQuality_LRM2JSF = 0x00640615, EOS_ImageQuality_LRM2JF = 0x00640613, EOS_ImageQuality_LRM2JN = 0x00640612, EOS_ImageQuality_LRSJSF = 0x00640215, EOS_ImageQuality_LRSJF = 0x00640213, EOS_ImageQuality_LRSJN = 0x00640212, EOS_ImageQuality_LRS1JF = 0x00640E13, EOS_ImageQuality_LRS1JN = 0x00640E12, EOS_ImageQuality_LRS2JF = 0x00640F13, EOS_ImageQuality_LRS3JF = 0x00641013, EOS_ImageQuality_LRLJ = 0x00640010, EOS_ImageQuality_LRM1J = 0x00640510, EOS_ImageQuality_LRM2J = 0x00640610, EOS_ImageQuality_LRSJ = 0x00640210,

		EOS_ImageQuality_MR = 0x0164FF0F, EOS_ImageQuality_MRLJF = 0x01640013, EOS_ImageQuality_MRLJN = 0x01640012, EOS_ImageQuality_MRMJF = 0x01640113, EOS_ImageQuality_MRMJN = 0x01640112, EOS_ImageQuality_MRSJF = 0x01640213, EOS_ImageQuality_MRSJN = 0x01640212, EOS_ImageQuality_MRS1JF = 0x01640E13, EOS_ImageQuality_MRS1JN = 0x01640E12, EOS_ImageQuality_MRS2JF = 0x01640F13, EOS_ImageQuality_MRS3JF = 0x01641013, EOS_ImageQuality_MRLJ = 0x01640010, EOS_ImageQuality_MRM1J = 0x01640510, EOS_ImageQuality_MRM2J = 0x01640610, EOS_ImageQuality_MRSJ = 0x01640210,

		EOS_ImageQuality_SR = 0x0264FF0F, EOS_ImageQuality_SRLJF = 0x02640013, EOS_ImageQuality_SRLJN = 0x02640012, EOS_ImageQuality_SRMJF = 0x02640113, EOS_ImageQuality_SRMJN = 0x02640112, EOS_ImageQuality_SRSJF = 0x02640213, EOS_ImageQuality_SRSJN = 0x02640212, EOS_ImageQuality_SRS1JF = 0x02640E13, EOS_ImageQuality_SRS1JN = 0x02640E12, EOS_ImageQuality_SRS2JF = 0x02640F13, EOS_ImageQuality_SRS3JF = 0x02641013, EOS_ImageQuality_SRLJ = 0x02640010, EOS_ImageQuality_SRM1J = 0x02640510, EOS_ImageQuality_SRM2J = 0x02640610, EOS_ImageQuality_SRSJ = 0x02640210,

		EOS_ImageQuality_VGA = (unchecked((int)0x80FFFFFF)),
		EOS_ImageQuality_QVGA = (unchecked((int)0x81FFFFFF)),
		EOS_ImageQuality_QQVGA = (unchecked((int)0x82FFFFFF)),
		EOS_ImageQuality_QVGA_G1 = (unchecked((int)0x83FFFFFF)),
		EOS_ImageQuality_HD = (unchecked((int)0x89FFFFFF)),
		EOS_ImageQuality_HVGAW = (unchecked((int)0x8AFFFFFF)),
		EOS_ImageQuality_XGA = (unchecked((int)0x8CFFFFFF)),
		EOS_ImageQuality_FULL_HD = (unchecked((int)0x8EFFFFFF)),
		EOS_ImageQuality_4K2K = (unchecked((int)0x8FFFFFFF)),

		EOS_ImageQuality_Unknown = unchecked((int)0xFFFFFFFF);

		// EOSProperty.EOS_WhiteBalance_*
		public const int EOS_WhiteBalance_Auto = 0, EOS_WhiteBalance_Daylight = 1, EOS_WhiteBalance_Cloudy = 2, EOS_WhiteBalance_Tungsten = 3, EOS_WhiteBalance_Fluorescent = 4, EOS_WhiteBalance_Strobe = 5, EOS_WhiteBalance_Shade = 8, EOS_WhiteBalance_ColorTemp = 9, EOS_WhiteBalance_Manual1 = 6, EOS_WhiteBalance_Fluorescent_H = 14, EOS_WhiteBalance_Manual2 = 15, EOS_WhiteBalance_Manual3 = 16, EOS_WhiteBalance_UnderWater = 17, EOS_WhiteBalance_Manual4 = 18, EOS_WhiteBalance_Manual5 = 19, EOS_WhiteBalance_PCSet1 = 10, EOS_WhiteBalance_PCSet2 = 11, EOS_WhiteBalance_PCSet3 = 12, EOS_WhiteBalance_PCSet4 = 20, EOS_WhiteBalance_PCSet5 = 21, EOS_WhiteBalance_StarSky = 22, EOS_WhiteBalance_AwbWhite = 23;

		// EOSProperty.EOS_LIVEVIEW_ZOOM_*
		public const int EOS_LIVEVIEW_ZOOM_X1 = 1, EOS_LIVEVIEW_ZOOM_X5 = 5, EOS_LIVEVIEW_ZOOM_X10 = 10;

		// EOSProperty.EOS_EXP_COMP_*
		public const int EOS_EXP_COMP_P600 = (0x30), EOS_EXP_COMP_P523 = (0x2d), EOS_EXP_COMP_P512 = (0x2c), EOS_EXP_COMP_P513 = (0x2b), EOS_EXP_COMP_P500 = (0x28), EOS_EXP_COMP_P423 = (0x25), EOS_EXP_COMP_P412 = (0x24), EOS_EXP_COMP_P413 = (0x23), EOS_EXP_COMP_P400 = (0x20), EOS_EXP_COMP_P323 = (0x1d), EOS_EXP_COMP_P312 = (0x1c), EOS_EXP_COMP_P313 = (0x1b), EOS_EXP_COMP_P300 = 0x18, EOS_EXP_COMP_P223 = 0x15, EOS_EXP_COMP_P212 = 0x14, EOS_EXP_COMP_P213 = 0x13, EOS_EXP_COMP_P200 = 0x10, EOS_EXP_COMP_P123 = 0xd, EOS_EXP_COMP_P112 = 0xc, EOS_EXP_COMP_P113 = 0xb, EOS_EXP_COMP_P100 = 0x8, EOS_EXP_COMP_P023 = 0x5, EOS_EXP_COMP_P012 = 0x4, EOS_EXP_COMP_P013 = 0x3, EOS_EXP_COMP_P000 = 0x0, EOS_EXP_COMP_N013 = 0xfd, EOS_EXP_COMP_N012 = 0xfc, EOS_EXP_COMP_N023 = 0xfb, EOS_EXP_COMP_N100 = 0xf8, EOS_EXP_COMP_N113 = 0xf5, EOS_EXP_COMP_N112 = 0xf4, EOS_EXP_COMP_N123 = 0xf3, EOS_EXP_COMP_N200 = 0xf0, EOS_EXP_COMP_N213 = 0xed, EOS_EXP_COMP_N212 = 0xec, EOS_EXP_COMP_N223 = 0xeb, EOS_EXP_COMP_N300 = 0xe8, EOS_EXP_COMP_N313 = 0xe5, EOS_EXP_COMP_N312 = 0xe4, EOS_EXP_COMP_N323 = 0xe3, EOS_EXP_COMP_N400 = 0xe0, EOS_EXP_COMP_N413 = 0xdd, EOS_EXP_COMP_N412 = 0xdc, EOS_EXP_COMP_N423 = 0xdb, EOS_EXP_COMP_N500 = 0xd8, EOS_EXP_COMP_N513 = 0xd5, EOS_EXP_COMP_N512 = 0xd4, EOS_EXP_COMP_N523 = 0xd3, EOS_EXP_COMP_N600 = 0xd0;

		/// <summary>
		/// Only 0 (off) and 4 (recording) are named; a raw value of 1, 2 or 3 matches neither
		/// constant.
		/// </summary>
		public const int EOS_RECORD_TYPE_OFF = (0x00), EOS_RECORD_TYPE_RECORDING = (0x04);

		/// <summary>
		/// Three states numbered 0, 1 and 2.
		/// </summary>
		public const int EOS_EVFMODE_LIVEVIEW_DISABLE = 0x00, EOS_EVFMODE_LIVEVIEW_ENABLE = 0x01, EOS_EVFMODE_MOVIE_ENABLE = 0x02;

		// EOSProperty.EOS_BatteryLevel_*
		public const int EOS_BatteryLevel_1 = (0), EOS_BatteryLevel_2 = (10), EOS_BatteryLevel_3 = (20), EOS_BatteryLevel_4 = (50), EOS_BatteryLevel_5 = (70), EOS_BatteryLevel_AC = -1;

		public const int EOS_FIXED_MOVIE_SW_STATUS_OFF = 0x00, EOS_FIXED_MOVIE_SW_STATUS_ON = 0x01;

		/// <summary>
		/// The three values are distinct states; a combined 0x01 | 0x02 would give 3, which has no
		/// name here.
		/// </summary>
		public const int EOS_PUSH_TRANSFER_PROHIBIT = 0x00, EOS_PUSH_TRANSFER_PERMIT = 0x01, EOS_PUSH_TRANSFER_MODE = 0x02;

		#endregion

		#region public [constant] EOS_MAKE_CUSTOM_PARAM($, $) etc

		//---------------------------------------------------------- [public [constant] EOS_MAKE_CUSTOM_PARAM($, $) etc

		public const int GROUP_EXPOSURE = (1), GROUP_IMAGE_FLASH_DISP = (2), GROUP_AF_DRIVE = (3), GROUP_OPERATION_OTHERS = (4), MASK_EXPOSURE = (GROUP_EXPOSURE << 8), MASK_IMAGE = (GROUP_IMAGE_FLASH_DISP << 8), MASK_FLASHEXP = (GROUP_IMAGE_FLASH_DISP + 1 << 8), MASK_DISP = (GROUP_IMAGE_FLASH_DISP + 2 << 8), MASK_AF = (GROUP_AF_DRIVE + 2 << 8), MASK_DRIVE = (GROUP_AF_DRIVE + 3 << 8), MASK_OPERATION = (GROUP_OPERATION_OTHERS + 3 << 8), MASK_OTHERS = (GROUP_OPERATION_OTHERS + 4 << 8);

		/// <summary>
		/// Custom-function IDs carry a group code in bits 8 to 15 and an index in the low byte. In
		/// the mask expressions + binds tighter than &lt;&lt;, so MASK_FLASHEXP is (2 + 1) &lt;&lt;
		/// 8 = 0x300. The masks run MASK_EXPOSURE 0x100, MASK_IMAGE 0x200, MASK_FLASHEXP 0x300,
		/// MASK_DISP 0x400, MASK_AF 0x500, MASK_DRIVE 0x600, MASK_OPERATION 0x700 and MASK_OTHERS
		/// 0x800, making this first ID 0x101.
		/// </summary>
		public const int EXPOSURE_LEVEL_INCREMENTS = (MASK_EXPOSURE + 1);
		public const int ISOSPEED_SETTING_INCREMENTS = (MASK_EXPOSURE + 2);
		public const int SET_ISO_SPEED_RANGE = (MASK_EXPOSURE + 3);
		public const int BRACKETING_AUTO_CANCEL = (MASK_EXPOSURE + 4);
		public const int BRACKETING_SEQUENCE = (MASK_EXPOSURE + 5);
		public const int NUMBER_OF_BRACKETED_SHOTS = (MASK_EXPOSURE + 6);
		public const int SPOT_METER_LINK_TO_AF_POINT = (MASK_EXPOSURE + 7);
		public const int SAFETY_SHIFT = (MASK_EXPOSURE + 8);
		public const int SELECT_USABLE_SHOOTING_MODES = (MASK_EXPOSURE + 9);
		public const int SELECT_USABLE_METERING_MODES = (MASK_EXPOSURE + 10);
		public const int EXPOSURE_MODE_IN_MANUAL_EXPO = (MASK_EXPOSURE + 11);
		public const int SET_SHUTTER_SPEED_RANGE = (MASK_EXPOSURE + 12);
		public const int SET_APERTURE_VALUE_RANGE = (MASK_EXPOSURE + 13);
		public const int APPLY_SHOOTING_METERING_MODE = (MASK_EXPOSURE + 14);
		public const int FLASH_SYNC_SPEED_IN_AV_MODE = (MASK_EXPOSURE + 15);
		/// <summary>
		/// Exposure-group indices run without a gap from 1 to 16 up to here, 0x101 to 0x110.
		/// </summary>
		public const int EXPOSURE_STANDARD_ADJUSTMENT = (MASK_EXPOSURE + 16);


		/// <summary>
		/// Although its name mentions flash, this ID is built on MASK_EXPOSURE, giving 0x111, so by
		/// value it belongs to the exposure group.
		/// </summary>
		public const int FLASH_EXPO_STANDARD_ADJUST = (MASK_EXPOSURE + 17);
		/// <summary>
		/// Image group IDs run from 0x201 to 0x204.
		/// </summary>
		public const int LONG_EXP_NOISE_REDUCTION = (MASK_IMAGE + 1);
		public const int HIGH_ISO_SPEED_NOISE_REDUCTION = (MASK_IMAGE + 2);
		public const int HIGHLIGHT_TONE_PRIORITY = (MASK_IMAGE + 3);
		public const int IMAGE_BRIGHTNESS_AUTO_CORR = (MASK_IMAGE + 4);


		/// <summary>
		/// The flash group starts at index 4, giving 0x304 to 0x306; indices 1 to 3 have no
		/// constant.
		/// </summary>
		public const int ETTL_II_FLASH_METERING = (MASK_FLASHEXP + 4);
		public const int SHUTTER_CURTAIN_SYNC = (MASK_FLASHEXP + 5);
		public const int FLASH_FIRING = (MASK_FLASHEXP + 6);


		/// <summary>
		/// The display group starts at index 7, giving 0x407 and 0x408 here and continuing to 0x40B
		/// below.
		/// </summary>
		public const int VIEWFINDER_INFO_DURING_EXP = (MASK_DISP + 7);
		public const int LCD_PANEL_ILLUMI_DURING_BULB = (MASK_DISP + 8);

		public const int INFO_BUTTON_WHEN_SHOOTING = (MASK_DISP + 9);
		/// <summary>
		/// NEW5 and NEW6 are 0x40A and 0x40B, continuing the display-group indices.
		/// </summary>
		public const int NEW5 = (MASK_DISP + 10);
		public const int NEW6 = (MASK_DISP + 11);

		/// <summary>
		/// AF group IDs run from 0x501 to 0x508 here and continue to 0x517 below, with no missing
		/// index.
		/// </summary>
		public const int USM_LENS_ELECTRONIC_MF = (MASK_AF + 1);
		public const int AI_SERVO_TRACKING_SENSITIVITY = (MASK_AF + 2);
		public const int AI_SERVO_1ST_2ND_IMG_PRIORITY = (MASK_AF + 3);
		public const int AI_SERVO_AF_TRACKING_METHOD = (MASK_AF + 4);
		public const int LENS_DRIVE_WHEN_AF_IMPOSSIBLE = (MASK_AF + 5);
		public const int LENS_AF_STOP_BUTTON_FUNCTION = (MASK_AF + 6);
		public const int AF_MICROADJUSTMENT = (MASK_AF + 7);
		public const int AF_EXPANSION_WSELECTED_PT = (MASK_AF + 8);

		public const int SELECTABLE_AF_POINT = (MASK_AF + 9);
		public const int AF_POINT_AUTO_SELECTION = (MASK_AF + 10);
		public const int SWITCH_TO_REGISTERED_AF_POINT = (MASK_AF + 11);
		public const int AF_POINT_DISPLAY_DURING_FOCUS = (MASK_AF + 12);
		public const int AF_POINT_BRIGHTNESS = (MASK_AF + 13);
		public const int AF_ASSIST_BEAM_FIRING = (MASK_AF + 14);
		public const int AF_FLAME_SELECT_METHOD = (MASK_AF + 15);
		public const int DISPLAY_SUPERIMPOSE = (MASK_AF + 16);
		public const int AF_DURING_LIVE_VIEW_SHOOTING = (MASK_AF + 17);
		public const int SELECT_AF_AREA_SELEC_MODE = (MASK_AF + 18);
		public const int MANUAL_AF_PT_SELECT_PATTERN = (MASK_AF + 19);
		public const int DISPLAY_AF_POINTS_POSITION = (MASK_AF + 20);
		public const int FOCUS_CONFIRMATION_IN_MF = (MASK_AF + 21);
		public const int ORIENTATION_LINKED_AF_POINT = (MASK_AF + 22);
		public const int MULTI_CONTROLLER_WHILE_METER = (MASK_AF + 23);


		/// <summary>
		/// The drive group starts at index 15, giving 0x60F to 0x612.
		/// </summary>
		public const int MIRROR_LOCKUP = (MASK_DRIVE + 15);
		public const int CONTINUOUS_SHOOTING_SPEED = (MASK_DRIVE + 16);
		public const int LIMIT_CONTINUOUS_COUNT = (MASK_DRIVE + 17);
		public const int RESTRICT_DRIVE_MODES = (MASK_DRIVE + 18);

		/// <summary>
		/// Operation group IDs run from 0x701 to 0x70F.
		/// </summary>
		public const int SHUTTER_BUTTON_AF_ON_BUTTON = (MASK_OPERATION + 1);
		public const int AF_ON_AE_LOCK_BUTTON_SWITCH = (MASK_OPERATION + 2);
		public const int QUICK_CONTROL_DIAL_IN_METER = (MASK_OPERATION + 3);
		public const int SET_BUTTON_WHEN_SHOOTING = (MASK_OPERATION + 4);
		public const int TV_AV_SETTING_FOR_MANUAL_EXP = (MASK_OPERATION + 5);
		public const int DIAL_DIRECTION_DURING_TV_AV = (MASK_OPERATION + 6);
		public const int AV_SETTING_WITHOUT_LENS = (MASK_OPERATION + 7);
		public const int WB_MEDIA_IMAGE_SIZE_SETTING = (MASK_OPERATION + 8);
		public const int PROTECT_MIC_BUTTON_FUNCTION = (MASK_OPERATION + 9);
		public const int BUTTON_FUNCTION_WHEN_SUB_OFF = (MASK_OPERATION + 10);
		public const int FUNCTION_BUTTON_SETTING = (MASK_OPERATION + 11);
		public const int CUSTOM_CONTROLS = (MASK_OPERATION + 12);
		public const int START_MOVIE_SHOOTING = (MASK_OPERATION + 13);
		public const int POPUP_BUTTON_SETTING = (MASK_OPERATION + 14);
		public const int MULTI_FUNCTION_LOCK = (MASK_OPERATION + 15);

		/// <summary>
		/// The others group starts at index 11, giving 0x80B to 0x813.
		/// </summary>
		public const int FOCUSING_SCREEN = (MASK_OTHERS + 11);
		public const int TIMER_LENGTH_FOR_TIMER = (MASK_OTHERS + 12);
		public const int SHORTENED_RELEASE_TIME_LAG = (MASK_OTHERS + 13);
		public const int ADD_ASPECT_RATIO_INFORMATION = (MASK_OTHERS + 14);
		public const int ADD_ORIGINAL_DECISION_DATA = (MASK_OTHERS + 15);
		public const int LIVE_VIEW_EXPOSURE_SIMULATION = (MASK_OTHERS + 16);
		public const int LCD_DISPLAY_WHEN_POWER_ON = (MASK_OTHERS + 17);
		public const int MEMO_AUDIO_QUALITY = (MASK_OTHERS + 18);
		public const int DEFAULT_ERASE_OPTION = (MASK_OTHERS + 19);


		/// <summary>
		/// Every custom-function ID above is a positive group-plus-index value, so -1 can never
		/// equal one of them.
		/// </summary>
		public const int NONE_CFN_DATA = -1;

		public const int EOS_COMMUNICATION_MODE_OFF = 0x00;

		/// <summary>
		/// The values are not contiguous: 16:9 is 0x07, and 3 to 6 have no name here.
		/// </summary>
		public const int EOS_ASPECT_RATIO_EX_3x2 = 0x00, EOS_ASPECT_RATIO_EX_1x1 = 0x01, EOS_ASPECT_RATIO_EX_4x3 = 0x02, EOS_ASPECT_RATIO_EX_16x9 = 0x07;

		/// <summary>
		/// Still-image filter codes run from 0 to 7.
		/// </summary>
		public const int EOS_CreativeFilter_None = 0x00, EOS_CreativeFilter_Monochrome = 0x01, EOS_CreativeFilter_Soft = 0x02, EOS_CreativeFilter_Toy = 0x03, EOS_CreativeFilter_Mini = 0x04, EOS_CreativeFilter_Fisheye = 0x05, EOS_CreativeFilter_OilPainting = 0x06, EOS_CreativeFilter_WaterColorPainting = 0x07;
		/// <summary>
		/// Movie filter codes start at 0x1000, so none of them equals a still-image filter code
		/// from the line above.
		/// </summary>
		public const int EOS_CreativeFilter_Movie_None = 0x1000, EOS_CreativeFilter_Movie_Fantasy = 0x1001, EOS_CreativeFilter_Movie_Old = 0x1002, EOS_CreativeFilter_Movie_Memory = 0x1003, EOS_CreativeFilter_Movie_Monochrome = 0x1004, EOS_CreativeFilter_Movie_Mini = 0x1005;
		/// <summary>
		/// The self-timer codes 0x10 and 0x11 have the same numbers as EOS_DriveMode_SELF_10 and
		/// EOS_DriveMode_SELF_2, so both sets of constants match the same raw value.
		/// </summary>
		public const int DC_DriveMode_OFF = 0x00, DC_DriveMode_SELF_10SEC = 0x10, DC_DriveMode_SELF_2SEC = 0x11;
		public const int DC_Strobe_AUTO = 0x00, DC_Strobe_ON = 0x01, DC_Strobe_SLOW_SYNCHRO = 0x02, DC_Strobe_OFF = 0x03;
		/// <summary>
		/// Both constants equal 1, so a raw value of 1 matches either one and the two cannot be
		/// told apart by value alone.
		/// </summary>
		public const int DC_CHANGE_MODE_TERM_REMOTE_CAPTURE = 0x00000001, DC_CHANGE_MODE_REASON_USB_CHARGE = 0x00000001;


		#endregion


		#region [fields of instance]

		/// <summary>
		/// Written only by the constructor and exposed without a setter, so an instance keeps one
		/// ID for its whole life.
		/// </summary>
		private int mPropertyID;

		/// <summary>
		/// Fixed at construction like the ID and stored next to mData; the Data and IntData setters
		/// accept any value regardless of it.
		/// </summary>
		private EOSDataType mDataType;

		/// <summary>
		/// Holds a boxed value of any type; every access goes through lock(this), and the Data and
		/// IntData setters share this one slot.
		/// </summary>
		private object mData;

		/// <summary>
		/// Null until setAvailList runs; AvailListCount reports null as zero entries.
		/// </summary>
		private List<object> mAvailList;

		/// <summary>
		/// Holds EOS_PROP_ACCESS_* flags: NONE 0, READ 1, WRITE 2 and NO_AVAIL_LIST 4 are separate
		/// bits, so a value of 3 carries both READ and WRITE. It stays 0, equal to
		/// EOS_PROP_ACCESS_NONE, until setPropAccess is called.
		/// </summary>
		private int mPropAccess;

		#endregion
		#region [getter/setter of instance]

		/// <summary>Proxy of EDSDK Property ID.<br></br> e.g. EOS_PropID_AEMode
		/// </summary>
		public virtual int PropertyID
		{
			// No lock is taken, since the field is only written in the constructor.
			get
			{
				return mPropertyID;
			}
		}

		/// <summary>Proxy of EDSDK Data Type.<br></br> e.g. EOS_DATA_TYPE_UINT32
		/// </summary>
		public virtual EOSDataType DataType
		{
			get
			{
				return mDataType;
			}
		}

		/// <summary>Proxy of Properties.</summary>
		public virtual object Data
		{
			get
			{
				// Locks on the instance, the same monitor used by the setter, IntData, the list
				// methods and the access methods. Any other code holding a lock on this same
				// object therefore blocks these calls.
				lock (this)
				{
					return mData;
				}
			}
			// Stores any object, including null.
			set
			{
				lock (this)
				{
					mData = value;
				}
			}
		}

		/// <summary>
		/// This member is write-only and internal. It boxes an int into the same mData slot, so a
		/// later Data get returns that value as a boxed int.
		/// </summary>
		internal virtual int IntData
		{
			set
			{
				lock (this)
				{
					mData = value;
				}
			}
		}

		public virtual int AvailListCount
		{
			get
			{
				lock (this)
				{
					// Starts at 0 so that a missing list and an empty list both report 0; callers
					// cannot tell the two apart from this count.
					int count = 0;
					if (mAvailList != null)
					{
						count = mAvailList.Count;
					}
					return count;
				}
			}
		}

		#endregion

		/// <summary>
		/// Internal, so code outside the assembly creates instances through newInstanceProperty.
		/// Data and the available list start as null and access starts as 0.
		/// </summary>
		internal EOSProperty(int inPropertyID, EOSDataType inType)
		{
			mPropertyID = inPropertyID;
			mDataType = inType;
		}

		/// <summary>
		/// Builds a property and fills Data in one call. For example, passing EOS_PropID_ISOSpeed,
		/// EOS_DATA_TYPE_UINT32 and EOS_ISO_100 yields PropertyID 0x402 holding a boxed 0x48, with
		/// no available list and access 0.
		/// </summary>
		public static EOSProperty newInstanceProperty(int inPropertyID, EOSDataType inType, object inValue)
		{
			EOSProperty ret = new EOSProperty(inPropertyID, inType);
			// Goes through the Data setter, so the value is stored under the instance lock.
			ret.Data = inValue;
			return ret;
		}

		/// <summary>Proxy of Available Properties.</summary>
		public List<object> getAvailList()
		{
			// Returns the stored list reference itself. The lock covers only the read of that
			// reference, so the list's contents stay shared with whoever passed it to
			// setAvailList.
			lock (this)
				return mAvailList;
		}

		/// <summary>
		/// Keeps the caller's list object as it is; passing null clears it, after which
		/// AvailListCount returns 0.
		/// </summary>
		public void setAvailList(List<object> inAvailList)
		{
			lock (this)
				mAvailList = inAvailList;
		}

		/// <summary>Proxy of Property Access.</summary>
		public virtual int getPropAccess()
		{
			lock (this)
				return mPropAccess;
		}

		/// <summary>
		/// Internal, so only code inside the assembly changes the access flags; outside callers can
		/// only read them through getPropAccess.
		/// </summary>
		internal virtual void setPropAccess(int inPropAccess)
		{
			lock (this)
				mPropAccess = inPropAccess;
		}

		/// <summary>Inclusive Function of EOS_ImageQuality_GetImageSize.</summary>
		public static int EOSGetImageSize(int imgQual)
		{
			// Image-quality codes keep an EOS_ImageSize_* value in the top byte. The low 16 bits,
			// masked with EOS_PropID_Unknown (0xFFFF), decide where the size is read from; any
			// value other than 0xFF0F takes bits 8 to 15. For example, EOS_ImageQuality_LRM1JF
			// 0x00640513 has a low half of 0x0513 and gives 0x05, EOS_ImageSize_Middle1.
			// EOS_ImageQuality_VGA 0x80FFFFFF and EOS_ImageQuality_Unknown -1 have a low half of
			// 0xFFFF and give 0xFF.
			if ((imgQual & EOS_PropID_Unknown) != 0xFF0F)
			{
				return (imgQual & (int)(0xFF00)) >> 8;
			}
			else
			{
				// When the low half is exactly 0xFF0F, the size comes from the top byte. For
				// example, EOS_ImageQuality_M2JF 0x0613FF0F gives 0x06, EOS_ImageSize_Middle2, and
				// EOS_ImageQuality_MR 0x0164FF0F gives 0x01, EOS_ImageSize_Middle. The shift is
				// arithmetic, so a top byte of 0x80 or more would come back as a negative number.
				return (imgQual & unchecked((int)0xFF000000)) >> 24;
			}
		}

		/// <summary>Port of EdsDataType</summary>
		public enum EOSDataType
		{
			/// <summary>
			/// Members take implicit values 0 to 10 in declaration order, so UNKNOWN is 0 and
			/// equals default(EOSDataType); inserting a member shifts the value of every member
			/// after it.
			/// </summary>
			EOS_DATA_TYPE_UNKNOWN,
			EOS_DATA_TYPE_ARRAY,
			EOS_DATA_TYPE_UINT32,
			EOS_DATA_TYPE_STRING,
			EOS_DATA_TYPE_LIVEVIEW_STATE,
			EOS_DATA_TYPE_FOCUS_INFO,
			EOS_DATA_TYPE_DATE,
			EOS_DATA_TYPE_POINT,
			EOS_DATA_TYPE_CUSTOM_FUNCTION,
			EOS_DATA_TYPE_NFC_APPLIINFO,
			EOS_DATA_TYPE_CHANGE_CMAMERA_MODE
		}

	}

}
