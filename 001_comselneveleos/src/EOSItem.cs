using System;
using System.Collections.Generic;

namespace com.selnevel.eos
{
    // A class that holds image file information
    //
    public class EOSItem
    {
        public enum ItemType
        {
            EOS_ITEM_TYPE_NONE,             // Album
            EOS_ITEM_TYPE_STILL,            // Still image
            EOS_ITEM_TYPE_MOVIE,            // Moving image
            EOS_ITEM_TYPE_MUSIC,            // Music file
            EOS_ITEM_TYPE_UNKNOWN           // Unknown
        }

        public enum EOSGroupType: uint
        {
            EOS_GROUP_TYPE_RAW_AND_JPEG                = 0,	// RAW+JPEG
            EOS_GROUP_TYPE_ONE_SHOT                    = 1,	// Single-shot
            EOS_GROUP_TYPE_CONTI_SHOT                  = 2,	// Continuous shooting
            EOS_GROUP_TYPE_HI_CONTI_SHOT               = 3,	// High-speed continuous shooting
            EOS_GROUP_TYPE_CREATIVE_SHOT               = 4,	// Creativity blurring
            EOS_GROUP_TYPE_TIME_LAPSE                  = 5,	// Timelapse
            EOS_GROUP_TYPE_NOTFOUND                    = 0xFFFFFFFF // Group not found
        }

        public const int EOS_ITEM_ATTRIBUTE_NORMAL = 0x00;
        public const int EOS_ITEM_ATTRIBUTE_READONLY = 0x01;
        public const int EOS_ITEM_ATTRIBUTE_HIDDEN = 0x02;
        public const int EOS_ITEM_ATTRIBUTE_SYSTEM = 0x04;
        public const int EOS_ITEM_ATTRIBUTE_ARCHIVE = 20;
        public const int EOS_ITEM_SUPPORT_NOT_INIT = 0x0000;
        public const int EOS_ITEM_SUPPORT_OK = 0x0001;
        public const int EOS_ITEM_SUPPORT_NG = 0x0002;

        public enum DownloadState // The state of an image when downloading a file from the camera
        {
            EOS_DOWNLOAD_STATE_NONE,                                //  Not downloaded
            EOS_DOWNLOAD_STATE_WAIT,                                //  Download waiting
            EOS_DOWNLOAD_STATE_DOWNLOADING,                         //  Downloading
            EOS_DOWNLOAD_STATE_DONE                                 //  Download completed
        };

        public enum DownloadedType // What image was downloded from the camera
        {
            EOS_DOWNLOADED_TYPE_NONE,                               //  No information
            EOS_DOWNLOADED_TYPE_THUMBNAIL,                          //  Thumbnail image
            EOS_DOWNLOADED_TYPE_PREVIEW,                            //  Preview image
            EOS_DOWNLOADED_TYPE_RESIZE,                             //  Image that is larger than the preview and smaller than the original
            EOS_DOWNLOADED_TYPE_MPF,                                //  Multi picture file
            EOS_DOWNLOADED_TYPE_ORIGINAL,                           //  Original image
            EOS_DOWNLOADED_TYPE_PARTIAL_MOVIE                       //  Movie(MOV) in the process of recording
        };

        public enum RatingValue : uint
        {
            EOS_RATING_VALUE_NONE       = 0,	// Rating -
            EOS_RATING_VALUE_1          = 1,	// Rating 1
            EOS_RATING_VALUE_2          = 2,	// Rating 2
            EOS_RATING_VALUE_3          = 3,	// Rating 3
            EOS_RATING_VALUE_4          = 4,	// Rating 4
            EOS_RATING_VALUE_5          = 5,	// Rating 5
            EOS_RATING_VALUE_NOT_RADY  =  0x10000000 // Rating cannot be obtained.
        }

