/*
 * Defines value sets shared across the program: setting and shooting item kinds, camera status
 * bits, rename keys with their separators, and wallpaper options.
 */
using System;

namespace BellaLin
{
	public enum SettingItem
	{
		OwnerName,
		DateTime,
		CardInit,
		PersonalFunction,
	}

	public enum ShootingItem
	{
		DevelopParam,
		PictureStyle,
		CustomWhiteBalance,
		ColorMatrix,
		JpegQuality,
		WhiteBalanceShift,
	}

	/// <summary>
	/// カメラの状態
	/// </summary>
	public enum Status
	{
		/// <summary>
		/// Each nonzero member is a distinct bit, so several states can be combined with bitwise OR
		/// and tested with a mask; None, being zero, means no bit is set.
		/// </summary>
		None = 0,									//エラーなし
		Bulb = 0x0002,								//BULB撮影中
		DEP = 0x0004,								//デジタルエレクトロニックピント中
		SelfTimer = 0x0008,							//セルフタイマータイマー中
		MirrorUp = 0x0010,							//ミラーアップ中
		SilentOperation = 0x0020,					//サイレント中
		FocusFailure = 0x0040,						//フォーカス失敗
		CF02_Enable = 0x0080,
		SensorCleaning = 0x0100,					//センサークリーニング中(?)               
		DiskFull = 0x0200,							//ディスク満杯
		CardFull = 0x0400,							//カードの空き容量なし。        
		CardProtected = 0x0800,						//カードの書込みが禁止されている(?)      
		// Settings that keep the timer shooting from starting (TimerSettingReadyCommand).
		SELNEVEL_EDS_STATUS_POWER = 0x1000,
		SELNEVEL_EDS_STATUS_SAVETO = 0x2000,
		SELNEVEL_EDS_STATUS_ISO = 0x4000,
		SELNEVEL_EDS_STATUS_TV = 0x8000,
		SELNEVEL_EDS_STATUS_AV = 0x10000,
		SELNEVEL_EDS_STATUS_Flash = 0x20000,
	}

	public enum RenameKeyID
	{
		Non,
		ShootingDateYMD,
		ShootingDateMDY,
		ShootingDateDMY,
		ShootingYearYY,
		ShootingYear,
		ShootingMonth,
		ShootingDay,
		ShootingTime,
		DownloadTime,
		FolderNumber,
		ImageNumber,
		Prefix,
		OwnerName,
		ISO,
		BodyNo,
		CameraModel,
		SequentialNumber,
		ShootingDate,
	}
	/// <summary>
	/// Values run implicitly from 0: UNDERBAR is 0, HYPHEN 1, NONE 2.
	/// </summary>
	public enum SeparatorType : uint
	{
		UNDERBAR,
		HYPHEN,
		NONE,
	}

	[Flags]
	public enum WALLPAPER_SPIF : uint
	{
		/// <summary>
		/// Both bits can be OR'ed together, giving 3.
		/// </summary>
		UPDATEINIFILE = 1,
		SENDWININICHANGE = 2,
	}

	public enum WALLPAPER_STYLE
	{
		CENTER,
		TILE,
		STRETCH,
	}
}
