/*
 * Reads the startup arguments into a launch source, save folder, window handle, port name and
 * three flags. Until ParseCmdLine runs, the properties hold their defaults: Single, empty strings,
 * IntPtr.Zero and false. The launch-source checks run in the order DPP, DPP4, PORT, and each match
 * overwrites the one before, so the last match wins. For example, ["/DPP4", "/PATH", "D:\x"]
 * matches DPP and then DPP4, which gives DPP4. All switch matching ignores case.
 */
using System;

namespace BellaLin
{
	/// <summary>
	/// アプリケーション起動時に設定されたコマンド情報を解析するクラス
	/// </summary>
	public class CommandLineParser
	{
		#region 構造体

		/// <summary>
		/// アプリケーション起動元
		/// </summary>
		public enum LaunchFrom
		{
			/// <summary>
			/// コマンドラインの指定なし単体起動
			/// </summary>
			Single,
			/// <summary>
			/// デバイスポートイベントからの起動
			/// </summary>
			PORT,
			/// <summary>
			/// DPPから起動
			/// </summary>
			DPP,
			/// <summary>
			/// DPP4から起動
			/// </summary>
			DPP4
		}
		#endregion

		#region 変数
		/// <summary>
		/// Stays Single when no launch-source check matches.
		/// </summary>
		private CommandLineParser.LaunchFrom launchFrom = LaunchFrom.Single;
		private string portName = string.Empty;
		private string saveFolder = string.Empty;
		/// <summary>
		/// Set only while parsing a /DPPWND value in LaunchFromDpp.
		/// </summary>
		private IntPtr wndHandle = IntPtr.Zero;
		private bool launchIsTetherMode = false;
		private bool launchIsConnect = false;
		private bool launchIsPCLVON = false;
		#endregion

		#region プロパティ
		/// <summary>
		/// アプリケーション起動元
		/// </summary>
		public CommandLineParser.LaunchFrom From
		{
			get { return launchFrom; }
		}
		/// <summary>
		/// ファイルの保存先フォルダ
		/// </summary>
		public string SaveFolder
		{
			get { return saveFolder; }
		}
		/// <summary>
		/// ウィンドウハンドル
		/// </summary>
		public IntPtr WndHandle
		{
			get { return wndHandle; }
		}
		/// <summary>
		/// デバイスのポート名
		/// </summary>
		public string PortName
		{
			get { return portName; }
		}
		/// <summary>
		/// テザー撮影の有無設定を切り替えるプロパティ 
		/// </summary>
		public bool IsTetherMode
		{
			get { return launchIsTetherMode; }
		}
		/// <summary>
		/// カメラとの接続時点の状態を切り替えるプロパティ 
		/// </summary>
		public bool IsConnect
		{
			get { return launchIsConnect; }
		}
		/// <summary>
		/// UIロック設定状態を切り替えるプロパティ
		/// </summary>
		public bool IsPCLVON
		{
			get { return launchIsPCLVON; }
		}

		#endregion

		#region メソッド
		/// <summary>
		/// Must run before any property is read. Calling it again overwrites the flags, but the
		/// source, folder, port and handle keep their old values unless a new argument sets them.
		/// </summary>
		public void ParseCmdLine(string[] cmdLine)
		{
			// 起動元
			if (LaunchFromDpp(cmdLine) == true)
			{
				launchFrom = LaunchFrom.DPP;
			}
			if (LaunchFromDpp4(cmdLine) == true)
			{
				launchFrom = LaunchFrom.DPP4;
			}
			// PORT needs exactly one argument and DPP needs at least two, so those two sources
			// never match together.
			if (LaunchFromPortEvent(cmdLine) == true)
			{
				launchFrom = LaunchFrom.PORT;
			}
			// カメラとの接続時点の状態
			launchIsConnect = LaunchIsConnect(cmdLine);
			// テザー撮影の有無設定
			launchIsTetherMode = LaunchIsTetherMode(cmdLine);
			// UIロック設定状態設定
			launchIsPCLVON = LaunchIsPCLVON(cmdLine);

		}

