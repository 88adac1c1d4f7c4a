/*
 * A camera command that downloads one EOSItem's full file to disk through
 * EOSDownload.DownloadImage and records the item's download state. The constructor resolves a
 * cache folder into the static sDirPath, which is shared by all instances and used when no
 * download path is given. It also captures the caller's SynchronizationContext for progress posts.
 * cancel and tryCancel set a lock-guarded flag and reset the item state. executeCommand maps SDK
 * errors into mError. Subclasses reuse this constructor and cancel logic and override
 * executeCommand.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using com.selnevel.eos;

namespace com.selnevel.eos
{
	internal class EOSDownloadImageCommand : EOSCameraCommand
	{
		//------------------------------- 定数 -------------------------------------
		/// <summary>
		/// ダウンロード先のディレクトリ
		/// </summary>
		protected internal static string sDirPath;
		//-------------------------------------------------------------------------

		//------------------------------ プロパティ --------------------------------

		protected internal EOSItem mItem;
		protected internal string mImagePath;
		protected internal string mDownloadPath;
		protected internal bool mIsCancel;
		protected internal Action<int> mProgressOperation;
		protected internal SynchronizationContext mSyncContext;
		//------------------------------ プロパティ --------------------------------
		/// <summary>
		/// アイテムを取得
		/// </summary>
		public virtual EOSItem Item
		{
			get { return mItem; }
		}

		/// <summary>
		/// 保存した画像のパスを取得
		/// </summary>
		/// <returns>
		/// パス
		/// </returns>
		public virtual string ImagePath
		{
			get { return mImagePath; }
		}
		//------------------------------ コンストラクタ ----------------------------
		/// <summary>
		/// カメラクラスのコンストラクタ
		/// </summary>
		/// <param name="inCamera">自身のカメラクラス</param>
		/// <param name="inItem">アイテムの情報</param>
		/// <param name="inDownloadPath">ダウンロードパス</param>
		/// <param name="inProgress">ダウンロード処理の関数プロセス</param>
		/// <param name="inCommandSet">コマンド用のデータ</param>
		public EOSDownloadImageCommand(EOSCamera inCamera, EOSItem inItem, string inDownloadPath, Action<int> inProgress, EOSCommand.EOS_CommandID inCommandSet) : base(inCamera, inCommandSet)
		{
			mItem = inItem;
			mProgressOperation = inProgress;
			mDownloadPath = inDownloadPath;
			// The context is captured on the constructing thread; if that thread has none, the
			// value is null and progressHandler's Post throws.
			mSyncContext = SynchronizationContext.Current;
			mIsCancel = false;
			// The cached folder is checked on each construction, so a folder deleted from disk is
			// resolved again.
			if (sDirPath != null && !System.IO.Directory.Exists(sDirPath))
			{
				sDirPath = null;
			}
			if (sDirPath == null)
			{
				// キャッシュ領域を選択
				var basePath = EOSCore.getInstance().getCacheDir();
				// No separator is inserted, so dirPath is a subfolder of basePath only when
				// basePath ends with one.
				var dirPath = basePath + "EOSImage";

				if (false == System.IO.Directory.Exists(dirPath))
				{
					var info = System.IO.Directory.CreateDirectory(dirPath);
					sDirPath = info.FullName;
				}
				sDirPath = dirPath;
			}
		}
		/// <summary>
		/// A null download path makes executeCommand use the shared cache folder in sDirPath.
		/// </summary>
		public EOSDownloadImageCommand(EOSCamera inCamera, EOSItem inItem, Action<int> inProgress)
			: this(inCamera, inItem, null, inProgress, EOSCommand.EOS_CommandID.DownloadImageCommand)
		{
		}
		public EOSDownloadImageCommand(EOSCamera inCamera, EOSItem inItem, string inDownloadPath, Action<int> inProgress)
			 : this(inCamera, inItem, inDownloadPath, inProgress, EOSCommand.EOS_CommandID.DownloadImageCommand)
		{
		}
		//------------------------------ コンストラクタ ----------------------------

		protected internal virtual void progressHandler(int inProgress)
		{
			// The callback runs asynchronously on the captured context, and a null
			// mProgressOperation is ignored there.
			mSyncContext.Post(state => { mProgressOperation?.Invoke(inProgress); }, null);
		}

		//------------------------------- オーバーライドメソッド --------------------
		public override bool tryCancel(object inParam)
		{
			EOSItem item = (EOSItem)inParam;
			bool ret = false;

			// A null parameter cancels this command unconditionally; otherwise it cancels only
			// when the item equals this command's item.
			if (item == null || (item != null && this.Item.Equals(item)))
			{
				this.cancel();
				ret = true;
			}
			return ret;
		}
		public override void cancel()
		{
			lock (this)
			{
				this.mIsCancel = true;
				// The item goes back to DONE if it already has an image path, otherwise to NONE.
				// The lock matches the one in isCancel, so readers see the flag and the state
				// change together.
				this.mItem.setDownloadStateImage(this.mItem.getImagePath() != null ? EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DONE : EOSItem.DownloadState.EOS_DOWNLOAD_STATE_NONE);
			}
		}
		public override bool isCancel()
		{
			lock (this)
			{
				return mIsCancel;
			}
		}
		public override void executeCommand()
		{
			// The file name is the parent directory reference's string form joined directly to the
			// item name, placed under mDownloadPath or the cache folder.
			var strPath = mDownloadPath == null ? new StringBuilder(sDirPath + @"/" + this.mItem.getParentDirectoryItemRef() + this.mItem.getItemName()).ToString()
																: new StringBuilder(mDownloadPath + @"/" + this.mItem.getParentDirectoryItemRef() + this.mItem.getItemName()).ToString();

			try
			{
				this.mItem.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DOWNLOADING);
				EOSException.throwIfSDKError_(EOSDownload.DownloadImage(this.mItem.getDirectoryItemRef(), strPath, this));
				// mImagePath is set only after the download returned without throwing.
				mImagePath = strPath;
			}
			catch (EOSException e)
			{
				this.mError = e.Error;
				// 0x22 and 0x28, the codes on which DownloadImage cancels the transfer, are
				// reported as 0x10000205. 0x10000206 is rewrapped as an SDK-type error with the
				// same ID, and other SDK errors are kept as thrown.
				if (this.mError.ErrorID == 0x22 ||
						this.mError.ErrorID == 0x28)
				{
					this.mError = new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, 0x10000205);
				}
				else if (this.mError.ErrorID == 0x10000206)
				{
					this.mError = new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, 0x10000206);
				}
			}
			catch (Exception)
			{
				Debug.WriteLine("executeCommand: Exception e");
				this.mError = EOSError.UNKNOWNERROR;
			}
		}

	}
}
