namespace com.selnevel.eos
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	///  @~Japanese
	/// <para>ファイルシステムを検索するコマンド。</para>
	/// <para>このクラスを直接使用することはありません。</para>
	/// <para>@ref com.selnevel.eos.EOSCamera#getDirectoryTree()</para>
	/// <para>@ref com.selnevel.eos.EOSCamera#getDirectoryTree(EOSStorage , bool )</para>
	/// @~English
	/// <para>Command to search the file system.</para>
	/// <para>Not used directly.</para>
	/// <para>@ref com.selnevel.eos.EOSCamera#getDirectoryTree()</para>
	/// <para>@ref com.selnevel.eos.EOSCamera#getDirectoryTree(EOSStorage , bool )</para>
	/// </summary>
	internal class EOSDirectoryTreeCommand : EOSCameraCommand
	{
		/// <summary>
		/// Set to null when executeCommand starts and then set to the collected list after the
		/// try/catch, so an error still leaves the items gathered before it was raised.
		/// </summary>
		private List<EOSItem> mDirectoryItemList;

		/// <summary>
		/// Holds one retain when set: either from the constructor or from executeCommand after it
		/// finds the volume. The finalizer releases it once.
		/// </summary>
		private System.IntPtr mTargetVolume;

		private System.IntPtr mTargetItem;

		/// <summary>
		/// Set for each volume before that volume is walked. getDirectoryItem reads it to decide
		/// whether a file gets a rating.
		/// </summary>
		private bool mHasCatalog;

		/// <summary>
		/// Defaults to true from the camera-only constructor. The four-argument constructor
		/// overwrites it after chaining.
		/// </summary>
		private bool mIsExtractCatalog;

		/// <summary>
		/// @~Japanese
		/// <para>カメラ全体を検索対象とするコマンドを生成します。</para>
		/// @~English
		/// <para>Creates a command that searches the whole camera.</para>
		/// </summary>
		/// @~
		/// <param name="inCamera"> @~Japanese カメラ オブジェクト @~English Camera object </param>
		public EOSDirectoryTreeCommand(EOSCamera inCamera) : base(inCamera)
		{
			mIsExtractCatalog = true;
		}

		/// <summary>
		/// @~Japanese
		/// <para>指定したボリュームまたはアイテムを検索対象とするコマンドを生成します。</para>
		/// @~English
		/// <para>Creates a command that searches the specified volume or item.</para>
		/// </summary>
		/// @~
		/// <param name="inCamera"> @~Japanese カメラ オブジェクト @~English Camera object </param>
		/// <param name="inVolRef"> @~Japanese
		///                  ボリューム オブジェクトの参照(EdsVolumeRef型)。 ボリューム オブジェクトを指定することで、 そのボリューム配下のファイルを 対象とすることができます。<para>ボリューム配下のファイル/フォルダ情報を取得する場合は、 inVolRefに対象とするボリュームのEdsVolumeRef型の 値を指定し、 inItemRefにEDSDK.OBJ_NULL (NULL)を指定してください。</para> </param>
		/// <param name="inItemRef"> @~Japanese
		///                  ファイル/フォルダオブジェクトの参照(EdsDirectoryItemRef型)。 ファイル、フォルダのオブジェクトをEdsDirectoryItemRef型の値にして 直接指定することで、 そのEdsDirectoryItemRefファイル オブジェクトの情報 あるいは、 配下のファイルを対象とすることができます。<para>指定したファイル/フォルダ配下のファイル/フォルダ情報を取得する場合は、 inVolRefにEDSDK.OBJ_NULL (NULL)を指定し、 inItemRefにそのボリュームのEdsDirectoryItemRef型の 値を指定してください。</para> </param>
        public EOSDirectoryTreeCommand(EOSCamera inCamera, System.IntPtr inVolRef, System.IntPtr inItemRef) : this(inCamera)
		{
			mTargetVolume = inVolRef;
			// Each non-null reference gets exactly one retain here, matched by one release in the
			// finalizer.
			if (mTargetVolume != EDSDK.OBJ_NULL)
			{
				EDSDK.EdsRetain(mTargetVolume);
			}
			mTargetItem = inItemRef;
			if (mTargetItem != EDSDK.OBJ_NULL)
			{
				EDSDK.EdsRetain(mTargetItem);
			}
        }

        /// <summary>
        /// @~Japanese
        /// <para>指定したボリュームまたはアイテムを検索対象とするコマンドを生成します。</para>
        /// @~English
        /// <para>Creates a command that searches the specified volume or item.</para>
        /// </summary>
        /// @~
        /// <param name="inCamera"> @~Japanese カメラ オブジェクト @~English Camera object </param>
        /// <param name="inVolRef"> @~Japanese ボリューム オブジェクトの参照 @~English Volume reference </param>
        /// <param name="inItemRef"> @~Japanese ファイル/フォルダオブジェクトの参照 @~English Directory item reference </param>
        /// <param name="isExtractCtlg">@~Japanese
        ///                  カタログ情報の取得／非取得を設定する値。
        /// @~English
        ///                  Value to set whether or not to retrieve catalog information.</param>
        public EOSDirectoryTreeCommand(EOSCamera inCamera, System.IntPtr inVolRef, System.IntPtr inItemRef, bool isExtractCtlg) : this(inCamera, inVolRef, inItemRef)
        {
            // Runs after the chained constructors, so it replaces the true set at construction.
            mIsExtractCatalog = isExtractCtlg;
        }

        /// <summary>
        /// @~Japanese
        /// <para>ディレクトリ (フォルダ/ファイルの格納場所) 情報を取得する関数です。</para>
        /// <para>* 権利のないディレクトリ情報は取得できません。</para>
        /// <para>* ルート ディレクトリ以外のディレクトリ情報を取得した場合、 親ディレクトリの情報は含まれません。</para>
        /// @~English
        /// <para>Get directory information</para>
        /// <para>* Please note that cannot be retrieved without any rights to directory information.</para>
        /// <para>* Please note that when you get directory information that is not in the root directory, 
        ///         the parent directory information will not be included.</para>
        /// </summary>
        /// @~
        /// <param name="inItemRef">
        /// @~Japanese ディレクトリ (フォルダ/ファイルの格納場所) アイテムのEdsDirectoryItemRef @~English EdsDirectoryItemRef of directory items </param>
        /// <param name="inParentRef">
        /// @~Japanese このディレクトリ アイテムの親となるEdsDirectoryItemRef @~English EdsDirectoryItemRef that is the parent of the directory items </param>
        /// <param name="inVolRef">
        /// @~Japanese このディレクトリ アイテムのボリュームとなるEdsVolumeRef @~English EdsVolumeRef that is the parent of the directory items </param>
        /// <param name="inStorageID">
        /// @~Japanese このディレクトリ アイテムの記録場所 @~English recording volume of the directory items </param>
        /// <param name="outItemList">
        /// @~Japanese 検索結果を格納するArrayList @~English ArrayList to the stored search results</param>
        private int getDirectoryItem(System.IntPtr inItemRef, System.IntPtr inParentRef, System.IntPtr inVolRef, int inStorageID, List<EOSItem> outItemList)
		{
			// Adds one EOSItem for inItemRef and recurses into it if it is a folder. Returns the
			// last SDK error seen, or OK if the item is skipped.
			int err = 0;
			System.IntPtr ctgInfoRef = mCamera.getCatalogRef();

			System.IntPtr pDirInfo = EDSDK.OBJ_NULL;

			EDSDK.EdsDirectoryItemInfo struct_dirInfo;
			err = EDSDK.EdsGetDirectoryItemInfo(inItemRef, out struct_dirInfo);
			if (err == EDSDK.EDS_ERR_OK)
			{
				EDSDK.DirectoryItemInfo inInfo = new EDSDK.DirectoryItemInfo(struct_dirInfo);

				// 指定したフォルダがファイルで格納された拡張子なら、フォルダ情報を取得しない。
				// 指定したファイルが拡張子なら、ファイル情報を取得しない。
				if ((inInfo.mFormat == 12294) || (inInfo.mFormat == 48897))
				{
					return EDSDK.EDS_ERR_OK;
				}

				EOSItem item;
				EDSDK.EdsFileAttribute att;
				// A null parent means a directly targeted item. Its parent is looked up, and that
				// reference is released at the end of this step.
				if (inParentRef == EDSDK.OBJ_NULL)
				{
					IntPtr parentRef = IntPtr.Zero;
					if (EDSDK.EdsGetParent(inItemRef, out parentRef) == EDSDK.EDS_ERR_OK)
					{
						pDirInfo = parentRef;
						inParentRef = pDirInfo;
					}
				}

				item = new EOSItem(inInfo);
				item.setDirectoryItemRef(inItemRef);
				item.setParentDirectoryItemRef(inParentRef);
				item.setVolumeRef(inVolRef);
				item.setStorageId(inStorageID);
				// If the attribute lookup fails, the attribute stays unset but the item is still
				// added. For a file, this err is what gets returned.
				err = EDSDK.EdsGetAttribute(inItemRef, out att);
				if (err == EDSDK.EDS_ERR_OK)
				{
					int inAttribute = (int)att;
					item.setAttribute(inAttribute);
				}

				// 配列に追加
				outItemList.Add(item);

				if (pDirInfo != EDSDK.OBJ_NULL)
				{
					EDSDK.EdsRelease(pDirInfo);
				}

				if (inInfo.mIsFolder == false)
				{
					// mDateTime counts seconds since the Unix epoch in UTC; for example, 86400
					// gives 1970-01-02 00:00 UTC.
					System.DateTime baseTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
					item.setShootingDate(baseTime.AddSeconds(inInfo.mDateTime));
					if (mHasCatalog)
					{
						// With a catalog but extraction off, the rating is set to none. With a
						// null catalog reference, the rating is not set at all.
						if (!mIsExtractCatalog)
						{
							item.setRating(EOSItem.RatingValue.EOS_RATING_VALUE_NONE);
						}
						else
						{
							if (ctgInfoRef != EDSDK.OBJ_NULL)
							{
								// ここでentiryitemにRate値をセットする。
								EOSItem.RatingValue ratingValue = EOSItem.RatingValue.EOS_RATING_VALUE_NONE;
								int outvalue = 0;
								// A failed lookup leaves the rating as none.
								if (EDSDK.EdsGetCtgPropertyData(ctgInfoRef, inItemRef, 16777746, out outvalue) == EDSDK.EDS_ERR_OK)
								{
									// Enum.ToObject does not check that the value is defined, so
									// any integer from the catalog is stored as is.
									ratingValue = (EOSItem.RatingValue) Enum.ToObject(typeof(EOSItem.RatingValue), outvalue);
								}

								item.setRating(ratingValue);
							}

						}
					}
				}
				else
				{
					// ディレクトリの場合、再帰呼び出し
					err = getDirectoryTree(inItemRef, inVolRef, inStorageID, outItemList);
				}
			}
			return err;
		}

		/// <summary>
		/// @~Japanese
		/// <para>ディレクトリ (フォルダ/ファイルの格納場所) 情報を取得する関数です。</para>
		/// <para>* 権利のないディレクトリ情報は取得できません。</para>
		/// <para>* ルート ディレクトリ以外のディレクトリ情報を取得した場合、 親ディレクトリの情報は含まれません。</para>
		/// @~English
		/// <para>Get directory information</para>
		/// <para>* Please note that cannot be retrieved without any rights to directory information.</para>
		/// <para>* Please note that when you get directory information that is not in the root directory, 
		/// the parent directory information will not be included.</para>
		/// </summary>
		/// @~
		/// <param name="inDirRef">
		/// @~Japanese ディレクトリ (フォルダ/ファイルの格納場所) EdsDirectoryItemRef of directory items</param>
		/// <param name="inVolRef">
		/// @~Japanese このディレクトリの記録場所のEdsVolumeRef</param>
		/// <param name="inStorageID">
		/// @~Japanese このディレクトリの記録場所</param>
		/// <param name="outItemList">
		/// @~Japanese 検索結果を格納するArrayList @~English ArrayList</param>
		private int getDirectoryTree(System.IntPtr inDirRef, System.IntPtr inVolRef, int inStorageID, List<EOSItem> outItemList)
		{
			// Walks every child even after one fails, so the result reflects only the last child.
			// If the child count fails, it returns OK with nothing added.
			int err = EDSDK.EDS_ERR_OK;
			int count = 0;
			if (EDSDK.EdsGetChildCount(inDirRef, out count) == EDSDK.EDS_ERR_OK)
			{
				for (int i = 0; i < count; i++)
				{
					System.IntPtr pSubDir;
					err = EDSDK.EdsGetChildAtIndex(inDirRef, i, out pSubDir);
					if (err == EDSDK.EDS_ERR_OK)
					{
						err = getDirectoryItem(pSubDir, inDirRef, inVolRef, inStorageID, outItemList);
						// Each child reference is released right after its subtree is processed.
						EDSDK.EdsRelease(pSubDir);
					}
				}
			}
			return err;
		}

		/// <summary>
		/// Matches by handle equality. Returns false when there is no storage list or no entry for
		/// the volume.
		/// </summary>
		private bool hasCatalog(System.IntPtr inVolRef)
		{
			bool ret = false;
			List<EOSStorageInfo> list = mCamera.getStorageInfoList();
			if (list != null)
			{
				foreach (EOSStorageInfo info in list)
				{
					if (info.VolumeRef == inVolRef)
					{
						ret = info.hasCatalog();
						break;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Three modes: the whole camera when neither target is set; a volume; or an item, whose
		/// volume is found by walking up its parents.
		/// </summary>
		public override void executeCommand()
		{
			List<EOSItem> itemList = new List<EOSItem>();

			EDSDK.ObjectContainer outObj = new EDSDK.ObjectContainer();

			// カメラまたはボリュームのリストを取得
			int err = EDSDK.EDS_ERR_OK;
			int count = 0;
			System.IntPtr pVol;
			System.IntPtr catalogRef = EDSDK.OBJ_NULL;
			int storageId = 0;

			// 取得したディレクトリ情報をクリアする
			mDirectoryItemList = null;

			try
			{
				// カタログ情報を取得する場合
				if (mIsExtractCatalog)
				{
					// A catalog reference is created only if the camera has none. The local
					// creation reference is released once it is handed to the camera.
					catalogRef = mCamera.getCatalogRef();
					if (catalogRef == EDSDK.OBJ_NULL)
					{
						err = EDSDK.EdsCreateCtgInfoRef(out catalogRef);
						if (err == EDSDK.EDS_ERR_OK)
						{
							mCamera.setCatalogRef(catalogRef);
							EDSDK.EdsRelease(catalogRef);
						}
					}
				}

				// Each child of the camera reference is treated as a volume.
				if (mTargetVolume == EDSDK.OBJ_NULL && mTargetItem == EDSDK.OBJ_NULL)
				{
					if (EDSDK.EdsGetChildCount(mCamera.getCameraRef(), out count) == EDSDK.EDS_ERR_OK)
					{
						for (int i = 0; i < count; i++)
						{
							err = EDSDK.EdsGetChildAtIndex(mCamera.getCameraRef(), i, out pVol);
							if (err == EDSDK.EDS_ERR_OK)
							{
								// Must run before the walk so items read this volume's catalog
								// flag.
								mHasCatalog = hasCatalog(pVol);
								if (catalogRef != EDSDK.OBJ_NULL && mHasCatalog)
								{
									err = EDSDK.EdsDownloadCtgInfo(pVol, 3, catalogRef);
								}
								// Reset for each volume so one volume's ID never carries over to
								// the next.
								storageId = 0;

								EDSDK.EdsVolumeInfo struct_volinfo;
								if (EDSDK.EdsGetVolumeInfo(pVol, out struct_volinfo) == EDSDK.EDS_ERR_OK)
								{
									storageId = new EDSDK.VolumeInfo(struct_volinfo).mStorageID;
								}
								// ディレクトリ情報を取得する(自分自身、ボリュームオブジェクトとして渡す、 ストレージIDはボリュームから？)
								err = getDirectoryTree(pVol, pVol, storageId, itemList);
								// The volume reference from EdsGetChildAtIndex is released after
								// its walk.
								EDSDK.EdsRelease(pVol);
							}
						}
					}
				}
				else
				{
					// ボリュームが未指定の場合は、ボリュームを取得する
					if (mTargetVolume == EDSDK.OBJ_NULL)
					{
						// Climbs the parents until the parent is the camera. The last child
						// reached is then the volume.
						System.IntPtr child = EDSDK.OBJ_NULL;
						System.IntPtr res = EDSDK.OBJ_NULL;
						do
						{
							if (child == EDSDK.OBJ_NULL)
							{
								child = mTargetItem;
							}
							else
							{
								// Takes a reference on the parent before dropping the one from
								// EdsGetParent, so child holds exactly one reference.
								child = res;
								EDSDK.EdsRetain(child);
								EDSDK.EdsRelease(res);
							}
							err = EDSDK.EdsGetParent(child, out res);
						} while ((err == EDSDK.EDS_ERR_OK) && (res != mCamera.getCameraRef()));

						// If the climb fails, mTargetVolume stays null. The catalog download is
						// then skipped, and the walk below receives a null volume.
						if (err == EDSDK.EDS_ERR_OK)
						{
							mTargetVolume = child;
							EDSDK.EdsRetain(mTargetVolume);
						}

						// Drops the climb's own reference. mTargetItem is never released here
						// because the field owns it.
						if ((child != EDSDK.OBJ_NULL) && (child != mTargetItem))
						{
							EDSDK.EdsRelease(child);
						}
					}
					mHasCatalog = hasCatalog(mTargetVolume);
					if ((catalogRef != EDSDK.OBJ_NULL) &&
						mHasCatalog &&
						mTargetVolume != EDSDK.OBJ_NULL)
					{
						// The catalog is downloaded for the item when one is given, otherwise for
						// the whole volume.
						if (mTargetItem == EDSDK.OBJ_NULL)
						{
							err = EDSDK.EdsDownloadCtgInfo(mTargetVolume, 3, catalogRef);
						}
						else
						{
							err = EDSDK.EdsDownloadCtgInfo(mTargetItem, 3, catalogRef);
						}
					}

					// ボリューム情報を取得する
					if (mTargetVolume != EDSDK.OBJ_NULL)
					{
						EDSDK.EdsVolumeInfo struct_volinfo;
						if (EDSDK.EdsGetVolumeInfo(mTargetVolume, out struct_volinfo) == EDSDK.EDS_ERR_OK)
						{
							storageId = new EDSDK.VolumeInfo(struct_volinfo).mStorageID;
						}
					}

					// ディレクトリ情報を取得する
					if (mTargetItem == EDSDK.OBJ_NULL)
					{
						err = getDirectoryTree(mTargetVolume, mTargetVolume, storageId, itemList);
					}
					else
					{
						// A null parent makes getDirectoryItem look up the item's parent itself.
						err = getDirectoryItem(mTargetItem, EDSDK.OBJ_NULL, mTargetVolume, storageId, itemList);
					}
				}
			}
			catch (EOSException ex)
			{
				mError = ex.Error;
			}
			catch (Exception)
			{
				mError = EOSError.UNKNOWNERROR;
			}
			// Placed after the catch blocks so the list is published on both success and failure.
			mDirectoryItemList = itemList;
		}

		/// <summary>
		/// @~Japanese
		/// <para>検索で取得したアイテムのリストを返します。</para>
		/// @~English
		/// <para>Returns the list of items found by the search.</para>
		/// </summary>
		/// @~
		/// <returns> 
		/// @~Japanese すべてのアイテムを含んだリスト
		/// @~English List containing all items
		/// </returns>
		public List<EOSItem> getItemList()
		{
			return mDirectoryItemList;
		}

		/// <summary>
		/// Runs on the finalizer thread and balances the retains taken in the constructor and in
		/// executeCommand.
		/// </summary>
		~EOSDirectoryTreeCommand()
		{
			//保持している情報を解放する
			if (mTargetVolume != EDSDK.OBJ_NULL)
			{
				EDSDK.EdsRelease(mTargetVolume);
				mTargetVolume = EDSDK.OBJ_NULL;
			}
			if (mTargetItem != EDSDK.OBJ_NULL)
			{
				EDSDK.EdsRelease(mTargetItem);
				mTargetItem = EDSDK.OBJ_NULL;
			}
		}
	}
}
