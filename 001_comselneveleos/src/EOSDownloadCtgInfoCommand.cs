/*
 * A camera command that fills in the rating of each EOSItem from catalog info kept on the camera.
 * If the camera has no catalog object yet, one is created and stored with setCatalogRef. In volume
 * mode, set through PasstheVolume, catalog info is downloaded once per volume and a dictionary
 * remembers which volumes are done. Otherwise it is downloaded for each item separately. Items of
 * type NONE or UNKNOWN are skipped, and the first failed catalog download stops the loop, leaving
 * the remaining items unrated.
 */
using System;
using System.Collections.Generic;

namespace com.selnevel.eos
{

	internal class EOSDownloadCtgInfoCommand : EOSCameraCommand
	{
		/// <summary>
		/// ダウンロード対象のリスト
		/// </summary>
		private List<EOSItem> mItems;

		/// <summary>
		/// ボリューム単位でカタログを取得するか
		/// </summary>
		private bool mPasstheVolume;

		//--------------------------- コンストラクタ ---------------------------------
		/// <summary>
		/// カメラのコンストラクタ
		/// </summary>
		/// <param name="inCamera">
		/// カメラ本体への属性
		/// </param>
		/// <param name="inItems">
		/// アイテム情報
		/// </param>
		public EOSDownloadCtgInfoCommand(EOSCamera inCamera, List<EOSItem> inItems) : base(inCamera)
		{
			//ダウンロード対象のリストを保存
			mItems = inItems;
			// Per-item mode is the default until PasstheVolume is set to true.
			mPasstheVolume = false;
		}
		//--------------------------- コンストラクタ ---------------------------------

		//------------------------------- アクセサ ----------------------------------

		/// <summary>
		/// ボリュームの取得を格納する
		/// </summary>
		public virtual bool PasstheVolume
		{
			set { mPasstheVolume = value; }
		}

		//------------------------------- アクセサ ----------------------------------

		public override void executeCommand()
		{

			IntPtr catalog = mCamera.getCatalogRef();
			var isVolumeCtgGet = false;
			var retIsVolumeCtgGetList = new Dictionary<IntPtr, bool>();
			// A catalog object is created only when the camera has none. After setCatalogRef, the
			// local reference from creation is released.
			if ((catalog == EDSDK.OBJ_NULL)
						&& (EDSDK.EDS_ERR_OK == EDSDK.EdsCreateCtgInfoRef(out catalog)))
			{
				mCamera.setCatalogRef(catalog);
				EDSDK.EdsRelease(catalog);
			}
			// !!! すべてボリュームが存在することを仮定する !!!
			foreach (EOSStorageInfo item in mCamera.getStorageInfoList())
			{
				if (item.hasCatalog())
				{
					// Only volumes with a catalog get an entry. An item on any other volume
					// is treated as not yet downloaded by the lookup below.
					retIsVolumeCtgGetList[item.VolumeRef] = false;
				}
			}

			// If creation failed, catalog is still OBJ_NULL and no item is touched.
			if (catalog != EDSDK.OBJ_NULL)
			{
				// The list is locked while iterating, so other code changing mItems must lock on
				// the same list object.
				lock (mItems)
				{
					foreach (EOSItem item in mItems)
					{
						if (item.getItemType() != EOSItem.ItemType.EOS_ITEM_TYPE_NONE &&
								item.getItemType() != EOSItem.ItemType.EOS_ITEM_TYPE_UNKNOWN)
						{

							if (mPasstheVolume == true)
							{
								isVolumeCtgGet = false;
								// TryGetValue sets isVolumeCtgGet to false when the volume has no
								// entry, so that volume gets a download attempt.
								retIsVolumeCtgGetList.TryGetValue(item.getVolumeRef(), out isVolumeCtgGet);
								if (isVolumeCtgGet == false)
								{
									// A successful download marks the volume done, so later items
									// on it skip the download. For example, with items A and B on
									// volume V, only A triggers EdsDownloadCtgInfo.
									if (EDSDK.EDS_ERR_OK == EDSDK.EdsDownloadCtgInfo(item.getVolumeRef(), 3, catalog))
									{
										retIsVolumeCtgGetList[item.getVolumeRef()] = true;
										isVolumeCtgGet = true;
									}
								}
								if (isVolumeCtgGet == false)
								{
									// break leaves the whole item loop, not just the current
									// volume.
									break;
								}
								var rating = EOSItem.RatingValue.EOS_RATING_VALUE_NONE;
								var retRating = 0;
								// When the read fails, the rating stays NONE. Enum.ToObject does
								// not check the value, so a number outside RatingValue is stored
								// as is.
								if (EDSDK.EDS_ERR_OK == EDSDK.EdsGetCtgPropertyData(catalog, item.getDirectoryItemRef(),
																	0x01000212, out retRating))
								{
									rating = (EOSItem.RatingValue)Enum.ToObject(typeof(EOSItem.RatingValue), retRating);
								}
								item.setRating(rating);
							}
							else
							{
								// Catalog info is downloaded for this item's own directory item,
								// and the loop stops at the first failure.
								if (EDSDK.EDS_ERR_OK != EDSDK.EdsDownloadCtgInfo(item.getDirectoryItemRef(), 3, catalog))
								{
									break;
								}

								EOSItem.RatingValue rating = EOSItem.RatingValue.EOS_RATING_VALUE_NONE;
								var retRating = 0;
								if (EDSDK.EDS_ERR_OK == EDSDK.EdsGetCtgPropertyData(catalog, item.getDirectoryItemRef(),
																	0x01000212, out retRating))
								{
									rating = (EOSItem.RatingValue)Enum.ToObject(typeof(EOSItem.RatingValue), retRating);
								}
								item.setRating(rating);
							}
						}
					}
				}
			}
		}
	}
}
