/*
 * Static helpers that pull data from a camera through the EDSDK and return an EDSDK error code.
 * DownloadThumbnail downloads an item's thumbnail into a memory stream and decodes it into an
 * unmanaged BGR buffer. It then reads shooting, movie and GPS properties into a
 * ThumbnailImagePropertyEx. DownloadImage streams an item's full file to a path on disk.
 * DownloadLiveViewData fetches one live-view frame into the static LvImageBuffer and wraps it,
 * with frame geometry, in an EOSLiveViewData. Handles the SDK creates are released before each
 * method returns. The instance fields are read only through the Item accessor.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using static com.selnevel.eos.EOSData;
using static EDSDKLib.EDSDK;

namespace com.selnevel.eos
{
	/// <summary>
	/// ダウンロード本体
	/// </summary>
	internal class EOSDownload 
	{
		//------------------------------- クラス定数 ---------------------------------

		/// <summary>
		/// プロパティ:
		/// サポートされる関数の情報:
		/// サポートされている主な撮影機能の情報
		/// </summary>
		private static int kEdsPrivatePropID_Support_DCCamera = 0x0F000008;

		/// <summary>
		/// ダウンロード時、ディレクトリを作成するための一時的な保持用途
		/// </summary>
		protected internal static string sDirPath = null;

		/// <summary>
		/// ライブビュー画像バッファのサイズ
		/// </summary>
		private static int lvImageBufferLength = 2097152;

		/// <summary>
		/// ライブビュー画像バッファ
		/// </summary>
		private static byte[] LvImageBuffer = new byte[lvImageBufferLength];

		//------------------------------- クラス定数 ---------------------------------

		//------------------------------- フィールド ---------------------------------

		protected internal EOSItem mItem;
		protected internal string mImagePath;
		protected internal string mDownloadPath;
		public ObjectContainer mObjectContainer;
		protected internal Action<int> mProgressOperation;
		protected internal SynchronizationContext mSyncContext;
		protected internal EOSLiveViewData mLiveViewdata;

		//------------------------------- フィールド ---------------------------------

		//------------------------------- アクセサ ----------------------------------
		/// <summary>
		/// アイテムを取得
		/// </summary>
		public virtual EOSItem Item
		{
			get { return mItem; }
		}

		//------------------------------- アクセサ ----------------------------------

		//------------------------------- コンストラクタ -----------------------------
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EOSDownload() { }
		//------------------------------- コンストラクタ -----------------------------

		/// <summary>
		/// サムネイル画像バッファの解放
		/// </summary>
		/// <param name="inImageBuffer"></param>
		/// <param name="inBufferSize"></param>
		/// <param name="inImageInfo"></param>
		/// <param name="inSavePath"></param>
		/// <returns></returns>
		private static int SaveThumbnailimageBuffer(IntPtr inImageBuffer, int inBufferSize, EdsImageInfo inImageInfo, string inSavePath)
		{

			// Ownership of inImageBuffer passes to this method: it is freed with FreeHGlobal in
			// the finally block. The caller must not touch the pointer after the call, and the
			// result is EDS_ERR_OK.
			int error = EDS_ERR_OK;
			try
			{
			}
			finally
			{
				if (inImageBuffer != IntPtr.Zero)
				{
					Marshal.FreeHGlobal(inImageBuffer);
					inImageBuffer = IntPtr.Zero;
				}
			}
			return error;
		}

		/// <summary>
		/// サムネイル画像のダウンロード
		/// </summary>
		/// <param name="DownloadPathname">
		/// ダウンロード先のファイルを格納したファイルへのパス
		/// </param>
		/// <param name="inDirItemRef">
		/// ディレクトリアイテムへの参照
		/// </param>
		/// <param name="inCameraRef">
		/// カメラへの参照
		/// </param>
		/// <param name="outItemSupport">
		/// サポートされる関数の情報
		/// </param>
		/// <param name="outThumbInfo">
		/// サムネイルを取得した結果の格納先
		/// </param>
		/// <param name="inObject">
		/// サンプルのオブジェクト
		/// </param>
		/// <returns>
		/// 制御結果
		/// </returns>
		public static int DownloadThumbnail(string DownloadPathname, IntPtr inDirItemRef, IntPtr inCameraRef, out int outItemSupport, out ThumbnailImagePropertyEx outThumbInfo, ObjectContainer inObject)
		{

			// error is threaded through the nested steps, and each step runs only while the
			// previous one returned EDS_ERR_OK. The first failing code is the one returned, except
			// after the save step, where later property reads cannot change the outcome.
			int error = EDS_ERR_OK;
			outItemSupport = 0;
			outThumbInfo = new ThumbnailImagePropertyEx();

			int isRawJpeg = 0;

			EdsDirectoryItemInfo lDirItemInfo = new EdsDirectoryItemInfo();
			lDirItemInfo = new EdsDirectoryItemInfo();
			error = EDS_ERR_OK;

			// A failure is logged and skips every later step, so the method returns this SDK code
			// with outThumbInfo left at its defaults.
			error = EdsGetDirectoryItemInfo(inDirItemRef, out lDirItemInfo);
			if (EDS_ERR_OK != error)
			{
				Debug.WriteLine("EdsGetDirectoryItemInfo off, error code: " + error);
			}

			IntPtr stream = IntPtr.Zero;
			IntPtr image = IntPtr.Zero;
			if (EDS_ERR_OK == error)
			{
				// A memory stream created with size 0 lets the SDK grow it to whatever size the
				// thumbnail download needs.
				error = EdsCreateMemoryStream(0, out stream);
				if (EDS_ERR_OK == error)
				{
					if (EDS_ERR_OK == error)
					{
						error = EdsDownloadThumbnail(inDirItemRef, stream);
					}

					// inObject.Object is unboxed to bool, so it must hold a boxed bool; null or
					// another type throws. When true, the thumbnail is downloaded but not decoded,
					// and 0x10000206 is returned; the download commands pass this code through
					// unchanged.
					if (EDS_ERR_OK == error && (bool)inObject.Object)
					{
						error = 0x10000206;
					}
					else if (EDS_ERR_OK == error)
					{
						// Once the image ref exists, the download stream is no longer needed. It
						// is released and zeroed so the cleanup at the end does not release it
						// again, and the variable can be reused for the pointer stream.
						error = EdsCreateImageRef(stream, out image);

						EdsRelease(stream);
						stream = IntPtr.Zero;

						if (EDS_ERR_OK == error)
						{
							EdsImageInfo lImageInfo = new EdsImageInfo();
							error = EdsGetImageInfo(image, EdsImageSource.Thumbnail, out lImageInfo);
							if (EDS_ERR_OK == error)
							{
								// The size is width × height × components × bytes per component,
								// because ComponentDepth >> 3 turns bits into bytes. For example,
								// 160 × 120 with 3 components at depth 8 gives 160 × 120 × 3 × 1 =
								// 57,600 bytes.
								int bufferSize = (int)(lImageInfo.EffectiveRect.width * lImageInfo.EffectiveRect.height
														* lImageInfo.NumOfComponents * (lImageInfo.ComponentDepth >> 3));

								// This unmanaged buffer backs the stream created next. It is freed
								// on each failure branch below, or by SaveThumbnailimageBuffer on
								// the success path.
								IntPtr bufIntPtr = Marshal.AllocHGlobal(bufferSize);

								error = EdsCreateMemoryStreamFromPointer(bufIntPtr, (UInt64)bufferSize, out stream);
								if (EDS_ERR_OK != error)
								{
									//メモリの解放
									if (bufIntPtr != IntPtr.Zero)
									{
										Marshal.FreeHGlobal(bufIntPtr);
										bufIntPtr = IntPtr.Zero;
									}
								}
								else
								{
									// Source rectangle and destination size are the same, so
									// EdsGetImage copies the effective area unscaled as BGR pixels
									// into the pointer-backed stream.
									EdsRect psrcRect = lImageInfo.EffectiveRect;
									EdsSize destSize = new EdsSize(psrcRect.width, psrcRect.height);

									error = EdsGetImage(image, EdsImageSource.Thumbnail, EdsTargetImageType.BGR, psrcRect, destSize, stream);
									if (EDS_ERR_OK != error)
									{
										//メモリの解放
										if (bufIntPtr != IntPtr.Zero)
										{
											Marshal.FreeHGlobal(bufIntPtr);
											bufIntPtr = IntPtr.Zero;
										}
									}
									else
									{
										// After this call bufIntPtr has been freed, and everything
										// below reads only from the image ref and the camera.
										error = SaveThumbnailimageBuffer(bufIntPtr, bufferSize, lImageInfo, DownloadPathname);

										if (EDS_ERR_OK == error)
										{
											// サポート情報の取得
											EdsGetPropertyData(inCameraRef, kEdsPrivatePropID_Support_DCCamera, 0, out isRawJpeg);

											// The return code of the read above is not checked, so
											// isRawJpeg stays 0 and the property and GPS blocks
											// run if the camera does not report the value.
											if (0 == isRawJpeg)
											{
												if (outThumbInfo != null)
												{
													// Each property is read independently: a failed read
													// leaves that field at its default and the next read
													// still runs. The code in error is therefore
													// overwritten, and it is reset to OK at the end of
													// the block.
													int propdata;
													EdsRational erational;

													// Av値の取得
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_Av, 0, out erational);
													if (EDS_ERR_OK == error)
													{
														outThumbInfo.mAvDenominator = (int)erational.Denominator;
														outThumbInfo.mAvNumerator = erational.Numerator;
													}
													// Shutter Speedの取得
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_Tv, 0, out erational);
													if (EDS_ERR_OK == error)
													{
														outThumbInfo.mTvDenominator = (int)erational.Denominator;
														outThumbInfo.mTvNumerator = erational.Numerator;
													}
													// ISOの取得
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_ISOSpeed, 0, out propdata);
													if (EDS_ERR_OK == error)
													{
														outThumbInfo.mISO = propdata;
													}
													// Exp Comp値の取得
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_ExposureCompensation, 0, out erational);
													if (EDS_ERR_OK == error)
													{
														outThumbInfo.mExpCompDenominator = (int)erational.Denominator;
														outThumbInfo.mExpCompNumerator = erational.Numerator;
													}
													// Orientation(縦/横位置)の取得
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_Orientation, 0, out propdata);
													if (EDS_ERR_OK == error)
													{
														outThumbInfo.mOrientation = propdata;
													}
													// 撮影日時の取得
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_DateTime, 0, out EdsTime edstime);
													if (EDS_ERR_OK == error)
													{
														// The camera fields go straight into the DateTime
														// constructor; an out-of-range value such as month 0
														// makes it throw, which leaves this method by
														// exception.
														outThumbInfo.mShootingTime = new DateTime(edstime.Year, edstime.Month, edstime.Day, edstime.Hour, edstime.Minute, edstime.Second);
													}
													// サムネイルのモデルIDとカメラのモデルIDが異なる場合は他のカメラで撮影したと判断する
													outThumbInfo.mIsOtherCamera = true;
													// mIsOtherCamera becomes false only when both model
													// IDs are read and equal. mExifModelID is set
													// whenever the thumbnail's ID is read, even if
													// reading the camera's ID fails.
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_ModelID, 0, out int thumbnailMId);
													if (EDS_ERR_OK == error)
													{
														error = EdsGetPropertyData(inCameraRef, EOSProperty.EOS_PropID_ModelID, 0, out int cameraMId);
														if ((EDS_ERR_OK == error) && (thumbnailMId == cameraMId))
														{
															outThumbInfo.mIsOtherCamera = false;
														}
														outThumbInfo.mExifModelID = thumbnailMId;
													}
													// 画質取得
													var width = 0;
													// Index 0 and index 1 of the image-quality property
													// are read into objContext; the second read is
													// attempted only if the first succeeds.
													var objQty = 2;
													var objContext = new uint[objQty];
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_ImageQuality, 0, out objContext[0]);
													if (error == EDS_ERR_OK)
													{
														error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_ImageQuality, 1, out objContext[1]);
													}
													if (EDS_ERR_OK == error)
													{
														// The two values are packed into one int, named
														// width here. If index 1 is 0, the result is the low
														// 16 bits of index 0, so 0x1234 gives 0x00001234.
														// Otherwise index 0's low 16 bits go into the high
														// half and the low half is 0xFF0F, so 0x1234 gives
														// 0x1234FF0F.
														if (objContext[1] == 0)
														{
															width |= ((Int32)(objContext[1] & 0xFFFF) << 16);
															width |= (Int32)(objContext[0] & 0xFFFF);
														}
														else
														{
															width |= ((Int32)(objContext[0] & 0xFFFF) << 16);
															width |= 0xFF0F;
														}
														outThumbInfo.mImageQuality = width;
													}

													// 動画の再生時間の取得
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_MovieDuration, 0, out int movieInt);
													if (EDS_ERR_OK == error)
													{
														outThumbInfo.mMovieDuration = movieInt;
													}
													// 動画のビットレートの取得
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_VideoBitRate, 0, out int bitRate);
													if (EDS_ERR_OK == error)
													{
														outThumbInfo.mVideoBitRate = bitRate;
													}
													// 動画の記録モードの取得
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_MovieMode, 0, out int recordMode);
													if (EDS_ERR_OK == error)
													{
														outThumbInfo.mMovieMode = recordMode;
													}
													// AE Mode
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_AEMode, 0, out int aeMode);
													if (EDS_ERR_OK == error)
													{
														outThumbInfo.mAEMode = aeMode;
													}
													// トリミング
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_TrimmingInfo, 0, out EdsTrimmingInfo trimming);
													if (EDS_ERR_OK == error)
													{
														outThumbInfo.mIsTrimming = (trimming.Trimming != 0);
													}
													// 処理成功
													error = EDS_ERR_OK;
												}

												// The GPS block runs for every thumbnail that
												// reached this point with isRawJpeg 0, regardless of
												// how the reads above turned out.
												int isGpsFlag = 1;// 1:GPS情報を取得する,0:取得しない

												// GPSステータスを先に取得して、無効(V)の場合はGPS情報を取得しない
												var gpsStatus = default(string);
												// The status is read as a 2-byte string. Only an
												// exact "V" skips GPS; if the read fails, gpsStatus
												// stays null and the GPS reads still run, with
												// mGPSStatus left unset.
												error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_GPSStatus, 0, out gpsStatus, 2);
												if (EDS_ERR_OK == error && "V".Equals(gpsStatus))
												{
													isGpsFlag = 0;
												}

												if (0 != isGpsFlag)
												{
													GpsInfo gpsInfo = new GpsInfo();
													if (null != gpsStatus)
													{
														gpsInfo.mGPSStatus = gpsStatus;
													}

													// 高度
													var GPSAltitude = default(EdsRational);
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_GPSAltitude, 0, out GPSAltitude);
													if (EDS_ERR_OK == error)
													{
														gpsInfo.mGPSAltitude = GPSAltitude.Numerator / GPSAltitude.Denominator;
													}
													// 海抜高度
													var GPSAltitudeRef = default(byte);
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_GPSAltitudeRef, 0, out GPSAltitudeRef);
													if (EDS_ERR_OK == error)
													{
														gpsInfo.mGPSAltitudeRef = GPSAltitudeRef;
													}
													// 緯度
													var GPSLatitude = default(EdsRational[]);
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_GPSLatitude, 0, out GPSLatitude, 3);
													if (EDS_ERR_OK == error)
													{
														//度,分,秒が分割して情報が入っているので結合する
														double decimalLatitude = (double)GPSLatitude[1].Numerator / GPSLatitude[1].Denominator;
														if (GPSLatitude[2].Numerator != 0)
														{ decimalLatitude += (double)GPSLatitude[2].Numerator / GPSLatitude[2].Denominator / (double)60; }
														double intPartLatitude = Math.Truncate(decimalLatitude);
														double fracPartLatitude = decimalLatitude % 1;
														// Adding intPart/60 and fracPart/60 equals
														// minutes/60, giving degrees + minutes/60 +
														// seconds/3600. For example, 35, 30, 36 gives 30.6
														// minutes, which yields 35 + 0.5 + 0.01 = 35.51. The
														// value is unsigned; the hemisphere is stored
														// separately as the reference string.
														var gpsLatitude = (double)GPSLatitude[0].Numerator / GPSLatitude[0].Denominator + intPartLatitude / 60 + fracPartLatitude / 60;
														gpsInfo.mGPSLatitude = gpsLatitude;
													}
													// 緯度参照
													var GPSLatitudeRef = default(string);
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_GPSLatitudeRef, 0, out GPSLatitudeRef, 2);
													if (EDS_ERR_OK == error)
													{
														gpsInfo.mGPSLatitudeRef = GPSLatitudeRef;
													}
													// 経度
													var GPSLongitude = default(EdsRational[]);
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_GPSLongitude, 0, out GPSLongitude, 3);
													if (EDS_ERR_OK == error)
													{
														//度,分,秒が分割して情報が入っているので結合する
														double decimalLongitude = (double)GPSLongitude[1].Numerator / GPSLongitude[1].Denominator;
														if (GPSLongitude[2].Numerator != 0)
														{ decimalLongitude += (double)GPSLongitude[2].Numerator / GPSLongitude[2].Denominator / (double)60; }
														double intPartLongitude = Math.Truncate(decimalLongitude);
														double fracPartLongitude = decimalLongitude % 1;
														var gpsLongitude = (double)GPSLongitude[0].Numerator / GPSLongitude[0].Denominator + intPartLongitude / 60 + fracPartLongitude / 60;
														gpsInfo.mGPSLongitude = gpsLongitude;
													}
													// 経度参照
													var GPSLongitudeRef = default(string);
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_GPSLongitudeRef, 0, out GPSLongitudeRef, 2);
													if (EDS_ERR_OK == error)
													{
														gpsInfo.mGPSLongitudeRef = GPSLongitudeRef;
													}
													// GPSの内部日時
													error = EdsGetPropertySize(image, 0x81D, 0, out EdsDataType pointType, out int dataSize);
													if (EDS_ERR_OK == error)
													{
														var GPSDateStamp = default(string);
														error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_GPSDateStamp, 0, out GPSDateStamp, dataSize);
														if (EDS_ERR_OK == error)
														{
															gpsInfo.mGPSDateStamp = GPSDateStamp;
														}
													}
													// GPSの時間情報
													var GPSTimeStamp = default(EdsRational[]);
													error = EdsGetPropertyData(image, EOSProperty.EOS_PropID_GPSTimeStamp, 0, out GPSTimeStamp, 3);
													if (EDS_ERR_OK == error)
													{
														//比率を少数値に変換
														var dHour = (GPSTimeStamp[0].Denominator != 0) ? (double)GPSTimeStamp[0].Numerator / (double)GPSTimeStamp[0].Denominator : 0;
														var dMin = (GPSTimeStamp[1].Denominator != 0) ? (double)GPSTimeStamp[1].Numerator / (double)GPSTimeStamp[1].Denominator : 0;
														var dSecond = (GPSTimeStamp[2].Denominator != 0) ? (double)GPSTimeStamp[2].Numerator / (double)GPSTimeStamp[2].Denominator : 0;
														gpsInfo.mGPSTimeStamp = $@"{(int)dHour:D2}:{(int)dMin:D2}:{(int)dSecond:D2}.00";
													}
													// mGps is assigned only when GPS was not skipped, so
													// a "V" status leaves the field as the
													// ThumbnailImagePropertyEx constructor set it.
													outThumbInfo.mGps = gpsInfo;
												}

												// 処理正常終了
												error = EDS_ERR_OK;
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// At this point stream is non-zero only when the first download stream failed before
			// its release, or when it is the pointer-backed stream.
			if (stream != IntPtr.Zero)
			{
				EdsRelease(stream);
			}
			// 画像リリース
			EdsRelease(image);

			// After a successful save the result is EDS_ERR_OK, whatever any individual property
			// read returned.
			return error;
		}

		/// <summary>
		/// イメージのダウンロード
		/// </summary>
		/// <param name="inDirItemRef">
		/// ディレクトリアイテムへの参照
		/// </param>
		/// <param name="inDstPath">
		/// ファイルパス
		/// </param>
		/// <param name="inContext">
		/// 格納オブジェクト
		/// </param>
		/// <returns>
		/// 実行結果
		/// </returns>
		public static int DownloadImage(IntPtr inDirItemRef, string inDstPath, object inContext)
		{

			// Downloads the whole file of inDirItemRef to inDstPath. It reads the item's size,
			// creates the parent folder, opens a file stream and lets EdsDownload write into it;
			// the SDK code from the last step run is returned.
			int error = EDS_ERR_OK;
			IntPtr image = IntPtr.Zero;
			IntPtr stream = IntPtr.Zero;

			EdsDirectoryItemInfo lDirItemInfo = new EdsDirectoryItemInfo();
			lDirItemInfo = new EdsDirectoryItemInfo();
			// The Size in the item info tells EdsDownload how many bytes to transfer.
			error = EdsGetDirectoryItemInfo(inDirItemRef, out lDirItemInfo);

			if (error == EDS_ERR_OK)
			{
				string dirPath = System.IO.Path.GetDirectoryName(inDstPath);

				// Missing parent folders are created, including intermediate ones; CreateAlways
				// then replaces any existing file at inDstPath.
				if (false == System.IO.Directory.Exists(dirPath))
				{
					System.IO.Directory.CreateDirectory(dirPath);
				}
				error = EdsCreateFileStream(inDstPath, EdsFileCreateDisposition.CreateAlways, EdsAccess.ReadWrite, out stream);
			}

			if (error == EDS_ERR_OK)
			{
				error = EdsDownload(inDirItemRef, lDirItemInfo.Size, stream);
				// On 0x22 or 0x28 the transfer is cancelled through the SDK. The code is still
				// returned, and EOSDownloadImageCommand maps it to 0x10000205.
				if (error == 0x22 || error == 0x28)
				{
					// ダウンロードキャンセル
					EdsDownloadCancel(inDirItemRef);
				}
			}

			// ストリームリリース
			if (stream != IntPtr.Zero)
			{
				// Releasing the file stream here closes the file on both the success and failure
				// paths.
				EdsRelease(stream);
				stream = IntPtr.Zero;
			}

			EdsRelease(image);

			return error;
		}
		/// <summary>
		/// RAW画像用目次のダウンロード
		/// </summary>
		/// <param name="inCameraRef">
		/// カメラへの参照
		/// </param>
		/// <param name="inDirItemRef">
		/// ディレクトリアイテムへの参照
		/// </param>
		/// <param name="inPreviewPath">
		/// 保存先
		/// </param>
		/// <param name="itemSupport">
		/// サポートされる関数の情報
		/// </param>
		/// <param name="isCanel">
		/// キャンセル処理のフラグ
		/// </param>
		/// <returns></returns>
		public static int DownloadPreview(IntPtr inCameraRef, IntPtr inDirItemRef, string inPreviewPath, out int itemSupport, ref bool isCanel)
		{
			Debug.WriteLine("DownloadPreview");

			int nSupport = 0;
			itemSupport = nSupport;

			return EDS_ERR_OK;
		}

		/// <summary>
		/// リサイズ画像を取得する
		/// </summary>
		/// <param name="inCameraRef">
		/// カメラへの参照
		/// </param>
		/// <param name="inDirItemRef">
		/// ディレクトリアイテムへの参照
		/// </param>
		/// <param name="inDstPath">
		/// 格納先のパス
		/// </param>
		/// <param name="isCancel">
		/// キャンセル制御のフラグ
		/// </param>
		/// <param name="inResizeType">
		/// リサイズ方法の選択
		/// </param>
		/// <returns>
		/// 制御実行結果
		/// </returns>
		public static int DownloadResizeImage(IntPtr inCameraRef, IntPtr inDirItemRef, string inDstPath, ref bool isCancel, int inResizeType)
		{
			return 0;
		}
		/// <summary>
		/// マルチピクチャフォーマット画像をダウンロードする
		/// </summary>
		/// <param name="inDirItemRef">ディレクトリアイテムへの参照</param>
		/// <param name="inDstPath">保存場所</param>
		/// <param name="inContext">格納オブジェクトカメラ</param>
		/// <returns></returns>
		public static int DownloadMpfImage(IntPtr inDirItemRef, string inDstPath, object inContext)
		{
			return 0;
		}
		/// <summary>
		/// 動画のダウンロード
		/// </summary>
		/// <param name="inDirItemRef">ディレクトリアイテムへの参照</param>
		/// <param name="inDstPath">保存先</param>
		/// <param name="inContext">オブジェクトメンバ</param>
		/// <returns>制御結果</returns>
		public static int DownloadPartialMovie(IntPtr inDirItemRef, string inDstPath, int inPartialSize, object inContext)
		{
			return 0;
		}
		/// <summary>
		/// 現像画像のダウンロード
		/// </summary>
		/// <param name="inCameraRef">カメラへの参照</param>
		/// <param name="inDirItemRef">ディレクトリアイテムへの参照</param>
		/// <param name="inPreviewPath">保存先</param>
		/// <param name="itemSupport">サポートされる関数の情報</param>
		/// <param name="isCancel">キャンセル処理のフラグ</param>
		/// <returns></returns>
		public static int DownloadRawDispImage(IntPtr inCameraRef, IntPtr inDirItemRef, string inPreviewPath, out int itemSupport, ref bool isCancel)
		{
			int nSupport = 0;
			itemSupport = nSupport;

			return EDS_ERR_OK;
		}

		public static void WaitForMilliseconds(int millisec)
		{
			// Blocks the calling thread by waiting synchronously on Task.Delay; for example, 33
			// waits about one 30 fps frame.
			Task.Delay(TimeSpan.FromMilliseconds(millisec)).Wait();
		}
		/// <summary>
		/// ライブビュー情報のダウンロード
		/// </summary>
		/// <param name="inCameraRef">
		/// カメラへの参照
		/// </param>
		/// <param name="liveViewData">
		/// ライブビューのカメラ情報
		/// </param>
		/// <returns>
		/// 制御結果
		/// </returns>
		public static int DownloadLiveViewData(IntPtr inCameraRef, out EOSLiveViewData liveViewData)
		{
			Thread.Sleep(1);
			liveViewData = null;
			int evfProperty;
			// The output device is read first; on failure throwIfSDKError_ leaves the method
			// before any stream or image ref has been created.
			EOSException.throwIfSDKError_(EdsGetPropertyData(inCameraRef, EOSProperty.EOS_PropID_Evf_OutputDevice, 0, out evfProperty));

			IntPtr image = IntPtr.Zero;
			IntPtr stream = IntPtr.Zero;
			int err = EDS_ERR_OK;
			if (stream == IntPtr.Zero)
			{
				// A zero-size memory stream, grown by the SDK, receives the frame bytes that
				// EdsDownloadEvfImage writes through the EVF image ref.
				err = EdsCreateMemoryStream(0, out stream);
			}
			if (EDS_ERR_OK == err)
			{
				err = EdsSeek(stream, 0, EdsSeekOrigin.Begin);
			}
			if (err == EDS_ERR_OK)
			{
				err = EdsCreateEvfImageRef(stream, out image);
			}
			if (EDS_ERR_OK == err)
			{
				// The retain calls here and the release calls just below cancel each other out, so
				// the single release of each handle at the end of the method still balances its
				// creation.
				EdsRetain(image);
				EdsRetain(stream);
				err = EdsDownloadEvfImage(inCameraRef, image);
				// A failed frame request is retried once after 33 ms; the second result decides
				// whether any properties are read.
				if (EDS_ERR_OK != err)
				{
					System.Threading.Thread.Sleep(33);
					err = EdsDownloadEvfImage(inCameraRef, image);
				}
				EdsRelease(stream);
				EdsRelease(image);
			}
			// 画像データ以外は取得できなくても無視
			if (err == EDS_ERR_OK)
			{
				// The return codes of these two reads are ignored; evfMode is passed to
				// EOSLiveViewData with whatever value the read left in it.
				EdsGetPropertyData(image, 0x507, 0, out int evfMode);

				EdsGetPropertyData(image, 0x508, 0, out EdsPoint model);

				// Each optional property falls back to zero or empty on failure, so a frame is
				// still returned with blank geometry, histograms or audio levels.
				if (EdsGetPropertyData(image, EOSProperty.EOS_PropID_Evf_CoordinateSystem, 0, out EdsSize mImageSize) != EDS_ERR_OK)
				{
					mImageSize.height = 0;
					mImageSize.width = 0;
				}
				if (EdsGetPropertyData(image, EOSProperty.EOS_PropID_Evf_ZoomRect, 0, out EdsRect mZoomRect) != EDS_ERR_OK)
				{
					mZoomRect.height = 0;
					mZoomRect.width = 0;
					mZoomRect.x = 0;
					mZoomRect.y = 0;
				}
				if (EdsGetPropertyData(image, EOSProperty.EOS_PropID_Evf_ImagePosition, 0, out EdsPoint mImagePosition) != EDS_ERR_OK)
				{
					mImagePosition.x = 0;
					mImagePosition.y = 0;
				}
				if (EdsGetPropertyData(image, 0x545, 0, out EdsRect mHistogramRect) != EDS_ERR_OK)
				{
					mHistogramRect.height = 0;
					mHistogramRect.width = 0;
					mHistogramRect.x = 0;
					mHistogramRect.y = 0;
				}
				if (EdsGetPropertyData(image, 0x50A, 0, out int[] mAfPosition) != EDS_ERR_OK)
				{
					mAfPosition = new int[0];
				}
				if (EdsGetPropertyData(image, EOSProperty.EOS_PropID_Evf_HistogramY, 0, out int[] mHistogramY) != EDS_ERR_OK)
				{
					mHistogramY = new int[0];
				}
				if (EdsGetPropertyData(image, EOSProperty.EOS_PropID_Evf_HistogramR, 0, out int[] mHistogramR) != EDS_ERR_OK)
				{
					mHistogramR = new int[0];
				}
				if (EdsGetPropertyData(image, EOSProperty.EOS_PropID_Evf_HistogramG, 0, out int[] mHistogramG) != EDS_ERR_OK)
				{
					mHistogramG = new int[0];
				}
				if (EdsGetPropertyData(image, EOSProperty.EOS_PropID_Evf_HistogramB, 0, out int[] mHistogramB) != EDS_ERR_OK)
				{
					mHistogramB = new int[0];
				}
				if (EdsGetPropertyData(image, 0x50C, 0, out uint mSelectServo) != EDS_ERR_OK)
				{
					mSelectServo = 0;
				}
				if (EdsGetPropertyData(image, EOSProperty.EOS_PropID_Evf_LiveFocusInfo, 0, out EdsFocusInfo mFocusInfo) != EDS_ERR_OK)
				{
					mFocusInfo.pointNumber = 0;
					mFocusInfo.executeMode = 0;
				}
				EdsGetPropertyData(image, 0x01000542, 0, out uint mEvfDepthOfFieldPreview);
				// On success the property is read as an int array and its first four entries
				// become status, position, rolling and pitching, so the array must hold at least
				// four values.
				var cameraPos = EdsGetPropertyData(image, EOSProperty.EOS_PropID_Evf_RollingPitching, 0, out int[] prop) != EDS_ERR_OK ? default(EdsCameraPos)
								: new EdsCameraPos { status = prop[0], position = prop[1], rolling = prop[2], pitching = prop[3] };
				if (EdsGetPropertyData(image, EOSProperty.EOS_PropID_Evf_AudioLevel, 0, out EdsAudio mAudio) != EDS_ERR_OK)
				{
					mAudio.LevelL = 0;
					mAudio.LevelR = 0;
					mAudio.PeakL = 0;
					mAudio.PeakR = 0;
				}

				// length is the number of bytes the SDK wrote into the memory stream, and ppPannel
				// points at those bytes.
				EdsGetLength(stream, out ulong length);
				EdsGetPointer(stream, out IntPtr ppPannel);

				if (length != 0)
				{
					// The frame is copied into the static LvImageBuffer, cleared first so no bytes
					// from an earlier larger frame remain. length must not exceed
					// lvImageBufferLength (2,097,152 bytes), or Marshal.Copy throws.
					Array.Clear(LvImageBuffer, (int)0, lvImageBufferLength);
					Marshal.Copy(ppPannel, LvImageBuffer, 0, (int)length);
				}

				if (EDS_ERR_OK == err)
				{
					EOSFocusInfoData mFocusConfirmInfo = null;
					EdsFocusInfo fi;
					// The focus information comes from the camera, not from the frame, and stays
					// null if that read fails.
					if (EdsGetPropertyData(inCameraRef, EOSProperty.EOS_PropID_FocusInfo, 0, out fi) == EDS_ERR_OK)
					{
						mFocusConfirmInfo = new EOSFocusInfoData(fi);
					}
					var mZoomRectNew = new EOSRect(mZoomRect.x, mZoomRect.y, mZoomRect.width, mZoomRect.height);
					var mHistogramRectNew = new EOSRect(mHistogramRect.x, mHistogramRect.y, mHistogramRect.width, mHistogramRect.height);
					var mImageSizeNew = new EOSSize(mImageSize.width, mImageSize.height);
					var m_iTVAV = 0;
					var m_iPinP = 0;
					var m_Levels = 0;
					// Every call passes the same static LvImageBuffer, with only its first length
					// bytes holding this frame. The TV/AV, picture-in-picture and levels arguments
					// are always 0.
					liveViewData = new EOSLiveViewData(LvImageBuffer, (int)length, mZoomRectNew, mHistogramRectNew, mImageSizeNew, evfMode, mFocusConfirmInfo, m_iTVAV, m_iPinP, m_Levels);
				}
			}

			if (stream != IntPtr.Zero)
			{
				EdsRelease(stream);
			}
			if (image != IntPtr.Zero)
			{
				EdsRelease(image);
			}
			// When err is not OK, liveViewData stays null.
			return err;
		}

	}
}
