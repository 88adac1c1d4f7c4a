/*
 * Watches a folder for files with the wanted extensions and reports each one through the Detected
 * event. Start attaches handlers to a FileSystemWatcher according to watchMode, enables it, then
 * reports every matching file already present through ExistFilesDetect. Stop disables the watcher
 * and detaches the same handlers. OnChanged reports created files whose extension matches. When
 * subdirectories are included, it also rescans new or changed folders so their files are reported.
 * changedFolders and changedFolderIndex are shared by those branches and reset on each Start.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BellaLin
{
	internal class FolderWatcherService
	{
		FileSystemWatcher watcher;	//	フォルダーを監視する .net Framework
		/// <summary>
		/// Entries are compared with Path.GetExtension results, so they must include the leading
		/// dot, e.g. ".TXT".
		/// </summary>
		string[] targetExtensions;	//	検知ファイルの形式を限定する
		/// <summary>
		/// Only the Changed, Created, Deleted and Renamed bits decide which handlers Start
		/// attaches.
		/// </summary>
		WatchModeType watchMode = WatchModeType.Existed | WatchModeType.Changed | WatchModeType.Created;

		List<string> changedFolders;
		/// <summary>
		/// Holds positions in changedFolders of folders that already had a matching file reported.
		/// </summary>
		List<int> changedFolderIndex;
		
	//	Vista以降はChangedで一定の時間間隔で次々と発生させないと1度に全てのファイルが指定できない
		bool isVista;
		
		[Flags]
			public enum WatchModeType {
			Non    = 0x00,
			Existed = 0x01,
			Changed = 0x02,
			Created = 0x04,
			Deleted = 0x08,
			Renamed = 0x10,
			All    = Existed | Changed | Created | Deleted | Renamed
		}
		
		/// <summary>
		/// 外部プログラムにイベントを知らせる
		/// </summary>
		public event FileDetectedEventHandler Detected;
		
		/// <summary>
		/// フォルダーの監視中は真
		/// </summary>
		public bool IsWorking {
			get { return watcher.EnableRaisingEvents; }
		}
		
		/// <summary>
		/// 検知する拡張子
		/// </summary>
		/// <value>大文字の拡張子配列</value>
		public string[] TargetExtensions {
			get { return targetExtensions; }
			set { targetExtensions = value; }
		}
		
		/// <summary>
		/// FolderWatcherService のインスタンスを初期化します。
		/// </summary>
		public FolderWatcherService()
		{
			watcher = new FileSystemWatcher();
			// Matches these three names exactly; any other name leaves isVista false.
			isVista = (DeviceHelper.WindowsName == "Windows Vista") |
							(DeviceHelper.WindowsName == "Windows 7") |
							(DeviceHelper.WindowsName == "Windows 8");
		}
		
		/// <summary>
		/// 既存のファイルのリスト取得する
		/// <para>拡張子による限定はかける</para>
		/// </summary>
		/// <param name="path">対象ディレクトリ</param>
		/// <param name="list">ファイル名リスト</param>
		/// <returns>リスト内のファイル数</returns>
		public int ExistFiles(string path, ref List<string> list)
		{
			// Any exception, such as a missing or unreadable directory, is swallowed, and the
			// count gathered so far is returned.
			try
			{
				DirectoryInfo di = new DirectoryInfo(path);
				List<string> sl = new List<string>();
				foreach (FileInfo fi in di.GetFiles()) {
					if (isTargetExtension(fi.FullName)) {
						sl.Add(fi.FullName);
					}
				}
				// Each folder's own files are sorted and added before its subfolders are visited,
				// so the order is depth-first: a/1, a/2, then a/sub/1.
				sl.Sort(nameSorter);
				foreach (string file in sl) {
					list.Add(file);
				}
				if (IncludeSubdirectories)
				{
					foreach (DirectoryInfo subDir in di.GetDirectories())
					{
						ExistFiles(subDir.FullName, ref list);
					}
				}
			}
			catch
			{
				
			}
			
			// This counts the whole list, including any entries the caller put in before the call.
			return list.Count;
		}
		
		int nameSorter(string a, string b)
		{
			return a.CompareTo(b);
		}
		
		/// <summary>
		/// マイコンで開く対象を示す拡張子か
		/// </summary>
		/// <param name="fullPath">ファイルのパス名</param>
		/// <returns></returns>
		bool isTargetExtension(string fullPath)
		{
			string extension = Path.GetExtension(fullPath).ToUpper();
			foreach (string s in targetExtensions)
			{
				// This comparison is case-sensitive, which is why the extension is upper-cased
				// first and why targets must be upper case.
				if (0 == String.Compare(s, extension)) return true;
			}
			return false;
		}
	
		/// <summary>
		/// 特定フォルダーの監視を開始する
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public bool Start(string path)
		{
			// Calling Start again while running returns false and does not change the path or
			// attach handlers twice.
			if (watcher.EnableRaisingEvents) return false;
			watcher.Path = path;
			watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName
			| NotifyFilters.LastWrite | NotifyFilters.LastAccess;
			watcher.Filter = "";
			changedFolders = new List<string>();
			changedFolderIndex = new List<int>();
			if ((watchMode & WatchModeType.Changed) != 0) watcher.Changed += new FileSystemEventHandler(OnChanged);
			if ((watchMode & WatchModeType.Created) != 0) watcher.Created += new FileSystemEventHandler(OnChanged);
			if ((watchMode & WatchModeType.Deleted) != 0) watcher.Deleted += new FileSystemEventHandler(OnChanged);
			if ((watchMode & WatchModeType.Renamed) != 0) watcher.Renamed += new RenamedEventHandler(OnRenamed);
			watcher.EnableRaisingEvents = true;
			// Events are already enabled at this point, so a file created during the scan may be
			// reported both by the watcher and by the scan.
			ExistFilesDetect(path);
			return true;
		}
		
		/// <summary>
		/// ファイルの監視を中断する
		/// </summary>
		public void Stop()
		{
			watcher.EnableRaisingEvents = false;
			// A new delegate for the same method and instance compares equal, so -= removes the
			// handler that Start added.
			if((watchMode & WatchModeType.Changed) != 0) watcher.Changed -= new FileSystemEventHandler(OnChanged);
			if ((watchMode & WatchModeType.Created) != 0) watcher.Created -= new FileSystemEventHandler(OnChanged);
			if ((watchMode & WatchModeType.Deleted) != 0) watcher.Deleted -= new FileSystemEventHandler(OnChanged);
			if ((watchMode & WatchModeType.Renamed) != 0) watcher.Renamed -= new RenamedEventHandler(OnRenamed);
		}
		
		/// <summary>
		/// 真（サブフォルダー内を対象）
		/// </summary>
		public bool IncludeSubdirectories {
			get { return watcher.IncludeSubdirectories; }
			set { watcher.IncludeSubdirectories = value; }
		}
		
		/// <summary>
		/// ファイル更新イベントを受け取り、呼び出し者に渡す
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		private void OnChanged(object source, FileSystemEventArgs e)
		{
			switch (e.ChangeType)
			{
				case WatcherChangeTypes.Changed:
					// Applies only to a directory listed in changedFolders. If no file was
					// reported for it, it is rescanned when subdirectories are on; otherwise its
					// mark is cleared. In both cases the folder is dropped from the list.
					if (Directory.Exists(e.FullPath))
					{
						int index = changedFolders.IndexOf(e.FullPath);
						if (index != -1)
						{
							int pos = changedFolderIndex.IndexOf(index);
							if (pos == -1) {
								if (IncludeSubdirectories) ExistFilesDetect(e.FullPath);
							} else {
								changedFolderIndex.Remove(index);
							}
							changedFolders.Remove(e.FullPath);
						}
					}
					break;
				case WatcherChangeTypes.Created:
					bool isDetected = false;
					foreach (string s in targetExtensions)
					{
						// This comparison ignores case, so a created ".jpg" matches the target
						// ".JPG".
						if (0 == String.Compare(s, Path.GetExtension(e.FullPath), true))
						{
							Detected(source, new FileDetectedEventArgs(e.ChangeType, e.FullPath, e.Name));
							isDetected = true;

							int i = changedFolders.IndexOf(Path.GetDirectoryName(e.FullPath));
							// Marks the parent folder, if it is listed, so that its later Changed
							// event clears the mark instead of rescanning.
							if (i != -1 && changedFolderIndex.IndexOf(i) == -1) changedFolderIndex.Add(i);
						}
					}
					if (!isDetected)
					{
						// The path is not a matching file. If it is a new directory and
						// subdirectories are on, its files are reported by the same scan Start
						// uses.
						if (!isVista) System.Threading.Thread.Sleep(500);
						if (IncludeSubdirectories && e.ChangeType == WatcherChangeTypes.Created && Directory.Exists(e.FullPath))
						{
							ExistFilesDetect(e.FullPath);
						}
					}
					break;
			}
		}
		
		/// <summary>
		/// ファイル名更新イベントを受け取る
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		public static void OnRenamed(object source, RenamedEventArgs e)
		{
		}
		
		/// <summary>
		/// フォルダー内のファイルについて、イベントを起こす
		/// </summary>
		/// <param name="folder"></param>
		void ExistFilesDetect(string folder)
		{
			List<string> list = new List<string>();
			if (ExistFiles(folder, ref list) != 0)
			{
				foreach (string s in list)
				{
					// Files that already exist are reported with ChangeType Created, the same as
					// files the watcher detects.
					Detected(this, new FileDetectedEventArgs(WatcherChangeTypes.Created, s, Path.GetFileName(s)));
				}
			}
		}
	}
	
	/// <summary>
	/// ファイル/フォルダーを検知した時に発生するイベント
	/// </summary>
	public class FileDetectedEventArgs : EventArgs
	{
		protected string fullPath;
		protected string name;
		protected WatcherChangeTypes changeType;
		/// <summary>
		/// イベントオブジェクトを作成
		/// </summary>
		/// <param name="type"></param>
		/// <param name="directory"></param>
		/// <param name="dirname"></param>
		public FileDetectedEventArgs(WatcherChangeTypes type, string directory, string dirname)
		{
			changeType = type;
			fullPath = directory;
			name = dirname;
		}
		
		/// <summary>
		/// 検知事由
		/// </summary>
		public WatcherChangeTypes ChangeType
		{
			get { return changeType; }
		}
		
		/// <summary>
		/// 対象ファイル名
		/// </summary>
		public string FullPath
		{
			get { return fullPath; }
		}
		
		/// <summary>
		/// 対象ファイル名（パスを含まない）
		/// </summary>
		public string Name
		{
			get { return name; }
		}
		
	}
}
