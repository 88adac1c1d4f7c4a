using System;
using EDSDKLib;
using System.Drawing;

namespace BellaLin
{
	/// <summary>
	/// カメラが本来持つ性質を判断、格納するクラス
	/// </summary>
	internal class CameraModelK215 : CameraModelK169
	{
        #region プロパティ
		/// <summary>
		/// EFS撮影設定対応ステータス
		/// </summary>
		/// <value>未対応</value>
		public override Boolean IsSupportEFS
		{
			// Restates false explicitly, so this model stays unsupported even if the base class
			// changes.
			get { return false; }
		}
		/// <summary>
		/// 日付設定の最大値
		/// </summary>
		/// <remarks>この値が画面上に反映されます(設定値の反映規定には関係しません)</remarks>
		/// <value>2050/12/31 23:59:59</value>
		public override DateTime MaxDate
		{
			get { return new DateTime(2050, 12, 31, 23, 59, 59, 0); }
		}
		/// <summary>
		/// 日付設定の最小値
		/// </summary>
		/// <remarks>この値が画面上に反映されます(設定値の反映規定には関係しません)</remarks>
        /// <value>2007/1/1 0:00:00</value>
		public override DateTime MinDate
		{
			// The earliest date the picker allows for this model is 2007, much earlier than the
			// 2022 lower bound used by CameraModelK516.
			get { return new DateTime(2007, 1, 1, 0, 0, 0, 0); }
		}

        /// <summary>
        /// フルサイズJpeg撮影サイズ情報
        /// </summary>
        public override Size LargeJpegSize
        {
            get { return new Size(5616, 3744); }
        }
        /// <summary>
        /// 中１サイズJpeg撮影サイズ情報
        /// </summary>
        public override Size Middle1JpegSize
        {
            get { return new Size(4992, 3328); }
        }
        /// <summary>
        /// 中２サイズJpeg撮影サイズ情報
        /// </summary>
        public override Size Middle2JpegSize
        {
            get { return new Size(4080, 2720); }
        }
        /// <summary>
        /// 小サイズJpeg撮影サイズ情報
        /// </summary>
        public override Size SmallJpegSize
        {
            get { return new Size(2784, 1856); }
        }
        /// <summary>
        /// ＲＡＷ撮影サイズ情報
        /// </summary>
        public override Size RawSize
        {
            get { return new Size(5616, 3744); }
        }
        /// <summary>
        /// 小ＲＡＷ撮影サイズ情報
        /// </summary>
        public override Size SmallRawSize
        {
            // Small RAW uses the same size as SmallJpegSize (2784 x 1856).
            get { return new Size(2784, 1856); }
        }
        /// <summary>
        /// AFフレームの中心点
        /// </summary>
        public override Point FocusCenterPoint
        {
            // A fixed pixel centre of the AF frame. It is roughly the centre of the 5616 x 3744
            // large image, but not exactly.
            get { return new Point(2248, 1486); }
        }

        /// <summary>
        /// General制御域下限
        /// </summary>
        public override UInt32 IsoValueH
        {
            // Lowers the upper ISO bound to 112, while IsoValueL is kept from the base class.
            get { return 112; }
        }
        /// <summary>
        /// LVズームのリサイズ具合
        /// </summary>
        public override Int32 EvfZoomStepX
        {
            // Zoom step of 96 x 120. Unlike CameraModelK516's 68 x 70, these values are not
            // square.
            get { return 96; }
        }

        /// <summary>
        /// LVズームのリサイズ具合
        /// </summary>
        public override Int32 EvfZoomStepY
        {
            get { return 120; }
        }
        #endregion
	}
}
