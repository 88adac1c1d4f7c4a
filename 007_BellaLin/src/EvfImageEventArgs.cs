using System;
using EDSDKLib;
using static EDSDKLib.EDSDK;
using System.Drawing;

namespace BellaLin
{
	/// <summary>
	/// Data including EvfImageEventArgs
	/// </summary>
	public class EvfImageEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the native stream reference given at construction; it is read-only through
        /// EvfImage, while every other field is filled in later by setters.
        /// </summary>
        private IntPtr stream;
        private int focusAssist;
		private Point focusPoint;
		private int zoomFactor;
		private Rectangle zoomRect;
		private Rectangle visibleRect;
		private Rectangle dioramaArea;
		private uint movieMode;
		/// <summary>
		/// Histogram arrays are stored by reference with no length check; they stay null until a
		/// setter assigns them.
		/// </summary>
		private int[] histogramY;
		private int[] histogramR;
		private int[] histogramG;
		private int[] histogramB;
		private uint histogramStatus;
		private EdsDynamicRangeLevel dynamicRangeLevel;
		private Point imagePoint;
		/// <summary>
		/// The bitmap is not disposed by this class; whoever sets or consumes it owns its lifetime.
		/// </summary>
		private Image image;
		/// <summary>
		/// Every member except the stream defaults to zero, false or null until set.
		/// </summary>
		private Boolean usedBitmap;
		private EdsRect imageClipRect;
		private EdsFocusInfo focusInfo;
		private Size imageSize;
		private uint err;
		private EdsAudio audio;
		private EdsCameraPos cameraPos;
		private RotateFlipType rotateFlipType;
		private uint[] powerZoomPosition;
		private uint imageType;
		/// <summary>
		/// Byte arrays are kept by reference; changing a caller's array after setting it also
		/// changes what consumers read here.
		/// </summary>
		private byte[] hevcParam;
		private byte[] spsMaterial;
		private byte[] ppsMaterial;
		private byte[] vpsMaterial;
		private EdsLensDistanceDynamicData lensDistanceDynamicData;
		private EdsLensDistanceStaticData lensDistanceStaticData;
		private uint focalLength;
		/// <summary>
		/// The field is named for VR but is exposed as IsNeedTransEq; both names refer to the same
		/// flag.
		/// </summary>
		private Boolean isNeedTransVR;
		private Boolean isNeedTransLR;
		private EdsVRLensData vrLensData;

		/// <summary>
		/// Use in constructor
		/// </summary>
		/// <param name="stream">Stream references</param>
		public EvfImageEventArgs(IntPtr stream)
        {
			// The stream handle cannot be replaced after construction; a new frame needs a new
			// instance.
			this.stream = stream;
        }

		/// <summary>
		/// Gets or sets the Rotation and reflection of EVF image
		/// </summary>
		public RotateFlipType RotateType
		{
			get { return rotateFlipType; }
			set { rotateFlipType = value; }
		}

		/// <summary>
		/// Gets EVF image references.
		/// </summary>
		public IntPtr EvfImage
		{
			get { return this.stream; }
		}

