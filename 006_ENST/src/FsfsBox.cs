/*
 * Holds the two FTPS settings Fsts and Fsdc. Each is an enum stored as an unsigned value under its
 * own data ID through the base box's GetUInt32Data and SetNewData, so every read casts whatever is
 * currently stored. Description gives a full key/value listing, while DescriptionTag and
 * DescriptionData give a one-row label and value pair. IsMatchBox compares two boxes field by
 * field.
 */
using static DotnetEdsNIFParse.NIFParseWrap;
using System.Collections.Generic;
using System.Text;

namespace ENST
{
    /// <summary>
    /// FTPS転送設定ボックス
    /// </summary>
    [System.Serializable]
    public class FsfsBox : AbsBox
    {
        /// <summary>
        /// boxType
        /// </summary>
        protected override string boxType
        {
            get { return "FSFS"; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FsfsBox()
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Ftfs;

            Fsts = NETWORK_FTPS_TRUST_N.NETWORK_FTPS_TRUST_TRUE;
            Fsdc = NETWORK_FTPS_DATA_N.NETWORK_FTPS_DATA_CIPHER;
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <param name="source">コピー元</param>
        public FsfsBox(FsfsBox source)
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Ftfs;

            // Both values are read from source as enums and written back through the setters, so
            // the new box stores the same uint values under its own data IDs.
            Fsts = source.Fsts;
            Fsdc = source.Fsdc;
        }

        /// <summary>
        /// FTPS接続先信頼情報
        /// </summary>
        public NETWORK_FTPS_TRUST_N Fsts
        {
            get { return (NETWORK_FTPS_TRUST_N)GetUInt32Data(ContainerID.kEdsDataID_Fsfs_fsts); }
            set { SetNewData(ContainerID.kEdsDataID_Fsfs_fsts, (uint)value); }
        }
        /// <summary>
        /// FTPSデータ通信暗号化
        /// </summary>
        public NETWORK_FTPS_DATA_N Fsdc
        {
            get { return (NETWORK_FTPS_DATA_N)GetUInt32Data(ContainerID.kEdsDataID_Fsfs_fsdc); }
            set { SetNewData(ContainerID.kEdsDataID_Fsfs_fsdc, (uint)value); }
        }

        /// <summary>
        /// ネット接続機能の設定を文章構成したプロパティ
        /// </summary>
        public override string Description
        {
            get
            {
                var descriptionTupleList = new List<(string key, string? value)>();

                // The first tuple is a header with a null value. The rows show the enum names from
                // ToString, not the display text that DescriptionData uses.
                descriptionTupleList.Add(("--- FsfsBox (FTPS転送設定) Description ---", null));
                descriptionTupleList.Add(("FTPSサーバー信頼情報", Fsts.ToString()));
                descriptionTupleList.Add(("FTPSデータ通信暗号化有無", Fsdc.ToString()));

                return ToString(descriptionTupleList);
            }
        }
        public string DescriptionTag
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                List<string> tagList = new List<string>();

                // Only Fsts gets a label, so Fsdc is left out of this label/value view.
                tagList.Add(Resources.Box_Label_Fsts);

                sb.Append(CommonDescriptionUtil.ConvertTagString(tagList, 3));

                return sb.ToString();
            }
        }
        public string DescriptionData
        {
            get
            {
                var sb = new StringBuilder();
                List<string> dataList = new List<string>();

                // This list must stay in step with DescriptionTag: its single entry is the display
                // text for Fsts, paired by position with the Fsts label.
                dataList.Add(FtpsTrust.FtpsModeString(Fsts));

                sb.Append(CommonDescriptionUtil.ConvertDataString(dataList));

                return sb.ToString();
            }
        }

        public static bool IsMatchBox(FsfsBox box1, FsfsBox box2)
        {
            // Returns false at the first differing field. Both boxes must be non-null because
            // their properties are read directly.
            if (box1.Fsts != box2.Fsts)
            {
                return false;
            }
            else if (box1.Fsdc != box2.Fsdc)
            {
                return false;
            }

            return true;
        }

    }
}
