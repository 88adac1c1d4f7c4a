/*
 * Holds the wireless encryption settings in the AbsBox data store: the encryption type, the WEP
 * key index, the key character format and the key. GetDescriptionTag and GetDescriptionData take
 * the authentication mode from the caller and build label and value lists that match item by item.
 * They show the key index only for WEP, and a masked key only when encryption is on and
 * authentication is not WPA_EAP. IsMatchBox compares the four raw stored values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static DotnetEdsNIFParse.NIFParseWrap;
namespace ENST
{
    /// <summary>
    /// Container ID:0006=WNAB
    /// </summary>
    [Serializable()]
    public class WnabBox : AbsBox
    {
        protected override string boxType { get { return "WNAB"; } }
        public WnabBox()
        {
            // The defaults are AES encryption, key index 1, ASCII key format in the 8-to-63 range
            // and an empty key.
            this.containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset_Wnab;
            this.Crtp = NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_AES;
            this.Ewki = 1;
            this.Ekct = NETWORK_KEY_CHAR_TYPE_N.NETWORK_KEY_CHAR_TYPE_ASCII_8_TO_63;
            this.Ekey = "";
        }

        public WnabBox(WnabBox source)
        {
            this.containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Nwst_Wset_Wnab;
            // Each field is copied through its setter; the key is copied as plain text from the
            // source.
            this.Crtp = source.Crtp;
            this.Ewki = source.Ewki;
            this.Ekct = source.Ekct;
            this.Ekey = source.Ekey;
        }

        public NETWORK_ENCRYPTION_N Crtp
        {
            get { return (NETWORK_ENCRYPTION_N)base.GetUInt32Data(ContainerID.kEdsDataID_Wnab_crtp); }
            set { base.SetNewData(ContainerID.kEdsDataID_Wnab_crtp, (UInt32)value); }
        }
        public UInt32 Ewki
        {
            get { return base.GetUInt32Data(ContainerID.kEdsDataID_Wnab_ewki); }
            set { base.SetNewData(ContainerID.kEdsDataID_Wnab_ewki, value); }
        }
        public NETWORK_KEY_CHAR_TYPE_N Ekct
        {
            get { return (NETWORK_KEY_CHAR_TYPE_N)base.GetUInt32Data(ContainerID.kEdsDataID_Wnab_ekct); }
            set { base.SetNewData(ContainerID.kEdsDataID_Wnab_ekct, (UInt32)value); }
        }
        public string Ekey
        {
            get { return base.GetStringData(ContainerID.kEdsDataID_Wnab_ekey); }
            set { base.SetNewData(ContainerID.kEdsDataID_Wnab_ekey, value); }
        }
        override public string Description
        {
            get
            {
                List<ValueTuple<string, string>> list = new List<ValueTuple<string, string>>();
                list.Add(new ValueTuple<string, string>("--- WnauContainer Description ---", null));
                list.Add(new ValueTuple<string, string>("BoxType", boxType));
                list.Add(new ValueTuple<string, string>("暗号種別", NetworkEncryption.ModeString(Crtp)));
                list.Add(new ValueTuple<string, string>("WEP Key 番号", Ewki.ToString()));
                list.Add(new ValueTuple<string, string>("暗号化キー書式", NetworkKeyFormat.ModeString(Ekct)));
                list.Add(new ValueTuple<string, string>("暗号化キー", Ekey));

                return ToString(list);
            }
        }

        /// <summary>
        /// The authentication mode is passed in rather than stored here, because it decides whether
        /// the key label is included. The key format is never listed in these descriptions.
        /// </summary>
        public string GetDescriptionTag(NETWORK_AUTHENTICATION_N inWnau)
        {
            StringBuilder cTagBuilder = new StringBuilder();
            List<string> tagList = new List<string>();
            //+++++++++++++++++++++++++++++++
            // 暗号種別 : ____
            //+++++++++++++++++++++++++++++++
            tagList.Add(ENST.Resources.Box_Label_Crtp);

            if (Crtp == NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_WEP)
            {
                //+++++++++++++++++++++++++++++++
                //    WEP Key 番号 : ____
                //+++++++++++++++++++++++++++++++
                tagList.Add(ENST.Resources.Box_Label_Ewki);
            }
            // A key row is added only when there is real encryption and the authentication is not
            // WPA_EAP. For example, AES with WPA_EAP gives just the encryption-type label.
            if (Crtp != NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_NONE
                    && Crtp != NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_INVALID
                    && inWnau != NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA_EAP)
            {
                //+++++++++++++++++++++++++++++++
                //    暗号化キー : ____
                //+++++++++++++++++++++++++++++++
                tagList.Add(ENST.Resources.Box_Label_Ekey);
            }
            cTagBuilder.Append(CommonDescriptionUtil.ConvertTagString(tagList, 3));

            return cTagBuilder.ToString();
        }
        public string GetDescriptionData(NETWORK_AUTHENTICATION_N inWnau)
        {
            StringBuilder cDataBuilder = new StringBuilder();
            List<string> dataList = new List<string>();

            //+++++++++++++++++++++++++++++++
            // 暗号種別 : ____
            //+++++++++++++++++++++++++++++++
            dataList.Add(NetworkEncryption.ModeString(Crtp));

            if (Crtp == NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_WEP)
            {
                //+++++++++++++++++++++++++++++++
                //    WEP Key 番号 : ____
                //+++++++++++++++++++++++++++++++
                dataList.Add(Ewki.ToString());
            }
            // This uses the same conditions as GetDescriptionTag, so the value count always
            // matches the label count.
            if (Crtp != NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_NONE
                    && Crtp != NETWORK_ENCRYPTION_N.NETWORK_ENCRYPTION_INVALID
                    && inWnau != NETWORK_AUTHENTICATION_N.NETWORK_AUTHENTICATION_WPA_EAP)
            {
                //+++++++++++++++++++++++++++++++
                //    暗号化キー : ____
                //+++++++++++++++++++++++++++++++
                string tmpStr = "***********";
                // The key is never shown: a fixed row of asterisks stands for any non-empty key,
                // and an empty or null key gives an empty value.
                if ((Ekey == null) || Ekey == "")
                {
                    tmpStr = "";
                }
                dataList.Add(tmpStr);
            }
            cDataBuilder.Append(CommonDescriptionUtil.ConvertDataString(dataList));

            return cDataBuilder.ToString();
        }
        public static Boolean IsMatchBox(WnabBox box1,WnabBox box2)
        {
            // The raw key and the key format are compared too, even though the descriptions mask
            // the key and leave out the format.
            if (box1.Crtp != box2.Crtp) 
                return false;
            if (box1.Ewki != box2.Ewki) 
                return false;
            if (box1.Ekct != box2.Ekct) 
                return false;
            if (box1.Ekey != box2.Ekey) 
                return false;

            return true;
        }
    }
}
