/*
 * Root box of a NIF settings container, built on AbsBox. It holds a Head child and a Data child,
 * each stored under a container ID, and converts between those boxes and a raw byte array.
 * Deserialize(byte[]) keeps the bytes, wraps them in a native container through the NIFParseWrap
 * calls, lets the base class fill the children and then releases the container. SerializedData
 * goes the other way through the base Serialize. Name and the description properties read through
 * Data and its Nset box, and isValid decides whether descriptions show content or the invalid-data
 * message.
 */
using DotnetEdsNIFParse;
using System;
using System.Text;
using static DotnetEdsNIFParse.NIFParseWrap;


namespace ENST
{
    [Serializable]
    public class NifData : AbsBox
    {
        /// <summary>
        /// Holds the last bytes given to Deserialize, or the last good serialization.
        /// SerializedData falls back to these bytes.
        /// </summary>
        byte[] rawdata;

        protected override string boxType
        {
            get { return "ROOT"; }
        }

        /// <summary>
        /// A new root is valid and has an empty head, but Data stays null until it is assigned or
        /// parsed.
        /// </summary>
        public NifData()
        {
            isValid = true;
            HeadBox head = new HeadBox();
            this.Head = head;

        }

        //ローカル変数としてフィールドのデータを用いて、AbstructBox内のDeserializeメソッドを呼出し呼び出すことで、フィールドへのデータセットを可能にする
        ErrorCode Deserialize()
        {
            // Initialization runs on every parse. Its code is overwritten by the next call, so
            // only the container creation result decides whether parsing goes on.
            ErrorCode err_code = EdsCfpInitialize();
            IntPtr pNifContainer;
            err_code = EdsCfpCreateRefFromUserBuffer(rawdata, out pNifContainer);
            string sErr = NIFParseUtil.ErrorToString(err_code);
            string sErrdt = NIFParseUtil.ErrorDetailToString(err_code);
            if (err_code == ErrorCode.EDS_ERR_OK)
            {

                // The base class reads the Head and Data children out of the native container into
                // this object.
                err_code = base.Deserialize(pNifContainer);

                // Records whether the base deserialization succeeded. The container is then
                // released in either case.
                isValid = err_code == 0;
                err_code = EdsCfpRelease(pNifContainer);
                pNifContainer = IntPtr.Zero;
            }

            return err_code;

        }

        //最初にrawdataにnifファイルのbyte配列をセットして、Deserializeメソッドを呼出し、デシリアライズする
        public ErrorCode Deserialize(byte[] inRawdata)
        {
            ErrorCode err_code = ErrorCode.EDS_ERR_OK;
            this.rawdata = inRawdata;
            err_code = Deserialize();

            return err_code;

        }

        /// <summary>
        /// Serializes again on every read. If serialization fails or the data is invalid, the
        /// previous rawdata is returned instead, which is null for a root that was never parsed.
        /// </summary>
        public byte[] SerializedData
        {
            get
            {
                byte[] data;
                ErrorCode err_code = Serialize(out data);
                if (err_code == ErrorCode.EDS_ERR_OK && this.isValid)
                {
                    rawdata = data;
                }

                return rawdata;
            }
        }

        public HeadBox Head
        {
            get
            {
                return (HeadBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Head, typeof(HeadBox));
            }
            set
            {
                SetNewData(ContainerID.kEdsContainerID_Root_Head, value);
            }
        }

        public DataBox Data
        {
            get
            {
                return (DataBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data, typeof(DataBox));
            }
            set
            {
                SetNewData(ContainerID.kEdsContainerID_Root_Data, value);
            }
        }


        /// <summary>
        /// The getter gives null when Data or Nset is missing. The setter creates a missing DataBox
        /// and NsetBox first, so setting a name always succeeds.
        /// </summary>
        public string Name
        {
            get
            {
                DataBox data = Data;
                if (data != null && data.Nset != null)
                {
                    return data.Nset.Snme;
                }

                return null;
            }
            set
            {
                if (Data == null)
                {
                    DataBox data = new DataBox();
                    Data = data;
                }

                NsetBox nset = Data.Nset;
                if (nset == null)
                {
                    nset = new NsetBox();
                    Data.Nset = nset;
                }

                Data.Nset.Snme = value;
            }
        }
        //UI表示に適しているようにUTF16への変換を行いUI側に表示するための変数
        public string Name_forDisp
        {
            // Returns an empty string rather than null when there is no name, so it can be shown
            // directly.
            get
            {
                DataBox data = Data;
                if (data != null && data.Nset != null)
                {
                    return data.Nset.Snme_ForDisp;
                }
                return "";
            }
        }

        /// <summary>
        /// The head description comes first, then the data description. Invalid data shows only the
        /// invalid-data message and a newline.
        /// </summary>
        public string Description
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (isValid)
                {
                    HeadBox head = (HeadBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Head, typeof(HeadBox));
                    if (head != null)
                    {
                        sb.Append(head.Description);
                    }

                    DataBox elem = (DataBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data, typeof(DataBox));
                    if (elem != null)
                    {
                        sb.Append(elem.Description);
                    }
                }
                else
                {
                    sb.Append(Resources.COMMON_Msg_Data_Invalid);
                    sb.Append("\n");
                }

                return sb.ToString();
            }

        }
        /// <summary>
        /// Uses only the Data box; the head is not included.
        /// </summary>
        public string DescriptionTag
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (isValid)
                {
                    if (Data != null)
                    {
                        sb.Append(Data.DescriptionTag);
                    }

                }
                else
                {
                    sb.Append(Resources.COMMON_Msg_Data_Invalid);
                    sb.Append("\n");
                }

                return sb.ToString();
            }
        }

        public string DescriptionData
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                if (isValid)
                {
                    if (Data != null)
                    {
                        sb.Append(Data.DescriptionData);
                    }

                }
                else
                {
                    sb.Append(Resources.COMMON_Msg_Data_Invalid);
                    sb.Append("\n");
                }

                return sb.ToString();
            }
        }


        //UI側に適切なデータを見せるためにUTF16に変換する処理
        public void PrepareDataBox()
        {
            // Does nothing when no Data box exists yet.
            DataBox dataBox = (DataBox)GetDeserializedData(ContainerID.kEdsContainerID_Root_Data, typeof(DataBox));
            if (dataBox != null) { dataBox.PrepareNsetBox(); }
        }



    }
}
