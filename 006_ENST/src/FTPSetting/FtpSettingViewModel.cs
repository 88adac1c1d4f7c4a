using DotnetEdsNIFParse;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ENST.FTPSetting
{
    /// <summary>
    /// ViewModel of FTP setting.
    /// </summary>
    internal class FtpSettingViewModel : INotifyPropertyChanged
    {
        /// <summary> 
        /// Select value
        /// </summary>
        private ActsBox _PrimarySelectedItem;

        /// <summary> 
        /// Data store.
        /// </summary>
        private IDataStore<ActsBox> actsBoxDataStore
            = DataManager.Instance.ActsBoxDataStore;

        /// <summary> 
        /// Business entity.
        /// </summary>
        private ActsBox acts = null;

        /// <summary> 
        /// The FTP mode. 
        /// </summary>
        private List<FtpMode> ftpmList;

        /// <summary> 
        /// Selected information about FTP mode. 
        /// </summary>
        private FtpMode _SelectedFtpm;

        /// <summary> 
        /// The FTP passive mode. 
        /// </summary>
        private List<PassiveMode> fttmList;

        /// <summary> 
        /// Selected information about FTP passive mode. 
        /// </summary>
        private PassiveMode _SelectedFttm;

        /// <summary> 
        /// The FTP option. 
        /// </summary>
        private List<FtpOption> ftopList;

        /// <summary> 
        /// Selected information about FTP option. 
        /// </summary>
        private FtpOption _SelectedFtop;

        /// <summary> 
        /// The FTP path option. 
        /// </summary>
        private List<PathOption> fpopList;

        /// <summary> 
        /// Selected information about FTP path option. 
        /// </summary>
        private PathOption _SelectedFpop;

        /// <summary> 
        /// The proxy use option. 
        /// </summary>
        private List<ProxyOption> fpssList;

        /// <summary> 
        /// Selected information about FTP proxy use option. 
        /// </summary>
        private ProxyOption _SelectedFpss;

        /// <summary> 
        /// The FTP login method. 
        /// </summary>
        private List<CommonPickerListName> loginMethodList;

        /// <summary> 
        /// Selected information about FTP login method. 
        /// </summary>
        private CommonPickerListName _SelectedLoginMethod;

        /// <summary> 
        /// The FTPS Trust. 
        /// </summary>
        private List<FtpsTrust> fstsList;

        /// <summary> 
        /// Selected information about FTPS Trust.
        /// </summary>
        private FtpsTrust _SelectedFsts;

        /// <summary> 
        /// The FTPS Cipher. 
        /// </summary>
        private List<FtpsCipher> fsdcList;

        /// <summary> 
        /// Selected information about FTPS Cipher.
        /// </summary>
        private FtpsCipher _SelectedFsdc;

        /// <summary> 
        /// Event for property change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary> 
        /// Notify property change. 
        /// </summary>
        /// <param name="inName"> property name.</param>
        /// <returns>void</returns> 
        protected void NotifyPropertyChanged(String inName)
        {
            PropertyChangedEventArgs lEvent = new PropertyChangedEventArgs(inName);
            // With no subscribers the event is null, and the call is skipped.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, lEvent);
            }
        }

        /// <summary>  Input SFTP user name. </summary>
        private string _inputSFTPUserName = "";

        /// <summary>  Input SFTP user password. </summary>
        private string _inputSFTPUserPassword = "";

        /// <summary>  Input FTP server name. </summary>
        private string _inputFTPServerName = "";

        /// <summary>  Input FTP server port. </summary>
        private string _inputFTPServerPort = "";

        /// <summary>  Input FTP folder path. </summary>
        private string _inputFtpFolderPath = "";

        /// <summary>  Input FTP user name. </summary>
        private string _inputFtpUserName = "";

        /// <summary>  Input FTP user password. </summary>
        private string _inputFtpUserPass = "";

        /// <summary>  Input FTP proxy server name. </summary>
        private string _inputFtpProxyServerName = "";

        /// <summary>  Input FTP proxy server port. </summary>
        private string _inputFTPProxyServerPort = "";

        /// <summary>  If "true", SFTP user name is valid. </summary>
        private bool isValidSFTPUserName = false;

        /// <summary>  Check result of SFTP user password. </summary>
        private ENSTError isValidSFTPUserPass = new ENSTError(ENSTError.ERROR_CODE.ENST_ERROR_OK);

        /// <summary>  If "true", FTP server name is valid. </summary>
        private bool isValidFTPServerName = false;

        /// <summary>  If "true", FTP server port is valid. </summary>
        private bool isValidFTPServerPort = false;

        /// <summary>  If "true", FTP folder path is valid. </summary>
        private bool isValidFTPFolderPath = false;

        /// <summary>  If "true", FTP user name is valid. </summary>
        private bool isValidFTPUserName = false;

        /// <summary>  Check result of FTP user password. </summary>
        private ENSTError isValidFTPUserPass = new ENSTError(ENSTError.ERROR_CODE.ENST_ERROR_OK);

        /// <summary>  If "true", FTP proxy server name is valid. </summary>
        private bool isValidFTPProxyServerName = false;

        /// <summary>  If "true", FTP proxy server port is valid. </summary>
        private bool isValidFTPProxyServerPort = false;

        /// <summary>  File Path </summary>
        private string certFilePath = null;

        public FtpSettingViewModel()
        {
            Initialize();
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        private void Initialize()
        {
            if (actsBoxDataStore.SelectedData != null)
            {
                // A separate ActsBox is built from the selected data. All setters and checks write
                // into this.acts, and only Save hands it to the data store. With no selection, a
                // new ActsBox is edited instead.
                this.acts = new ActsBox(actsBoxDataStore.SelectedData);
            }
            else
            {
                this.acts = new ActsBox();
            }

            // The mode
            ftpmList = new List<FtpMode>();
            ftpmList.Add(new FtpMode(NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTP));
            ftpmList.Add(new FtpMode(NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS));
            ftpmList.Add(new FtpMode(NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_SFTP));

            // The passive mode
            fttmList = new List<PassiveMode>();
            fttmList.Add(new PassiveMode(NIFParseWrap.NETWORK_FTP_MODE_N.NETWORK_FTP_MODE_ACTIVE));
            fttmList.Add(new PassiveMode(NIFParseWrap.NETWORK_FTP_MODE_N.NETWORK_FTP_MODE_PASSIVE));

            // The option
            ftopList = new List<FtpOption>();
            ftopList.Add(new FtpOption(NIFParseWrap.NETWORK_FTP_OPTION_N.NETWORK_FTP_OPTION_OFF));
            ftopList.Add(new FtpOption(NIFParseWrap.NETWORK_FTP_OPTION_N.NETWORK_FTP_OPTION_ON));

            // The path option
            fpopList = new List<PathOption>();
            fpopList.Add(new PathOption(NIFParseWrap.NETWORK_FTP_PATH_OPTION_N.NETWORK_FTP_PATH_OPTION_OFF));
            fpopList.Add(new PathOption(NIFParseWrap.NETWORK_FTP_PATH_OPTION_N.NETWORK_FTP_PATH_OPTION_ON));

            // The use option
            fpssList = new List<ProxyOption>();
            fpssList.Add(new ProxyOption(NIFParseWrap.NETWORK_PROXY_SERVER_N.NETWORK_PROXY_SERVER_NO_USE));
            fpssList.Add(new ProxyOption(NIFParseWrap.NETWORK_PROXY_SERVER_N.NETWORK_PROXY_SERVER_USE));

            // The login method
            loginMethodList = new List<CommonPickerListName>();
            loginMethodList.Add(new CommonPickerListName(Resources.FTPSetting_Choice_Annonymous));
            loginMethodList.Add(new CommonPickerListName(Resources.FTPSetting_Choice_LoginPassword));

            // The FTPS trusted server
            this.fstsList = new List<FtpsTrust>();
            this.fstsList.Add(new FtpsTrust(NIFParseWrap.NETWORK_FTPS_TRUST_N.NETWORK_FTPS_TRUST_TRUE));
            this.fstsList.Add(new FtpsTrust(NIFParseWrap.NETWORK_FTPS_TRUST_N.NETWORK_FTPS_TRUST_FALSE));

            // The flags are set to valid before anything is filled in, so no invalid message shows
            // until the first check runs.
            this.InitializeInvalidMsgFlag();
            // The selection setters write their value back into acts. A stored value that matches
            // no list item is therefore replaced in acts by the first item of that list.
            this.InitializeSelectedItem();
            // The entry setters ignore null, so a stored field that is null leaves its entry at
            // the empty string it started with. Nothing here is checked or written back; that
            // waits for the CheckAndSet methods.
            this.InitializeEntry();
        }

        /// <summary>
        /// Initialize Invalid Message Flag.
        /// </summary>
        private void InitializeInvalidMsgFlag()
        {
            this.isValidSFTPUserName = true;
            this.isValidSFTPUserPass.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_OK;
            this.isValidFTPServerName = true;
            this.isValidFTPServerPort = true;
            this.isValidFTPFolderPath = true;
            this.isValidFTPUserName = true;
            this.isValidFTPUserPass.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_OK;
            this.isValidFTPProxyServerName = true;
            this.isValidFTPProxyServerPort = true;
        }

        /// <summary>
        /// Initialize Entry.
        /// </summary>
        private void InitializeEntry()
        {
            this.InputFTPServerName = acts.CurrentActsModeContainer.Ftfs.Ftsn;
            this.InputFtpUserName = acts.CurrentActsModeContainer.Ftfs.Ftun;
            this.InputFtpUserPass = acts.CurrentActsModeContainer.Ftfs.Ftup;
            this.InputFtpFolderPath = acts.CurrentActsModeContainer.Ftfs.Ftfp;
            this.InputFTPServerPort = acts.CurrentActsModeContainer.Ftfs.Ftsp;
            this.InputFTPProxyServerName = acts.CurrentActsModeContainer.Ftfs.Fpsn;
            this.InputFTPProxyServerPort = acts.CurrentActsModeContainer.Ftfs.Fpsp;
            this.InputSFTPUserName = acts.CurrentActsModeContainer.Sffs.Sfun;
            this.InputSFTPUserPassword = acts.CurrentActsModeContainer.Sffs.Sfpw;
        }

        /// <summary>
        /// Obtain initial item from the settings.
        /// </summary>
        private void InitializeSelectedItem()
        {
            this.InitializeFtpsMode();
            this.InitializePassiveMode();
            this.InitializeFtpOption();
            this.InitializePathOption();
            this.InitializeProxyOption();
            this.InitializeLoginMethod();
            this.InitializeFtpsTrust();
            this.InitializeFtpsCipher();
        }

        /// <summary>
        /// Obtain Initialize Ftps Mode from the settings.
        /// </summary>
        private void InitializeFtpsMode()
        {
            FtpMode le_BufData = null;
            foreach (FtpMode lmd_Data in ftpmList)
            {
                // This matches on the stored mode. If nothing matches, the first item, plain FTP,
                // is used, and the setter writes it into acts, so a later Save stores that
                // fallback.
                if (lmd_Data.Value == this.acts.CurrentActsModeContainer.Ftpm)
                {
                    le_BufData = lmd_Data;
                    break;
                }
            }
            if (le_BufData == null)
            {
                le_BufData = ftpmList[0];
            }

            this.SelectedFtpm = le_BufData;
        }

        /// <summary>
        /// Obtain Initialize Passive Mode from the settings.
        /// </summary>
        private void InitializePassiveMode()
        {
            PassiveMode le_BufData = null;
            foreach (PassiveMode lmd_Data in fttmList)
            {
                if (lmd_Data.Value == this.acts.CurrentActsModeContainer.Ftfs.Fttm)
                {
                    le_BufData = lmd_Data;
                    break;
                }
            }
            if (le_BufData == null)
            {
                le_BufData = fttmList[0];
            }

            this.SelectedFttm = le_BufData;
        }

        /// <summary>
        /// Obtain Initialize Ftp Option from the settings.
        /// </summary>
        private void InitializeFtpOption()
        {
            FtpOption le_BufData = null;
            foreach (FtpOption lmd_Data in ftopList)
            {
                if (lmd_Data.Value == this.acts.CurrentActsModeContainer.Ftfs.Ftop)
                {
                    le_BufData = lmd_Data;
                    break;
                }
            }
            if (le_BufData == null)
            {
                le_BufData = ftopList[0];
            }

            this.SelectedFtop = le_BufData;
        }

        /// <summary>
        /// Obtain Initialize Path Option from the settings.
        /// </summary>
        private void InitializePathOption()
        {
            PathOption le_BufData = null;
            foreach (PathOption lmd_Data in fpopList)
            {
                if (lmd_Data.Value == this.acts.CurrentActsModeContainer.Ftfs.Fpop)
                {
                    le_BufData = lmd_Data;
                    break;
                }
            }
            if (le_BufData == null)
            {
                le_BufData = fpopList[0];
            }

            this.SelectedFpop = le_BufData;
        }

        /// <summary>
        /// Obtain Initialize Proxy Option from the settings.
        /// </summary>
        private void InitializeProxyOption()
        {
            ProxyOption le_BufData = null;
            foreach (ProxyOption lmd_Data in fpssList)
            {
                if (lmd_Data.Value == this.acts.CurrentActsModeContainer.Ftfs.Fpss)
                {
                    le_BufData = lmd_Data;
                    break;
                }
            }
            if (le_BufData == null)
            {
                le_BufData = fpssList[0];
            }

            this.SelectedFpss = le_BufData;
        }

        /// <summary>
        /// Obtain Initial Login Method from the settings.
        /// </summary>
        private void InitializeLoginMethod()
        {
            // The stored FTP user name decides the login method. Exactly "anonymous",
            // case-sensitive, selects index 0, the anonymous choice added first in Initialize;
            // anything else selects login with password. Ftun must not be null here, since Equals
            // is called on it. ResetFTPUserSetting writes this same name, so a saved anonymous
            // setup reopens as anonymous.
            if (this.acts.CurrentActsModeContainer.Ftfs.Ftun.Equals("anonymous"))
            {
                this.SelectedLoginMethod = LoginMethodList[0];
            }
            else
            {
                this.SelectedLoginMethod = LoginMethodList[1];
            }
        }

        /// <summary>
        /// Obtain Initial Ftps Trust from the settings.
        /// </summary>
        private void InitializeFtpsTrust()
        {
            FtpsTrust le_BufData = null;
            foreach (FtpsTrust lmd_Data in this.fstsList)
            {
                if (lmd_Data.Value == this.acts.CurrentActsModeContainer.Fsfs.Fsts)
                {
                    le_BufData = lmd_Data;
                    break;
                }
            }
            if (le_BufData == null)
            {
                le_BufData = this.fstsList[0];
            }

            this.SelectedFsts = le_BufData;
        }

        /// <summary>
        /// Obtain Initial Ftps Cipher from the settings.
        /// </summary>
        private void InitializeFtpsCipher()
        {
            // The cipher is always AES256, whatever acts holds. Because _SelectedFsdc starts null,
            // the setter writes it into Fsfs.Fsdc, so any saved set carries AES256.
            FtpsCipher le_BufData = new FtpsCipher(NIFParseWrap.NETWORK_FTPS_DATA_N.NETWORK_FTPS_DATA_CIPHER);
            this.SelectedFsdc = le_BufData;
        }

        /// <summary>
        /// Selected child value.
        /// </summary>
        public ActsBox PrimarySelectedItem
        {
            get
            {
                return _PrimarySelectedItem;
            }
            set
            {
                _PrimarySelectedItem = value;
                // Listeners bound to SecondaryItems are told to read it again whenever the primary
                // item changes.
                NotifyPropertyChanged("PrimarySelectedItem");
                NotifyPropertyChanged("SecondaryItems");
            }
        }

        /// <summary>
        /// Delete setting information. 
        /// </summary>
        /// <returns>void</returns> 
        public void Delete()
        {
            // Removes through the store with no argument; this.acts is left as it is.
            this.actsBoxDataStore.Remove();
        }

        /// <summary>
        /// Save setting information. 
        /// </summary>
        /// <returns>void</returns> 
        public void Save()
        {
            // Save stores this.acts as it stands and does not run CheckData itself. Fields that
            // failed their last check still hold their earlier values.
            this.actsBoxDataStore.Save(this.acts);
        }

        /// <summary>
        /// Cancel setting information. 
        /// </summary>
        /// <returns>void</returns> 
        public void Cancel()
        {
        }

        /// <summary>
        /// Check setting information. 
        /// </summary>
        /// <returns></returns> 
        /// <response code="true">No error</response>
        /// <response code="false">NG</response>
        public bool CheckData()
        {
            // Every check runs before any result is read, whatever the mode. This refreshes every
            // invalid message and writes every field that passes into acts, even fields the
            // selected mode does not use. A field that fails keeps its earlier value in acts.
            this.CheckAndSetSFTPUserName();
            this.CheckAndSetSFTPUserPass();
            this.CheckAndSetFTPServerName();
            this.CheckAndSetFTPServerPort();
            this.CheckAndSetFTPFolderPath();
            this.CheckAndSetFTPUserName();
            this.CheckAndSetFTPUserPass();
            this.CheckAndSetFTPProxyServerName();
            this.CheckAndSetFTPProxyPortNumber();


            // FTP server name & port & URL path name
            if (!this.isValidFTPServerName || !this.isValidFTPServerPort || !this.isValidFTPFolderPath)
            {
                // Server name, port and folder path are required in every mode, so a failure in
                // any of them rejects the data before the mode is looked at.
                return false;
            }

            // Only the fields of the selected mode decide the result. SFTP needs its own user name
            // and password. FTPS and FTP need the FTP user name and password only when login with
            // password is chosen. Only FTP checks the proxy, and only while the proxy is on.
            if (SelectedFtpm.Value == NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_SFTP)
            {
                // In the case of SFTP
                if (this.isValidSFTPUserName
                    && this.isValidSFTPUserPass.ErrorCode == ENSTError.ERROR_CODE.ENST_ERROR_OK
                    )
                {

                }
                else
                {
                    return false;
                }
            }
            else if (SelectedFtpm.Value == NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS)
            {
                // In the case of FTPS
                if (SelectedLoginMethod.Name.Equals(Resources.FTPSetting_Choice_LoginPassword))
                {
                    // The login method is compared by its resource text. With anonymous login
                    // chosen, the FTP user name and password do not affect the result.
                    if (this.isValidFTPUserName
                        && this.isValidFTPUserPass.ErrorCode == ENSTError.ERROR_CODE.ENST_ERROR_OK
                        )
                    {

                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                // In the case of FTP
                // FTP user name & password
                if (SelectedLoginMethod.Name.Equals(Resources.FTPSetting_Choice_LoginPassword))
                {
                    if (this.isValidFTPUserName
                        && this.isValidFTPUserPass.ErrorCode == ENSTError.ERROR_CODE.ENST_ERROR_OK
                        )
                    {

                    }
                    else
                    {
                        return false;
                    }
                }

                // FTP proxy server name & port
                if (SelectedFpss.Value == NIFParseWrap.NETWORK_PROXY_SERVER_N.NETWORK_PROXY_SERVER_USE)
                {
                    // The proxy name and port count only while the proxy is on. With it off,
                    // failed proxy checks do not reject the data.
                    if (this.isValidFTPProxyServerName && this.isValidFTPProxyServerPort)
                    {

                    }
                    else
                    {
                        return false;
                    }
                }
            }

            // Reached only when the common fields and the fields of the selected mode all passed.
            return true;
        }

        /// <summary>
        /// Switches passive mode back to normal, but only when passive is selected. The loop does
        /// not stop at the match; the list holds one normal item, so the result is the same.
        /// </summary>
        public void ResetFTPPassiveMode()
        {
            if (SelectedFttm.Value == NIFParseWrap.NETWORK_FTP_MODE_N.NETWORK_FTP_MODE_PASSIVE)
            {
                foreach (PassiveMode lmd_Data in this.FttmList)
                {
                    if (lmd_Data.Value == NIFParseWrap.NETWORK_FTP_MODE_N.NETWORK_FTP_MODE_ACTIVE)
                    {
                        SelectedFttm = lmd_Data;
                    }
                }
            }
        }

        /// <summary>
        /// Turns the proxy off and clears both proxy entries. Clearing changes only the entries;
        /// Fpsn and Fpsp in acts keep their last checked values until the proxy checks run again.
        /// </summary>
        public void ResetFTPProxySetting()
        {
            if (SelectedFpss.Value == NIFParseWrap.NETWORK_PROXY_SERVER_N.NETWORK_PROXY_SERVER_USE)
            {
                foreach (ProxyOption lmd_Data in this.FpssList)
                {
                    if (lmd_Data.Value == NIFParseWrap.NETWORK_PROXY_SERVER_N.NETWORK_PROXY_SERVER_NO_USE)
                    {
                        SelectedFpss = lmd_Data;
                    }
                }
            }

            InputFTPProxyServerName = "";
            InputFTPProxyServerPort = "";
        }

        /// <summary>
        /// Sets the entry to the standard port of the mode: 21 for FTP and FTPS, 22 for SFTP. Only
        /// the entry changes; Ftsp in acts is updated when CheckAndSetFTPServerPort runs. A mode
        /// outside these three leaves the entry unchanged.
        /// </summary>
        public void ResetPortSetting()
        {
            switch (this.SelectedFtpm.Value)
            {
                case NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTP:
                    InputFTPServerPort = "21";
                    break;
                case NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS:
                    InputFTPServerPort = "21";
                    break;
                case NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_SFTP:
                    InputFTPServerPort = "22";
                    break;
            }
        }

        /// <summary>
        /// Selects trust all, which the setter also writes into Fsfs.Fsts. If trust all is already
        /// selected, the setter guard makes this a no-op.
        /// </summary>
        public void ResetFTPSSetting()
        {
            foreach (FtpsTrust lmd_Data in this.FstsList)
            {
                if (lmd_Data.Value == NIFParseWrap.NETWORK_FTPS_TRUST_N.NETWORK_FTPS_TRUST_TRUE)
                {
                    SelectedFsts = lmd_Data;
                }
            }
        }

        /// <summary>
        /// Clears only the entries; Sffs keeps its values until the SFTP checks run.
        /// </summary>
        public void ResetSFTPSetting()
        {
            InputSFTPUserName = "";
            InputSFTPUserPassword = "";
        }

        /// <summary>
        /// Anonymous fills the fixed user name "anonymous", the name InitializeLoginMethod looks
        /// for, and a placeholder password. Any other method clears both entries. The values reach
        /// acts only through CheckAndSetFTPUserName and CheckAndSetFTPUserPass.
        /// </summary>
        public void ResetFTPUserSetting()
        {
            if (this.SelectedLoginMethod.Name.Equals(Resources.FTPSetting_Choice_Annonymous))
            {
                InputFtpUserName = "anonymous";
                InputFtpUserPass = "anonymous-user@mail.example";
            }
            else
            {
                InputFtpUserName = "";
                InputFtpUserPass = "";
            }
        }

        /// <summary>
        /// Selected child value
        /// </summary>
        public List<FtpMode> FtpmList
        {
            get
            {
                return this.ftpmList;
            }
        }

        /// <summary>
        /// Obtain selected information about FTP mode from [FTP mode].
        /// </summary>
        public FtpMode SelectedFtpm
        {
            get
            {
                return this._SelectedFtpm;
            }
            set
            {
                this._SelectedFtpm = value;
                // Unlike the other selection setters, this one has no null or same-item guard. The
                // value must not be null while the container exists. The notification is raised
                // even when the item is unchanged, and the backing field changes even with no
                // container.
                if (this.acts.CurrentActsModeContainer != null)
                {
                    // The mode is stored on the container itself, not in Ftfs or Sffs.
                    this.acts.CurrentActsModeContainer.Ftpm = value.Value;
                }
                NotifyPropertyChanged("SelectedFtpm");
            }
        }

        /// <summary>
        /// Selected child value.
        /// </summary>
        public List<PassiveMode> FttmList
        {
            get
            {
                return this.fttmList;
            }
        }

        /// <summary>
        /// Obtain selected information about FTP passive mode from [FTP passive mode].
        /// </summary>
        public PassiveMode SelectedFttm
        {
            get
            {
                return this._SelectedFttm;
            }
            set
            {
                // A null or the already selected item is ignored. With a null container nothing
                // changes, not even the backing field, so the getter keeps the old item.
                if ((value != null)
                    && (value != this.SelectedFttm))
                {
                    if (this.acts.CurrentActsModeContainer != null)
                    {
                        this._SelectedFttm = value;
                        this.acts.CurrentActsModeContainer.Ftfs.Fttm = value.Value;
                        NotifyPropertyChanged("SelectedFttm");
                    }
                }
            }
        }

        /// <summary>
        /// Selected child value.
        /// </summary>
        public List<FtpOption> FtopList
        {
            get
            {
                return this.ftopList;
            }
        }

        /// <summary>
        /// Obtain selected information about FTP option from [FTP option].
        /// </summary>
        public FtpOption SelectedFtop
        {
            get
            {
                return this._SelectedFtop;
            }
            set
            {
                // Same guard as SelectedFttm: null, the same item or a null container changes
                // nothing.
                if ((value != null)
                    && (value != this.SelectedFtop))
                {
                    if (this.acts.CurrentActsModeContainer != null)
                    {
                        this._SelectedFtop = value;
                        this.acts.CurrentActsModeContainer.Ftfs.Ftop = value.Value;
                        NotifyPropertyChanged("SelectedFtop");
                    }
                }
            }
        }

        /// <summary>
        /// Selected child value.
        /// </summary>
        public List<PathOption> FpopList
        {
            get
            {
                return this.fpopList;
            }
        }

        /// <summary>
        /// Obtain selected information about FTP path option from [FTP path option].
        /// </summary>
        public PathOption SelectedFpop
        {
            get
            {
                return this._SelectedFpop;
            }
            set
            {
                // Same guard as SelectedFttm; the value goes to Ftfs.Fpop.
                if ((value != null)
                    && (value != SelectedFpop))
                {
                    if (this.acts.CurrentActsModeContainer != null)
                    {
                        this._SelectedFpop = value;
                        this.acts.CurrentActsModeContainer.Ftfs.Fpop = value.Value;
                        NotifyPropertyChanged("SelectedFpop");
                    }
                }
            }
        }

        /// <summary>
        /// Selected child value.
        /// </summary>
        public List<ProxyOption> FpssList
        {
            get
            {
                return this.fpssList;
            }
        }

        /// <summary>
        /// Obtain selected information about FTP proxy use option from [User proxy].
        /// </summary>
        public ProxyOption SelectedFpss
        {
            get
            {
                return this._SelectedFpss;
            }
            set
            {
                // Same guard as SelectedFttm. The proxy entries are not cleared here;
                // ResetFTPProxySetting does that.
                if ((value != null)
                    && (value != SelectedFpss))
                {
                    if (this.acts.CurrentActsModeContainer != null)
                    {
                        this._SelectedFpss = value;
                        this.acts.CurrentActsModeContainer.Ftfs.Fpss = value.Value;
                        NotifyPropertyChanged("SelectedFpss");
                    }
                }
            }
        }

        /// <summary>
        /// Selected child value.
        /// </summary>
        public List<CommonPickerListName> LoginMethodList
        {
            get
            {
                return this.loginMethodList;
            }
        }

        /// <summary>
        /// Obtain selected information about FTP user option from [Login method].
        /// </summary>
        public CommonPickerListName SelectedLoginMethod
        {
            get
            {
                return this._SelectedLoginMethod;
            }
            set
            {
                // The login method is held only in this field. It is not written into acts and
                // raises no PropertyChanged. It is kept across saves only through the user name
                // that ResetFTPUserSetting and CheckAndSetFTPUserName write.
                if (value != null)
                {
                    if (value == this._SelectedLoginMethod)
                    {
                    }
                    else
                    {
                        this._SelectedLoginMethod = value;
                    }
                }
            }
        }

        /// <summary>
        /// Selected child value.
        /// </summary>
        public List<FtpsTrust> FstsList
        {
            get
            {
                return this.fstsList;
            }
        }

        /// <summary>
        /// Obtain selected information about FTPS Trust from [User FTPS Trust].
        /// </summary>
        public FtpsTrust SelectedFsts
        {
            get
            {
                return this._SelectedFsts;
            }
            set
            {
                // Same guard as SelectedFttm. Trust is stored in Fsfs, not in Ftfs.
                if ((value != null)
                    && (value != this._SelectedFsts))
                {
                    if (this.acts.CurrentActsModeContainer != null)
                    {
                        this._SelectedFsts = value;
                        this.acts.CurrentActsModeContainer.Fsfs.Fsts = value.Value;
                        NotifyPropertyChanged("SelectedFsts");
                    }
                }
            }
        }

        /// <summary>
        /// Selected child value.
        /// </summary>
        public List<FtpsCipher> FsdcList
        {
            get
            {
                return this.fsdcList;
            }
        }

        /// <summary>
        /// Obtain selected information about FTP Cipher from [FTPS Cipher].
        /// </summary>
        public FtpsCipher SelectedFsdc
        {
            get
            {
                return this._SelectedFsdc;
            }
            set
            {
                // Same guard as SelectedFttm; the cipher is stored in Fsfs.
                if ((value != null)
                    && (value != this._SelectedFsdc))
                {
                    if (this.acts.CurrentActsModeContainer != null)
                    {
                        this._SelectedFsdc = value;
                        this.acts.CurrentActsModeContainer.Fsfs.Fsdc = value.Value;
                        NotifyPropertyChanged("SelectedFsdc");
                    }
                }
            }
        }

        /// <summary>
        /// Obtain input information about the name of the FTP/SFTP server name from [FTP/SFTP server name].
        /// </summary>
        public string InputFTPServerName
        {
            get
            {
                return this._inputFTPServerName;
            }
            set
            {
                // Null is ignored and any other text is accepted as is. Nothing is checked or
                // written into acts until the matching CheckAndSet method runs.
                if (value != null)
                {
                    this._inputFTPServerName = value;
                    NotifyPropertyChanged("InputFTPServerName");
                }
            }
        }

        /// <summary>
        /// Obtain input information about the name of the FTP user name from [FTP user name].
        /// </summary>
        public string InputFtpUserName
        {
            get
            {
                return this._inputFtpUserName;
            }
            set
            {
                if (value != null)
                {
                    this._inputFtpUserName = value;
                    NotifyPropertyChanged("InputFtpUserName");
                }
            }
        }

        /// <summary>
        /// Obtain input information about the FTP password from [FTP password].
        /// </summary>
        public string InputFtpUserPass
        {
            get
            {
                return this._inputFtpUserPass;
            }
            set
            {
                if (value != null)
                {
                    this._inputFtpUserPass = value;
                    NotifyPropertyChanged("InputFtpUserPass");
                }
            }
        }

        /// <summary>
        /// Obtain input information about the name of the FTP/SFTP URL path name from [FTP/SFTP URL path name].
        /// </summary>
        public string InputFtpFolderPath
        {
            get
            {
                return this._inputFtpFolderPath;
            }
            set
            {
                if (value != null)
                {
                    this._inputFtpFolderPath = value;
                    NotifyPropertyChanged("InputFtpFolderPath");
                }
            }
        }

        /// <summary>
        /// Obtain input information about the FTP/SFTP server port number from [FTP/SFTP server port number].
        /// </summary>
        public string InputFTPServerPort
        {
            get
            {
                return this._inputFTPServerPort;
            }
            set
            {
                if (value != null)
                {
                    // The entry holds the raw text, so it can hold any string until
                    // CheckAndSetFTPServerPort replaces it.
                    this._inputFTPServerPort = value;
                    NotifyPropertyChanged("InputFTPServerPort");
                }
            }
        }

        /// <summary>
        /// Obtain input information about the name of the FTP proxy server name from [FTP proxy server name].
        /// </summary>
        public string InputFTPProxyServerName
        {
            get
            {
                return this._inputFtpProxyServerName;
            }
            set
            {
                if (value != null)
                {
                    this._inputFtpProxyServerName = value;
                    NotifyPropertyChanged("InputFTPProxyServerName");
                }
            }
        }

        /// <summary>
        /// Obtain input information about the FTP proxy port number from [FTP proxy port number].
        /// </summary>
        public string InputFTPProxyServerPort
        {
            get
            {
                return this._inputFTPProxyServerPort;
            }
            set
            {
                if (value != null)
                {
                    this._inputFTPProxyServerPort = value;
                    NotifyPropertyChanged("InputFTPProxyServerPort");
                }
            }
        }

        /// <summary>
        /// Obtain input information about the SFTP user name from [SFTP user name].
        /// </summary>
        public string InputSFTPUserName
        {
            get
            {
                return this._inputSFTPUserName;
            }
            set
            {
                if (value != null)
                {
                    this._inputSFTPUserName = value;
                    NotifyPropertyChanged("InputSFTPUserName");
                }
            }
        }

        /// <summary>
        /// Obtain input information about the SFTP user password from [SFTP user password].
        /// </summary>
        public string InputSFTPUserPassword
        {
            get
            {
                return this._inputSFTPUserPassword;
            }
            set
            {
                if (value != null)
                {
                    this._inputSFTPUserPassword = value;
                    NotifyPropertyChanged("InputSFTPUserPassword");
                }
            }
        }

        /// <summary>
        /// Check SFTP user name and set to ENST business logic.
        /// </summary>
        public void CheckAndSetSFTPUserName()
        {
            // Check pass phrases
            if (NetworkCommonUtil.CheckAsciiNormalStr(this._inputSFTPUserName) && this.acts.CurrentActsModeContainer != null)
            {
                // Valid only when the text passes CheckAsciiNormalStr and the container exists. A
                // null container marks the field invalid even for good input, and nothing is
                // written.
                this.isValidSFTPUserName = true;
                this.acts.CurrentActsModeContainer.Sffs.Sfun = this._inputSFTPUserName;
            }
            else
            {
                this.isValidSFTPUserName = false;
            }

            // Raised after the flag changes so the bound message property is read again.
            NotifyPropertyChanged("SFTPUserNameInvalidMsg");
        }

        /// <summary>
        /// Check SFTP user password and set to ENST business logic.
        /// </summary>
        public void CheckAndSetSFTPUserPass()
        {
            // Check 1byte
            if (NetworkCommonUtil.IsOneByteChar(this._inputSFTPUserPassword) == false)
            {
                // The one-byte test runs first so a password with multi-byte characters gets its
                // own message. Only after it passes is the general ASCII test applied.
                this.isValidSFTPUserPass.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_PASSWORD_TWOBYTE;
            }
            else
            {
                // Check pass phrases
                if (NetworkCommonUtil.CheckAsciiNormalStr(this._inputSFTPUserPassword) && this.acts.CurrentActsModeContainer != null)
                {
                    this.isValidSFTPUserPass.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_OK;
                    // Only a password that passed both tests is written into Sffs; a rejected one
                    // leaves the earlier stored password.
                    this.acts.CurrentActsModeContainer.Sffs.Sfpw = this._inputSFTPUserPassword;
                }
                else
                {
                    this.isValidSFTPUserPass.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_COMMON_PARAMETER_CHECK_NG;
                }
            }

            NotifyPropertyChanged("SFTPUserPassInvalidMsg");
        }

        /// <summary>
        /// Check FTP/SFTP server name and set to ENST business logic.
        /// </summary>
        public void CheckAndSetFTPServerName()
        {
            // Check pass phrases
            if (NetworkCommonUtil.CheckAsciiNormalStr(this._inputFTPServerName) && this.acts.CurrentActsModeContainer != null)
            {
                // The server name is written into Ftfs for every mode, SFTP included.
                this.isValidFTPServerName = true;
                this.acts.CurrentActsModeContainer.Ftfs.Ftsn = this._inputFTPServerName;
            }
            else
            {
                this.isValidFTPServerName = false;
            }

            NotifyPropertyChanged("FTPServerNameInvalidMsg");
        }
        /// <summary>
        /// Check FTP/SFTP server port and set to ENST business logic.
        /// </summary>
        public void CheckAndSetFTPServerPort()
        {
            // CheckPortNumberStr returns null for a rejected port, otherwise the string to keep.
            // That returned string, not the raw input, goes into acts and back into the entry,
            // which raises InputFTPServerPort once more.
            string bufData = NetworkCommonUtil.CheckPortNumberStr(this._inputFTPServerPort);
            if ((bufData != null) && this.acts.CurrentActsModeContainer != null)
            {
                this.isValidFTPServerPort = true;
                this.acts.CurrentActsModeContainer.Ftfs.Ftsp = bufData;
                this.InputFTPServerPort = bufData;
            }
            else
            {
                this.isValidFTPServerPort = false;
            }

            NotifyPropertyChanged("FTPServerPortInvalidMsg");
        }


        /// <summary>
        /// Check FTP/SFTP URL path name and set to ENST business logic.
        /// </summary>
        public void CheckAndSetFTPFolderPath()
        {
            // Check pass phrases
            if (NetworkCommonUtil.CheckFolderPath(this._inputFtpFolderPath) && this.acts.CurrentActsModeContainer != null)
            {
                // CheckFolderPath, not the ASCII test, decides the folder path.
                this.isValidFTPFolderPath = true;
                this.acts.CurrentActsModeContainer.Ftfs.Ftfp = this._inputFtpFolderPath;
            }
            else
            {
                this.isValidFTPFolderPath = false;
            }

            NotifyPropertyChanged("FTPFolderPathInvalidMsg");
        }

        /// <summary>
        /// Check FTP user name and set to ENST business logic.
        /// </summary>
        public void CheckAndSetFTPUserName()
        {
            // Check pass phrases
            if (NetworkCommonUtil.CheckAsciiNormalStr(this._inputFtpUserName) && this.acts.CurrentActsModeContainer != null)
            {
                this.isValidFTPUserName = true;
                this.acts.CurrentActsModeContainer.Ftfs.Ftun = this._inputFtpUserName;
            }
            else
            {
                this.isValidFTPUserName = false;
            }

            NotifyPropertyChanged("FTPUserNameInvalidMsg");
        }

        /// <summary>
        /// Check FTP user password and set to ENST business logic.
        /// </summary>
        public void CheckAndSetFTPUserPass()
        {
            // Check 1byte
            if (NetworkCommonUtil.IsOneByteChar(this._inputFtpUserPass) == false)
            {
                // Same order as the SFTP password: a multi-byte character gives the two-byte error
                // before the ASCII test is tried.
                this.isValidFTPUserPass.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_PASSWORD_TWOBYTE;
            }
            else
            {
                // Check pass phrases
                if (NetworkCommonUtil.CheckAsciiNormalStr(this._inputFtpUserPass) && this.acts.CurrentActsModeContainer != null)
                {
                    this.isValidFTPUserPass.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_OK;
                    this.acts.CurrentActsModeContainer.Ftfs.Ftup = this._inputFtpUserPass;
                }
                else
                {
                    this.isValidFTPUserPass.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_COMMON_PARAMETER_CHECK_NG;
                }
            }

            NotifyPropertyChanged("FTPUserPassInvalidMsg");
        }

        /// <summary>
        /// Check FTP proxy server name and set to ENST business logic.
        /// </summary>
        public void CheckAndSetFTPProxyServerName()
        {
            // Check pass phrases
            if (NetworkCommonUtil.CheckAsciiNormalStr(this._inputFtpProxyServerName) && this.acts.CurrentActsModeContainer != null)
            {
                this.isValidFTPProxyServerName = true;
                this.acts.CurrentActsModeContainer.Ftfs.Fpsn = this._inputFtpProxyServerName;
            }
            else
            {
                this.isValidFTPProxyServerName = false;
            }

            NotifyPropertyChanged("FTPProxyServerNameInvalidMsg");
        }
        /// <summary>
        /// Check FTP proxy server port and set to ENST business logic.
        /// </summary>
        public void CheckAndSetFTPProxyPortNumber()
        {
            // As for the server port, the string returned by CheckPortNumberStr is what goes into
            // Fpsp and back into the proxy port entry.
            string bufData = NetworkCommonUtil.CheckPortNumberStr(this._inputFTPProxyServerPort);
            if ((bufData != null) && this.acts.CurrentActsModeContainer != null)
            {
                this.isValidFTPProxyServerPort = true;
                this.acts.CurrentActsModeContainer.Ftfs.Fpsp = bufData;
                this.InputFTPProxyServerPort = bufData;
            }
            else
            {
                this.isValidFTPProxyServerPort = false;
            }

            NotifyPropertyChanged("FTPProxyServerPortInvalidMsg");
        }

        /// <summary>
        /// Obtain invalid message about SFTP user name from [SFTP user name].
        /// </summary>
        public string SFTPUserNameInvalidMsg
        {
            get
            {
                // An empty string hides the message; any failure shows the same general
                // invalid-input text.
                if (this.isValidSFTPUserName)
                {
                    return "";
                }
                else
                {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        /// <summary>
        /// Obtain invalid message about SFTP user password from [SFTP user password].
        /// </summary>
        public string SFTPUserPassInvalidMsg
        {
            get
            {
                string ls_Msg = "";
                // The result maps as follows: OK gives an empty message, a two-byte error gives
                // its own message, and any other code gives the general invalid-input text.
                switch (this.isValidSFTPUserPass.ErrorCode)
                {
                    case ENSTError.ERROR_CODE.ENST_ERROR_OK:
                        ls_Msg = "";
                        break;
                    case ENSTError.ERROR_CODE.ENST_ERROR_PASSWORD_TWOBYTE:
                        ls_Msg = Resources.COMMON_Msg_Error_InputPassword_2byte_short;
                        break;
                    default:
                        ls_Msg = Resources.COMMON_Msg_Invalid_Input;
                        break;
                }
                return ls_Msg;
            }
        }

        /// <summary>
        /// Obtain invalid message about FTP/SFTP server name from [FTP/SFTP server name].
        /// </summary>
        public string FTPServerNameInvalidMsg
        {
            get
            {
                if (this.isValidFTPServerName)
                {
                    return "";
                }
                else
                {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        /// <summary>
        /// Obtain invalid message about FTP/SFTP server port number from [FTP/SFTP server port number].
        /// </summary>
        public string FTPServerPortInvalidMsg
        {
            get
            {
                if (this.isValidFTPServerPort)
                {
                    return "";
                }
                else
                {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        /// <summary>
        /// Obtain invalid message about FTP/SFTP URL path name from [FTP/SFTP URL path name].
        /// </summary>
        public string FTPFolderPathInvalidMsg
        {
            get
            {
                if (this.isValidFTPFolderPath)
                {
                    return "";
                }
                else
                {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        /// <summary>
        /// Obtain invalid message about FTP user name from [FTP user name].
        /// </summary>
        public string FTPUserNameInvalidMsg
        {
            get
            {
                if (this.isValidFTPUserName)
                {
                    return "";
                }
                else
                {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        /// <summary>
        /// Obtain invalid message about FTP user password from [FTP password].
        /// </summary>
        public string FTPUserPassInvalidMsg
        {
            get
            {
                string ls_Msg = "";
                // Same mapping as the SFTP password message.
                switch (this.isValidFTPUserPass.ErrorCode)
                {
                    case ENSTError.ERROR_CODE.ENST_ERROR_OK:
                        ls_Msg = "";
                        break;
                    case ENSTError.ERROR_CODE.ENST_ERROR_PASSWORD_TWOBYTE:
                        ls_Msg = Resources.COMMON_Msg_Error_InputPassword_2byte_short;
                        break;
                    default:
                        ls_Msg = Resources.COMMON_Msg_Invalid_Input;
                        break;
                }
                return ls_Msg;
            }
        }

        /// <summary>
        /// Obtain invalid message about FTP proxy server name from [FTP proxy server name].
        /// </summary>
        public string FTPProxyServerNameInvalidMsg
        {
            get
            {
                if (this.isValidFTPProxyServerName)
                {
                    return "";
                }
                else
                {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        /// <summary>
        /// Obtain invalid message about FTP proxy server port number from [FTP proxy port number].
        /// </summary>
        public string FTPProxyServerPortInvalidMsg
        {
            get
            {
                if (this.isValidFTPProxyServerPort)
                {
                    return "";
                }
                else
                {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        /// <summary>
        /// Certificate file path.
        /// </summary>
        public string CertFilePath
        {
            get
            {
                return this.certFilePath;
            }
            set
            {
                // The path is not written into acts here, and the notification is raised on every
                // set, even for the same path.
                this.certFilePath = value;
                NotifyPropertyChanged("CertFilePath");
            }
        }
    }
}
