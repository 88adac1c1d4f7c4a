/*
 * Panel that uploads a firmware file to the connected camera. After setCameraController subscribes
 * it to model notifications, the OK button is enabled only while the EVF output device is 0 and
 * current storage is not "HDD". Pressing OK starts a chain of callbacks. A volume-info read finds
 * the largest free space on a writable card, and a UI lock then opens the file dialog. Next,
 * firmUpdate checks the file header against the camera and sends a synchronous update command. A
 * successful UI lock is released once the dialog and any update have finished.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.IO;
using BellaLin.Properties;
using EDSDKLib;

namespace BellaLin
{
	//ComponentがFormだと実行時にレイアウトの更新に時間がかかり処理が重くなってしまうため
	//UserControlとして定義。
	public class FirmwareUpdate : UserControl
	{
		/// <summary>
		/// Property ids and EDSDK error codes, compared against model values and command results.
		/// </summary>
		private const uint PropID_FirmwareVersion = 0x00000007;
		private const uint PropID_CurrentStorage = 0x0000000C;
		private const uint PropID_Evf_OutputDevice = 0x00000500;
		private const uint JobState_Immediately = 0x00000001;
		private const uint EDS_ERR_OK = 0x00000000;
		private const uint EDS_ERR_NOT_SUPPORTED = 0x00000007;
		private const uint EDS_ERR_FILE_DISK_FULL = 0x0000002A;
		private const uint EDS_ERR_PROPERTIES_UNAVAILABLE = 0x00000081;
		private const uint EDS_ERR_LOW_BATTERY = 0x0000A101;

		public FirmwareUpdate()
		{
			this.InitializeComponent();
			// The starting folder is My Documents; UILockCallback later replaces it with the last
			// used firmware folder if that still exists.
			this.openFileDialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
		}

		/// <summary>
		/// Must be called before either button is used, since both click paths read
		/// cameraController. Each call adds another subscription.
		/// </summary>
		public void setCameraController(CameraController cameraController)
		{
			this.cameraController = cameraController;
			this.cameraController.CameraModel.PropertyChanged += new PropertyChangedEventHandler(updateValue);
		}

		/// <summary>
		/// Called from the model's notification thread. Each branch re-posts itself to the UI
		/// thread before touching controls.
		/// </summary>
		private void updateValue(Object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyID == PropID_FirmwareVersion)
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
					return;
				}

				this.label1.Text = String.Format(StringTable.STR_FIRM_CURRENT_VERSION, (String)e.Data);

			}

			if (e.PropertyID == PropID_Evf_OutputDevice || e.PropertyID == PropID_CurrentStorage)
			{
				if (this.InvokeRequired)
				{
					this.BeginInvoke(new PropertyChangedEventHandler(updateValue), new Object[] { sender, e });
					return;
				}

				uint evfOutputDevice = this.cameraController.CameraModel.EvfOutputDevice;
                // Uploading is allowed only when the EVF output device is 0 and the current
                // storage is anything other than "HDD".
                this.btnOK.Enabled = ((evfOutputDevice == 0) && (this.cameraController.CameraModel.CurrentStorage != "HDD"));
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (this.BackToMenu != null)
			{
				this.BackToMenu(this, EventArgs.Empty);
			}
		}

		public event EventHandler BackToMenu;

		private void btnOK_Click(object sender, EventArgs e)
		{
            // While the job status has the immediate-job bit set, a warning is raised instead.
            // Otherwise a volume-info read starts and continues in volumeInfoCallback.
            if ((this.cameraController.CameraModel.JobStatus & JobState_Immediately) != 0)
            {
                this.cameraController.actionPerformed("Warning", new WarningEventArgs(EDS_ERR_PROPERTIES_UNAVAILABLE));
				return;
            }

            if(this.cameraController != null)
			{
                this.cameraController.actionPerformed("getVolumeInfo", EventArgs.Empty, new AsyncCallback(this.volumeInfoCallback));
			}
		}

		private void volumeInfoCallback(IAsyncResult ar)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new AsyncCallback(volumeInfoCallback), new Object[] { ar });
				return;
			}

			// AsyncState carries the error code of the volume read. Any value other than OK ends
			// the chain without a message.
			if (Convert.ToUInt32(ar.AsyncState) == EDS_ERR_OK && this.cameraController != null)
			{
				var volumeInfo = this.cameraController.CameraModel.VolumeInfo;
				bool hasMemory = false;

				foreach (var volume in volumeInfo)
				{
					// A volume counts only if it is not an HDD, is neither read-only nor in error,
					// and has nonzero capacity. freeSpace keeps the largest free space among
					// these; for example, volumes with 500 and 2000 leave 2000.
					if (volume.StorageType != EDSDK.EdsStorageType.HDD
						&& volume.Access != EDSDK.EdsAccess.Read
						&& volume.Access != EDSDK.EdsAccess.Error
						&& volume.MaxCapacity > 0)
					{
						hasMemory = true;

						if (this.freeSpace < volume.FreeSpaceInBytes) this.freeSpace = volume.FreeSpaceInBytes;
					}
				}
				if (!hasMemory)
				{
					MessageBox.Show(this, StringTable.MSG_FIRM_NO_CARD.Replace("\\n", "\n"), "EOS Utility");
					if (this.BackToMenu != null)
					{
						this.BackToMenu(this, EventArgs.Empty);
					}
					return;
				}

                // Locks the camera UI; the file dialog opens only in the lock callback.
                this.cameraController.actionPerformed("UILock", new UILockedEventArgs(), new AsyncCallback(this.UILockCallback));
			}
		}

		private void UILockCallback(IAsyncResult ar)
		{
			// Checked before the thread switch, so a failed lock neither shows the dialog nor
			// sends UIUnLock.
			if (Convert.ToUInt32(ar.AsyncState) != EDS_ERR_OK) return;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new AsyncCallback(UILockCallback), new Object[] { ar });
				return;
			}

            // Reset clears all dialog settings, so the filter is saved first and restored
            // afterwards.
            var filter = openFileDialog.Filter;
            openFileDialog.Reset();
            openFileDialog.Filter = filter;

            var foldDir = Settings.Default.FirmupFileInitialDirectory;
            // Falls back to My Documents when no folder is stored or the stored folder no longer
            // exists.
            if (foldDir == string.Empty || !Directory.Exists(foldDir))
            {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                openFileDialog.InitialDirectory = foldDir;
            }
            

			if (this.openFileDialog.ShowDialog() == DialogResult.OK)
			{
                Settings.Default.FirmupFileInitialDirectory = Path.GetDirectoryName(openFileDialog.FileName);
                this.firmUpdate(this.openFileDialog.FileName);
			}

			// Runs whether the user picked a file or cancelled, releasing the lock taken in
			// volumeInfoCallback.
			this.cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
		}

        /// <summary>
        /// Runs a series of checks, each showing a message and returning on failure, then sends the
        /// update and reports its result code. Existence is checked on openFileDialog.FileName,
        /// while firName supplies the name, size and header. Any exception escaping the steps is
        /// swallowed.
        /// </summary>
        private void firmUpdate(string firName)
        {
            UInt32 err = EDS_ERR_OK; 
			
			try
			{
				string firmwareName = this.openFileDialog.FileName;
				if (!File.Exists(firmwareName))
				{
					MessageBox.Show(this, StringTable.MSG_FILE_NOT_EXIST, "EOS Utility");
					return;
				}

				// Only printable ASCII (0x20 to 0x7E) is accepted in the file name; a name
				// containing a tab or an accented letter fails.
				bool checkFileNameToContainInALowerThanFF = true;
				string fileName = Path.GetFileName(firName);
				for (int index = 0; index < fileName.Length; index++)
				{
					if (fileName[index] < 0x20 || fileName[index] > 0x7E)
					{
						checkFileNameToContainInALowerThanFF = false;
					}
				}

				if (!checkFileNameToContainInALowerThanFF)
				{
					MessageBox.Show(this, StringTable.MSG_FAIL_FIRMUPDATE, "EOS Utility");
					return;
				}
	
				BinaryReader reader = null;
				try
				{
					FileInfo fileInfo = new FileInfo(firName);
					// The largest free space, multiplied by 1024, must be at least the file's
					// length in bytes.
					if(this.freeSpace * 1024 < (ulong)fileInfo.Length )
					{
						MessageBox.Show(this, StringTable.MSG_NO_FREE_MEMORYCARD.Replace("\\n", "\n"), "EOS Utility");
						return;
					}
				
					reader = new BinaryReader(File.OpenRead(firName));
					// Header layout is a 4-byte model id, 12 reserved bytes and a 16-byte version
					// string. When the first word equals the marker value, the real model id sits
					// between the reserved bytes and the version.
					UInt32 fileModelId = reader.ReadUInt32();
					byte[] reserve0, fileVersion;
					if (fileModelId == 0x37582111)
					{
						reserve0 = reader.ReadBytes(12);
						fileModelId = reader.ReadUInt32();
						fileVersion = reader.ReadBytes(16);
					}
					else
					{
						reserve0 = reader.ReadBytes(12);
						fileVersion = reader.ReadBytes(16);
					}
					reader.Close();

					UInt32 modelId = this.cameraController.CameraModel.ModelID;
					string currentVersion = this.cameraController.CameraModel.FirmVersion;

					// A file whose model id differs from the camera's is rejected.
					if (modelId != fileModelId)
					{
						MessageBox.Show(this, StringTable.MSG_INVALID_FIR_FILE, "EOS Utility");
						return;
					}

					if (this.cameraController.CameraModel.EvfOutputDevice != 0)
					{
						this.cameraController.actionPerformed("Warning", new WarningEventArgs(EDS_ERR_PROPERTIES_UNAVAILABLE));
						return;
					}
					// For one model id, a file whose version begins with '1' is refused while the
					// camera's version does not start with "1".
					if (modelId == 0x80000250 && currentVersion.Substring(0,1) != "1" && fileVersion[0] == '1')
					{
						MessageBox.Show(this, StringTable.MSG_INVALID_FILE_VERSION, "EOS Utility");
						return;
					}

					// The confirmation shows the current version and the file version, which is
					// decoded as ASCII from the 16 header bytes.
					string confirm = StringTable.MSG_UPDATE_FIRMWARE + "\r\n\r\n      " + currentVersion + " --> " + System.Text.Encoding.ASCII.GetString(fileVersion);
					if (MessageBox.Show(this, confirm, "EOS Utility", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					{
						return;
					}
				}
				catch
				{
					// An exception while reading the file or header, such as a file shorter than
					// four bytes, is reported as a missing file.
					MessageBox.Show(this, StringTable.MSG_FILE_NOT_EXIST, "EOS Utility");
					return;
				}

				// Pending window messages are processed before the blocking update, and the file's
				// existence is checked again.
				Application.DoEvents();

				if (!File.Exists(firmwareName))
				{
					MessageBox.Show(this, StringTable.MSG_FILE_NOT_EXIST, "EOS Utility");
					return;
				}

				if (this.cameraController.CameraModel.ImageMode)
				{
					MessageBox.Show(this, StringTable.MSG_FAIL_FIRMUPMODE, "EOS Utility");
					return;
				}

				// Blocks until the command returns its error code. ShutDownDelay stays true while
				// the result message is shown.
				err = this.cameraController.actionPerformedSync(new FirmwareUpdateCommand(this.cameraController.CameraModel, firmwareName));
				
                App.Instance.ShutDownDelay = true;

				// Maps the result to a message: OK, not supported, disk full and low battery each
				// have their own, and any other code gets the generic failure. Literal "\n"
				// sequences in the strings become line breaks.
				if (err == EDS_ERR_OK)
				{
					MessageBox.Show(this, StringTable.MSG_UPLOADED_FIRM.Replace("\\n", "\n"), "EOS Utility");
				}
				else if (err == EDS_ERR_NOT_SUPPORTED)
				{
					MessageBox.Show(this, StringTable.MSG_INVALID_FIR_FILE.Replace("\\n", "\n"), "EOS Utility");
				}
				else if (err == EDS_ERR_FILE_DISK_FULL)
				{
					MessageBox.Show(this, StringTable.MSG_CARD_NO_MEMORY.Replace("\\n", "\n"), "EOS Utility");
				}
				else if (err == EDS_ERR_LOW_BATTERY)
				{
					MessageBox.Show(this, StringTable.MSG_LOW_BATTERY.Replace("\\n", "\n"), "EOS Utility");
				}
				else
				{
					MessageBox.Show(this, StringTable.MSG_FAIL_FIRMUPDATE.Replace("\\n", "\n"), "EOS Utility");
				}

                App.Instance.ShutDownDelay = false;
			}
			catch (Exception) { }
        }

		#region IDisposable メンバ
		private IContainer components;
        /// <summary>
        /// Largest free space found by volumeInfoCallback; firmUpdate multiplies it by 1024 before
        /// comparing it with the file length.
        /// </summary>
        public ulong freeSpace;
		private BellaLin.CameraController cameraController;

		//リソースをクリーンアップする
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows フォーム デザイナ生成のコード
		//デザイナ サポートに必要なメソッドです。
		//このメソッドの内容をコード エディタで変更しないでください。
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(BellaLin.FirmwareUpdate));
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new BellaLin.CameraSettingTextBox();
			this.btnOK = new BellaLin.CameraSettingTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new CustomControl.AntiAliasLabel();
			this.label1 = new CustomControl.AntiAliasLabel();
			this.labelTitle = new CustomControl.AntiAliasLabel();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			//
			// openFileDialog
			//
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			//
			// panel2
			//
			this.panel2.AccessibleDescription = null;
			this.panel2.AccessibleName = null;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackgroundImage = CameraSettingResource.EU_CAM_SET__A_BOTTOM;
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnOK);
			this.panel2.Font = null;
			this.panel2.Name = "panel2";
			//
			// btnCancel
			//
			this.btnCancel.AccessibleDescription = null;
			this.btnCancel.AccessibleName = null;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.BackColor = Color.Transparent;
			this.btnCancel.BackgroundImage = null;
			this.btnCancel.DrawEdge = true;
			this.btnCancel.FocusColor = Color.FromArgb(230, 184, 19);
			this.btnCancel.ForeColor = Color.White;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TextAlign = ContentAlignment.MiddleCenter;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			//
			// btnOK
			//
			this.btnOK.AccessibleDescription = null;
			this.btnOK.AccessibleName = null;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.BackColor = Color.Transparent;
			this.btnOK.BackgroundImage = null;
			this.btnOK.DrawEdge = true;
			this.btnOK.FocusColor = Color.FromArgb(230, 184, 19);
			this.btnOK.ForeColor = Color.White;
			this.btnOK.Name = "btnOK";
			this.btnOK.TextAlign = ContentAlignment.MiddleCenter;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			//
			// panel1
			//
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackColor = Color.Transparent;
			this.panel1.BackgroundImage = CameraSettingResource.EU_CAM_SET_A_BACK;
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			//
			// label2
			//
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = Color.White;
			this.label2.Name = "label2";
			this.label2.UseCompatibleTextRendering = true;
			//
			// label1
			//
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = Color.White;
			this.label1.Name = "label1";
			this.label1.UseCompatibleTextRendering = true;
			//
			// labelTitle
			//
			this.labelTitle.AccessibleDescription = null;
			this.labelTitle.AccessibleName = null;
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.Image = CameraSettingResource.EU_SET_BAR_TITLE;
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.UseCompatibleTextRendering = true;
			//
			// FirmwareUpdate
			//
			this.AccessibleDescription = null;
			this.AccessibleName = null;
            this.AutoScaleMode = AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.BackColor = Color.Black;
			this.BackgroundImage = null;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.labelTitle);
			this.ForeColor = Color.Black;
			this.Name = "FirmwareUpdate";
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        private BellaLin.CameraSettingTextBox btnCancel;
        private BellaLin.CameraSettingTextBox btnOK;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private CustomControl.AntiAliasLabel labelTitle;
        private CustomControl.AntiAliasLabel label1;
        private CustomControl.AntiAliasLabel label2;
        private OpenFileDialog openFileDialog;
        #endregion
    }
}
