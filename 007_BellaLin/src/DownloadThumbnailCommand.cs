/*
 * Downloads one object's thumbnail to a file and announces it. The file path is taken from the
 * event arguments, else from the object's own file name. The folder is created first if needed.
 * Every failure is reported through notifyError, and the command always reports itself finished.
 */
using System;
using System.IO;
using EDSDKLib;

namespace BellaLin {
	class DownloadThumbnailCommand : CameraCommand {
		ObjectEventArgs e;
		static int number = 1;

		public DownloadThumbnailCommand(CameraModel model, ObjectEventArgs e) : base(model) {
			this.e = e;
		}

		public override CommandType CommandType
		{
			get { return CommandType.Download; }
		}

		public override bool execute() {
			IntPtr			Object = e.Object;
			IntPtr			pStream = IntPtr.Zero;
			UInt32			err = ErrorCode.OK;
			EDSDK.EdsDirectoryItemInfo DirectoryInfo = new EDSDK.EdsDirectoryItemInfo();
			
			err = EDSDK.EdsGetDirectoryItemInfo(Object, out DirectoryInfo);
			if (err == ErrorCode.OK) {
				if(e.PathName == null)
					e.PathName = DirectoryInfo.szFileName;
			}
			if (err == ErrorCode.OK) {
				// Only used if the name could not be filled from the directory info; the static
				// counter yields IMG_0001, IMG_0002 and so on across all instances.
				if(e.PathName == null)
					e.PathName = string.Format("IMG_{0:D4}", number++);
			}
			if(err == ErrorCode.OK) {
				string szSaveFolderPath = Path.GetDirectoryName(e.PathName);
				if(! string.IsNullOrEmpty(szSaveFolderPath) && ! File.Exists(szSaveFolderPath)) {
					Directory.CreateDirectory(szSaveFolderPath);
				}
			}

			//ストリーム作成
			if (err == ErrorCode.OK) {
				err = EDSDK.EdsCreateFileStream(e.PathName,
							EDSDK.EdsFileCreateDisposition.CreateAlways,
							EDSDK.EdsAccess.ReadWrite,
							out pStream);
			}

			//転送
			if (err == ErrorCode.OK) {
				err = EDSDK.EdsDownloadThumbnail(Object, pStream);
			}

			if (pStream != IntPtr.Zero) {
				EDSDK.EdsRelease(pStream);
				pStream = IntPtr.Zero;
			}

			if (err == ErrorCode.OK) {
				model.notifyDownloadCompleteThumbnail(new DownloadEventArgs(e.PathName, DirectoryInfo, DownloadEventArgs.DownloadSource.None));
			}

			if (err != ErrorCode.OK) {
				model.notifyError(new ErrorEventArgs(err));
			}

			return true;
		}
	}
}
