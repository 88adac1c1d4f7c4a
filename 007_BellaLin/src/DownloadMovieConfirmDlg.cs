/*
 * This is a modal dialog that lists the camera files about to be downloaded, each with a check
 * box. Before showing it, the caller sets DownloadList to the candidate ObjectItemInfo list and
 * may set AppSettingDlg. On Load, each candidate whose attributes can be read becomes a checked
 * row: its Tag holds the item, its icon depends on the extension, and its size includes any child
 * items. Afterwards, the getter of DownloadList rebuilds the result from the checked rows, adding
 * each row's child items after it. The folder and file buttons open the settings dialog on a
 * chosen page and then refresh the save-path preview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EDSDKLib;
using System.IO;


namespace BellaLin
{
    public class DownloadMovieConfirmDlg : Form
    {
        /// <summary>
        /// This is null unless AppSettingDlg is set before Load. When it is null, the folder and
        /// file buttons are disabled.
        /// </summary>
        private ApplicationSettings appSetting;
        /// <summary>
        /// This is the source list, read only in Load. The getter of DownloadList does not return
        /// it.
        /// </summary>
        private List<ObjectItemInfo> downloadList;
        /// <summary>
        /// A running count of checked rows, kept by listView1_ItemCheck. buttonOK is enabled only
        /// while it is non-zero.
        /// </summary>
        private uint countCheckedItems;

        /// <summary>
        /// ダウンロード対象のファイルリスト
        /// </summary>
        public List<ObjectItemInfo> DownloadList
        {
            // The getter reads the checked rows, not the list passed to the setter, so it reflects
            // the user's choice once the dialog has loaded. For a checked row whose item has
            // children, the result holds the item followed by each child.
            get
            {
                var ret = new List<ObjectItemInfo>();

                foreach (ListViewItem item in listView1.Items)
                {
                    if (item.Checked)
                    {
                        var item1 = (ObjectItemInfo)item.Tag;
                        ret.Add(item1);
                        if (item1.Items != null) //MOVファイルを選択していたら、作成したIJPGファイルもダンロード対象とする
                        {
                            foreach (var item2 in item1.Items)
                            {
                                ret.Add(item2);
                            }
                        }
                    }
                }
                return ret;
            }
            set
            {
                downloadList = value;
            }
        }

        /// <summary>
        /// 設定ダイアログ情報
        /// </summary>
        public ApplicationSettings AppSettingDlg
        {
            set
            {
                appSetting = value;
            }
        }

        public DownloadMovieConfirmDlg()
        {
            InitializeComponent();

            StartPosition = FormStartPosition.CenterParent;
            // Hooked here rather than in the designer code. It counts every check change in the
            // list.
            listView1.ItemCheck += listView1_ItemCheck;
        }


        private void DownloadFolderConfirmDlg_Load(object sender, EventArgs e)
        {
            // The count is reset before any rows are added.
            countCheckedItems = 0;

            updatefolderDisplayPanel();
            listView1.Columns[0].Text = StringTable.STR_NAME;
            listView1.Columns[1].Text = StringTable.STR_SIZE;
            label2.Text = StringTable.MSG_CANNOT_SELECT_STILL_IMAGES;

            // Without settings there is no dialog for these buttons to open.
            buttonFile.Enabled = (appSetting != null);
            buttonFolder.Enabled = (appSetting != null);

            var Property = EDSDK.EdsFileAttribute.Normal;
            foreach (var item in downloadList)
            {
                // Only items whose attributes the SDK returns without error get a row. Any others
                // are left out, so they cannot be chosen in this dialog.
                if (EDSDK.EdsGetAttribute(item.ObjectRef, out Property) == EDSDK.EDS_ERR_OK)
                {
                    var ext = System.IO.Path.GetExtension(item.DirectoryInfo.szFileName);
                    // The row text is the file name without its extension; for example, "A.MOV"
                    // shows as "A".
                    var lvitem = new ListViewItem(item.DirectoryInfo.szFileName.Substring(0, item.DirectoryInfo.szFileName.Length - ext.Length));
                    lvitem.Checked = true;
                    ulong size = item.DirectoryInfo.Size;

                    lvitem.Tag = item;
                    // The indexes refer to imageList1 entries: 0 is JPG, 1 is RAW, 2 is RAW plus
                    // JPG, and 3 is movie. The comparisons are case-sensitive, so a lowercase
                    // extension gets no icon.
                    if (ext == ".JPG")
                        lvitem.ImageIndex = 0;
                    if (ext == ".CR2" || ext == ".CR3")
                        lvitem.ImageIndex = 1;
                    if (ext == ".MOV" || ext == ".MP4" || ext == ".CRM")
                        lvitem.ImageIndex = 3;

                    //MOVファイルは、先に作成したIJPGファイルのサイズも警告に反映する
                    if (item.Items != null)
                    {
                        foreach (var item2 in item.Items)
                        {
                            var ext2 = System.IO.Path.GetExtension(item2.DirectoryInfo.szFileName);
                            // A child JPG, CR2 or CR3 switches the row to the combined icon,
                            // replacing the one chosen from the row's own extension.
                            if (ext2 == ".JPG")
                                lvitem.ImageIndex = 2;
                            if (ext2 == ".CR2" || ext2 == ".CR3")
                                lvitem.ImageIndex = 2;

                            // The child's size is added to the row's size, so the displayed size
                            // covers everything the row will download.
                            size += item2.DirectoryInfo.Size;
                        }
                    }

                    // The byte total is divided by 1024 so that capacityString receives kilobytes.
                    lvitem.SubItems.Add(capacityString(size / 1024));
                    listView1.Items.Add(lvitem);
                }
            }
        }

        /// <summary>
        /// 選択したファイルの数を表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView1_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // This event fires before the new state is applied, so e.NewValue is the state being
            // set.
            if (e.NewValue == CheckState.Checked)
            {
                countCheckedItems++;
            }
            else
            {
                countCheckedItems--;
            }
            buttonOK.Enabled = (countCheckedItems != 0);
        }

        /// <summary>
        /// kを単位系に変換
        /// </summary>
        /// <param name="capacity"></param>
        /// <returns></returns>
        private string capacityString(ulong capacity)
        {
            // Picks the largest shift among 30, 20 and 10 that leaves a non-zero result. The whole
            // part is capacity shifted by c, and the fraction comes from the next ten lower bits,
            // scaled to thousandths. For example, 1536 KB gives c = 10, whole part 1, and fraction
            // (512*1000)/1024 = 500, so the text is "1.500".
            var c = 0;
            if ((capacity >> 30) != 0)
                c = 30;
            else if ((capacity >> 20) != 0)
                c = 20;
            else if ((capacity >> 10) != 0)
                c = 10;
            else if (capacity != 0)
                c = 0;

            string ret = (capacity >> c).ToString();
            ulong tmp = (((capacity >> (c-10)) & 0x3ff) * 1000) / 1024;
            ret = ret + "." + tmp.ToString().PadLeft(3, '0');

            // Keeps four characters, or three when the dot would be the last one. So "1.500"
            // becomes "1.50". Likewise 123456 KB gives "120.562", whose dot sits at index 3, so it
            // becomes "120".
            var length = 4;
            if (ret.IndexOf('.') == (length - 1))
                length = 3;

            ret = ret.Substring(0, length);

            var unitString = "";
            // The input is already in kilobytes, so the unit is one step above the shift: 0 means
            // KB, 10 MB, 20 GB and 30 TB.
            switch (c)
            {
                case 0:
                    unitString = StringTable.STR_KB;
                    break;
                case 10:
                    unitString = StringTable.STR_MB;
                    break;
                case 20:
                    unitString = StringTable.STR_GB;
                    break;
                case 30:
                    unitString = StringTable.STR_TB;
                    break;
            }

            return ret + " " + unitString;
        }

        private void updatefolderDisplayPanel()
        {
            var folder = AppSettings.Default.SaveFolder;
            // Rebuilds the preview from the current settings: the folder samples come first, then
            // the sample file name.
            folderDisplayPanel1.Clear();
            var folders = renameController.GetNowFolderSample(AppSettings.Default.SubFolderDownload);
            folderDisplayPanel1.AddRange(folders);
            // Set to the folder count, which is the index the file sample takes when it is added
            // next, so the panel can tell the folders from the file.
            folderDisplayPanel1.FileIndex = folders.Length;
            folderDisplayPanel1.Add(renameController.GetNowFileSample());
            folderDisplayPanel1.Invalidate();
        }
        /// <summary>
        /// A field initializer runs before the constructor body, so this object exists when Load
        /// calls updatefolderDisplayPanel.
        /// </summary>
        private RenameCountroller renameController = new RenameCountroller();

        private void buttonFolder_Click(object sender, EventArgs e)
        {
            // Choosing the page before ShowDialog opens the settings on that tab. The preview is
            // refreshed after the dialog closes, because the save settings may have changed.
            appSetting.TabPage = ApplicationSettings.Page.SaveFolder; //表示するタブを指定
            appSetting.ShowDialog();
            updatefolderDisplayPanel();
        }

        private void buttonFile_Click(object sender, EventArgs e)
        {
            appSetting.TabPage = ApplicationSettings.Page.FileName; //表示するタブを指定
            appSetting.ShowDialog();
            updatefolderDisplayPanel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadMovieConfirmDlg));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.folderDisplayPanel1 = new BellaLin.FolderDisplayPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonFile = new System.Windows.Forms.Button();
            this.buttonFolder = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnSize = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.folderDisplayPanel1);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.buttonFile);
            this.groupBox1.Controls.Add(this.buttonFolder);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // folderDisplayPanel1
            // 
            this.folderDisplayPanel1.Collection = ((System.Collections.Generic.IEnumerable<string>)(resources.GetObject("folderDisplayPanel1.Collection")));
            this.folderDisplayPanel1.FileIcon = ((System.Drawing.Icon)(resources.GetObject("folderDisplayPanel1.FileIcon")));
            this.folderDisplayPanel1.FolderIcon = ((System.Drawing.Icon)(resources.GetObject("folderDisplayPanel1.FolderIcon")));
            resources.ApplyResources(this.folderDisplayPanel1, "folderDisplayPanel1");
            this.folderDisplayPanel1.Name = "folderDisplayPanel1";
            this.folderDisplayPanel1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonFile
            // 
            resources.ApplyResources(this.buttonFile, "buttonFile");
            this.buttonFile.Name = "buttonFile";
            this.buttonFile.UseVisualStyleBackColor = true;
            this.buttonFile.Click += new System.EventHandler(this.buttonFile_Click);
            // 
            // buttonFolder
            // 
            resources.ApplyResources(this.buttonFolder, "buttonFolder");
            this.buttonFolder.Name = "buttonFolder";
            this.buttonFolder.UseVisualStyleBackColor = true;
            this.buttonFolder.Click += new System.EventHandler(this.buttonFolder_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnSize});
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Name = "listView1";
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnName
            // 
            resources.ApplyResources(this.columnName, "columnName");
            // 
            // columnSize
            // 
            resources.ApplyResources(this.columnSize, "columnSize");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "EU_JPG_ICON16.bmp");
            this.imageList1.Images.SetKeyName(1, "EU_RAW_ICON16.bmp");
            this.imageList1.Images.SetKeyName(2, "EU_RAW_JPG_ICON16.bmp");
            this.imageList1.Images.SetKeyName(3, "EU_MOVIE_ICON16.bmp");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // DownloadMovieConfirmDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadMovieConfirmDlg";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.DownloadFolderConfirmDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonFile;
        private System.Windows.Forms.Button buttonFolder;
        /// <summary>
        /// Closes the dialog with OK. Its Enabled state follows the checked-row count.
        /// </summary>
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label1;
        private FolderDisplayPanel folderDisplayPanel1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// A list with check boxes. Each row's Tag holds the ObjectItemInfo that DownloadList reads
        /// back.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnName;
        private System.Windows.Forms.ColumnHeader columnSize;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label2;

        #endregion
    }
}
