/*
 * Fetches a camera item's thumbnail into a static cache directory shared by all instances and
 * stores the image properties returned by the SDK on the item. With inIsImageInfoOnly set, the
 * thumbnail is requested to the same path, but only the image info is kept and neither the
 * download state nor ThumbnailPath changes. Cancellation runs through mObjectContainer: cancel
 * sets its boxed flag to true, and the same container is handed to the SDK download call. SDK
 * errors are translated into mError, except that a memory-status-not-ready error sets
 * WaitUntilDone.
 */
using Microsoft.Maui.Graphics;
using System;
using System.IO;

namespace com.selnevel.eos
{
	internal class EOSDownloadThumbCommand:EOSCameraCommand
	{
		public virtual EOSItem Item
		{
			get
			{
				return mItem;
			}
			
		}
		public virtual string ThumbnailPath
		{
			get
			{
				return mThumbnailPath;
			}
			
		}
		public virtual IImage Image
		{
			get
			{
				return mImage;
			}
			
		}
		
		private IImage mImage= null;
		
		private EOSItem mItem;
		private string mThumbnailPath = null;
		private bool mIsImageInfoOnly;
		

		// Thumbnail cache storage directory
		private static string sDirPath = null;
		public EDSDK.ObjectContainer mObjectContainer;
		
		public EOSDownloadThumbCommand(EOSCamera inCamera, EOSItem inItem, bool inIsImageInfoOnly):base(inCamera, EOSCommand.EOS_CommandID.DownloadThumbCommand)
		{
			mItem = inItem;
			mIsImageInfoOnly = inIsImageInfoOnly;
			mObjectContainer = new EDSDK.ObjectContainer((object) false);
			// The cached directory path is rechecked on every construction. If the directory was
			// removed since, the path is dropped and the directory is created again below.
			if (sDirPath != null && !new System.IO.DirectoryInfo(sDirPath).Exists)
			{
				sDirPath = null;
			}
			if (sDirPath == null)
			{
				string str  = EOSCore.getInstance().getCacheDir()+"EOSThunbImage";
				// 指定されたディレクトリが存在しなかったら作成する。
				if (!new System.IO.DirectoryInfo(str).Exists)
				{
					str = System.IO.Directory.CreateDirectory(str).FullName;
				}
				sDirPath = str;
			}
		}
		
		public EOSDownloadThumbCommand(EOSCamera inCamera, EOSItem inItem):this(inCamera, inItem, false)
		{
		}
		
		public override bool tryCancel(object inParam)
		{
			EOSItem item = (EOSItem) inParam;
			bool ret = false;
			// A null parameter cancels unconditionally; otherwise only the command for the
			// matching item is cancelled. A parameter that is not an EOSItem makes the cast above
			// throw InvalidCastException.
			if (item == null || (item != null && Item.Equals(item)))
			{
				cancel();
				ret = true;
			}
			return ret;
		}
		
		// キャンセル用メソッド
		public override void  cancel()
		{
			// Locking on the instance keeps the flag change and the state reset together, and
			// isCancel takes the same lock to read the flag.
			lock (this)
			{
				// キャンセル処理
				mObjectContainer.Object = (object) true;

				// ダウンロードの状態は時段階になるとダウンロードが必要と判断されてしまう為
				// ここで慌ててファイルの存在有無でダウンロードの状態を記憶しておく
				mItem.setDownloadStateThumbnail(mItem.getThumbnailPath() != null ? EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE : EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
			}
		}
		// キャンセル用メソッド
		public override bool isCancel()
		{
			lock (this)
			{
				return (bool) mObjectContainer.Object;
			}
		}
		
		
		public static IImage cutBitmap(IImage bmp, int x, int y, int w, int h)
		{
            IImage newbmp = bmp;
            return newbmp;
        }
		

		
		// EOSアイテムにアクセスしてダウンロードを行う
		public override void  executeCommand()
		{
			int type = 0;
			try
			{
				EDSDK.ThumbnailImagePropertyEx mInfo;
				
				if (!mIsImageInfoOnly)
				{
					mItem.setDownloadStateThumbnail(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DOWNLOADING);
					
					string path = sDirPath + "\\" + mItem.getParentDirectoryItemRef().ToString() + mItem.getItemName();
					
					EOSException.throwIfSDKError_(EOSDownload.DownloadThumbnail(path, mItem.getDirectoryItemRef(), mCamera.getCameraRef(), out type, out mInfo, mObjectContainer));
                    
					mItem.setImageInfo(mInfo);
					
					mThumbnailPath = path;
				}
				else
				{
					EOSException.throwIfSDKError_(EOSDownload.DownloadThumbnail(sDirPath + "\\" + mItem.getParentDirectoryItemRef().ToString() + mItem.getItemName(), mItem.getDirectoryItemRef(), mCamera.getCameraRef(), out type, out mInfo, mObjectContainer));
					mItem.setImageInfo(mInfo);
				}
			}
			catch (EOSException inEOSException)
			{
				mItem.setItemSupport(type);
				mError = inEOSException.Error;
				if (mError.ErrorID == EOSError.EOS_ERR_DOWNLOAD_USER_CANCELED)
				{
					mError = new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DOWNLOAD_USER_CANCELED);
				}
				else if (mError.ErrorID == EOSError.EOS_ERR_FILE_NOT_FOUND || mError.ErrorID == 0x28)
				{
					mError = new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_DOWNLOAD_FAILED_AT_MOBILE_STRAGE_FULL);
				}
				else if (mError.ErrorID == EOSError.EOS_ERR_MEMORYSTATUS_NOTREADY)
				{
					WaitUntilDone = true;
				}
			}
			catch (System.Exception)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		}
	}
}
