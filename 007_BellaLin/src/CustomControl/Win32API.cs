/*
 * Collects the Win32 constants, structures and P/Invoke declarations used for window and dialog
 * messages, list-box and tab-control messages, drive types, temporary file names and the shell
 * folder-browse dialog. It holds no state; callers pass handles and buffers straight through to
 * User32, kernel32 and Shell32. The shell declarations fit the usual sequence: SHGetMalloc for the
 * shell allocator, SHBrowseForFolder with a BROWSEINFO whose callback receives BFFM_
 * notifications, SHGetPathFromIDList to turn the returned item list into a path, and IMalloc.Free
 * to release that list. Struct layouts and constant values must match the native definitions
 * exactly, because marshaling copies fields by position.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
namespace CustomControl
{
	/// <summary>
	/// Win32 API を使用するためのクラス群
	/// </summary>
	/// <remarks>
	/// <p>必要なAPIに対応するlpfnが提供されていないものについてはDelegateを定義して実装してください</p>
	/// </remarks>
	class Win32API
	{
		/// <summary>
		/// Also sets the SizeConst of SHFILEINFO.szDisplayName, so changing it changes the
		/// marshaled size of that struct.
		/// </summary>
		public const int MAX_PATH	= 260;		/*ファイル名の文字列長*/
		/// <summary>
		/// Identifiers of the standard OK and Cancel buttons, of the kind GetDlgItem expects in
		/// nIDDlgItem.
		/// </summary>
		public const int IDOK	= 1;		/*OK が押された場合*/
		public const int IDCANCEL	= 2;		/*CANCEL が押された場合*/
		public const int IDNEWFOLDER = 14150;/*新しいフォルダ*/

		/// <summary>
		/// Message numbers as they appear in Message.Msg or are passed to SendMessage.
		/// </summary>
		public const int WM_COMMAND = 0x0111;	/*WM_COMMANDのメッセージ番号*/
		public const int WM_SETFOCUS	= 0x0007;	/*WM_SETFOCUS のメッセージ番号	*/
		public const int WM_INITDIALOG	= 0x0110;	/*WM_INITDIALOG のメッセージ番号	*/
		public const int WM_LBUTTONDOWN	= 0x0201;	/*WM_LBUTTONDOWN のメッセージ番号	*/
		public const int WM_RBUTTONDOWN	= 0x0204; 	/*WM_RBUTTONDOWN のメッセージ番号	*/
		public const int WM_MOVE		= 0x0003;	/*WM_MOVE のメッセージ番号		*/
		public const int WM_NOTIFY      = 0x004E;   /*WM_NOTIFY　メッセージ番号      */

		/// <summary>LB_ADDSTRING のメッセージ番号</summary>
		public const int LB_ADDSTRING		  =  0x0180; 
		/// <summary>LB_GETSEL のメッセージ番号</summary>
		public const int LB_GETSEL		      =  0x0187; 
		/// <summary>LB_SETHORIZONTALEXTENT のメッセージ番号</summary>
		public const int LB_SETHORIZONTALEXTENT=  0x0194; 
		/// <summary>LB_RESETCONTENT のメッセージ番号</summary>
		public const int LB_RESETCONTENT       =  0x0184; 
		/// <summary>LB_GETCOUNT のメッセージ番号</summary>
		public const int LB_GETCOUNT           =  0x018B; 
		/// <summary>LB_SETCURSEL のメッセージ番号</summary>
		public const int LB_SETCURSEL          =  0x0186;
		/// <summary>LB_GETCURSEL のメッセージ番号</summary>
		public const int LB_GETCURSEL          =  0x0188;
		/// <summary>LB_GETTEXT のメッセージ番号</summary>
		public const int LB_GETTEXT            =  0x0189;
		/// <summary>LB_GETTEXTLEN のメッセージ番号</summary>
		public const int LB_GETTEXTLEN         =  0x018A;
		/// <summary>LB_FINDSTRING のメッセージ番号</summary>
		public const int LB_FINDSTRING         =  0x018F;
		/// <summary>LB_ERR のメッセージ番号</summary>
		public const int LB_ERR                =  (-1);


		/// <summary>
		/// Notification codes count down from zero and are stored as uint, so unchecked wraps: 0 -
		/// 550 becomes 4294966746, and TCN_SELCHANGE is one less, 4294966745, which read as a
		/// signed int is -551.
		/// </summary>
		public const uint TCN_FIRST=           unchecked(0U - 550U);
		public const uint TCN_SELCHANGE=       ((uint)TCN_FIRST-1);

		/// <summary>
		/// Tab-control messages are offsets from TCM_FIRST: GETCURSEL is 0x1300 + 11 = 0x130B and
		/// INSERTITEM is 0x1300 + 7 = 0x1307.
		/// </summary>
		public const uint TCM_FIRST            = 0x1300;
		public const uint TCM_GETCURSEL        = TCM_FIRST+11;
		public const uint TCM_INSERTITEM       = TCM_FIRST+7;

		/// <summary>
		/// Set in TC_ITEM.mask to mark pszText as valid.
		/// </summary>
		public const uint TCIF_TEXT            = 0x0001;

        /// <summary>
        /// Return values of GetDriveType, declared below; for example, the root of a fixed disk
        /// yields DRIVE_FIXED, 3.
        /// </summary>
        public const int  DRIVE_UNKNOWN        =0;
        public const int  DRIVE_NO_ROOT_DIR    =1;
        public const int  DRIVE_REMOVABLE      =2;
        public const int  DRIVE_FIXED          =3;
        public const int  DRIVE_REMOTE         =4;
        public const int  DRIVE_CDROM          =5;
        public const int  DRIVE_RAMDISK        =6;

        /// <summary>
        /// Folder number for the nFolder argument of SHGetSpecialFolderLocation.
        /// </summary>
        public const int FOLDER_NETHOOD = 19;

