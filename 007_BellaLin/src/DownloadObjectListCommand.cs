/*
 * Downloads a list of camera objects to files one item per call: the caller runs execute
 * repeatedly until it returns true. For each item, execute picks a temporary file, announces the
 * start, reads the camera-side attribute and streams the data through DownloadSequence, with
 * ProgressFunc reporting progress. It then clears the Archive bit and announces completion. Items
 * sharing a GroupID are handled as a group, so progress spans the whole group and a cancel
 * normally takes effect only when the next group begins. On an error or a stop, index jumps to the
 * list end, so the same call ends the sequence and sends the finish notification.
 */
using System;
using System.Text;
using EDSDKLib;
using System.IO;
using System.Runtime.InteropServices;

namespace BellaLin {
	class DownloadObjectListCommand : CameraCommand {
		[DllImport("kernel32.dll")]
		private static extern UInt32 GetTempFileName(string pathName, string prefix, UInt32 unique, [Out] StringBuilder tempFileName);

		private ObjectItemInfoListArgs e;
		private string savePath;
		/// <summary>
		/// Static, so setting Cancel affects every instance at once; it is read both between items
		/// and inside the transfer loop.
		/// </summary>
		private static bool cancel;
		private UInt32 groupID;			// グループの識別子
		private int groupCount;			// グループに含まれるファイルの数
		private int groupDownloadCount;	// 現在のグループでダウンロードした枚数
		/// <summary>
		/// Position in e.ObjectList of the item the next execute call will handle; set to the list
		/// count to force the run to finish.
		/// </summary>
		private Int32 index;
		/// <summary>
		/// Tick count at the first call; the timing fields below only feed the timeMeasurement log
		/// lines.
		/// </summary>
		private Int32 debTime;
		private float debSize;
		private double debRate = 0.0;
		private bool bPartialEx = false;
		/// <summary>
		/// True while the current transfer may be aborted mid-stream: set for movie extensions or
		/// when the sequence does not use a memory stream.
		/// </summary>
		private bool bCancelEnable = false;
		/// <summary>
		/// Set for movie formats that carry a separate thumbnail; downloadThumbnail clears it
		/// again.
		/// </summary>
		private bool bNeedDownloadThumb = false;

		private EuReport timeMeasurement;
		
	public DownloadObjectListCommand(CameraModel model, ObjectItemInfoListArgs e) : base(model) {
			this.e = e;
			index = 0;
			groupID = 0;
			groupCount = 1;
			groupDownloadCount = 0;
		}
	public string SavePath {
		set {
			savePath = value;
		}
	}
	public static bool Cancel {
		set {
			cancel = value;
		}
	}
			
