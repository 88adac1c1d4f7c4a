/*
 * Describes the K382 camera to the rest of the program: most members are fixed capability flags,
 * type codes, sizes and ranges, and the rest caches the camera's custom function settings.
 * DownloadSpecialProperty asks EDSDK for a custom function's size and data, then hands the buffer
 * to setProperty. setProperty copies it into the matching cfn entry and raises a special-property
 * change event for entries that carry an access name. SpecialProperty and getProperty then answer
 * from that cache, so a custom function reads as 0 until it has been downloaded.
 * UploadSpecialProperty writes to the camera without touching the cache.
 */
using System;
using System.Runtime.InteropServices;
using EDSDKLib;
using System.Drawing;

using Size = System.Drawing.Size;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace BellaLin
{
	/// <summary>
	/// K382に特化したCameraModelです
	/// </summary>
	internal class CameraModelK382 : CameraModel
	{
		#region プロパティ

		#region 個別に管理しているもの

		//固有色(未フォーカス一致緑)
		public override Color colorJustFocusQuickAf{get{ return Color.FromArgb(0,170,0);}}

		#region エンコードタイプ
		//ミラーアップ中か
		public override bool IsMirrorUp{get{return MirrorUpSetting!=0 && EvfOutputDevice==0;}}
		//ワールドタイム
		public override bool IsSupportWorldtime{get{return true;}}
		//アスペクト設定
		public override bool IsSupportAspect{get{return true;}}
		//バルブ露光
		public override bool IsSupportBulb{get{return true;}}
		//HDR連続撮影
		public override bool IsSupportHDRSetting{get{return true;}}
		//全露出オーバーレイオフ
		public override bool IsSupportAllExpSimOFF{get{return true;}}
		public override int TypeOfLvZoom{get{return 1;}}
		//コンティニュアスAF
		public override bool IsSupportCotinusAF{get{return true;}}
		//ムービーサーボAF
		public override bool IsSupportMovieServoAF{get{return true;}}
		//アテネーター
		public override bool IsSupportAttenuator{get{return true;}}
		//パワーズーム(複数TVレンズ対応版)
		public override bool IsSupportMultiTvAF{get{return true;}}
		//カメラサポートチェック
		public override bool IsSupportCameraSupportCheck{get{return true;}}
		//バルブのカメラ側タイマー設定
		public override bool IsSupportBulbTimer{get{return true;}}
		//ムービー中写真記録対応カメラか
		public override bool IsSupportPhotoInMovie{get{return true;}}
		//ムービー
		public override bool IsSupportMovie{get{return true;}}
		public override bool IsSupportVirtualMovieCtrl{get{return true;}}
		public override bool IsSupportEU1{get{return false;}}
		public override bool IsSupportImageModeLvAutoOff{get{return false;}}
		public override bool IsSupportMeteringTvAv{get{return true;}}
		public override bool IsExposureComp2Step{get{return false;}}
		public override bool IsSupportMyMenu{get{return true;}}
		public override bool IsDriveModeLowIcon{get{return false;}}
		public override int selfTimerIconIndex{get{return 3;}}
		public override bool IsSupportOwnerName{get{return true;}}
		public override bool IsSupportDateTime{get{return true;}}
		public override bool IsSupportFormatCard{get{return false;}}
		public override bool IsSupportPersonalFunction{get{return false;}}
		public override bool IsSupportLiveView{get{return true;}}
		public override bool IsSupportLensAdjust{get{return true;}}
		public override bool IsSupportFirmwareVersion{get{return true;}}
		public override bool IsSupportTransferCaption{get{return true;}}
		public override bool IsSupportAEB{get{return true;}}
		public override bool IsSupportAEBType{get{return true;}}
		public override bool IsSupportAfExecuteMode{get{return true;}}
		public override bool IsSupportMirrorUpSetting{get{return true;}}
		public override bool IsSupportImageModeLvSetting{get{return true;}}
		public override bool IsSupportPartialDownloadEx{get{return true;}}
		public override bool IsSupportPCHDDCapacityAutoUILock{get{return true;}}
		public override bool IsSupportSyncEndLiveView{get{return true;}}
		public override bool IsSupportRating{get{return true;}}
		public override bool IsSupportDispInfo{get{return true;}}
		public override bool IsSupportAudioLevel{get{return true;}}
		//ローリングピッチングレベルを表示するか
		public override bool IsSupportRollingPitchingLevel{get{return true;}}
		public override bool IsSupportLvMeteringModeSetting{get{return true;}}
		public override bool IsSupportImageClipingRect{get{return true;}}

		//画像仕上がりブロック
		public override bool IsSupportDevelopParam{get{return false;}}//独自画像仕上げ
		public override bool IsSupportPictureStyle{get{return true;}}//ピクチャースタイル
		public override bool IsSupportCustomWB{get{return false;}}//カスタムホワイトバランス
		public override bool IsSupportColorMatrix{get{return false;}}//カラーマトリックス
		public override bool IsSupportJpegQuality{get{return false;}}//jpg解像度
		public override bool IsSupportWhiteBalanceShift{get{return true;}}//ホワイトバランスシフト

		public override bool IsSupportManualWhiteBalance{get{return true;}}//ホワイトバランスをカメラ側の手動カスタム取り込みで設定

		public override bool IsSupportPictureStyleAuto{get{return true;}}
		public override bool IsSupportEU3{get{return true;}}
		//ストロボ設定
		public override bool IsSupportStroboSetting{get{return true;}}
		//ストロボ無線設定
		public override bool IsSupportStroboWirelessSetting{get{return false;}}
		//ストロボボタン操作でポップアップ
		public override bool IsSupportStroboPopup{get{return false;}}
		//ピクチャースタイルのユーザ定義可能区分 "定義済み"
		public override bool IsSupportPictureStyleDescDef{get{return true;}}
		//リモート撮影セルフタイマー撮影
		public override bool IsSupportRemoteSelfTimerShooting{get{return true;}}
		public override bool IsSupportStroboSetting2{get{return true;}}
		//EFS
		public override bool IsSupportEFS{get{return false;}}
		//フォーカスポイントセンター座標
		public override Point FocusCenterPoint{get{return new Point(-1,-1);}}
		//WFTPROP
		public override int TypeOfWFT{get{return 5;}}

		//RELPROP
		public override int TypeOfRelease{get{return 2;}}
		//ムービー制御
		public override int TypeOfMovieControl{get{return 2;}}
		//ムービプロパティ
		public override int TypeOfMovieParam{get{return 1;}}
		//ムービ表示枠寸法
		public override int TypeOfMovieFrame{get{return 1;}}
		//AF被写体絵文字表示座標
		public override int TypeOfEvfAFString{get{return 1;}}
		//LVプロパティ
		public override int TypeOfViewTypeSelect{get{return 3;}}
		//拡大枠
		public override int TypeOfZoomRect{get{return 1;}}
		//AEモードダイアル
		public override int TypeOfAEModeIcon{get{return 1;}}
		//ホワイトバランスオートの種類
		public override int TypeOfWB_AutoKind{get{return 1;}}

		public override int EvfZoomStepX{get{return 68;}}
		public override int EvfZoomStepY{get{return 70;}}

		public override int TypeOfCopyright{get{return 2;}}
		//AF選択枠サイズ
		public override int TypeOfAFSelectFocusArea{get{return 1;}}

		//ミラーアップ
		public override int TypeOfMirrorUpSetting{get{return 1;}}
		//ハイライトトーンプライオリティ
		public override int TypeOfHighLightTonePriority{get{return 1;}}
		public override int TypeOfAspectData{get{return 2;}}
		//ライブビューヒストグラム
		public override int TypeOfHistogram{get{return 1;}}
		//fullLv映像へのアスペクト範囲線表示
		public override int TypeOfMultiAspectLvImage{get{return 1;}}
		//AF開始キー交換
		public override int TypeOfAFButtonSwapMssage{get{return 1;}}

		//ブラケットの最大値
		public override uint MaxBracketValue{get{return 3;}}
		//日時設定の範囲
		public override DateTime MaxDate{get{return new DateTime(2050,12,31,23,59,59);}}
		/// <summary>
		/// Together with MaxDate this bounds the date-time setting from the start of 2015 to the
		/// last second of 2050.
		/// </summary>
		public override DateTime MinDate{get{return new DateTime(2015,1,1,0,0,0);}}
		//バッテリー表示の段階数
		public override int BatterySegment{get{return 4;}}

		//RAWの大きさ
		public override Size RawSize{get{return new Size(8688,5792);}}
		/// <summary>
		/// Like RawSize, both reduced RAW sizes keep a 3:2 ratio: 6480/4320 and 4320/2880 both give
		/// 1.5.
		/// </summary>
		public override Size MiddleRawSize{get{return new Size(6480,4320);}}
		public override Size SmallRawSize{get{return new Size(4320,2880);}}

		public override uint IsoValueL{get{return 64;}}
		public override uint IsoValueH{get{return 128;}}
		public override uint IsoValueH1{get{return 0;}}
		public override uint IsoValueH2{get{return 0;}}
		//JPEGの大きさ
		public override Size LargeJpegSize{get{return new Size(8688,5792);}}
		/// <summary>
		/// Zero width and height, unlike the other JPEG sizes here, which all keep the 3:2 ratio of
		/// LargeJpegSize (7680/5120 = 1.5).
		/// </summary>
		public override Size MiddleJpegSize{get{return new Size(0,0);}}
		public override Size Middle1JpegSize{get{return new Size(7680,5120);}}
		public override Size Middle2JpegSize{get{return new Size(5760,3840);}}
		public override Size SmallJpegSize{get{return new Size(4320,2880);}}

		/// <summary>
		/// Reports direct transfer support for every SpecialAccessory value except 1.
		/// </summary>
		public override bool IsSupportDirectTransder{get{ return (SpecialAccessory!=1);}}
		

		#endregion

		//カスタムファンクションを覗く時使用
		private struct CustomFunction
		{
			/// <summary>
			/// Matched by linear search in the lookups below; the table holds one entry per id.
			/// </summary>
			public CFnEx id;		//IDコード
			/// <summary>
			/// An empty string means setProperty raises no change event for this entry; the three
			/// named entries use the same strings that SpecialProperty switches on.
			/// </summary>
			public string access;	//アクセスの名前

			/// <summary>
			/// Stays null until setProperty copies camera data in; while null, the entry reads as 0
			/// and counts as not downloaded.
			/// </summary>
			public int[] value;		//CFnの値

			/// <summary>
			/// No access name, so changes to this entry are cached but never notified.
			/// </summary>
			public CustomFunction(CFnEx id)
			{
				this.id=id;
				this.access="";
				this.value=null;
			}
			public CustomFunction(CFnEx id,string access)
			{
				this.id=id;
				this.access=access;
				this.value=null;
			}
		}

		//管理すべきカスタムファンクション
		private CustomFunction[] cfn =
						{
							//露出レベルの増分	id:0
							new CustomFunction(CFnEx.EXPOSURE_LEVEL_INCREMENTS),
							//ISOの増分	id:1
							new CustomFunction(CFnEx.ISOSPEED_SETTING_INCREMENTS),
							//ISOの範囲設定	id:2
							new CustomFunction(CFnEx.SET_ISO_SPEED_RANGE),
							//ブラケットの自動解除	id:3
							new CustomFunction(CFnEx.BRACKETING_AUTO_CANCEL),
							//ブラケットの形式	id:4
							new CustomFunction(CFnEx.BRACKETING_SEQUENCE,"bracketing sequence"),
							//ブラケットの撮影枚数	id:5
							new CustomFunction(CFnEx.NUMBER_OF_BRACKETED_SHOTS,"number of bracketed shots"),
							//セーフティシフト	id:6
							new CustomFunction(CFnEx.SAFETY_SHIFT),
							//ファインダー視野枠内の警告 id:7
							new CustomFunction(CFnEx.WARNINGS_IN_VIEWFINDER),
							//ライブビュー撮影領域枠表示	id:8
							new CustomFunction(CFnEx.LV_SHOOTING_AREA_DISPLAY),
							//ボタン交換	id:9
							new CustomFunction(CFnEx.CUSTOM_CONTROLS),
							//Tv/Av でのダイヤル回転方向	id:a
							new CustomFunction(CFnEx.DIAL_DIRECTION_DURING_TV_AV),
							//マルチ機能ロック	id:b
							new CustomFunction(CFnEx.MULTI_FUNCTION_LOCK),
							//オリジナル判定用データの付加	id:c
							new CustomFunction(CFnEx.ADD_ORIGINAL_DECISION_DATA),
							//アスペクト比の撮影時情報付加	id:d
							new CustomFunction(CFnEx.ADD_ASPECT_RATIO_INFORMATION,"aspect"),
							//デフォルト消去オプション	id:e
							new CustomFunction(CFnEx.DEFAULT_ERASE_OPTION),
						};


		#region プロパティアクセス

		/// <summary>
		/// Maps a special-property name to its cached custom function value. "expLevelInc" is
		/// readable here even though its table entry has no access name. Any other name gives null
		/// rather than the 0 of an unfetched entry.
		/// </summary>
		public override object SpecialProperty(string specialProperty){
			switch(specialProperty){
				case "aspect":return getCastomFuctionValue(CFnEx.ADD_ASPECT_RATIO_INFORMATION);
				case "bracketing sequence":return getCastomFuctionValue(CFnEx.BRACKETING_SEQUENCE);
				case "number of bracketed shots":return getCastomFuctionValue(CFnEx.NUMBER_OF_BRACKETED_SHOTS);
				case "expLevelInc":return getCastomFuctionValue(CFnEx.EXPOSURE_LEVEL_INCREMENTS);
			}
			return null;
		}
		//一致するカスタムファンクションの値を返す(取得していない場合は0を返す)
		object getCastomFuctionValue(CFnEx id){
			// A single-element value is returned as its int, so callers get an int for one-word
			// functions and the int[] for longer ones; e.g. 12 stored bytes come back as a
			// 3-element array.
			for(int c=0;c<cfn.Length;c++){
				if(cfn[c].id==id){
					if(cfn[c].value!=null){
						if(cfn[c].value.Length==1)return cfn[c].value[0];
						return cfn[c].value;
					}
				}
			}
			// Reached both for ids missing from the table and for entries not yet downloaded, so
			// callers cannot tell these apart from a stored value of 0.
			return 0;
		}
		/// <summary>
		/// True once setProperty has stored data for the id, whatever its contents; guards the
		/// array reads in DownloadSpecialProperty.
		/// </summary>
		bool isCastomFuctionValue(CFnEx id){
			for(int c=0;c<cfn.Length;c++){
				if(cfn[c].id==id){
					if(cfn[c].value!=null){
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// For custom functions, param is read as the CFnEx id and answered from the local cache
		/// only, without querying the camera or the base class.
		/// </summary>
		public override object getProperty(uint propertyID, int param)
		{
			if(propertyID==EDSDK.PropID_CFn){
				CFnEx key=(CFnEx)param;
				return getCastomFuctionValue(key);
			}
			return base.getProperty(propertyID,param);
		}

		/// <summary>
		/// Custom function data is cached here instead of in the base class; every other property
		/// goes to base.setProperty.
		/// </summary>
		public override void setProperty(uint propertyID, int param, IntPtr ptr, int size)
		{
			if(propertyID==EDSDK.PropID_CFn){
				string access=String.Empty;
				CFnEx key=(CFnEx)param;
				for(int c=0;c<cfn.Length;c++){
					if(cfn[c].id==key){
						// The buffer is read as 4-byte ints, so size 8 gives a 2-element array;
						// the array is created on the first store and overwritten in place
						// afterwards.
						if(cfn[c].value==null)cfn[c].value=new int[size/4];
						Marshal.Copy(ptr, cfn[c].value, 0, size/4);
						if(cfn[c].access!=""){
							access=cfn[c].access;
						}
						break;
					}
				}
				// The value sent with the event is read back through getProperty, so it is an int
				// for one-word data and an int[] otherwise.
				if(access!=String.Empty)notifySpecialPropertyChanged(new SpecialPropertyChangedEventArgs(access,size,getProperty(propertyID,param)));
				// Returns without calling the base even when the id is not in the table, so data
				// for an unknown custom function is dropped.
				return;
			}
			base.setProperty(propertyID, param, ptr, size);
		}

		//ダウンロードが必要な特殊プロパティ
		public override uint DownloadSpecialProperty(string specialProperty)
		{
			// The download cases return the EDSDK error code from the camera read. The two
			// button-swap cases instead return a 1/0 flag computed from the cached CUSTOM_CONTROLS
			// array, without contacting the camera.
			switch(specialProperty){
				//撮影時情報に付随したアスペクトかどうか
				case "aspect":		return downloadSpaeicalProperty(specialProperty,EDSDK.PropID_CFn,2062);
				case "IsButtonSwapDepthOfFieldPreview":
					if(isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS)){
						// Checks index 0x07 of the cached array; 0 is returned when it is zero or
						// when CUSTOM_CONTROLS has not been downloaded yet.
						if(((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[0x07]!=0)return 1;
					}
					return 0;
				case "IsButtonSwapAFON":
					if(isCastomFuctionValue(CFnEx.CUSTOM_CONTROLS)){
						// Same test on index 0x03.
						if(((int[])getCastomFuctionValue(CFnEx.CUSTOM_CONTROLS))[0x03]!=0)return 1;
					}
					return 0;
				//ブラケット順序
				case "bracketing sequence":	return downloadSpaeicalProperty(specialProperty,EDSDK.PropID_CFn,0x105);
				//ブラケット回数
				case "number of bracketed shots":	return downloadSpaeicalProperty(specialProperty,EDSDK.PropID_CFn,0x106);
			}
			return 0;
		}

		//アップロードが必要な特殊プロパティ
		public override uint UploadSpecialProperty(string specialProperty,int size, object data)
		{
			switch(specialProperty){
				// Only "aspect" is written, and its param 0x080E equals the 2062 used when
				// downloading it. The local cache keeps the old value until the next download.
				case "aspect":			return uploadSpecialProperty(specialProperty,EDSDK.PropID_CFn,0x080E,size,data);
			}
			// Unknown names return 0 without any camera call.
			return 0;
		}
		//特殊ダウンロードプロパティ
		uint downloadSpaeicalProperty(string specialProperty,uint propertyID,int param){
			uint err=0;
			int size=0;
			EDSDK.EdsDataType Type=EDSDK.EdsDataType.Unknown;
			// The size query comes first so the unmanaged buffer matches the byte count the camera
			// reports.
			if(err==0) err=EDSDK.EdsGetPropertySize(Camera,propertyID,param,out Type,out size);
			if(err==0){
				IntPtr buffer = Marshal.AllocHGlobal(size);
				err=EDSDK.EdsGetPropertyData(Camera,propertyID,param,size,buffer);
				if(err==0){
					// Routing through setProperty updates the cfn cache and raises the change
					// event, which is what makes SpecialProperty return real values.
					setProperty(propertyID,param,buffer,size);
				}
				// Freed whether or not the data read succeeded; setProperty has already copied the
				// bytes into a managed array.
				Marshal.FreeHGlobal(buffer);
			}
			return err;
		}

		//特殊アップロードプロパティ
		uint uploadSpecialProperty(string specialProperty,uint propertyID,int param, int size, object data)
		{
			uint err=0;
			// The EDSDK error code from the write is returned unchanged.
			if(err==0) err=EDSDK.EdsSetPropertyData(Camera,propertyID,param,size,data);

			return err;
		}
		#endregion
		#endregion
		#endregion
	}
}
