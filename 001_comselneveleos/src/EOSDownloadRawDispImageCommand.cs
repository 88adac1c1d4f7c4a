/*
 * Downloads a RAW item's display image into the shared cache directory and records the cached path
 * in mImagePath for callers. The file is saved under the item's name with .CR2 replaced by .jpg. A
 * file already at that path is reused without asking the camera again. SDK failures do not
 * propagate but become EOSError values in mError.
 */
namespace com.selnevel.eos
{
	internal class EOSDownloadRawDispImageCommand:EOSDownloadImageCommand
	{
		
		// コンストラクタ
		public EOSDownloadRawDispImageCommand(EOSCamera inCamera, EOSItem inItem, System.Action<int> inProgress):base(inCamera, inItem, null, inProgress, EOSCommand.EOS_CommandID.DownloadPreviewCommand)
		{
		}
		public EOSDownloadRawDispImageCommand(EOSCamera inCamera, EOSItem inItem):base(inCamera, inItem, (System.Action<int>) null)
		{
		}
		
		
		// EOSアイテムにアクセスしてダウンロードを行う。
		public override void  executeCommand()
		{
			// The parent directory ref's string is joined directly to the item name, so equal
			// names in different folders get different files. For example, a ref whose string is
			// 123 and IMG_0001.CR2 give <dir>/123IMG_0001.jpg after the next line. The replacement
			// is case-sensitive, so a name ending in .cr2 keeps its extension.
			string filePath = sDirPath + "/" + mItem.getParentDirectoryItemRef().ToString() + mItem.getItemName();
			filePath = filePath.Replace(".CR2", ".jpg");
			
			int type = 0;
			try
			{
				mItem.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DOWNLOADING);
				if (filePath != null)
				{
					if (!new System.IO.FileInfo(filePath).Exists)
					{
						EOSException.throwIfSDKError_(EOSDownload.DownloadRawDispImage(mCamera.getCameraRef(), mItem.getDirectoryItemRef(), filePath, out type, ref mIsCancel));
					}
					mImagePath = filePath;
				}
			}
			catch (EOSException ex)
			{
				type = 2;
				mItem.setItemSupport(type);
				mError = ex.Error;
				if (mError.ErrorID == EOSError.EOS_ERR_FILE_NOT_FOUND || mError.ErrorID == 0x28)
				{
					mError = new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DOWNLOAD_FAILED_AT_MOBILE_STRAGE_FULL);
				}
				else if (mError.ErrorID == EOSError.EOS_ERR_DOWNLOAD_USER_CANCELED)
				{
					mError = new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DOWNLOAD_USER_CANCELED);
				}
			}
			catch (System.Exception)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		} // executeCommand()
	} // Class EOSDownloadRawDispImageCommand
}
