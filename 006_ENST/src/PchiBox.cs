/*
 * Holds Uuid and Fdnm as raw byte arrays, and Dmad, which is stored as bytes but exposed as text.
 * Dmad converts between the two forms with NIFParseUtil on every read and write. DescriptionTag
 * and DescriptionData expose only Fdnm, as a one-row label/value pair. IsMatchBox compares all
 * three fields.
 */
using DotnetEdsNIFParse;
using static DotnetEdsNIFParse.NIFParseWrap;
using System.Text;

namespace ENST
{
    /// <summary>
    /// カメラ名称ボックス
    /// </summary>
    [System.Serializable]
    public class PchiBox : AbsBox
    {
        /// <summary>
        /// boxType
        /// </summary>
        protected override string boxType
        {
            get { return "PCHI"; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public PchiBox()
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Pcst_Pchi;
            // A new box starts with a 16-byte zero Uuid and a 64-byte zero Fdnm, so both byte
            // fields hold arrays of those sizes from the start.
            Uuid = new byte[16];
            Fdnm = new byte[64];
            Dmad = "";
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <param name="source">コピー元</param>
        public PchiBox(PchiBox source)
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Pcst_Pchi;

            Uuid = source.Uuid;
            Fdnm = source.Fdnm;
            Dmad = source.Dmad;
        }

        /// <summary>
        /// PC UUID
        /// </summary>
        public byte[] Uuid
        {
            get { return GetBytesData(ContainerID.kEdsDataID_Pchi_uuid); }
            set { SetNewData(ContainerID.kEdsDataID_Pchi_uuid, value); }
        }

        /// <summary>
        /// フレンドリー名
        /// </summary>
        public byte[] Fdnm
        {
            get { return GetBytesData(ContainerID.kEdsDataID_Pchi_fdnm); }
            set { SetNewData(ContainerID.kEdsDataID_Pchi_fdnm, value); }
        }

        /// <summary>
        /// MACアドレス
        /// </summary>
        public string Dmad
        {
            get {
                string macAddress;
                // The stored bytes are turned into text by ByteToMacAddress. Its return value is
                // not checked, so the string returned is whatever that call writes to macAddress.
                byte[] macByte = GetBytesData(ContainerID.kEdsDataID_Pchi_dmad);
                NIFParseUtil.ByteToMacAddress(macByte, out macAddress);
                return macAddress; }
            set {

                byte[] out_byte;
                // Text that MacAddressToBytes does not convert with EDS_ERR_OK is dropped without
                // a message, and the previously stored bytes stay in place.
                if(NIFParseUtil.MacAddressToBytes(value, out out_byte) is ErrorCode.EDS_ERR_OK)
                {
                    SetNewData(ContainerID.kEdsDataID_Pchi_dmad, out_byte);
                }
            }
        }

        public string DescriptionTag
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                List<string> tagList = new List<string>();

                tagList.Add(Resources.Box_Label_Fdnm);

                sb.Append(CommonDescriptionUtil.ConvertTagString(tagList, 1));

                return sb.ToString();
            }
        }
        public string DescriptionData
        {
            get
            {
                var sb = new StringBuilder();
                List<string> dataList = new List<string>();

                dataList.Add(NetworkCommonUtil.ConvertFriendlyNameToStr(this.Fdnm));

                sb.Append(CommonDescriptionUtil.ConvertDataString(dataList));

                return sb.ToString();
            }
        }

        public static bool IsMatchBox(PchiBox box1, PchiBox box2)
        {
            // The byte arrays are compared by content through IsMatchByte, since != on arrays
            // would only compare references. Dmad is compared as its formatted string.
            if (!NetworkCommonUtil.IsMatchByte(box1.Uuid, box2.Uuid))
            {
                return false;
            }
            else if (!NetworkCommonUtil.IsMatchByte(box1.Fdnm, box2.Fdnm))
            {
                return false;
            }
            else if (box1.Dmad != box2.Dmad)
            {
                return false;
            }
            return true;
        }

    }
}
