/*
 * Backs the wireless LAN settings screen by working on an NwstBox built from
 * DataManager.Instance.EditingNwst. It fills the channel, key index, authentication and encryption
 * picker lists and selects the entries that match the stored values. Every picker setter writes
 * its choice straight into the box, so the order of the Initialize steps matters: the channel step
 * can rewrite Wnau before the authentication picker reads it, and the authentication picker reads
 * Crtp before the encryption picker may replace it. The SSID and key entries only hold text until
 * CheckAndSetSSID and CheckAndSetPass validate it, copy valid values into the box and raise the
 * message properties. CheckData runs both checks and uses the connection type to decide which
 * failures block, and OnSave hands the box back to DataManager.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Net.Sockets;

namespace ENST.WirelessLANSetting
{
    internal class WirelessLanSettingViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged for the given name; with no subscriber the null-conditional call
        /// does nothing.
        /// </summary>
        protected void NotifyPropertyChanged(string inName)
        {
            var propEvent = new PropertyChangedEventArgs(inName);
            PropertyChanged?.Invoke(this, propEvent);
        }

        /// <summary>
        /// Working settings box that every setter and check method writes into; it is created in
        /// Initialize and given back to DataManager only by OnSave.
        /// </summary>
        private NwstBox nwstEditingData = null;

        // Construct
        public WirelessLanSettingViewModel()
        {
            // The lists must exist before Initialize runs, because each Initialize step appends to
            // one and selects from it.
            WirelessChannelChoiceList = new List<NetworkWirelessChannel>();
            WirelessKeyIndexChoiceList = new List<NetworkWirelessKeyIndex>();
            WirelessAuthenticationChoiceList = new List<NetworkAuthentication>();
            WirelessEncryptionChoiceList = new List<NetworkEncryption>();

            Initialize();
        }

        /// <summary>
        /// Initialize
        /// </summary>
        private void Initialize()
        {
            // Every picker and entry initialiser below reads this box, so it has to be built
            // first.
            nwstEditingData = new NwstBox(DataManager.Instance.EditingNwst);

            // Example of the ordering effect: a stored Crtp of AES with a non-6GHz channel
            // selected makes the channel step set Wnau to WPA_WPA2_PSK, so InitializeAuthPicker
            // selects that entry whatever Wnau was loaded.
            InitializeErrMsg();
            InitializeChPicker();
            InitializeKeyIndexPicker();
            InitializeAuthPicker();
            InitializeEncryptionPicker();
            InitializeKeyPass();
            InitializeSSIDEntry();
        }

        private void InitializeErrMsg()
        {
            // Starting with no error keeps both message properties empty until a check runs.
            isValidSSID = true;
            isValidPassKey.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_OK;
        }

        /// <summary>
        /// Init network channel picker
        /// </summary>
        private void InitializeChPicker()
        {
            bool is5GHz = false;
            int channelInt = 0;

            // Only the WFT_WIRELESS transfer method asks ChannelStringList for the 5GHz set; any
            // other method gets the other list.
            if (nwstEditingData.Nmtd == DotnetEdsNIFParse.NIFParseWrap.NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_WFT_WIRELESS) is5GHz = true;
            foreach (var iterChStr in NetworkCommonUtil.ChannelStringList(is5GHz))
            {
                // Parsing each entry here means a string that is neither a plain number nor in the
                // 6GHz-<n>ch form throws during construction.
                channelInt = ChStringParser(iterChStr);

                NetworkWirelessChannel networkWirelessChannel = new NetworkWirelessChannel(iterChStr,is5GHz);
                if(is6GHzCh(iterChStr))
                {
                    WirelessChannelChoiceList.Add(networkWirelessChannel);
                }
                else
                {
                    WirelessChannelChoiceList.Add(networkWirelessChannel);
                }
            }

            // Matches the stored Nwch against each entry's parsed number. Nwch keeps no 6GHz
            // marker, so several entries can share a number; with _is6GHz clear, the first equal
            // entry in list order wins.
            bool findFlag = false;
            int idx = 0;
            foreach(var iterner in WirelessChannelChoiceList)
            {
                idx++;
                if(ChStringParser(iterner.Value) == nwstEditingData.Wset.Nwch)
                {
                    if(_is6GHz)
                    {
                        //6GHzの場合は6GHzオンリーの判定条件に
                        if(is6GHzCh(iterner.Value))
                        {
                            SelectedWirelessChannelChoice = iterner;
                            findFlag = true;
                            break;
                        }
                    }
                    else
                    {
                        SelectedWirelessChannelChoice = iterner;
                        findFlag = true;
                        break;
                    }
                }
            }
            
            // No entry matched, so the first entry is used and its setter writes that channel into
            // Nwch; the list must not be empty here or the indexer throws
            // ArgumentOutOfRangeException.
            if(!findFlag)
            {
                SelectedWirelessChannelChoice = WirelessChannelChoiceList[0];
            }
        }
        /// <summary>
        /// Turns a channel string into its number: "6GHz-37ch" loses the "6GHz-" prefix and then
        /// "ch", leaving "37", which parses to 37, while "36" parses directly; any other text makes
        /// Int32.Parse throw FormatException.
        /// </summary>
        private int ChStringParser(string ch)
        {
            string s6GHzStr = "6GHz-";
            int chNum = 0;

            if(is6GHzCh(ch))
            {
                chNum = Int32.Parse(ch.Replace(s6GHzStr, "").Replace("ch", ""));
                return chNum;
            }
            else
                return Int32.Parse(ch);

        }
        private void Make6GHzChString(int chnum,string ch)
        {
            ch = "6GHz-" + chnum.ToString() + "ch";
        }
        /// <summary>
        /// Ordinal, case-sensitive test for "6GHz-" anywhere in the string; a null string throws.
        /// </summary>
        public bool is6GHzCh(string ch)
        {
            string s6GHzStr = "6GHz-";
            if (ch.Contains(s6GHzStr))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Init network key index picker
        /// </summary>
        private void InitializeKeyIndexPicker()
        {
            foreach (var iteri in NetworkCommonUtil.KeyIndexList())
            {
                NetworkWirelessKeyIndex networkWirelessKeyIndex = new NetworkWirelessKeyIndex(iteri);
                WirelessKeyIndexChoiceList.Add(networkWirelessKeyIndex);
            }

            bool findFlag = false;
            // There is no break, so if several entries equal Ewki the last one stays selected;
            // each match goes through the setter, which writes Ewki back as uint.
            foreach (var iterk in WirelessKeyIndexChoiceList)
            {
                if (iterk.Value == nwstEditingData.Wset.Wnab.Ewki)
                {
                    SelectedWirelessKeyIndexChoice = iterk;
                    findFlag = true;
                }
            }

            // An Ewki with no matching entry is replaced by the first index through the setter.
            if (!findFlag)
            {
                SelectedWirelessKeyIndexChoice = WirelessKeyIndexChoiceList[0];
            }
        }


        /// <summary>
        /// Init network Authentication picker
        /// </summary>
        private void InitializeAuthPicker()
        {
            //Entry All
            WirelessAuthenticationChoiceList.Add(new NetworkAuthentication(DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA_WPA2_PSK));
            WirelessAuthenticationChoiceList.Add(new NetworkAuthentication(DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA2_PSK));
            WirelessAuthenticationChoiceList.Add(new NetworkAuthentication(DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN));
            WirelessAuthenticationChoiceList.Add(new NetworkAuthentication(DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_SHARED));
            WirelessAuthenticationChoiceList.Add(new NetworkAuthentication(DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA_WPA2_EAP));
            WirelessAuthenticationChoiceList.Add(new NetworkAuthentication(DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN_NONE));
            WirelessAuthenticationChoiceList.Add(new NetworkAuthentication(DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_ENHANCEDOPEN));

            // The Adds above fix the positions: index 5 is OPEN_NONE and index 6 is ENHANCEDOPEN,
            // which the remapping below relies on, so reordering the list changes what it selects.
            bool findFlag = false;
            foreach (var itera in WirelessAuthenticationChoiceList)
            {
                if (itera.Value == nwstEditingData.Wset.Wnau)
                {
                    // A stored OPEN is split by Crtp: OPEN with TKIP selects ENHANCEDOPEN and OPEN
                    // with NONE selects OPEN_NONE, and the setter rewrites Wnau to match. The loop
                    // then compares later entries with the new Wnau, so the remapped entry matches
                    // itself and the setter's equality guard makes that a no-op.
                    if(itera.Value == DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN
                        && nwstEditingData.Wset.Wnab.Crtp == DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_TKIP)
                    {
                        SelectedWirelessAuthenticationChoice = WirelessAuthenticationChoiceList[6];
                    }
                    else if (itera.Value == DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN
                        && nwstEditingData.Wset.Wnab.Crtp == DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_NONE)
                    {
                        SelectedWirelessAuthenticationChoice = WirelessAuthenticationChoiceList[5];
                    }
                    else
                    {
                        SelectedWirelessAuthenticationChoice = itera;
                    }
                    findFlag = true;
                }
            }

            // A Wnau not in the list selects WPA_WPA2_PSK at index 0, which the setter writes into
            // Wnau.
            if (!findFlag)
            {
                SelectedWirelessAuthenticationChoice = WirelessAuthenticationChoiceList[0];
            }
        }


        /// <summary>
        /// Init network Encryption picker
        /// </summary>
        private void InitializeEncryptionPicker()
        {
            // Manual micro AP offers only WEP; every other connection type offers AES and NONE.
            if (EditingItem.Wset.Ctyp == DotnetEdsNIFParse.NIFParseWrap.NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_MANUAL)
            {
                WirelessEncryptionChoiceList.Add(new NetworkEncryption(DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_WEP));
            }
            else
            {
                WirelessEncryptionChoiceList.Add(new NetworkEncryption(DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_AES));
                WirelessEncryptionChoiceList.Add(new NetworkEncryption(DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_NONE));
            }

            // The last entry equal to Crtp wins. A Crtp that is not offered falls back to the
            // first entry and is overwritten; for example, TKIP on an infrastructure connection
            // becomes AES.
            bool findFlag = false;
            foreach (var itere in WirelessEncryptionChoiceList)
            {
                if (itere.Value == nwstEditingData.Wset.Wnab.Crtp)
                {
                    SelectedWirelessEncryptionChoice = itere;
                    findFlag = true;
                }
            }

            if (!findFlag)
            {
                SelectedWirelessEncryptionChoice = WirelessEncryptionChoiceList[0];
            }
        }

        /// <summary>
        /// Init Password
        /// </summary>
        private void InitializeKeyPass()
        {
            string initVal = "";
            //In case, not exist key at camera
            if (nwstEditingData.Wset.Wnab != null)
            {
                initVal = nwstEditingData.Wset.Wnab.Ekey;
            }
            else
            {
                initVal = "";
            }
            // A null Ekey is dropped by the InputKeyText setter, leaving the entry empty; Ekey
            // itself changes only in CheckAndSetPass.
            InputKeyText = initVal;
        }

        /// <summary>
        /// apply SSID to Entry
        /// </summary>
        private void InitializeSSIDEntry()
        {
            string SSIDValue = "";

            //In case, not exist SSID at camera
            if (nwstEditingData.Wset.SSID != null)
            {
                SSIDValue = nwstEditingData.Wset.SSID;
            }

            // Wset.SSID is not touched here; only CheckAndSetSSID writes it back.
            InputSSIDText = SSIDValue;
        }

        #region -- {WirelessLANSettingMainView} child binding properties such as Label, Image

        private string _inputSSIDText = "";


        /// <summary>
        /// Holds the typed SSID without validating it and ignores null; CheckAndSetSSID decides
        /// whether the text reaches Wset.SSID.
        /// </summary>
        public string InputSSIDText
        {
            get => _inputSSIDText;
            set
            {
                if (value == null) return;
                _inputSSIDText = value;
                NotifyPropertyChanged(nameof(InputSSIDText));
            }
        }
        /// <summary>
        /// Result of the last CheckAndSetSSID, read by SSIDInvalidMessage and CheckData.
        /// </summary>
        bool isValidSSID;

        /// <summary>
        /// Copies the typed SSID into Wset.SSID only when CheckAsciiNormalStr accepts it; a
        /// rejected SSID leaves the previous value in the box. Raising SSIDInvalidMessage refreshes
        /// the shown error either way.
        /// </summary>
        public void CheckAndSetSSID()
        {
            if(NetworkCommonUtil.CheckAsciiNormalStr(_inputSSIDText))
            {
                isValidSSID = true;
                nwstEditingData.Wset.SSID = _inputSSIDText;
            }
            else
            {
                isValidSSID = false;
            }
            NotifyPropertyChanged(nameof(SSIDInvalidMessage));
        }
        /// <summary>
        /// Empty while the last SSID check passed, otherwise the common invalid input text.
        /// </summary>
        public string SSIDInvalidMessage
        {
            get
            {
                if (isValidSSID)
                {
                    return "";
                }
                else
                {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }

        public List<NetworkWirelessKeyIndex> WirelessKeyIndexChoiceList
        {
            get;
        }

        /// <summary>
        //Net Wireless keyIndex Choice
        /// </summary>
        private NetworkWirelessKeyIndex _selectedWirelesKeyIndexChoice;
        /// <summary>
        /// Ignores null and the current entry; any other key index is written to Wnab.Ewki as uint
        /// before the change is raised.
        /// </summary>
        public NetworkWirelessKeyIndex SelectedWirelessKeyIndexChoice
        {
            get
            {
                return _selectedWirelesKeyIndexChoice;
            }
            set
            {
                if (value == null) return;
                if (value == _selectedWirelesKeyIndexChoice) return;
                _selectedWirelesKeyIndexChoice = value;
                nwstEditingData.Wset.Wnab.Ewki = (uint)value.Value;
                NotifyPropertyChanged(nameof(SelectedWirelessKeyIndexChoice));
            }
        }

        /// <summary>
        /// Net Wireless Ch Choice
        /// </summary>
        public List<NetworkWirelessChannel> WirelessChannelChoiceList
        {
            get;
        }

        private NetworkWirelessChannel _selectedWirelessChannelChoice;
        public NetworkWirelessChannel SelectedWirelessChannelChoice
        {
            get
            {
                return _selectedWirelessChannelChoice;
            }
            set
            {
                // Because the current entry is ignored, choosing the same channel again does not
                // reach the Wnau logic below.
                if (value == null) return;
                if (value == _selectedWirelessChannelChoice) return;
                _selectedWirelessChannelChoice = value;
                var typeName = value.Value.GetType().Name;

                // Only the number reaches Nwch, so a 6GHz channel and another channel with the
                // same number leave the same Nwch.
                nwstEditingData.Wset.Nwch = (uint)ChStringParser(value.Value);

                // A 6 GHz channel changes only Nwch. Any other channel clears _is6GHz and sets
                // Wnau from the current Crtp: AES gives WPA_WPA2_PSK and NONE gives WPA2_PSK. Other
                // encryptions leave Wnau as it is.
                if(is6GHzCh(value.Value))
                {
                }
                else
                {
                    _is6GHz = false;

                    switch (this.nwstEditingData.Wset.Wnab.Crtp)
                    {
                        case DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_AES:
                            {
                                nwstEditingData.Wset.Wnau = DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA_WPA2_PSK;
                                break;
                            }
                        case DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_NONE:
                            {
                                nwstEditingData.Wset.Wnau = DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA2_PSK;
                                break;
                            }
                    }
                }


                NotifyPropertyChanged(nameof(SelectedWirelessChannelChoice));
            }
        }
        /// <summary>
        /// When set, limits channel matching in InitializeChPicker to 6GHz entries; selecting any
        /// non-6GHz channel clears it. The public is6GHz property reads and writes it without
        /// raising a change.
        /// </summary>
        bool _is6GHz;
        public bool is6GHz
        {
            get => _is6GHz;
            set => _is6GHz = value;
        }

        /// <summary>
        //Net Wifi Authentication Choice
        /// </summary>
        public List<NetworkAuthentication> WirelessAuthenticationChoiceList
        {
            get;
        }

        private NetworkAuthentication _selectedWirelessAuthenticationChoice;
        public NetworkAuthentication SelectedWirelessAuthenticationChoice
        {
            get
            {
                return _selectedWirelessAuthenticationChoice;
            }
            set
            {
                // Writes only Wset.Wnau; Crtp follows the new authentication only after
                // SetEncryption is called.
                if (value == null) return;
                if (value == _selectedWirelessAuthenticationChoice) return;
                _selectedWirelessAuthenticationChoice = value;
                nwstEditingData.Wset.Wnau = value.Value;
                NotifyPropertyChanged(nameof(SelectedWirelessAuthenticationChoice));
            }
        }

        /// <summary>
        /// Net Wifi Encryption Choice
        /// </summary>
        public List<NetworkEncryption> WirelessEncryptionChoiceList
        {
            get;
        }
        private NetworkEncryption _selectedWirelessEncryptionChoice;
        public NetworkEncryption SelectedWirelessEncryptionChoice
        {
            get
            {
                return _selectedWirelessEncryptionChoice;
            }
            set
            {
                // Writes Wnab.Crtp directly; Ekct and Ekey are not recomputed until the next
                // CheckAndSetPass, which validates against this encryption.
                if (value == null) return;
                if (value == _selectedWirelessEncryptionChoice) return;
                _selectedWirelessEncryptionChoice = value;
                nwstEditingData.Wset.Wnab.Crtp = value.Value;
                NotifyPropertyChanged(nameof(SelectedWirelessEncryptionChoice));
            }
        }

        /// <summary>
        /// Net Wifi PassKey
        /// </summary>
        private string _inputKeyText = "";

        /// <summary>
        /// Holds the typed key and ignores null; nothing is validated until CheckAndSetPass.
        /// </summary>
        public string InputKeyText
        {
            get => _inputKeyText;
            set
            {
                if (value == null) return;
                _inputKeyText = value;
                NotifyPropertyChanged(nameof(InputKeyText));
            }
        }
        /// <summary>
        /// Outcome of the last key check; only its ErrorCode is read, by PassKeyInvalidMessage and
        /// CheckData.
        /// </summary>
        ENSTError isValidPassKey = new ENSTError(ENSTError.ERROR_CODE.ENST_ERROR_OK);

        /// <summary>
        /// Validates the typed key against the current Crtp. On success it stores the key in Ekey
        /// with Ekct set to the matching key format; on failure Ekct becomes INVALID and Ekey keeps
        /// its old value.
        /// </summary>
        public void CheckAndSetPass()
        {
            //Check 1byte char
            if (!NetworkCommonUtil.IsOneByteChar(_inputKeyText))
            {
                isValidPassKey.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_PASSWORD_TWOBYTE;
            }
            else
            {
                // Starts from NG, so a case succeeds only when its checker accepts the key and the
                // length matches a known form; NONE and any encryption without a case stay NG.
                isValidPassKey.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_COMMON_PARAMETER_CHECK_NG;
                switch (nwstEditingData.Wset.Wnab.Crtp)
                {
                    case DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_WEP:
                        {
                            if (NetworkCommonUtil.CheckPasswordWEP(_inputKeyText))
                            {
                                isValidPassKey.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_OK;
                                // The WEP length picks the format: the two STR lengths give ASCII
                                // types and the two HEX lengths give HEX types, and any other
                                // length turns the passed check back into NG.
                                if (_inputKeyText.Length == NetworkCommonUtil.WEP_STR_PASS_LENGTH_5)
                                {
                                    nwstEditingData.Wset.Wnab.Ekct = DotnetEdsNIFParse.NIFParseWrap.NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_ASCII_5;
                                }
                                else if (_inputKeyText.Length == NetworkCommonUtil.WEP_STR_PASS_LENGTH_13)
                                {
                                    nwstEditingData.Wset.Wnab.Ekct = DotnetEdsNIFParse.NIFParseWrap.NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_ASCII_13;
                                }
                                else if (_inputKeyText.Length == NetworkCommonUtil.WEP_HEX_PASS_LENGTH_10)
                                {
                                    nwstEditingData.Wset.Wnab.Ekct = DotnetEdsNIFParse.NIFParseWrap.NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_HEX_10;
                                }
                                else if (_inputKeyText.Length == NetworkCommonUtil.WEP_HEX_PASS_LENGTH_26)
                                {
                                    nwstEditingData.Wset.Wnab.Ekct = DotnetEdsNIFParse.NIFParseWrap.NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_HEX_26;
                                }
                                else
                                {
                                    isValidPassKey.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_COMMON_PARAMETER_CHECK_NG;
                                }
                            }
                        }
                        break;
                    case DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_TKIP:
                        {
                            if (NetworkCommonUtil.CheckPasswordTKIP_AES_Mixed(_inputKeyText))
                            {
                                isValidPassKey.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_OK;
                                // For TKIP, a key of exactly the HEX_64 length is a hex key, and a
                                // length within the STR MIN to MAX range is an ASCII passphrase.
                                if (_inputKeyText.Length == NetworkCommonUtil.TKIP_AES_HEX_PASS_LENGTH_64)
                                {
                                    nwstEditingData.Wset.Wnab.Ekct = DotnetEdsNIFParse.NIFParseWrap.NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_HEX_64;
                                }
                                else if (_inputKeyText.Length >= NetworkCommonUtil.TKIP_AES_STR_PASS_LENGTH_MIN && _inputKeyText.Length <= NetworkCommonUtil.TKIP_AES_STR_PASS_LENGTH_MAX)
                                {
                                    nwstEditingData.Wset.Wnab.Ekct = DotnetEdsNIFParse.NIFParseWrap.NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_ASCII_8_TO_63;
                                }
                                else
                                {
                                    isValidPassKey.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_COMMON_PARAMETER_CHECK_NG;
                                }
                            }
                        }
                        break;
                    case DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_AES:
                        {
                            if (NetworkCommonUtil.CheckPasswordAES(_inputKeyText))
                            {
                                isValidPassKey.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_OK;
                                // AES accepts only the single AES_STR_PASS_LENGTH, so a key that
                                // passes CheckPasswordAES at another length is still NG.
                                if (_inputKeyText.Length == NetworkCommonUtil.AES_STR_PASS_LENGTH)
                                {
                                    nwstEditingData.Wset.Wnab.Ekct = DotnetEdsNIFParse.NIFParseWrap.NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_ASCII_8_TO_63;
                                }
                                else
                                {
                                    isValidPassKey.ErrorCode = ENSTError.ERROR_CODE.ENST_ERROR_COMMON_PARAMETER_CHECK_NG;
                                }
                            }
                        }
                        break;
                    default:
                        {
                            break;
                        }
                }
            }
            // Example: with Crtp NONE the result is always NG and Ekct becomes INVALID, but
            // CheckData never consults the key for NONE, so saving is not blocked.
            if (isValidPassKey.ErrorCode == ENSTError.ERROR_CODE.ENST_ERROR_OK)
            {
                nwstEditingData.Wset.Wnab.Ekey = _inputKeyText;
            }
            else
            {
                nwstEditingData.Wset.Wnab.Ekct = DotnetEdsNIFParse.NIFParseWrap.NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_INVALID;
            }
            NotifyPropertyChanged(nameof(PassKeyInvalidMessage));
        }
        /// <summary>
        /// Maps the last key check to text: empty for OK, the two-byte message for TWOBYTE, and the
        /// common invalid input message for every other code.
        /// </summary>
        public string PassKeyInvalidMessage
        {
            get
            {
                string msg = "";
                switch (isValidPassKey.ErrorCode)
                {
                    case ENSTError.ERROR_CODE.ENST_ERROR_OK:
                        {
                            msg = "";
                            break;
                        }
                    case ENSTError.ERROR_CODE.ENST_ERROR_PASSWORD_TWOBYTE:
                        {
                            msg = Resources.COMMON_Msg_Error_InputPassword_2byte_short;
                            break;
                        }
                    default:
                        {
                            msg = Resources.COMMON_Msg_Invalid_Input;
                            break;
                        }
                }
                return msg;
            }
        }
        #endregion

        /// <summary>
        /// Returns the same object as nwstEditingData, so writes through EditingItem.Wset are seen
        /// by every setter and check.
        /// </summary>
        public NwstBox EditingItem
        {
            get { return this.nwstEditingData; }
        }

        /// <summary>
        /// Footer button event from Page
        /// </summary>
        public void OnSave()
        {
            // Edits reach DataManager only through this assignment of the working box.
            DataManager.Instance.EditingNwst = this.nwstEditingData;
        }
        /// <summary>
        /// Nothing is assigned back to DataManager here.
        /// </summary>
        public void OnCancel()
        {

        }

        /// <summary>
        /// Both validators run first, so Wset.SSID, Ekey, Ekct and both messages are refreshed even
        /// when the result is false; Ctyp then decides which failures block.
        /// </summary>
        public bool CheckData()
        {
            CheckAndSetSSID();
            CheckAndSetPass();

            if (EditingItem.Wset.Ctyp == DotnetEdsNIFParse.NIFParseWrap.NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE)
            {
                if (isValidSSID == false)
                {
                    return false;
                }
                // Infrastructure needs a valid key only with AES; with NONE a failed key check is
                // ignored.
                if (SelectedWirelessEncryptionChoice.Value == DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_AES)
                {
                    if (isValidPassKey.ErrorCode != ENSTError.ERROR_CODE.ENST_ERROR_OK)
                    {
                        return false;
                    }
                }
            }
            else if (EditingItem.Wset.Ctyp == DotnetEdsNIFParse.NIFParseWrap.NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_AUTO)
            {
                // Automatic micro AP checks the SSID only.
                if (isValidSSID == false)
                {
                    return false;
                }
            }
            else if (EditingItem.Wset.Ctyp == DotnetEdsNIFParse.NIFParseWrap.NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_MANUAL)
            {
                if (isValidSSID == false)
                {
                    return false;
                }
                // Manual micro AP needs a valid key for WEP or TKIP unless Wnau is one of the four
                // listed; for example, WEP with SHARED needs a valid key but WEP with OPEN_NONE
                // does not.
                if (EditingItem.Wset.Wnab.Crtp == DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_WEP ||
                    EditingItem.Wset.Wnab.Crtp == DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_TKIP)
                {
                    if (EditingItem.Wset.Wnau != DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA2_PSK &&
                        EditingItem.Wset.Wnau != DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA_WPA2_EAP &&
                        EditingItem.Wset.Wnau != DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN_NONE &&
                        EditingItem.Wset.Wnau != DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_ENHANCEDOPEN)
                    {
                        if (isValidPassKey.ErrorCode != ENSTError.ERROR_CODE.ENST_ERROR_OK)
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                // An unexpected Ctyp is only logged, and the data counts as valid.
                Console.WriteLine("Error@CheckData, Wset.Ctyp is unexpected !!");
            }

            return true;
        }

        /// <summary>
        /// Clears only the entry; Ekey in the box keeps its value until the next CheckAndSetPass.
        /// </summary>
        public void ResetInputPassword()
        {
            InputKeyText = "";
        }

        /// <summary>
        /// Set Encryption 
        /// </summary>
        public void SetEncryption()
        {
            // Derives Crtp from Wnau. OPEN keeps the picker's encryption. Authentications without
            // a case, such as WPA3_EAP_192BIT, leave Crtp unchanged. The encryption selection and its
            // notification are not updated.
            switch(EditingItem.Wset.Wnau)
            {
                // Reads Wnau, so the authentication has to be written first, for example through
                // SelectedWirelessAuthenticationChoice; the OPEN case relies on an encryption
                // entry already being selected.
                case DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN:
                    {
                        EditingItem.Wset.Wnab.Crtp = SelectedWirelessEncryptionChoice.Value;
                        break;
                    }
                case DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_SHARED:
                    {
                        EditingItem.Wset.Wnab.Crtp = DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_WEP;
                        break;
                    }
                // Both PSK authentications share this block and give TKIP, the same result as
                // WPA_WPA2_EAP and ENHANCEDOPEN below.
                case DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA_WPA2_PSK:
                case DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA2_PSK:
                    {
                        EditingItem.Wset.Wnab.Crtp = DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_TKIP;
                        break;
                    }
                case DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA_PSK:
                    {
                        EditingItem.Wset.Wnab.Crtp = DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_AES;
                        break;
                    }
                case DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA_WPA2_EAP:
                    {
                        EditingItem.Wset.Wnab.Crtp = DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_TKIP;
                        break;
                    }
                case DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_ENHANCEDOPEN:
                    {
                        EditingItem.Wset.Wnab.Crtp = DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_TKIP;
                        break;
                    }
                case DotnetEdsNIFParse.NIFParseWrap.NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN_NONE:
                    {
                        EditingItem.Wset.Wnab.Crtp = DotnetEdsNIFParse.NIFParseWrap.NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_NONE;
                        break;
                    }
            }
        }
    }
}
