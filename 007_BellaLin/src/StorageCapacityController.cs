/*
 * Tracks free space on the drive that downloads are saved to and reports it as an
 * EDSDK.EdsCapacity value. Each Downloaded call finds the drive root of the saved path. On a new
 * drive or a forced reset, it reads the cluster size and the free clusters again; otherwise it
 * stores a change in free clusters. IsSend and DriveChange read what the last call left.
 */
using EDSDKLib;
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace BellaLin
{
    class StorageCapacityController
    {
        /// <summary>
        /// Drive root from the last call; null until Downloaded first runs, so the first call
        /// always takes the reset branch.
        /// </summary>
        private string saveDrive;
        /// <summary>
        /// Free bytes from the last query; the next non-reset call compares against this baseline.
        /// </summary>
        private long freeBytesAvailable;
        private EDSDK.EdsCapacity capacity;
        private bool driveChange;

        public EDSDK.EdsCapacity Capacity
        {
            get { return capacity; }
        }

        public bool IsSend
        {
            get 
            {
                // True when the cluster size is known and either a reset was just stored or the
                // stored cluster change is nonzero.
                return ((capacity.BytesPerSector != 0) && ((capacity.Reset==1) || (capacity.NumberOfFreeClusters != 0)));
            }
         }

        /// <summary>
        /// ドラブルが変わったかどうか返す
        /// </summary>
        public bool DriveChange
        {
            get { return driveChange; }
        }

        [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceExA")]
        public static extern bool GetDiskFreeSpaceExA(
            string DirectoryName, 
            out long FreeBytesAvailable, 
            out long TotalNumberOfBytes, 
            out long TotalNumberOfFreeBytes);

        [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpace")]
        public static extern int GetDiskFreeSpace(
            string RootPathName, 
            out int SectorsPerCluster, 
            out int BytesPerSector, 
            out int NumberOfFreeClusters, 
            out int TotalNumberOfClusters);

        public void Downloaded(string  path, ulong size, bool forceReset)
        {
            // A null, empty or rootless path falls back to the root of the current directory.
            string drv = string.IsNullOrEmpty(path) ? string.Empty : Path.GetPathRoot(path);
            if (drv == string.Empty)
            {
                drv = Path.GetPathRoot(Environment.CurrentDirectory);
            }

            // False on the first call, because saveDrive is still null.
            driveChange =( (saveDrive != null) && (drv != saveDrive));
            if ((drv != saveDrive) || (forceReset))
            {

                int SectorsPerCluster, BytesPerSector, DammyNumberOfFreeClusters, TotalNumberOfClusters;
                long TotalNumberOfBytes, DammyTotalNumberOfFreeBytes;
                // A missing root leaves every size at zero, so BytesPerSector ends at zero and
                // IsSend is false.
                if (Directory.Exists(drv))
                {
                    GetDiskFreeSpace(drv, out SectorsPerCluster, out BytesPerSector, out DammyNumberOfFreeClusters, out TotalNumberOfClusters);
                    GetDiskFreeSpaceExA(drv,out freeBytesAvailable,out TotalNumberOfBytes,out DammyTotalNumberOfFreeBytes);
                }
                else
                {
                    SectorsPerCluster = 0;
                    BytesPerSector = 0;
                    TotalNumberOfClusters = 0;
                    freeBytesAvailable = 0;
                    TotalNumberOfBytes = 0;
                    DammyTotalNumberOfFreeBytes = 0;
                }
                saveDrive = drv;
                capacity = new EDSDK.EdsCapacity();

                // This field gets the cluster size, e.g. 8 sectors of 512 bytes gives 4096.
                capacity.BytesPerSector = SectorsPerCluster * BytesPerSector;
                if (capacity.BytesPerSector != 0)
                {
                    capacity.NumberOfFreeClusters = (int)(freeBytesAvailable / capacity.BytesPerSector);
                    capacity.Reset = 1;
                }
                else
                {
                    capacity.NumberOfFreeClusters = 0;
                    capacity.Reset = 1;

                }
            }
            else
            {
                long DammyFreeBytesAvailable,  DammyTotalNumberOfFreeBytes,TotalNumberOfBytes;

                if (Directory.Exists(drv))
                {
                    GetDiskFreeSpaceExA(drv, out DammyFreeBytesAvailable, out TotalNumberOfBytes, out DammyTotalNumberOfFreeBytes);
                }
                else
                {
                    DammyFreeBytesAvailable = 0;
                    TotalNumberOfBytes = 0;
                    DammyTotalNumberOfFreeBytes = 0;
                }
                // With no known cluster size, the previous capacity and baseline stay as they
                // were.
                if (capacity.BytesPerSector != 0)
                {
                    // Clusters taken by size, rounded up: with 4096-byte clusters, 10000 bytes
                    // gives 2 plus 1, so 3.
                    int no=(int)(size / (ulong)capacity.BytesPerSector) + ((size % (ulong)capacity.BytesPerSector) != 0 ? 1 : 0);
                    int before=((int)(freeBytesAvailable / capacity.BytesPerSector) - no);
                    int after=(int)(DammyFreeBytesAvailable / capacity.BytesPerSector);
                    // Stores a difference, not a total: 10 clusters free before minus 3 gives 7,
                    // so if 7 are free now this stores 0.
                    capacity.NumberOfFreeClusters = after - before;
                    freeBytesAvailable = DammyFreeBytesAvailable;
                    capacity.Reset = 0;
                }
            }

        }


    }
}
