namespace com.selnevel.eos
{
	using System;

	/// <summary>
	/// @~Japanese
	/// <para>スクリーン デバイス補助情報格納用クラス。</para>
	/// <para>このクラスを使用してスクリーン デバイス補助情報を格納します。</para>
	/// @~English
	/// <para>Screen device information storage class.</para>
	/// <para>Use this class to store the screen device information.</para>
	/// </summary>
	public class EOSDispInfo
	{
		/// <summary>
		/// Type uses the EOS_DispInfoId_* codes and kind uses the EOS_DispInfoKind_* codes. Value
		/// is opaque.
		/// </summary>
		private int mType;
		private int mKind;
		private int mValue;

		/// <summary>STATE type</summary>
		public const int EOS_DispInfoId_State = 0;

		/// <summary>TV type</summary>
		public const int EOS_DispInfoId_Tv = 1;

		/// <summary>AV type</summary>
		public const int EOS_DispInfoId_Av = 2;

		/// <summary>ISO type</summary>
		public const int EOS_DispInfoId_Iso = 3;

		/// <summary>string type</summary>
		public const int EOS_DispInfoId_String = 4;

		/// <summary>MesComp type</summary>
		public const int EOS_DispInfoId_MesComp = 5;

		/// <summary>CompDot type</summary>
		public const int EOS_DispInfoId_CompDot = 6;

		/// <summary>CountDown type</summary>
		public const int EOS_DispInfoId_CountDown = 7;

		/// <summary>Aeb type</summary>
		public const int EOS_DispInfoId_Aeb = 8;

		/// <summary>OFF</summary>
		public const int EOS_DispInfoStatus_LOCKOFF = 0;

		/// <summary>Not metering</summary>
		public const int EOS_DispInfoStatus_STANDBY = 1;

		/// <summary>Metering AE</summary>
		public const int EOS_DispInfoStatus_METERING_AE = 2;

		/// <summary>Metering AE timer</summary>
		public const int EOS_DispInfoStatus_METERING_AETIMER = 3;

		/// <summary>Shooting semi-depressed</summary>
		public const int EOS_DispInfoStatus_RELEASE = 4;

		/// <summary>Bulb photography semi-pressed</summary>
		public const int EOS_DispInfoStatus_BULB_START = 5;

		/// <summary>Bulb photography in semi-pressed</summary>
		public const int EOS_DispInfoStatus_BULBING = 6;

		/// <summary>Self-timer operation</summary>
		public const int EOS_DispInfoStatus_SELF_COUNTDOWN = 7;

		/// <summary>Mirror lockup in semi-pressed</summary>
		public const int EOS_DispInfoStatus_MIRROR_UP = 8;

		/// <summary>AE mode changing</summary>
		public const int EOS_DispInfoStatus_AEMODE_SETTING = 9;

		/// <summary>AF mode changing in Live View</summary>
		public const int EOS_DispInfoStatus_AFMODE_SETTING = 10;

		/// <summary>Drive mode changing</summary>
		public const int EOS_DispInfoStatus_DRIVEMODE_SETTING = 11;

		/// <summary>Metering mode changing</summary>
		public const int EOS_DispInfoStatus_METERINGMODE_SETTING = 12;

		/// <summary>ST C changing</summary>
		public const int EOS_DispInfoStatus_STCOMP_SETTING = 13;

		/// <summary>AF frame changing</summary>
		public const int EOS_DispInfoStatus_AFFRAME_SETTING = 14;

		/// <summary>ISO sensitivity changing</summary>
		public const int EOS_DispInfoStatus_ISO_SETTING = 15;

		/// <summary>AEB changing</summary>
		public const int EOS_DispInfoStatus_AEB_SETTING = 16;

		/// <summary>WB mode changing</summary>
		public const int EOS_DispInfoStatus_WBMODE_SETTING = 17;

		/// <summary>Image quality changing</summary>
		public const int EOS_DispInfoStatus_IMAGE_SETTING = 18;

		/// <summary>ST C changing</summary>
		public const int EOS_DispInfoStatus_COMP_SETTING = 19;

		/// <summary>TV/Av changing</summary>
		public const int EOS_DispInfoStatus_TVAV_SETTING = 20;

		/// <summary>GUI</summary>
		public const int EOS_DispInfoStatus_GUI = 21;

		/// <summary>Camera error</summary>
		public const int EOS_DispInfoStatus_SYSTEM_ERROR = 22;

		/// <summary>BC error</summary>
		public const int EOS_DispInfoStatus_BC_ERROR = 23;

		/// <summary>Sensor cleaning</summary>
		public const int EOS_DispInfoStatus_SENSOR_CLEANING = 24;

		/// <summary>Card accessing</summary>
		public const int EOS_DispInfoStatus_CARD_ACCESS = 25;

		/// <summary>OFF</summary>
		public const int EOS_DispInfoKind_OFF = 0;

		/// <summary>ON</summary>
		public const int EOS_DispInfoKind_ON = 1;