	public override bool execute() {
		UInt32 err = ErrorCode.OK;
		// Only the first call records the start, because later calls find a nonzero value.
		if(debTime == 0) {
			debTime = Environment.TickCount;
		}

		// With an empty list no item is handled, and the first call moves straight to the finish
		// branch.
		if (e.ObjectList.Count != 0) {
			ObjectItemInfo item = e.ObjectList[index];
			IntPtr Object = item.ObjectRef;
			EDSDK.EdsFileAttribute Attribute = EDSDK.EdsFileAttribute.Normal;

			IntPtr pNextFile			= IntPtr.Zero;
			bool   bReadOnly			= (model.GetVolumeInfo(item.SourcePath).Access == EDSDK.EdsAccess.Read);
			int    debLastSequenceTime	= Environment.TickCount;

			bool bXml = false;
			string szExt = Path.GetExtension(item.DirectoryInfo.szFileName);
			// XML items are skipped without any download, but they still advance index.
			if(string.Compare(szExt, ".XML", true) == 0) {
				bXml = true;
			}

			// 先頭で一度だけ
			if(index == 0) {
				UInt32 result = model.StartDownloadSequence();
				// Partial-ex mode is used for the whole run only if the sequence started
				// successfully and the model supports it.
				bPartialEx = (result == ErrorCode.OK && model.IsSupportPartialDownloadEx);
			}

			// A pending cancel stops the run only at a group boundary, so the rest of the current
			// group is still downloaded.
			if (cancel && groupID != item.DirectoryInfo.GroupID) {
				index = e.ObjectList.Count;
			
			} else if (! bXml) {
				// 次のファイルの判定
				bool nextGroup = (groupID == item.DirectoryInfo.GroupID);
				// 異なるグループだったとき
				if (nextGroup == false) {
					// 初期化(グループの識別と枚数取得)
					groupID = item.DirectoryInfo.GroupID;
					groupCount = 1;
					groupDownloadCount = 0;	// ダウンロード済み枚数(グループにまたがる際初期化)
					// Counts the remaining items of the new group; for example, three consecutive
					// items with the same GroupID give groupCount 3.
					for (int i = index+1; i < e.ObjectList.Count ; i++) {
						if (groupID == e.ObjectList[i].DirectoryInfo.GroupID) {
							groupCount++;
						}
					}
				}

				if(timeMeasurement != null) {
					timeMeasurement.WriteLine("Index {0} time {1}", index, Environment.TickCount - debTime);
				}

				if (err == ErrorCode.OK) {
					// 一時ファイル名を作成
					savePath = getTempFileName(item);
					if (string.IsNullOrEmpty(savePath))	{
						err = ErrorCode.FILE_OPEN_ERROR;
					}
				}

				bCancelEnable = false;
				
				if (err == ErrorCode.OK) {
					szExt = Path.GetExtension(item.DirectoryInfo.szFileName);
					if(string.Compare(szExt, ".CRW", true) == 0) {
						downloadThumbnail(item);
					}

					if(string.Compare(szExt, ".MOV", true) == 0 || string.Compare(szExt, ".AVI", true) == 0
					|| string.Compare(szExt, ".MP4", true) == 0 || string.Compare(szExt, ".CRM", true) == 0) {
						bCancelEnable = true;
						bNeedDownloadThumb = (item.DirectoryInfo.format == EDSDK.EdsObjectFormat.MOVwithTHM || item.DirectoryInfo.format == EDSDK.EdsObjectFormat.AVI);
					}
				}

				if (err == ErrorCode.OK) {
					// An empty source path, or one starting with ':', is rejected with this code
					// before any transfer starts.
					if (item.SourcePath.Length == 0 || item.SourcePath[0] == ':') {
						err = 34;
					}
				}

				DownloadEventArgs downloadArg = null;

				// ダウンロード開始
				if (err == ErrorCode.OK) {
					downloadArg = new DownloadEventArgs(savePath, item, e.DownloadSource);
					//プレビュー通知(サムネイルダウンロード後)を行うため、ここで通知
					model.notifyDownloadStartObjectList(downloadArg);
				}

				//属性読み出し
				if (err == ErrorCode.OK) {
					err = EDSDK.EdsGetAttribute(Object, out Attribute);
				}

				// フォルダの作成
				string saveFolderName = Path.GetDirectoryName(savePath);
				if (saveFolderName.Length != 0 && !File.Exists(saveFolderName)) {
					Directory.CreateDirectory(saveFolderName);
				}

				IntPtr pNextItem = IntPtr.Zero;
				if (index < e.ObjectList.Count - 1) {
					pNextItem = e.ObjectList[index + 1].ObjectRef;
				}

				// The next item's object reference is passed to the model before this download, or
				// zero when this is the last item.
				model.UploadProperty(0x01000040, 0, 4, pNextItem);

				int encDataTime = Environment.TickCount;
				// 実際の書き出し
				DownloadSequence dlSequence = new DownloadSequence(model, new ObjectEventArgs(Object, item.DirectoryInfo.szFileName));
				dlSequence.SavePath = savePath;
				// Only the first item of each group is marked as a preview.
				dlSequence.IsPreview = ! nextGroup;		// グループの判定
				dlSequence.IsPartialEx = bPartialEx;	// 部分ダウンロードオプション設定
				dlSequence.ProgressCallback = ProgressFunc;

				if(!dlSequence.IsMemoryStream) {
					bCancelEnable = true;
				}

				// downloadPartial returns false until the transfer is complete, so each pass of
				// the loop is a chance to honour a cancel.
				while(!dlSequence.downloadPartial()) {
					if(bCancelEnable && cancel) {
						EDSDK.EdsDownloadCancel(Object);
						dlSequence.CancelDL();
						err = ErrorCode.CANCEL;
						break;
					}
				}
				// A file-open failure also sets the shared cancel flag, so the rest of the run
				// stops.
				if(dlSequence.LastError == ErrorCode.FILE_OPEN_ERROR) {
					cancel = true;
					err = ErrorCode.FILE_OPEN_ERROR;
				}

				// キャンセル発生したか
				if(bCancelEnable && cancel) {
					dlSequence.CancelDL();
					err = ErrorCode.CANCEL;
				}

				debSize += (float)item.DirectoryInfo.Size;

				int time = Environment.TickCount - encDataTime;
				// Guards the speed calculations below against a division by zero when the transfer
				// took under one tick.
				if(time == 0)
					time = 10;

				if(timeMeasurement != null) {
					timeMeasurement.WriteLine("{0} time {1} Size {2} speed {3}MB/s", item.DirectoryInfo.szFileName, time, item.DirectoryInfo.Size , (float)item.DirectoryInfo.Size / (time * 1000));
					debRate += (double)item.DirectoryInfo.Size / (double)(time * 1000);
				}

				// The path is read back from the sequence because the file actually written may
				// differ from the one requested.
				savePath = dlSequence.SavePath;

				//  サムネイルファイルのダウンロード
				if (err == ErrorCode.OK && bNeedDownloadThumb) {
					downloadThumbnail(item);
				}

				// 属性を戻す
				if (err == ErrorCode.OK && !bReadOnly) {
					// The Archive bit on the camera object is cleared only when the volume is
					// writable.
					err = EDSDK.EdsSetAttribute(Object, Attribute & (~EDSDK.EdsFileAttribute.Archive));
				}

				if (pNextFile != IntPtr.Zero) {
					EDSDK.EdsRelease(pNextFile);
					pNextFile = IntPtr.Zero;
				}

				// A read-only flag on the camera object is copied onto the saved file.
				if (err == ErrorCode.OK && ((Attribute & EDSDK.EdsFileAttribute.ReadOnly) != 0)) {
					if (File.Exists(savePath)) {
						//属性を戻す
						FileAttributes SaveAttribute = File.GetAttributes(savePath);
						File.SetAttributes(savePath, SaveAttribute | FileAttributes.ReadOnly);
					}
				}

				//ダウンロード終了
				if (err == ErrorCode.OK) {
					model.notifyDownloadCompleteObjectList(downloadArg);

					//ダウンロード終了イベント内で処理中止がされた時の処理
					if (downloadArg.Cancel == true) {
						//ReadOnlyの場合を除く属性を戻す
						{
							if(!bReadOnly) {
								// Walks back over the group items downloaded so far; for example,
								// index 5 with groupDownloadCount 2 touches items 3, 4 and 5.
								for(int i = 0; i <= groupDownloadCount; i++) {
									err = EDSDK.EdsSetAttribute(e.ObjectList[index - groupDownloadCount + i].ObjectRef, Attribute);
								}
							}
						}

						cancel = true;

						//groupIDガードが効くようにリセットしておく
						groupID = 0;
					}

					// The counter only advances in multi-item groups, because ProgressFunc scales
					// by it only then.
					if (groupCount > 1) {
						groupDownloadCount++;
					}
				}
				
			}
			//戻り値ERR_OK以外の時の処理(ファイル削除)
			if (err != ErrorCode.OK) {
				// キャンセルしていたら中途産物を消す。
				if (File.Exists(savePath)) {
					try {
						File.Delete(savePath);
					} catch {

					}
				}
			}
				//戻り値ERR_OK以外の時の処理(イベント通知と打ち切り処理)
			if (err != ErrorCode.OK) {
				model.notifyError(new ErrorEventArgs(err));
				// Forces the run to end after this call, since the increment below pushes index
				// past the last item.
				index = e.ObjectList.Count;
			}

			if(timeMeasurement != null) {
				timeMeasurement.WriteLine("Step5 time {0}msec  TotalTime {1} Speed {2}MB/s", Environment.TickCount - debLastSequenceTime, Environment.TickCount - debTime, (debSize / 1000.0) / (Environment.TickCount - debTime) );
			}
		}	// e.ObjectList.Count != 0
			
		index ++;
		
		// キャンセル、失敗で　index == e.ObjectList.Count;
		if (index < e.ObjectList.Count) {
			return false;
		} else {
			if(timeMeasurement != null) {
				timeMeasurement.WriteLine("Total speed {0}MB/s", (debSize / ((Environment.TickCount - debTime) * 1000)) );
			}
			model.EndDownloadSequence();
			model.notifyDownloadFinishObjectList(EventArgs.Empty);
			return true;
		}
	}