        public const string EOS_ITEM_GPS_STATUS = "EOS_ITEM_GPS_STATUS";
        public const string EOS_ITEM_GPS_ALTITUDE = "EOS_ITEM_GPS_ALTITUDE";
        public const string EOS_ITEM_GPS_ALTITUDE_REF = "EOS_ITEM_GPS_ALTITUDE_REF";
        public const string EOS_ITEM_GPS_LATITUDE = "OS_ITEM_GPS_LATITUDE";
        public const string EOS_ITEM_GPS_LATITUDE_REF = "EOS_ITEM_GPS_LATITUDE_REF";
        public const string EOS_ITEM_GPS_LONGITUDE = "EOS_ITEM_GPS_LONGITUDE";
        public const string EOS_ITEM_GPS_LONGITUDE_REF = "EOS_ITEM_GPS_LONGITUDE_REF";
        public const string EOS_ITEM_GPS_DATESTAMP = "EOS_ITEM_GPS_DATESTAMP";
        public const string EOS_ITEM_GPS_TIMESTAMP = "EOS_ITEM_GPS_TIMESTAMP";
        IntPtr                mItemRef;               // Reference to the proper item object
        IntPtr                mParentItemRef;         // Reference to the parent item object
        IntPtr                mVolumeRef;             // reference to the proper volume object
        int                   mFileNumber;            // File number
        ItemType              mItemType;              // Item type
        string                mItemName;              // File name
        string				  mImagePath;			  // Image file path
        string                mThumbnailPath;         // Thumbnail file path
        string				  mMpfPath;				  // Multi picture file path
        string				  mTempPath;              // Temporary path for storing the resized image file while editing
        string                mAv;                    // Aperture value
        string                mTv;                    // Shutter speed
        string                mISO;                   // ISO speed
        string                mExpComp;               // Exposure compensation
        RatingValue           mRating;                // Rating
        int                   mOrientation;           // Rotation information
        DateTime              mShootingDate;          // Shooting date
        DateTime              mShootingTime;          // Shooting time
        int                   mImageQuality;          // Image quality
        int                   mAttribute;             // Item attribute
        string                mMovieDuration;         // Recording time
        int                   mObjectID;              // Object ID
        int                   mItemID;                // Item ID
        uint                  mGroupID;               // Group ID
        EOSItem				  mGroupItem;			  // Representative item in grouping
        int				      mStorageID;			  // Storage ID
        int					  mTag;					  // Tag to keep track of the sequence of index processing
        bool                  mIsOtherCamera;         // Whether the image was shot with another camera
        bool                  mIsWriteProtect;        // Whether the item is write-protected
        int                   mItemSupport;           // SDK support status
        Dictionary<string, object> mGps;              // GPS information
        bool                  mIsTrimming;            // Whether the moving image (MP4) has already been trimmed
        DownloadState         mDownloadStateImage;    // Image download status
        DownloadState         mDownloadStateThumbnail;// Thumbnail download status
        DownloadState         mDownloadStateMpf;      // Mpf download status
        DownloadedType        mDownloadedType;        // Downloaded image type
        bool                  mDeleteRequest;         // Delete request
        long                  mImageSize;             // File size
        EOSGroupType      	  mGroupType;			  // Grouping type
        // Item constructor
        //
        //  Parameters:
        //		inInfo		Information about the acquired file
        //
        public EOSItem(EDSDK.DirectoryItemInfo inInfo)
        {
            // When an item of the class is created, it is obvious that the item exists in the camera
            // the item is created based on that information

            mItemName = inInfo.mFileName;
            mObjectID = inInfo.mObjectID;
            // The item ID starts out equal to the object ID.
            mItemID = inInfo.mObjectID;
            mGroupID = inInfo.mGroupID;
            mStorageID = 0;
            mGroupItem = null;
            mTag = 0;
            mDownloadStateImage = DownloadState.EOS_DOWNLOAD_STATE_NONE;
            mDownloadStateThumbnail = DownloadState.EOS_DOWNLOAD_STATE_NONE;
            mDownloadStateMpf = DownloadState.EOS_DOWNLOAD_STATE_NONE;
            mDownloadedType	= DownloadedType.EOS_DOWNLOADED_TYPE_NONE;
            // The rating stays NOT_RADY until a caller sets it.
            mRating = RatingValue.EOS_RATING_VALUE_NOT_RADY;
            mOrientation = 0;
            mIsOtherCamera = false;
            mImageQuality	= 0;
            mIsWriteProtect	= false;
            mDeleteRequest = false;
            mItemSupport = EOS_ITEM_SUPPORT_NOT_INIT;
            mGps = null;
            mImageSize = 0;
            // The low four bits of the group ID select the group type, so the result is always 0
            // to 15. For example, group ID 0x00000012 gives 2, continuous shooting.
            mGroupType	= (EOSGroupType)(mGroupID & 0x000F);

            // Get the file type from the extension
            mItemType = ItemType.EOS_ITEM_TYPE_UNKNOWN;
            // Every exception in the parsing below is swallowed, so fields assigned after the
            // failing step keep their defaults.
            try
            {
                int Tmp;
                if (inInfo.mIsFolder == false)
                {
                    string Suffix = getSuffix(mItemName);
                    // A format of zero is checked before the extension, so such a file is marked
                    // unknown and unsupported whatever its suffix is.
                    if (inInfo.mFormat == 0)
                    {
						mItemType = ItemType.EOS_ITEM_TYPE_UNKNOWN;
                        mItemSupport = EOS_ITEM_SUPPORT_NG;
                    }
					else if (Suffix.ToLower()== "mov" || Suffix.ToLower() == "avi" || Suffix.ToLower() == "mp4")
					{
						mItemType = ItemType.EOS_ITEM_TYPE_MOVIE;
                        mItemSupport = EOS_ITEM_SUPPORT_OK;
                    }
                    else if (Suffix.ToLower() == "wav")
					{
						mItemType = ItemType.EOS_ITEM_TYPE_MUSIC;
                        mItemSupport = EOS_ITEM_SUPPORT_OK;
                    }
					else 
					{
						// Any file with a nonzero format and an unlisted extension, including RAW,
						// is treated as a still image.
						mItemType = ItemType.EOS_ITEM_TYPE_STILL;
						mItemSupport = EOS_ITEM_SUPPORT_OK;
                    }
                    // The file number is read from the four characters at index 4 to 7 of the
                    // file name. If those characters are "1234", the number is 1234. A shorter
                    // name or non-digits there throws, the catch swallows it, and mFileNumber
                    // keeps its default of 0.
                    Tmp = Int32.Parse(mItemName.Substring(4, 4));
                    mImageSize = inInfo.mSize;
                }
                else
				{
					mItemType = ItemType.EOS_ITEM_TYPE_NONE;
                    // A folder's number is taken from its first three characters, so "100ABCDE"
                    // gives 100. The same catch applies if they are not digits.
                    Tmp = Int32.Parse(mItemName.Substring(0, 3));
                }
                mFileNumber = Tmp;
            }
            catch (Exception)
            {
                // Parse() error
            }
        }

