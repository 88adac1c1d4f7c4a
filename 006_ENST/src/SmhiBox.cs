/*
 * Holds Suid and Sfnm as raw bytes, and Sdma, which is stored as bytes but exposed as text through
 * NIFParseUtil conversions. The default constructor writes no data values, only the container ID.
 * DescriptionTag and DescriptionData give Sfnm and Sdma as two label/value rows, and IsMatchBox
 * compares all three fields.
 */
using DotnetEdsNIFParse;
using static DotnetEdsNIFParse.NIFParseWrap;
using System.Text;

namespace ENST
{
    /// <summary>
    /// サーバ名称ボックス
    /// </summary>
    [System.Serializable]
    public class SmhiBox : AbsBox
    {
        /// <summary>
        /// boxType
        /// </summary>
        protected override string boxType
        {
            get { return "SMHI"; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SmhiBox()
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Smhi;
            //なし
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <param name="source">コピー元</param>
        public SmhiBox(SmhiBox source)
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Smhi;

            // All three fields are copied through their setters. Sdma is read as text and
            // converted back to bytes, so it is stored only if that text converts with EDS_ERR_OK.
            Suid = source.Suid;
            Sfnm = source.Sfnm;
            Sdma = source.Sdma;
        }

        /// <summary>
        /// サーバ UUID
        /// </summary>
        public byte[] Suid
        {
            get { return GetBytesData(ContainerID.kEdsDataID_Smhi_suid); }
            set { SetNewData(ContainerID.kEdsDataID_Smhi_suid, value); }
        }

        /// <summary>
        /// フレンドリー名
        /// </summary>
        public byte[] Sfnm
        {
            get { return GetBytesData(ContainerID.kEdsDataID_Smhi_sfnm); }
            set { SetNewData(ContainerID.kEdsDataID_Smhi_sfnm, value); }
        }

        /// <summary>
        /// MACアドレス
        /// </summary>
        public string Sdma
        {
            get {
                string macAddress;
                // The result of ByteToMacAddress is not checked, so the returned text is whatever
                // that call writes to macAddress.
                byte[] macByte = GetBytesData(ContainerID.kEdsDataID_Smhi_sdma);
                NIFParseUtil.ByteToMacAddress(macByte, out macAddress);
                return macAddress; }
            set {

                byte[] out_byte;
                // Text that does not convert with EDS_ERR_OK is ignored without a message, leaving
                // the stored bytes unchanged.
                if(NIFParseUtil.MacAddressToBytes(value, out out_byte) is ErrorCode.EDS_ERR_OK)
                {
                    SetNewData(ContainerID.kEdsDataID_Smhi_sdma, out_byte);
                }
            }
        }

        public string DescriptionTag
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                List<string> tagList = new List<string>();

                // The two labels pair by position with the Sfnm and Sdma values added in
                // DescriptionData, and Suid is not shown.
                tagList.Add(Resources.Box_Label_Sfnm);
                tagList.Add(Resources.Box_Label_Sdma);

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

                dataList.Add(NetworkCommonUtil.ConvertFriendlyNameToStr(this.Sfnm));
                dataList.Add(this.Sdma);

                sb.Append(CommonDescriptionUtil.ConvertDataString(dataList));

                return sb.ToString();
            }
        }

        public static bool IsMatchBox(SmhiBox box1, SmhiBox box2)
        {
            // The byte fields are compared by content through IsMatchByte, because != on arrays
            // only compares references. Sdma is compared in its text form.
            if (!NetworkCommonUtil.IsMatchByte(box1.Suid, box2.Suid))
            {
                return false;
            }
            else if (!NetworkCommonUtil.IsMatchByte(box1.Sfnm, box2.Sfnm))
            {
                return false;
            }
            else if (box1.Sdma != box2.Sdma)
            {
                return false;
            }
            return true;
        }

    }
}
