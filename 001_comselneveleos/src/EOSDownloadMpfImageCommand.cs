/*
 * Variant of the image download command for multi-picture-format data, written to its own
 * "EOSMpfImage" cache folder. Its static sDirPath hides the base one, so both folders are
 * resolved: the base constructor runs first and sets up "EOSImage". executeCommand uses the MPF
 * download state and EOSDownload.DownloadMpfImage, with the same error mapping as the base.
 */
using System;
using System.Diagnostics;
using System.Text;
using com.selnevel.eos;

namespace com.selnevel.eos
{

	internal class EOSDownloadMpfImageCommand : EOSDownloadImageCommand
	{
		//------------------------------- 定数定義 ------------------------------
		/// <summary>
		/// MPF画像用ディレクトリ
		/// </summary>
		protected internal static string sDirPath;
		//------------------------------- 定数定義 ------------------------------

		//---------------------------- コンストラクタ --------------------------
		/// <summary>
		/// カメラクラスのコンストラクタ
		/// </summary>
		/// <param name="inCamera">自分のカメラクラス</param>
		/// <param name="inItem">アイテム</param>
		/// <param name="inProgress">ダウンロードを実行する処理</param>
		public EOSDownloadMpfImageCommand(EOSCamera inCamera, EOSItem inItem, Action<int> inProgress) : base(inCamera, inItem, null, inProgress, EOSCommand.EOS_CommandID.DownloadMpfImageCommand)
		{
			// キャッシュディレクトリにダウンロードする
			if (sDirPath != null && !System.IO.Directory.Exists(sDirPath))
			{
				sDirPath = null;
			}
			if (sDirPath == null)
			{
				var basePath = EOSCore.getInstance().getCacheDir();
				var dirPath = basePath + "EOSMpfImage";

				if (false == System.IO.Directory.Exists(dirPath))
				{
					var info = System.IO.Directory.CreateDirectory(dirPath);
					// The full path is used only when the folder is created here; an existing
					// folder keeps the concatenated form.
					dirPath = info.FullName;
				}
				sDirPath = dirPath;
			}
		}
		/// <summary>
		/// Creates the command with no progress callback.
		/// </summary>
		public EOSDownloadMpfImageCommand(EOSCamera inCamera, EOSItem inItem) : this(inCamera, inItem, null)
		{
		}
		//---------------------------- コンストラクタ --------------------------

		public override void executeCommand()
		{
			// sDirPath here is this class's own static field, so the file goes to the MPF cache
			// folder.
			var strPath = new StringBuilder(sDirPath + @"/" + this.mItem.getParentDirectoryItemRef() + this.mItem.getItemName()).ToString();

			try
			{
				this.mItem.setDownloadStateMpf(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DOWNLOADING);
				EOSException.throwIfSDKError_(EOSDownload.DownloadMpfImage(this.mItem.getDirectoryItemRef(), strPath, this));
				mImagePath = strPath;
			}
			catch (EOSException e)
			{
				// Error mapping is the same as in the base: 0x22 or 0x28 becomes 0x10000205 and
				// 0x10000206 is rewrapped.
				this.mError = e.Error;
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