	/// <summary>
	/// Maps the per-file percentage onto the whole group; for example, 3 files with 1 already done
	/// and 50 reported gives (100+50)/3 = 50. Setting outCancel asks the SDK to abort only when the
	/// transfer is cancellable.
	/// </summary>
	uint ProgressFunc(int inPercent, IntPtr inContext, ref bool outCancel) {
		int percent;
		if (groupCount > 1) {
			percent = groupDownloadCount * 100 + inPercent;
			percent /= groupCount;
		} else {
			percent = inPercent;
		}
		model.notifyProgressObjectList(new ProgressEventArgs(percent));
		outCancel = cancel && bCancelEnable;
		return ErrorCode.OK;
	}
	
	//サムネイルを取得する。
	UInt32 downloadThumbnail(ObjectItemInfo iteminfo) {
		UInt32 err = ErrorCode.OK;
		IntPtr pStream = IntPtr.Zero;

		string saveFileName = string.Empty;
		try {
			saveFileName = Path.GetTempFileName();
		} catch {
			err = ErrorCode.FILE_OPEN_ERROR;
		}

		//ストリーム作成
		if (err == ErrorCode.OK) {
			err = EDSDK.EdsCreateFileStream(saveFileName,
				EDSDK.EdsFileCreateDisposition.CreateAlways,
				EDSDK.EdsAccess.ReadWrite,
				out pStream);
		}

		//転送
		if (err == ErrorCode.OK) {
			//サムネイル取得
			err = EDSDK.EdsDownloadThumbnail(iteminfo.ObjectRef, pStream);
		}

		// ストリーム開放
		if (pStream != IntPtr.Zero) {
			EDSDK.EdsRelease(pStream);
			pStream = IntPtr.Zero;
		}

		//DirectoryInfoの変更
		if (err == ErrorCode.OK) {
			EDSDK.EdsDirectoryItemInfo DirectoryInfo = new EDSDK.EdsDirectoryItemInfo();

			DirectoryInfo = iteminfo.DirectoryInfo;
			DirectoryInfo.szFileName = Path.GetFileNameWithoutExtension(DirectoryInfo.szFileName) + ".THM";

			ObjectItemInfo infoTHM = new ObjectItemInfo(ObjectItemEvent.Non, iteminfo.ObjectRef, DirectoryInfo, iteminfo.Attribute, Path.GetDirectoryName(iteminfo.SourcePath));
			model.notifyDownloadCompleteObjectList(new DownloadEventArgs(saveFileName, infoTHM, e.DownloadSource));
		}

		if (err != ErrorCode.OK && File.Exists(saveFileName)) {
			try {
				File.Delete(saveFileName);
			} catch {

			}
		}

		bNeedDownloadThumb = false;

		return err;
	}

