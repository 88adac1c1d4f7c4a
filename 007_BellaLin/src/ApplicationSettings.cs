/*
 * Shows the persisted application settings in a tabbed dialog and lets the user edit them: save
 * folder, folder and file naming rules, remote-shooting options, a linked application and the
 * clock-warning mode. The constructor and the Load handler fix up stored values and create the
 * three helper dialogs; load() then copies AppSettings.Default into the controls, and update()
 * recomputes enabled states, previews and tooltips. Most edits stay in controls and working fields
 * until btnOK_Click validates the folder and save() writes everything back. The separator,
 * date-order and date-format combos are different: they write AppSettings and RenamingService
 * statics at once, so FormClosed restores the values backed up in load() unless the result is OK.
 * A failed folder check sets IsCloseCancel, which OnFormClosing uses to keep the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Resources;

namespace BellaLin {
	// アプリケーション設定 ダイアログ
	public partial class ApplicationSettings : Form {

		/// <summary>
		/// Each value is a position in tabControl1, which holds tabPage1, tabPage2, tabPage3,
		/// tabPage5 and tabPage6 in that order; the TabPage setter casts the value straight to
		/// SelectedIndex.
		/// </summary>
		public enum Page {
			Base = 0,
			SaveFolder = 1,
			FileName = 2,
			Remote = 3,
			LinkedApp = 4,
		};

		/// <summary>
		/// Set through SetCameraController; the dialog reads it only to subscribe to the shutdown
		/// and error events.
		/// </summary>
		private CameraController	cameraController;


		/// <summary>
		/// Used by update() and updateFileSample() to convert a displayed rule into a keyword and
		/// to ask whether a rule uses a prefix or a sequence number.
		/// </summary>
		private RenamingService	renameService = new RenamingService();
		/// <summary>
		/// These dialogs are created in ApplicationSettings_Load, before load() runs, because
		/// load() already feeds them rules and linked-app values.
		/// </summary>
		private FolderNameCustomizeDlg folderNameDlg;
		private FileNameCustomizeDlg fileNameDlg;
		private LinkedAppSelectDlg linkedAppDlg;

		#region private フィールド
		/// <summary>
		/// Working copies of the three folder-name rules. btnFolderCustomize_Click updates them,
		/// and only save() writes them to AppSettings, so Cancel discards edits.
		/// </summary>
		private string		folderCustomize1;
		private string		folderCustomize2;
		private string		folderCustomize3;

		/// <summary>
		/// Working copies of the three file-name rules, handled like the folder rules:
		/// btnFileNameCustomize_Click changes them and save() commits them.
		/// </summary>
		private string		fileCustomize1;
		private string		fileCustomize2;
		private string		fileCustomize3;

		/// <summary>
		/// Values captured in load() before any combo is touched. ApplicationSettings_FormClosed
		/// puts them back when the dialog does not end with OK, because the
		/// SelectionChangeCommitted handlers already wrote the live settings.
		/// </summary>
		private uint	backupFolderSeparator;
		private uint	backupFileSeparator;

		private uint	backupFolderOrder;
		private uint	backupFileOrder;

		private uint	backupFolderFormat;
		private uint	backupFileFormat;

		private bool		isFolderWatcher;

		private bool		IsCloseCancel = false;		// Closeキャンセル

		/// <summary>
		/// Positions of the entries in comboLinkedApplication, reassigned each time the list is
		/// rebuilt; indexOther stays -1 when no custom application entry was added.
		/// </summary>
		private int		indexDPP = -1;					// Digital Photo Professional
		private int		indexNA = -1;					// 使用しない
		private int		indexOther = -1;				// それ以外
		private int		indexVR = -1;					// VR Utility

		/// <summary>
		/// Map a combo position to the position of the same sample in the list returned by
		/// getText(), which skips empty samples. For samples ["a", "", "b"] the combo holds a and
		/// b, so positions 0 and 1 map to 0 and 2.
		/// </summary>
		private int[]	indexFileCustomize = new int[10];
		private int[]	indexFolderCustomize = new int[10];

		/// <summary>
		/// Win32 call; checkSavePath passes null so that the root of the current directory is
		/// examined.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		private static extern int GetDriveType([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]String drive);
		/// <summary>
		/// Win32 drive-type codes. checkSavePath rejects only the first two and the CD-ROM code.
		/// </summary>
		private const int DRIVE_UNKNOWN = 0;
		private const int DRIVE_NO_ROOT_DIR = 1;
		private const int DRIVE_REMOVABLE = 2;
		private const int DRIVE_FIXED = 3;
		private const int DRIVE_REMOTE = 4;
		private const int DRIVE_CDROM = 5;
		private const int DRIVE_RAMDISK = 6;
		#endregion

		#region public プロパティ
		public Boolean IsFolderWatcher {
			set { isFolderWatcher = value; }
		}

		/// <summary>
		/// Reads and writes textSaveFolder directly, so it goes through the same TextChanged
		/// clean-up as typed input.
		/// </summary>
		private String SaveFolder {
			get { return textSaveFolder.Text; }
			set { textSaveFolder.Text = value; }
		}
		#endregion

		// コンストラクタ
		public ApplicationSettings() {
			// Builds the controls before the survey tab's texts are replaced and before the stored
			// folder and linked-app values are normalised and saved, which happens before the
			// dialog is ever shown.
			InitializeComponent();

			tabPage4.Text				= StringTable.STR_SURVEY;
			label2.Text					= StringTable.STR_SURVEY_PROGRAM;
			button1.Text				= StringTable.STR_CHANGE_SETTINGS;

			checkSaveFolderSetting();
			checkSelectLinkedApp();

			AppSettings.Default.Save();
		}

		/// <summary>
		/// A null controller is stored but subscribes to nothing. Both events can be raised on
		/// another thread; the handlers marshal back through BeginInvoke.
		/// </summary>
		public void SetCameraController(CameraController cameraController) {
			this.cameraController = cameraController;
			if (cameraController != null) {
			this.cameraController.CameraModel.ShutDown +=  new EventHandler(shutDownEventHandler);
			this.cameraController.CameraModel.Error += new ErrorEventHandler(errorEventHandler);
			}
		}

		// ロード
		private void ApplicationSettings_Load(object sender, EventArgs e) {
			// 保存先の自動リパックを停止する
			App.Instance.ShutDownDelay = true;

			// Created before load() is called below, because load() calls setRule and getText on
			// them.
			folderNameDlg = new FolderNameCustomizeDlg();
			fileNameDlg = new FileNameCustomizeDlg();
			linkedAppDlg = new LinkedAppSelectDlg();

			// SelectionChangeCommitted fires only for a user choice in the combo, not when code
			// sets SelectedIndex. This keeps load() and updateDateFormat() from writing settings
			// while they fill the lists.
			comboFileDateOrder.SelectionChangeCommitted += new System.EventHandler(comboFileDateOrder_SelectionChangeCommitted);
			comboFolderDateOrder.SelectionChangeCommitted += new System.EventHandler(comboFolderDateOrder_SelectionChangeCommitted);

			comboFileSeparator.SelectionChangeCommitted += new System.EventHandler(comboFileSeparator_SelectionChangeCommitted);
			comboFolderSeparator.SelectionChangeCommitted += new System.EventHandler(comboFolderSeparator_SelectionChangeCommitted);

			comboFileDateFormat.SelectionChangeCommitted += new System.EventHandler(comboFileDateFormat_SelectionChangeCommitted);
			comboFolderDateFormat.SelectionChangeCommitted += new System.EventHandler(comboFolderDateFormat_SelectionChangeCommitted);

			// load() must run first: update() reads the combo texts and checkbox states that
			// load() sets.
			load();
			update();
		}

		#region イベントハンドラ
		/// <summary>
		/// Writes the new order to AppSettings at once, then rebuilds both date-format lists so
		/// their labels follow the new order. FormClosed undoes the write if the dialog is
		/// cancelled.
		/// </summary>
		private void comboFolderDateOrder_SelectionChangeCommitted(object sender, EventArgs e) {
			AppSettings.Default.FolderDateOrder = ((myComboBoxItem)comboFolderDateOrder.SelectedItem).Id;
			updateDateFormat();
			update();
		}

		/// <summary>
		/// The file-name sample is refreshed only when a rule other than the first is selected;
		/// update() hides the sample labels for index 0.
		/// </summary>
		private void comboFileDateOrder_SelectionChangeCommitted(object sender, EventArgs e) {
			AppSettings.Default.FileDateOrder = ((myComboBoxItem)comboFileDateOrder.SelectedItem).Id;
			updateDateFormat();
			if (comboFileCustomize.SelectedIndex != 0) updateFileSample();
			update();
		}

		/// <summary>
		/// Changing the format needs no relabelling of the list; the write to AppSettings is undone
		/// in FormClosed on cancel.
		/// </summary>
		private void comboFolderDateFormat_SelectionChangeCommitted(object sender, EventArgs e) {
			AppSettings.Default.FolderDateFormat = ((myComboBoxItem)comboFolderDateFormat.SelectedItem).Id;
			update();
		}

		/// <summary>
		/// Writes the format immediately and refreshes the sample unless the first rule is
		/// selected.
		/// </summary>
		private void comboFileDateFormat_SelectionChangeCommitted(object sender, EventArgs e) {
			AppSettings.Default.FileDateFormat = ((myComboBoxItem)comboFileDateFormat.SelectedItem).Id;
			if (comboFileCustomize.SelectedIndex != 0) updateFileSample();
			update();
		}

		/// <summary>
		/// Sets both the static RenamingService separator and the stored setting, so previews built
		/// by update() use the new separator before OK is pressed.
		/// </summary>
		private void comboFolderSeparator_SelectionChangeCommitted(object sender, EventArgs e) {
			RenamingService.FolderSeparator			= ((myComboBoxItem)comboFolderSeparator.SelectedItem).Id;
			AppSettings.Default.FolderNameSeparator = ((myComboBoxItem)comboFolderSeparator.SelectedItem).Id;
			update();
		}

		/// <summary>
		/// Same as the folder separator, plus a sample refresh unless the first rule is selected.
		/// </summary>
		private void comboFileSeparator_SelectionChangeCommitted(object sender, EventArgs e) {
			RenamingService.FileSeparator			= ((myComboBoxItem)comboFileSeparator.SelectedItem).Id;
			AppSettings.Default.FileNameSeparator	= ((myComboBoxItem)comboFileSeparator.SelectedItem).Id;
			if (comboFileCustomize.SelectedIndex != 0) updateFileSample();
			update();
		}

		/// <summary>
		/// Runs after any close. Only the immediately applied separator, order and format values
		/// are rolled back; everything else was never written unless save() ran.
		/// </summary>
		private void ApplicationSettings_FormClosed(object sender, FormClosedEventArgs e) {
			// 保存先の自動リパックを再開する
			App.Instance.ShutDownDelay = false;

			// OK以外で設定ダイアログが終了した場合は、バックアップから値を戻しておく
			if (this.DialogResult != DialogResult.OK) {
				RenamingService.FolderSeparator			= backupFolderSeparator;
				AppSettings.Default.FolderNameSeparator	= backupFolderSeparator;
				RenamingService.FileSeparator			= backupFileSeparator;
				AppSettings.Default.FileNameSeparator	= backupFileSeparator;

				AppSettings.Default.FolderDateOrder		= backupFolderOrder;
				AppSettings.Default.FileDateOrder		= backupFileOrder;

				AppSettings.Default.FolderDateFormat	= backupFolderFormat;
				AppSettings.Default.FileDateFormat		= backupFileFormat;
			}
		}
		#endregion

		#region 内部メソッド
		/// <summary>
		/// Falls back from the stored folder to My Pictures, and then to the Personal folder, when
		/// each in turn does not exist; an empty stored value starts at My Pictures. The result is
		/// written back to AppSettings and returned to load().
		/// </summary>
		private String checkSaveFolderSetting() {
			String folder = "";
			if (AppSettings.Default.SaveFolder == string.Empty) {
				folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
			}
			else {
				folder = AppSettings.Default.SaveFolder;
			}

			if (false == Directory.Exists(folder)) {
				folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
				if (false == Directory.Exists(folder)) {
					folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
				}
			}

			AppSettings.Default.SaveFolder = folder;
			return folder;
		}

		// LinkedApp の設定チェック
		private void checkSelectLinkedApp() {
			// If the stored linked application path is set but the file is gone and the
			// custom-application choice was active, the choice switches to the "none" setting.
			// Otherwise nothing changes.
			if ((AppSettings.Default.LinkedApp != string.Empty) && (false == System.IO.File.Exists(AppSettings.Default.LinkedApp))) {
				if (AppSettings.Default.IsLinkedAppOther) {
					AppSettings.Default.IsLinkedAppOther = false;
					AppSettings.Default.IsLinkedAppNA = true;
				}
			}
		}
		// 日付書式文字列の取得
		private String getDateFormatString(uint format, uint order) {
			// Chooses a label string from the format and the order. Any other combination of
			// format and order returns "?".
			if (format == (uint)DateFormatType.LOCAL_FORMAT) {
				switch ((DateOrderType)order) {
				case DateOrderType.YEAR_MONTH_DAY:
					return StringTable.STR_YEAR_MONTH_DAY;
				case DateOrderType.MONTH_DAY_YEAR:
					return StringTable.STR_MONTH_DAY_YEAR;
				case DateOrderType.DAY_MONTH_YEAR:
					return StringTable.STR_DAY_MONTH_YEAR;
				default:
					break;
				}
			}
			else if (format == (uint)DateFormatType.LOCAL_FORMAT_L) {
				switch ((DateOrderType)order) {
				case DateOrderType.YEAR_MONTH_DAY:
					return StringTable.STR_LYEAR_MONTH_DAY;
				case DateOrderType.MONTH_DAY_YEAR:
					return StringTable.STR_MONTH_DAY_LYEAR;
				case DateOrderType.DAY_MONTH_YEAR:
					return StringTable.STR_DAY_MONTH_LYEAR;
				default:
					break;
				}
			}
			return "?";
		}

		// 日付書式文字列の更新
		private void updateDateFormat() {
			// ファイル名の日付書式の選択肢の更新
			uint   f_item   = ((myComboBoxItem)comboFileDateOrder.SelectedItem).Id;
			// Both format lists are rebuilt with labels that match the current order, and the
			// previous SelectedIndex is put back. Position 0 is always LOCAL_FORMAT_L and position
			// 1 LOCAL_FORMAT, so stored selections stay valid.
			int    f_select = comboFileDateFormat.SelectedIndex;
			comboFileDateFormat.Items.Clear();
			comboFileDateFormat.Items.Add(new myComboBoxItem((uint)DateFormatType.LOCAL_FORMAT_L, getDateFormatString((uint)DateFormatType.LOCAL_FORMAT_L, f_item)));
			comboFileDateFormat.Items.Add(new myComboBoxItem((uint)DateFormatType.LOCAL_FORMAT, getDateFormatString((uint)DateFormatType.LOCAL_FORMAT, f_item)));
			comboFileDateFormat.SelectedIndex = f_select;

			// フォルダ名の日付書式の選択肢の更新
			uint   d_item   = ((myComboBoxItem)comboFolderDateOrder.SelectedItem).Id;
			int    d_select = comboFolderDateFormat.SelectedIndex;
			comboFolderDateFormat.Items.Clear();
			comboFolderDateFormat.Items.Add(new myComboBoxItem((uint)DateFormatType.LOCAL_FORMAT_L, getDateFormatString((uint)DateFormatType.LOCAL_FORMAT_L, d_item)));
			comboFolderDateFormat.Items.Add(new myComboBoxItem((uint)DateFormatType.LOCAL_FORMAT, getDateFormatString((uint)DateFormatType.LOCAL_FORMAT, d_item)));
			comboFolderDateFormat.SelectedIndex = d_select;
		}

		// データのロード
		private void load() {

			/*****  基本設定タブ  *****/

			// 保存先フォルダ
			textSaveFolder.Text = checkSaveFolderSetting();
			// Resetting Modified means btnOK_Click skips folder validation unless the user changes
			// the path.
			textSaveFolder.Modified = false;

			// 撮影後実行アクション
			radioLaunchActionMain.Checked		= AppSettings.Default.LaunchActionMainMenu;
			radioLaunchActionSelectDownload.Checked	= AppSettings.Default.LaunchActionSelectDownload;
			radioLaunchActionCapture.Checked	= AppSettings.Default.LaunchActionCapture;
			radioLaunchActionDownload.Checked	= AppSettings.Default.LaunchActionDownload;

			// 静止画撮影直後に画像ダイアログを起動
			checkAutoLaunchQuickPreview.Checked = AppSettings.Default.AutoLaunchQuickPreview;

			// 静止画撮影時はPCに自動でダウンロードする
			checkSubFolderDownload.Checked = AppSettings.Default.SubFolderDownload;



			/*****  フォルダ名タブ  *****/

			// フォルダ名標準表示 1,2,3
			folderNameDlg.setRule(1, AppSettings.Default.FolderCustomize1);
			folderNameDlg.setRule(2, AppSettings.Default.FolderCustomize2);
			folderNameDlg.setRule(3, AppSettings.Default.FolderCustomize3);
			folderCustomize1 = AppSettings.Default.FolderCustomize1;
			folderCustomize2 = AppSettings.Default.FolderCustomize2;
			folderCustomize3 = AppSettings.Default.FolderCustomize3;

			// listIndex counts every sample, empty ones included, while Items.Add returns the
			// combo position; indexFolderCustomize records one against the other.
			int listIndex = 0;
			comboFolderCustomize.Items.Clear();
			foreach(String sample in folderNameDlg.getText()) {
				if (false == string.IsNullOrEmpty(sample)) {
					indexFolderCustomize[ comboFolderCustomize.Items.Add(sample) ] = listIndex;
				}
				listIndex++;
			}

			// フォルダ名入力タイプ        ※listIndexは count+1 数えられているので、リストから外す場合は -1 しなければならない
			int selectIndex = AppSettings.Default.FolderCustomizeSelectedIndex2;
			// A value of -1 means only the older setting exists. Its positions above 2 are shifted
			// by one, so an old index of 3 becomes 4 in the current list.
			if (selectIndex == -1) {		// 旧データ互換
				selectIndex = AppSettings.Default.FolderCustomizeSelectedIndex;
				if (selectIndex > 2) selectIndex++;
			}
			comboFolderCustomize.SelectedIndex = selectIndex;



			/*****  ファイル名タブ  *****/

			// ファイル名カスタマイズ表示 1,2,3
			fileNameDlg.setRule(1, AppSettings.Default.FileCustomize1);
			fileNameDlg.setRule(2, AppSettings.Default.FileCustomize2);
			fileNameDlg.setRule(3, AppSettings.Default.FileCustomize3);
			fileCustomize1 = AppSettings.Default.FileCustomize1;
			fileCustomize2 = AppSettings.Default.FileCustomize2;
			fileCustomize3 = AppSettings.Default.FileCustomize3;

			// フォルダ名用・区切り文字の選択肢の初期化
			comboFolderSeparator.Items.Clear();
			// The stored separator is later used directly as the list position, so the order of
			// these items must match the stored values.
			comboFolderSeparator.Items.Add(new myComboBoxItem((uint)SeparatorType.UNDERBAR,	RenameResouce.SeparatorUnderBar));
			comboFolderSeparator.Items.Add(new myComboBoxItem((uint)SeparatorType.HYPHEN,		RenameResouce.SeparatorHyphen));
			comboFolderSeparator.Items.Add(new myComboBoxItem((uint)SeparatorType.NONE,			RenameResouce.SeparatorNone));
			// 保存されていた値を選択状態にする
			comboFolderSeparator.SelectedIndex		= (int)AppSettings.Default.FolderNameSeparator;
			// 値をバックアップしておく
			backupFolderSeparator = AppSettings.Default.FolderNameSeparator;

			// フォルダ名用・日付順の選択肢の初期化
			comboFolderDateOrder.Items.Clear();
			comboFolderDateOrder.Items.Add(new myComboBoxItem((uint)DateOrderType.YEAR_MONTH_DAY, RenameResouce.DateOrderYMD));
			comboFolderDateOrder.Items.Add(new myComboBoxItem((uint)DateOrderType.MONTH_DAY_YEAR, RenameResouce.DateOrderMDY));
			comboFolderDateOrder.Items.Add(new myComboBoxItem((uint)DateOrderType.DAY_MONTH_YEAR, RenameResouce.DateOrderDMY));
			// 保存されていた値を選択状態にする
			comboFolderDateOrder.SelectedIndex		= (int)AppSettings.Default.FolderDateOrder;
			// 値をバックアップしておく
			backupFolderOrder = AppSettings.Default.FolderDateOrder;

			// ファイル名標準表示
			listIndex = 0;
			comboFileCustomize.Items.Clear();
			// Stays 0 when no non-empty sample has the stored FileCustomizeIndex; otherwise it is
			// set to the combo position that the matching sample is about to take.
			int selectIndex4File = 0;
			foreach(String sample in fileNameDlg.getText()) {
				if (false == string.IsNullOrEmpty(sample)) {
					if (listIndex == AppSettings.Default.FileCustomizeIndex) {
						selectIndex4File = comboFileCustomize.Items.Count;
					}
					indexFileCustomize[ comboFileCustomize.Items.Add(sample) ] = listIndex; 
				}
				listIndex++;
			}

			comboFileCustomize.SelectedIndex = selectIndex4File;

			// ファイル名接頭文字列
			textFileNamePrefix.Text = AppSettings.Default.FileNamePrefix;

			// ファイル名連番桁数
			textFileNameFigure.Text = AppSettings.Default.FileNameFigure.ToString();

			// ファイル名連番
			textFileNameNumber.Text = AppSettings.Default.FileNameNumber.ToString();

			// ファイル名用・区切り文字の選択肢の初期化
			comboFileSeparator.Items.Clear();
			comboFileSeparator.Items.Add(new myComboBoxItem((uint)SeparatorType.UNDERBAR,	RenameResouce.SeparatorUnderBar));
			comboFileSeparator.Items.Add(new myComboBoxItem((uint)SeparatorType.HYPHEN,		RenameResouce.SeparatorHyphen));
			comboFileSeparator.Items.Add(new myComboBoxItem((uint)SeparatorType.NONE,		RenameResouce.SeparatorNone));
			// 保存されていた値を選択状態にする
			comboFileSeparator.SelectedIndex	= (int)AppSettings.Default.FileNameSeparator;
			backupFileSeparator = AppSettings.Default.FileNameSeparator;

			// ファイル名用・日付順の選択肢の初期化
			comboFileDateOrder.Items.Clear();
			comboFileDateOrder.Items.Add(new myComboBoxItem((uint)DateOrderType.YEAR_MONTH_DAY, RenameResouce.DateOrderYMD));
			comboFileDateOrder.Items.Add(new myComboBoxItem((uint)DateOrderType.MONTH_DAY_YEAR, RenameResouce.DateOrderMDY));
			comboFileDateOrder.Items.Add(new myComboBoxItem((uint)DateOrderType.DAY_MONTH_YEAR, RenameResouce.DateOrderDMY));
			// 保存されていた値を選択状態にする
			comboFileDateOrder.SelectedIndex	= (int)AppSettings.Default.FileDateOrder;
			// 値をバックアップしておく
			backupFileOrder = AppSettings.Default.FileDateOrder;

			// 日付書式項目を設定する
			updateDateFormat();

			// フォルダ名、ファイル名用・日付表示形式を選択状態にする
			comboFolderDateFormat.SelectedIndex = (int)AppSettings.Default.FolderDateFormat;
			// The stored format values are used as positions in the lists updateDateFormat() just
			// filled, so that call must come first.
			comboFileDateFormat.SelectedIndex = (int)AppSettings.Default.FileDateFormat;
			// 値をバックアップしておく
			backupFolderFormat = AppSettings.Default.FolderDateFormat;
			backupFileFormat   = AppSettings.Default.FileDateFormat;



			/*****  リモート撮影支援タブ  *****/

			// 画像を180度回転
			checkBoxRotate.Checked = AppSettings.Default.Rotate;

			// マウスホイールによる時間設定値変更を無効化
			checkBoxMouseWheelInhibit.Checked = !AppSettings.Default.MouseWheelInhibit;

			// カメラのライブ画像の表示状態により、ライブ画像の表示停止開始を行う
			checkSyncLVStart.Checked = AppSettings.Default.IsSyncWithStartOfCameraLV;
			// カメラのライブ画像をPC表示時に一時停止する
			checkSyncLVEnd.Checked = AppSettings.Default.IsSyncWithEndOfCameraLV;

			// カメラ背面液晶ON状態と同期してライブビューを開始
			checkBoxLV_TFT_ON.Checked = AppSettings.Default.IsSyncLvStartOnCameraTFT;

			/*****  リンクソフト  *****/
			// リンクソフトの選択状態
			comboLinkedApplication.Items.Clear();
			// The custom application gets an entry only when its file exists, so indexOther can
			// remain -1. The order here matches the list rebuilt in btnOpenLinkedApp_Click.
			indexDPP   = comboLinkedApplication.Items.Add("Digital Photo Professional 4");		// アプリケーション名は翻訳不要
			if ((AppSettings.Default.LinkedApp != string.Empty) && (System.IO.File.Exists(AppSettings.Default.LinkedApp))) {
			indexOther = comboLinkedApplication.Items.Add(System.IO.Path.GetFileName(AppSettings.Default.LinkedApp));
			}
			indexVR    = comboLinkedApplication.Items.Add("EOS VR Utility");
			indexNA    = comboLinkedApplication.Items.Add(StringTable.STR_NO_LINKEDAPP);
			// 保存された値に合わせて初期化しなおす
			checkSelectLinkedApp();
			// The flags are applied in this order, so if several are true the later one wins. The
			// custom entry is selected only if it was added.
			if (AppSettings.Default.IsLinkedAppDPP) {
			comboLinkedApplication.SelectedIndex = indexDPP;
			}
			if (AppSettings.Default.IsLinkedAppVR) {
			comboLinkedApplication.SelectedIndex = indexVR;
			}
			if (AppSettings.Default.IsLinkedAppNA) {
			comboLinkedApplication.SelectedIndex = indexNA;
			}
			if ((AppSettings.Default.IsLinkedAppOther) && (-1 != indexOther)) {
			comboLinkedApplication.SelectedIndex = indexOther;
			}

			// The dialog keeps its own copy of the application path and notify flags; save() reads
			// them back from it.
			linkedAppDlg.LinkedApplicationName = AppSettings.Default.LinkedApp;
			linkedAppDlg.CheckJPEG = AppSettings.Default.NotifyJPG;
			linkedAppDlg.CheckCRW = AppSettings.Default.NotifyCRW;
			linkedAppDlg.CheckCR2 = AppSettings.Default.NotifyCR2;
			linkedAppDlg.CheckCR3 = AppSettings.Default.NotifyCR3;
			linkedAppDlg.CheckTIF = AppSettings.Default.NotifyTIF;

			// Persists any correction made by checkSaveFolderSetting and checkSelectLinkedApp
			// during this load.
			AppSettings.Default.Save();



			/*****  時刻設定警告タブ  *****/

			// 通知の方法
			radioWarning.Checked = AppSettings.Default.TimeWarning;
			radioSyncPC.Checked = AppSettings.Default.TimeSyncPC;
			radioNone.Checked = AppSettings.Default.TimeNone;

			// 警告の基準時間差
			textMinute.Text = AppSettings.Default.TimeWarningTimeLag.ToString();

			// 警告
			textMinute.TabStop = radioWarning.Checked;
			// The minute box is usable only in warning mode; radioWarning_CheckedChanged keeps
			// this in step afterwards.
			textMinute.Enabled = radioWarning.Checked;



			/*****  その他  *****/
			checkDevHDRAlwaysOn.Checked = AppSettings.Default.DebugHDRAlwaysON;
		}

		// データのセーブ
		private void save() {
			// 保存先フォルダ		SaveFolder は直接設定済み

			/*****  基本設定タブ  *****/

			// 撮影後実行アクション
			AppSettings.Default.LaunchActionMainMenu		= radioLaunchActionMain.Checked;
			// Each launch-action flag is stored separately from its radio button, so exactly one
			// is true when one button is checked.
			AppSettings.Default.LaunchActionSelectDownload	= radioLaunchActionSelectDownload.Checked;
			AppSettings.Default.LaunchActionCapture			= radioLaunchActionCapture.Checked;
			AppSettings.Default.LaunchActionDownload		= radioLaunchActionDownload.Checked;

			// 静止画撮影直後に画像ダイアログを起動
			AppSettings.Default.AutoLaunchQuickPreview = checkAutoLaunchQuickPreview.Checked;

			// 保存先フォルダ：スプレッド表示正常化のため、必ず OK ボタンの内容で更新しなければならない
			AppSettings.Default.SaveFolder = textSaveFolder.Text;

			// 静止画撮影時はPCに自動でダウンロードする
			AppSettings.Default.SubFolderDownload = checkSubFolderDownload.Checked;



			/*****  フォルダ名タブ  *****/

			// フォルダ名標準表示 1,2,3
			AppSettings.Default.FolderCustomize1 = folderCustomize1;
			AppSettings.Default.FolderCustomize2 = folderCustomize2;
			AppSettings.Default.FolderCustomize3 = folderCustomize3;

			// フォルダ名入力タイプ          ※listIndexは count+1 数えられているので、リストから外す場合は -1 しなければならない
			AppSettings.Default.FolderCustomizeSelectedIndex2 = comboFolderCustomize.SelectedIndex;
			// Two values are stored: the combo position for reloading the selection and the source
			// rule position for the naming code.
			AppSettings.Default.FolderCustomizeIndex = indexFolderCustomize[ comboFolderCustomize.SelectedIndex ];

			// ファイル名標準表示 1,2,3
			AppSettings.Default.FileCustomize1 = fileCustomize1;
			AppSettings.Default.FileCustomize2 = fileCustomize2;
			AppSettings.Default.FileCustomize3 = fileCustomize3;

			// フォルダ名用・区切り文字
			AppSettings.Default.FolderNameSeparator = ((myComboBoxItem)comboFolderSeparator.SelectedItem).Id;
			RenamingService.FolderSeparator			= ((myComboBoxItem)comboFolderSeparator.SelectedItem).Id;

			// フォルダ名用・日付順
			AppSettings.Default.FolderDateOrder		= ((myComboBoxItem)comboFolderDateOrder.SelectedItem).Id;

			// フォルダ名用・日付表示形式
			AppSettings.Default.FolderDateFormat	= ((myComboBoxItem)comboFolderDateFormat.SelectedItem).Id;

			// ファイル名用・ファイル名標準表示
			AppSettings.Default.FileCustomizeIndex = indexFileCustomize[ comboFileCustomize.SelectedIndex ];

			// ファイル名接頭文字列
			AppSettings.Default.FileNamePrefix = textFileNamePrefix.Text;

			// ファイル名連番桁数
			AppSettings.Default.FileNameFigure = Int32.Parse(textFileNameFigure.Text);

			// ファイル名連番
			AppSettings.Default.FileNameNumber = Int32.Parse(textFileNameNumber.Text);

			// ファイル名用・区切り文字
			AppSettings.Default.FileNameSeparator	= ((myComboBoxItem)comboFileSeparator.SelectedItem).Id;
			RenamingService.FileSeparator			= ((myComboBoxItem)comboFileSeparator.SelectedItem).Id;

			// ファイル名用・日付順
			AppSettings.Default.FileDateOrder		= ((myComboBoxItem)comboFileDateOrder.SelectedItem).Id;

			// ファイル名用・日付表示形式
			AppSettings.Default.FileDateFormat		= ((myComboBoxItem)comboFileDateFormat.SelectedItem).Id;

			/*****  リモート撮影支援タブ  *****/

			// 画像を180度回転
			AppSettings.Default.Rotate = checkBoxRotate.Checked;

			// マウスホイールによる時間設定値変更を無効化
			AppSettings.Default.MouseWheelInhibit = !checkBoxMouseWheelInhibit.Checked;

			// カメラのライブ画像の表示状態により、ライブ画像の表示停止開始を行う
			AppSettings.Default.IsSyncWithStartOfCameraLV = checkSyncLVStart.Checked;
			// カメラのライブ画像をPC表示時に一時停止する
			AppSettings.Default.IsSyncWithEndOfCameraLV = checkSyncLVEnd.Checked;

			// カメラ背面液晶ON状態と同期してライブビューを開始
			AppSettings.Default.IsSyncLvStartOnCameraTFT = checkBoxLV_TFT_ON.Checked;


			/*****  リンクソフトタブ  *****/
			// リンクソフトの選択状態
			AppSettings.Default.IsLinkedAppDPP = (comboLinkedApplication.SelectedIndex == indexDPP);
			AppSettings.Default.IsLinkedAppNA = (comboLinkedApplication.SelectedIndex == indexNA);
			AppSettings.Default.IsLinkedAppOther = (comboLinkedApplication.SelectedIndex == indexOther);
			AppSettings.Default.IsLinkedAppVR = (comboLinkedApplication.SelectedIndex == indexVR);

			AppSettings.Default.LinkedApp = linkedAppDlg.LinkedApplicationName;
			AppSettings.Default.NotifyJPG = linkedAppDlg.CheckJPEG;
			AppSettings.Default.NotifyCRW = linkedAppDlg.CheckCRW;
			AppSettings.Default.NotifyCR2 = linkedAppDlg.CheckCR2;
			AppSettings.Default.NotifyCR3 = linkedAppDlg.CheckCR3;
			AppSettings.Default.NotifyTIF = linkedAppDlg.CheckTIF;


			/*****  時刻設定警告タブ  *****/

			// 通知の方法
			AppSettings.Default.TimeWarning = radioWarning.Checked;
			AppSettings.Default.TimeSyncPC = radioSyncPC.Checked;
			AppSettings.Default.TimeNone = radioNone.Checked;

			// 警告の基準時間差
			AppSettings.Default.TimeWarningTimeLag = Int32.Parse(textMinute.Text);


			/*****  その他  *****/
			AppSettings.Default.DebugHDRAlwaysON = checkDevHDRAlwaysOn.Checked;


			/*****  各パラメータの設定完了  *****/
			AppSettings.Default.Save();
		}

		// 状態更新
		private void update() {
			// ダウンロード
			bool isEnable = true;
			// While NotifyDigitalPhotoProfessional.ConnectFlag is set, the sub-folder option is
			// disabled, and so is the folder rule combo. The combo also needs the sub-folder box
			// checked.
			if (NotifyDigitalPhotoProfessional.ConnectFlag) {
				isEnable = false;
			}
			checkSubFolderDownload.Enabled = isEnable;
			comboFolderCustomize.Enabled = isEnable && (checkSubFolderDownload.Checked);

			// ファイル保存の拡張表示
			folderDisplayPanel.Clear();
			String keyword = string.Empty;
			if (comboFolderCustomize.Enabled) {
				// The '|' characters in the displayed rule are removed before conversion. When the
				// combo is disabled, the keyword stays empty and the preview shows only the save
				// folder.
				keyword  = renameService.ConvertRule(comboFolderCustomize.Text.Replace("|", ""));
			}
			// The preview is cleared above and refilled every call, so it always reflects the
			// current folder text and rule.
			folderDisplayPanel.AddRange(RenameCountroller.GetFolderSample(textSaveFolder.Text, keyword));
			folderDisplayPanel.Invalidate();

			// フォルダ名入力用ツールチップの表示・更新
			comboFolderCustomizeToolTip.SetToolTip(comboFolderCustomize, comboFolderCustomize.Text);

			// ファイル名「サンプル」
			label8.Visible = (comboFileCustomize.SelectedIndex != 0);
			// The sample labels are hidden for the first rule. updateFileSample() shows them again
			// when another rule is chosen.
			label9.Visible = (comboFileCustomize.SelectedIndex != 0);
			label10.Visible = (comboFileCustomize.SelectedIndex != 0);

			// ファイル名カスタマイズ部分
			textFileNamePrefix.Enabled = renameService.HasPrefix(comboFileCustomize.Text);
			// The prefix and number boxes are enabled only when the selected rule text contains
			// the matching element.
			textFileNameFigure.Enabled = renameService.HasSequentialNumber(comboFileCustomize.Text);
			textFileNameNumber.Enabled = renameService.HasSequentialNumber(comboFileCustomize.Text);

			// ファイル名入力用ツールチップの表示・更新
			comboFileCustomizeToolTip.SetToolTip(comboFileCustomize, comboFileCustomize.Text);

			// リンクソフトの選択状態
			if ((false == NotifyImageBrowserEX.ConnectFlag) && (false == NotifyDigitalPhotoProfessional.ConnectFlag)) {
				// This method only enables these controls; it never disables them.
				comboLinkedApplication.Enabled = true;
				btnOpenLinkedApp.Enabled = true;
			}

		}

		/// <summary>
		/// Used by callers to open the dialog on a given tab; the Page values are tab positions.
		/// </summary>
		public Page TabPage {
			set { tabControl1.SelectedIndex = (int)value; }
		}

		// 保存先フォルダダイアログボタンをクリック
		private void btnSaveFolder_Click(object sender, EventArgs e) {
			// The browser reopens after each rejected path and starts from the last choice. The
			// loop ends on Cancel or on a path that checkSavePath accepts.
			CustomControl.FolderBrowser fb = new CustomControl.FolderBrowser();
			bool isValidPath = true;

			fb.SelectedPath = textSaveFolder.Text;		// 前回の選択状態
			while (true) {
				if (fb.ShowDialog() != DialogResult.OK) break;
				isValidPath = true;
				if (isValidPath) {
					isValidPath = checkSavePath(fb.SelectedPath);
					if (false == isValidPath) {
				MessageBox.Show (this, StringTable.MSG_INVALID_SAVE_PATH.Replace("\\n", "\n"), "EOS Utility");
					}
				}
				if (isValidPath) {
					// Modified is set so btnOK_Click validates the new path. The call that follows
					// only triggers update() to refresh the folder preview.
					textSaveFolder.Text = fb.SelectedPath;
					textSaveFolder.Modified = true;
					comboFolderCustomize_SelectedIndexChanged(this, EventArgs.Empty);
				}
			if (isValidPath) break;
			}
		}

		/// <summary>
		/// Removes trailing half-width and full-width spaces but keeps any '|' marks between them.
		/// For "abc |": index 4 is '|' and is kept, index 3 is a space and is removed, and index 2
		/// is 'c', which ends the scan with "abc|".
		/// </summary>
		private String lastSpaceCut(String rule) {
			String word = rule.Replace("|", "");
			if (word.Length > 0) {
				char lastChar = word[word.Length-1];				// 最後の一文字
				if ((lastChar == ' ') || (lastChar == '　')) {		// スペースが見つかったら
					// The scan runs from the end and stops at the first character that is neither
					// '|' nor a space. Index 0 is never examined.
					for (int i = rule.Length - 1; i > 0; i--) {		// 文字列末端から、最後の文字までを探索
						lastChar = rule[i];
						if ((lastChar != '|') && (lastChar != ' ') && (lastChar != '　')) break;
						if (lastChar != '|') {			// スペースなら、除去して探索
							rule = rule.Remove(i, 1);	// マルチバイト文字はそのまま置き換えて、不具合を解消する
						}
					}
				}
			}
			return rule;
		}

		// フォルダ名入力用ダイアログボタンをクリック
		private void btnFolderCustomize_Click(object sender, EventArgs e) {
			// The source position of the current selection decides which tab of the rule dialog
			// opens. It is also used below to find the same rule again after the list is rebuilt.
			int index = indexFolderCustomize[ comboFolderCustomize.SelectedIndex ];
			folderNameDlg.setRule(1, folderCustomize1);
			folderNameDlg.setRule(2, folderCustomize2);
			folderNameDlg.setRule(3, folderCustomize3);
			folderNameDlg.TabPageIndex = index;
			if (DialogResult.OK == folderNameDlg.ShowDialog()) {
				// Trailing spaces are cut from each edited rule before it is stored and fed back
				// into the dialog, so the rebuilt samples use the trimmed rules.
				folderCustomize1 = lastSpaceCut( folderNameDlg.getRule(1) );
				folderCustomize2 = lastSpaceCut( folderNameDlg.getRule(2) );
				folderCustomize3 = lastSpaceCut( folderNameDlg.getRule(3) );
				folderNameDlg.setRule(1, folderCustomize1);
				folderNameDlg.setRule(2, folderCustomize2);
				folderNameDlg.setRule(3, folderCustomize3);

				int listIndex = 0;
				comboFolderCustomize.Items.Clear();
				foreach(String sample in folderNameDlg.getText()) {
					if (false == string.IsNullOrEmpty(sample)) {
						indexFolderCustomize[ comboFolderCustomize.Items.Add(sample) ] = listIndex;
					}
					listIndex++;
				}

				// The new selection is the entry whose text equals the dialog's last displayed
				// sample. If that text is empty, it is the entry with the same source position as
				// before. If neither matches, position 0 is kept.
				String lastSample = folderNameDlg.getLastDispText();
				comboFolderCustomize.SelectedIndex = 0;
				for (int i = 0; i < comboFolderCustomize.Items.Count; i++) {
					if ((lastSample == (String)comboFolderCustomize.Items[i]) || ((lastSample == "") && (indexFolderCustomize[i] == index))) {
						comboFolderCustomize.SelectedIndex = i;
						break;
					}
				}
			}
		}

		// サブフォルダチェックボックスの変更
		private void checkSubFolder_CheckedChanged(object sender, EventArgs e) {
			update();
		}

		// ファイル名カスタマイズボタンをクリック
		private void btnFileNameCustomize_Click(object sender, EventArgs e) {
			int index = indexFileCustomize[ comboFileCustomize.SelectedIndex ];
			// The dialog receives the current number and digit count so its samples match the
			// boxes. Trailing spaces are not trimmed from file rules, unlike folder rules.
			fileNameDlg.SequentialNumber = Int32.Parse(textFileNameNumber.Text);
			fileNameDlg.FigureNumber = Int32.Parse(textFileNameFigure.Text);
			fileNameDlg.setRule(1, fileCustomize1);
			fileNameDlg.setRule(2, fileCustomize2);
			fileNameDlg.setRule(3, fileCustomize3);
			fileNameDlg.TabPageIndex = index;
			if (DialogResult.OK == fileNameDlg.ShowDialog()) {
				fileCustomize1 = fileNameDlg.getRule(1);
				fileCustomize2 = fileNameDlg.getRule(2);
				fileCustomize3 = fileNameDlg.getRule(3);

				comboFileCustomize.Items.Clear();

				int listIndex = 0;
				foreach(String sample in fileNameDlg.getText()) {
					if (false == string.IsNullOrEmpty(sample)) {
						indexFileCustomize[ comboFileCustomize.Items.Add(sample) ] = listIndex;
					}
					listIndex++;
				}

				// Selection is restored with the same matching rules as in
				// btnFolderCustomize_Click.
				String lastSample = fileNameDlg.getLastDispText();
				comboFileCustomize.SelectedIndex = 0;
				for (int i = 0; i < comboFileCustomize.Items.Count; i++) {
					if ((lastSample == (String)comboFileCustomize.Items[i]) || ((lastSample == "") && (indexFileCustomize[i] == index))) {
						comboFileCustomize.SelectedIndex = i;
						break;
					}
				}
			}
		}

		// ファイル名のカスタマイズ 入力
		private void textFileNamePrefix_TextChanged(object sender, EventArgs e) {
			// Catches characters that reach the box without KeyPress, for example by paste, and
			// rebuilds the text from the allowed characters only. Setting Text raises this handler
			// again on the cleaned value.
			if (!Regex.IsMatch(textFileNamePrefix.Text, @"^[^\\/:*<>|?\""]+$")) {
				MatchCollection mc = Regex.Matches(textFileNamePrefix.Text, @"[^\\/:*<>|?\""]");
				String s = String.Empty;
				foreach (Match m in mc) s += m.Value;
				textFileNamePrefix.Text = s;
			}

			// 先頭のスペースと'.'は不正
			if (textFileNamePrefix.Text.Length > 0) {
				// Only one leading space or dot is removed per pass. The assignment raises
				// TextChanged again, so a second one is handled on the next pass.
				String head = textFileNamePrefix.Text.Substring(0, 1);
				if (head == " " || head == ".") {
				MessageBox.Show(this, StringTable.MSG_FC_INVALIDNAME.Replace("\\n", "\n"), "EOS Utility");
					textFileNamePrefix.Text = textFileNamePrefix.Text.Substring(1);
				}
			}
			// Refreshes the sample so it shows the prefix as it now reads.
			comboFileCustomize_SelectedIndexChanged(this, EventArgs.Empty);
		}

		private void textFileNameFigure_Leave(object sender, EventArgs e) {
			updateFileName();
		}

		private void textFileNameFigure_KeyDown(object sender, KeyEventArgs e) {
			// Enter commits the digit count at once and is marked handled so the key goes no
			// further.
			if (e.KeyCode == Keys.Return) {
				updateFileName();
				e.Handled = true;
			}
		}

		private void textFileNameNumber_Leave(object sender, EventArgs e) {
			// An empty sequence number becomes "0" when focus leaves, because updateFileName()
			// does nothing while the box is empty.
			if (textFileNameNumber.Text == string.Empty) {
				textFileNameNumber.Text = "0";
			}
			updateFileName();
		}

		private void textFileNameNumber_TextChanged(object sender, EventArgs e) {
			updateFileName();
		}

		private void ViewFocus_KeyDown(object sender, KeyEventArgs e) {
			// Ctrl+Shift+D shows the hidden HDR option; nothing here hides it again.
			if (e.KeyCode == Keys.D && e.Control && e.Shift) {
				checkDevHDRAlwaysOn.Visible = true;
			}
		}

		private void updateFileName() {

			if (textFileNameNumber.Text == string.Empty) return;

			// ファイル名連番桁数
			int i=0;
			// An empty digit box counts as 0, which is outside 1 to 9. It is then replaced by the
			// stored digit count and a message is shown.
			if (textFileNameFigure.Text.Length != 0) {
			i = Int32.Parse(textFileNameFigure.Text);
			}
			if (i<1 || i>9) {	// 説明に合わせて 1-9 の指定に変えましたので、従来の 2-15 から桁詰めされる動作に変更しています
			textFileNameFigure.Text = AppSettings.Default.FileNameFigure.ToString();
			textFileNameFigure.SelectAll();
				MessageBox.Show(this, StringTable.MSG_INVALID_NUMBER_FIGURE.Replace("\\n", "\n"), "EOS Utility");
			}
			// ファイル名連番

			// 最大値以上の場合は、最大値に修正する
			int current = Int32.Parse(textFileNameNumber.Text);
			int max     = Int32.Parse(textFileNameFigure.Text);
			// The largest value for the digit count, clamped down if exceeded. With 3 digits,
			// maxNumber is 10^3 - 1 = 999, so an entry of 1500 becomes 999.
			int maxNumber = ((int)Math.Pow(10, max) - 1);
			if (current > maxNumber) {
				textFileNameNumber.Text = maxNumber.ToString();
			}

			// ファイル名連番桁数を連番の入力文字数に反映する
			textFileNameNumber.MaxLength = Int32.Parse(textFileNameFigure.Text);

			comboFileCustomize_SelectedIndexChanged(this, EventArgs.Empty);
		}

		// フォルダ名のテキストが使用できない文字を入力
		private void textFolderNamePrefix_KeyPress(object sender, KeyPressEventArgs e) {
			// Blocks characters that a folder path cannot contain. '/' is blocked only when it is
			// not the platform's directory separator; ':' and '\' stay allowed because a path
			// needs them.
			if (e.KeyChar == ','
					|| (e.KeyChar == '/' && e.KeyChar != Path.DirectorySeparatorChar)
					|| e.KeyChar == ';'
					|| e.KeyChar == '*'
					|| e.KeyChar == '<'
					|| e.KeyChar == '>'
					|| e.KeyChar == '|'
					|| e.KeyChar == '?'
					|| e.KeyChar == '\"'
				) {
				e.Handled = true;
			}
			// A backslash is refused when the text already ends with one. The check looks at the
			// end of the whole text, not at the caret.
			if (e.KeyChar == '\\') {
				Regex regEndRow = new Regex(@"\\$");
				Match mEndRow = regEndRow.Match(textSaveFolder.Text);
				if (mEndRow.Success) e.Handled = true;
			}
		}

		// 保存先フォルダのテキスト変更
		private void textSaveFolder_TextChanged(object sender, EventArgs e) {
			// Modified is captured first and put back in the else branch, so the clean-up
			// assignments below do not change whether btnOK_Click will validate the path.
			bool isModified = textSaveFolder.Modified;

			// Trim only touches the ends. A colon is kept because "C:\..." needs it, and a lone
			// colon is cleared below. '/' is stripped only where it is not the host's directory
			// separator (under Mono it is).
			String slash = (Path.DirectorySeparatorChar == '/') ? "" : "/";
			textSaveFolder.Text = textSaveFolder.Text.Trim(("," + slash + ";*<>|? ").ToCharArray());
			textSaveFolder.Text = lastSpaceCut( textSaveFolder.Text );

			if ((textSaveFolder.Text == ":") || (textSaveFolder.Text == "：")) {		// "　" を入れると空文字列とみなされ、C：は表示されなくなる
				textSaveFolder.Text = "";
			}

			// Unlike the prefix rule, ':', '\' and the host's separator are allowed here: this is a full path.
			// When an assignment above changes the text, this handler runs again on the result.
			if (!Regex.IsMatch(textSaveFolder.Text, @"^[^" + slash + @"*<>|?\""]+$")) {
				MatchCollection mc = Regex.Matches(textSaveFolder.Text, @"[^" + slash + @"*<>|?\""]");
				String s = String.Empty;
				foreach (Match m in mc) s += m.Value;
				textSaveFolder.Text = s.Trim();
				textSaveFolder.Modified = true;
			}
			else {
				// No forbidden character was found, so the text counts as user-modified only if it
				// did before. A stripped forbidden character always marks it modified.
				textSaveFolder.Modified = isModified;
			}

			// Runs on every change, so the folder preview follows typing, dropping and browsing.
			update();
		}

		// ドラッグ
		private void textSaveFolder_DragEnter(object sender, DragEventArgs e) {
			// Only file-system drops are accepted. Anything else leaves the effect unset, so the
			// drop is refused.
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void textSaveFolder_DragOver(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void textSaveFolder_DragDrop(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				// Only the first dropped item is used, and only when it is a directory. An equal
				// path changes nothing and leaves Modified as it was.
				if (Directory.Exists(files[0])) {
					if (textSaveFolder.Text.CompareTo(files[0]) != 0) {
						textSaveFolder.Text = files[0];
						textSaveFolder.Modified = true;
					}
				}
			}
		}

		// ファイル名カスタマイズのテキストが使用できない文字を入力
		private void textFileNamePrefix_KeyPress(object sender, KeyPressEventArgs e) {
			// Same forbidden set as the prefix TextChanged filter, which also handles pasted text.
			if (e.KeyChar == '\\'
					|| e.KeyChar == '/'
					|| e.KeyChar == ':'
					|| e.KeyChar == '*'
					|| e.KeyChar == '<'
					|| e.KeyChar == '>'
					|| e.KeyChar == '|'
					|| e.KeyChar == '?'
					|| e.KeyChar == '\"'
				) {
				e.Handled = true;
			}
		}

		private void textFileName_KeyPress(object sender, KeyPressEventArgs e) {
			// Shared by the digit-count and sequence-number boxes: only digits and Backspace get
			// through.
			if (e.KeyChar != '0'
					&& e.KeyChar != '1'
					&& e.KeyChar != '2'
					&& e.KeyChar != '3'
					&& e.KeyChar != '4'
					&& e.KeyChar != '5'
					&& e.KeyChar != '6'
					&& e.KeyChar != '7'
					&& e.KeyChar != '8'
					&& e.KeyChar != '9'
					&& e.KeyChar != (char)Keys.Back	// Backspace
				) {
				e.Handled = true;
			}
		}

		private void textFileName_Enter(object sender, EventArgs e) {
			((TextBox)sender).SelectAll();	// TextBoxに文字列全体をドラッグ
		}

		// リンクソフト 設定ボタン
		private void btnOpenLinkedApp_Click(object sender, EventArgs e) {
			// On OK the combo is rebuilt from scratch, because an entry for a custom application
			// has to be added or removed.
			if (DialogResult.OK == linkedAppDlg.ShowDialog()) {
				String temp = linkedAppDlg.LinkedApplicationName;
				// With no application chosen, the custom entry is left out, indexOther becomes -1,
				// and the "none" entry is selected.
				if ((null == temp) || (temp == string.Empty)) {
					// リストを使用しないに初期化し直し
					comboLinkedApplication.Items.Clear();
					indexDPP = comboLinkedApplication.Items.Add("Digital Photo Professional 4");		// アプリケーション名は翻訳不要
					indexVR  = comboLinkedApplication.Items.Add("EOS VR Utility");
					indexNA  = comboLinkedApplication.Items.Add(StringTable.STR_NO_LINKEDAPP);
					indexOther = -1;
					comboLinkedApplication.SelectedIndex = indexNA;
				}
				if ((null != temp) && (temp != string.Empty)) {
					// リストを再度のアプリケーションに初期化し直し
					comboLinkedApplication.Items.Clear();
					indexDPP   = comboLinkedApplication.Items.Add("Digital Photo Professional 4");	// アプリケーション名は翻訳不要
					// The custom entry is placed second, as in load(), and becomes the selection.
					indexOther = comboLinkedApplication.Items.Add(Path.GetFileName(temp));
					indexVR    = comboLinkedApplication.Items.Add("EOS VR Utility");
					indexNA    = comboLinkedApplication.Items.Add(StringTable.STR_NO_LINKEDAPP);
					comboLinkedApplication.SelectedIndex = indexOther;
				}
			}

		}

		private void comboLinkedApplication_SelectedIndexChanged(object sender, EventArgs e) {
			update();
		}

		private void radioButton6_CheckedChanged(object sender, EventArgs e) {
			update();
		}
		#endregion

		// 終了
		protected override void OnFormClosing(FormClosingEventArgs e) {
			base.OnFormClosing(e);

			// btnOK has DialogResult.OK, so the form starts closing right after btnOK_Click
			// returns. A failed check set this flag there; it cancels that one close and is then
			// reset.
			if (IsCloseCancel) {
				// 終了処理を中止する
				e.Cancel = true;
				IsCloseCancel = false;
			}
		}

		// フォルダに関するエラーメッセージを出力
		private void DispMsgCanNotCreateFolder() {
				// The path is replaced by My Pictures and marked modified, so the next OK
				// validates it again instead of saving an unchecked value.
				MessageBox.Show (this, StringTable.MSG_BAD_FOLDER_SELECTED.Replace("\\n", "\n"), "EOS Utility");
				IsCloseCancel = true;
				textSaveFolder.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
				textSaveFolder.Modified = true;
		}

		// ボリュームレベルでフォルダ作成の確認
		private bool IsAvailCreateFolder() {
			//ボリュームレベルルートでなければ、失敗する。
			//ボリュームレベルの存在確認
			bool volumeLebelExists = false;
			// Returns true as soon as the path begins with any logical drive root. The comparison
			// is an ordinary case-sensitive StartsWith.
			foreach (String volumeLebel in Directory.GetLogicalDrives()) {
				// GetLogicalDrives returns roots such as "D:\" ("/" and mount points under Mono), so
				// "D:\Photos" is matched through "D:\". A path without a drive letter, such as a
				// network share, finds no match.
				if (textSaveFolder.Text.StartsWith(volumeLebel)) {
					volumeLebelExists = true;
					break;
				}
			}
			return volumeLebelExists;
		}

		// OKボタン
		private void btnOK_Click(object sender, EventArgs e) {
			// Runs only when the path was changed. Each check that fails shows the message, keeps
			// the dialog open and returns before save(). For example, "C:\.photos" is rejected by
			// the "\." check.
			if (textSaveFolder.Modified) {
				//空テキストチェック
				if (textSaveFolder.Text == "") {
					DispMsgCanNotCreateFolder();
					return;
				}
				//隠しフォルダチェック
				if (textSaveFolder.Text.StartsWith(".")) {
					DispMsgCanNotCreateFolder();
					return;
				}
				//隠しフォルダチェック
				if (textSaveFolder.Text.EndsWith(".")) {
					DispMsgCanNotCreateFolder();
					return;
				}
				//隠しフォルダチェック
				if (textSaveFolder.Text.IndexOf("\\.") != -1) {
					DispMsgCanNotCreateFolder();
					return;
				}
				//余計なフォルダ定義を除く
				if (textSaveFolder.Text.IndexOf(".\\") != -1) {
					DispMsgCanNotCreateFolder();
					return;
				}
				//存在チェックとフォルダの作成処理
				if (File.Exists(textSaveFolder.Text) == false) {
					// A path that is not an existing file goes on to directory creation only if it
					// lies on a known drive root.
					if (IsAvailCreateFolder()) {
						//フォルダが存在せず入力したパスを作成可能
						try {
							// Directory.CreateDirectory also returns the DirectoryInfo for a
							// folder that already exists, so existing folders pass through here as
							// well. Any exception is handled like a failed creation.
							DirectoryInfo di = Directory.CreateDirectory(textSaveFolder.Text);
							if (di.Exists == false) {
								DispMsgCanNotCreateFolder();
								return;
							}
							// The text is replaced with the full path that was resolved, so save()
							// stores the normalised form.
							textSaveFolder.Text = di.FullName;	//Mac対策
						} catch {
							DispMsgCanNotCreateFolder();
							return;
						}
					}
					else {
						//フォルダが存在しない上に入力したパスも作成不能
						DispMsgCanNotCreateFolder();
						return;
					}
				}
			}
			// Reached when the path was not changed or when every check passed.
			save();
		}
		// ザブラウザ連携判定
		public bool isBrowsableZB(String directoryName) {
			// The path is split on the directory separator, and false is returned when its second
			// segment is DCIM in any letter case. "E:\DCIM\100" gives false; "C:\Photos" gives
			// true.
			String[] tree = directoryName.Split(Path.DirectorySeparatorChar);
			if ((1 < tree.Length) && (String.Compare(tree[1], "DCIM", true) == 0)) {
				return false;
			}
			return true;     // ZBで表示可能
		}
		// 保存先選択チェック
		public static bool checkSavePath(String directoryName) {
			// アクセスできないドライブはNG（Mac/en で / が入力できない対策、Win/ja でのboot=システム=c:\フォルダは入力、日本語パスの 参照はOK）
			try {
				// Accessibility is tested by making the folder the process's current directory.
				// This has a side effect: the current directory stays changed after a successful
				// check.
				Directory.SetCurrentDirectory(directoryName);
			} catch {
				return false;
			}
			// With null, GetDriveType examines the root of the current directory, which is the
			// folder set just above.
			int driveType = GetDriveType(null);	// 現在のカレントディレクトリのドライブタイプを取得
			// The uint comparison catches unknown drives and invalid roots. CD-ROM drives are
			// rejected too; removable, fixed, network and RAM disks pass.
			if (((uint)driveType <= (uint)DRIVE_NO_ROOT_DIR) || (driveType == DRIVE_CDROM)) {
				return false;
			}
			// システムフォルダの直接選択でないこと（C:# → OKボタン対策、Win/ja では 日本語パス参照OK）
			if (String.Compare(Path.GetPathRoot(directoryName), directoryName, true) != 0) {
				// A drive root such as "C:\" matches its own path root, so it skips this test. Any
				// deeper folder is rejected if it carries the System attribute.
				DirectoryInfo info = new DirectoryInfo(directoryName);
				if ((info.Attributes & FileAttributes.System) != 0) {
					return false;
				}
			}
			return true;
		}

		private void btnZbSelectAction_Click(object sender, EventArgs e) {
			NotifyImageBrowserEX.ActionDialog(this.Handle);
		}

		private void comboFolderCustomize_SelectedIndexChanged(object sender, EventArgs e) {
			update();
		}

		// ファイル名サンプルの表示
		private void updateFileSample() {
			// ユーザ入力プレフィックスを退避しサンプル用プレフィックスを登録
			String prefix = RenamingService.UserPrefix;
			// The static prefix is swapped for the unsaved text so the sample reflects the text
			// box, and the old value is restored afterwards. Any exception in between would leave
			// it swapped; comboFileCustomize_SelectedIndexChanged catches such exceptions.
			RenamingService.UserPrefix = textFileNamePrefix.Text;

			// 連番桁数と連番の数値が異常な場合は、サンプルの更新を行わない
			if ((textFileNameFigure.Text != "") && (textFileNameNumber.Text != "")) {
				// Skipped while either number box is empty, so a half-typed value keeps the
				// previous sample.
				label9.Text = RenameCountroller.GetFileSample(renameService.ConvertRule(comboFileCustomize.Text), Int32.Parse(textFileNameFigure.Text), Int32.Parse(textFileNameNumber.Text));
			}

			// 保存した元のユーザ入力プレフィックスに戻す
			RenamingService.UserPrefix = prefix;

			// 一時的に非表示とする処置を撤回
			label8.Show();
			label9.Show();
			label10.Show();
		}

		private void comboFileCustomize_SelectedIndexChanged(object sender, EventArgs e) {
			// Any exception from building the sample is ignored so that update() still runs and
			// the enabled states stay current.
			try {
				if (comboFileCustomize.SelectedIndex != 0) {			// ファイル名選択肢の数値連番のみは、動的変化しないので選択部分は非表示としている
					updateFileSample();
				}
			} catch {
				// nop
			}
			update();
		}

		/// <summary>
		/// The version dialog is shown modally and disposed once it closes.
		/// </summary>
		private void btnVersion_Click(object sender, EventArgs e) {
			VersionDialog dialog = new VersionDialog();
			dialog.ShowDialog();
			dialog.Dispose();
		}

		// shutDownイベントハンドラ
		private void shutDownEventHandler( object sender, EventArgs e) {
			// Camera events may come from another thread. The call is reposted to the UI thread
			// before the title is changed.
			if (this.InvokeRequired == true) {
			this.BeginInvoke(new EventHandler(shutDownEventHandler), new object[]{sender, e});
			return;
			}
			this.Text = StringTable.STR_DEVICE_DISCONNECTED;
		}

		// 0xC1 エラーイベント時のハンドラ
		private void errorEventHandler(object sender, ErrorEventArgs e) {
			if (this.InvokeRequired == true) {
			this.BeginInvoke(new ErrorEventHandler(errorEventHandler), new object[]{sender, e});
			return;
			}
			// Only this error code is handled, and it is treated like a shutdown; other codes are
			// ignored.
			if (e.ErrorCode == 0xC1u) {
				shutDownEventHandler(sender, e);
			}
		}

		private void radioWarning_CheckedChanged(object sender, EventArgs e) {
			// Keeps the minute box usable and reachable by Tab only while warning mode is chosen.
			textMinute.TabStop = radioWarning.Checked;
			textMinute.Enabled = radioWarning.Checked;
		}

		private void textMinute_TextChanged(object sender, EventArgs e) {
			// An emptied box becomes "1". The value is then clamped to 1 to 60, so "0" becomes "1"
			// and "75" becomes "60". Each assignment raises this handler again on the corrected
			// text.
			if (((TextBox)sender).Text == string.Empty) {
				((TextBox)sender).Text = "1";
			}
			if (((TextBox)sender).Text != string.Empty) {
				// Only digits can be typed, but Convert.ToInt32 can still throw on a value too
				// large for an int.
				int min = Convert.ToInt32(((TextBox)sender).Text);
				if (min == 0) min = 1;
				if (min > 60) min = 60;
				((TextBox)sender).Text = min.ToString();
			}
		}

		private void textMinute_KeyPress(object sender, KeyPressEventArgs e) {
			// Accepts digits and Backspace (0x08) only; other keys are marked handled and dropped.
			if (e.KeyChar >= '0' && e.KeyChar <= '9') {
				// nop
			}
			else {
				if (e.KeyChar != 0x08) {
					// 数値とBackspace以外は受け付けない
					e.Handled = true;
				}
			}
		}

		private void button1_Click(object sender, EventArgs e) {
			// A new connector is created for each click and its Setup is called; nothing from it
			// is kept by the dialog.
			SurveyConnector connector = new SurveyConnector();
			connector.Setup();
		}
	}
}