		/// <summary>Blinking display</summary>
		public const int EOS_DispInfoKind_BLINK = 2;

		/// <summary>Emphasit display</summary>
		public const int EOS_DispInfoKind_EMPHASIZE = 3;

		/// <summary>
		/// @~Japanese
		/// <para>タイプ(@ref EOS_DispInfoId_State , @ref EOS_DispInfoId_Tv , </para>
		/// <para>@ref EOS_DispInfoId_Av , @ref EOS_DispInfoId_Iso , </para>
		/// <para>@ref EOS_DispInfoId_String , @ref EOS_DispInfoId_MesComp , </para>
		/// <para>@ref EOS_DispInfoId_CompDot , @ref EOS_DispInfoId_CountDown , @ref EOS_DispInfoId_Aeb)</para>
		/// <para>を取得します。</para>
		/// @~English
		/// <para>Gets the type, one of 
		/// @ref EOS_DispInfoId_State, @ref EOS_DispInfoId_Tv, 
		/// @ref EOS_DispInfoId_Av, @ref EOS_DispInfoId_Iso, 
		/// @ref EOS_DispInfoId_String, @ref EOS_DispInfoId_MesComp, 
		/// @ref EOS_DispInfoId_CompDot, @ref EOS_DispInfoId_CountDown, 
		/// @ref EOS_DispInfoId_Aeb</para>
		/// </summary>
		/// @~
		/// <value> @~Japanese タイプ値 @~English The Type value </value>
		public virtual int Type
		{
			// Read without a lock because mType is assigned only in the constructor.
			get
			{
				return mType;
			}
		}

		/// <summary>
		/// @~Japanese
		/// <para>スクリーン デバイス補助情報格納用の変数を初期化します。</para>
		/// @~English
		/// <para>Initializes the variable for storing screen device information.</para>
		/// </summary>
		/// @~
		/// <param name="inType"> @~Japanese タイプ値 @~English Specifies the type value</param>
		/// <param name="inKind"> @~Japanese 種類値 @~English Specifies the kind value</param>
		/// <param name="inValue"> @~Japanese 値 @~English Specifies the value</param>
		public EOSDispInfo(int inType, int inKind, int inValue)
		{
			mType = inType;

			mKind = inKind;

			mValue = inValue;
		}

		/// <summary>
		///  @~Japanese
		/// <para>スクリーン補助情報格納用の変数を初期化します。</para>
		/// @~English
		/// <para>Initializes the variable for storing screen device information.</para>
		/// </summary>
		/// @~
		/// <param name="inType"> @~Japanese タイプ値 @~English Specifies the type value </param>
		/// <param name="inKind"> @~Japanese 種類値 @~English Specifies the kind value </param>
		/// <param name="inValue"> @~Japanese 値 @~English Specifies the value </param>
		/// <returns> @~Japanese
		///         スクリーン補助情報格納オブジェクトが返ります
		///      @~English @c EOSDispInfo instance storing of screen information will be returned </returns>
		internal static EOSDispInfo createIntData(int inType, int inKind, int inValue)
		{
			// No range check; any integer is accepted for all three fields.
			return new EOSDispInfo(inType, inKind, inValue);
		}

		/// <summary>
		///  @~Japanese
		/// <para>スクリーン デバイス補助情報格納用クラスから種類情報を取得します。</para>
		/// @~English
		/// <para>Gets the kind information from the screen device information storage class.</para>
		/// </summary>
		/// @~
		/// <returns> @~Japanese 種類値 @~English Kind value </returns>
		public virtual int getKind()
		{
			// Kind and value can change after construction through the internal setters. They lock
			// on the instance, so outside code locking the same object will contend with them.
			lock (this)
			{
				return mKind;
			}
		}

		/// <summary>
		///  @~Japanese
		/// <para>この関数を使用する用途はありません。</para>
		/// @~English
		/// <para>No purposes to use this function.</para>
		/// </summary>
		/// @~
		/// <returns> @~Japanese 値 @~English Value </returns>
		public virtual int getValue()
		{
			lock (this)
			{
				return mValue;
			}
		}

		/// <summary>
		/// @~Japanese
		/// <para>種類値を設定します。</para>
		/// @~English
		/// <para>Sets the kind value.</para>
		/// </summary>
		/// @~
		/// <param name="inKind"> @~Japanese 種類値 @~English Specifies the kind value</param>
		internal virtual void setKind(int inKind)
		{
			// Not validated against the EOS_DispInfoKind_* range, which runs 0 to 3.
			lock (this)
			{
				mKind = inKind;
			}
		}

		/// <summary>
		///  @~Japanese
		/// <para>この関数を使用する用途はありません。</para>
		/// @~English
		/// <para>No purposes to use this function.</para>
		/// </summary>
		/// @~
		/// <param name="inValue"> @~Japanese 値 @~English Value </param>
		internal virtual void setValue(int inValue)
		{
			lock (this)
			{
				mValue = inValue;
			}
		}
	}
}