        // The EOSItem class's equals()
        //
        //  Parameters:
        //       o Object to compare
        //  return  True if they are identical
        //
        public bool equals(object o)
        {
            // Two items are equal when both object ID and file name match. This method does not
            // override Object.Equals, so Dictionary and HashSet do not use it.
            if (o == this)
                return true;
            if (!(o is EOSItem))
                return false;
            if (this.mObjectID != ((EOSItem)o).getObjectID())
                return false;
            if (!this.mItemName.Equals(((EOSItem)o).getItemName()))
                return false;
            return true;
        }

        // The EOSItem class's hashCode() setting
        //
        //  return Hash code
        //
        public int hashCode()
        {
            // This matches equals by using the same two fields. The int addition wraps silently
            // under default unchecked arithmetic.
            return 0 + mObjectID + mItemName.GetHashCode();
        }

        // Get the reference to the object
        //
        //  return Object reference
        //
        public IntPtr getDirectoryItemRef()
        {
            return mItemRef;
        }

        //  Create a reference to the object and retain a reference to the target
        //
        //  Parameters:
        //		inItemRef		   Reference to the object
        //
        public void setDirectoryItemRef(System.IntPtr inItemRef)
        {
            // The new reference is retained before the old one is released. If the same reference
            // is passed again, releasing first could drop its count to zero before the retain
            // runs. Passing OBJ_NULL releases the old reference and clears the field.
            if (inItemRef != EDSDK.OBJ_NULL)
                EDSDK.EdsRetain(inItemRef);

            if (mItemRef != EDSDK.OBJ_NULL)
                EDSDK.EdsRelease(mItemRef);

            mItemRef = inItemRef;
        }

