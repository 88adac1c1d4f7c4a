/*
 * Shows, before a download, the folder path and a sample file name that the current naming
 * settings would produce, and lets the user change those settings first. On load,
 * updateFolderDisplayPanel fills the panel from RenameCountroller samples. The folder and file
 * name buttons each open the injected preferences dialog on one page, then rebuild the panel so it
 * reflects any change. AppSettingDlg must be set before the form loads, or both buttons stay
 * disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Asks before a download where the images will go: the save folder, its sub-folders and a
    /// sample file name, as DownloadMovieConfirmDlg shows them. The folder and file name buttons
    /// open those pages of the preferences.
    /// </summary>
    public class DownloadFolderConfirmDlg : PlainDialog
    {
        private ApplicationSettings appSetting;
        private readonly RenameCountroller renameController = new RenameCountroller();
        private readonly FolderDisplayPanel folderDisplayPanel = new FolderDisplayPanel();
        private readonly Button buttonFolder = new Button();
        private readonly Button buttonFile = new Button();

        public DownloadFolderConfirmDlg() : base(StringTable.STR_APP_NAME, new Size(420, 220))
        {
            folderDisplayPanel.Location = new Point(12, 12);
            folderDisplayPanel.Size = new Size(396, 150);
            buttonFolder.Text = StringTable.STR_FOLDER;
            buttonFolder.Location = new Point(12, 180);
            buttonFolder.Click += (s, e) => openSettings(ApplicationSettings.Page.SaveFolder);
            buttonFile.Text = StringTable.STR_FILENAME;
            buttonFile.Location = new Point(93, 180);
            buttonFile.Click += (s, e) => openSettings(ApplicationSettings.Page.FileName);
            Controls.AddRange(new Control[] { folderDisplayPanel, buttonFolder, buttonFile });
            AddOkCancel(180, null);
        }

        /// <summary>
        /// Write-only, and read only in OnLoad and openSettings, so it has to be assigned before
        /// the dialog is shown.
        /// </summary>
        public ApplicationSettings AppSettingDlg
        {
            set { appSetting = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // openSettings dereferences appSetting, so without a preferences dialog both buttons
            // are disabled rather than left to fail.
            buttonFolder.Enabled = buttonFile.Enabled = appSetting != null;
            updateFolderDisplayPanel();
        }

        private void updateFolderDisplayPanel()
        {
            folderDisplayPanel.Clear();
            // The sub-folder sample comes from the stored defaults (AppSettings.Default), not from
            // the injected preferences dialog.
            string[] folders = renameController.GetNowFolderSample(AppSettings.Default.SubFolderDownload);
            folderDisplayPanel.AddRange(folders);
            // The file name goes right after the folders, so its index equals the folder count:
            // with two folders at indices 0 and 1, the file sample lands at index 2.
            folderDisplayPanel.FileIndex = folders.Length;
            folderDisplayPanel.Add(renameController.GetNowFileSample());
            folderDisplayPanel.Invalidate();
        }

        private void openSettings(ApplicationSettings.Page page)
        {
            appSetting.TabPage = page;
            appSetting.ShowDialog();
            // Runs after the modal preferences dialog closes, so the samples pick up whatever was
            // changed there.
            updateFolderDisplayPanel();
        }
    }
}
