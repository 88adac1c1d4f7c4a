/*
 * Downloads a resized copy of a camera item into the shared cache, using the resize type the
 * camera reports. When a cached file already exists, the download goes to a temporary _dummy_
 * name. That file replaces the cached one only after the SDK reports success, so a failed or
 * cancelled download leaves the old cache intact. Errors go to mError, where file-not-found and
 * code 0x28 are reported as storage full.
 */
using System;
using System.IO;
namespace com.selnevel.eos
{
	internal class EOSDownloadResizeImageCommand:EOSDownloadImageCommand
	{
		
		public EOSDownloadResizeImageCommand(EOSCamera inCamera, EOSItem inItem, System.Action<int> inProgress):base(inCamera, inItem, null, inProgress, EOSCommand.EOS_CommandID.DownloadResizeImageCommand)
		{
		}
		public EOSDownloadResizeImageCommand(EOSCamera inCamera, EOSItem inItem):base(inCamera, inItem, (System.Action<int>) null)
		{
		}
		public override void  executeCommand()
		{
			string filePath = sDirPath + "/" + mItem.getParentDirectoryItemRef().ToString() + mItem.getItemName();
			string workPath = null;
			string sPath = null;
			try
			{
				mItem.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DOWNLOADING);
				
				int resizetype = mCamera.getTypeOfResizeType();
				
				// ファイルがキャッシュになくダウンロードに失敗した場合にも、
				// キャッシュのすり替えが行われないようにする。
				if (File.Exists(filePath))
				{
					workPath = filePath;
					// sPath and filePath both become the temporary path, while workPath keeps the
					// original cache path for the swap below.
					sPath = filePath = sDirPath + "/" + mItem.getParentDirectoryItemRef().ToString() + "_dummy_" + mItem.getItemName();
				}
				
				int err = EOSDownload.DownloadResizeImage(mCamera.getCameraRef(), mItem.getDirectoryItemRef(), filePath, ref mIsCancel, resizetype);
				EOSException.throwIfSDKError_(err);
				if (workPath != null && sPath != null)
				{
					// Reached only after a successful SDK call, since the previous line throws
					// otherwise. The old file must be deleted first because File.Move throws when
					// the destination already exists.
					File.Delete(workPath);
					File.Move(sPath, workPath);
					filePath = workPath;
				}
				
				if (err == 0)
				{
					mImagePath = filePath;
				}
			}
			catch (EOSException ex)
			{
				mError = ex.Error;
				if (mError.ErrorID == EOSError.EOS_ERR_FILE_NOT_FOUND || mError.ErrorID == 0x28)
				{
					mError = new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DOWNLOAD_FAILED_AT_MOBILE_STRAGE_FULL);
				}
				else if (mError.ErrorID == EOSError.EOS_ERR_DOWNLOAD_USER_CANCELED)
				{
					mError = new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DOWNLOAD_USER_CANCELED);
				}
				else if (mError.ErrorID == EOSError.EOS_ERR_RESIZE_REQUEST_SUSPENDED)
				{
					mError = new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_RESIZE_REQUEST_SUSPENDED);
				}
			}
			catch (System.Exception)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		} // executeCommand()
	} // Class EOSDownloadResizeImageCommand
}
