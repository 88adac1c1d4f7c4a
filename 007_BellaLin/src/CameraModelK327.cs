/*
 * Describes another camera model through CameraModel overrides: fixed capability flags, type
 * codes, image sizes and ISO limits, plus a twelve-entry cfn cache of custom-function values.
 * downloadSpaeicalProperty reads a custom function from the camera via EDSDK and passes the bytes
 * to setProperty. setProperty stores them in the matching cfn entry and raises
 * notifySpecialPropertyChanged when the entry has an access name. IsMirrorUp, the CFn_ properties,
 * getProperty and the highlight tone priority query read that cache, so their results are 0 until
 * the matching function has been stored. Mirror lockup is the only value this class uploads, and
 * uploading does not refresh the cache.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using EDSDKLib;

namespace BellaLin {
    class CameraModelK327 : CameraModel {
		
		//--- ミラーアップ関連
		public override bool IsMirrorUp {
			// Takes mirror lockup from the cached MIRROR_LOCKUP custom function and also requires
			// EvfOutputDevice to be 0; before the first mirrorup download the cache yields 0, so
			// this reads false.
			get { return (((int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP) != 0) && EvfOutputDevice == 0); }
		}
		
		//--- PictureStyle関連定数
		public override bool IsSupportPictureStyleAuto { get { return true; } }
		
		//--- ストロボ関連（ サポートするかどうか ）
		public override bool IsSupportStroboSetting { get { return true; } }
		public override bool IsSupportStroboWirelessSetting { get { return false; } }
		public override bool IsSupportStroboPopup { get { return true; } }

		
		//--- 必要なパラメータ
		
		public override bool IsSupportPictureStyleDescDef { get { return true; } }

		//--- リモートシャッターでのセルフタイマー制御
		public override bool IsSupportRemoteSelfTimerShooting { get { return true; } }

		//--- クイックチェック「撮影時のAFポイントを中心に表示する」（表示拡大）
		public override Point FocusCenterPoint { get { return new Point(-1, -1); } }
	
		/// <summary>
		/// Per-model type codes; the trailing comments name the variant each number selects.
		/// </summary>
		public override int TypeOfWFT { get { return 0; } }	// 無い
		public override int TypeOfRelease { get { return 2; } }	// XF2
		public override int TypeOfCopyright { get { return 2; } }	// XF2
		public override int TypeOfMovieControl { get { return 1; } }	// 1:Ext1
		public override int TypeOfMovieParam { get { return 1; } }	// 1:Ext1
		public override int TypeOfMovieFrame { get { return 1; } }	// 1:Ext1
		public override int TypeOfViewTypeSelect { get { return 2; } }
		public override int TypeOfZoomRect { get { return 1; } }

		// アスペクト対応
		public override int TypeOfAspectData { get { return 1; } }

		// 動画中のスチル撮影成否
		public override int TypeOfPhotoInMovieFailerMsg { get { return 1; } }// 1.Ext1

		// ユーザー定義ピクチャースタイル
		public override int TypeOfUserDefautPictureStyle { get { return 1; } }

		// 動画対応
		public override bool IsSupportBGM { get { return true; } }
		public override int TypeOfAEModeIcon { get { return 1; } }
		public override int EvfZoomStepX { get { return 68; } }
		public override int EvfZoomStepY { get { return 70; } }
		public override bool IsSupportDirectTransder { get { return false; } }
		public override bool IsSupportMovie { get { return true; } }
		public override bool IsSupportVirtualMovieCtrl { get { return true; } }
		public override bool IsSupportAEModeMovie { get { return true; } }

		public override bool IsSupportAspect { get { return true; } }
		public override bool IsSupportBulb { get { return true; } }
		public override bool IsSupportEU1 { get { return false; } }
		public override int TypeOfEvfAFString { get { return 2; } }

		// イメージモードでライブビューを自動終了出来るかどうか
		public override bool IsSupportImageModeLvAutoOff { get { return false; } }

		// 詳細設定-測光
		public override bool IsSupportMeteringTvAv { get { return true; } }
		public override bool IsSupportLensAdjust { get { return true; } }

		// D+対応
		public override bool IsDPlus { get { return true; } }

		// 露出補正2ステップ
		public override bool IsExposureComp2Step { get { return true; } }

		// マイメニュー対応
		public override bool IsSupportMyMenu { get { return false; } }

		// 現像パラメータ
		public override bool IsSupportDevelopParam { get { return false; } }

		// ピクチャースタイル対応
		public override bool IsSupportPictureStyle { get { return true; } }

		// 詳細設定-ホワイトバランスのカスタムWB
		public override bool IsSupportCustomWB { get { return false; } }

		// 詳細設定-カラーマトリックス詳細設定
		public override bool IsSupportColorMatrix { get { return false; } }

		// JPEG保存時の画質モード
		public override bool IsSupportJpegQuality { get { return false; } }
		// 詳細設定-ホワイトバランスシフト
		public override bool IsSupportWhiteBalanceShift { get { return true; } }
		// 詳細設定-ホワイトバランスマニュアル登録
		public override bool IsSupportManualWhiteBalance { get { return true; } }

		//--- ドライブモードの低速連続
		public override bool IsDriveModeLowIcon { get { return false; } }

		//--- セルフタイマーアイコンインデックス
		public override int selfTimerIconIndex { get { return 0; } }

		// 個人設定にオーナー情報・年月日設定
		public override bool IsSupportOwnerName { get { return true; } }
		public override bool IsSupportDateTime { get { return true; } }

		// フォーマット
		public override bool IsSupportFormatCard { get { return false; } }

		// パーソナルファンクション
		public override bool IsSupportPersonalFunction { get { return false; } }

		// 画像転送指示
		public override bool IsSupportTransferCaption { get { return true; } }

		// ファームウェアバージョン
		public override bool IsSupportFirmwareVersion { get { return true; } }

		// ライブビュー対応
		public override bool IsSupportLiveView { get { return true; } }

		// オートブラケット動作設定を取得可能かどうか
		public override bool IsSupportAEB { get { return true; } }
		
		// AF実行モード
		public override bool IsSupportAfExecuteMode { get { return true; } }

		// ミラーアップの取得、設定が出来るかどうか
		public override bool IsSupportMirrorUpSetting { get { return false; } }

		// イメージモードからライブビューを操作可能かどうか
		public override bool IsSupportImageModeLvSetting { get { return true; } }

		// 部分画像ダウンロード旧取得か拡張取得か
		public override bool IsSupportPartialDownloadEx { get { return true; } }

		// PC HDDモード動作中で且つPCHDDのキャパの計算機能を使用中に、キャパ計算中のUI操作のLock
		public override bool IsSupportPCHDDCapacityAutoUILock { get { return true; } }

		// 露出シミュレーションの選択が出来るかどうか
		public override bool IsSupportSelectExpSim { get { return false; } }

		// 基本+ファンクションに対応しているかどうか
		public override bool IsSupportBasicPlusFunction { get { return true; } }

		// ライブビュー終了を他の撮影等の動作終了と同期するかどうか
		public override bool IsSupportSyncEndLiveView { get { return true; } }

		// 画像のレーティングが取得可能かどうか
		public override bool IsSupportRating { get { return true; } }

		// 世界時刻の設定が出来るかどうか
		public override bool IsSupportWorldtime { get { return true; } }

		// ブラケット最大コマ数
		public override uint MaxBracketValue { get { return 2; } }

		// DateTimeSetter 日付の範囲
		public override DateTime MaxDate { get { return new DateTime(2050, 12, 31, 23, 59, 59); } }
		public override DateTime MinDate { get { return new DateTime(2013, 01, 01, 00, 00, 00); } }

		// バッテリー残量表示セグメント数
		public override int BatterySegment { get { return 3; } }

		//--- Jpegサイズ
		public override Size LargeJpegSize { get { return new Size(5184, 3456); } }
		/// <summary>
		/// Only the large, middle and small JPEG sizes and full RAW carry real values; Middle1,
		/// Middle2 and small RAW are 0 × 0. The nonzero sizes keep 3:2, for example 3456 / 2304 =
		/// 1.5.
		/// </summary>
		public override Size MiddleJpegSize { get { return new Size(3456, 2304); } }
		public override Size Middle1JpegSize { get { return new Size(0, 0); } }
		public override Size Middle2JpegSize { get { return new Size(0, 0); } }
		public override Size SmallJpegSize { get { return new Size(2592, 1728); } }
		public override Size RawSize { get { return new Size(5184, 3456); } }
		public override Size SmallRawSize { get { return new Size(0, 0); } }
		
		//--- ISO値最小/最大
		public override uint IsoValueL { get { return 64; } }
		public override uint IsoValueH { get { return 128; } }

		//--- クイックチェック「フォーカス完了」：フォーカス枠
		public override Color colorJustFocusQuickAf { get { return Color.FromArgb(0, 170, 0); } }

		//--- XF2用プロパティ取得
		public override object SpecialProperty(string specialProperty) {
			// Exposure simulation always returns 1 and aspect always 0 without reading the camera;
			// highlight tone priority comes from the cache, and any other name gives null.
			switch (specialProperty) {
			case "Live view exposure simulation": return 1; // ライブビュー露出シミュレーション
			case "aspect": return 0; // アスペクト
			case "highlight tone priority": return getCastomFuctionValue(CFnEx.HIGHLIGHT_TONE_PRIORITY); // ハイライト階調優先
			default: return null;
			}
		}

		// アスペクト対応
		public int CFn_AddAaspectRatioInformation { get { return 0; } }

		// ミラーアップ
		public int CFn_MirrorLockup {
			// Before a mirrorup download the cache returns boxed 0, so this reads 0.
			get { return (int)getCastomFuctionValue(CFnEx.MIRROR_LOCKUP); }
		}

		// 高感度ノイズ低減
		public int CFn_HighIsoSpeedNoiseReduction {
			// HIGH_ISO_SPEED_NOISE_REDUCTION has no access name and no download case in this
			// class, so this stays 0 unless setProperty receives that id.
			get { return (int)getCastomFuctionValue(CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION); }
		}

		// キャッシュしているカスタムファンクションを取得
		private object getCastomFuctionValue(CFnEx id) {
			// The first filled entry with the id wins, a single stored int is unboxed, longer
			// arrays come back as int[], and a missing or unfilled entry yields boxed 0.
			for (int i = 0; i < cfn.Length; i++) {
				if (cfn[i].id == id && cfn[i].value != null) {
					if (cfn[i].value.Length == 1)
						return cfn[i].value[0];
					return cfn[i].value;
				}
			}
			return 0;
		}

		// カメラから取得した値をキャッシュした物があればそれを返す
		public override object getProperty(uint propertyID, int param) {
			// Custom-function reads are answered from cfn with param taken as the CFnEx id, never
			// from the camera; other IDs go to the base class.
			switch (propertyID) {
			case EDSDK.PropID_CFn:
				CFnEx id = (CFnEx)param;
				return getCastomFuctionValue( id );
			default:
				break;
			}
			return base.getProperty(propertyID, param);
		}
		// キャッシュしているカスタムファンクションをセットする
		public override void setProperty(uint propertyID, int param, IntPtr ptr, int size) {
			switch (propertyID) {
			case EDSDK.PropID_CFn:
				// Set only from entries with a non-empty access name, here highlight tone priority
				// and mirrorup, so only those two raise a change notification.
				string accessName = string.Empty;
				CFnEx id = (CFnEx)param;
				// Only the first entry with a matching id is updated. The array is allocated as
				// size / 4 ints and reused on later copies of the same size.
				for (int i = 0; i < cfn.Length; i++) {
					if (cfn[i].id == id) {
						if (cfn[i].value == null || cfn[i].value.Length != size / 4) {
							cfn[i].value = new int[size / 4];
						}
						// With a 4-byte property this fills a one-element array, which getProperty
						// later returns as a single int.
						Marshal.Copy(ptr, cfn[i].value, 0, size / 4);
						if (cfn[i].access != "") accessName = cfn[i].access;
						break;
					}
				}
				// The event value is re-read through getProperty, so listeners see the same int or
				// int[] shape as other readers.
				if (accessName != string.Empty) 
					notifySpecialPropertyChanged( new SpecialPropertyChangedEventArgs(accessName, size, getProperty(propertyID, param)) );
				return;
			default:
				break;
			}
			base.setProperty(propertyID, param, ptr, size);
		}
		/// <summary>
		/// Cache entry with the CFnEx id, the access name used for notifications (empty when none)
		/// and the ints last stored, null until the first store; as a struct inside an array it
		/// must be updated in place through cfn[i].
		/// </summary>
		private struct CustomFunction {
			public CFnEx id;
			public string access;
			public int[] value;
			public CustomFunction(CFnEx id) { this.id = id; this.access = ""; this.value = null; }
			public CustomFunction(CFnEx id, string access) { this.id = id; this.access = access; this.value = null; }
		};
		/// <summary>
		/// The two entries with access names match DownloadSpecialProperty cases of the same name,
		/// so downloading them updates the cache and notifies listeners.
		/// </summary>
		CustomFunction[] cfn = {
			new CustomFunction( CFnEx.EXPOSURE_LEVEL_INCREMENTS ),		// 0
			new CustomFunction( CFnEx.ISOSPEED_SETTING_INCREMENTS ),
			new CustomFunction( CFnEx.FLASH_SYNC_SPEED_IN_AV_MODE ),
			new CustomFunction( CFnEx.LONG_EXP_NOISE_REDUCTION ),
			new CustomFunction( CFnEx.HIGH_ISO_SPEED_NOISE_REDUCTION ),
			new CustomFunction( CFnEx.HIGHLIGHT_TONE_PRIORITY, "highlight tone priority" ),
			new CustomFunction( CFnEx.AF_ASSIST_BEAM_FIRING ),	// 6
			new CustomFunction( CFnEx.MIRROR_LOCKUP, "mirrorup"  ),
			new CustomFunction( CFnEx.SHUTTER_BUTTON_AF_ON_BUTTON ),
			new CustomFunction( CFnEx.SET_BUTTON_WHEN_SHOOTING ),
			new CustomFunction( CFnEx.LCD_DISPLAY_WHEN_POWER_ON ),
			new CustomFunction( CFnEx.ADD_ORIGINAL_DECISION_DATA )
		};
		
		//
		// Download SpecialProperty
		//
		public override uint DownloadSpecialProperty(string specialProperty) {
			// Three names fetch from the camera; any other name returns 0 and does nothing.
			switch (specialProperty) {
			case "Live view exposure simulation": return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.LIVE_VIEW_EXPOSURE_SIMULATION );
			case "mirrorup": return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP);
			case "highlight tone priority": return downloadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.HIGHLIGHT_TONE_PRIORITY);
			}
			return 0;
		}
		/// <summary>
		/// Two-step EDSDK read: EdsGetPropertySize gives the byte count, EdsGetPropertyData fills
		/// an unmanaged buffer of that size, and setProperty copies it into the cache. Each step
		/// runs only after the previous one returned EDS_ERR_OK, and the first failing code is
		/// returned.
		/// </summary>
		private uint downloadSpaeicalProperty(string specialProperty, uint propertyID, int param) {
			uint err = EDSDK.EDS_ERR_OK;
			int size = 0;
			EDSDK.EdsDataType type = EDSDK.EdsDataType.Unknown;
			if (err == EDSDK.EDS_ERR_OK) {
				err = EDSDK.EdsGetPropertySize(Camera, propertyID, param, out type, out size);
			}
			if (err == EDSDK.EDS_ERR_OK) {
				IntPtr ptr = Marshal.AllocHGlobal(size);
				err = EDSDK.EdsGetPropertyData(Camera, propertyID, param, size, ptr);
				if (err == EDSDK.EDS_ERR_OK) {
					setProperty(propertyID, param, ptr, size);
				}
				// Released whether or not the read succeeded; the cache holds its own copy, so the
				// buffer is no longer needed.
				Marshal.FreeHGlobal(ptr);
			}
			return err;
		}
		/// <summary>
		/// A single EdsSetPropertyData call whose result is returned as is; cfn is left unchanged,
		/// so IsMirrorUp and CFn_MirrorLockup keep the previously downloaded value until mirrorup
		/// is downloaded again.
		/// </summary>
		private uint uploadSpaeicalProperty(string specialProperty, uint propertyID, int param, int size, object data) {
			uint err = EDSDK.EDS_ERR_OK;
			if (err == EDSDK.EDS_ERR_OK) {
				err = EDSDK.EdsSetPropertyData(Camera, propertyID, param, size, data);
			}
			return err;
		}

		//
		// Upload SpecialProperty
		//
		public override uint UploadSpecialProperty(string specialProperty, int size, object data) {
			// Only mirrorup can be written; size and data go to the camera unchanged, and any
			// other name returns 0 without sending anything.
			switch (specialProperty) {
			case "mirrorup": return uploadSpaeicalProperty(specialProperty, EDSDK.PropID_CFn, (int)CFnEx.MIRROR_LOCKUP, size, data);
			}
			return 0;
		}
	}
}
