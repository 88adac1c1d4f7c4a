/*
 * Backs the edit screen for one NwstBox. On construction it takes the data store's selected item
 * as EditingItem, publishes it to DataManager.Instance.EditingNwst, and fills the name entry, the
 * wireless connection choices and the interface choices. Those choice lists depend on
 * PageManager.Instance.IsNwstSettingNew: a new setting gets the set allowed by the current data
 * and mode, while an existing one gets only its saved value. Property setters write selections
 * straight into EditingItem and raise PropertyChanged with the property name as a string.
 * CheckData copies a valid name into the item and reports the first error found, and Save and
 * Cancel hand the result to the data store.
 */
using static DotnetEdsNIFParse.NIFParseWrap;
using System.ComponentModel;

namespace ENST.NwstSetting
{
    class NwstSettingViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Captured once when the view model is built; SelectedData, Save and Cancel all go through
        /// this same store instance.
        /// </summary>
        private IDataStore<NwstBox> nwstBoxDataStore = DataManager.Instance.NwstBoxDataStore;

        /// <summary>
        /// Set only through SetWirelessSettingFlag and read only by CheckData, where it is checked
        /// before the name.
        /// </summary>
        private bool isWirelessSettingNotSet = false;
        private List<NetworkInterface> networkInterfaceList;
        private NetworkWirelessConnection _selectedWirelessConnectMethodChoice;
        private NetworkInterface? _SelectedIF = null;

        /// <summary>
        /// Starts empty so the entry shows nothing when the edited item has no name, because the
        /// InputNwstName setter ignores null.
        /// </summary>
        private string _inputNwstName = "";


        /// <summary>
        /// Drives NwstNameErrMsg; InitializeErrMsg sets it true so no error text shows until
        /// CheckAndSetNwstName runs.
        /// </summary>
        private bool isValidNwstName;

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// The name passed must match a public property name exactly, or bound views will not
        /// refresh.
        /// </summary>
        protected void NotifyPropertyChanged(String inName)
        {
            PropertyChangedEventArgs propChanged = new PropertyChangedEventArgs(inName);
            PropertyChanged?.Invoke(this, propChanged);
        }

        public NwstSettingViewModel()
        {
            WirelessConnectMethodChoiceList = new List<NetworkWirelessConnection>();
            // The choice list is created before Initialize because InitializeConectMethodList adds
            // to it.
            Initialize();
        }

        /// <summary>
        /// EditingItem must be set first, since every later step reads it. With no selected item in
        /// the store, EditingItem stays null and the selection setters below store nothing.
        /// </summary>
        void Initialize()
        {
            if (null != nwstBoxDataStore.SelectedData)
            {
                DataManager.Instance.EditingNwst = nwstBoxDataStore.SelectedData;
                EditingItem = DataManager.Instance.EditingNwst;
            }

            InitializeEntry();
            InitializeErrMsg();
            InitializeConectMethodList();
            InitializeNetworkInterfaceList();
        }

        void InitializeEntry()
        {
            // When EditingItem or its Nmme is null, the setter ignores the value and the entry
            // keeps its empty string.
            InputNwstName = EditingItem?.Nmme;
        }

        void InitializeErrMsg()
        {
            isValidNwstName = true;
        }

        /// <summary>
        /// A new setting offers both fixed connection types, while an existing one offers only its
        /// saved Ctyp, so its type cannot be switched here.
        /// </summary>
        void InitializeConectMethodList()
        {
            if (PageManager.Instance.IsNwstSettingNew)
            {
                WirelessConnectMethodChoiceList.Add(new NetworkWirelessConnection(NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE));
                WirelessConnectMethodChoiceList.Add(new NetworkWirelessConnection(NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_AUTO));
            }
            else
            {
                if (null != EditingItem?.Wset.Ctyp)
                {
                    WirelessConnectMethodChoiceList.Add(new NetworkWirelessConnection((NETWORK_WIRELESS_CONNECTION_N)EditingItem.Wset.Ctyp));
                }
                else
                {
                    Console.WriteLine("Error @InitializeConectMethodList");
                }
            }
            // Picks the entry matching the saved Ctyp, otherwise the first one. For example, a new
            // setting whose Ctyp is MICRO_AP_AUTO selects the second entry. With Ctyp null, the
            // first entry, INFRASTRUCTURE, is selected, and the setter writes it back into
            // EditingItem.Wset.Ctyp.
            bool isSelected = false;
            foreach (var item in WirelessConnectMethodChoiceList)
            {
                if ((NETWORK_WIRELESS_CONNECTION_N)item.Value == EditingItem?.Wset.Ctyp && null != EditingItem.Wset.Ctyp)
                {
                    SelectedWirelessConnectMethodChoice = item;
                    isSelected = true;
                }
            }
            if (!isSelected && WirelessConnectMethodChoiceList.Count > 0)
            {
                SelectedWirelessConnectMethodChoice = WirelessConnectMethodChoiceList[0];
            }
        }
        /// <summary>
        /// Builds the interface list, then selects the entry whose Value equals EditingItem.Nmtd,
        /// falling back to the first entry; nothing is selected when EditingItem is null.
        /// </summary>
        void InitializeNetworkInterfaceList()
        {
            UpdateNetworkInterfaceList();
            NetworkInterface item = null;
            if (null != EditingItem)
            {
                foreach (NetworkInterface nic in networkInterfaceList)
                {
                    if (nic.Value == EditingItem.Nmtd)
                    {
                        item = nic;
                        break;
                    }
                }
                if (null == item)
                {
                    item = networkInterfaceList[0];
                }
                // Going through the setter also writes the chosen value back into
                // EditingItem.Nmtd.
                SelectedIF = item;
            }
        }

