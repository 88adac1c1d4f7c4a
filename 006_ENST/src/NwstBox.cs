/*
 * Describes one named network setting tagged NWST. The name, interface type and IPv6 switch are
 * stored as data IDs, while the IPv4, IPv6 and wireless parts are stored as nested boxes under
 * their own container IDs and read back through GetDeserializedData. An Id Guid and a version
 * number sit in plain fields outside the data store. The description properties combine this box's
 * own lines with those of the nested boxes, and IsMatchBox decides equality by comparing
 * DescriptionData strings, so only what that text shows counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DotnetEdsNIFParse;
using static DotnetEdsNIFParse.NIFParseUtil;
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST;

[Serializable]
public class NwstBox : AbsBox
{
    /// <summary>
    /// Public and mutable static; each new box takes its value at construction time through the
    /// version field initializer.
    /// </summary>
    public static int VERSION_NWSTBOX = 1;
    /// <summary>
    /// The default constructor gives every box a fresh Guid. The copy constructor carries the
    /// source's Id over, so a copy and its source share one Id.
    /// </summary>
    private Guid id = Guid.NewGuid();

    private int version = VERSION_NWSTBOX;
    /// <summary>
    /// Display name filled in by the Nmme setter. It is not part of the data store, so it only
    /// reflects the last Nmme assignment made on this object.
    /// </summary>
    public string NmmeSubName = "";

    protected override string boxType
    {
        get { return "NWST"; }
    }

    /// <summary>
    /// Creates every nested box with its defaults, so Ipv4, Ipv6 and Wset exist on a new setting
    /// even when it is ethernet and IPv6 is off.
    /// </summary>
    public NwstBox()
    {
        containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Nwst;

        V6us = false;
        Nmme = "";
        Nmtd = NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_ETHER;
        var ipv4 = new Ipv4Box();
        SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv4, ipv4);

        var ipv6 = new Ipv6Box();
        SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv6, ipv6);

        var wset = new WsetBox();
        SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset, wset);
    }

    /// <summary>
    /// Nested boxes are rebuilt through their own copy constructors instead of storing source's
    /// objects. Version is not copied and keeps the field initializer's value.
    /// </summary>
    public NwstBox(NwstBox source)
    {
        containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Nwst;
        id = source.Id;
        Nmme = source.Nmme;
        Nmtd = source.Nmtd;

        V6us = source.V6us;

        var ip4 = new Ipv4Box(source.Ipv4);
        SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv4, ip4);

        var ip6 = new Ipv6Box(source.Ipv6);
        SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv6, ip6);

        var wset = new WsetBox(source.Wset);
        SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset, wset);
    }

    public int Version
    {
        get => version;
        set => version = value;
    }

    public Guid Id
    {
        get => id;
        set => id = value;
    }

    /// <summary>
    ///     Network Name
    /// </summary>
    public string Nmme
    {
        get => GetStringData(ContainerID.kEdsDataID_Nwst_nmme);
        set
        {
            // A null value is ignored and changes neither the data nor NmmeSubName. An empty name
            // is stored as empty, but NmmeSubName gets the parenthesised no-name resource text for
            // display.
            if (value == null)
                return;
            if (value.Equals(""))
                NmmeSubName = "(" + Resources.COMMON_Picker_Setting_NoName + ")";
            else
                NmmeSubName = value;
            SetNewData(ContainerID.kEdsDataID_Nwst_nmme, value);
        }
    }

    /// <summary>
    ///     Network Name
    /// </summary>
    public string Nmme_ForDisp
    {
        get
        {
            // Covers boxes whose NmmeSubName was never set through Nmme. The result is the display
            // name followed by the interface text in square brackets.
            if (NmmeSubName.Equals(""))
                NmmeSubName = "(" + Resources.COMMON_Picker_Setting_NoName + ")";
            return NmmeSubName + " [" + NetworkInterface.NetworkIFString(Nmtd) + "]";
        }
    }

    /// <summary>
    ///     Network Available Trans Method
    /// </summary>
    public NETWORK_AVAILABLE_TRANS_METHOD_N Nmtd
    {
        get => (NETWORK_AVAILABLE_TRANS_METHOD_N)(int)GetUInt32Data(ContainerID.kEdsDataID_Nwst_nmtd);
        set => SetNewData(ContainerID.kEdsDataID_Nwst_nmtd, (uint)value);
    }

    /// <summary>
    ///     IP V6 Use Switch
    /// </summary>
    public bool V6us
    {
        get => GetBoolData(ContainerID.kEdsDataID_Nwst_v6us);
        set => SetNewData(ContainerID.kEdsDataID_Nwst_v6us, value);
    }

    public Ipv4Box Ipv4
    {
        // Read from the nested data each time the property is used. Description and the Wireless*
        // properties instead call GetDeserializedData once and keep the result in a local.
        get => (Ipv4Box)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv4, typeof(Ipv4Box));
        set => SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv4, value);
    }

    public Ipv6Box Ipv6
    {
        get => (Ipv6Box)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv6, typeof(Ipv6Box));
        set => SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv6, value);
    }

    public WsetBox Wset
    {
        get => (WsetBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset, typeof(WsetBox));
        set => SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset, value);
    }

    /// <summary>
    /// Collects (label, value) pairs for the base ToString. Entries with a null value are
    /// separators, section titles or the whole multi-line Description of a nested box. Each nested
    /// part is shown whenever it exists, whatever Nmtd and V6us are.
    /// </summary>
    public override string Description
    {
        get
        {
            // データのDescriptionを作る
            var infolist = new List<(string, string)>();
            infolist.Add(("通信設定名", GetStringData(ContainerID.kEdsDataID_Nwst_nmme)));
            infolist.Add(("使用可能なIF",
                NetworkInterface.NetworkIFString((NETWORK_AVAILABLE_TRANS_METHOD_N)(int)
                    GetUInt32Data(ContainerID.kEdsDataID_Nwst_nmtd))));
            infolist.Add(("IPv6有効 / 無効", GetBoolData(ContainerID.kEdsDataID_Nwst_v6us).ToString()));
            var wlset = (WsetBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset, typeof(WsetBox));
            if (wlset != null)
            {
                infolist.Add(("----------", null));
                infolist.Add(("無線設定", null));
                infolist.Add((wlset.Description, null));
                infolist.Add(("----------", null));
            }

            var ip4 = (Ipv4Box)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv4, typeof(Ipv4Box));
            if (ip4 != null)
            {
                infolist.Add(("----------", null));
                infolist.Add(("IPv4設定", null));
                infolist.Add((ip4.Description, null));
                infolist.Add(("----------", null));
            }

            var ip6 = (Ipv6Box)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Ipv6, typeof(Ipv6Box));
            if (ip6 != null)
            {
                infolist.Add(("----------", null));
                infolist.Add(("IPv6設定", null));
                infolist.Add((ip6.Description, null));
                infolist.Add(("----------", null));
            }

            return ToString(infolist);
        }
    }

    /// <summary>
    ///     DescriptionTag
    /// </summary>
    public string DescriptionTag
    {
        // Labels are built in the same order as DescriptionData: name and interface, then the
        // TCP/IP labels, then the wireless labels only for built-in or WFT wireless. In both
        // properties the empty AppendLine starts a new line before the wireless block.
        get
        {
            var sb = new StringBuilder();

            var nwsetlist = new List<string>();
            nwsetlist.Add(Resources.Box_Label_Nmme);
            nwsetlist.Add(Resources.Box_Label_Nmtd);
            sb.Append(CommonDescriptionUtil.ConvertTagString(nwsetlist, 1));

            sb.Append(TcpipDescriptionTag);

            if (Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS ||
                Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_WFT_WIRELESS)
            {
                sb.AppendLine("");
                sb.Append(WirelessDescriptionTag);
            }

            return sb.ToString();
        }
    }

    /// <summary>
    ///     DescriptionData
    /// </summary>
    public string DescriptionData
    {
        get
        {
            var sb = new StringBuilder();

            var nwsetlist = new List<string>();
            nwsetlist.Add(Nmme);
            nwsetlist.Add(NetworkInterface.NetworkIFString(Nmtd));
            sb.Append(CommonDescriptionUtil.ConvertDataString(nwsetlist));

            sb.Append(TcpipDescriptionData);

            if (Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS ||
                Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_WFT_WIRELESS)
            {
                sb.AppendLine("");
                sb.Append(WirelessDescriptionData);
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Plain text under IPV4 and IPV6 headers. The IPv6 part is shown whenever its box exists,
    /// unlike the Tag and Data versions, which depend on V6us.
    /// </summary>
    public string TcpipDescription
    {
        get
        {
            var desc = "";
            desc += "IPV4 -----\n";
            if (Ipv4 != null)
                desc += Ipv4.Description;
            desc += "\n";
            desc += "IPV6 -----\n";
            if (Ipv6 != null)
                desc += Ipv6.Description;
            return desc;
        }
    }

    /// <summary>
    ///     TcpipDescriptionTag
    /// </summary>
    public string TcpipDescriptionTag
    {
        get
        {
            var sb = new StringBuilder();

            var flaglist = new List<string>();
            flaglist.Add(Resources.Box_Label_V6us);
            sb.Append(CommonDescriptionUtil.ConvertTagString(flaglist, 3));

            if (Ipv4 != null)
                sb.Append(Ipv4.DescriptionTag);
            // IPv6 labels are added only when V6us is true; TcpipDescriptionData uses the same
            // test, so the label and value lists stay aligned.
            if (V6us && Ipv6 != null)
                sb.Append(Ipv6.DescriptionTag);

            return sb.ToString();
        }
    }

    /// <summary>
    ///     TcpipDescriptionData
    /// </summary>
    public string TcpipDescriptionData
    {
        get
        {
            var sb = new StringBuilder();

            var flaglist = new List<string>();
            // The IPv6 switch is always the first TCP/IP item, so it pairs with the single V6us
            // label in TcpipDescriptionTag.
            flaglist.Add(Ipv6UseSetting.ModeString(V6us));
            sb.Append(CommonDescriptionUtil.ConvertDataString(flaglist));

            if (Ipv4 != null) sb.Append(Ipv4.DescriptionData);
            if (V6us && Ipv6 != null) sb.Append(Ipv6.DescriptionData);

            return sb.ToString();
        }
    }

    public string WirelessDescription
    {
        get
        {
            var wls = (WsetBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset, typeof(WsetBox));
            // With no wireless box, a fixed label is returned instead of an empty string.
            if (wls == null)
                return "無効";
            return wls.Description;
        }
    }

    /// <summary>
    ///     WirelessDescriptionTag
    /// </summary>
    public string WirelessDescriptionTag
    {
        get
        {
            var sb = new StringBuilder();

            var wls = (WsetBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset, typeof(WsetBox));
            if (wls != null)
                sb.Append(wls.DescriptionTag);

            return sb.ToString();
        }
    }

    /// <summary>
    ///     WirelessDescriptionData
    /// </summary>
    public string WirelessDescriptionData
    {
        get
        {
            var sb = new StringBuilder();

            var wls = (WsetBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset, typeof(WsetBox));
            if (wls != null)
                sb.Append(wls.DescriptionData);

            return sb.ToString();
        }
    }

    /// <summary>
    ///     比較
    /// </summary>
    /// <param name="box1"></param>
    /// <param name="box2"></param>
    /// <returns></returns>
    public static bool IsMatchBox(NwstBox box1, NwstBox box2)
    {
        // Two settings match when their DescriptionData texts are equal, so anything left out of
        // that text is ignored: Id and Version, IPv6 values while V6us is false, wireless values
        // when Nmtd is not a wireless type, and IPv4 addresses outside the two manual modes. For
        // example, two ethernet settings that differ only in SSID match.
        var d1 = box1.DescriptionData;
        var d2 = box2.DescriptionData;

        var ret = false;
        if (d1 == d2)
            ret = true;

        return ret;
    }
}
