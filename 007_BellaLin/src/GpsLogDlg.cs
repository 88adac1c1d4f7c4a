/*
 * Gets GPS log files off the camera, shows progress while doing so, and then closes itself. On
 * Load it either asks the camera to write its GPS log and waits for the completion event, or waits
 * briefly; then it walks the camera's GPS log folders and downloads each item into a temp folder,
 * one request at a time. It passes that folder to MapUtility, optionally deletes the items on the
 * camera, and closes. Camera events and async callbacks are re-posted to the UI thread with
 * BeginInvoke before they touch controls. handleList, dlCount and cancelFlag carry the state
 * across this chain. SetCameraController must be called before the form loads, and closing the
 * form unsubscribes the camera events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using EDSDKLib;

namespace BellaLin
{
	public class GPSLogDlg : Form
	{
		private CameraController cameraController;
		private string label;
		/// <summary>
		/// Set by camera shutdown, a card-protect error or Cancel; downloadGpsLog checks it before
		/// each item and, once it is set, takes the finish branch with whatever has arrived so far.
		/// </summary>
		private bool cancelFlag;
		/// <summary>
		/// Flattened folder tree from both GPS log roots; each entry owns its ObjectRef until the
		/// finish branch of downloadGpsLog releases it.
		/// </summary>
		private List<ObjectItemInfo> handleList;

		/// <summary>
		/// Number of items downloaded successfully, which is also the handleList index of the next
		/// item to request.
		/// </summary>
		private int dlCount;

		private IContainer components;
		private System.Windows.Forms.Timer timer1;
		private Label label1;
		private ProgressBar progressBar1;
		private Button btnCancel;

		[DllImport("user32.dll")]
		public static extern IntPtr LoadIcon(int hinst, IntPtr name);

		IntPtr IDI_WARNING_ID = new IntPtr(32515);

		public GPSLogDlg()
		{
			InitializeComponent();

			TopMost = true;
			Icon icon = Icon.FromHandle(LoadIcon(0, IDI_WARNING_ID));
			label = label1.Text;
			this.btnCancel.Visible = false;
		}

		/// <summary>
		/// Must run before the form loads, since GPSLogDlg_Load reads the controller; the
		/// FormClosing handler removes these four subscriptions again.
		/// </summary>
		public void SetCameraController(CameraController cameraController)
		{
			this.cameraController = cameraController;
			this.cameraController.CameraModel.ShutDown += new System.EventHandler(cameraShutDownEventHandler);
			this.cameraController.CameraModel.GpsLogOutPutComplete += new StateEventHandler(cameraGpsLogOutPutCompleteEventHandler);
			this.cameraController.CameraModel.GpsLogOutPutProgress += new StateEventHandler(cameraGpsLogOutPutProgressEventHandler);
			this.cameraController.CameraModel.Error += new ErrorEventHandler(Error);
		}

		private void cameraShutDownEventHandler(object sender, EventArgs e)
		{
			// Events can arrive on another thread, so the handler re-posts itself with the same
			// arguments and returns; the body then runs on the thread that owns the form.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new EventHandler(cameraShutDownEventHandler), new object[] { sender, e });
				return;
			}

			label1.Text = "";
			// With the flag set, a download callback that still arrives makes downloadGpsLog
			// finish instead of requesting another item.
			cancelFlag = true;
			Close();
		}

		private void cameraGpsLogOutPutCompleteEventHandler(object sender, StateEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new StateEventHandler(cameraGpsLogOutPutCompleteEventHandler), new object[] { sender, e});
				return;
			}

			// Each failure state gets its own message; DeviceMediaUnloaded, OK and any unlisted
			// state show nothing.
			switch (e.State)
			{
				case (uint)EDSDK.EdsCaptureOutPutCompleteState.CardFull:
					showGpsLogOutPutMessageBox(StringTable.MSG_GPS_CARDFULL, "EOS Utility");
					break;
				case (uint)EDSDK.EdsCaptureOutPutCompleteState.CardNoCard:
					showGpsLogOutPutMessageBox(StringTable.MSG_NO_CARD, "EOS Utility");
					break;
				case (uint)EDSDK.EdsCaptureOutPutCompleteState.CardProtect:
					showGpsLogOutPutMessageBox(StringTable.MSG_CARD_PROTECT, "EOS Utility");
					break;
				case (uint)EDSDK.EdsCaptureOutPutCompleteState.DeviceCardError:
					showGpsLogOutPutMessageBox(StringTable.MSG_CARD_ERROR, "EOS Utility");
					break;
				case (uint)EDSDK.EdsCaptureOutPutCompleteState.DeviceSuspend:
					showGpsLogOutPutMessageBox(StringTable.MSG_BATTERY_LOW, "EOS Utility");
					break;
				case (uint)EDSDK.EdsCaptureOutPutCompleteState.DeviceMediaUnloaded:
				case (uint)EDSDK.EdsCaptureOutPutCompleteState.OK:
					break;
			}

			// Only OK leads to a download: logging is ended first, and endGpsLoggingMode then
			// starts btnDownload_Click. Every other state, DeviceMediaUnloaded included, ends
			// logging and closes through endGPSLogDlg.
			if (e.State == (uint)EDSDK.EdsCaptureOutPutCompleteState.OK)
			{
				cameraController.actionPerformed("endGpsLogging", EventArgs.Empty, new AsyncCallback(endGpsLoggingMode));
			}
			else
			{
				cameraController.actionPerformed("endGpsLogging", EventArgs.Empty, new AsyncCallback(endGPSLogDlg));
			}
		}

		private void showGpsLogOutPutMessageBox(string text, string caption)
		{
			// A temporary topmost owner keeps the message box above other windows, and the using
			// block disposes that owner once the box is dismissed.
			using (var form = new Form()) {
				//Cannot handle the case passively because it transits to the other screens by the other dialog boxes.
				form.TopMost = true;
				MessageBox.Show(form, text, caption);
				form.TopMost = false;
			}
		}

		private void endGPSLogDlg(IAsyncResult ar)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new AsyncCallback(endGPSLogDlg), new object[] { ar });
				return;
			}
			Close();
		}

		/// <summary>
		/// Shared continuation for a successful endGpsLogging and for the delay started in Load;
		/// either way the download begins on the UI thread.
		/// </summary>
		private void endGpsLoggingMode(IAsyncResult ar)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new AsyncCallback(endGpsLoggingMode), new object[] { ar });
				return;
			}

			btnDownload_Click(this, EventArgs.Empty);
		}

			private void cameraGpsLogOutPutProgressEventHandler(object sender, StateEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new StateEventHandler(cameraGpsLogOutPutProgressEventHandler), new object[] { sender, e });
				return;
			}

			// The state is written straight into the bar, so it must lie within the bar's Minimum
			// and Maximum or the assignment throws.
			progressBar1.Value = (int)e.State;
		}

		/// <summary>
		/// Wired to FormClosing in InitializeComponent; a new delegate over the same method
		/// compares equal, so -= removes what SetCameraController added.
		/// </summary>
		private void WillSoonShutDownDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (cameraController != null)
			{
				cameraController.CameraModel.ShutDown -= new System.EventHandler(cameraShutDownEventHandler);
				cameraController.CameraModel.GpsLogOutPutComplete -= new StateEventHandler(cameraGpsLogOutPutCompleteEventHandler);
				cameraController.CameraModel.GpsLogOutPutProgress -= new StateEventHandler(cameraGpsLogOutPutProgressEventHandler);
				cameraController.CameraModel.Error -= new ErrorEventHandler(Error);
			}
		}

		/// <summary>
		/// Only the write-protected code stops the chain; any other error is ignored here.
		/// </summary>
		private void Error(object sender, ErrorEventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new ErrorEventHandler(Error), new object[] { sender, e });
				return;
			}

			uint errorID = e.ErrorCode;
			if(errorID == ErrorModel.EU_ERR_CARD_PROTECTED)
			{
				this.cancelFlag = true;
			}
		}
		
		
		/// <summary>
		/// Walks both GPS log roots into a fresh handleList and starts the chain with the first
		/// request. The root handles are released once that is done, while the item refs stay in
		/// handleList.
		/// </summary>
		private void btnDownload_Click(object sender, EventArgs e)
		{
			label1.Text = null;
			handleList = new List<ObjectItemInfo>();
			IntPtr handle1, handle2;
			uint err = EDSDK.EdsGetGpsLogCurrentHandle(cameraController.CameraModel.Camera, out handle1, out handle2);
			if((err == EDSDK.EDS_ERR_OK) && (handle1 != IntPtr.Zero))
			{
				GetDirectoryTree(handle1, handleList);
			}

			if((err == EDSDK.EDS_ERR_OK) && (handle2 != IntPtr.Zero))
			{
				GetDirectoryTree(handle2, handleList);
			}
			
			if(handleList.Count != 0)
			{
				label1.Text = StringTable.MSG_GPS_DOWNLOAD;
				btnCancel.Visible = true;
				dlCount = 0;
				this.progressBar1.Value = 0;
				downloadGpsLog();
			} 

			if(handle1 != IntPtr.Zero)
			{
				EDSDK.EdsRelease(handle1);
			}
			if(handle2 != IntPtr.Zero)
			{
				EDSDK.EdsRelease(handle2);
			}

			// If nothing was found, no chain was started, so the form closes here; otherwise
			// downloadGpsLog closes it at the end.
			if (handleList.Count == 0)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Each call updates the progress and then either requests the next item, continuing in
		/// endDownloadGpsLog, or finishes. Example with 4 items: successive calls see dlCount 0 to
		/// 4 and set the bar to 0, 25, 50, 75 and 100, and the call with dlCount 4 runs the finish
		/// branch.
		/// </summary>
		private void downloadGpsLog()
		{
			// The bar reaches 100 only on the call that takes the finish branch, so any later call
			// does nothing.
			if(this.progressBar1.Value != 100)
			{
				this.progressBar1.Value = 100 * this.dlCount / this.handleList.Count;
				string path = Path.GetTempPath() + "GpsLogFiles";
				if((dlCount < handleList.Count) && (!cancelFlag))
				{
					ObjectItemInfo info = handleList[dlCount];
					info.DownloadPath = path + @"\" + info.DirectoryInfo.szFileName;
					ObjectEventArgs objArgs = new ObjectEventArgs(info.ObjectRef, info.DownloadPath);
					cameraController.actionPerformed("downloadObjectSimple", objArgs, new AsyncCallback(endDownloadGpsLog));
				}
				else
				{
					// The finish branch also runs on cancel, so MapUtility gets the temp folder
					// even when only some items arrived.
					MapUtility("EU 0 \"" + path + "\"");
					// Camera-side deletion runs only when every item arrived and the setting asks
					// for it; any failed delete leads to a single warning.
					if(this.dlCount == handleList.Count)
					{
						bool isOldFileExist = false;
						if (AppSettings.Default.IsDeleteGPSLogFiles)
						{
							for(int i = 0; i < dlCount; i++)
							{
								if(EDSDK.EdsDeleteDirectoryItem(handleList[i].ObjectRef) != EDSDK.EDS_ERR_OK)
								{
									isOldFileExist = true;
								}
							}
						}
						if (isOldFileExist)
						{
							// The warning runs on its own thread, so the release loop and Close
							// below are not held up by the message box.
							Thread thread = new Thread(this.run);
							thread.Start();
						}
					}
					foreach(ObjectItemInfo item in handleList)
					{
						EDSDK.EdsRelease(item.ObjectRef);
					} 
					Close();
				}
			}
		}

		void run()
		{
			MessageBox.Show(StringTable.MSG_FAIL_DELETE_GPSLOG, "EOS Utility");
		}

		/// <summary>
		/// AsyncState carries the result code of downloadObjectSimple. Success advances dlCount and
		/// requests the next item; any other code closes the form without the finish branch.
		/// </summary>
		private void endDownloadGpsLog(IAsyncResult ar)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new AsyncCallback(endDownloadGpsLog), new object[] { ar });
				return;
			}

			if(Convert.ToUInt32(ar.AsyncState) == EDSDK.EDS_ERR_OK)
			{
				dlCount++;
				downloadGpsLog();
			}
			else
			{
				Close();
			}
		}

		/// <summary>
		/// A missing path is raised as an exception so that it and any failure to start the process
		/// end in the same empty catch.
		/// </summary>
		private void MapUtility(string param)
		{
			try
			{
				string file = GetMUInstallPath();
				if (String.IsNullOrEmpty(file))
				{
					throw new Exception("The application is not found.");
				}

				System.Diagnostics.Process.Start(file, param);
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Depth-first walk in which each child, folder or file, is appended before its own
		/// children. Children whose ref or item info cannot be read are skipped, but a failed
		/// attribute read still adds the item. The result is the last error code set, so later
		/// calls, recursive ones included, overwrite earlier codes.
		/// </summary>
		private uint GetDirectoryTree(IntPtr objRef, List<ObjectItemInfo> list)
		{
			uint err = EDSDK.EDS_ERR_OK;
			int children;
			if (err == EDSDK.EDS_ERR_OK) 
			{
				err = EDSDK.EdsGetChildCount( objRef, out children );
				if (err == EDSDK.EDS_ERR_OK)
				{
					for(int i = 0; i < children; i++)
					{
						IntPtr itemRef = IntPtr.Zero;
						err = EDSDK.EdsGetChildAtIndex(objRef, i, out itemRef);
						if (err == EDSDK.EDS_ERR_OK) 
						{
							EDSDK.EdsDirectoryItemInfo info;
							err = EDSDK.EdsGetDirectoryItemInfo(itemRef, out info);
							if (err == EDSDK.EDS_ERR_OK) 
							{
								EDSDK.EdsFileAttribute attr;
								err = EDSDK.EdsGetAttribute(itemRef, out attr);
									ObjectItemInfo item = new ObjectItemInfo(ObjectItemEvent.Created, itemRef, info, attr, info.szFileName);
									list.Add(item);
									if((item != null) && (item.DirectoryInfo.isFolder != 0))
									{
										err = GetDirectoryTree(item.ObjectRef, list);
									}
							}

						}
					}
				}
			}
			return err;
		}

		/// <summary>
		/// The download already requested still completes; the next downloadGpsLog call then takes
		/// the finish branch. The button is disabled so it cannot be pressed twice.
		/// </summary>
		private void button2_Click(object sender, EventArgs e)
		{
			cancelFlag = true;
			btnCancel.Enabled = false;
		}

		private void GPSLogDlg_Load(object sender, EventArgs e)
		{
			// When IsGpsLogListNum is set, the flow resumes in the GpsLogOutPutComplete handler;
			// otherwise the delay callback goes straight to the download.
			if (cameraController.CameraModel.IsGpsLogListNum)
			{
				label1.Text = StringTable.MSG_GPS_SAVE_CARD;
				cameraController.actionPerformed("startGpsLogging", EventArgs.Empty);
			}
			else
			{
				cameraController.actionPerformed("delay", new DelayEventArgs(300), new AsyncCallback(endGpsLoggingMode));
			}
		}


		/// <summary>
		/// Returns the registered importer path. It returns null when the path is missing, is not a
		/// file, or any step throws, and an empty string when the version needs an update. A
		/// version with more than two parts and a major of at most 1 must have major 1 and minor at
		/// least 4: 1.3.0 and 0.9.1 fail, 1.4.2 and 2.0.0 pass, and a two-part 1.3 is not checked.
		/// </summary>
		public static string GetMUInstallPath()
		{
			string folder = null;
			string subKeyName, valueName;
			try
			{
				subKeyName = @"SOFTWARE\Selnevel_Inc_IC\MapUtility Shared";
				valueName = "ImporterExePath";
				folder = getLocalMachineRegistry(subKeyName, valueName);
				if (folder != null && !File.Exists(folder))
				{
					folder = null;
				}

				if (!String.IsNullOrEmpty(folder))
				{
					subKeyName = @"SOFTWARE\Selnevel_Inc_IC\MapUtility Shared";
					valueName = "InstallVersion";
					string[] Version = getLocalMachineRegistry(subKeyName, valueName).Split('.');
					if ((Version.Length > 2) && (int.Parse(Version[0]) <= 1))
					{
                        //Versions before 1.4 require an update
                        if ((int.Parse(Version[0]) != 1) || (int.Parse(Version[1]) < 4))
						{
							MessageBox.Show(StringTable.MSG_GPS_MU_UPDATE);
							return String.Empty;
 						}
					}
 				}
			}
			catch
			{
				// A missing or unparsable InstallVersion ends up here; the update message appears
				// only if a valid path had already been found.
				if (!String.IsNullOrEmpty(folder))
				{
					MessageBox.Show(StringTable.MSG_GPS_MU_UPDATE, "EOS Utility");
				}
				folder = null;
			}
			return folder;
		}

		/// <summary>
		/// Reads a string value under HKEY_LOCAL_MACHINE. A missing key, a missing value, a
		/// non-string value or any exception gives null.
		/// </summary>
		private static String getLocalMachineRegistry(string subKeyName, string valueName)
		{
			String folder = null;
			try
			{
				Microsoft.Win32.RegistryKey LocalMachineSoftwareInstalled = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subKeyName);
				if (LocalMachineSoftwareInstalled != null)
				{
					folder = (string)LocalMachineSoftwareInstalled.GetValue(valueName);
					LocalMachineSoftwareInstalled.Close();
				}
			}
			catch
			{
			}
			return folder;
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BellaLin.GPSLogDlg));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label1 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Step = 1;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.button2_Click);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GPSLogDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WillSoonShutDownDlg_FormClosing);
			this.Load += new System.EventHandler(this.GPSLogDlg_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	
		/// <summary>
		/// Maps the card-protect code that Error checks onto the EDSDK write-protected code.
		/// </summary>
		private static class ErrorModel { public const uint EU_ERR_CARD_PROTECTED = EDSDK.EDS_ERR_WRITE_PROTECTED; }
	}
}