        //  Get the reference to the parent object
        //
        //  return Parent object reference
        //
        public IntPtr getParentDirectoryItemRef()
        {
            return mParentItemRef;
        }

        
        //  Set reference to the object and retain the target reference
        //
        //  Parameters:
        //		inParentItemRef		   Object reference
        //
        public void setParentDirectoryItemRef(IntPtr inParentItemRef)
        {
            // Retain comes before release for the same reason as in setDirectoryItemRef: passing
            // the current reference must not free it.
            if (inParentItemRef != EDSDK.OBJ_NULL)
                EDSDK.EdsRetain(inParentItemRef);

            if (mParentItemRef != EDSDK.OBJ_NULL)
                EDSDK.EdsRelease(mParentItemRef);

            mParentItemRef = inParentItemRef;
        }

        // Get the reference to the volume
        //
        //  return Volume reference
        //
        public IntPtr getVolumeRef()
        {
            return mVolumeRef;
        }

        // Set the volume reference destination and create a reference to the volume
        //
        //  Parameters:
        //		inVolumeRef		   Volume information
        //
        public void setVolumeRef(System.IntPtr inVolumeRef)
        {
            // Retain comes before release so that passing the current volume again keeps it alive.
            // OBJ_NULL clears it.
            if (inVolumeRef != EDSDK.OBJ_NULL)
                EDSDK.EdsRetain(inVolumeRef);

            if (mVolumeRef != EDSDK.OBJ_NULL)
                EDSDK.EdsRelease(mVolumeRef);

            mVolumeRef = inVolumeRef;
        }

        // Get the object ID
        //
        //  return Object ID
        //
        public int getObjectID()
        {
            return mObjectID;
        }

        // Get the item ID
        //
        //  return Item ID
        //
        public int getItemID()
        {
            return mItemID;
        }

        // Get the group ID
        //
        //  return Group ID
        //
        public uint getGroupID()
        {
            return mGroupID;
        }

        // Get the storage ID
        //
        //  return Storage ID
        //
        public int getStorageId()
        {
            return mStorageID;
        }

        public void setStorageId(int inStorageID)
        {
            mStorageID = inStorageID;
        }

        public int getTag()
        {
            return mTag;
        }

        public void setTag(int inTag)
        {
            mTag = inTag;
        }

        // Get the grouping representative item
        //
        //  return Grouping representative item
        public EOSItem getGroupItem()
        {
            return mGroupItem;
        }

        public void setGroupItem(EOSItem inGroupItem)
        {
            mGroupItem = inGroupItem;
        }

        // Get the file number
        //
        //  return File number
        //
        public int getFileNumber()
        {
            return mFileNumber;
        }

        public ItemType getItemType()
        {
            return mItemType;
        }

        public void setItemType(ItemType inItemType)
        {
            mItemType = inItemType;
        }

        public string getItemName()
        {
            return mItemName;
        }

        public string getImagePath()
        {
            return mImagePath;
        }

        public void setImagePath(string inImagePath)
        {
            mImagePath = inImagePath;
        }

        public string getThumbnailPath()
        {
            return mThumbnailPath;
        }

        public void setThumbnailPath(string inThumbnailPath)
        {
            mThumbnailPath = inThumbnailPath;
        }

        public string getMpfPath()
        {
            return mMpfPath;
        }

