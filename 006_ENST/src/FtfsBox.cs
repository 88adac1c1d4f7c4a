/*
 * Holds the FTP connection settings: server name, port, login, folder path and its option,
 * transfer mode, FTP option and proxy settings. Each property reads or writes one data ID through
 * the base box's typed accessors; enums are cast to uint, and both port numbers are exposed as
 * text but stored as unsigned numbers. Some setters validate their input and report problems on
 * the console instead of throwing. Description lists every field, GetDescriptionTag and
 * GetDescriptionData build matching label and value lists whose rows depend on the FTP/FTPS mode
 * and the proxy setting, and IsMatchBox compares all eleven fields.
 */
using static DotnetEdsNIFParse.NIFParseWrap;
using System.Text;

namespace ENST
{
    /// <summary>
    /// ネット接続ボックス
    /// </summary>
    [System.Serializable]
    public class FtfsBox : AbsBox
    {
        /// <summary>
        /// 最大FTPサーバーサイズ
        /// </summary>
        static int MAX_FTP_SERVER_NAME_SIZE = 39;

        /// <summary>
        /// boxType
        /// </summary>
        protected override string boxType
        {
            get { return "FTFS"; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FtfsBox()
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Ftfs;

            // Every field is assigned here, and the two port defaults are passed as text through
            // the same validating setters that later input goes through.
            Ftsn = "";
            Ftun = "anonymous";
            Ftup = "ftp-user@mail.example";
            Ftfp = "";
            Fpop = NETWORK_FTP_PATH_OPTION_N.NETWORK_FTP_PATH_OPTION_OFF;
            Fttm = NETWORK_FTP_MODE_N.NETWORK_FTP_MODE_PASSIVE;
            Ftop = NETWORK_FTP_OPTION_N.NETWORK_FTP_OPTION_OFF;
            Ftsp = "21";
            Fpss = NETWORK_PROXY_SERVER_N.NETWORK_PROXY_SERVER_NO_USE;
            Fpsn = "0.0.0.0";
            Fpsp = "10021";
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <param name="source">コピー元</param>
        public FtfsBox(FtfsBox source)
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Ftfs;

            // Each value goes through its setter again, so the copy is subject to the same length
            // and port checks as any other assignment.
            Ftsn = source.Ftsn;
            Ftun = source.Ftun;
            Ftup = source.Ftup;
            Ftfp = source.Ftfp;
            Fpop = source.Fpop;
            Fttm = source.Fttm;
            Ftop = source.Ftop;
            Ftsp = source.Ftsp;
            Fpss = source.Fpss;
            Fpsn = source.Fpsn;
            Fpsp = source.Fpsp;
        }



        /// <summary>
        /// FTPモード
        /// </summary>
        public NETWORK_FTP_MODE_N Fttm
        {
            get { return (NETWORK_FTP_MODE_N)GetUInt32Data(ContainerID.kEdsDataID_Ftfs_fttm); }
            set { SetNewData(ContainerID.kEdsDataID_Ftfs_fttm, (uint)value); }
        }

        /// <summary>
        /// FTPオプション
        /// </summary>
        public NETWORK_FTP_OPTION_N Ftop
        {
            get { return (NETWORK_FTP_OPTION_N)GetUInt32Data(ContainerID.kEdsDataID_Ftfs_ftop); }
            set { SetNewData(ContainerID.kEdsDataID_Ftfs_ftop, (uint)value); }
        }

        /// <summary>
        /// FTPフォルダパス―オプション
        /// </summary>
        public NETWORK_FTP_PATH_OPTION_N Fpop
        {
            get { return (NETWORK_FTP_PATH_OPTION_N)GetUInt32Data(ContainerID.kEdsDataID_Ftfs_fpop); }
            set { SetNewData(ContainerID.kEdsDataID_Ftfs_fpop, (uint)value); }
        }

        /// <summary>
        /// FTPサーバー名
        /// </summary>
        public string Ftsn
        {
            get { return GetStringData(ContainerID.kEdsDataID_Ftfs_ftsn); }
            set
            {
                // A name that is too long is not stored. A message goes to the console and the
                // previously stored name stays in place, so the caller gets no exception and must
                // read the value back to know whether it was accepted.
                if (value.Length <= MAX_FTP_SERVER_NAME_SIZE)
                {
                    SetNewData(ContainerID.kEdsDataID_Ftfs_ftsn, value);
                }
                else
                {
                    System.Console.WriteLine("Error: Ftsn is over size!!");
                }
            }
        }

        /// <summary>
        /// FTPユーザー名
        /// </summary>
        public string Ftun
        {
            get { return GetStringData(ContainerID.kEdsDataID_Ftfs_ftun); }
            set { SetNewData(ContainerID.kEdsDataID_Ftfs_ftun, value); }
        }

        /// <summary>
        /// FTPユーザーパスワード
        /// </summary>
        public string Ftup
        {
            get { return GetStringData(ContainerID.kEdsDataID_Ftfs_ftup); }
            set { SetNewData(ContainerID.kEdsDataID_Ftfs_ftup, value); }
        }

        /// <summary>
        /// FTPフォルダパス
        /// </summary>
        public string Ftfp
        {
            get { return GetStringData(ContainerID.kEdsDataID_Ftfs_ftfp); }
            set { SetNewData(ContainerID.kEdsDataID_Ftfs_ftfp, value); }
        }

        /// <summary>
        /// FTPサーバポート番号
        /// </summary>
        public string Ftsp
        {
            // The stored number is formatted back as text, so the value read back is the decimal
            // form of the number that was parsed, not necessarily the exact string that was set.
            get { return GetUInt32Data(ContainerID.kEdsDataID_Ftfs_ftsp).ToString(); }
            set
            {
                try
                {
                    // When CheckPortNumberStr returns null, the port is stored as 0. Otherwise the
                    // text is parsed; for example, "21" is stored as 21 and reads back as "21". If
                    // anything in the try throws, the catch only logs the message, and the
                    // previous port is kept.
                    if (NetworkCommonUtil.CheckPortNumberStr(value) is not null)
                    {
                        SetNewData(ContainerID.kEdsDataID_Ftfs_ftsp, uint.Parse(value));
                    }
                    else
                    {
                        SetNewData(ContainerID.kEdsDataID_Ftfs_ftsp, 0u);
                    }
                }
                catch (System.Exception e)
                {
                    System.Console.WriteLine("Error: exception \n" + e.Message);
                }
            }
        }
        /// <summary>
        /// FTPプロキシサーバー
        /// </summary>
        public NETWORK_PROXY_SERVER_N Fpss
        {
            get { return (NETWORK_PROXY_SERVER_N)GetUInt32Data(ContainerID.kEdsDataID_Ftfs_fpss); }
            set { SetNewData(ContainerID.kEdsDataID_Ftfs_fpss, (uint)value); }
        }

        /// <summary>
        /// FTPプロキシサーバー名
        /// </summary>
        public string Fpsn
        {
            get { return GetStringData(ContainerID.kEdsDataID_Ftfs_fpsn); }
            set { SetNewData(ContainerID.kEdsDataID_Ftfs_fpsn, value); }
        }

        /// <summary>
        /// FTPプロキシサーバーポート番号
        /// </summary>
        public string Fpsp
        {
            get { return GetUInt32Data(ContainerID.kEdsDataID_Ftfs_fpsp).ToString(); }
            set
            {
                try
                {
                    // The rules are the same as for Ftsp: a rejected string stores 0, while an
                    // exception is logged and leaves the previous proxy port unchanged.
                    if (NetworkCommonUtil.CheckPortNumberStr(value) is not null)
                    {
                        SetNewData(ContainerID.kEdsDataID_Ftfs_fpsp, uint.Parse(value));
                    }
                    else
                    {
                        SetNewData(ContainerID.kEdsDataID_Ftfs_fpsp, 0u);
                    }
                }
                catch (System.Exception e)
                {
                    System.Console.WriteLine("Error: exception \n" + e.Message);
                }
            }
        }

        /// <summary>
        /// ネット接続機能の設定を文章構成したプロパティ
        /// </summary>
        public override string Description
        {
            get
            {
                var descriptionTupleList = new List<(string key, string? value)>();

                descriptionTupleList.Add(("--- FtfsBox Description ---", null));
                descriptionTupleList.Add(("FTPサーバー名", Ftsn));
                descriptionTupleList.Add(("FTPユーザー名", Ftun));
                // The password itself never appears in the listing. Any non-empty password shows
                // the same fixed run of asterisks, so its length is not revealed, and an empty or
                // null password shows as empty.
                descriptionTupleList.Add(("FTPユーザーパスワード", string.IsNullOrEmpty(Ftup) ? "" : "***********"));
                descriptionTupleList.Add(("FTPフォルダパス", Ftfp));
                // The enum fields go through their display-string helpers here, while the names
                // and ports are shown as their stored text.
                descriptionTupleList.Add(("FTPフォルダパスオプション", PathOption.PathOptionString(this.Fpop)));
                descriptionTupleList.Add(("FTP転送モード", PassiveMode.PassiveModeString(this.Fttm)));
                descriptionTupleList.Add(("FTPオプション", FtpOption.FtpOptionString(this.Ftop)));
                descriptionTupleList.Add(("FTPサーバポート番号", Ftsp));
                descriptionTupleList.Add(("FTPプロキシサーバー設定", ProxyOption.ProxyOptionString(Fpss)));
                descriptionTupleList.Add(("FTPプロキシサーバー名", Fpsn));
                descriptionTupleList.Add(("FTPプロキシサーバーポート番号", Fpsp));


                return ToString(descriptionTupleList);
            }
        }

        public string GetDescriptionTag(NETWORK_FTPS_MODE_N ftpMode)
        {
            StringBuilder sb = new StringBuilder();
            List<string> tagList = new List<string>();

            // These five labels are shown in every mode and must match, in order, the first five
            // values in GetDescriptionData; the directory structure label pairs with the path
            // option value.
            tagList.Add(Resources.Box_Label_Ftsn);
            tagList.Add(Resources.Box_Label_Ftsp);
            tagList.Add(Resources.Box_Label_Ftfp);
            tagList.Add(Resources.Box_Label_Ftop);
            tagList.Add(Resources.Box_Label_FTP_Directory_Structure);

            // In FTP mode the login and transfer mode are shown, and the proxy name and port
            // appear only while the proxy is on.
            if (ftpMode is NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTP)
            {
                tagList.Add(Resources.Box_Label_Ftun);
                tagList.Add(Resources.Box_Label_Ftup);
                tagList.Add(Resources.Box_Label_Fttm);
                tagList.Add(Resources.Box_Label_Fpss);
                if (Fpss is NETWORK_PROXY_SERVER_N.NETWORK_PROXY_SERVER_USE)
                {
                    tagList.Add(Resources.Box_Label_Fpsn);
                    tagList.Add(Resources.Box_Label_Fpsp);
                }

            }
            // FTPS mode shows the login and transfer mode but no proxy rows.
            if (ftpMode is NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS)
            {
                tagList.Add(Resources.Box_Label_Ftun);
                tagList.Add(Resources.Box_Label_Ftup);
                tagList.Add(Resources.Box_Label_Fttm);
            }

            // Row counts: FTP with the proxy in use gives 11 labels, FTP without the proxy gives
            // 9, FTPS gives 8, and any other mode gives only the five common labels.
            sb.Append(CommonDescriptionUtil.ConvertTagString(tagList, 3));

            return sb.ToString();
        }

        public string GetDescriptionData(NETWORK_FTPS_MODE_N ftpMode)
        {
            var sb = new StringBuilder();
            List<string> dataList = new List<string>();

            // Entries are added in the same order and under the same conditions as in
            // GetDescriptionTag, so each value lines up with its label. Changing one method
            // without the other shifts every later row.
            dataList.Add(this.Ftsn);
            dataList.Add(this.Ftsp);
            dataList.Add(this.Ftfp);
            dataList.Add(FtpOption.FtpOptionString(this.Ftop));
            dataList.Add(PathOption.PathOptionString(this.Fpop));

            if (ftpMode is NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTP)
            {
                dataList.Add(this.Ftun);
                // The mask is replaced by an empty string when no password is set, matching how
                // Description treats an empty password.
                string ups = "***********";
                if (this.Ftup == null || this.Ftup == "")
                {
                    ups = "";
                }
                dataList.Add(ups);
                dataList.Add(PassiveMode.PassiveModeString(this.Fttm));
                dataList.Add(ProxyOption.ProxyOptionString(Fpss));
                // The proxy name and port are added only when the proxy is in use, which mirrors
                // the label list.
                if (Fpss is NETWORK_PROXY_SERVER_N.NETWORK_PROXY_SERVER_USE)
                {
                    dataList.Add(this.Fpsn);
                    dataList.Add(this.Fpsp);
                }
            }
            // In FTPS mode, the user name, the masked password and the transfer mode are added
            // with no proxy values, giving eight values in total.
            if (ftpMode is NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS)
            {
                dataList.Add(this.Ftun);
                string sftpup = "***********";
                if (this.Ftup == null || this.Ftup == "")
                {
                    sftpup = "";
                }
                dataList.Add(sftpup);
                dataList.Add(PassiveMode.PassiveModeString(this.Fttm));
            }


            sb.Append(CommonDescriptionUtil.ConvertDataString(dataList));

            return sb.ToString();

        }

        public static bool IsMatchBox(FtfsBox box1, FtfsBox box2)
        {
            // All eleven settings are compared in order, and the method returns false at the first
            // difference. The password is compared as stored text, and the ports are compared as
            // the formatted numbers that their getters return.
            if (box1.Ftsn != box2.Ftsn)
            {
                return false;
            }
            else if (box1.Ftun != box2.Ftun)
            {
                return false;
            }
            else if (box1.Ftup != box2.Ftup)
            {
                return false;
            }
            else if (box1.Ftfp != box2.Ftfp)
            {
                return false;
            }
            else if (box1.Fpop != box2.Fpop)
            {
                return false;
            }
            else if (box1.Fttm != box2.Fttm)
            {
                return false;
            }
            else if (box1.Ftop != box2.Ftop)
            {
                return false;
            }
            else if (box1.Ftsp != box2.Ftsp)
            {
                return false;
            }
            else if (box1.Fpss != box2.Fpss)
            {
                return false;
            }
            else if (box1.Fpsn != box2.Fpsn)
            {
                return false;
            }
            else if (box1.Fpsp != box2.Fpsp)
            {
                return false;
            }

            return true;
        }

    }
}
