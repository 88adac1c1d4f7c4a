/*
 * Lets the user pick which web-service accounts are stored on a connected camera. On load a
 * BackgroundWorker sets up a CCLManager, checks the region, and steps through the root-certificate
 * and login dialogs by reporting step codes that ProgressChanged handles on the UI thread. It then
 * registers the device and reads the server's service list and the camera's spec and current list
 * from properties 97u and 98u. The two threads coordinate through waitUIAction, _err and the
 * dialogs' DialogResult, which the worker polls. The user copies, deletes and reorders rows in
 * cameraListView, and OK writes adjacent rows grouped by ServiceID back to property 98u.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CA301UI;
using CCLForCWDC8;
using EDSDKLib;

namespace SolreNix
{
    public partial class WebServiceRegisterDlg : Form 
    {
        private CCLManager m_cclMgr;
		private IntPtr cameraRef;
        private PelneZaUserInfo m_userInfo;
		/// <summary>
		/// Static, so once the certificate step finishes, later instances of this dialog in the
		/// same process skip it.
		/// </summary>
		private static bool rootCertificateEnd = false;

        /// <summary>
        /// Parallel to cameraIconList: entry i holds the ServiceID whose icon is image i.
        /// getCameraIconIndex searches it, and btnRegist_Click appends to both lists together.
        /// </summary>
        private List<uint> cameraIconListID;

        /// <summary>
        /// Set in renewWebServerData when the server has exactly one account row and
        /// DeviceRegisterStatus is 0; read at step 100 to decide on clicking Edit automatically.
        /// </summary>
        private bool firstAction = false;

        /// <summary>
        /// serverData is the list from GetWebServiceList with resized icons; cameraData is the list
        /// decoded from camera property 98u. Either entry type may carry several accounts.
        /// </summary>
        private List<WebServiceData> serverData;
        private List<WebServiceData> cameraData;
        /// <summary>
        /// Both limits come from the camera spec (property 97u) and stay 0 until the worker reads
        /// it. serviceMaxCount caps the number of service groups (serviceCount), and
        /// accountMaxCount caps the rows in one group (insertIndex returns -2).
        /// </summary>
        private int serviceMaxCount;
        private int accountMaxCount;
        /// <summary>
        /// Static and set through NetworkServerRegion before the dialog runs; DoWork checks it
        /// against the country reported by CCLManager.
        /// </summary>
        private static uint networkServerRegion;

        /// <summary>
        /// Polled without blocking by _CCLProgressCBR; while it is null or unsignalled, the
        /// callback never asks for a cancel.
        /// </summary>
        private ManualResetEvent m_progressCancelEvent = null;
        /// <summary>
        /// Rebuilt on every call of isChildItemIndex(List&lt;int&gt;) and read by the int overload.
        /// </summary>
        private List<int> childIndices;
        private List<WebServiceData> webServerList;

        public static uint NetworkServerRegion
        {
            set { networkServerRegion = value; }
        }

        /// <summary>
        /// getErrorMessage uses this to pass message text through ServiceNameReplace.
        /// </summary>
        public static bool IsChinaCamera {
            get {
                return (networkServerRegion == (uint)CA301UI.CCLManager.WEB_SERVICE_ACTION_REGION.CHINA);
            }
        }

		public IntPtr CameraRef
		{
			get
			{
				return cameraRef; 
			}
			set
			{
				cameraRef = value; 
			}
		}

        public WebServiceRegisterDlg()
        {
            InitializeComponent();
            serviceMaxCount = 0;
            accountMaxCount = 0;

        }

        /// <summary>
        /// Passed as the progress callback to PelneZaLogin4RegisterDevice. Only callback type 19 is
        /// examined, and only a signalled event turns it into a cancel; every other case returns
        /// success.
        /// </summary>
        public uint _CCLProgressCBR(uint callbackType, object data)
        {
            uint returnValue = CCLManager.CCL_PROGRES_SUCCESS;
            if (callbackType == 19u)
            {
                if ((m_progressCancelEvent != null) && (m_progressCancelEvent.WaitOne(0, false)))
                {
                    returnValue = CCLManager.CCL_PROGRES_CANCEL;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Each button image is replaced by a copy whose magenta pixels are transparent, and then
        /// the worker is started. Register stays disabled until a server row is selected.
        /// </summary>
        private void WebServiceRegisterDlg_Load(object sender, EventArgs e)
        {
            Bitmap b = new Bitmap(btnRegist.Image);
            b.MakeTransparent(Color.Magenta);
            btnRegist.Image = b;

            b = new Bitmap(btnDelete.Image);
            b.MakeTransparent(Color.Magenta);
            btnDelete.Image = b;

            b = new Bitmap(btnAllDelete.Image);
            b.MakeTransparent(Color.Magenta);
            btnAllDelete.Image = b;

            b = new Bitmap(pictureBox1.Image);
            b.MakeTransparent(Color.Magenta);
            pictureBox1.Image = b;

            b = new Bitmap(btnUp.Image);
            b.MakeTransparent(Color.Magenta);
            btnUp.Image = b;

            b = new Bitmap(btnDown.Image);
            b.MakeTransparent(Color.Magenta);
            btnDown.Image = b;

            b = new Bitmap(btnEdit.Image);
            b.MakeTransparent(Color.Magenta);
            btnEdit.Image = b;

			// Created here so _cclDeviceInfo is not null before the worker replaces it with the
			// values it reads from the camera.
			_cclDeviceInfo = new CCLDeviceInfo();

            updateButton();
            btnRegist.Enabled = false;
            backgroundPelneZaWeb.RunWorkerAsync();
        }

        /// <summary>
        /// Yields -1 unless exactly one server row is selected.
        /// </summary>
        private int selectServerIndex
        {
            get
            {
                int index = -1;
                if (serverListView.SelectedIndices.Count == 1)
                {
                    index = serverListView.SelectedIndices[0];
                }
                return index;
            }
        }

		/// <summary>
		/// Shared between the threads: DoWork writes it, and ProgressChanged reads it on every
		/// report to choose between error handling and the step switch.
		/// </summary>
		private CA301UI.UIError _err;

		private CCLDeviceInfo _cclDeviceInfo;

		private WebServiceDataContainer cameraWebService;

        private RootCertificateDlg rootDlg;
        private WebServiveLoginDlg loginDlg;
        /// <summary>
        /// Handshake with the worker. The worker sets 0 and spins until the UI thread changes it.
        /// ProgressChanged sets 1 after handling a step, or -1 after opening the maintenance or
        /// T&amp;C page, which makes the login loop run again.
        /// </summary>
        private int waitUIAction;

        /// <summary>
        /// Each value is both the progress bar position and the step code switched on in
        /// ProgressChanged. The steps 90, 92, 94 and 100 are passed as literals.
        /// </summary>
        private const int progressStart = 0;
        private const int progressRootCertificateDialog = 10;
        private const int progressRootCertificateCheck = 20;
        private const int progressLoginDialog = 30;
        private const int progressLoginDialogRetry = 31;
        private const int progressLoginCheck = 40;
        private const int progressGetDeviceInfo = 50;
        private const int progressPelneZaLoginRegisterDevice = 60;
        private const int progressGetWebServiceList = 70;

        /// <summary>
        /// Rebuilds childIndices with every row that belongs to a run of two or more adjacent rows
        /// with the same ImageIndex; a row alone in its run is left out. Example: ImageIndex
        /// 0,1,1,2 gives {1,2}. The method then returns true only when exactly one row is selected
        /// and that row is in the set.
        /// </summary>
        private bool isChildItemIndex(List<int> indices)
        {
            int prevIndex, i;
            bool retValue = false;

            childIndices = new List<int>();

            prevIndex = -2;
            for (i = 0; i < cameraListView.Items.Count; i++)
            {
                if (cameraListView.Items[i].ImageIndex == prevIndex)
                {
                    // Steps back one row, so the first row of the run, already passed by the outer
                    // loop, is added as well.
                    i--;
                    for (; (i < cameraListView.Items.Count) && (cameraListView.Items[i].ImageIndex == prevIndex); i++)
                    {
                        this.childIndices.Add(i);
                    }
                }
                if (i < cameraListView.Items.Count)
                {
                    prevIndex = cameraListView.Items[i].ImageIndex;
                }
            }

            // A multi-row selection never counts as a child selection, but childIndices has
            // already been rebuilt for the int overload.
            if (indices.Count > 1) return false;
            foreach (int index in indices)
            {
                if (isChildItemIndex(index)) retValue = true;
            }

            return retValue;
        }

        /// <summary>
        /// Depends on childIndices from the most recent call of the list overload.
        /// </summary>
        private bool isChildItemIndex(int index)
        {
            return this.childIndices.IndexOf(index) >= 0;
        }

        /// <summary>
        /// For a single row inside a group, Up and Down are enabled only when the row above or
        /// below is also in childIndices. Example: with ImageIndex 0,1,1,2 and row 2 selected, Up
        /// is on and Down is off. Otherwise they follow the list ends. Edit is enabled in every
        /// case.
        /// </summary>
        private void updateButton()
        {
            List<int> indices = cameraListView.SelectedIndices;

            if (indices.Count == 0)
            {
                this.btnDown.Enabled = false;
                this.btnUp.Enabled = false;
                this.btnDelete.Enabled = false;
                this.btnAllDelete.Enabled = false;
            }
            else
            {
                if (isChildItemIndex(indices))
                {
                    this.btnUp.Enabled = indices[0] > 0 && isChildItemIndex(indices[0] - 1);
                    this.btnDown.Enabled = isChildItemIndex(indices[0] + 1);
                }
                else
                {
                    this.btnUp.Enabled = indices[0] > 0;
                    this.btnDown.Enabled = indices[indices.Count - 1] + 1 < cameraListView.Items.Count;
                }
                this.btnDelete.Enabled = true;
                this.btnAllDelete.Enabled = true;
            }
            this.btnEdit.Enabled = true;
            cameraListView.Invalidate();
        }

        /// <summary>
        /// DialogResult is set first, so SetWebServiceData can override it with Cancel when the
        /// camera write fails; the dialog closes either way.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            SetWebServiceData();
			this.Close();
        }

        /// <summary>
        /// Returns the first serverData entry with the ID, or null. A null serverData makes the
        /// foreach throw.
        /// </summary>
        private WebServiceData findService(uint id)
        {
            foreach(WebServiceData data in this.serverData)
            {
                if (data.ServiceID == id)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// Each server row's Tag holds one account (see renewWebServerData), so only
        /// AccountDataList[0] is compared. This is the first match tried when mapping a camera
        /// account to a server row.
        /// </summary>
        private WebServiceData findServiceForlistViewServerName(uint id, string name)
        {
            foreach (ListViewItem item in this.serverListView.Items)
            {
                WebServiceData w = (WebServiceData)item.Tag;
                if (w.ServiceID == id && w.AccountDataList[0].AccountName == name)
                {
                    return w;
                }
            }
            return null;
        }

        /// <summary>
        /// Fallback match by alias ID, used when the account name stored on the camera no longer
        /// matches the server's.
        /// </summary>
        private WebServiceData findServiceForlistViewServer(uint id, string aliasID)
        {
            foreach (ListViewItem item in this.serverListView.Items)
            {
                WebServiceData w = (WebServiceData)item.Tag;
                if (w.ServiceID == id && 
                    w.AccountDataList[0].AccountAliasID == aliasID)
                {
                    return w;
                }
            }
            return null;
        }

        /// <summary>
        /// Used by btnRegist_Click to skip an account that is already in the camera list.
        /// </summary>
        private WebServiceData findServiceForCameraListView(uint id, string aliasID)
        {
            foreach (ListViewItem item in this.cameraListView.Items)
            {
                WebServiceData w = (WebServiceData)item.Tag;
                if (w.ServiceID == id &&
                    w.AccountDataList[0].AccountAliasID == aliasID)
                {
                    return w;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the contiguous run of rows with this ServiceID and returns the index just after
        /// it, so a new account joins its group. Example: IDs 5,7,7,9 with id 7 gives 3 when
        /// accountMaxCount is 3, and -2 when it is 2. The method returns -1 when the service is
        /// absent.
        /// </summary>
        private int insertIndex(uint id)
        {
            for (int i = 0; i < this.cameraListView.Items.Count; i++)
            {
                if (((WebServiceData)this.cameraListView.Items[i].Tag).ServiceID == id)
                {
                    int start = i;
                    for (; (i < this.cameraListView.Items.Count) && 
                        (((WebServiceData)this.cameraListView.Items[i].Tag).ServiceID == id); i++)
                    {
                        ;
                    }
                    if ((i - start) >= this.accountMaxCount) return -2;
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Counts runs of equal ServiceID, not distinct IDs. Example: 5,5,7,5 counts 3. A first row
        /// with ServiceID 0 matches the initial previous value and is not counted.
        /// </summary>
        private int serviceCount()
        {
            uint previousServiceID = 0;
            int count = 0;
            for (int i = 0; i < cameraListView.Items.Count; i++)
            {
                WebServiceData data = (WebServiceData)this.cameraListView.Items[i].Tag;
                if (data.ServiceID != previousServiceID) count++;
                previousServiceID = data.ServiceID;
            }
            return count;
        }

        private void listViewCamera_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateButton();
        }

        /// <summary>
        /// Register becomes enabled when at least one selected server row has an alias ID missing
        /// from every camera row. Only AccountAliasID is compared, not ServiceID.
        /// </summary>
        private void listViewServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateButton();

            bool enableRegisterButton = false;

            foreach (ListViewItem serversitem in serverListView.SelectedItems)
            {
                bool isExist = false;
                WebServiceData serverData = (WebServiceData)serversitem.Tag;
                foreach (ListViewItem cameraItem in cameraListView.Items)
                {
                    WebServiceData cameraData = (WebServiceData)cameraItem.Tag;

                    if (serverData.AccountDataList[0].AccountAliasID == cameraData.AccountDataList[0].AccountAliasID)
                    {
                        isExist = true;
                    }
                }
                if (!isExist)
                {
                    enableRegisterButton = true;
                }
            }

            this.btnRegist.Enabled = enableRegisterButton;
        }

        /// <summary>
        /// With several server rows selected, every camera row with the first selected row's
        /// ServiceID is removed first, so that group is replaced rather than extended. Each
        /// selected row is then cloned and placed after its group, or appended as a new group. The
        /// first limit hit shows a message and returns, keeping the rows added so far.
        /// </summary>
        private void btnRegist_Click(object sender, EventArgs e)
        {
            if (serverListView.SelectedItems.Count > 1)
            {
                List<ListViewItem> removedItem = new List<ListViewItem>();
                uint id = ((WebServiceData)serverListView.SelectedItems[0].Tag).ServiceID;
                foreach (ListViewItem item in cameraListView.Items)
                {
                    if (id == ((WebServiceData)item.Tag).ServiceID)
                    {
                        removedItem.Add(item);
                    }
                }
                foreach (ListViewItem item in removedItem)
                {
                    cameraListView.Items.Remove(item);
                }
            }
            foreach (ListViewItem serversitem in serverListView.SelectedItems)
            {
                WebServiceData sdata = (WebServiceData)serversitem.Tag;
                // An icon is added to cameraIconList only the first time a service appears,
                // keeping cameraIconListID aligned with the image indices.
                int icoIndex = getCameraIconIndex(sdata.ServiceID);
                if (icoIndex < 0)
                {
                    this.cameraIconList.Images.Add(new Bitmap(sdata.IconData));
                    icoIndex = cameraIconListID.Count;
                    cameraIconListID.Add(sdata.ServiceID);
                }
                ListViewItem item = (ListViewItem)serversitem.Clone();
                item.ImageIndex = icoIndex;
                if (findServiceForCameraListView(sdata.ServiceID, sdata.AccountDataList[0].AccountAliasID) == null)
                {
                    int idx = insertIndex(sdata.ServiceID);
                    if (idx == -2)
                    {
                        MessageBox.Show(EOS_Web_Service_Register.StringTable.MSG_WEB_NOTHING_MORE_CAN_BE_ADDED,
                            Application.ProductName);
                        return;
                    }
                    if (idx < 0)
                    {
                        if (this.serviceCount() >= this.serviceMaxCount)
                        {
                            MessageBox.Show(EOS_Web_Service_Register.StringTable.MSG_WEB_NO_MORE_WEB_SERVICES,
                                Application.ProductName);
                            return;
                        }
                        cameraListView.Items.Add(item);
                    }
                    else
                    {
                        cameraListView.Items.Insert(idx, item);
                    }
                }
            }
            cameraListView.Invalidate();
        }

        private int getCameraIconIndex(uint id)
        {
            for (int i = 0; i < this.cameraIconListID.Count; i++)
            {
                if (this.cameraIconListID[i] == id)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Removes only the rows; their icons stay in cameraIconList and cameraIconListID.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in cameraListView.SelectedItems)
            {
                this.cameraListView.Items.Remove(item);
            }
            this.cameraListView.Invalidate();
        }

        private void btnAllDelete_Click(object sender, EventArgs e)
        {
            this.cameraListView.Items.Clear();
            this.cameraListView.Invalidate();
        }

        /// <summary>
        /// If the CCLManager returns the settings page URL, the current camera rows are grouped
        /// into cameraWebService and the URL is shown modally. The form is then disabled and timer1
        /// is started, and its Tick rebuilds the lists. When the URL request fails, nothing is
        /// shown.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {


            string url;
            this._err = this.m_cclMgr.GetSNSSettingPage(null, null, out url);
            if (!this._err.IsError)
            {
                copyEditCameraData();

                WebServiceUpdateDlg dlg = new WebServiceUpdateDlg();
                dlg.URL = url;
                dlg.ShowDialog();

					this.Cursor = Cursors.WaitCursor;
					this.Enabled = false;
					this.timer1.Enabled = true;
            }

        }

        /// <summary>
        /// Groups adjacent rows with the same ServiceID into one entry holding each row's single
        /// account. Example: IDs 5,5,7 give two entries, the first with two accounts; non-adjacent
        /// rows of the same service become separate entries. Unlike SetWebServiceData, nothing is
        /// written to the camera; only cameraWebService and cameraData change.
        /// </summary>
        private void copyEditCameraData()
        {
            List<WebServiceData> newDataList = new List<WebServiceData>();

            WebServiceData wcdata = null;
            WebServiceData cafdata = null;
            foreach (ListViewItem item in this.cameraListView.Items)
            {
                if (item.Tag != null)
                {
                    wcdata = (WebServiceData)((WebServiceData)item.Tag).Clone();
                    // The icon bytes are copied into a new MemoryStream, so each entry reads its
                    // own stream position.
                    wcdata.IconData = new MemoryStream(((WebServiceData)item.Tag).IconData.ToArray());
                    if (cafdata != null)
                    {
                        if (cafdata.ServiceID == wcdata.ServiceID)
                        {
                            // Only index 0 is taken because every row's Tag carries exactly one
                            // account.
                            cafdata.AccountDataList.Add(wcdata.AccountDataList[0]);
                        }
                        else
                        {
                            newDataList.Add(cafdata);
                            cafdata = wcdata;
                        }
                    }
                    else
                    {
                        cafdata = wcdata;
                    }
                }
            }
            if (cafdata != null)
            {
                newDataList.Add(cafdata);
            }
			cameraWebService.WebServiceList = newDataList;
			cameraWebService.AccessID = m_cclMgr.DeviceAccessInfo.AccessID;
			cameraWebService.DeviceAliasID = m_cclMgr.DeviceAccessInfo.DeviceAliasID;
			cameraWebService.Password = m_cclMgr.DeviceAccessInfo.DRSPassword;
            this.cameraData = cameraWebService.WebServiceList;

        }

        /// <summary>
        /// For a selection that is not a single child, index walks up over the whole group above,
        /// so the selection jumps past that group. Example: ImageIndex 0,1,1,2 with row 3 selected
        /// gives index 1 and the order 0,2,1,1. A child row only swaps with its neighbour. Rows are
        /// reinserted at increasing positions to keep their order.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            int index = cameraListView.SelectedIndices[0] - 1;
            if (!isChildItemIndex(cameraListView.SelectedIndices))
            {
                for (int imageIndex = cameraListView.Items[index].ImageIndex;
                    index >= 0 && imageIndex == cameraListView.Items[index].ImageIndex; index--)
                {
                    ;
                }
                index++;
            }

            foreach (ListViewItem item in cameraListView.SelectedItems)
            {
                cameraListView.Items.Remove(item);
                cameraListView.Items.Insert(index++, item);
            }
            this.updateButton();
        }

        /// <summary>
        /// Mirror of btnUp_Click: index walks down over the group below to its last row. Example:
        /// ImageIndex 0,1,1,2 with row 0 selected gives index 2, and after the removal the order
        /// becomes 1,1,0,2. Each selected row is reinserted at that same index.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            int count = cameraListView.SelectedIndices.Count;
            int index = cameraListView.SelectedIndices[count - 1] + 1;
            if (!isChildItemIndex(cameraListView.SelectedIndices))
            {
                for (int imageIndex = cameraListView.Items[index].ImageIndex;
                    index < cameraListView.Items.Count && imageIndex == cameraListView.Items[index].ImageIndex; index++)
                {
                    ;
                }
                index--;
            }
            foreach (ListViewItem item in cameraListView.SelectedItems)
            {
                cameraListView.Items.Remove(item);
                cameraListView.Items.Insert(index, item);
            }
            this.updateButton();
        }

        /// <summary>
        /// The camera list is grouped into per-service entries, as in copyEditCameraData. It is
        /// serialized through cameraWebService and written back to the camera as property 98u, the
        /// same property read in backgroundPelneZaWeb_DoWork.
        /// </summary>
        private void SetWebServiceData()
        {
            List<WebServiceData> newDataList = new List<WebServiceData>();

            WebServiceData wcdata = null;
            WebServiceData cafdata = null;
            foreach (ListViewItem item in this.cameraListView.Items)
            {
                if (item.Tag != null)
                {
                    wcdata = (WebServiceData)((WebServiceData)item.Tag).Clone();
                    wcdata.IconData = new MemoryStream(((WebServiceData)item.Tag).IconData.ToArray());
                    if (cafdata != null)
                    {
                        if (cafdata.ServiceID == wcdata.ServiceID)
                        {
                            cafdata.AccountDataList.Add(wcdata.AccountDataList[0]);
                        }
                        else
                        {
                            newDataList.Add(cafdata);
                            cafdata = wcdata;
                        }
                    }
                    else
                    {
                        cafdata = wcdata;
                    }
                }
            }
            if (cafdata != null)
            {
                newDataList.Add(cafdata);
            }
			cameraWebService.WebServiceList = newDataList;
			cameraWebService.AccessID = m_cclMgr.DeviceAccessInfo.AccessID;
			cameraWebService.DeviceAliasID = m_cclMgr.DeviceAccessInfo.DeviceAliasID;
			cameraWebService.Password = m_cclMgr.DeviceAccessInfo.DRSPassword;
			// Serializes the grouped list, along with the access ID, alias ID and password just
			// set, into the byte form written to the camera.
			byte[] webServiceDataBytes = cameraWebService.Data;

			// The length written is the full serialized buffer. On failure the dialog result
			// becomes Cancel and the EDSDK error code is appended to the message.
			uint err = EDSDK.EdsSetPropertyData(cameraRef, 98u, 0, webServiceDataBytes.Length, webServiceDataBytes);
			if (err != EDSDK.EDS_ERR_OK)
			{
				this.DialogResult = DialogResult.Cancel;
				MessageBox.Show(EOS_Web_Service_Register.StringTable.MSG_ERROR_WEB + err.ToString(), Application.ProductName);
			}

        }

        /// <summary>
        /// Runs on the UI thread once for each ReportProgress call from DoWork. Any pending _err
        /// takes priority over the step code.
        /// </summary>
        private void backgroundPelneZaWeb_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            if (_err.IsError)
            {
				if (_err.ErrorID == UIErrorID.ERROR_WEB_SERVICE_MAINTENANCE)
				{
					// Maintenance and T&C errors open a page instead of closing the dialog; the -1
					// sends the worker's login loop round again.
					m_cclMgr.OpenMaintenancePage();
					waitUIAction = -1;
				}
				else if (_err.ErrorID == UIErrorID.ERROR_WEB_SERVICE_TANDC)
				{
					m_cclMgr.OpenTandcPage();
					waitUIAction = -1;
				}
				else
				{
					string message = getErrorMessage();
					if (string.IsNullOrEmpty(message))
					{
						MessageBox.Show(EOS_Web_Service_Register.StringTable.MSG_ERROR_WEB + _err.ErrorID.ToString());
					}
					else
					{
						MessageBox.Show(message, Application.ProductName);
					}
					// Every other error closes the dialog after the message. Unlisted IDs get the
					// generic text plus the numeric ID.
					this.Close();
				}
            }
            else
            {
                // Steps 50, 60 and 70 need no UI work, and 90, 92 and 94 match no case; the report
                // still releases the worker below.
                switch (e.ProgressPercentage)
                {
                case progressGetDeviceInfo:
                case progressPelneZaLoginRegisterDevice:
                case progressGetWebServiceList:
                    break;
                case progressStart:
                    this.btnOK.Enabled = false;
                    this.btnEdit.Enabled = false;
                    this.progressBar1.Visible = true;
                    break;
                case progressRootCertificateDialog:
                    // Without a camera the dialog is not shown and rootDlg stays null, so the
                    // worker skips waiting on it.
                    if (this.cameraRef != IntPtr.Zero)
                    {
                        if (this.rootDlg == null)
                        {
                            rootDlg = new RootCertificateDlg();
                        }
                        rootDlg.CameraRef = this.cameraRef;
                        rootDlg.ShowDialog(this);
                    }
                    break;
                case progressRootCertificateCheck:
                    if (rootDlg.DialogResult != DialogResult.OK)
                    {
                        Close();
                    }
                    break;
                case progressLoginDialog:
                    if (this.loginDlg == null)
                    {
                        this.loginDlg = new WebServiveLoginDlg();
                    }
                    // The login dialog is shown only while no user info is held; a retry uses
                    // progressLoginDialogRetry, which shows it unconditionally.
                    if (m_userInfo == null)
                    {
                        loginDlg.CCL = m_cclMgr;
                        loginDlg.ShowDialog(this);
                    }
                    break;
                case progressLoginDialogRetry:
                    loginDlg.ShowDialog(this);
                    break;
				case progressLoginCheck:
					this.Cursor = Cursors.WaitCursor;
					break;
                // The final step: both lists are built from serverData and cameraData, and the
                // first rows are selected.
                case 100:
                    this.Cursor = Cursors.Default;
                    renewWebServerData();
                    this.progressBar1.Visible = false;
                    updateButton();
                    btnOK.Enabled = true;
                    btnEdit.Enabled = true;
                    this.cameraListView.SelectedIndex = 0;
                    this.serverListView.SelectedIndex = 0;
                    // && binds tighter than ||, so Edit is clicked either when firstAction is set
                    // and the camera list is empty, or whenever the server list is empty.
                    if (firstAction && this.cameraListView.Items.Count == 0 ||this.serverListView.Items.Count == 0)
                    {
                        this.btnEdit.PerformClick();
                    }
                    break;

                }
            }
            // Each handled report releases a waiting worker by turning 0 into 1; a -1 set above is
            // kept.
            if (waitUIAction == 0)
            {
                waitUIAction = 1;
            }
        }

        /// <summary>
        /// Returns empty for IDs without a specific text; the caller then shows the generic message
        /// with the ID.
        /// </summary>
        private string getErrorMessage()
        {
            string message = string.Empty;
            switch (_err.ErrorID)
            {
            case UIErrorID.ERROR_WEB_SERVICE_LOGIN_ERROR:
                message = EOS_Web_Service_Register.StringTable.MSG_SERVICE_LOGIN_ERROR;
                break;
            case UIErrorID.ERROR_WEB_SERVICE_NOT_CONNECTED:
                message = EOS_Web_Service_Register.StringTable.MSG_ERROR_WEB_SERVICE_NOT_CONNECTED;
                break;
			case UIErrorID.ERROR_WEB_SERVICE_MAINTENANCE:
				message = EOS_Web_Service_Register.StringTable.MSG_ERROR_WEB_SERVICE_MAINTENANCE;
				break;
			case UIErrorID.ERROR_WEB_SERVICE_NOT_AVAILABLE:
				message = EOS_Web_Service_Register.StringTable.MSG_ERROR_WEB_SERVICE_NOT_AVAILABLE;
				break;
			case UIErrorID.ERROR_WEB_SERVICE_NOT_SUPPORTED_ACOUNT:
				message = EOS_Web_Service_Register.StringTable.MSG_ERROR_WEB_SERVICE_NOT_SUPPORTED_ACOUNT;
				break;
			case UIErrorID.ERROR_WEB_SERVICE_NOT_SUPPORTED_AREA:
				message = EOS_Web_Service_Register.StringTable.MSG_ERROR_WEB_SERVICE_NOT_SUPPORTED_AREA;
				break;
			default:
				break;
			}
			if (IsChinaCamera)
			{
				message = WebServiveLoginDlg.ServiceNameReplace(message);
			}
            return message;
        }

        /// <summary>
        /// Runs on the worker thread: initialisation, region check, certificate dialog, login loop,
        /// then the service list, camera spec and camera list. Each stage reports a step so the UI
        /// can react, and returns early on error so ProgressChanged shows it.
        /// </summary>
        private void backgroundPelneZaWeb_DoWork(object sender, DoWorkEventArgs e)
        {
            this.m_cclMgr = new CCLManager();
            this._err = this.m_cclMgr.Initialize();
            if (!this._err.IsError)
            {
                this._err = m_cclMgr.IsSupportPelneZaCountry();
                if (!this._err.IsError)
                {
					this._err = m_cclMgr.StartUp();
                }
            }

            bool pass = false;
            // The camera's country and the configured region must agree: CN needs the CHINA
            // region, and any other country needs a non-CHINA region. A mismatch overwrites any
            // earlier error with NOT_SUPPORTED_AREA.
            if (m_cclMgr.Country == "CN")
            {
				AUManager.g_china = true;
                if (networkServerRegion == (uint)CCLManager.WEB_SERVICE_ACTION_REGION.CHINA) pass = true;
            }
            else
            {
                if (networkServerRegion != (uint)CCLManager.WEB_SERVICE_ACTION_REGION.CHINA) pass = true;
            }
            if (!pass)
            {
                this._err.SetError(ErrorComponentID.UI, UIErrorID.ERROR_WEB_SERVICE_NOT_SUPPORTED_AREA);
            }
			
            // Reported before the error check, so the UI both disables OK and Edit and shows any
            // error already set.
            this.backgroundPelneZaWeb.ReportProgress(progressStart);
            if (this._err.IsError) return;

			if ((rootCertificateEnd == false) & (this._err.IsError == false))
			{
				this.waitUIAction = 0;
				this.backgroundPelneZaWeb.ReportProgress(progressRootCertificateDialog);
				// ProgressChanged is blocked inside ShowDialog, so waitUIAction only changes after
				// the certificate dialog closes.
				while (this.waitUIAction == 0)
				{
					System.Threading.Thread.Sleep(100);
				}
				System.Threading.Thread.Sleep(500);
				if (this.rootDlg != null)
				{
					// Cancel marks the worker cancelled, and RunWorkerCompleted then closes the
					// form.
					while (this.rootDlg.DialogResult != DialogResult.OK)
					{
						if (this.rootDlg.DialogResult == DialogResult.Cancel)
						{
							e.Cancel = true;
							this._err.SetError(ErrorComponentID.UI, UIErrorID.OPERATION_CANCELLED);
							return;
						}
						System.Threading.Thread.Sleep(100);
					}
				}
				rootCertificateEnd = true;
				this.backgroundPelneZaWeb.ReportProgress(progressRootCertificateCheck);
			}

			this.backgroundPelneZaWeb.ReportProgress(progressLoginDialog);
			if (this._err.IsError) return;

            // Loops only when the UI sets waitUIAction to -1 after the login or registration step,
            // with the error cleared and the login dialog shown again.
            while (true)
            {
                System.Threading.Thread.Sleep(500);
                this.backgroundPelneZaWeb.ReportProgress(progressLoginCheck);
                // Waits up to 1000 × 50 ms, about 50 seconds, for the UI thread to create
                // loginDlg.
                for (int loop = 0; (loginDlg == null) && (loop < 1000); loop++)
                {
                    System.Threading.Thread.Sleep(50);
                }
                if (loginDlg != null)
                {
                    while (this.loginDlg.DialogResult != DialogResult.OK)
                    {
                        if (this.loginDlg.DialogResult == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                            this._err.SetError(ErrorComponentID.UI, UIErrorID.OPERATION_CANCELLED);
                            return;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                    this.m_userInfo = this.loginDlg.UserInfo;
                }
                // The missing user info is flagged, but the loop goes on; the error reaches the UI
                // at the next report.
                if (this.m_userInfo == null)
                {
                    this._err.SetError(ErrorComponentID.UI, UIErrorID.INVALID_PARAMETER);
                }

                this.backgroundPelneZaWeb.ReportProgress(progressGetDeviceInfo);

                // Each field keeps this initial value when its camera property read below fails.
                _cclDeviceInfo = new CCLDeviceInfo();
                _cclDeviceInfo.CompanyName = "Selnevel Inc.";
                _cclDeviceInfo.SectionName = "003";
                _cclDeviceInfo.DeviceUUID = "0";
                _cclDeviceInfo.DRSPassword = "0";
                _cclDeviceInfo.MacAddress = "000000000000";

                uint err;
                // cameraRef becomes zero when shutDownEventHandler runs, so it is checked again
                // before each read.
                if (cameraRef == System.IntPtr.Zero) return;
                uint deviceModelID;
                err = EDSDK.EdsGetPropertyData(cameraRef, 16777217u, 0, out deviceModelID);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Uppercase hex without padding: 255 becomes "FF".
                    _cclDeviceInfo.DeviceModelID = deviceModelID.ToString("X");
                }
                if (cameraRef == System.IntPtr.Zero) return;
                string productName;
                err = EDSDK.EdsGetPropertyData(cameraRef, EDSDK.PropID_ProductName, 0, out productName);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    _cclDeviceInfo.DeviceModelName = productName;
                }

                if (cameraRef == System.IntPtr.Zero) return;
                string firmVersion;
                err = EDSDK.EdsGetPropertyData(cameraRef, EDSDK.PropID_FirmwareVersion, 0, out firmVersion);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    _cclDeviceInfo.FirmwareVersion = firmVersion;
                }
                if (cameraRef == System.IntPtr.Zero) return;

                string password;
                err = EDSDK.EdsGetPropertyData(cameraRef, 101u, 0, out password);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // The same string is used for both the password and the UUID.
                    _cclDeviceInfo.DRSPassword = password;
                    _cclDeviceInfo.DeviceUUID = password;
                }

                if (cameraRef == System.IntPtr.Zero) return;
                byte[] macAddress;
                err = EDSDK.EdsGetPropertyData(cameraRef, 96u, 0, out macAddress);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Two uppercase hex digits per byte with no separator: bytes 0x0A, 0xFF give
                    // "0AFF".
                    _cclDeviceInfo.MacAddress = string.Empty;
                    foreach (byte b in macAddress)
                    {
                        _cclDeviceInfo.MacAddress += b.ToString("X2");
                    }
                }

                this.backgroundPelneZaWeb.ReportProgress(progressPelneZaLoginRegisterDevice);

                // The result goes into _err and is handled by ProgressChanged at the next report.
                _err = this.m_cclMgr.PelneZaLogin4RegisterDevice(this.m_userInfo, new CCLProgressCBR(this._CCLProgressCBR), null, this._cclDeviceInfo); 

				waitUIAction = 0;
                this.backgroundPelneZaWeb.ReportProgress(progressGetWebServiceList);
                while (this.waitUIAction == 0)
                {
                    System.Threading.Thread.Sleep(100);
                }

                if (waitUIAction != -1) break;
                // A fresh UIError clears the handled error so the retry does not fail straight
                // away.
                _err = new UIError();
                this.backgroundPelneZaWeb.ReportProgress(progressLoginDialogRetry);
            }

            if (this._err.IsError) return;

            this._err = this.m_cclMgr.GetWebServiceList(null, null, out webServerList);
            this.backgroundPelneZaWeb.ReportProgress(90);
            if (this._err.IsError) return;
            if (cameraRef == System.IntPtr.Zero) return; 

            byte[] cameraSpecBytes;
            EDSDK.EdsGetPropertyData(cameraRef, 97u, 0, out cameraSpecBytes);

            WebServiceSpecDataSet cameraSpec = (new WebServiceSpecDataContainer
						{
							Data = cameraSpecBytes
						}).WebServiceSpecData;

			serviceMaxCount = cameraSpec.ServiceMaxCount;
			accountMaxCount = cameraSpec.AccountMaxCount;
            // ServiceIconSize packs the width in the upper 16 bits and the height in the lower 16:
            // 0x00A00078 gives 160 × 120.
            int width = (int)(cameraSpec.ServiceIconSize & 0xffff0000) >> 16;
            int height = (int)(cameraSpec.ServiceIconSize & 0x0000ffff);
            Size serviceIconSize = new Size(width, height);

            // Every server icon is resized to the camera's icon size and file-size limit before it
            // is used in either list.
            for (int i = 0; i < webServerList.Count; i++)
            {
                WebServiceIconTool iconTool = new WebServiceIconTool();
                MemoryStream imageStream = iconTool.ResizeJpeg(Color.Blue,
                    webServerList[i].IconData, serviceIconSize, cameraSpec.ServiceIconMaxFileSize);
                webServerList[i].IconData = imageStream;
            }

			// Built from the spec so it can decode and encode property 98u in the camera's layout.
			cameraWebService = new WebServiceDataContainer(cameraSpec);

            this.backgroundPelneZaWeb.ReportProgress(92);
            if (cameraRef == System.IntPtr.Zero) return; 

			byte[] cameraWebServiceByte;
            EDSDK.EdsGetPropertyData(cameraRef, 98u, 0, out cameraWebServiceByte);
			cameraWebService.Data = cameraWebServiceByte;
            this.backgroundPelneZaWeb.ReportProgress(94);

            serverData = webServerList;
            cameraData = cameraWebService.WebServiceList;

            // Step 100 makes the UI thread build both lists, so serverData and cameraData must
            // already be set.
            this.backgroundPelneZaWeb.ReportProgress(100);

        }

        private void backgroundPelneZaWeb_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancel in the certificate or login step closes the dialog.
            if (e.Cancelled) this.Close();
        }

        /// <summary>
        /// Repeats the fetch, spec read and icon resizing from DoWork, but reads neither property
        /// 98u nor the limits, so cameraData keeps what copyEditCameraData set.
        /// </summary>
        private void loadWebServiceData()
        {
            if (this.m_cclMgr.GetWebServiceList(null, null, out webServerList).IsError) return;

			byte[] cameraSpecBytes;
            uint err = EDSDK.EdsGetPropertyData(cameraRef, 97u, 0, out cameraSpecBytes);

			WebServiceSpecDataSet cameraSpec = (new WebServiceSpecDataContainer
				{
					Data = cameraSpecBytes
				}
				).WebServiceSpecData;
            int width = (int)(cameraSpec.ServiceIconSize & 0xffff0000)>>16;
            int height = (int)(cameraSpec.ServiceIconSize & 0x0000ffff);
            Size serviceIconSize = new Size(width, height);
            
            for (int i = 0; i < webServerList.Count; i++)
            {
                WebServiceIconTool iconTool = new WebServiceIconTool();
				MemoryStream imageStream = iconTool.ResizeJpeg(Color.Blue,
					webServerList[i].IconData, serviceIconSize, cameraSpec.ServiceIconMaxFileSize);
                webServerList[i].IconData = imageStream;
            }
			cameraWebService = new WebServiceDataContainer(cameraSpec);

            serverData = webServerList;

        }

        /// <summary>
        /// The server list gets one row per account, with ImageIndex set to the service position
        /// and a Tag holding a clone with only that account. Camera accounts are matched to server
        /// rows by name and then by alias ID. Accounts with no match are dropped, and one message
        /// is shown for all of them.
        /// </summary>
        private void renewWebServerData()
        {

            List<WebServiceData> enableData = new List<WebServiceData>();
            List<WebServiceData> registData = new List<WebServiceData>();

            if (this.serverData != null)
            {
                this.serverListView.Items.Clear();
                this.serverIconList = new ImageList();
                for (int i = 0; i < serverData.Count; i++)
                {
                    if (serverData[i].AccountDataList != null)
                    {
                        if (serverData[i].IconData != null)
                        {
                            serverIconList.Images.Add(new Bitmap(serverData[i].IconData));
                        }
                        foreach (WebAccountData wadata in serverData[i].AccountDataList)
                        {
                            ListViewItem item = new ListViewItem(wadata.AccountName);
                            item.ImageIndex = i;
                            WebServiceData nsdata = (WebServiceData)(serverData[i].Clone());
                            nsdata.AccountDataList = new List<WebAccountData>();
                            nsdata.AccountDataList.Add(wadata);
                            nsdata.IconData = serverData[i].IconData;
                            enableData.Add(nsdata);
                            item.Tag = nsdata;
                            this.serverListView.Items.Add(item);
                        }
                    }
                }
                this.serverIconList.ImageSize = new Size(32, 32);
                this.serverListView.SmallImageList = serverIconList;

                // Requires exactly one server account row and a DeviceRegisterStatus of 0.
                this.firstAction = (this.serverListView.Items.Count == 1 && m_cclMgr.DeviceAccessInfo.DeviceRegisterStatus == 0u);
            }
            if (cameraData != null)
            {
                this.cameraListView.Items.Clear();
                this.cameraIconList = new ImageList();
                this.cameraIconListID = new List<uint>();
                bool invalicData = false;
                for (int i = 0; i < cameraData.Count; i++)
                {
                    if (cameraData[i].IconData != null)
                    {
                        cameraIconList.Images.Add(new Bitmap(cameraData[i].IconData));
                        cameraIconListID.Add(cameraData[i].ServiceID);
                    }
                    foreach (WebAccountData wadata in cameraData[i].AccountDataList)
                    {
                        ListViewItem item = new ListViewItem(wadata.AccountName);
                        // The service position becomes the row's ImageIndex, which
                        // isChildItemIndex and the Up and Down buttons also use as the group key.
                        item.ImageIndex = i;
                        // The Tag is the server row's own data object, so OK writes the server's
                        // current account data rather than the camera's copy.
                        item.Tag = findServiceForlistViewServerName(cameraData[i].ServiceID, wadata.AccountName);
                        if (item.Tag == null)
                        {
                            item.Tag = findServiceForlistViewServer(cameraData[i].ServiceID, wadata.AccountAliasID);
                            if (item.Tag != null)
                            {
                                // After an alias match, the row shows the server's current account
                                // name.
                                item.Text = ((WebServiceData)item.Tag).AccountDataList[0].AccountName;
                            }
                        }

                        if (item.Tag != null)
                        {
                            registData.Add((WebServiceData)item.Tag);
                            this.cameraListView.Items.Add(item);
                        }
                        else
                        {
                            invalicData = true;
                        }
                    }
                }
                this.cameraIconList.ImageSize = new Size(32, 32);
                this.cameraListView.SmallImageList = cameraIconList;
                if (invalicData)
                {
                    MessageBox.Show(EOS_Web_Service_Register.StringTable.MSG_WEB_INVALID_DATA_IN_CAMERA,
                        Application.ProductName);
                }
            }
        }

        /// <summary>
        /// Runs once per Edit, because it disables itself first. It reloads the server data,
        /// rebuilds both lists and re-enables the form.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;
            this.loadWebServiceData();
            renewWebServerData();
            this.Enabled = true;
            this.Cursor = Cursors.Default;
            this.cameraListView.SelectedIndex = 0;
            this.serverListView.SelectedIndex = 0;

            updateButton();
        }

        public void shutDownEventHandler(object sender, EventArgs e)
        {
            // When called off the UI thread, the call is re-posted to the UI thread and this call
            // returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(shutDownEventHandler), new object[] { sender, e });
                return;
            }
			// Clearing cameraRef makes the worker's cameraRef checks return before any further
			// camera access.
			cameraRef = IntPtr.Zero;
            MessageBox.Show(EOS_Web_Service_Register.StringTable.STR_DEVICE_DISCONNECTED, Application.ProductName);
            Application.Exit();
        }
    }
}
