/*
 * Holds the network "ACTS" function setting and the communication-mode settings under it, with
 * every value kept in the AbsBox data store under a ContainerID key. ActsBox stores the setting
 * name and communication mode, and ActsModeContainer holds the mode-specific sub-boxes: FTP
 * transfer boxes for FTST, one PC box for PCST, and two boxes for SPST. The mode must be set
 * before an ActsModeContainer is built, because that container picks its box type and its default
 * or copied sub-boxes from the mode it is given. Each Description, DescriptionTag and
 * DescriptionData getter asks the current mode container for its own text and appends it.
 * DescriptionTag and DescriptionData emit labels and values in the same order, so the two strings
 * line up item by item.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static DotnetEdsNIFParse.NIFParseWrap;
namespace ENST
{
    /// <summary>
    /// Container ID:0009=ACTS
    /// </summary>
    [Serializable()]
    public class ActsBox : AbsBox
    {
        // テンプレートバージョン番号
        /// <summary>基本設定ファイルバージョン番号</summary>
        public static int VERSION_ACTSBOX = 1;
        /// <summary>
        /// The field initializer reads the public static VERSION_ACTSBOX when each instance is
        /// created, so changing that static later has no effect on boxes that already exist.
        /// </summary>
        private int _version = VERSION_ACTSBOX;

        /// <summary>
        /// A new Guid is made for each instance and is not kept in the base data store. The copy
        /// constructor replaces it with the source's Id, so a copy shares its source's identity.
        /// </summary>
        private Guid _id = System.Guid.NewGuid();

        /// <summary>
        /// This is a plain field and is never written to the base data store. The Anme setter and
        /// Anme_ForDisp keep it in step with the stored name, and an empty name becomes a
        /// parenthesised "no name" placeholder taken from the resources.
        /// </summary>
        public string AnmeSubName = "";// 表示用に終端スペースも含めて表示するため


        /// <summary>
        /// This is the four-character box type tag that the base class reports for this container.
        /// </summary>
        protected override string boxType { get { return "ACTS"; } }


        public int Version { get { return _version; } set { _version = value; } }

        public Guid Id { get { return _id; } set { _id = value; } }
        public string Anme
        {
            // This returns the raw stored name, not AnmeSubName, so an empty name reads back as
            // empty rather than as the placeholder.
            get { return base.GetStringData(ContainerID.kEdsDataID_Acts_anme); }

            set
            {
                // A null value is ignored completely: neither the stored name nor AnmeSubName
                // changes.
                if (value == null)
                    return;

                // An empty name is still stored as empty on the next line; only the display copy
                // gets the placeholder.
                if (value.Equals(""))
                {
                    AnmeSubName = "(" + ENST.Resources.COMMON_Picker_Setting_NoName + ")";
                }
                else
                {
                    AnmeSubName = value;
                }
                base.SetNewData(ContainerID.kEdsDataID_Acts_anme, value);
            }
        }
        public string Anme_ForDisp
        {
            // The display text is the name followed by the mode text in brackets. For example,
            // name "Cam1" in FTP mode gives "Cam1 [" + ModeString(FTP) + "]". The getter also
            // fills in the placeholder when AnmeSubName is empty, for example on a box whose Anme
            // was never assigned.
            get
            {

                if (AnmeSubName.Equals(""))
                {
                    AnmeSubName = "(" + ENST.Resources.COMMON_Picker_Setting_NoName + ")";
                }
               return AnmeSubName + " [" + NetworkCommunication.ModeString(Mode) + "]"; ;

            }
        }

        public NETWORK_COMMUNICATION_MODE_N Mode
        {
            // The mode is kept as a UInt32 in the store and cast back to the enum on each read.
            get { return (NETWORK_COMMUNICATION_MODE_N)base.GetUInt32Data(ContainerID.kEdsDataID_Acts_mode); }
            set { base.SetNewData(ContainerID.kEdsDataID_Acts_mode, (UInt32)value); }
        }

        public ActsBox()
        {
            // Every ActsBox uses the same fixed container ID, whichever constructor builds it.
            this.containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts;

            //デフォルト値
            {
                // Mode is written first because the next line builds the mode container from the
                // Mode property. The default is FTP, which gives an FTST container with Ftpm set
                // to FTP and three freshly made transfer boxes.
                Mode = NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP;
                ActsModeContainer newActs = new ActsModeContainer(Mode);
                // The same container object is passed under both the Mode ID and the Ftst ID.
                // CurrentActsModeContainer reads back only the Mode ID.
                base.SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Mode, newActs);
                base.SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst, newActs);
            }
        }
        public ActsBox(ActsBox source)
        {
            this.containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts;

            // Only the Id is copied straight into the field. The name and mode go through their
            // setters, so AnmeSubName is refreshed as well.
            this._id = source.Id;
            this.Anme = source.Anme;
            // Mode must be assigned before the mode container is copied, because the copy
            // constructor branches on the mode it is given. The source's mode container is read on
            // the next line and must not be null, because its containerId and sub-boxes are read
            // during the copy.
            this.Mode = source.Mode;

            ActsModeContainer newActs = new ActsModeContainer(Mode, source.CurrentActsModeContainer);
            base.SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Mode, newActs);
            base.SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst, newActs);
        }
        override public string Description
        {
            get
            {
                List<ValueTuple<string, string>> list = new List<ValueTuple<string, string>>();
                // This reads the raw stored name directly, so an empty name shows as an empty
                // value here and not as the placeholder.
                list.Add(new ValueTuple<string, string>("機能設定名", GetStringData(ContainerID.kEdsDataID_Acts_anme)));
                list.Add(new ValueTuple<string, string>("通信モード", NetworkCommunication.ModeString(Mode)));

                // The container is deserialized again on each read, and its text is added as a
                // single label-only row when it exists.
                if (CurrentActsModeContainer != null)
                {
                    list.Add(new ValueTuple<string, string>(CurrentActsModeContainer.Description, null));
                }

                return ToString(list);
            }
        }
        /// <summary>
        /// This builds two labels, name and mode, followed by the mode container's own labels. It
        /// must emit them in the same order that DescriptionData emits its values.
        /// </summary>
        public string DescriptionTag
        {
            get
            {
                StringBuilder cTagBuilder = new StringBuilder();
                List<string> tagList = new List<string>();

                tagList.Add(ENST.Resources.Box_Label_Anme);
                tagList.Add(ENST.Resources.Box_Label_Mode);

                cTagBuilder.Append(CommonDescriptionUtil.ConvertTagString(tagList, 1));

                if (CurrentActsModeContainer != null)
                {
                    cTagBuilder.Append(CurrentActsModeContainer.DescriptionTag);
                }

                return cTagBuilder.ToString();
            }
        }
        public string DescriptionData
        {
            get
            {
                StringBuilder cDataBuilder = new StringBuilder();
                List<string> dataList = new List<string>();

                // This uses Anme, not Anme_ForDisp, so the value list carries the stored name
                // without the placeholder or the mode suffix.
                dataList.Add(Anme);
                dataList.Add(NetworkCommunication.ModeString(Mode));

                cDataBuilder.Append(CommonDescriptionUtil.ConvertDataString(dataList));

                if (CurrentActsModeContainer != null)
                {
                    cDataBuilder.Append(CurrentActsModeContainer.DescriptionData);
                }

                return cDataBuilder.ToString();
            }
        }

        public ActsModeContainer CurrentActsModeContainer
        {
            // The getter deserializes a fresh object from the Mode ID on each call. The setter
            // writes only the Mode ID and leaves the Ftst entry that the constructors also fill
            // untouched.
            get { return (ActsModeContainer)base.GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Mode, typeof(ActsModeContainer)); }
            set { base.SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Mode, value); }
        }
        public ContainerID SubContainerId
        {
            get
            {
                // This maps the communication mode to the sub-container ID for that mode: FTP
                // gives Ftst, PTP_PC gives Pcst and PTP_MOBILE gives Spst. Browser-remote mode,
                // and any mode not listed, leaves kEdsContainerID_Uknown.
                ContainerID ret = ContainerID.kEdsContainerID_Uknown;
                switch (Mode)
                {
                    case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP:
                        ret = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst;
                        break;
                    case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_BROWSERREMOTE:
                        ret = ContainerID.kEdsContainerID_Uknown;
                        break;
                    case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_PC:
                        ret = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Pcst;
                        break;
                    case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_MOBILE:
                        ret = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst;
                        break;
                }

                return ret;
            }
        }

        public static Boolean IsMatchBox(ActsBox box1, ActsBox box2)
        {
            // Two boxes count as matching when their DescriptionData strings are equal. This means
            // Id and AnmeSubName are ignored, and in FTP mode only the transfer box chosen by Ftpm
            // is compared. For example, two FTP/FTPS boxes that differ only in their SFTP settings
            // still match.
            string desc1 = box1.DescriptionData;
            string desc2 = box2.DescriptionData;
            bool ret = false;
            if (desc1 == desc2)
            {
                ret = true;
            }

            return ret;
        }
    }

    /// <summary>
    /// Container ID:0010,0011=各モードごとのFTSTかSPST
    /// </summary>
    [Serializable()]
    public class ActsModeContainer : AbsBox
    {
        /// <summary>
        /// This type tag decides which branch every Description getter takes: "FTST", "PCST",
        /// "SPST" or "BROWSER_REMOTE".
        /// </summary>
        private string _boxtype;

        /// <summary>
        /// This constructor sets neither the container ID nor _boxtype; the BoxType setter can
        /// assign the tag afterwards.
        /// </summary>
        public ActsModeContainer()
        {
        }
        public ActsModeContainer(NETWORK_COMMUNICATION_MODE_N mode)
        {
            // This fills in defaults for one mode. The tag and sub-boxes follow the mode, while
            // the container ID is always the Acts_Mode ID.
            this.containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Mode;

            switch (mode)
            {
                case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP:
                    _boxtype = "FTST";

                    // In FTP mode the FTP-mode value starts at plain FTP, and all three transfer
                    // boxes are created up front, whatever that value is.
                    Ftpm = NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTP;
                    Ftfs = new FtfsBox();
                    Fsfs = new FsfsBox();
                    Sffs = new SffsBox();
                    break;
                case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_PC:
                    _boxtype = "PCST";

                    Pchi = new PchiBox();
                    break;
                case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_MOBILE:
                    _boxtype = "SPST";

                    Smhi = new SmhiBox();
                    Simg = new SimgBox();
                    break;
                case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_BROWSERREMOTE:
                    // In browser-remote mode only the tag is set; there are no sub-boxes to
                    // create.
                    _boxtype = "BROWSER_REMOTE";
                    break;
            }
        }
        public ActsModeContainer(NETWORK_COMMUNICATION_MODE_N mode, ActsModeContainer source)
        {
            // The container ID is taken from the source rather than fixed, so the copy keeps
            // whatever ID the source was stored under.
            this.containerId = source.containerId;
            switch (mode)
            {
                case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP:
                    _boxtype = "FTST";
                    // Each sub-box is copied through its own copy constructor from the source's
                    // deserialized sub-box. The source therefore needs the sub-boxes that belong
                    // to the mode being copied.
                    Ftpm = source.Ftpm;
                    Ftfs = new FtfsBox(source.Ftfs);
                    Fsfs = new FsfsBox(source.Fsfs);
                    Sffs = new SffsBox(source.Sffs);
                    break;
                case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_PC:
                    _boxtype = "PCST";

                    Pchi = new PchiBox(source.Pchi);
                    break;
                case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_MOBILE:
                    _boxtype = "SPST";

                    Smhi = new SmhiBox(source.Smhi);
                    Simg = new SimgBox(source.Simg);
                    break;
                case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_BROWSERREMOTE:
                    _boxtype = "BROWSER_REMOTE";
                    break;
            }
        }

        protected override string boxType { get { return _boxtype; } }
        /// <summary>
        /// This is a public read-write view of the same tag that boxType reports, so assigning it
        /// changes which Description branch runs.
        /// </summary>
        public string BoxType { get { return _boxtype; } set { _boxtype = value; } }

        // ==================================================================
        // FTP用 パブリックメンバー
        // ==================================================================
        public NETWORK_FTPS_MODE_N Ftpm
        {
            // The FTP-mode value is stored as a UInt32 under an Ftst data ID and cast back to the
            // enum on read.
            get { return (NETWORK_FTPS_MODE_N)base.GetUInt32Data(ContainerID.kEdsDataID_Ftst_ftpm); }
            set { base.SetNewData(ContainerID.kEdsDataID_Ftst_ftpm, (UInt32)value); }
        }
        public FtfsBox Ftfs
        {
            get
            {
                // Each read deserializes a new object from the store, so changes made to the
                // returned box are not saved unless it is assigned back through the setter.
                FtfsBox box = (FtfsBox)base.GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Ftfs, typeof(FtfsBox));
                return box;
            }
            set
            {
                base.SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Ftfs, value);
            }
        }
        public FsfsBox Fsfs
        {
            get
            {
                FsfsBox box = (FsfsBox)base.GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Fsfs, typeof(FsfsBox));
                return box;
            }
            set
            {
                base.SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Fsfs, value);
            }
        }
        public SffsBox Sffs
        {
            get
            {
                SffsBox box = (SffsBox)base.GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Sffs, typeof(SffsBox));
                return box;
            }
            set
            {
                base.SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Sffs, value);
            }
        }

        // ==================================================================
        // PC HDBaseT Extenderパブリックメンバー
        // ==================================================================
        public PchiBox Pchi
        {
            get
            {
                // Like the FTP boxes, this returns a freshly deserialized copy each time; assign
                // it back through the setter to store any change.
                PchiBox box = (PchiBox)base.GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Pcst_Pchi, typeof(PchiBox));
                return box;
            }
            set
            {
                base.SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Pcst_Pchi, value);
            }
        }

        // ==================================================================
        // SoC HDBaseT パブリックメンバー
        // ==================================================================
        public SmhiBox Smhi
        {
            get
            {
                // This is read from the Spst_Smhi ID and is filled only by the PTP_MOBILE
                // constructor branches.
                SmhiBox box = (SmhiBox)base.GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Smhi, typeof(SmhiBox));
                return box;
            }
            set
            {
                base.SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Smhi, value);
            }
        }
        public SimgBox Simg
        {
            get
            {
                SimgBox box = (SimgBox)base.GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Simg, typeof(SimgBox));
                return box;
            }
            set
            {
                base.SetNewData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Simg, value);
            }
        }

        override public string Description
        {
            get
            {
                List<ValueTuple<string, string>> list = new List<ValueTuple<string, string>>();

                // Unlike DescriptionTag and DescriptionData, this FTST branch lists every transfer
                // box that exists, whatever the Ftpm value.
                if (boxType.Equals("FTST"))
                {
                    list.Add(new ValueTuple<string, string>("------- FTP設定 --------", null));
                    list.Add(new ValueTuple<string, string>("FTPモード", FtpMode.FtpsModeString(Ftpm)));

                    FtfsBox ftfsbox =
                        (FtfsBox)base.GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Ftfs, typeof(FtfsBox));
                    if (ftfsbox != null)
                    {
                        list.Add(new ValueTuple<string, string>("----------", null));
                        list.Add(new ValueTuple<string, string>("FTP転送設定", null));
                        list.Add(new ValueTuple<string, string>(ftfsbox.Description, null));
                        list.Add(new ValueTuple<string, string>("----------", null));
                    }

                    FsfsBox fsfsbox =
                        (FsfsBox)base.GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Fsfs, typeof(FsfsBox));
                    if (fsfsbox != null)
                    {
                        list.Add(new ValueTuple<string, string>("----------", null));
                        list.Add(new ValueTuple<string, string>("FTPS転送設定", null));
                        list.Add(new ValueTuple<string, string>(fsfsbox.Description, null));
                        list.Add(new ValueTuple<string, string>("----------", null));
                    }

                    SffsBox sffsbox =
                        (SffsBox)base.GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Sffs, typeof(SffsBox));
                    if (sffsbox != null)
                    {
                        list.Add(new ValueTuple<string, string>("----------", null));
                        list.Add(new ValueTuple<string, string>("SFTP転送設定", null));
                        list.Add(new ValueTuple<string, string>(sffsbox.Description, null));
                        list.Add(new ValueTuple<string, string>("----------", null));
                    }
                }
                else if (boxType.Equals("BROWSER_REMOTE"))
                {
                    // Browser-remote mode produces only a heading row. PCST and SPST match no
                    // branch here, so their Description is built from an empty list.
                    list.Add(new ValueTuple<string, string>("------- ブラウザリモート設定 --------", null));
                }

                return ToString(list);

            }

        }
        public string DescriptionTag
        {
            get
            {
                StringBuilder cTagBuilder = new StringBuilder();
                List<string> tagList = new List<string>();
                // This covers FTST, SPST and PCST; browser-remote mode adds no labels at all.
                if (boxType.Equals("FTST"))
                {
                    //+++++++++++++++++++++++++++++++
                    // FTPモード : ____
                    //+++++++++++++++++++++++++++++++
                    tagList.Add(ENST.Resources.Box_Label_Ftpm);
                    cTagBuilder.Append(CommonDescriptionUtil.ConvertTagString(tagList, 1));

                    FtfsBox ftfsBox =
                        (FtfsBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Ftfs, typeof(FtfsBox));
                    if (ftfsBox != null)
                    {
                        // The FTP transfer box gets the current Ftpm value, so its own labels can
                        // change with the FTP mode.
                        cTagBuilder.Append(ftfsBox.GetDescriptionTag(Ftpm));
                    }
                    // Only the box for the selected secure mode adds labels: FTPS adds the FTPS
                    // box and SFTP adds the SFTP box, while plain FTP adds only the FTP box
                    // labels.
                    if (Ftpm == NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS)
                    {
                        FsfsBox fsfsBox =
                            (FsfsBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Fsfs, typeof(FsfsBox));
                        if (fsfsBox != null)
                        {
                            cTagBuilder.Append(fsfsBox.DescriptionTag);
                        }
                    }
                    if (Ftpm == NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_SFTP)
                    {
                        SffsBox sffsBox =
                            (SffsBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Sffs, typeof(SffsBox));
                        if (sffsBox != null)
                        {
                            cTagBuilder.Append(sffsBox.DescriptionTag);
                        }
                    }
                }else if (boxType.Equals("BROWSER_REMOTE")){

                }else if (boxType.Equals("SPST"))
                {
                    // SPST labels come from the Smhi box followed by the Simg box; either is
                    // skipped when missing.
                    SmhiBox smhiBox =
                        (SmhiBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Smhi, typeof(SmhiBox));
                    if (smhiBox != null)
                    {
                        cTagBuilder.Append(smhiBox.DescriptionTag);
                    }
                    SimgBox simgBox =
                        (SimgBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Simg, typeof(SimgBox));
                    if (simgBox != null)
                    {
                        cTagBuilder.Append(simgBox.DescriptionTag);
                    }

                }
                else if (boxType.Equals("PCST"))
                {
                    // PCST labels come only from the Pchi box.
                    PchiBox pchiBox =
                        (PchiBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Pcst_Pchi, typeof(PchiBox));
                    if (pchiBox != null)
                    {
                        cTagBuilder.Append(pchiBox.DescriptionTag);
                    }
                }

                return cTagBuilder.ToString();
            }
        }
        public string DescriptionData
        {
            get
            {
                StringBuilder cDataBuilder = new StringBuilder();
                List<string> dataList = new List<string>();

                // This mirrors DescriptionTag branch for branch, so each value lines up with its
                // label.
                if (boxType.Equals("FTST"))
                {
                    //+++++++++++++++++++++++++++++++
                    // FTPモード : ____
                    //+++++++++++++++++++++++++++++++
                    dataList.Add(FtpMode.FtpsModeString(Ftpm));
                    cDataBuilder.Append(CommonDescriptionUtil.ConvertDataString(dataList));

                    FtfsBox ftfsBox =
                        (FtfsBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Ftfs, typeof(FtfsBox));
                    if (ftfsBox != null)
                    {
                        // The same Ftpm value is passed to the FTP box here as in DescriptionTag,
                        // so that box emits a matching set of labels and values.
                        cDataBuilder.Append(ftfsBox.GetDescriptionData(Ftpm));
                    }
                    if (Ftpm == NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS)
                    {
                        FsfsBox fsfsBox =
                            (FsfsBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Fsfs, typeof(FsfsBox));
                        if (fsfsBox != null)
                        {
                            cDataBuilder.Append(fsfsBox.DescriptionData);
                        }
                    }
                    if (Ftpm == NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_SFTP)
                    {
                        SffsBox sffsBox =
                            (SffsBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Ftst_Sffs, typeof(SffsBox));
                        if (sffsBox != null)
                        {
                            cDataBuilder.Append(sffsBox.DescriptionData);
                        }
                    }
                }
                else if (boxType.Equals("BROWSER_REMOTE"))
                {

                }else if (boxType.Equals("SPST"))
                {
                    SmhiBox smhiBox =
                        (SmhiBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Smhi, typeof(SmhiBox));
                    if (smhiBox != null)
                    {
                        cDataBuilder.Append(smhiBox.DescriptionData);
                    }
                    SimgBox simgBox =
                        (SimgBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Simg, typeof(SimgBox));
                    if (simgBox != null)
                    {
                        cDataBuilder.Append(simgBox.DescriptionData);
                    }

                }
                else if (boxType.Equals("PCST"))
                {
                    PchiBox pchiBox =
                        (PchiBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Pcst_Pchi, typeof(PchiBox));
                    if (pchiBox != null)
                    {
                        cDataBuilder.Append(pchiBox.DescriptionData);
                    }

                }
                // For a browser-remote container this returns an empty string, which is what
                // ActsBox.IsMatchBox compares on for that mode.
                return cDataBuilder.ToString();
            }
        }

    }
}