	/// <summary>
	/// Creates a uniquely named file in the model's save folder, or in the system temp path when
	/// that folder is empty or missing. If that fails, or the drive has less free space than the
	/// item's size, the file is deleted and a system temp file is used instead. Returns an empty
	/// string only when both attempts fail.
	/// </summary>
	string getTempFileName(ObjectItemInfo item) {
		string tempFileName = string.Empty;
		UInt32 err = ErrorCode.OK;
		string szTempPath = model.SaveFolder;

		if (szTempPath == string.Empty) {
			szTempPath = Path.GetTempPath();
		}

		if (! Directory.Exists(szTempPath)) {
			szTempPath = Path.GetTempPath();
		}

		StringBuilder szTempFilePath = new StringBuilder(260);

		if (GetTempFileName(szTempPath, "EU", 0 , szTempFilePath) == 0) {
			err = ErrorCode.FILE_OPEN_ERROR;
		}

		tempFileName = szTempFilePath.ToString();

		DriveInfo driveInfo = null;
		try {
			driveInfo = new DriveInfo(szTempPath);
		}
		catch {
			err = ErrorCode.FILE_OPEN_ERROR;
		}

		if (err != ErrorCode.OK || (driveInfo != null && (long)item.DirectoryInfo.Size > driveInfo.AvailableFreeSpace)) {
			if (File.Exists(tempFileName)) {
				try {
					File.Delete(tempFileName);
				} catch {
				}
			}
			
			try {
				tempFileName = Path.GetTempFileName();
				err = ErrorCode.OK;
			} catch {
				err = ErrorCode.FILE_OPEN_ERROR;
			}
		}

		if (err == ErrorCode.OK) {
			return tempFileName;
		} else {
			return string.Empty;
		}

	}
}
}