        public void setMpfPath(string inMpfPath)
        {
            mMpfPath = inMpfPath;
        }

        public string getTempPath()
        {
            return mTempPath;
        }

        public void setTempPath(string inTempPath)
        {
            mTempPath = inTempPath;
        }

        public void setShootingDate(DateTime inShootingDate)
        {
            mShootingDate = inShootingDate;
        }

        public DateTime getShootingDate()
        {
            return mShootingDate;
        }

        public void setShootingTime(DateTime inShootingTime)
        {
            mShootingTime = inShootingTime;
            // Setting the time also overwrites the shooting date with the same value. Call
            // setShootingDate after this if the two must differ.
            mShootingDate = mShootingTime;
        }

        public DateTime getShootingTime()
        {
            return mShootingTime;
        }

        public void setRating(RatingValue inRating)
        {
            mRating = inRating;
        }

        public RatingValue getRating()
        {
            return mRating;
        }

        public void setDownloadStateImage(DownloadState inState)
        { 
            mDownloadStateImage = inState; 
        }

        public DownloadState getDownloadStateImage()
        { 
            return mDownloadStateImage; 
        }

        public void setDownloadStateThumbnail(DownloadState inState)
        { 
            mDownloadStateThumbnail = inState; 
        }

        public DownloadState getDownloadStateThumbnail()
        { 
            return mDownloadStateThumbnail; 
        }

        public void setDownloadStateMpf(DownloadState inState)
        { 
            mDownloadStateMpf = inState; 
        }

        public DownloadState getDownloadStateMpf()
        { 
            return mDownloadStateMpf; 
        }

        public void setDownloadedType(DownloadedType inType) 
        { 
            mDownloadedType = inType;
        }

        public DownloadedType getDownloadedType()
        { 
            return mDownloadedType; 
        }

        public void setDleteRequest(bool inState)
        {
            // Locks on the instance so the delete flag is read and written as one step across
            // threads.
            lock (this)
            {
                mDeleteRequest = inState;
            }
        }

        public bool getDleteRequest()
        {
            lock (this)
            {
                return mDeleteRequest;
            }
        }

