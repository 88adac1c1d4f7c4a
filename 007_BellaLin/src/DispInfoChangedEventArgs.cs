using System;
using EDSDKLib;
using static EDSDKLib.EDSDK;

namespace BellaLin
{
	/// <summary>
	/// Display information changed event argument
	/// </summary>
	public class DispInfoChangedEventArgs : EventArgs
    {
        private EdsDispInfoID dispInfoID;
        private EdsDispInfoType type;
        private int size;
        private object data;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dispInfoID">Type</param>
        public DispInfoChangedEventArgs(uint dispInfoID)
        {
            // The raw uint is cast without a range check, so values outside EdsDispInfoID pass
            // through unchanged; type, size and data keep their defaults.
            this.dispInfoID = (EdsDispInfoID)dispInfoID;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dispInfoID">Type</param>
        /// <param name="data">Data</param>
        public DispInfoChangedEventArgs(EdsDispInfoID dispInfoID, EdsDispInfoType type, int size, object data)
        {
            // Size is not checked against data, and a size of 0 with a non-error result is
            // accepted.
            this.dispInfoID = dispInfoID;
            this.type = type;
            this.size = size;
            this.data = data;
        }

        /// <summary>
        ///  [out] Display information to be queried. The implication differs depending on the value of type.
        /// kEdsDispInfoID_None No information (invalid value)
        /// kEdsDispInfoID_Location Displays the location setting (Display area + Image Data + Exif Data + GPS)
        /// kEdsDispInfoID_AssistAF Displays the AF point (Display Area + Image Data + Exif Data + AF Point)
        /// kEdsDispInfoID_AssistBlurMask Displays the shutter speed and aperture, etc. (Display Area + Image Data + Exif Data)
        /// kEdsDispInfoID_Histogram Displays the histogram (Image Data * or Evf Data)
        /// kEdsDispInfoID_Default Displays the information specified in the Info Display function of the camera's custom functions (Display Area + Image Data + Exif Data)
        /// </summary>
        public EdsDispInfoID DispInfoID
        {
            // Only DispInfoID is settable; Type, Size and Data are fixed by the constructor.
            get { return dispInfoID; }
            set { dispInfoID = value; }
        }

        /// <summary>
        /// [out] Information indicating the data type to which the dispInfo points.
        /// </summary>
        public  EdsDispInfoType Type
        {
            get { return type; }
        }

        /// <summary>
        /// [out] Size of the data to which the dispInfo points. In some cases, errNone is returned and size is 0.
        /// </summary>
        public int Size
        {
            get { return size; }
        }

        /// <summary>
        /// [out] Data indicating the information to be queried.
        /// </summary>
        public Object Data
        {
            get { return data; }
        }
    }
}
