/*
 * Variant of the image download command that saves a preview of an item as a .jpg in the base
 * cache folder, through EOSDownload.DownloadPreview. It passes the cancel flag by reference, and
 * when an SDK error is thrown it marks the item's support as EOS_ITEM_SUPPORT_NG before mapping
 * the error as the base command does.
 */
using System;
using System.Diagnostics;
using System.Text;
using com.selnevel.eos;

namespace com.selnevel.eos
{

	internal class EOSDownloadPreviewCommand : EOSDownloadImageCommand
	{
		//------------------------------- コンストラクタ ---------------------------
		/// <summary>
		/// コマンドのコンストラクタ
		/// </summary>
		/// <param name="inCamera">
		/// カメラ
		/// </param>
		/// <param name="inItem">
		/// アイテム
		/// </param>
		/// <param name="inProgress">
		/// 処理
		/// </param>
		public EOSDownloadPreviewCommand(EOSCamera inCamera, EOSItem inItem, Action<int> inProgress) : base(inCamera, inItem, null, inProgress, EOSCommand.EOS_CommandID.DownloadPreviewCommand)
		{ }
		/// <summary>
		/// With three arguments and null, this resolves to the base constructor taking a progress
		/// callback, so there is no progress callback.
		/// </summary>
		public EOSDownloadPreviewCommand(EOSCamera inCamera, EOSItem inItem) : base(inCamera, inItem, null)
		{ }
		//------------------------------- コンストラクタ ---------------------------
		public override void executeCommand()
		{
			// Replace is case-sensitive and replaces every occurrence, so "IMG_0001.CR2" becomes
			// "IMG_0001.jpg" while ".cr2" is left unchanged.
			var strPath = new StringBuilder(sDirPath + @"/" + this.mItem.getParentDirectoryItemRef() + this.mItem.getItemName()).Replace(".CR2", ".jpg").ToString();

			int itemSupport = 0;

			try
			{
				this.mItem.setDownloadStateImage(EOSItem.DownloadState.EOS_DOWNLOAD_STATE_DOWNLOADING);


				// mIsCancel is passed by reference, so a cancel() that sets the field during the
				// call changes the value the callee's parameter refers to.
				EOSException.throwIfSDKError_(EOSDownload.DownloadPreview(this.mCamera.getCameraRef(), this.mItem.getDirectoryItemRef(), strPath, out itemSupport, ref mIsCancel));
				mImagePath = strPath;
			}
			catch (EOSException e)
			{
				// The item is marked unsupported before the error is mapped; this happens for
				// every SDK error, including the cancellation codes.
				itemSupport = EOSItem.EOS_ITEM_SUPPORT_NG;
				mItem.setItemSupport(itemSupport);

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