		/// <summary>
		/// 起動元がDPPであるかを判断する
		/// </summary>
		/// <param name="cmdLine">コマンド情報</param>
		/// <returns>true=起動元がDPP、false=起動元がDPP以外</returns>
		private bool LaunchFromDpp(string[] cmdLine)
		{
			bool ret = false;
			// At least two arguments are needed, because /PATH must be followed by a value.
			if (cmdLine.Length > 1)
			{
				for (int n = 0; n < cmdLine.Length; n++)
				{
					// 保存先設定
					if (string.Compare(cmdLine[n], "/PATH", true) == 0 && cmdLine.Length > n + 1)
					{
						// A quote inside the value marks the end of a path that contains spaces.
						// For example, `D:\My Pics" /DPPWND 1A2B` gives the folder `D:\My Pics`.
						// Splitting on spaces then finds /DPPWND followed by "1A2B", which is read
						// as hex 0x1A2B, or 6699.
						int pos = cmdLine[n + 1].LastIndexOf('"');
						if (pos >= 0)
						{
							// パスにスペースが入る場合には、ハンドル登録時に'"'が付加され、
							// パスの後に続く '/DPPWND' が取得できないため、ここで解析して再度取得する。
							saveFolder = cmdLine[n + 1].Substring(0, pos);
							string[] temp = cmdLine[n + 1].Split(' ');
							for (int i = 0; i < temp.Length; ++i)
							{
								if (string.Compare(temp[i], "/DPPWND", true) == 0 && temp.Length > i + 1)
								{
									// Convert.ToInt64 with base 16 throws FormatException for a
									// value that is not hex, and this method does not catch it.
									long hWnd = System.Convert.ToInt64(temp[i + 1], 16);
									wndHandle = new IntPtr(hWnd);
									break;
								}
							}
						}
						else
						{
							saveFolder = cmdLine[n + 1];
						}
						// DPP is recognised whenever /PATH has a following argument, whether or
						// not the value contained a quote.
						ret = true;
					}
					// ウィンドウハンドル
					if (string.Compare(cmdLine[n], "/DPPWND", true) == 0 && cmdLine.Length > n + 1)
					{
						// Handles /DPPWND given as its own argument. If both forms appear, the one
						// parsed last sets wndHandle.
						long hWnd = System.Convert.ToInt64(cmdLine[n + 1], 16);
						wndHandle = new IntPtr(hWnd);
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// 起動元がDPP4であるかを判断する
		/// </summary>
		/// <param name="cmdLine">コマンド情報</param>
		/// <returns>true=起動元がDPP4、false=起動元がDPP4以外</returns>
		private bool LaunchFromDpp4(string[] cmdLine)
		{
			// /DPP4 counts only as the first argument.
			if (cmdLine.Length > 0 && string.Compare(cmdLine[0], "/DPP4", true) == 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 起動元がデバイスポートイベントであるかを判断する
		/// </summary>
		/// <param name="cmdLine">コマンド情報</param>
		/// <returns>true=デバイスポート情報、false=デバイスポート情報以外</returns>
		private bool LaunchFromPortEvent(string[] cmdLine)
		{
			if (cmdLine.Length == 1)
			{
				string para = "/DevicePort:";
				// Compares only the first para.Length characters, ignoring case, so
				// "/deviceport:XYZ" matches and portName becomes "XYZ".
				if (string.Compare(cmdLine[0], 0, para, 0, para.Length, true) == 0)
				{
					portName = cmdLine[0].Substring(para.Length);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// テザー撮影の有無設定を判定メソッド
		/// </summary>
		/// <param name="cmdLine">コマンド情報</param>
		/// <returns>テザー撮影の有無。true=同時実行する、false=同時実行しない</returns>
		private bool LaunchIsTetherMode(string[] cmdLine)
		{
			bool ret = false;
			// /TETHER is ignored when it is the only argument, because the scan needs at least two
			// arguments.
			if (cmdLine.Length > 1)
			{
				for (int n = 0; n < cmdLine.Length; n++)
				{
					// テザー撮影の有無
					if (string.Compare(cmdLine[n], "/TETHER", true) == 0)
					{
						ret = true;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// カメラとの接続時点の状態を判定するメソッド、接続が確立されているかを表す
		/// </summary>
		/// <param name="cmdLine">コマンド情報</param>
		/// <returns>カメラとの接続時点の状態。true=接続、false=未接続</returns>
		private bool LaunchIsConnect(string[] cmdLine)
		{
			bool ret = false;
			// As with /TETHER, /CONNECT on its own does not count.
			if (cmdLine.Length > 1)
			{
				for (int n = 0; n < cmdLine.Length; n++)
				{
					// カメラとの接続状態
					if (string.Compare(cmdLine[n], "/CONNECT", true) == 0)
					{
						ret = true;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// UIロック設定状態の判定メソッド
		/// </summary>
		/// <param name="cmdLine">コマンド情報</param>
		/// <returns>UIロック設定状態。true=ロック状態有効、false=状態無効</returns>
		private bool LaunchIsPCLVON(string[] cmdLine)
		{
			bool ret = false;
			// Unlike /TETHER and /CONNECT, /PCLVON is recognised even as the only argument.
			if (cmdLine.Length > 0)
			{
				for (int n = 0; n < cmdLine.Length; n++)
				{
					// UIロック設定状態
					if (string.Compare(cmdLine[n], "/PCLVON", true) == 0)
					{
						ret = true;
					}
				}
			}
			return ret;
		}
		#endregion
	}
}
