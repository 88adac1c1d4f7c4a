/*
 * Backs the TCP/IP settings screen by holding a working NwstBox built from
 * DataManager.Instance.EditingNwst and exposing picker lists, selected choices and address text
 * for data binding. Choosing a picker item writes its value straight into the working box, but
 * typed text reaches the box only when a CheckAndSet method parses or validates it. Each
 * CheckAndSet method also sets a validity flag and raises change notice for the matching
 * error-message property, which is computed from that flag. CheckData runs the checks and uses the
 * picker selections to decide which flags must be true. OnSave then assigns the working box back
 * to DataManager. Each DNS picker is built from the current auto/manual selection, so that
 * selection has to be set before the DNS picker is built.
 */
using static DotnetEdsNIFParse.NIFParseWrap;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace ENST.TCPIPSetting
{
    /// <summary>
    /// TCP/IP設定画面ビューモデル
    /// </summary>
    class TCPIPSettingViewModel:INotifyPropertyChanged
    {
        // screen controll
        /// <summary>
        /// IPv6利用Picker選択情報
        /// </summary>
        private Ipv6UseSetting? _selectedIPv6UseChoice;
        /// <summary>
        /// IPv4インターフェース有効化Picker選択情報
        /// </summary>
        private NetworkIpSetting? _selectedIPv4AutoOrManualChoice;
        /// <summary>
        /// IPv4インターフェース設定Picker選択情報
        /// </summary>
        private NetworkDnsSetting? _selectedIPv4DNSChoice;
        /// <summary>
        /// IPv6インターフェース有効化Picker選択情報
        /// </summary>
        private CommonPickerListName? _selectedIPv6AutoOrManualChoice;
        /// <summary>
        /// IPv6インターフェース設定Picker選択情報
        /// </summary>
        private NetworkDnsSetting? _selectedIPv6DNSChoice;

        // CheckError message
        /// <summary>
        /// IPv4アドレス入力値
        /// </summary>
        private string _inputIpv4AdrText;
        /// <summary>
        /// IPv4アドレス入力値正否
        /// </summary>
        private bool isValidIpv4Adr;
        /// <summary>
        /// IPv4サブネットマスク入力値
        /// </summary>
        private string _inputIpv4SbnmText;
        /// <summary>
        /// IPv4サブネットマスク入力値正否
        /// </summary>
        private bool isValidIpv4Sbnm;
        /// <summary>
        /// IPv4ゲートウェイ入力値
        /// </summary>
        private string _inputIpv4GwadText;
        /// <summary>
        /// IPv4ゲートウェイ入力値正否
        /// </summary>
        private bool isValidIpv4Gwad;
        /// <summary>
        /// IPv4DNSアドレス入力値
        /// </summary>
        private string _inputIpv4PdnsText;
        /// <summary>
        /// IPv4DNSアドレス入力値正否
        /// </summary>
        private bool isValidIpv4Pdns;
        /// <summary>
        /// IPv6アドレス入力値
        /// </summary>
        private string _inputIpv6V6adText;
        /// <summary>
        /// IPv6アドレス入力値正否
        /// </summary>
        private bool isValidIpv6V6ad;
        /// <summary>
        /// IPv6プレフィックス長入力値
        /// </summary>
        private string _inputIpv6V6pfText;
        /// <summary>
        /// IPv6プレフィックス長入力値正否
        /// </summary>
        private bool isValidIpv6V6pf;
        /// <summary>
        /// IPv6ゲートウェイ入力値
        /// </summary>
        private string _inputIpv6V6gwText;
        /// <summary>
        /// IPv6ゲートウェイ入力値正否
        /// </summary>
        private bool isValidIpv6V6gw;
        /// <summary>
        /// IPv6DNSアドレス入力値
        /// </summary>
        private string _inputIpv6V6pdText;
        /// <summary>
        /// IPv6DNSアドレス入力値正否
        /// </summary>
        private bool isValidIpv6V6pd;


        /// <summary>
        /// プロパティ変更通知
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = null;
        /// <summary>
        /// プロパティ値通知
        /// 対象ビューモデルのプロパティに値のセットが実施されたら通知を呼び出す
        /// </summary>
        /// <param name="inName">プロパティ名</param>
        protected void NotifyPropertyChanged(String inName)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(inName));

        /// <summary>
        /// 編集対象NWST情報
        /// </summary>
        NwstBox nwstEditingData = null;


        /// <summary>
        /// コンストラクター
        /// </summary>
        public TCPIPSettingViewModel()
        {
            // 要素リスト作成
            IPv6UseChoiceList = new List<Ipv6UseSetting>();
            IPv4AutoOrManualChoiceList = new List<NetworkIpSetting>();
            IPv4DNSChoiceList = new List<NetworkDnsSetting>();
            IPv6AutoOrManualChoiceList = new List<CommonPickerListName>();
            IPv6DNSChoiceList = new List<NetworkDnsSetting>();
            // The five lists must exist before Initialize runs, because the Init methods add
            // choices to them and then pick a selection from them.
            Initialize();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        private void Initialize()
        {
            // Every picker setter and successful CheckAndSet call writes into this box. It stays
            // separate from DataManager until OnSave assigns it back.
            nwstEditingData = new NwstBox(DataManager.Instance.EditingNwst);

            // All validity flags start true, so every error-message property returns an empty
            // string until a check has actually failed.
            InitializeErrMsg();
            // Pickers are set up before the inputs. Each selection setter writes its value into
            // nwstEditingData, so after this call the box already holds whatever defaults the
            // pickers fell back to.
            InitializePicker();
            // Input initialisation only copies values from the box into the bound text. Fields
            // that are null in the box leave their text null.
            InitializeInput();
        }
        /// <summary>
        /// エラー文言初期化処理
        /// </summary>
        private void InitializeErrMsg()
        {
            isValidIpv4Adr = true;
            isValidIpv4Sbnm = true;
            isValidIpv4Gwad = true;
            isValidIpv4Pdns = true;
            isValidIpv6V6ad = true;
            isValidIpv6V6gw = true;
            isValidIpv6V6pd = true;
            isValidIpv6V6pf = true;
        }
        /// <summary>
        /// Picker初期化処理
        /// </summary>
        private void InitializePicker()
        {
            // Order matters here: InitIpv4DnsSetting reads SelectedIPv4AutoOrManualChoice and
            // InitIpv6DnsSetting reads SelectedIPv6AutoOrManualChoice. Each auto/manual picker
            // must therefore be initialised before its DNS picker, or those reads would find no
            // selection.
            InitIpv6UseSetting();
            InitIpv4Setting();
            InitIpv4DnsSetting();
            InitIpv6Setting();
            InitIpv6DnsSetting();
        }
        /// <summary>
        /// 入力項目初期化処理
        /// </summary>
        private void InitializeInput()
        {
            InitIpv4AdrInput();
            InitIpv4SbnmInput();
            InitIpv4GwadInput();
            InitIpv4PdnsInput();
            InitIpv6AdrInput();
            InitIpv6PrefixInput();
            InitIpv6GwadInput();
            InitIpv6PdnsInput();
        }

        /// <summary>
        /// IPv6利用Picker初期化
        /// </summary>
        private void InitIpv6UseSetting()
        {
            // The list always holds exactly two choices, "not used" (false) first and "used"
            // (true) second. The false choice is the fallback when nothing matches.
            Ipv6UseSetting defaultChoice = new Ipv6UseSetting(false);
            IPv6UseChoiceList.Add(defaultChoice);
            IPv6UseChoiceList.Add(new Ipv6UseSetting(true));

            bool isSelected = false;
            if (nwstEditingData != null)
            {
                // The loop has no break, but the two values differ, so at most one choice matches
                // V6us. Assigning the match through the setter writes the same value back into the
                // box and raises change notice.
                foreach (Ipv6UseSetting choice in IPv6UseChoiceList)
                {
                    if (choice.Value == nwstEditingData.V6us)
                    {
                        SelectedIPv6UseChoice = choice;
                        isSelected = true;
                    }
                }
            }
            // Reached when no choice matched. The setter then stores false into
            // nwstEditingData.V6us, so the box and the picker agree.
            if (!isSelected)
            {
                SelectedIPv6UseChoice = defaultChoice;
            }
        }

        /// <summary>
        /// IPv4自動/手動Picker初期化
        /// </summary>
        private void InitIpv4Setting()
        {
            NetworkIpSetting defaultChoice = null;
            // An infrastructure wireless connection or an Ethernet transfer method offers the
            // DHCP-client / manual pair. Any other combination offers the DHCP-server auto /
            // manual pair. In each case the first entry is the fallback.
            if (nwstEditingData.Wset.Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE
                || nwstEditingData.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_ETHER)
            {
                defaultChoice = new NetworkIpSetting(NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_CLIENT);
                IPv4AutoOrManualChoiceList.Add(defaultChoice);
                IPv4AutoOrManualChoiceList.Add(new NetworkIpSetting(NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_MANUAL));
            }
            else
            {
                defaultChoice = new NetworkIpSetting(NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_SERVER_AUTO);
                IPv4AutoOrManualChoiceList.Add(defaultChoice);
                IPv4AutoOrManualChoiceList.Add(new NetworkIpSetting(NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_SERVER_MANUAL));
            }

            // The saved Ipat is matched against the two choices just built. A value from the other
            // pair can never match here.
            bool isSelected = false;
            if (nwstEditingData != null)
            {
                foreach (NetworkIpSetting choice in IPv4AutoOrManualChoiceList)
                {
                    if (choice.Value == nwstEditingData.Ipv4.Ipat)
                    {
                        SelectedIPv4AutoOrManualChoice = choice;
                        isSelected = true;
                    }
                }
            }
            // Fallback case, for example a saved DHCP_SERVER_AUTO while the list holds the
            // DHCP-client pair. The setter then overwrites nwstEditingData.Ipv4.Ipad's sibling
            // Ipat with the pair's first entry, here DHCP_CLIENT.
            if (!isSelected)
            {
                SelectedIPv4AutoOrManualChoice = defaultChoice;
            }
        }

        /// <summary>
        /// IPv4アドレス入力初期化
        /// </summary>
        private void InitIpv4AdrInput()
        {
            // The byte form from the box is shown as dotted text. When Ipad is null the text field
            // stays null.
            if (nwstEditingData.Ipv4.Ipad != null)
            {
                InputIpv4AdrText = NetworkCommonUtil.ConvertIPv4ByteToStr(nwstEditingData.Ipv4.Ipad);
            }
        }

        /// <summary>
        /// IPv4サブネットマスク入力初期化
        /// </summary>
        private void InitIpv4SbnmInput()
        {
            // Same pattern as the address: a null subnet mask leaves the text unset.
            if (nwstEditingData.Ipv4.Sbnm != null)
            {
                InputIpv4SbnmText = NetworkCommonUtil.ConvertIPv4ByteToStr(nwstEditingData.Ipv4.Sbnm);
            }
        }

        /// <summary>
        /// IPv4ゲートウェイ入力初期化
        /// </summary>
        private void InitIpv4GwadInput()
        {
            // Same pattern for the gateway bytes.
            if (nwstEditingData.Ipv4.Gwad != null)
            {
                InputIpv4GwadText = NetworkCommonUtil.ConvertIPv4ByteToStr(nwstEditingData.Ipv4.Gwad);
            }
        }

        /// <summary>
        /// IPv4 DNS設定Picker初期化
        /// </summary>
        public void InitIpv4DnsSetting()
        {
            // Both manual modes (MANUAL and DHCP_SERVER_MANUAL) build the DNS list without the
            // AUTO entry, since only the automatic IP modes offer automatic DNS.
            if (SelectedIPv4AutoOrManualChoice.Value == NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_SERVER_MANUAL
                || SelectedIPv4AutoOrManualChoice.Value == NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_MANUAL)
            {
                InitIpv4DnsPicker(false);
            }
            else
            {
                InitIpv4DnsPicker(true);
            }

            // Being public, this can be rerun after the IPv4 mode changes. It rebuilds the list
            // first, then looks for the saved Dnss among the new entries.
            bool isSelected = false;
            if (nwstEditingData != null)
            {
                foreach (NetworkDnsSetting choice in IPv4DNSChoiceList)
                {
                    if (choice.Value == nwstEditingData.Ipv4.Dnss)
                    {
                        SelectedIPv4DNSChoice = choice;
                        isSelected = true;
                    }
                }
            }
            if (!isSelected)
            {
                // Index 0 is AUTO when automatic DNS is offered and MANUAL otherwise. For example,
                // if Dnss was AUTO and the mode is now MANUAL, the list is [MANUAL, NO_USE].
                // MANUAL is selected and the setter writes MANUAL into nwstEditingData.Ipv4.Dnss.
                SelectedIPv4DNSChoice = IPv4DNSChoiceList[0];
            }
        }

        /// <summary>
        /// IPv4 DNS設定Picker要素作成
        /// </summary>
        /// <param name="isAutoEnable">自動設定を選択肢に含めるか</param>
        private void InitIpv4DnsPicker(bool isAutoEnable)
        {
            // The old instance is emptied and then replaced by a new list. The property-change
            // notice below is what tells the bound picker to read the replacement.
            IPv4DNSChoiceList.Clear();
            IPv4DNSChoiceList = new List<NetworkDnsSetting>();
            if (isAutoEnable)
            {
                IPv4DNSChoiceList.Add(new NetworkDnsSetting(NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_AUTO));
            }
            IPv4DNSChoiceList.Add(new NetworkDnsSetting(NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_MANUAL));
            IPv4DNSChoiceList.Add(new NetworkDnsSetting(NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_NO_USE));
            // Raised after all entries are added, so the picker sees the finished list: either
            // [AUTO, MANUAL, NO_USE] or [MANUAL, NO_USE].
            NotifyPropertyChanged(nameof(IPv4DNSChoiceList));
        }

        /// <summary>
        /// IPv4 DNSアドレス入力初期化
        /// </summary>
        private void InitIpv4PdnsInput()
        {
            // The primary DNS bytes are shown as text only when present in the box.
            if (nwstEditingData.Ipv4.Pdns != null)
            {
                InputIpv4PdnsText = NetworkCommonUtil.ConvertIPv4ByteToStr(nwstEditingData.Ipv4.Pdns);
            }
        }

        /// <summary>
        /// IPv6自動/手動Picker初期化
        /// </summary>
        private void InitIpv6Setting()
        {
            // The IPv6 mode choices are told apart only by their resource text, which the rest of
            // the class compares with Equals. Auto comes first and is the fallback.
            CommonPickerListName defaultChoice = new CommonPickerListName(Resources.COMMON_Picker_Choise_Auto);
            IPv6AutoOrManualChoiceList.Add(defaultChoice);
            IPv6AutoOrManualChoiceList.Add(new CommonPickerListName(Resources.COMMON_Picker_Choise_Manual));

            bool isSelected = false;
            if (nwstEditingData != null)
            {
                // Ivms true means manual; the setter below keeps the same mapping when writing
                // back.
                bool isManual = nwstEditingData.Ipv6.Ivms;
                foreach (CommonPickerListName choice in IPv6AutoOrManualChoiceList)
                {
                    if ((isManual && choice.Name.Equals(Resources.COMMON_Picker_Choise_Manual))
                        || (!isManual && choice.Name.Equals(Resources.COMMON_Picker_Choise_Auto)))
                    {
                        SelectedIPv6AutoOrManualChoice = choice;
                        isSelected = true;
                    }
                }
            }
            if (!isSelected)
            {
                // Without a match the Auto choice is selected, and the setter stores false into
                // nwstEditingData.Ipv6.Ivms.
                SelectedIPv6AutoOrManualChoice = defaultChoice;
            }
        }

        /// <summary>
        /// IPv6アドレス入力初期化
        /// </summary>
        private void InitIpv6AdrInput()
        {
            if (nwstEditingData.Ipv6.V6ad != null)
            {
                // IPv6 values are kept as text in the box, so they are copied without any byte
                // conversion, unlike the IPv4 fields.
                InputIpv6V6adText = nwstEditingData.Ipv6.V6ad;
            }
        }

        /// <summary>
        /// IPv6プレフィックス長入力初期化
        /// </summary>
        private void InitIpv6PrefixInput()
        {
            // There is no null check here: the prefix length is numeric and is always turned into
            // text, so a stored 64 shows as "64".
            InputIpv6V6pfText = nwstEditingData.Ipv6.V6pf.ToString();
        }

        /// <summary>
        /// IPv6ゲートウェイ入力初期化
        /// </summary>
        private void InitIpv6GwadInput()
        {
            // The gateway text is copied only when the box holds one.
            if (nwstEditingData.Ipv6.V6gw != null)
            {
                InputIpv6V6gwText = nwstEditingData.Ipv6.V6gw;
            }
        }

        /// <summary>
        /// IPv6 DNSアドレス入力初期化
        /// </summary>
        private void InitIpv6PdnsInput()
        {
            // The DNS text is copied only when the box holds one.
            if (nwstEditingData.Ipv6.V6pd != null)
            {
                InputIpv6V6pdText = nwstEditingData.Ipv6.V6pd;
            }
        }

        /// <summary>
        /// IPv6 DNS設定Picker初期化
        /// </summary>
        public void InitIpv6DnsSetting()
        {
            // Manual IPv6 mode removes the AUTO DNS entry, mirroring the IPv4 rule. Any other mode
            // name counts as automatic.
            if (SelectedIPv6AutoOrManualChoice.Name.Equals(Resources.COMMON_Picker_Choise_Manual))
            {
                InitIpv6DnsPicker(false);
            }
            else
            {
                InitIpv6DnsPicker(true);
            }

            bool isSelected = false;
            if (nwstEditingData != null)
            {
                foreach (NetworkDnsSetting choice in IPv6DNSChoiceList)
                {
                    // The saved _6dss is matched against the freshly built list. AUTO cannot match
                    // when it was left out.
                    if (choice.Value == nwstEditingData.Ipv6._6dss)
                    {
                        SelectedIPv6DNSChoice = choice;
                        isSelected = true;
                    }
                }
            }
            if (!isSelected)
            {
                // The fallback is index 0, as for IPv4: AUTO when automatic DNS is offered,
                // otherwise MANUAL. The setter stores the chosen value into
                // nwstEditingData.Ipv6._6dss.
                SelectedIPv6DNSChoice = IPv6DNSChoiceList[0];
            }
        }

        /// <summary>
        /// IPv6 DNS設定Picker要素作成
        /// </summary>
        /// <param name="isAutoEnable">自動設定を選択肢に含めるか</param>
        private void InitIpv6DnsPicker(bool isAutoEnable)
        {
            // The list is emptied and replaced, and the notice below lets the bound picker read
            // the new instance.
            IPv6DNSChoiceList.Clear();
            IPv6DNSChoiceList = new List<NetworkDnsSetting>();
            if (isAutoEnable)
            {
                IPv6DNSChoiceList.Add(new NetworkDnsSetting(NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_AUTO));
            }
            IPv6DNSChoiceList.Add(new NetworkDnsSetting(NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_MANUAL));
            IPv6DNSChoiceList.Add(new NetworkDnsSetting(NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_NO_USE));
            // The notice comes after the list is complete, so the picker never shows a partial
            // set.
            NotifyPropertyChanged(nameof(IPv6DNSChoiceList));
        }


        /// 以下Picker関連プロパティ/メソッド

        /// <summary>
        /// IPv6-ipv6use Picker (Data)
        /// </summary>
        public List<Ipv6UseSetting> IPv6UseChoiceList { get; }
        /// <summary>
        /// IPv6-ipv6use Picker (User Select)
        /// </summary>
        public Ipv6UseSetting? SelectedIPv6UseChoice
        {
            get => _selectedIPv6UseChoice;
            set
            {
                // A null from the picker is ignored, and so is a value that compares equal with !=
                // to the current choice. Otherwise the choice is stored, its value goes straight
                // into V6us, and the picker is notified.
                if (value != null && value != _selectedIPv6UseChoice)
                {
                    _selectedIPv6UseChoice = value;
                    nwstEditingData.V6us = value.Value;
                    NotifyPropertyChanged(nameof(SelectedIPv6UseChoice));
                }
            }
        }

        /// <summary>
        /// IPv4-AutoOrManual Picker (Data)
        /// </summary>
        public List<NetworkIpSetting> IPv4AutoOrManualChoiceList { get; }
        /// <summary>
        /// IPv4-AutoOrManual Picker (User Select)
        /// </summary>
        public NetworkIpSetting? SelectedIPv4AutoOrManualChoice
        {
            get => _selectedIPv4AutoOrManualChoice;
            set
            {
                if (value != null && value != _selectedIPv4AutoOrManualChoice)
                {
                    _selectedIPv4AutoOrManualChoice = value;
                    // The IPv4 mode takes effect in the box at once. The DNS list is not rebuilt
                    // here; that happens only when InitIpv4DnsSetting runs again.
                    nwstEditingData.Ipv4.Ipat = value.Value;
                    NotifyPropertyChanged(nameof(SelectedIPv4AutoOrManualChoice));
                }
            }
        }

        /// <summary>
        /// IPv4-DNS Picker (Data)
        /// </summary>
        public List<NetworkDnsSetting> IPv4DNSChoiceList { get; private set; }
        /// <summary>
        /// IPv4-DNS Picker (User Select)
        /// </summary>
        public NetworkDnsSetting? SelectedIPv4DNSChoice
        {
            get => _selectedIPv4DNSChoice;
            set
            {
                if (value != null && value != _selectedIPv4DNSChoice)
                {
                    _selectedIPv4DNSChoice = value;
                    // The DNS mode is written to the box as soon as the user picks it.
                    nwstEditingData.Ipv4.Dnss = value.Value;
                    NotifyPropertyChanged(nameof(SelectedIPv4DNSChoice));
                }
            }
        }

        /// <summary>
        /// IPv6-AutoOrManual Picker (Data)
        /// </summary>
        public List<CommonPickerListName> IPv6AutoOrManualChoiceList { get; }
        /// <summary>
        /// IPv6-AutoOrManual Picker (User Select)
        /// </summary>
        public CommonPickerListName? SelectedIPv6AutoOrManualChoice
        {
            get => _selectedIPv6AutoOrManualChoice;
            set
            {
                if (value != null && value != _selectedIPv6AutoOrManualChoice)
                {
                    _selectedIPv6AutoOrManualChoice = value;
                    // The mode is stored as a flag by comparing the choice's name with the Manual
                    // resource text. Any other name, including Auto, stores false.
                    if (value.Name.Equals(Resources.COMMON_Picker_Choise_Manual))
                    {
                        nwstEditingData.Ipv6.Ivms = true;
                    }
                    else
                    {
                        nwstEditingData.Ipv6.Ivms = false;
                    }

                    NotifyPropertyChanged(nameof(SelectedIPv6AutoOrManualChoice));
                }
            }
        }

        /// <summary>
        /// IPv6-DNS Picker (Data)
        /// </summary>
        public List<NetworkDnsSetting> IPv6DNSChoiceList { get; private set; }
        /// <summary>
        /// IPv6-DNS Picker (User Select)
        /// </summary>
        public NetworkDnsSetting? SelectedIPv6DNSChoice
        {
            get => _selectedIPv6DNSChoice;
            set
            {
                if (value != null && value != _selectedIPv6DNSChoice)
                {
                    _selectedIPv6DNSChoice = value;
                    // The IPv6 DNS mode is written to the box as soon as it is picked.
                    nwstEditingData.Ipv6._6dss = value.Value;
                    NotifyPropertyChanged(nameof(SelectedIPv6DNSChoice));
                }
            }
        }

        /// 以下入力項目関連プロパティ/メソッド

        /// IPv4Adr
        /// <summary>
        /// IPv4アドレス入力
        /// </summary>
        public String InputIpv4AdrText
        {
            get => this._inputIpv4AdrText;
            set
            {
                // Null from the binding is ignored. The text is stored without validation; only
                // CheckAndSetIpv4Adr validates it and moves it into the box.
                if (value != null)
                {
                    this._inputIpv4AdrText = value;
                    NotifyPropertyChanged(nameof(InputIpv4AdrText));
                }
            }
        }
        /// <summary>
        /// 入力チェック処理(IPv4アドレス)
        /// </summary>
        public void CheckAndSetIpv4Adr()
        {
            // ConvertIPv4StrToByte returns null for text it cannot parse. On failure the flag
            // turns false and the box keeps its previous Ipad.
            byte[] result = NetworkCommonUtil.ConvertIPv4StrToByte(_inputIpv4AdrText);
            if (result != null)
            {
                isValidIpv4Adr = true;
                nwstEditingData.Ipv4.Ipad = result;
            }
            else
            {
                isValidIpv4Adr = false;
            }
            // The message property is computed from the flag, so this notice is what makes the
            // bound label refresh.
            NotifyPropertyChanged(nameof(this.Ipv4AdrInvalidMessage));
        }
        /// <summary>
        /// 入力チェック結果エラー文言取得(IPv4アドレス)
        /// </summary>
        public String Ipv4AdrInvalidMessage
        {
            get
            {
                // A valid entry shows an empty string, so the error label has no text; an invalid
                // one shows the shared invalid-input message.
                if (isValidIpv4Adr) {
                    return "";
                }
                else {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        /// IPv4SBNM
        /// <summary>
        /// IPv4サブネットマスク入力
        /// </summary>
        public String InputIpv4SbnmText
        {
            get => this._inputIpv4SbnmText;
            set
            {
                if (value != null)
                {
                    this._inputIpv4SbnmText = value;
                    NotifyPropertyChanged(nameof(InputIpv4SbnmText));
                }
            }
        }
        /// <summary>
        /// 入力チェック処理(IPv4サブネットマスク)
        /// </summary>
        public void CheckAndSetIpv4Sbnm()
        {
            // Same parse-or-flag pattern as the address. A failed parse leaves the old Sbnm in the
            // box.
            byte[] result = NetworkCommonUtil.ConvertIPv4StrToByte(_inputIpv4SbnmText);
            if (result != null)
            {
                isValidIpv4Sbnm = true;
                nwstEditingData.Ipv4.Sbnm = result;
            }
            else
            {
                isValidIpv4Sbnm = false;
            }
            NotifyPropertyChanged(nameof(this.Ipv4SbnmInvalidMessage));
        }
        /// <summary>
        /// 入力チェック結果エラー文言取得(IPv4サブネットマスク)
        /// </summary>
        public String Ipv4SbnmInvalidMessage
        {
            get
            {
                // Empty string when valid, otherwise the invalid-input resource.
                if (isValidIpv4Sbnm) {
                    return "";
                }
                else {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        /// IPv4GWAD
        /// <summary>
        /// IPv4ゲートウェイ入力
        /// </summary>
        public String InputIpv4GwadText
        {
            get => this._inputIpv4GwadText;
            set
            {
                if (value != null)
                {
                    this._inputIpv4GwadText = value;
                    NotifyPropertyChanged(nameof(InputIpv4GwadText));
                }
            }
        }
        /// <summary>
        /// 入力チェック処理(IPv4ゲートウェイ)
        /// </summary>
        public void CheckAndSetIpv4Gwad()
        {
            // Parsing is tried first; the empty-string case is only considered when parsing fails.
            byte[] result = NetworkCommonUtil.ConvertIPv4StrToByte(_inputIpv4GwadText);
            if (result != null)
            {
                isValidIpv4Gwad = true;
                nwstEditingData.Ipv4.Gwad = result;
            }
            else if (_inputIpv4GwadText == "")
            {
                isValidIpv4Gwad = true;
                nwstEditingData.Ipv4.Gwad = NetworkCommonUtil.ConvertIPv4StrToByte("0.0.0.0");
            }
            else
            { 
                isValidIpv4Gwad = false;
            }
            NotifyPropertyChanged(nameof(this.Ipv4GwadInvalidMessage));
        }
        /// <summary>
        /// 入力チェック結果エラー文言取得(IPv4ゲートウェイ)
        /// </summary>
        public String Ipv4GwadInvalidMessage
        {
            get
            {
                // Empty string when valid, otherwise the invalid-input resource.
                if (isValidIpv4Gwad) {
                    return "";
                }
                else {
                    return Resources.COMMON_Msg_Invalid_Input;
                }      
            }
        }

        /// IPv4PDNS
        /// <summary>
        /// IPv4PDNSアドレス入力
        /// </summary>
        public String InputIpv4PdnsText
        {
            get => this._inputIpv4PdnsText;
            set
            {
                if (value != null)
                {
                    this._inputIpv4PdnsText = value;
                    NotifyPropertyChanged(nameof(InputIpv4PdnsText));
                }
            }
        }
        /// <summary>
        /// 入力チェック処理(IPv4PDNSアドレス)
        /// </summary>
        public void CheckAndSetIpv4Pdns()
        {
            // Same parse-or-flag pattern. Unlike the gateway, empty text has no special case and
            // is judged by the converter alone.
            byte[] result = NetworkCommonUtil.ConvertIPv4StrToByte(_inputIpv4PdnsText);
            if (result != null)
            {
                isValidIpv4Pdns = true;
                nwstEditingData.Ipv4.Pdns = result;
            }
            else
            {
                isValidIpv4Pdns = false;
            }
            NotifyPropertyChanged(nameof(this.Ipv4PdnsInvalidMessage));
        }
        /// <summary>
        /// 入力チェック結果エラー文言取得(IPv4PDNSアドレス)
        /// </summary>
        public String Ipv4PdnsInvalidMessage
        {
            get
            {
                // Empty string when valid, otherwise the invalid-input resource.
                if (isValidIpv4Pdns) {
                    return "";
                }
                else {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        /// IPv6ADR
        /// <summary>
        /// IPv6アドレス入力
        /// </summary>
        public String InputIpv6V6adText
        {
            get => this._inputIpv6V6adText;
            set
            {
                if (value != null)
                {
                    this._inputIpv6V6adText = value;
                    NotifyPropertyChanged(nameof(InputIpv6V6adText));
                }
            }
        }
        /// <summary>
        /// 入力チェック処理(IPv6アドレス)
        /// </summary>
        public void CheckAndSetIpv6Adr()
        {
            // CheckIPv6Str only answers yes or no. On success the typed text itself, not a
            // normalised form, is stored into V6ad.
            bool result = NetworkCommonUtil.CheckIPv6Str(_inputIpv6V6adText);
            if (result)
            {
                isValidIpv6V6ad = true;
                nwstEditingData.Ipv6.V6ad = _inputIpv6V6adText;
            }
            else
            {
                isValidIpv6V6ad = false;
            }
            NotifyPropertyChanged(nameof(this.Ipv6V6adInvalidMessage));
        }
        /// <summary>
        /// 入力チェック結果エラー文言取得(IPv6アドレス)
        /// </summary>
        public String Ipv6V6adInvalidMessage
        {
            get
            {
                // Empty string when valid, otherwise the invalid-input resource.
                if (isValidIpv6V6ad) {
                    return "";
                }
                else {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        /// IPv6PFIX
        /// <summary>
        /// IPv6プレフィックス長入力
        /// </summary>
        public String InputIpv6V6pfText
        {
            get => this._inputIpv6V6pfText;
            set
            {
                if (value != null)
                {
                    this._inputIpv6V6pfText = value;
                    NotifyPropertyChanged(nameof(InputIpv6V6pfText));
                }
            }
        }
        /// <summary>
        /// 入力チェック処理(IPv6プレフィックス長)
        /// </summary>
        public void CheckAndSetIpv6pf()
        {
            // The converter signals failure with -1. Any other result is cast to uint and stored,
            // for example "64" becomes 64.
            int result = NetworkCommonUtil.ConvertIPv6NetworkPrefixLength(_inputIpv6V6pfText);
            if (result != -1)
            {
                isValidIpv6V6pf = true;
                nwstEditingData.Ipv6.V6pf = (uint)result;
            }
            else
            {
                isValidIpv6V6pf = false;
            }
            NotifyPropertyChanged(nameof(this.Ipv6V6pfInvalidMessage));
        }
        /// <summary>
        /// 入力チェック結果エラー文言取得(IPv6プレフィックス長)
        /// </summary>
        public String Ipv6V6pfInvalidMessage
        {
            get
            {
                // Empty string when valid, otherwise the invalid-input resource.
                if (isValidIpv6V6pf) {
                    return "";
                }
                else {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        /// IPv6GWAD
        /// <summary>
        /// IPv6ゲートウェイ入力
        /// </summary>
        public String InputIpv6V6gwText
        {
            get => this._inputIpv6V6gwText;
            set
            {
                if (value != null)
                {
                    this._inputIpv6V6gwText = value;
                    NotifyPropertyChanged(nameof(InputIpv6V6gwText));
                }
            }
        }
        /// <summary>
        /// 入力チェック処理(IPv6ゲートウェイ)
        /// </summary>
        public void CheckAndSetIpv6gw()
        {
            // Same yes/no check as the address. On success the typed gateway text is stored as is.
            bool result = NetworkCommonUtil.CheckIPv6Str(_inputIpv6V6gwText);
            if (result)
            {
                isValidIpv6V6gw = true;
                nwstEditingData.Ipv6.V6gw = _inputIpv6V6gwText;
            }
            else {
                isValidIpv6V6gw = false;
            }
            NotifyPropertyChanged(nameof(this.Ipv6V6gwInvalidMessage));
        }
        /// <summary>
        /// 入力チェック結果エラー文言取得(IPv6ゲートウェイ)
        /// </summary>
        public String Ipv6V6gwInvalidMessage
        {
            get
            {
                // Empty string when valid, otherwise the invalid-input resource.
                if (isValidIpv6V6gw) {
                    return "";
                }
                else {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        /// IPv6PDNS
        /// <summary>
        /// IPv6PDNSアドレス入力
        /// </summary>
        public String InputIpv6V6pdText
        {
            get => this._inputIpv6V6pdText;
            set
            {
                if (value != null)
                {
                    this._inputIpv6V6pdText = value;
                    NotifyPropertyChanged(nameof(InputIpv6V6pdText));
                }
            }
        }
        /// <summary>
        /// 入力チェック処理(IPv6PDNSアドレス)
        /// </summary>
        public void CheckAndSetIpv6dns()
        {
            // The DNS text is stored unchanged only when CheckIPv6Str accepts it; otherwise the
            // box keeps its earlier V6pd.
            bool result = NetworkCommonUtil.CheckIPv6Str(_inputIpv6V6pdText);
            if (result)
            {
                isValidIpv6V6pd = true;
                nwstEditingData.Ipv6.V6pd = _inputIpv6V6pdText;
            }
            else
            {
                isValidIpv6V6pd = false;
            }
            NotifyPropertyChanged(nameof(this.Ipv6V6pdInvalidMessage));
        }
        /// <summary>
        /// 入力チェック結果エラー文言取得(IPv6PDNSアドレス)
        /// </summary>
        public String Ipv6V6pdInvalidMessage
        {
            get
            {
                // Empty string when valid, otherwise the invalid-input resource.
                if (isValidIpv6V6pd) {
                    return "";
                }
                else {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }


        /// <summary>
        /// TCP/IP設定保存ボタン押下
        /// </summary>
        public void OnSave()
        {
            // The working box, with every picker change and every accepted input, replaces
            // DataManager's editing data. CheckData is not called here.
            DataManager.Instance.EditingNwst = nwstEditingData;
        }

        /// <summary>
        /// TCP/IP設定キャンセルボタン押下
        /// </summary>
        public void OnCancel()
        {
            // No Operation
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>チェック結果</returns>
        public bool CheckData()
        {
            // 入力チェック実施
            // 入力フォームに対し入力チェックを実施し、エラーチェック結果を更新
            CheckAndSetIpv4Adr();
            // All four IPv4 checks run whatever the IPv4 mode is, so a parsable entry reaches the
            // box even in automatic mode. Only the decisions below depend on the mode.
            CheckAndSetIpv4Sbnm();
            CheckAndSetIpv4Gwad();
            CheckAndSetIpv4Pdns();
            // IPv6使用時のみ入力項目の入力チェックを実施
            if(SelectedIPv6UseChoice.Value)
            {
                // When IPv6 is off these checks are skipped. The IPv6 flags then keep earlier
                // values, which the decisions below do not read.
                CheckAndSetIpv6Adr();
                CheckAndSetIpv6pf();
                CheckAndSetIpv6gw();
                CheckAndSetIpv6dns();
            }

            // エラーチェック
            // IPv4自動設定情報の制御
            if (SelectedIPv4AutoOrManualChoice.Value == NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_SERVER_MANUAL 
                || SelectedIPv4AutoOrManualChoice.Value == NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_MANUAL)
            {
                // This fails if any of address, subnet mask or gateway is invalid. For example, in
                // MANUAL mode with a good address and an unparsable mask, the method returns
                // false. An empty gateway counts as valid.
                if (!(isValidIpv4Adr && isValidIpv4Sbnm) || !(isValidIpv4Gwad))
                {
                    // 入力エラーありの場合はエラー返却
                    return false;
                }
            }
            // IPv4 DNS設定情報の制御
            if (SelectedIPv4DNSChoice.Value == NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_MANUAL)
            { 
                // The IPv4 DNS address matters only for manual DNS. With AUTO or NO_USE, a bad DNS
                // text does not block saving.
                if (!isValidIpv4Pdns)
                {
                    // 入力エラーありの場合はエラー返却
                    return false;
                }
            }

            // IPv6使用時のみ以下の処理を実施
            if (SelectedIPv6UseChoice.Value)
            {
                // IPv6　ルータ通知情報の制御
                if (SelectedIPv6AutoOrManualChoice.Name.Equals(Resources.COMMON_Picker_Choise_Manual))
                {
                    // In manual IPv6 mode, an invalid address, prefix length or gateway is enough
                    // to return false.
                    if (!(isValidIpv6V6ad && isValidIpv6V6pf) || !(isValidIpv6V6gw))
                    {
                        // 入力エラーありの場合はエラー返却
                        return false;
                    }
                }
                // IPv6 DNS設定情報の制御
                if (SelectedIPv6DNSChoice.Value == NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_MANUAL)
                {
                    // The IPv6 DNS text is required only for manual IPv6 DNS, mirroring the IPv4
                    // rule.
                    if (!isValidIpv6V6pd)
                    {
                        // 入力エラーありの場合はエラー返却
                        return false;
                    }
                }
            }
            // Reached only when every check that applies to the current selections passed.
            return true;
        }

        /// <summary>
        /// A nested holder with one settable DataName string; none of the other members of this
        /// class read or write it.
        /// </summary>
        public class PickerDataModel
        {
            public String DataName { get; set; }
        }
    }
}
