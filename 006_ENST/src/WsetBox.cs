/*
 * Holds the wireless part of a network setting, tagged WSET: connection type, SSID, channel and
 * authentication type as data IDs, plus a nested WnabBox under its own container ID. The
 * constructors set defaults or copy a source box, mapping two open authentication kinds to plain
 * open along the way. The description properties render these values and pass Wnau to the WnabBox,
 * so its output depends on the authentication type. IsMatchBox compares field by field and then
 * hands off to WnabBox.IsMatchBox.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DotnetEdsNIFParse;
using static DotnetEdsNIFParse.NIFParseUtil;
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    [Serializable()]
    public class WsetBox : AbsBox
    {
        protected override string boxType
        {
            get { return "WSET"; }
        }

        public WsetBox()
        {

            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset;

            // Defaults are infrastructure connection, empty SSID, channel 0 and WPA2-PSK, with a
            // default WnabBox nested under the Wnab container ID.
            Ctyp = NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE;
            SSID = "";
            Nwch = 0;
            Wnau = NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA2_PSK;

            WnabBox wnab = new WnabBox();
            this.SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset_Wnab, wnab);
        }

        // Wset のコピーコンストラクタ
        public WsetBox(WsetBox source)
        {

            this.containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset;

            this.Ctyp = source.Ctyp;

            this.SSID = source.SSID;

            this.Nwch = source.Nwch;

            // WSET の中身の認証種別が未知 / 未対応の値のときは NETWORK_W_AUTHENTICATION_OPEN に置き換えて読み込む。
            if (source.Wnau == NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_ENHANCEDOPEN || source.Wnau == NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN_NONE)
            {
                source.Wnau = NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_OPEN;
            }
            this.Wnau = source.Wnau;

            // The nested box is rebuilt through WnabBox's copy constructor, so the copy gets its
            // own WnabBox object.
            WnabBox wnab = new WnabBox(source.Wnab);
            this.SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset_Wnab, wnab);

        }

        /// <summary>
        ///  Network Wireless Connection
        /// </summary>
        public NETWORK_WIRELESS_CONNECTION_N Ctyp
        {
            get { return (NETWORK_WIRELESS_CONNECTION_N)(int)(GetUInt32Data(ContainerID.kEdsDataID_Wset_ctyp)); }
            set { SetNewData(ContainerID.kEdsDataID_Wset_ctyp, (uint)value); }
        }

        /// <summary>
        ///  Wireless ESSID
        /// </summary>
        public string SSID
        {
            get { return GetStringData(ContainerID.kEdsDataID_Wset_ssid); }
            set { SetNewData(ContainerID.kEdsDataID_Wset_ssid, value); }
        }

        /// <summary>
        /// Nwch
        /// </summary>
        public uint Nwch
        {
            // Raw channel number; Description and DescriptionData turn it into text through
            // NetworkWirelessChannel.
            get { return GetUInt32Data(ContainerID.kEdsDataID_Wset_nwch); }
            set { SetNewData(ContainerID.kEdsDataID_Wset_nwch, value); }
        }

        /// <summary>
        /// Network Wireless Authentication
        /// </summary>
        public NETWORK_AUTHENTICATION_N Wnau
        {
            get { return (NETWORK_AUTHENTICATION_N)(int)(GetUInt32Data(ContainerID.kEdsDataID_Wset_wnau)); }
            set
            {
                // Assigning the value already stored does nothing, so SetNewData is not called.
                // The check reads the stored value through the getter first.
                if (value == this.Wnau)
                {
                    return;
                }
                SetNewData(ContainerID.kEdsDataID_Wset_wnau, (uint)value);
            }
        }

        /// <summary>
        ///　無線暗号化部
        /// </summary>
        public WnabBox Wnab
        {
            get { return (WnabBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset_Wnab, typeof(WnabBox)); }
            set { SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset_Wnab, value); }
        }

        /// <summary>
        ///     Descriprion作成
        /// </summary>
        public override string Description
        {
            // Starts with a header entry, then one (label, value) pair per setting, then the
            // WnabBox text if present. The channel is always listed here, while the Tag and Data
            // versions list it only for manual micro AP.
            get
            {
                // データのDescriptionを作る
                List<(string, string)> infolist = new List<(string, string)>();

                infolist.Add(("--- WsetBox Description ---", null));

                // 接続形態
                infolist.Add(("接続形態", NetworkWirelessConnection.ModeString(Ctyp)));
                // ESSID
                infolist.Add(("ESSID", SSID));
                // 通信チャンネル
                infolist.Add(("通信チャンネル", new NetworkWirelessChannel(Nwch.ToString(), true).Name));
                // ネットワーク認証種別
                infolist.Add(("ネットワーク認証種別", NetworkAuthentication.ModeString(Wnau)));

                if (Wnab != null)
                {
                    infolist.Add((Wnab.Description, null));
                }

                return ToString(infolist);
            }

        }

        /// <summary>
        ///     DescriptionTag 作成
        /// </summary>
        public string DescriptionTag
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                List<string> strlist = new List<string>();
                strlist.Add(Resources.Box_Label_Ctyp);
                strlist.Add(Resources.Box_Label_SSID);
                // The channel label is added only for MICRO_AP_MANUAL; DescriptionData uses the
                // same test, so labels and values stay in step.
                if (Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_MANUAL)
                {
                    strlist.Add(Resources.Box_Label_Nwch);
                }
                strlist.Add(Resources.Box_Label_Wnau);

                sb.Append(CommonDescriptionUtil.ConvertTagString(strlist, 3));

                if (Wnab != null)
                {
                    // Wnau is passed in so the WnabBox can choose labels for the authentication
                    // type; DescriptionData passes it the same way.
                    sb.Append(Wnab.GetDescriptionTag(Wnau));
                }

                return sb.ToString();
            }

        }

        /// <summary>
        ///     DescriptionData 作成
        /// </summary>
        public string DescriptionData
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                List<string> strlist = new List<string>();
                strlist.Add(NetworkWirelessConnection.ModeString(Ctyp));
                strlist.Add(SSID);
                if (Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_MICRO_AP_MANUAL)
                {
                    strlist.Add(new NetworkWirelessChannel(Nwch.ToString(), true).Name);
                }
                strlist.Add(NetworkAuthentication.ModeString(Wnau));

                sb.Append(CommonDescriptionUtil.ConvertDataString(strlist));


                if (Wnab != null)
                {
                    sb.Append(Wnab.GetDescriptionData(Wnau));
                }

                return sb.ToString();
            }

        }

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="box1"></param>
        /// <param name="box2"></param>
        /// <returns></returns>
        public static bool IsMatchBox(WsetBox box1, WsetBox box2)
        {

            // Nwch is compared even when Ctyp is not MICRO_AP_MANUAL, so boxes that differ only in
            // a channel their text does not show still fail to match. Both boxes must be non-null,
            // and their Wnab values go to WnabBox.IsMatchBox unchecked.
            if (box1.Ctyp != box2.Ctyp)
                return false;

            if (box1.SSID != box2.SSID)
                return false;

            if (box1.Nwch != box2.Nwch)
                return false;

            if (box1.Wnau != box2.Wnau)
                return false;

            bool ret = WnabBox.IsMatchBox(box1.Wnab, box2.Wnab);
            if (ret == false)
                return false;

            return true;

        }



    }
}
