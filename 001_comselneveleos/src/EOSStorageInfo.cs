/*
 * Describes one storage volume of a camera, built from an SDK volume reference, which it retains,
 * and a storage ID. The VolumeInfo setter fills in the type, access mode, in-camera flag and label
 * from the SDK's volume info. Until it is called, the object reports SD, an access error, and not
 * in camera. The catalog flag is read and written under a lock on the instance, and the finalizer
 * releases the volume reference.
 */
using IntPtr = System.IntPtr;
using System;
using System.Text;


/// <summary>
/// * <summary>
/// * Contains information on storage media inside a camera and their volume
/// * labels. </summary>
/// </summary>

namespace com.selnevel.eos
{
    public class EOSStorageInfo
    {
        /// <summary>
        /// EOS_STORAGE_SD is also the fallback for any label that VolumeInfo does not match.
        /// </summary>
        public enum EOSStorageType { EOS_STORAGE_SD = 0, EOS_STORAGE_CF, EOS_STORAGE_CF1, EOS_STORAGE_CF2, EOS_STORAGE_HDD, EOS_STORAGE_CFast }
        public enum EOSAccessType { EOS_ACCESS_READ = 0, EOS_ACCESS_WRITE, EOS_ACCESS_READWRITE, EOS_ACCESS_ERROR }
        public virtual EOSStorageType StorageType
        {
            get
            {
                return mStorageType;
            }
        }

        public virtual EOSAccessType Access
        {
            get
            {
                return mAccess;
            }
        }

        public virtual bool StorageInCamera
        {
            get
            {
                return mIsStorageInCamera;
            }
        }

        private IntPtr mVolumeRef;

        /// <summary>
        /// The setter stores a new ref without retaining it or releasing the old one; the finalizer
        /// releases whatever is stored at that time.
        /// </summary>
        internal virtual IntPtr VolumeRef
        {
            get
            {
                return mVolumeRef;
            }
            set
            {
                mVolumeRef = value;
            }
        }

        private EOSStorageType mStorageType;
        private EOSAccessType mAccess;
        private bool mIsStorageInCamera;
        private bool mHasCatalog;
        private int mStorageId;
        private string mVolumeLabel;

        public virtual int StorageId
        {
            get
            {
                return mStorageId;
            }
        }

        /// <summary>
        /// Write-only; hasCatalog reads the value under the same lock.
        /// </summary>
        internal virtual bool HasCatalog
        {
            set
            {
                lock (this)
                {
                    mHasCatalog = value;
                }
            }
        }

        internal virtual string VolumeLabel
        {
            get
            {
                return mVolumeLabel;
            }
        }

        internal virtual EDSDK.VolumeInfo VolumeInfo
        {
            set
            {
                // Labels are compared exactly and case-sensitively, e.g. "CF1" maps to CF1, while
                // "cf1" or "SD" falls through to SD.
                if (value.mVolumeLabel.Equals("CF"))
                {
                    mStorageType = EOSStorageType.EOS_STORAGE_CF;
                }
                else if (value.mVolumeLabel.Equals("CF1"))
                {
                    mStorageType = EOSStorageType.EOS_STORAGE_CF1;
                }
                else if (value.mVolumeLabel.Equals("CF2"))
                {
                    mStorageType = EOSStorageType.EOS_STORAGE_CF2;
                }
                else if (value.mVolumeLabel.Equals("HDD"))
                {
                    mStorageType = EOSStorageType.EOS_STORAGE_HDD;
                }
                else if (value.mVolumeLabel.Equals("CFast"))
                {
                    mStorageType = EOSStorageType.EOS_STORAGE_CFast;
                }
                else
                {
                    mStorageType = EOSStorageType.EOS_STORAGE_SD;
                }

                // Access codes 0, 1 and 2 map to read, write and read-write; any other code maps
                // to EOS_ACCESS_ERROR.
                if (value.mAccess == 0)
                {
                    mAccess = EOSAccessType.EOS_ACCESS_READ;
                }
                else if (value.mAccess == 1)
                {
                    mAccess = EOSAccessType.EOS_ACCESS_WRITE;
                }
                else if (value.mAccess == 2)
                {
                    mAccess = EOSAccessType.EOS_ACCESS_READWRITE;
                }
                else
                {
                    mAccess = EOSAccessType.EOS_ACCESS_ERROR;
                }
                // A volume therefore counts as in camera only when its access code was one of the
                // three known values.
                mIsStorageInCamera = mAccess != EOSAccessType.EOS_ACCESS_ERROR;
                mVolumeLabel = (new StringBuilder(value.mVolumeLabel)).ToString();
            }
        }

        internal virtual bool hasCatalog()
        {
            lock (this)
            {
                return mHasCatalog;
            }
        }

        /// <summary>
        /// The retain here is balanced by the single release in the finalizer.
        /// </summary>
        internal EOSStorageInfo(IntPtr inVolumeRef, int inStorageId)
        {
            mVolumeRef = inVolumeRef;
            EDSDK.EdsRetain(mVolumeRef);
            mStorageType = EOSStorageType.EOS_STORAGE_SD;
            mAccess = EOSAccessType.EOS_ACCESS_ERROR;
            mIsStorageInCamera = false;
            mHasCatalog = false;
            mStorageId = inStorageId;
            mVolumeLabel = null;
        }

        /// <summary>
        /// Runs on the garbage collector's finalizer thread, so the release happens at an
        /// unpredictable time after the object becomes unreachable.
        /// </summary>
        ~EOSStorageInfo()
        {
            if (mVolumeRef != EDSDK.OBJ_NULL)
            {
                EDSDK.EdsRelease(mVolumeRef);
                mVolumeRef = EDSDK.OBJ_NULL;
            }
        }
    }
}
