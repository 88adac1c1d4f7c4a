/*
 * Turns one camera object event into a one-item list for model.notifyDirectoryItemChange. Removed
 * events are reported without querying the SDK. Volume events query the volume info and report a
 * VolumeItemInfo. For other events, a CameraModelK289 that saves to the camera with its release
 * switch not off gets false and no notification. Otherwise the command resolves the object's
 * camera path, reads its directory info and, for files, its attribute, and notifies only if every
 * step succeeds.
 */
using System;
using System.Collections.Generic;

namespace BellaLin
{
    class DirectoryObjectEventCommand : CameraCommand
    {
        private ObjectEventArgs e;

        public DirectoryObjectEventCommand(CameraModel model, ObjectEventArgs e)
            : base(model)
        {
            this.e = e;
        }

        public override CommandType CommandType
        {
            get { return CommandType.DirectoryObject; }
        }

        public override bool execute()
        {
            string path = "";
            EDSDKLib.EDSDK.EdsDirectoryItemInfo objInfo;
            uint err;
            List<ObjectItemInfo> list = new List<ObjectItemInfo>();

            EDSDKLib.EDSDK.EdsFileAttribute attr = EDSDKLib.EDSDK.EdsFileAttribute.Normal;

            if (this.e.Event == ObjectItemEvent.Removed)
            {
                // The item carries a blank EdsDirectoryItemInfo, a Normal attribute and an empty
                // path, so receivers get only the event and the object reference.
                ObjectItemInfo removedInfo = new ObjectItemInfo(this.e.Event, this.e.Object, new EDSDKLib.EDSDK.EdsDirectoryItemInfo(), attr, path);
                list.Add(removedInfo);
                model.notifyDirectoryItemChange(new ObjectItemInfoListArgs(list));
                return true;
            }
            else if (this.e.Event == ObjectItemEvent.VolumeInfoChanged ||
                     this.e.Event == ObjectItemEvent.VolumeUpdate ||
                     this.e.Event == ObjectItemEvent.VolumeRemoved ||
                     this.e.Event == ObjectItemEvent.VolumeAdded)
            {
                // 同名のボリューム追加/削除が行われた場合を考慮し、
                // EdsGetVolumeInfoを使って、SourcePathを求める。
                EDSDKLib.EDSDK.EdsVolumeInfo volumeInfo;
                err = EDSDKLib.EDSDK.EdsGetVolumeInfo(this.e.Object, out volumeInfo);
                list.Add(new VolumeItemInfo(this.e.Event, this.e.Object, volumeInfo));
                model.notifyDirectoryItemChange(new ObjectItemInfoListArgs(list));
                return true;
            }

            // 保存先がカメラの場合
            if ((model is CameraModelK289) && model.SaveTo == (uint)EDSDKLib.EDSDK.EdsSaveTo.Camera && model.IsReleaseSwitchOff == false)
            {
                // This is the only path that returns false, and nothing is notified on it.
                return false;
            }

            path = EDSDKLib.EDSDK.CameraPath(this.e.Object);

            // An object with no camera path is dropped silently while still reporting true.
            if (path == String.Empty)
            {
                return true;
            }
            // Get directory item information
            err = EDSDKLib.EDSDK.EdsGetDirectoryItemInfo(this.e.Object, out objInfo);

            // Only files (isFolder == 0) get their attribute read; folders keep Normal.
            if ((err == EDSDKLib.EDSDK.EDS_ERR_OK) && (objInfo.isFolder == 0))
            {
                err = EDSDKLib.EDSDK.EdsGetAttribute(this.e.Object, out attr);
            }

            // Any SDK failure above skips the notification without raising an error, and execute
            // still returns true.
            if (err == EDSDKLib.EDSDK.EDS_ERR_OK)
            {
                ObjectItemInfo item = new ObjectItemInfo(this.e.Event, this.e.Object, objInfo, attr, path);
                list.Add(item);
                model.notifyDirectoryItemChange(new ObjectItemInfoListArgs(list));
            }

            return true;
        }
    }
}