        // Set image information
        // 
        //  Parameters:
        //		inInfo		Image information
        //
        public void setImageInfo(Object inInfo)
        {
            EDSDK.ThumbnailImagePropertyEx Info = (EDSDK.ThumbnailImagePropertyEx)inInfo;
            if (Info != null)
            {
                int numerator = 0;
                int denominator = 0;

                numerator = Info.mAvNumerator;
                denominator = Info.mAvDenominator;
                // Av is shown with two decimals through {0:f}, so 56/10 becomes "5.60" and 110/10
                // becomes "11.00".
                if (((float)numerator/(float)denominator) >= 10)
                {
                    setAv(string.Format("{0:f}", ((float)numerator / (float)denominator)));
                }
                else
                {
                    setAv(string.Format("{0:f}", ((float)numerator / (float)denominator)));
                }

                setISO(string.Format("{0:d}", Info.mISO));

                numerator = Info.mTvNumerator;
                denominator = Info.mTvDenominator;
                // Exposures longer than a quarter second are shown as seconds. Whole values print
                // plainly, so 2/1 becomes "2". Others print as whole seconds, a double quote, then
                // the remainder, so 13/10 becomes 1"3. Shorter exposures stay a fraction, so 1/250
                // becomes "1/250".
                if (((float)numerator/(float)denominator) > (float)0.25)
                {
                    if (numerator % denominator == 0)
                    {
                        setTv(string.Format("{0:d}", numerator/denominator));
                    }
                    else
                    {
                        setTv(string.Format("{0:d}\"{1:d}",numerator/denominator, numerator % denominator));
                    }
                }
                else
                {
                    setTv(string.Format("{0:d}/{1:d}", numerator,denominator));
                }

                numerator = Info.mExpCompNumerator;
                denominator = Info.mExpCompDenominator;
                // Zero prints "0" with no sign.
                if (numerator == 0)
                {
                    setExpComp(string.Format("{0:d}", numerator));
                }
                else
                {
                    // The sign is split off so the division below works on a positive value. For
                    // example, -4/3 becomes "-1+1/3", 2/3 becomes "+2/3", and 6/3 becomes "+2".
                    String Sign = (numerator < 0) ? "-" : "+";

                    numerator = Math.Abs(numerator);
       
                    if (numerator % denominator == 0)
                    {
                        setExpComp(string.Format(Sign + "{0:d}", numerator / denominator));
                    }
                    else if (numerator > denominator)
                    {
                        setExpComp(string.Format("{0}{1:d}+{2:d}/{3:d}", Sign, numerator / denominator, numerator % denominator, denominator));
                    }
                    else
                    {
                        setExpComp(string.Format("{0}{1:d}/{2:d}", Sign, numerator,denominator));
                    }
                }   

                // The duration is in milliseconds and is shown as minutes and seconds, so 125000
                // becomes 2'5". A zero duration leaves any earlier value in place.
                if (Info.mMovieDuration != 0)
                {
                    int minute = Info.mMovieDuration / (60 * 1000);
                    int sec = (Info.mMovieDuration % (60 * 1000)) / 1000;
                    setMovieDuration(string.Format("{0:d}\'{1:d}\"", minute, sec));
                }
                setOrientation(Info.mOrientation);
                setIsOtherCamera(Info.mIsOtherCamera);

                int ImageQuality;
                ImageQuality = Info.mImageQuality;
                if(getItemType()==ItemType.EOS_ITEM_TYPE_MOVIE)
                {
                    // For movies the low 24 bits of the quality value are forced to one, and only
                    // the top byte from the camera is kept.
                    ImageQuality |= 0xFFFFFF;
                }
                setImageQuality(ImageQuality);
                setShootingTime(Info.mShootingTime);
                setIsTrimming(Info.mIsTrimming);

				//GPS information(dictionary Settings)
				Dictionary<string, object> gpsDic = new Dictionary<string, object>();
				EDSDK.GpsInfo gpsData = (EDSDK.GpsInfo)Info.mGps;
				if(null != gpsData) {
					if(null != gpsData.mGPSStatus) {
						gpsDic.Add(EOS_ITEM_GPS_STATUS, gpsData.mGPSStatus);
					}
					// An altitude or altitude reference of -1, and a latitude or longitude of
					// exactly 0, count as absent and are not stored.
					if(gpsData.mGPSAltitude != -1) {
						gpsDic.Add(EOS_ITEM_GPS_ALTITUDE, gpsData.mGPSAltitude);
					}
					if(gpsData.mGPSAltitudeRef != -1) {
						gpsDic.Add(EOS_ITEM_GPS_ALTITUDE_REF, gpsData.mGPSAltitudeRef);
					}
					if(gpsData.mGPSLatitude != 0) {
						gpsDic.Add(EOS_ITEM_GPS_LATITUDE, gpsData.mGPSLatitude);
					}
					if(null != gpsData.mGPSLatitudeRef) {
						gpsDic.Add(EOS_ITEM_GPS_LATITUDE_REF, gpsData.mGPSLatitudeRef);
					}
					if(gpsData.mGPSLongitude != 0) {
						gpsDic.Add(EOS_ITEM_GPS_LONGITUDE, gpsData.mGPSLongitude);
					}
					if(null != gpsData.mGPSLongitudeRef) {
						gpsDic.Add(EOS_ITEM_GPS_LONGITUDE_REF, gpsData.mGPSLongitudeRef);
					}
					if(null != gpsData.mGPSDateStamp) {
						gpsDic.Add(EOS_ITEM_GPS_DATESTAMP, gpsData.mGPSDateStamp);
					}
					if(null != gpsData.mGPSTimeStamp) {
						gpsDic.Add(EOS_ITEM_GPS_TIMESTAMP, gpsData.mGPSTimeStamp);
					}
				}

				// When no GPS field is present, the stored value is null rather than an empty
				// dictionary, so callers must check for null.
				setGps(gpsDic.Count == 0 ? null : gpsDic);
            }
        }

