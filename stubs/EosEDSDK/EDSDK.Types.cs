// Stand-in for the camera SDK's data types that com.selnevel.eos (001) and the Network Setting
// Tool (006) use: the structs and holder classes they read, with only the fields they touch.
using System;
using System.Collections.Generic;

namespace EDSDKLib
{
    public static partial class EDSDK
    {
        public delegate int EdsCameraAddedHandler(IntPtr inContext);
        public delegate int EdsCameraRemovedHandler(IntPtr inContext);
        public delegate int EdsPropertyEventHandler(int inEvent, int inPropertyID, int inParam, IntPtr inContext);
        public delegate int EdsObjectEventHandler(int inEvent, IntPtr inRef, IntPtr inContext);
        public delegate int EdsStateEventHandler(int inEvent, int inParam, IntPtr inContext);

        public enum EdsDataType : uint
        {
            Unknown = 0, Bool = 1, String = 2, Int8 = 3, Int16 = 4, UInt8 = 6, UInt16 = 7, Int32 = 8, UInt32 = 9,
            ByteBlock = 14, Rational = 20, Point = 21, Rect = 22, Time = 23, Int32_Array = 33, UInt32_Array = 36,
        }

        public enum EdsImageSource { FullView, Thumbnail, Preview }
        public enum EdsTargetImageType { Unknown, Jpeg, TIFF, TIFF16, RGB, RGB16, DIB, BGR }
        public enum EdsFileCreateDisposition : uint { CreateNew, CreateAlways, OpenExisting, OpenAlways, TruncateExsisting }
        public enum EdsAccess : uint { Read, Write, ReadWrite }
        public enum EdsSeekOrigin : uint { Cur, Begin, End }
        public enum EdsFileAttribute : uint { Normal = 0, ReadOnly = 1, Hidden = 2, System = 4, Archive = 0x20 }

        public struct EdsPoint { public int x; public int y; }
        public struct EdsSize { public int width; public int height; public EdsSize(int w, int h) { width = w; height = h; } }
        public struct EdsRect { public int x; public int y; public int width; public int height; }
        public struct EdsRational { public int Numerator; public int Denominator; }
        public struct EdsTime { public int Year, Month, Day, Hour, Minute, Second, Milliseconds; }
        public struct EdsTrimmingInfo { public uint Trimming; }
        public struct EdsAudio { public int LevelL, LevelR, PeakL, PeakR; }
        public struct EdsCameraPos { public int status, position, rolling, pitching; }
        public struct EdsFocusPoint { public uint valid, selected, justFocus; public EdsRect rect; }
        public struct EdsFocusInfo { public EdsRect imageRect; public uint pointNumber; public EdsFocusPoint[] focusPoint; public uint executeMode; }
        /// <summary>
        /// In the real SDK PropDesc is a fixed-length array marshaled inline. Here it is a plain
        /// array that stays null, because the simulated camera never fills a property description.
        /// </summary>
        public struct EdsPropertyDesc { public int Form; public int Access; public int NumElements; public int[] PropDesc; }
        public struct EdsImageInfo { public uint Width, Height, NumOfComponents, ComponentDepth; public EdsRect EffectiveRect; }

        /// <summary>
        /// The real struct carries marshaling attributes that give each name a fixed-size character
        /// buffer, so native code can fill it. Here both names are plain managed strings with no
        /// length limit, and only the simulated camera ever fills them.
        /// </summary>
        public struct EdsDeviceInfo
        {
            public string szPortName;
            public string szDeviceDescription;
            public uint DeviceSubType;
            public uint reserved;
        }

        public struct EdsVolumeInfo
        {
            public uint StorageType;
            public uint Access;
            public ulong MaxCapacity;
            public ulong FreeSpaceInBytes;
            public string szVolumeLabel;
        }

        public struct EdsDirectoryItemInfo
        {
            public ulong Size;
            public int isFolder;
            public uint GroupID;
            public uint Option;
            public string szFileName;
            public uint format;
            public uint dateTime;
        }

        /// <summary>One setting slot as the camera lists it: its name and the numbers of its
        /// network (net) and function (act) entries, 0 when unused.</summary>
        public struct EdsNetworkSetInfo
        {
            public uint isValid;
            public string setName;
            public uint netInfoNum1, actInfoNum1, netInfoNum2, actInfoNum2;
        }

        public struct EdsNetworkSetInfoArray
        {
            public uint currentNum;
            public EdsNetworkSetInfo[] arrayNetworkSetInfo;
        }

        public struct EdsNetActInfo { public uint mode; }

        public struct EdsNetActInfoArray
        {
            public uint dataSetMaxNum;
            public EdsNetActInfo[] arrayNetActInfo;
        }

        public class ObjectContainer
        {
            public object Object { get; set; }
            public IntPtr ObjectRef => Object is IntPtr p ? p : IntPtr.Zero;
            public ObjectContainer() { }
            public ObjectContainer(object inObject) { Object = inObject; }
        }

        public class VolumeInfo
        {
            public string mVolumeLabel;
            public int mAccess;
            public int mStorageID;
            public VolumeInfo(EdsVolumeInfo inInfo)
            {
                mVolumeLabel = inInfo.szVolumeLabel;
                mAccess = (int)inInfo.Access;
            }
        }

        public class DirectoryItemInfo
        {
            public string mFileName;
            public int mObjectID;
            public uint mGroupID;
            public bool mIsFolder;
            public uint mFormat;
            public long mSize;
            public uint mDateTime;
            public DirectoryItemInfo(EdsDirectoryItemInfo inInfo)
            {
                mFileName = inInfo.szFileName;
                mObjectID = (int)inInfo.Option;
                mGroupID = inInfo.GroupID;
                mIsFolder = inInfo.isFolder != 0;
                mFormat = inInfo.format;
                mSize = (long)inInfo.Size;
                mDateTime = inInfo.dateTime;
            }
        }

        public class USBDeviceInfo
        {
            public int mProductId;
            public string mDeviceName;
        }

        public class UPnPDeviceInfo
        {
            public string mFriendlyName;
            public string mMacAddress;
            public string mIPAddress;
            public string mNickName;
            public byte[] mInitiatorUUID;
            public uint mUsbId;
        }

        public class GpsInfo
        {
            public string mGPSStatus;
            public int mGPSAltitude = -1;
            public int mGPSAltitudeRef = -1;
            public double mGPSLatitude;
            public string mGPSLatitudeRef;
            public double mGPSLongitude;
            public string mGPSLongitudeRef;
            public string mGPSDateStamp;
            public string mGPSTimeStamp;
        }

        public class ThumbnailImagePropertyEx
        {
            public int mAvNumerator, mAvDenominator, mTvNumerator, mTvDenominator, mExpCompNumerator, mExpCompDenominator;
            public int mISO, mOrientation, mImageQuality, mMovieDuration, mVideoBitRate, mMovieMode, mAEMode, mExifModelID;
            public bool mIsOtherCamera, mIsTrimming;
            public DateTime mShootingTime;
            public GpsInfo mGps;
        }

        public class LogOutput
        {
            public int mFormat, mDirection, mInit, mLiveView;
            public string mLogFilePath;
        }

        public class TranscodeProgress { public IntPtr mObjectRef; public int mPercent; public int mStatus; }
        public class ImportInfo { public int mImportItemNum, mResizeSize, mResizeQuality; }
        public class GpsTagObject { public int mObjectHandle; public DateTime mUTCTime; }
        public class DispInfo { public int mType, mState, mKind, mValue; }
    }
}