        /// <summary>
        /// For an existing setting the list holds only the saved Nmtd, so the interface is fixed.
        /// For a new one the list depends on isNotFtpData and the communication mode.
        /// </summary>
        void UpdateNetworkInterfaceList()
        {
            if(PageManager.Instance.IsNwstSettingNew)
            {
                if (DataManager.Instance.SettingDataStore.SelectedData.isNotFtpData == true)
                {
                    ActsBox nwSetAct = new ActsBox();
                    // Keeps the last ActsBox entry whose Mode is not BROWSERREMOTE; if none
                    // qualifies, the default-constructed ActsBox decides the switch below.
                    foreach (var actBox in DataManager.Instance.EditingNset.ActsBox)
                    {
                        if (actBox.Mode != NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_BROWSERREMOTE)
                        {
                            nwSetAct = actBox;
                        }
                    }
                    // FTP mode allows ether, built-in wireless and WFT wireless; PTP_PC allows
                    // ether and WFT wireless; PTP_MOBILE allows only built-in wireless.
                    switch (nwSetAct.Mode)
                    {
                        case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP:
                            networkInterfaceList = new List<NetworkInterface>();
                            networkInterfaceList.Add(new NetworkInterface(NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_ETHER));
                            networkInterfaceList.Add(new NetworkInterface(NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS));
                            networkInterfaceList.Add(new NetworkInterface(NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_WFT_WIRELESS));
                            break;
                        case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_PC:
                            networkInterfaceList = new List<NetworkInterface>();
                            networkInterfaceList.Add(new NetworkInterface(NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_ETHER));
                            networkInterfaceList.Add(new NetworkInterface(NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_WFT_WIRELESS));
                            break;
                        case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_MOBILE:
                            networkInterfaceList = new List<NetworkInterface>();
                            networkInterfaceList.Add(new NetworkInterface(NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS));
                            break;
                    }
                }
                else
                {
                    // When isNotFtpData is not true, all three interfaces are offered regardless
                    // of mode.
                    networkInterfaceList = new List<NetworkInterface>();
                    networkInterfaceList.Add(new NetworkInterface(NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_ETHER));
                    networkInterfaceList.Add(new NetworkInterface(NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS));
                    networkInterfaceList.Add(new NetworkInterface(NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_WFT_WIRELESS));
                }
            }
            else
            {
                networkInterfaceList = new List<NetworkInterface>();
                if (null != EditingItem?.Nmtd)
                {
                    networkInterfaceList.Add(new NetworkInterface((NETWORK_AVAILABLE_TRANS_METHOD_N)EditingItem.Nmtd));
                }
                else
                {
                    Console.WriteLine("Error @UpdateNetworkInterfaceList");
                }
            }
        }

        // Get Item
        public NwstBox EditingItem { get; private set; }

        public void ReleaseSecondary()
        {
        }
        /// <summary>
        /// Save hands EditingItem to the data store as it stands, including values already written
        /// by the selection setters and CheckAndSetNwstName.
        /// </summary>
        public void Save()
        {
            nwstBoxDataStore.Save(EditingItem);
        }
        public void Cancel()
        {
            nwstBoxDataStore.Cancel();
        }
        /// <summary>
        /// Runs CheckAndSetNwstName first, so the current entry text is validated and, if valid,
        /// copied into EditingItem.Nmme. The wireless flag is checked before the name, so when both
        /// fail only ENST_ERROR_WIRELESS_SETTING_NOT_SET is returned; when neither fails the result
        /// is ENST_ERROR_OK.
        /// </summary>
        public ENSTError CheckData()
        {
            ENSTError err = new ENSTError(ENSTError.ERROR_CODE.ENST_ERROR_OK);
            CheckAndSetNwstName();
            if (isWirelessSettingNotSet)
            {
                err.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_WIRELESS_SETTING_NOT_SET;
                return err;
            }
            if (!isValidNwstName)
            {
                err.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_COMMON_PARAMETER_CHECK_NG;
                return err;
            }
            return err;
        }

