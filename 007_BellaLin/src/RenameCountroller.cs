/*
 * Moves each downloaded file to its final folder and name, using rules and counters held in a
 * RenamingService and reloaded from AppSettings whenever those settings are saved. Execute strips
 * a .TMP suffix and checks whether the file is a companion of the file handled just before it. A
 * companion reuses that file's destination name with its own extension. Any other file gets a new
 * path from the service, then a free name and a free-space check before the move. The fields carry
 * the previous file from one call to the next, and Reset starts a fresh sequence. Static helpers
 * build preview strings for the folder and file rules.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace BellaLin
{
	public class RenameCountroller
	{
		RenamingService renameService;
		/// <summary>
		/// Destination path from the last full rename; companions take their base name from it.
		/// </summary>
		string previousPath;
		/// <summary>
		/// Source name of that file with any .TMP removed; compared without regard to case.
		/// </summary>
		string previousOriginalName;
		string previousOriginalDirectoryName;
		/// <summary>
		/// Shooting time from the last GetRenamePath call, or DateTime.MinValue when there was
		/// none; companions reuse it.
		/// </summary>
		DateTime shootingDT;
		string folderRule;
		string nameRule;
		uint previousGroupID;
		/// <summary>
		/// The handler runs once directly so that the folder, counters and cached rules are set
		/// before any settings save.
		/// </summary>
		public RenameCountroller()
		{
			renameService = new RenamingService();
			this.Reset();

			AppSettings.Default.SettingsSaving += new System.Configuration.SettingsSavingEventHandler(appSettingSavingEventHandler);
			appSettingSavingEventHandler(AppSettings.Default, new System.ComponentModel.CancelEventArgs());
		}

		/// <summary>
		/// Clears the companion tracking except previousOriginalDirectoryName, so the next Execute
		/// cannot pair with an earlier file.
		/// </summary>
		public void Reset()
		{
			previousPath = string.Empty;
			previousOriginalName = string.Empty;
			previousGroupID = 0;
			shootingDT = DateTime.MinValue;
		}

		public void updataSeparator()
		{
			renameService.updateSeparator();
		}

        /// <summary>
        /// Walks FolderRuleList to position FolderCustomizeIndex and removes every '|', e.g. index
        /// 1 of {"A|B","C|D"} gives "CD". A negative index or one past the end gives "".
        /// </summary>
        public string GetFolderCustomizeSelectedRule()
        {
            int selectedIndex = AppSettings.Default.FolderCustomizeIndex;

            int i = 0;
            foreach (var rule in renameService.FolderRuleList)
            {
                if (selectedIndex == i)
                {
                    return rule.Replace("|", "");
                }
                i++;
            }
            return "";
        }

        public string GetFileCustomizeSelectedRule()
        {
            int selectedIndex = AppSettings.Default.FileCustomizeIndex;

            int i = 0;
            foreach (var rule in renameService.FileRuleList)
            {
                if (selectedIndex == i)
                {
                    return rule.Replace("|", "");
                }
                i++;
            }
            return "";
        }

		/// <summary>
		/// The first element is saveFolder, followed by one element per segment of the rendered
		/// rule, with '\' and '/' both treated as separators. A rendering of "a\b" yields
		/// {saveFolder, "a", "b"}, and an empty rule yields saveFolder alone.
		/// </summary>
		public static string[] GetFolderSample(string saveFolder, string folderRule)
		{
			List<string> list = new List<string>();
			if (folderRule.Length == 0)
			{
				list.Add(saveFolder);
			}
			else
			{
				string folderPath = new RenamingService.RenamingFolder { Rule = folderRule.Replace("|", "") }.ToString().Replace("\\", "/");
				list.Add(saveFolder);
				list.AddRange(folderPath.Split(new char[] { '/' }));
			}

			return list.ToArray();
		}

		public static string GetFileSample(string fileRule, int numFigure, int fileNum)
		{
			// Appending ".xxx" gives the preview a placeholder extension.
			return new RenamingService.RenamingFile { SequentialNumber = fileNum, FigureNumber = numFigure, Rule = fileRule.Replace("|", "") + ".xxx" }.ToString();
		}

		public string[] GetNowFolderSample(bool subfolder)
		{
			// While DppInterface.ConnectFlag is set, the preview never shows sub-folders.
			if (DppInterface.ConnectFlag)
			{
				subfolder = false;
			}
			return GetFolderSample(AppSettings.Default.SaveFolder, subfolder ? GetFolderCustomizeSelectedRule() : String.Empty);
		}

		public string GetNowFileSample()
		{
			return GetFileSample(GetFileCustomizeSelectedRule(), RenamingService.FileNameFigure, RenamingService.FileNameNumber);
		}

		/// <summary>
		/// Copies the save folder, counter, digit count and prefix into the service and re-reads
		/// both selected rules; Execute uses only these cached rules.
		/// </summary>
		void appSettingSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.SaveFolder = AppSettings.Default.SaveFolder;
			this.SequentialNumber = RenamingService.FileNameNumber;
			this.FigureNumber = RenamingService.FileNameFigure;
			RenamingService.UserPrefix = RenamingService.FileNamePrefix;

			this.folderRule = GetFolderCustomizeSelectedRule();
			this.nameRule = GetFileCustomizeSelectedRule();
		}

		public string SaveFolder
		{
			get { return renameService.DestinationFolder; }
			set { renameService.DestinationFolder = value; }
		}

        public string FolderText
		{
			// Execute overwrites RuleFolder and RuleName, so values set here last only until the
			// next Execute.
			set { renameService.RuleFolder = renameService.ConvertRule(value);}
		}

		public string FileText
		{
			set { renameService.RuleName = renameService.ConvertRule(value); }
		}

		public int SequentialNumber
		{
			get { return renameService.SequentialNumber; }
			set { renameService.SequentialNumber = value; }
		}

		public int FigureNumber
		{
			set { renameService.FigureNumber = value; }
		}

		/// <summary>
		/// Joins the parts with no separator, so folder "A" and name "B" give "AB.TMP"; an empty
		/// folder is replaced by the literal "100CANON".
		/// </summary>
		public static string GetTemporaryName(string folder, string name)
		{
			string temporaryFolder = folder;
			if (temporaryFolder.Length == 0)
			{
				temporaryFolder = "100CANON";
			}
			return temporaryFolder + name + ".TMP";
		}

		/// <summary>
		/// ReadOnly is cleared only around the time write, and the original attributes are put
		/// back, so the file keeps its flag.
		/// </summary>
		private void setCreationTime(string path, DateTime dt)
		{
            System.IO.FileAttributes attr = File.GetAttributes(path);
			bool isReadOnly = (attr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly;
			if (isReadOnly)
			{
				File.SetAttributes(path, attr & ~System.IO.FileAttributes.ReadOnly);
			}
			File.SetCreationTime(path, dt);
			if (isReadOnly)
			{
				File.SetAttributes(path, attr);
			}
		}

		public string Execute(ObjectItemInfo item, bool subFolder, bool rename)
		{
			updataSeparator();

			// if the downloaded file is not found, it can not be renamed
			if (!File.Exists(item.DownloadPath)) return string.Empty;

            // The root save folder must already exist; only sub-folders below it are created
            // later.
            if (!Directory.Exists(renameService.DestinationFolder))
            {
                throw new System.IO.IOException("Directory Not Found");
            }

            string fileName = Path.GetFileName(item.SourcePath);
            string filePath = Path.GetDirectoryName(item.SourcePath);

            string fileExt = Path.GetExtension(fileName);
			// Snapshot of the counter, compared at the end to decide whether to persist it.
			int originalFileNumber = SequentialNumber;
			// A download named "IMG.CR2.TMP" becomes fileName "IMG.CR2" with fileExt ".CR2"; the
			// match ignores case.
			if (string.Compare(fileExt, ".TMP", true) == 0)
			{
				fileName = Path.GetFileNameWithoutExtension(fileName);
				fileExt = Path.GetExtension(fileName);
			}
			string file = Path.GetFileNameWithoutExtension(fileName);
			bool isSequential = false;
			// With a nonzero GroupID, a companion shares the previous group. Otherwise it shares
			// the base name and the source directory, e.g. IMG.JPG arriving right after IMG.CR2
			// from the same folder.
			if (item.DirectoryInfo.GroupID != 0)
			{
				isSequential = previousGroupID == item.DirectoryInfo.GroupID;
			}
			else
			{
				isSequential = (string.Compare(file, Path.GetFileNameWithoutExtension(previousOriginalName), true) == 0)
				&& (string.Compare(filePath, previousOriginalDirectoryName, true) == 0);
			}

			// The same full name arriving again is not a companion, so it gets a name of its own.
			if (isSequential && string.Compare(previousOriginalName, fileName, true) == 0)
			{
				isSequential = false;
			}
			if (isSequential)
			{
				// Previous destination base plus this extension: after "D\P_0005.CR2", a ".JPG"
				// companion becomes "P_0005.JPG".
				string seqName = Path.GetFileNameWithoutExtension(previousPath) + fileExt;
                // With no file rule, the leading characters of that name are replaced by this
                // file's base name.
                if (string.IsNullOrEmpty(nameRule))
                {
                    seqName = Path.GetFileNameWithoutExtension(fileName) + seqName.Remove(0, Path.GetFileNameWithoutExtension(fileName).Length);
                }
				// Companions reuse the previous shooting time, except those whose extension is
				// exactly ".WAV".
				if (fileExt != ".WAV" && shootingDT != DateTime.MinValue)
				{
					this.setCreationTime(item.DownloadPath, shootingDT);
				}
                string destFilePath = Path.Combine(Path.GetDirectoryName(previousPath), seqName);
                // The shortcut applies only when the target lies strictly below SaveFolder
                // (ordinal prefix) and is not taken yet; otherwise control falls through to the
                // full path. It updates no previous-file fields, so later companions still match
                // the group's first file.
                if (SaveFolder.Length < destFilePath.Length && destFilePath.Remove(SaveFolder.Length) == SaveFolder) // Destination path is sub folder
                {
                    if (!File.Exists(destFilePath))
                    {
                        if (!canMoveFile(item.DownloadPath, destFilePath))
                        {
                            throw new System.IO.IOException("Disk Full");
                        }
                        File.Move(item.DownloadPath, destFilePath);
                        return destFilePath;
                    }
                }
			}

			previousOriginalDirectoryName = filePath;

			renameService.RuleFolder = subFolder ? folderRule : string.Empty;
			renameService.RuleName = rename ? nameRule : string.Empty;
			// Cleared so that an earlier date is not reused when GetRenamePath supplies none.
			shootingDT = DateTime.MinValue;

			// GetRenamePath returns a path without extension. It may set shootingDT and advance
			// the counter, and it receives the source path with .TMP already removed.
			string destinationFilePath = renameService.GetRenamePath(item.DownloadPath, Path.Combine(Path.GetDirectoryName(item.SourcePath), fileName), ref shootingDT) + fileExt;
			string destinationDir = Path.GetDirectoryName(destinationFilePath);

			if (shootingDT != DateTime.MinValue)
			{
				this.setCreationTime(item.DownloadPath, shootingDT);
			}

			string src = item.DownloadPath;
			if (!Directory.Exists(destinationDir))
			{
				Directory.CreateDirectory(destinationDir);
			}

            // UniquePathname may rewrite the path. If it finds no free name, the file is not
            // moved, but that path is still recorded and returned.
            if (UniquePathname(ref destinationFilePath))
            {
                if (!canMoveFile(src, destinationFilePath))
                {
                    throw new System.IO.IOException("Disk Full");
                }
                File.Move(src, destinationFilePath);
            }
			previousOriginalName = fileName;
			previousGroupID = item.DirectoryInfo.GroupID;
			previousPath = destinationFilePath;

			// A changed counter is saved to settings, which raises SettingsSaving and reloads the
			// cached values; any failure is ignored so the path is still returned.
			if (SequentialNumber != originalFileNumber)
			{
				try
				{
					RenamingService.FileNameNumber = SequentialNumber;
					AppSettings.Default.Save();
				}
				catch (Exception)
				{
				}
			}
			return destinationFilePath;
		}

		/// <summary>
		/// A file with the same base name and any extension counts as a clash, so "A.JPG" blocks
		/// "A.CR2". Suffixes _1 to _99999 are tried in order: with A.CR2 and A_1.JPG present, the
		/// result is A_2.CR2. When every suffix is taken, it returns false and leaves path
		/// unchanged.
		/// </summary>
		public static bool UniquePathname(ref string path)
		{
			string dirName = Path.GetDirectoryName(path);
			string fileName = Path.GetFileNameWithoutExtension(path);
			string ext = Path.GetExtension(path);
			string searchName = fileName + ".*";
			if (Directory.GetFiles(dirName, searchName).Length == 0)
			{
				return true;
			}

			for (int i = 1; i < 100000; i++)
			{
				searchName = fileName + "_" + i.ToString() + ".*";
				if (Directory.GetFiles(dirName, searchName).Length == 0)
				{
					path = Path.Combine(dirName, fileName + "_" + i.ToString() + ext);
					return true;
				}
			}
			return false;
		}
        /// <summary>
        /// Within the same root, a move needs no extra space; across roots, the source size must be
        /// strictly below the destination drive's free space.
        /// </summary>
        private bool canMoveFile(String src, String dest)
        {
            if (Path.GetPathRoot(src) == Path.GetPathRoot(dest))
            {
                // Move directly
                return true;
            }
            else
            {
                FileInfo fi = new FileInfo(src);
                DriveInfo di = new DriveInfo(dest);
                return (fi.Length < di.AvailableFreeSpace); 
            }
        }
	}
}