        public string getAv()
        {
            return mAv;
        }

        public void setAv(string inAv)
        {
            mAv = inAv;
        }

        public string getTv() 
        {
            return mTv;
        }

        public void setTv(string inTv)
        {
            mTv = inTv;
        }

        public string getISO()
        {
            return mISO;
        }

        public void setISO(string inISO)
        {
            mISO = inISO;
        }

        public string getExpComp()
        {
            return mExpComp;
        }

        public void setExpComp(string inExpComp)
        {
            mExpComp = inExpComp;
        }

        public int getOrientation()
        {
            return mOrientation;
        }

        public void setOrientation(int inOrientation)
        {
            mOrientation = inOrientation;
        }

        public int getAattribute()
        {
            return mAttribute;
        }

        public void setAttribute(int inAttribute)
        {
            mAttribute = inAttribute;
            // Bit 0 of the attribute is the read-only flag, and it sets the write-protect state.
            mIsWriteProtect = ((inAttribute & 0x01) == 0x01);
        }

        public bool getIsOtherCamera()
        {
            return mIsOtherCamera;
        }

        public void setIsOtherCamera(bool inIsOtherCamera)
        {
            mIsOtherCamera = inIsOtherCamera;
        }

        public int getImageQuality()
        {
            return mImageQuality;
        }

        public void setImageQuality(int inImageQuality)
        {
            mImageQuality = inImageQuality;
        }

        public string getMovieDuration()
        {
            return mMovieDuration;
        }

        public void setMovieDuration(string inMovieDuration)
        {
            mMovieDuration = inMovieDuration;
        }

        public bool getIsWriteProtect()
        {
            return mIsWriteProtect;
        }

        public int getItemSupport()
        {
            return mItemSupport;
        }

        public void setItemSupport(int inItemSupport)
        {
            mItemSupport = inItemSupport;
        }

        public Dictionary<string, object> getGps()
        {
            return mGps;
        }

        public void setGps(Dictionary<string, object> inGps)
        {
            mGps = inGps;
        }

        public bool getIsTrimming()
        {
            return mIsTrimming;
        }

        public void setIsTrimming(bool inIsTrimming)
        {
            mIsTrimming = inIsTrimming;
        }

        public long getImageSize()
        {
            // Reads the size under the same instance lock as the delete flag.
            lock (this)
            {
                return mImageSize;
            }
        }

        public EOSGroupType getGroupType()
        {
            return mGroupType;
        }

        // EOSItem class destructor
        //
        ~EOSItem()
        {
            // This runs on the finalizer thread, releasing whatever references the setters still
            // hold. Each field is reset to OBJ_NULL after release.
            if (mItemRef != EDSDK.OBJ_NULL)
            {
                EDSDK.EdsRelease(mItemRef);
                mItemRef = EDSDK.OBJ_NULL;
            }

            if (mParentItemRef != EDSDK.OBJ_NULL)
            {
                EDSDK.EdsRelease(mParentItemRef);
                mParentItemRef = EDSDK.OBJ_NULL;
            }

            if (mVolumeRef != EDSDK.OBJ_NULL)
            {
                EDSDK.EdsRelease(mVolumeRef);
                mVolumeRef = EDSDK.OBJ_NULL;
            }
        }

        // Static method
        public static string getSuffix(string fileName)
        {
            String Ret = null;
            // A null file name also returns null.
            if (fileName != null)
            {
                string Suffix = System.IO.Path.GetExtension(fileName);
                if (Suffix != null && Suffix.Length >= 1)
                {
                    // The leading dot is dropped, so "IMG.JPG" gives "JPG". A name with no
                    // extension gives an empty extension, and the method returns null.
                    Ret = Suffix.Remove(0, 1);
                }
            }

            return Ret;
        }
    }

}
