/*
 * Holds the IPv6 network settings in the AbsBox data store: whether manual setup is on, the
 * address, prefix and gateway, the DNS setting mode and the primary DNS address. The three address
 * setters store a value only when it is at most 39 characters long. Description builds a padded
 * text listing for people to read. DescriptionTag and DescriptionData build matching label and
 * value lists, in which the manual address rows appear only when Ivms is true and the primary DNS
 * appears only in manual DNS mode. IsMatchBox compares every stored field, including ones that the
 * descriptions hide.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static DotnetEdsNIFParse.NIFParseWrap;
namespace ENST
{
    /// <summary>
    /// Container ID:0008=IPV6
    /// </summary>
    [Serializable()]
    public class Ipv6Box: AbsBox
    {
        /// <summary>
        /// Tag written as this box's type; the IPv6 container is keyed by ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv6 set in
        /// each constructor.
        /// </summary>
        protected override string boxType { get { return "IPV6"; } }
        public Ipv6Box()
        {
            // The defaults are automatic addressing, empty addresses, prefix 1 and automatic DNS.
            this.containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv6;
            this.Ivms = false;
            this.V6ad = "";
            this.V6pf = 1;
            this.V6gw = "";
            this.V6pd = "";
            this._6dss = NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_AUTO;
        }

        public Ipv6Box(Ipv6Box source)
        {
            // Each value is copied through its property setter, so the copied addresses go through
            // the same length check as any other write.
            this.containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv6;
            this.Ivms = source.Ivms;
            this.V6ad = source.V6ad;
            this.V6pf = source.V6pf;
            this.V6gw = source.V6gw;
            this.V6pd = source.V6pd;
            this._6dss = source._6dss;
        }

        /// <summary>
        /// 手動設定有効/無効
        /// </summary>
        public Boolean Ivms
        {
            get { return base.GetBoolData(ContainerID.kEdsDataID_Ipv6_ivms); }
            set { base.SetNewData(ContainerID.kEdsDataID_Ipv6_ivms, value); }
        }

        /// <summary>
        /// IPv6アドレス
        /// </summary>
        public string V6ad
        {
            get 
            {
                return base.GetStringData(ContainerID.kEdsDataID_Ipv6_v6ad);
            }
            set
            {
                // A value longer than the limit is not stored and the earlier value stays; only a
                // console message is written. The value must not be null, because its Length is
                // read first.
                if (value.Length <= IPv6_ADR_MAX_LENGTH)
                {
                    base.SetNewData(ContainerID.kEdsDataID_Ipv6_v6ad, value);
                }else{
                    System.Console.WriteLine("Error: V6ad is over size");
                }
            }
        }

        /// <summary>
        /// IPアドレスプレフィックス
        /// </summary>
        public UInt32 V6pf
        {
            get { return base.GetUInt32Data(ContainerID.kEdsDataID_Ipv6_v6pf); }
            // There is no range check, so any UInt32 prefix value is stored as given.
            set { base.SetNewData(ContainerID.kEdsDataID_Ipv6_v6pf, value); }
        }

        /// <summary>
        /// IPv6ゲートウェイアドレス
        /// </summary>
        public string V6gw
        {
            get { return base.GetStringData(ContainerID.kEdsDataID_Ipv6_v6gw); }
            set 
            {
                if (value.Length <= IPv6_ADR_MAX_LENGTH)
                {
                    base.SetNewData(ContainerID.kEdsDataID_Ipv6_v6gw, value);
                }else{
                    System.Console.WriteLine("Error: V6gw is over size");
                }
            }
        }

        /// <summary>
        /// IPv6プライマリDNSサーバアドレス
        /// </summary>
        public string V6pd
        {
            get
            {
                return base.GetStringData(ContainerID.kEdsDataID_Ipv6_v6pd);
            }
            set
            {
                if (value.Length <= IPv6_ADR_MAX_LENGTH)
                {
                    base.SetNewData(ContainerID.kEdsDataID_Ipv6_v6pd, value);
                }else{
                    System.Console.WriteLine("Error: V6pd is over size");
                }
            }
        }

        /// <summary>
        /// Pv6 DNS設定
        /// </summary>
        public NETWORK_DNS_SETTING_N _6dss
        {
            get{ return (NETWORK_DNS_SETTING_N)base.GetUInt32Data(ContainerID.kEdsDataID_Ipv6_6dss); }
            // The DNS mode is kept as a UInt32 and cast back to the enum on read.
            set { base.SetNewData(ContainerID.kEdsDataID_Ipv6_6dss, (UInt32)value); }
        }

        /// <summary>
        /// This is the longest textual IPv6 address without compression: 8 groups of 4 hex digits
        /// plus 7 colons gives 32 + 7 = 39.
        /// </summary>
        private static int IPv6_ADR_MAX_LENGTH = 39;//IPv6 最大表示長


        override public string Description
        {
            get
            {
                // This builds one line per row: the title padded with spaces to 50 characters,
                // then ": " and the value.
                System.Text.StringBuilder cBuilder = new System.Text.StringBuilder();

                //+++++++++++++++++++++++++++++++
                // IPv6手動設定有効/無効 : ____
                //+++++++++++++++++++++++++++++++
                {
                    string title = "IPv6手動設定有効/無効";
                    cBuilder.Append(title);
                    // Padding counts UTF-16 characters, so each Japanese character counts as one.
                    // For example, "IPv6アドレス" has 8 characters and gets 42 spaces.
                    for (int i = title.Length; i < 50; i++)
                    {
                        cBuilder.Append(" ");
                    }
                    cBuilder.Append(": ");
                    if (Ivms == true)
                    {
                        cBuilder.AppendLine("手動設定");
                    }
                    else
                    {
                        cBuilder.AppendLine("自動取得");
                    }
                }

                // The address, prefix and gateway rows appear only in manual mode; in automatic
                // mode they are left out even if values are stored.
                if (Ivms == true)
                {
                    //+++++++++++++++++++++++++++++++
                    // IPv6アドレス : ____
                    //+++++++++++++++++++++++++++++++
                    {
                        string title = "IPv6アドレス";
                        cBuilder.Append(title);
                        for (int i = title.Length; i < 50; i++)
                        {
                            cBuilder.Append(" ");
                        }
                        cBuilder.Append(": ");
                        cBuilder.AppendLine(V6ad);
                    }

                    //+++++++++++++++++++++++++++++++
                    // IPアドレスプレフィックス : ____
                    //+++++++++++++++++++++++++++++++
                    uint uintTemp;
                    // The prefix is read from the store directly, which gives the same value as
                    // the V6pf property.
                    uintTemp = base.GetUInt32Data(ContainerID.kEdsDataID_Ipv6_v6pf);
                    {
                        string title = "IPアドレスプレフィックス";
                        cBuilder.Append(title);
                        for (int i = title.Length; i < 50; i++)
                        {
                            cBuilder.Append(" ");
                        }
                        cBuilder.Append(": ");
                        cBuilder.AppendLine(uintTemp.ToString());
                    }

                    //+++++++++++++++++++++++++++++++
                    // IPv6ゲートウェイアドレス : ____
                    //+++++++++++++++++++++++++++++++
                    {
                        string title = "IPv6ゲートウェイアドレス";
                        cBuilder.Append(title);
                        for (int i = title.Length; i < 50; i++)
                        {
                            cBuilder.Append(" ");
                        }
                        cBuilder.Append(": ");
                        cBuilder.AppendLine(V6gw);
                    }
                }

                //+++++++++++++++++++++++++++++++
                // DNS設定 : ____
                //+++++++++++++++++++++++++++++++
                NETWORK_DNS_SETTING_N _6dss = (NETWORK_DNS_SETTING_N)base.GetUInt32Data(ContainerID.kEdsDataID_Ipv6_6dss);
                {
                    // The local _6dss read just before this block hides the property of the same
                    // name for the rest of this getter, and both read the same stored value.
                    string title = "Pv6 DNS設定";
                    cBuilder.Append(title);
                    for (int i = title.Length; i < 50; i++)
                    {
                        cBuilder.Append(" ");
                    }
                    cBuilder.Append(": ");
                    cBuilder.AppendLine(NetworkDnsSetting.ModeString(_6dss));
                }

                //+++++++++++++++++++++++++++++++
                // IPv6プライマリDNSサーバアドレス : ____
                //+++++++++++++++++++++++++++++++
                if (_6dss == NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_MANUAL)
                {
                    // The primary DNS address is shown only when the DNS mode is manual.
                    string title = "IPv6プライマリDNSサーバアドレス";
                    cBuilder.Append(title);
                    for (int i = title.Length; i < 50; i++)
                    {
                        cBuilder.Append(" ");
                    }
                    cBuilder.Append(": ");
                    cBuilder.AppendLine(V6pd);
                }

                return cBuilder.ToString();
            }
        }

        public string DescriptionTag
        {
            get
            {
                StringBuilder cTagBuilder = new StringBuilder();
                List<string> tagList = new List<string>();
                //+++++++++++++++++++++++++++++++
                // IPv6手動設定有効/無効 : ____
                //+++++++++++++++++++++++++++++++
                tagList.Add(ENST.Resources.Box_Label_Ivms);
                 
                if (Ivms == true)
                {
                    //+++++++++++++++++++++++++++++++
                    // IPv6アドレス : ____
                    //+++++++++++++++++++++++++++++++
                    tagList.Add(ENST.Resources.Box_Label_V6ad);

                    //+++++++++++++++++++++++++++++++
                    // IPアドレスプレフィックス : ____
                    //+++++++++++++++++++++++++++++++
                    tagList.Add(ENST.Resources.Box_Label_V6pf);
                    //+++++++++++++++++++++++++++++++
                    // IPv6ゲートウェイアドレス : ____
                    //+++++++++++++++++++++++++++++++
                    tagList.Add(ENST.Resources.Box_Label_V6gw);
                }

                //+++++++++++++++++++++++++++++++
                // IPv6プライマリDNSサーバアドレス : ____
                //+++++++++++++++++++++++++++++++
                tagList.Add(ENST.Resources.Box_Label_6dss);
                
                // The tag list is converted with a second argument of 3, whereas ActsBox and
                // ActsModeContainer pass 1.
                cTagBuilder.Append(CommonDescriptionUtil.ConvertTagString(tagList, 3));

                return cTagBuilder.ToString();
            }
        }
        public string DescriptionData
        {
            get
            {

                StringBuilder cDataBuilder = new StringBuilder();
                List<string> dataList = new List<string>();
                //+++++++++++++++++++++++++++++++
                // IPv6手動設定有効/無効 : ____
                //+++++++++++++++++++++++++++++++
                if (Ivms == true)
                {
                    dataList.Add(ENST.Resources.COMMON_Picker_Choise_Manual);
                }
                else
                {
                    dataList.Add(ENST.Resources.COMMON_Picker_Choise_Auto);
                }

                // These three values line up with the three manual-mode labels that DescriptionTag
                // adds under the same condition.
                if (Ivms == true)
                {
                    //+++++++++++++++++++++++++++++++
                    // IPv6アドレス : ____
                    //+++++++++++++++++++++++++++++++
                    dataList.Add(V6ad);

                    //+++++++++++++++++++++++++++++++
                    // IPアドレスプレフィックス : ____
                    //+++++++++++++++++++++++++++++++
                    dataList.Add(V6pf.ToString());
                    //+++++++++++++++++++++++++++++++
                    // IPv6ゲートウェイアドレス : ____
                    //+++++++++++++++++++++++++++++++
                    dataList.Add(V6gw);
                }

                //+++++++++++++++++++++++++++++++
                // IPv6プライマリDNSサーバアドレス : ____
                //+++++++++++++++++++++++++++++++
                StringBuilder sb = new StringBuilder();
                // The DNS value is the mode text, with the primary DNS address added in
                // parentheses in manual mode, for example ModeString(MANUAL) + "(" + V6pd + ")".
                // This keeps one value for the single DNS label.
                sb.Append(NetworkDnsSetting.ModeString(_6dss));

                if (_6dss == NETWORK_DNS_SETTING_N.NETWORK_DNS_SETTING_MANUAL)
                {
                    sb.Append("(");
                    sb.Append(V6pd);
                    sb.Append(")");
                }
                dataList.Add(sb.ToString());

                cDataBuilder.Append(CommonDescriptionUtil.ConvertDataString(dataList));

                return cDataBuilder.ToString();
            }
        }

        public static Boolean IsMatchBox(Ipv6Box box1,Ipv6Box box2)
        {
            // Every stored field is compared, including the address, gateway and DNS fields that
            // the descriptions hide. Two automatic-mode boxes holding different unused addresses
            // therefore do not match.
            if (box1.Ivms != box2.Ivms) 
                return false;
            if (box1.V6ad != box2.V6ad) 
                return false;
            if (box1.V6pf != box2.V6pf) 
                return false;
            if (box1.V6gw != box2.V6gw) 
                return false;
            if (box1.V6pd != box2.V6pd) 
                return false;
            if (box1._6dss != box2._6dss) 
                return false;

            return true;
        }

    }
}
