/*
 * Variant of the image download command that downloads a movie item in parts. The part size is
 * chosen from the item's total size and handed to EOSDownload.DownloadPartialMovie. The file goes
 * to the base cache folder under a "kPartialMovie_" prefix, and the error mapping matches the base
 * command.
 */
using System;
using System.Diagnostics;
using System.Text;
using com.selnevel.eos;

namespace com.selnevel.eos
{
	internal class EOSDownloadPartialMovieCommand : EOSDownloadImageCommand
	{
		//------------------------------- 定数 -------------------------------
		/// <summary>
		/// ダウンロードの最小単位
		/// </summary>
		internal const int BYTE_1MEGA_SIZE = 1048576;
		//------------------------------- 定数 -------------------------------

		//------------------------------- コンストラクタ -------------------------
		/// <summary>
		/// カメラクラスのコンストラクタ
		/// </summary>
		/// <param name="inCamera">バインド用カメラクラスオブジェクト</param>
		/// <param name="inItem">バインド用アイテム</param>
		/// <param name="inProgress">ダウンロードの実行プロセス</param>
		public EOSDownloadPartialMovieCommand(EOSCamera inCamera, EOSItem inItem, Action<int> inProgress)
			: base(inCamera, inItem, null, inProgress, EOSCommand.EOS_CommandID.DownloadPartialMovieCommand)
		{ }
		public EOSDownloadPartialMovieCommand(EOSCamera inCamera, EOSItem inItem) : this(inCamera, inItem, null)
		{ }
		//------------------------------- コンストラクタ -------------------------

		public override void executeCommand()
		{
			// sDirPath is the base class's static field, so the file lands in the "EOSImage" cache
			// folder.
			var strPath = new StringBuilder(sDirPath + @"/kPartialMovie_" + this.mItem.getParentDirectoryItemRef() + this.mItem.getItemName()).ToString();

			try
			{
				this.mItem.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DOWNLOADING);

				// ダウンロード最小単位を決定
				var dwByteSizeOf1Mega = (mItem.getImageSize() > 1073741824) ? 2097152/*byte*/ : BYTE_1MEGA_SIZE;
				var dwSizeOf1Download = (mItem.getImageSize() > dwByteSizeOf1Mega) ? dwByteSizeOf1Mega : mItem.getImageSize();

				// The part is at most 2,097,152 bytes, so the cast to int cannot overflow.
				EOSException.throwIfSDKError_(EOSDownload.DownloadPartialMovie(this.mItem.getDirectoryItemRef(), strPath, (int)dwSizeOf1Download, this));
				mImagePath = strPath;
			}
			catch (EOSException e)
			{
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