#region Win32 Struct

		/// <summary>TC_ITEM構造体</summary>
		[StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Auto)]		
		public struct TC_ITEM 
		{
			/// <summary>取得・設定する属性を決める値。</summary>
			public uint mask; 
			/// <summary>予約済み。</summary>
			public uint lpReserved1; 
			/// <summary>予約済み。</summary>
			public uint lpReserved2; 
			/// <summary>pszTextメンバは有効なアイテムテキストへのアドレスです。</summary>
			[MarshalAs(UnmanagedType.LPStr)] 
			public string pszText;
			/// <summary>cchTextMaxメンバは pszText に含まれる最大の文字数です。  mask メンバによって設定されない限り、この値は無視されます。</summary>
			public int cchTextMax; 
			/// <summary>iImageメンバはタブコントロールイメージリストのイメージインデックスです。</summary>
			public int iImage; 
			/// <summary>lParamメンバは、タブコントロールのアイテムに関連する32bit値です。</summary>
			public uint lParam; 
		};

#endregion Win32 Struct

		[DllImport("User32.DLL")]
		public static extern IntPtr GetActiveWindow();

		[DllImport("User32")]
		public static extern IntPtr GetParent( IntPtr hWnd );

		/// <summary>
		/// The return value reports the window's previous state, not success: true means the window
		/// was disabled before the call.
		/// </summary>
		[DllImport("User32")]
		public static extern bool EnableWindow( IntPtr hWnd, bool bEnable );

		/// <summary>
		/// Returns the handle of the child control with the given identifier in dialog hDlg, or
		/// zero if there is no such control.
		/// </summary>
		[DllImport("User32",CharSet=System.Runtime.InteropServices.CharSet.Auto)]
		public static extern IntPtr GetDlgItem( 
		  IntPtr hDlg,         // handle to dialog box
		  int nIDDlgItem   // control identifier
		  );


		/// <summary>
		/// Takes a root path such as "C:\" and returns one of the DRIVE_ values above.
		/// </summary>
		[DllImport("kernel32.dll",CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        	public static extern int GetDriveType(
        	[MarshalAs(UnmanagedType.LPTStr)] string drive
        	);

		///<summary>指定したパスとプレフィックスで一時ファイルの名前を作成します。関数%を設定して一意のファイル名を作成します</summary>
        	///<param name="pathName">一時ファイルが作成されるディレクトリへのパスを格納しているNULL終端文字列へのポインタを指定</param>
        	///<param name="prefix">一時ファイルのファイル名の先頭に付けられる接頭辞となる文字列へのポインタを指定</param>
        	///<param name="unique">整数値を指定</param>
        	///<param name="tempFileName">新しく作成される一時ファイルのパスを格納する戻り値と受け取るあらかじめ割り当てた文字列へのポインタを指定 または解放された古い一時ファイルの名前を指定</param>
        	[DllImport("kernel32.dll")]
        	public static extern uint GetTempFileName(
        	string pathName,
        	string prefix,
        	uint unique,
        	[Out] StringBuilder tempFileName);

		#region DLLImports

		/// <summary>
		/// IntPtr, int, int, int のパラメータで SendMessage を呼び出します。
		/// </summary>
		/// <param name="hWnd">ボタンダイアログハンドル</param>
		/// <param name="Msg">メッセージ番号</param>
		/// <param name="wParam">明細行番号</param>
		/// <param name="lParam">明細行ヘッダ</param>
		[ DllImport( "User32", CharSet=System.Runtime.InteropServices.CharSet.Auto ) ] 
		public static extern
			int SendMessage(
			IntPtr hWnd,			// HWND ハンドル値
			uint Msg,		// 送信メッセージ番号
			IntPtr wParam,		// １つ目のパラメータ
			IntPtr lParam	   		// ２つ目のパラメータ
			);

		/// <summary>
		/// ウィンドウプロシージャの関数を直接呼び出します
		/// </summary>
		/// <param name="hWnd">ハンドル値</param>
		/// <param name="Msg">送信メッセージ番号</param>
		[ DllImport("User32", CharSet=System.Runtime.InteropServices.CharSet.Auto) ]
		public static extern
			int SendMessage(
			IntPtr hWnd,			// HWND ハンドル値
			uint Msg,		// 送信メッセージ番号
			uint wParam,		// １つ目のパラメータ
			ref TC_ITEM pitem	   		// ２つ目のパラメータ
			);

		/// <summary>
		/// ウィンドウプロシージャの関数を直接呼び出します
		/// </summary>
		/// <param name="hWnd">ハンドル値</param>
		/// <param name="Msg">送信メッセージ番号</param>
		[ DllImport("User32", CharSet=System.Runtime.InteropServices.CharSet.Auto) ]
		public static extern
			int SendMessage(
			IntPtr hWnd,			// HWND ハンドル値
			uint Msg,		// 送信メッセージ番号
			uint wParam,		// １つ目のパラメータ
			[MarshalAs(UnmanagedType.LPTStr)]
			string lParam	   		// ２つ目のパラメータ
			);
		/// <summary>
		/// ウィンドウプロシージャの関数を直接呼び出します
		/// </summary>
		/// <param name="hWnd">ハンドル値</param>
		/// <param name="Msg">送信メッセージ番号</param>
		[ DllImport("User32", CharSet=System.Runtime.InteropServices.CharSet.Auto) ]
		public static extern
			int SendMessage(
			IntPtr hWnd,			// HWND ハンドル値
			uint Msg,		// 送信メッセージ番号
			uint wParam,		// １つ目のパラメータ
			[MarshalAs(UnmanagedType.LPTStr)]
			StringBuilder lParam	   		// ２つ目のパラメータ
			);

		/// <summary>
		/// GuidAttribute gives the interface ID that is matched when the runtime queries the COM
		/// object. With InterfaceIsIUnknown, the methods below fill the vtable slots after
		/// IUnknown's three in declaration order, so they must not be reordered.
		/// </summary>
		[ GuidAttribute( "00000002-0000-0000-C000-000000000046" ) ]
		[InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
		public interface IMalloc
		{
			/// <summary>
			/// PreserveSig keeps each method's native return value instead of turning an HRESULT
			/// into an exception; Alloc returns a pointer, not a status.
			/// </summary>
			[PreserveSig]
			IntPtr Alloc( 
				[In] int cb );
		
		    [PreserveSig]
		    IntPtr Realloc(
		        [In] IntPtr pv,
		        [In] int cb);

		   	/// <summary>
		   	/// Called on the allocator from SHGetMalloc, this releases memory the shell hands out,
		   	/// such as the item ID list from SHBrowseForFolder or SHGetSpecialFolderLocation.
		   	/// </summary>
		   	[PreserveSig]
		    void Free(
		        [In] IntPtr pv);

		    [PreserveSig]
		    int GetSize(
		        [In] IntPtr pv);

		    [PreserveSig]
		    int DidAlloc(
		        IntPtr pv);

		    [PreserveSig]
		    void HeapMinimize();        
		}

		#endregion Dlls


		/// <summary>
		/// Shell32関連の構造体、定数、DLLImport用
		/// </summary>
		public class Shell32
		{
			/// <summary>
			/// The flags combine into BROWSEINFO.ulFlags after a cast to int; for example,
			/// RestrictToFilesystem | NewDialogStyle is 0x0041.
			/// </summary>
			[Flags] public enum BffStyles {
		       RestrictToFilesystem  = 0x0001,
		       RestrictToDomain   = 0x0002,
		       RestrictToSubfolders = 0x0008,
		       ShowTextBox = 0x0010,
		       ValidateSelection   = 0x0020,
		       NewDialogStyle = 0x0040,
		       BrowseForComputer = 0x1000,
		       BrowseForPrinter = 0x2000,
		       BrowseForEverything = 0x4000,
		    }
		
			/// <summary>
			/// Values 1 to 5 arrive as the msg argument of BFFCALLBACK. The delegate placed in
			/// BROWSEINFO.lpfn must stay referenced until SHBrowseForFolder returns, or the garbage
			/// collector may free it while native code still calls it.
			/// </summary>
			public const int BFFM_INITIALIZED = 1;                   // 初期化完了通知
			public const int BFFM_SELCHANGED      = 2; // 項目選択変更通知
			public const int BFFM_VALIDATEFAILEDA = 3; // 選択項目確定直前通知(ANSI)
			public const int BFFM_VALIDATEFAILEDW = 4; // 選択項目確定直前通知(Unicode)
			public const int BFFM_IUNKNOWN     = 5; // exiting, but unknown
			/// <summary>
			/// Unlike the codes above, this one is sent to the dialog with SendMessage from inside
			/// the callback; 0x0400 + 103 = 1127.
			/// </summary>
			public const int BFFM_SETSELECTIONW = 0x0400 + 103; // 項目の選択(SetStatusText()、SetOKEnable()、EnableOK() を行える状態)
			/// <summary>
			/// Passed in the uFlags argument of SHGetFileInfo.
			/// </summary>
			public const int SHGFI_ICONLOCATION = 0x000001000; // あとで DestroyIcon() しない場合

			/// <summary>SHGetMalloc API用</summary>
			[ DllImport( "Shell32.DLL" ), PreserveSig ] public static extern
				int SHGetMalloc( out IMalloc ppMalloc );
			/// <summary>SHGetSpecialFolderLocation API用</summary>
			[ DllImport( "Shell32.DLL" ), PreserveSig ] public static extern
				int SHGetSpecialFolderLocation( IntPtr hwndOwner, int nFolder, out IntPtr ppidl );
			/// <summary>SHGetPathFromIDList API用</summary>
			[ DllImport( "Shell32.DLL" ), PreserveSig ] public static extern
				int SHGetPathFromIDList( IntPtr pidl, StringBuilder Path );
			/// <summary>SHBrowseForFolder API用</summary>
			[ DllImport( "Shell32.DLL", CharSet=System.Runtime.InteropServices.CharSet.Auto ), PreserveSig ] public static extern
				IntPtr SHBrowseForFolder( ref BROWSEINFO bi );
			
			/// <summary>コールバック用</summary>
			public delegate int BFFCALLBACK( IntPtr hwnd, /* hWnd will be NULL during BFFM_VALIDATEFAILED 
			5*/ int msg, IntPtr lParam, IntPtr lpData );
			
			/// <summary>SHBrowseForFolderAPI用構造体</summary>
			[ StructLayout( LayoutKind.Sequential, Pack = 8 ) ]
		    public struct BROWSEINFO
		    {
					/// <summary>ダイアログの親ウィンドウへのハンドル</summary>
		        	public IntPtr hwndOwner;
					/// <summary>ダイアログに表示される項目へのポインタ</summary>
		        	public IntPtr pidlRoot;
					/// <summary>選択されたフォルダの名前を格納するバッファへのポインタ</summary>
		        	public IntPtr pszDisplayName;
					/// <summary>ツリービュー コントロールの上にある表示領域に表示される文字列へのポインタ</summary>
		        	[MarshalAs(UnmanagedType.LPTStr)]
		        	public string lpszTitle;
					/// <summary>ダイアログのオプションを指定するフラグ</summary>
		        	public int ulFlags;
					/// <summary>ダイアログイベントを待つ関数へのポインタ</summary>
		        	[MarshalAs(UnmanagedType.FunctionPtr)]
		        	public BFFCALLBACK lpfn;
					/// <summary>アプリケーション定義値</summary>
		        	public IntPtr lParam;
					/// <summary>ダイアログに表示されるイメージのアイコンを受け取る変数。 関数が成功した場合、このメンバにゼロを入れて戻しても何の効果もありません。 既存のイメージを上書きするだけです。</summary>
		        	public int iImage;
		    }
		
			/// <summary>
			/// The Ansi layout matches the SHGetFileInfo declaration below, which names no CharSet
			/// and so binds with ANSI strings. ByValTStr then reserves MAX_PATH (260) and 80
			/// single-byte characters inline. Pass Marshal.SizeOf(typeof(SHFILEINFO)) as cbFileInfo
			/// so the native side knows the buffer size.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Ansi)]
			public struct SHFILEINFO
			{
		    	public IntPtr hIcon;
		        public int iIcon;
		        public uint dwAttribute;
				[MarshalAs(UnmanagedType.ByValTStr, SizeConst=MAX_PATH)]
		        public string szDisplayName;
				[MarshalAs(UnmanagedType.ByValTStr, SizeConst=80)]
		        public string szTypeName;
			};
			
			// DLL import
			[DllImport("shell32.dll")]	// CharSet.Auto じゃだめ
			public static extern IntPtr SHGetFileInfo(
			    [MarshalAs(UnmanagedType.LPStr)]
			    string pszPath,
			    uint dwFileAttributes,
			    out SHFILEINFO psfi,
			    uint cbFileInfo,
			    uint uFlags);
			};
	};

}
