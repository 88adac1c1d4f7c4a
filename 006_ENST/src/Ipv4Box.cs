/*
 * Holds the IPv4 part of a network setting as an AbsBox tagged IPV4. Each property reads and
 * writes one data ID through the base class's typed getters and SetNewData, so the values live in
 * the box's data store, not in fields. The constructors either fill in defaults or copy another
 * box property by property. Description, DescriptionTag and DescriptionData render the same values
 * as text, and each chooses which address lines to include from Ipat and Dnss. IsMatchBox compares
 * two boxes field by field.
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
    public class Ipv4Box : AbsBox
    {
        /// <summary>
        /// Tag returned to the base class to identify this kind of box; NwstBox and WsetBox return
        /// their own tags the same way.
        /// </summary>
        protected override string boxType
        {
            get { return "IPV4"; }
        }

        /// <summary>
        /// Defaults are DHCP client addressing and automatic DNS. Fixed address, mask, gateway and
        /// DNS server values are still stored, so they are in place if the mode is switched to
        /// manual, and they take part in IsMatchBox.
        /// </summary>
        public Ipv4Box()
        {

            // Ties the box to its place under the Nwst container; NwstBox stores this box under
            // the same ID.
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv4;
            Ipat = NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_CLIENT;

            Ipad = NetworkCommonUtil.ConvertIPv4StrToByte("192.168.0.20");
            Sbnm = NetworkCommonUtil.ConvertIPv4StrToByte("255.255.255.0");
            Gwad = NetworkCommonUtil.ConvertIPv4StrToByte("192.168.0.1");
            Dnss= NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_AUTO;
            Pdns = NetworkCommonUtil.ConvertIPv4StrToByte("8.8.8.8");
        }

        // Ipv4 のコピーコンストラクタ
        public Ipv4Box(Ipv4Box source)
        {
            // The container ID is set here rather than taken from source. Every value below is
            // read through source's properties, so source must not be null.
            this.containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv4;
            this.Ipat = source.Ipat;
            this.Ipad = source.Ipad;
            this.Sbnm = source.Sbnm;
            this.Gwad = source.Gwad;
            this.Pdns =  source.Pdns;
            this.Dnss = source.Dnss;    
        }

        /// <summary>
        ///  Network IP Addressing
        /// </summary>
        public NETWORK_IP_ADDRESSING_N Ipat
        {
            // The stored value is a uint that is cast to int and then to the enum; the setter
            // casts it back to uint, so enum values round-trip through the store.
            get { return (NETWORK_IP_ADDRESSING_N)(int)(GetUInt32Data(ContainerID.kEdsDataID_Ipv4_ipat)); }
            set { SetNewData(ContainerID.kEdsDataID_Ipv4_ipat, (uint)value); }
        }

        /// <summary>
        /// IPAD
        /// </summary>
        public byte[] Ipad
        {
            get { return GetBytesData(ContainerID.kEdsDataID_Ipv4_ipad); }
            set { SetNewData(ContainerID.kEdsDataID_Ipv4_ipad, value); }
        }

        /// <summary>
        ///  Subnet Mask
        /// </summary>
        public byte[] Sbnm
        {
            get { return GetBytesData(ContainerID.kEdsDataID_Ipv4_sbnm); }
            set { SetNewData(ContainerID.kEdsDataID_Ipv4_sbnm, value); }
        }

        /// <summary>
        ///  Gateway Address
        /// </summary>
        public byte[] Gwad
        {
            get { return GetBytesData(ContainerID.kEdsDataID_Ipv4_gwad); }
            set { SetNewData(ContainerID.kEdsDataID_Ipv4_gwad, value); }
        }

        /// <summary>
        ///  Primary DNS Server Address
        /// </summary>
        public byte[] Pdns
        {
            get { return GetBytesData(ContainerID.kEdsDataID_Ipv4_pdns); }
            set { SetNewData(ContainerID.kEdsDataID_Ipv4_pdns, value); }
        }

        /// <summary>
        ///  Network DNS Setting
        /// </summary>
        public NETWORK_DNS_SETTING_N Dnss
        {
            get { return (NETWORK_DNS_SETTING_N)(int)(GetUInt32Data(ContainerID.kEdsDataID_Ipv4_dnss)); }
            set { SetNewData(ContainerID.kEdsDataID_Ipv4_dnss, (uint)value); }
        }

        /// <summary>
        ///     Descriprion 作成
        /// </summary>
        public override string Description
        {
            // Builds human-readable text, one line per setting. Each line is a label padded with
            // spaces, then ": " and the value.
            get
            {
                StringBuilder sb = new StringBuilder();
                string str;

                str = "IPアドレッシング設定";
                sb.Append(str);
                // Pads by str.Length, which counts UTF-16 characters, so every value starts at
                // column 50 plus the separator. For example, the 5-character DNS label gets 45
                // spaces, and a label of 50 characters or more gets none.
                for (int i = str.Length; i < 50; i++)
                {
                    sb.Append(" ");
                }
                sb.Append(": ");
                sb.AppendLine(NetworkIpSetting.ModeString(Ipat));

                // Only MANUAL addressing shows the address lines here, while DescriptionTag and
                // DescriptionData also list them for DHCP_SERVER_MANUAL.
                if (Ipat == NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_MANUAL)
                {
                    // IPアドレス
                    str = "IPアドレス";
                    sb.Append(str);
                    for (int i = str.Length; i < 50; i++)
                    {
                        sb.Append(" ");
                    }
                    sb.Append(": ");
                    sb.AppendLine(NIFParseUtil.V4addressString(Ipad));

                    // サブネットマスク
                    str = "サブネットマスク";
                    sb.Append(str);
                    for (int i = str.Length; i < 50; i++)
                    {
                        sb.Append(" ");
                    }
                    sb.Append(": ");
                    sb.AppendLine(NIFParseUtil.V4addressString(Sbnm));

                    // デフォルトゲートウェイアドレス
                    str = "ゲートウェイアドレス";
                    sb.Append(str);
                    for (int i = str.Length; i < 50; i++)
                    {
                        sb.Append(" ");
                    }
                    sb.Append(": ");
                    sb.AppendLine(NIFParseUtil.V4addressString(Gwad));
                }

                // DNS設定
                str = "DNS設定";
                sb.Append(str);
                for (int i = str.Length; i < 50; i++)
                {
                    sb.Append(" ");
                }
                sb.Append(": ");
                sb.AppendLine(NetworkDnsSetting.ModeString(Dnss));
                // The primary DNS server line is written only for MANUAL DNS; under automatic DNS
                // the stored Pdns is not shown.
                if (Dnss == NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_MANUAL)
                {
                    // プライマリDNSサーバアドレス
                    str = "プライマリDNSサーバアドレス";
                    sb.Append(str);
                    for (int i = str.Length; i < 50; i++)
                    {
                        sb.Append(" ");
                    }
                    sb.Append(": ");
                    sb.AppendLine(NIFParseUtil.V4addressString(Pdns));
                }

                return sb.ToString();
            }
        }

        /// <summary>
        ///     DescriptionTag 作成
        /// </summary>
        public string DescriptionTag
        {
            // Produces the label row that pairs with DescriptionData. Both build their lists under
            // the same conditions and in the same order: addressing mode, then address, mask and
            // gateway for manual or DHCP server manual, then DNS. That way item n of one names
            // item n of the other.
            get
            {
                StringBuilder sb = new StringBuilder();

                List<string> strlist = new List<string>();

                strlist.Add(Resources.Box_Label_Ipat);
                if (Ipat == NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_MANUAL || Ipat == NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_SERVER_MANUAL)
                {
                    strlist.Add(Resources.Box_Label_Ipad);
                    strlist.Add(Resources.Box_Label_Sbnm);
                    strlist.Add(Resources.Box_Label_Gwad);
                }
                strlist.Add(Resources.Box_Label_Dnss);

                sb.Append(CommonDescriptionUtil.ConvertTagString(strlist, 3));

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
                // For MANUAL or DHCP_SERVER_MANUAL the list holds five items, the mode, the three
                // addresses and the DNS item; for other modes it holds only the mode and the DNS
                // item.
                strlist.Add(NetworkIpSetting.ModeString(Ipat));
                if (Ipat == NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_MANUAL || Ipat == NETWORK_IP_ADDRESSING_N.NETWORK_IP_ADDRESSING_DHCP_SERVER_MANUAL)
                {
                    strlist.Add(NIFParseUtil.V4addressString(Ipad));
                    strlist.Add(NIFParseUtil.V4addressString(Sbnm));
                    strlist.Add(NIFParseUtil.V4addressString(Gwad));
                }

                // The DNS mode and, for MANUAL, the server address go into one item such as
                // "mode(address)". This keeps a single DNS entry, matching the single DNS label in
                // DescriptionTag.
                StringBuilder sbdns = new StringBuilder();
                sbdns.Append(NetworkDnsSetting.ModeString(Dnss));
                if (Dnss == NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_MANUAL)
                {
                    sbdns.Append("(");
                    sbdns.Append(NIFParseUtil.V4addressString(Pdns));
                    sbdns.Append(")");
                }
                strlist.Add(sbdns.ToString());

                sb.Append(CommonDescriptionUtil.ConvertDataString(strlist));

                return sb.ToString();
            }
        }

        /// <summary>
        /// 比較
        /// </summary>
        /// <param name="box1"></param>
        /// <param name="box2"></param>
        /// <returns></returns>
        public static bool IsMatchBox(Ipv4Box box1, Ipv4Box box2)
        {

            // All six values are compared whatever the modes are, so two DHCP boxes whose unused
            // stored addresses differ do not match. Both arguments must be non-null, because their
            // properties are read without checks.
            if (box1.Ipat != box2.Ipat)
                return false;

            if (NetworkCommonUtil.IsMatchByte(box1.Ipad, box2.Ipad) == false)
                return false;

            if (NetworkCommonUtil.IsMatchByte(box1.Sbnm, box2.Sbnm) == false)
                return false;

            if (NetworkCommonUtil.IsMatchByte(box1.Gwad, box2.Gwad) == false)
                return false;

            if (NetworkCommonUtil.IsMatchByte(box1.Pdns, box2.Pdns) == false)
                return false;

            if (box1.Dnss != box2.Dnss)
                return false;

            return true;

        }
    }
}
