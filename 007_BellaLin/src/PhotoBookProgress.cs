/*
 * Copies a list of files, one file per Application.Idle event, into date-named folders under
 * AppSettings.Default.SaveFolder, and shows the running count and the target folder. Each list
 * entry is split on '|': field 0 is the source path, the first 10 characters of field 1 name the
 * folder, and the file name of field 2 names the copy. Load attaches the idle handler and
 * FormClosed detaches it. The batch ends by closing the form when the list runs out, when a copy
 * throws, or when the button is pressed. subdir carries the folder chosen for one entry into the
 * next idle call.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BellaLin
{
    public partial class PhotoBookProgress : Form
    {
        private List<String> phtotoBookList;
        /// <summary>
        /// Index of the next entry to copy; it is incremented before the copy, so after a copy it
        /// equals the number of entries processed so far.
        /// </summary>
        private int exeIndex;
        /// <summary>
        /// Folder, relative to the save folder, that received the last copy; entries whose folder
        /// name matches its start keep using it.
        /// </summary>
        private String subdir = @"\Photobook\Photobook_yyyy_mm_dd";
        public PhotoBookProgress(List<String> list)
        {
            InitializeComponent();
            phtotoBookList = list;
            exeIndex = 0;
        }
        private void cancel_Click(Object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Adds a class style bit to the window's creation parameters, which take effect when the
        /// window handle is created.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                param.ClassStyle = param.ClassStyle | 0x200;
                return param;
            }
        }
        private void PhotoBookProgress_Load(object sender, EventArgs e)
        {
            // Work runs in idle callbacks so the dialog keeps painting and answering its button
            // between files.
            Application.Idle += new System.EventHandler(idle);
        }
        private void idle(object sender, System.EventArgs e)
        {
            if (this.exeIndex < phtotoBookList.Count)
            {
                string param = phtotoBookList[exeIndex++];
                string[] lparam = param.Split(new char[] { '|' });
                string DestDir = AppSettings.Default.SaveFolder;
                // Example: a field 1 starting with YYYY:MM:DD gives
                // \Photobook\Photobook_YYYY_MM_DD.
                string newDir = @"\Photobook\Photobook_" + lparam[1].Substring(0, 10).Replace(":", "_");
                int i;
                // Compares only the first newDir.Length characters of subdir, so a numbered folder
                // such as ..._2 still matches and consecutive entries with the same date share it.
                if (!(newDir.Substring(0, newDir.Length) == subdir.Substring(0, newDir.Length)))
                {
                    subdir = newDir;
                    if (Directory.Exists(DestDir + subdir) == false)
                    {
                        Directory.CreateDirectory(DestDir + subdir);
                    }
                    else
                    {
                        // The base folder exists, so this scans _9 down to _2 for the highest
                        // existing numbered folder and steps i one past it; if none exists the
                        // loop ends with i at 1. Example: base and _2 exist, so i becomes 3 and _3
                        // is created.
                        for (i = 9; i > 1; --i)
                        {
                            subdir = newDir + "_" + i.ToString();
                            if (Directory.Exists(DestDir + subdir) == true)
                            {
                                i++;
                                break;
                            }
                        }
                        // Creates the first missing folder from i up to _9; if _9 already exists,
                        // i is 10, nothing is created and subdir stays at the existing _9.
                        for (; i <= 9; ++i)
                        {
                            subdir = newDir + "_" + i.ToString();
                            if (Directory.Exists(DestDir + subdir) == false)
                            {
                                Directory.CreateDirectory(DestDir + subdir);
                                break;
                            }
                        }
                    }
                }
                string copyFilepath = Path.Combine(DestDir + subdir, Path.GetFileName(lparam[2]));

                // The name is taken, so this tries name_1.ext through name_5000.ext and uses the
                // first free one; if all are taken the path stays at _5000 and File.Copy below
                // throws, since it does not overwrite.
                if (File.Exists(copyFilepath))
                {
                    for (i = 1; i <= 5000; ++i)
                    {
                        copyFilepath = Path.Combine(DestDir + subdir, Path.GetFileNameWithoutExtension(lparam[2]) + "_" + i.ToString() + Path.GetExtension(lparam[2]));
                        if (File.Exists(copyFilepath) == false)
                        {
                            break;
                        }
                    }
                }

                try
                {
                    File.Copy(lparam[0], copyFilepath);
                    label1.Text = String.Format(StringTable.STR_DL_PROGRESSCOUNT, this.exeIndex, phtotoBookList.Count);
                    label4.Text = Path.GetDirectoryName(copyFilepath);
                    this.Invalidate();
                }
                catch
                {
                    // Any copy failure closes the dialog, leaving the remaining entries uncopied.
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }
        private void PhotoBookProgress_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Application.Idle is static, so without this the closed form would still be called on
            // every idle event.
            Application.Idle -= new System.EventHandler(idle);
        }
    }
}
