namespace BellaLin {
	/// <summary> コマンドID
	/// </summary>
	public enum EUCommandID:int 
	{
		/// <summary> なし </summary>
		non = -1,
		/// <summary>シャットダウン</summary>
		ShutDown = -2,
		/// <summary>デバッグ起動</summary>
		LaunchDebug = -3,
		/// <summary>テザー無効</summary>
		tetherDisable = -4,
		/// <summary>テザー有効</summary>
		tetherEnable = -5,
		// 通信コマンド
		/// <summary>通信システム起動</summary>
		Wakeup = 0,    
		/// <summary>通信システム起動(テザー)</summary>
		StartTether,   
		/// <summary>通信システム終了要求</summary>
		RequestEndEU,  
		/// <summary>通信システムにファイル保存先フォルダパスを通知</summary>
		NotifySavePath,
		/// <summary>通信システム終了</summary>
		EndTether,         
		

		// システム間コマンド
		/// <summary>カメラ接続イベント</summary>
		CameraConnected,        
		/// <summary>カメラ切断イベント</summary>
		CameraDisconnected,     
		/// <summary>ファイル転送中イベント</summary>
		ReadyCapturedImage, 
        /// <summary>カメラ情報変更イベント</summary>
        CameraInfoChanged, 
        /// <summary>撮影</summary>
        TakePicture,
        /// <summary>ライブビューウインドウの呼び出し</summary>
        LiveViewWindow,
        /// <summary>キャプチャーウインドウの呼び出し</summary>
        CaptureWindow,
        /// <summary>ウィンドウ間通信</summary>
        Message,   
        /// <summary>プロトコルバージョンをセット</summary>
        SetProtocolVersion,
        // バージョン1.1 コマンド
        /// <summary>ファイル名ルール文字列要求 </summary>
        RequestFileNameRuleText = 16,
        /// <summary>ファイル名ルール文字列送信 </summary>
        SendFileNameRuleText,
        /// <summary>ファイル名ルール設定ウインドウ表示 </summary>
        FileNameRuleSettingWindow,
        /// <summary>マニアルWBリスト送信</summary>
        SendManualWBList        = 20,
        /// <summary>WB補正値設定</summary>
        SetWBCoeffs             = 21,

        // ウインドウ呼び出し用
        /// <summary>送信ウインドウ矩形要求 </summary>
        RequestWindowRect       = 22,
        /// <summary>送信ウインドウ矩形</summary>
        SendWindowRect          = 23,
        /// <summary>ウインドウ位置・サイズ変更</summary>
        SetWindowPos            = 24,
        



        // バージョン2.0 コマンド 
		/// <summary>通信開始</summary>
		StartConnect        = 100,   
		/// <summary>通信割り込み</summary>
		ReciveConnect,       
		/// <summary>通信終了</summary>
		ReleseConnect,     
		/// <summary>成功</summary>
		ResultOK,         
		/// <summary>失敗</summary>
		ResultNG           
        
	}
}
