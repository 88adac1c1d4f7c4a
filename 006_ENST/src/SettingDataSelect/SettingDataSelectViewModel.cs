/*
 * Builds the rows for the setting-data selection list from the data stores held by DataManager.
 * CreateDataList reads PageManager's CurrentPage to choose which store to list, so CurrentPage
 * must be set before the call. Page types other than the two select pages give an empty list. Each
 * row pairs an item's Id and display name with two summary lines that depend on the item's
 * transfer mode or method. ListDataFormat is the row type handed back to the page.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ENST.SettingDataSelect
{
    internal class SettingDataSelectViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name. When no handler is subscribed,
        /// nothing is raised.
        /// </summary>
        protected void NotifyPropertyChanged(string inName)
        {
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(inName);
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        public SettingDataSelectViewModel()
        {
            Initialize();
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// 設定データ一覧情報のリストを作成
        /// </summary>
        public List<ListDataFormat> CreateDataList()
        {
            List<ListDataFormat> outData = new List<ListDataFormat>();

            // The current page decides which store is listed. Any other value falls through the
            // switch and returns the empty list.
            PageManager.PAGE_TYPE currentM = PageManager.Instance.CurrentPage;
            bool isLimited;
            switch (currentM)
            {
                case PageManager.PAGE_TYPE.PAGE_SELECT_ACTS:
                    // One row per ActsBox, in the store's order.
                    foreach (ActsBox item in DataManager.Instance.ActsBoxDataStore.DataList)
                    {
                        string name = item.Anme_ForDisp;
                        string content1;
                        string content2;

                        // Only FTP transfers get summary lines; other modes show empty strings
                        // rather than null.
                        if(item.Mode == DotnetEdsNIFParse.NIFParseWrap.NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP)
                        {
                            // Both summary lines start with their resource label and ": ". Ftsn
                            // comes from the Ftfs part of the current mode container.
                            content1 = Resources.Box_Label_Ftsn + ": " + item.CurrentActsModeContainer.Ftfs.Ftsn;
                            content2 = Resources.Box_Label_Ftpm + ": " + FtpMode.FtpsModeString(item.CurrentActsModeContainer.Ftpm);
                        }
                        else
                        {
                            content1 = "";
                            content2 = "";
                        }

                        outData.Add(new ListDataFormat(item.Id, name, content1, content2));
                    }
                    break;
                case PageManager.PAGE_TYPE.PAGE_SELECT_NWST:
                    isLimited = false;
                    NsetBox editingNset = DataManager.Instance.EditingNset;
                    // The list is limited when the network setting being edited has a first
                    // ActsBox whose FTPS mode is SFTP. A null editing set, an empty ActsBox list
                    // or a null mode container leaves it false, because the null-conditional
                    // comparison is then false.
                    if (editingNset != null && editingNset.ActsBox != null && editingNset.ActsBox.Count > 0 && editingNset.ActsBox[0].CurrentActsModeContainer?.Ftpm == DotnetEdsNIFParse.NIFParseWrap.NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_SFTP)
                    {
                        isLimited = true;
                    }

                    foreach (NwstBox item in DataManager.Instance.NwstBoxDataStore.DataList)
                    {
                        // When limited, entries using the WFT wireless method are left out of the
                        // list entirely.
                        if(isLimited && item.Nmtd == DotnetEdsNIFParse.NIFParseWrap.NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_WFT_WIRELESS)
                        {
                            //アドホックモード
                            continue;
                        }

                        string name = item.Nmme_ForDisp;
                        string content1;
                        string content2;

                        // The summary depends on the transfer method. Ethernet shows the IP
                        // addressing mode, the two wireless methods show SSID and connection type,
                        // and any other method shows empty strings.
                        if(item.Nmtd == DotnetEdsNIFParse.NIFParseWrap.NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_ETHER)
                        {
                            content1 = Resources.Box_Label_Ipat + ": " + NetworkIpSetting.ModeString(item.Ipv4.Ipat);

                            // The address line is filled only for the two manual addressing modes.
                            // For example, an entry using DHCP shows only the mode line and an
                            // empty second line.
                            if (item.Ipv4.Ipat == DotnetEdsNIFParse.NIFParseWrap.NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_MANUAL||
                                item.Ipv4.Ipat == DotnetEdsNIFParse.NIFParseWrap.NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_SERVER_MANUAL)
                            {
                                // The stored IPv4 address bytes are converted to text for display.
                                content2 = Resources.Box_Label_Ipad + ": " + NetworkCommonUtil.ConvertIPv4ByteToStr(item.Ipv4.Ipad);
                            }
                            else
                            {
                                content2 = "";
                            }
                        }
                        else
                        if(item.Nmtd == DotnetEdsNIFParse.NIFParseWrap.NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS ||
                            item.Nmtd == DotnetEdsNIFParse.NIFParseWrap.NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_WFT_WIRELESS)
                        {
                            content1 = Resources.Box_Label_SSID + ": " + item.Wset.SSID;
                            content2 = Resources.Box_Label_Ctyp + ": " + NetworkWirelessConnection.ModeString(item.Wset.Ctyp);
                        }
                        else
                        {
                            content1 = "";
                            content2 = "";
                        }

                        outData.Add(new ListDataFormat(item.Id, name, content1, content2));
                    }
                    break;
            }

            return outData;
        }

        /// <summary>
        /// One list row. All four values are get-only and set once in the constructor, so a row
        /// never changes after it is built.
        /// </summary>
        public class ListDataFormat
        {
            /// <summary>
            /// 設定ID
            /// </summary>
            public System.Guid Id { get; }

            /// <summary>
            /// 一覧に表示する設定データ名
            /// </summary>
            public string DataTitle { get; }

            /// <summary>
            /// 一覧に表示する補足情報
            /// </summary>
            public string Content1 { get; }

            /// <summary>
            /// 一覧に表示する補足情報
            /// </summary>
            public string Content2 { get; }

            public ListDataFormat(System.Guid id, string dataTitle, string content1, string content2)
            {
                this.Id = id;
                this.DataTitle = dataTitle;
                this.Content1 = content1;
                this.Content2 = content2;
            }
        }

    }
}