        /// <summary>
        /// Raises a change for EditingItem as a whole, so views bound to its nested values re-read
        /// them after the connection method changes.
        /// </summary>
        public void OnChangeWirelessMethod()
        {
            NotifyPropertyChanged("EditingItem");
        }

        public void SetWirelessSettingFlag(bool flag)
        {
            isWirelessSettingNotSet = flag;
        }

        /// <summary>
        /// Returns the list built during construction; no change notification is raised for it.
        /// </summary>
        public List<NetworkInterface> NetworkIF { get { return networkInterfaceList; } }

        public NetworkInterface? SelectedIF
        {
            get { return _SelectedIF; }
            // Null values are ignored, and with no EditingItem the selection is not stored;
            // otherwise the choice is mirrored into EditingItem.Nmtd.
            set
            {
                if ((null != value) && (null != EditingItem))
                {
                    _SelectedIF = value;
                    EditingItem.Nmtd = value.Value;
                    NotifyPropertyChanged("SelectedIF");
                }
            }
        }

        public List<NetworkWirelessConnection> WirelessConnectMethodChoiceList { get; }

        public NetworkWirelessConnection SelectedWirelessConnectMethodChoice
        {
            get { return _selectedWirelessConnectMethodChoice; }
            set
            {
                // Ignores null, a value equal to the current choice under the != operator, and the
                // case with no EditingItem; an accepted choice is written into
                // EditingItem.Wset.Ctyp.
                if ((null != value) && (value != _selectedWirelessConnectMethodChoice) && (null != EditingItem))
                {
                    _selectedWirelessConnectMethodChoice = value;
                    EditingItem.Wset.Ctyp = value.Value;
                    NotifyPropertyChanged("SelectedWirelessConnectMethodChoice");
                }
            }
        }

        /// <summary>
        /// DataManager.Instance.EditingNwst is the shared slot for the item under edit.
        /// UpdateEditingData stores EditingItem there, and ReloadItem reads it back and raises a
        /// change so bindings pick up the reloaded item.
        /// </summary>
        public void ReloadItem()
        {
            EditingItem = DataManager.Instance.EditingNwst;
            NotifyPropertyChanged("EditingItem");
        }

        public void UpdateEditingData()
        {
            DataManager.Instance.EditingNwst = EditingItem;
        }

