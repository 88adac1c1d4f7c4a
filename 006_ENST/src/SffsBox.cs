/*
 * Holds three SFTP settings, Sfvr, Sfun and Sfpw, each stored under its own data ID through the
 * base box accessors. The Sfvr setter accepts only NETWORK_SFTP_SSH_VERSION_2, which is also the
 * default. Description lists all three with the password masked, and DescriptionTag and
 * DescriptionData give the user name and masked password as two label/value rows. IsMatchBox
 * compares all three fields.
 */
using static DotnetEdsNIFParse.NIFParseWrap;
using System.Collections.Generic;
using System.Text;

namespace ENST
{
    /// <summary>
    /// SFTP転送設定ボックス
    /// </summary>
    [System.Serializable]
    public class SffsBox : AbsBox
    {
        /// <summary>
        /// boxType
        /// </summary>
        protected override string boxType
        {
            get { return "SFFS"; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SffsBox()
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Sffs;

            Sfvr = NETWORK_SFTP_SSH_VERSION_N.NETWORK_SFTP_SSH_VERSION_2;
            Sfun = "";
            Sfpw = "";
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <param name="source">コピー元</param>
        public SffsBox(SffsBox source)
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Sffs;

            // Copying Sfvr goes through the same restricted setter, so a source value other than
            // version 2 would not be carried over.
            Sfvr = source.Sfvr;
            Sfun = source.Sfun;
            Sfpw = source.Sfpw;
        }

        /// <summary>
        /// SFTP バージョン
        /// </summary>
        public NETWORK_SFTP_SSH_VERSION_N Sfvr
        {
            get { return (NETWORK_SFTP_SSH_VERSION_N)GetUInt32Data(ContainerID.kEdsDataID_Sffs_sfvr); }
            set
            {
                // Any other version is ignored without a message, leaving the stored value as it
                // was, so this setter only ever writes version 2.
                if(value is not NETWORK_SFTP_SSH_VERSION_N.NETWORK_SFTP_SSH_VERSION_2)
                {
                    return;
                }
                SetNewData(ContainerID.kEdsDataID_Sffs_sfvr, (uint)value);
            }
        }

        /// <summary>
        /// SFTP 接続先ユーザー名
        /// </summary>
        public string Sfun
        {
            get { return GetStringData(ContainerID.kEdsDataID_Sffs_sfun); }
            set { SetNewData(ContainerID.kEdsDataID_Sffs_sfun, value); }
        }

        /// <summary>
        /// SFTP 接続先パスワード
        /// </summary>
        public string Sfpw
        {
            get { return GetStringData(ContainerID.kEdsDataID_Sffs_sfpw); }
            set { SetNewData(ContainerID.kEdsDataID_Sffs_sfpw, value); }
        }

        /// <summary>
        /// ネット接続機能の設定を文章構成したプロパティ
        /// </summary>
        public override string Description
        {
            get
            {
                var descriptionTupleList = new List<(string key, string? value)>();

                descriptionTupleList.Add(("--- SffsBox (SFTP転送設定) Description ---", null));
                descriptionTupleList.Add(("SFTPバージョン", Sfvr.ToString()));
                descriptionTupleList.Add(("SFTP 接続先ユーザー名", Sfun));
                // Any non-empty password is replaced by the same fixed string of asterisks, so
                // neither the password nor its length appears; an empty or null password shows as
                // an empty string.
                descriptionTupleList.Add(("SFTP 接続先パスワード", string.IsNullOrEmpty(Sfpw) ? "" : "***********"));

                return ToString(descriptionTupleList);
            }
        }

        public string DescriptionTag
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                List<string> tagList = new List<string>();

                // The two labels pair by position with the two values in DescriptionData, and Sfvr
                // has no row in this view.
                tagList.Add(Resources.Box_Label_Sfun);
                tagList.Add(Resources.Box_Label_Sfpw);

                sb.Append(CommonDescriptionUtil.ConvertTagString(tagList,3));

                return sb.ToString();
            }
        }
        public string DescriptionData
        {
            get
            {
                var sb = new StringBuilder();
                List<string> dataList = new List<string>();

                dataList.Add(this.Sfun);
                // The masking rule is the same as in Description, written out here with explicit
                // null and empty checks.
                string ps = "***********";
                if(this.Sfpw == null || this.Sfpw == ""){
                    ps = "";
                }
                dataList.Add(ps);

                sb.Append(CommonDescriptionUtil.ConvertDataString(dataList));

                return sb.ToString();
            }
        }

        public static bool IsMatchBox(SffsBox box1, SffsBox box2)
        {
            // Returns false at the first difference. The password is compared as plain stored
            // text, so two boxes that differ only in password do not match.
            if (box1.Sfvr != box2.Sfvr)
            {
                return false;
            }
            else if (box1.Sfun != box2.Sfun)
            {
                return false;
            }
            else if (box1.Sfpw != box2.Sfpw)
            {
                return false;
            }

            return true;
        }

    }
}