		/// <summary>
		/// Gets or sets converted bitmap.
		/// </summary>
		public Image Bitmap
		{
			get { return image; }
			set { image = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether bitmaps is used.
		/// </summary>
		public Boolean UsedBitmap
		{
			get { return usedBitmap; }
			set { usedBitmap = value; }
		}

        /// <summary>
        /// Gets or sets focus assist.
        /// </summary>
        public int FocusAssist
        {
            get { return focusAssist; }
            set { focusAssist = value; }
        }

		/// <summary>
		/// Gets or sets Movie mode status.
		/// </summary>
		public uint MovieMode
		{
			get { return movieMode; }
			set { movieMode = value; }
		}

		/// <summary>
		/// Gets or sets focus point.
		/// </summary>
		public Point FocusPoint
		{
			get { return focusPoint; }
			set { focusPoint = value; }
		}

		/// <summary>
		/// Gets or sets zoom area.
		/// </summary>
		public Rectangle ZoomRect
		{
			get { return zoomRect; }
			set { zoomRect = value; }
		}
		
		/// <summary>
		/// Gets or sets Visible EVF image.
		/// </summary>
		public Rectangle VisibleRect
		{
			get { return visibleRect; }
			set { visibleRect = value; }
		}

		/// <summary>
		/// Gets or sets Diorama Mode Display Area.
		/// </summary>
		public Rectangle DioramaArea
		{
			get { return dioramaArea; }
			set { dioramaArea = value; }
		}
		
		/// <summary>
		/// Gets or sets image zoom position.
		/// </summary>
		public Point ImagePoint
		{
			get { return imagePoint; }
			set { imagePoint = value; }
		}

		/// <summary>
		/// Gets or sets image size.
		/// </summary>
		public Size ImageSize
		{
			get { return imageSize; }
			set { imageSize = value; }
		}

		/// <summary>
		/// Gets or sets zoom ratio.
		/// </summary>
		public int ZoomFactor
		{
			get { return zoomFactor; }
			set { zoomFactor = value; }
		}

		/// <summary>
		/// Gets or sets Y histogram.
		/// </summary>
		public int[] HistogramY
		{
			get { return histogramY; }
			set { histogramY = value; }
		}

		/// <summary>
		/// Gets or sets R histogram.
		/// </summary>
		public int[] HistogramR
		{
			get { return histogramR; }
			set { histogramR = value; }
		}

		/// <summary>
		/// Gets or sets G histogram.
		/// </summary>
		public int[] HistogramG
		{
			get { return histogramG; }
			set { histogramG = value; }
		}

		/// <summary>
		/// Gets or sets B histogram.
		/// </summary>
		public int[] HistogramB
		{
			get { return histogramB; }
			set { histogramB = value; }
		}

		/// <summary>
		/// Gets or sets Histogram status.
		/// </summary>
		public uint HistogramStatus
		{
			get { return histogramStatus; }
			set { histogramStatus = value; }
		}

		/// <summary>
		/// Gets or sets Dynamic Range level.
		/// </summary>
		public EdsDynamicRangeLevel DynamicRangeLevel
		{
			get { return dynamicRangeLevel; }
			set { dynamicRangeLevel = value; }
		}

		/// <summary>
		/// Gets or sets image clip rect.
		/// </summary>
		public EdsRect ImageClipRect
		{
			get { return imageClipRect; }
			set { imageClipRect = value; }
		}


		/// <summary>
		/// Gets or sets focus information
		/// </summary>
		public EdsFocusInfo FocusInfo
		{
			get { return focusInfo; }
			set { focusInfo = value; }
		}

		/// <summary>
		/// Gets or sets error number.
		/// </summary>
		public uint EdsError
		{
			get { return err; }
			set { err = value; }
		}

		/// <summary>
		/// Get or sets Audio.
		/// </summary>
		public EdsAudio Audio
		{
			get { return audio; }
			set { audio = value; }
		}

		/// <summary>
		/// Get or sets CameraPos
		/// </summary>
		public EdsCameraPos CameraPos
		{
			get { return cameraPos; }
			set { cameraPos = value; }
		}

		public uint[] PowerZoomPosition
		{
			get { return powerZoomPosition; }
			set { powerZoomPosition = value; }
		}

		public uint ImageType
		{
			get { return imageType; }
			set { imageType = value; }
		}

		public byte[] HevcParam
		{
			get { return hevcParam; }
			set { hevcParam = value; }
		}

		public byte[] SpsMaterial
		{
			get { return spsMaterial; }
			set { spsMaterial = value; }
		}

		public byte[] PpsMaterial
		{
			get { return ppsMaterial; }
			set { ppsMaterial = value; }
		}

		public byte[] VpsMaterial
		{
			get { return vpsMaterial; }
			set { vpsMaterial = value; }
		}

		public EdsLensDistanceDynamicData LensDistanceDynamicData
		{
			get { return lensDistanceDynamicData; }
			set { lensDistanceDynamicData = value; }
		}

		public EdsLensDistanceStaticData LensDistanceStaticData
		{
			get { return lensDistanceStaticData; }
			set { lensDistanceStaticData = value; }
		}


		public uint FocalLength
		{
			get { return focalLength; }
			set { focalLength = value; }
		}

		/// <summary>
		/// Getter and setter map onto isNeedTransVR despite the property's Eq name.
		/// </summary>
		public Boolean IsNeedTransEq
		{
			get { return isNeedTransVR; }
			set { isNeedTransVR = value; }
		}

		public Boolean IsNeedTransLR
		{
			get { return isNeedTransLR; }
			set { isNeedTransLR = value; }
		}

		public EdsVRLensData VRLensData
		{
			get { return vrLensData; }
			set { vrLensData = value; }
		}
	}
}