        public void SetTCPIPSettingForCameraAP()
        {
            if (null == EditingItem || null == EditingItem.Wset)
            {
                return;
            }

            if (EditingItem.Wset.Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_MANUAL)
            {
                EditingItem.V6us = false;
                EditingItem.Ipv4.Ipat = NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_SERVER_MANUAL;
                EditingItem.Ipv4.Ipad = NetworkCommonUtil.ConvertIPv4StrToByte("192.168.1.2");
                EditingItem.Ipv4.Sbnm = NetworkCommonUtil.ConvertIPv4StrToByte("255.255.255.0");
                EditingItem.Ipv4.Gwad = NetworkCommonUtil.ConvertIPv4StrToByte("0.0.0.0");
                EditingItem.Ipv4.Pdns = NetworkCommonUtil.ConvertIPv4StrToByte("0.0.0.0");
                EditingItem.Ipv4.Dnss = NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_NO_USE;

                EditingItem.Ipv6.Ivms = false;
                EditingItem.Ipv6.V6ad = "";
                EditingItem.Ipv6.V6pf = 64;
                EditingItem.Ipv6.V6gw = "";
                EditingItem.Ipv6.V6pd = "";
                EditingItem.Ipv6._6dss = NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_NO_USE;

            }
            else
            {
                EditingItem.V6us = false;
                EditingItem.Ipv4.Ipat = NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_SERVER_MANUAL;
                EditingItem.Ipv4.Ipad = NetworkCommonUtil.ConvertIPv4StrToByte("192.168.1.2");
                EditingItem.Ipv4.Sbnm = NetworkCommonUtil.ConvertIPv4StrToByte("255.255.255.0");
                EditingItem.Ipv4.Gwad = NetworkCommonUtil.ConvertIPv4StrToByte("0.0.0.0");
                EditingItem.Ipv4.Pdns = NetworkCommonUtil.ConvertIPv4StrToByte("0.0.0.0");
                EditingItem.Ipv4.Dnss = NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_NO_USE;

                EditingItem.Ipv6.Ivms = false;
                EditingItem.Ipv6.V6ad = "";
                EditingItem.Ipv6.V6pf = 64;
                EditingItem.Ipv6.V6gw = "";
                EditingItem.Ipv6.V6pd = "";
                EditingItem.Ipv6._6dss = NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_NO_USE;
            }
            NotifyPropertyChanged("EditingItem");
        }
        /// <summary>
        /// Applies DHCP_CLIENT with the same fixed address, mask, gateway, DNS and IPv6 values, but
        /// only when Ctyp is INFRASTRUCTURE. For any other type the item is left as is, though the
        /// EditingItem change is still raised.
        /// </summary>
        public void SetTCPIPSettingForInfraAP()
        {
            if (null == EditingItem || null == EditingItem.Wset)
            {
                return;
            }

            if (EditingItem.Wset.Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE)
            {
                EditingItem.V6us = false;
                EditingItem.Ipv4.Ipat = NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_CLIENT;
                EditingItem.Ipv4.Ipad = NetworkCommonUtil.ConvertIPv4StrToByte("192.168.1.2");
                EditingItem.Ipv4.Sbnm = NetworkCommonUtil.ConvertIPv4StrToByte("255.255.255.0");
                EditingItem.Ipv4.Gwad = NetworkCommonUtil.ConvertIPv4StrToByte("0.0.0.0");
                EditingItem.Ipv4.Pdns = NetworkCommonUtil.ConvertIPv4StrToByte("0.0.0.0");
                EditingItem.Ipv4.Dnss = NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_NO_USE;

                EditingItem.Ipv6.Ivms = false;
                EditingItem.Ipv6.V6ad = "";
                EditingItem.Ipv6.V6pf = 64;
                EditingItem.Ipv6.V6gw = "";
                EditingItem.Ipv6.V6pd = "";
                EditingItem.Ipv6._6dss = NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_NO_USE;
            }
            NotifyPropertyChanged("EditingItem");
        }
        /// <summary>
        /// Applies the same defaults as the infrastructure case, but only when Nmtd is ETHER. Wset
        /// is not touched, so only EditingItem is null-checked.
        /// </summary>
        public void SetTCPIPSettingForEther()
        {
            if (null == EditingItem)
            {
                return;
            }

            if(EditingItem.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_ETHER)
            {
                EditingItem.V6us = false;
                EditingItem.Ipv4.Ipat = NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_CLIENT;
                EditingItem.Ipv4.Ipad = NetworkCommonUtil.ConvertIPv4StrToByte("192.168.1.2");
                EditingItem.Ipv4.Sbnm = NetworkCommonUtil.ConvertIPv4StrToByte("255.255.255.0");
                EditingItem.Ipv4.Gwad = NetworkCommonUtil.ConvertIPv4StrToByte("0.0.0.0");
                EditingItem.Ipv4.Pdns = NetworkCommonUtil.ConvertIPv4StrToByte("0.0.0.0");
                EditingItem.Ipv4.Dnss = NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_NO_USE;
                EditingItem.Ipv6.Ivms = false;
                EditingItem.Ipv6.V6ad = "";
                EditingItem.Ipv6.V6pf = 64;
                EditingItem.Ipv6.V6gw = "";
                EditingItem.Ipv6.V6pd = "";
                EditingItem.Ipv6._6dss = NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_NO_USE;

            }
            NotifyPropertyChanged("EditingItem");
        }

        /// <summary>
        /// Clears Wset.Wnab.Ekey to an empty string and returns early when EditingItem, Wset or
        /// Wnab is null; no change notification is raised.
        /// </summary>
        public void ResetWirelessSetting()
        {
             if (null == EditingItem || (null == EditingItem.Wset))
            {
                return;
            }

            if (null != EditingItem.Wset.Wnab)
            {
                EditingItem.Wset.Wnab.Ekey = "";
            }
            
        }

        public string InputNwstName
        {
            get { return _inputNwstName; }
            set
            {
                // Null is ignored, so the field is never null when CheckAndSetNwstName reads it.
                if (null != value)
                {
                    _inputNwstName = value;
                    NotifyPropertyChanged("InputNwstName");
                }
            }
        }

        /// <summary>
        /// EditingItem.Nmme is overwritten only when the text passes CheckAsciiNormalStrNoSpace and
        /// an item exists; otherwise the flag goes false and Nmme keeps its old value. The
        /// NwstNameErrMsg change is raised either way so the message follows the flag.
        /// </summary>
        public void CheckAndSetNwstName()
        {
            if (NetworkCommonUtil.CheckAsciiNormalStrNoSpace(_inputNwstName) && (null != EditingItem))
            {
                isValidNwstName = true;
                EditingItem.Nmme = _inputNwstName;
            }
            else
            {
                isValidNwstName = false;
            }
            NotifyPropertyChanged("NwstNameErrMsg");
        }

        /// <summary>
        /// Returns empty text while the name is valid, and otherwise the shared invalid-input
        /// message from Resources.
        /// </summary>
        public string NwstNameErrMsg
        {
            get
            {
                if (isValidNwstName)
                {
                    return "";
                }
                else
                {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }
    }
}
