/*
 * Holds one NIF settings record: a NifData deserialized from NIF bytes, plus where it came from
 * (file, camera or memory), whether its file path still holds, whether it parsed, and whether any
 * communication entry uses a mode other than FTP. The byte constructors set the location and run
 * CheckReadOnlyData only after a successful parse, so a failed parse leaves isValidData false.
 * SaveToFile writes a fixed 24-byte header followed by the serialized bytes, and records the path
 * for ResaveFile and Description. The description properties combine a location label with text
 * from NifData and depend on the global setting store.
 */
using DotnetEdsNIFParse;
using System.Text;
using System.Xml.Serialization;
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST
{
    [Serializable]
    public class SettingData : IStoreData
    {

        //デリザライズによってフィールドを作成するための変数がNIFファイルのbytecode配列格納されているデータ
        NifData data;
        //ファイルパス
        private string path;
        //データの位置を指定（File,カメラ,メモリ）
        DataLocation location;
        // パスが有効か
        private bool isValidPath;
        // データが有効か
        //NIFが破損しているか。破損していれば、データとして使用できないのでfalse。
        public bool isValidData = false;
        /// <summary>
        /// Set by CheckReadOnlyData when at least one ActsBox entry's mode is not FTP; false for an
        /// empty list and for the default constructor.
        /// </summary>
        public bool isNotFtpData = false;

        /// <summary>
        /// Copied from the static VERSION_SETTING_DATA when the instance is created; changing the
        /// static later does not touch existing instances.
        /// </summary>
        private int version = VERSION_SETTING_DATA;
        public static int VERSION_SETTING_DATA = 1;

        //ID
        Guid id = Guid.NewGuid();


        public enum DataLocation
        {
            /// <summary>
            /// Unknown is the enum default, so location stays Unknown when a byte constructor fails
            /// to parse.
            /// </summary>
            Unknown = 0,
            File = 1,
            Memory = 2,
            Camera = 3
        }

        // 内部で保持しているデータファイルのemptyコンストラクタ
        //デフォルトコンストラクタ
        public SettingData()
        {
            // An empty record counts as valid and lives only in memory, with no path.
            this.data = new NifData();
            this.location = DataLocation.Memory;
            this.isValidData = true;
        }

        // 内部で保持しているデータファイルのコンストラクタ
        // inDataは、NIFのバイナリコード
        public SettingData(byte[] inData, string inPath)
        {
            this.data = new NifData();
            ErrorCode ret = data.Deserialize(inData);
            // On a failed parse only the error is printed; location, path and both validity flags
            // keep their defaults.
            if (ret != ErrorCode.EDS_ERR_OK)
            {
                Console.Write("Error: Deserialize Error: ");
                Console.WriteLine(ret.ToString());
            }
            else
            {
                this.location = DataLocation.File;
                // Runs after the parse so it reads the deserialized ActsBox list.
                this.CheckReadOnlyData();

                this.path = inPath;
                this.isValidPath = true;
                this.isValidData = true;
            }
        }

        //inDataにはNIFのバイトコードがセットされる
        // カメラデータ用
        public SettingData(byte[] inData)
        {
            this.data = new NifData();
            //dataにdeserializeしたbyteコードを渡す
            ErrorCode ret = this.data.Deserialize(inData);
            if (ret != ErrorCode.EDS_ERR_OK)
            {
                Console.Write("Error: Deserialize Error: ");
                Console.WriteLine(ret);
            }
            else
            {
                // Camera data gets no path, so isValidPath stays false and Description shows no
                // file line for it.
                this.location = DataLocation.Camera;
                this.CheckReadOnlyData();

                this.isValidData = true;
            }
        }

        public int Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Settable so a stored Id can replace the fresh Guid given at construction.
        /// </summary>
        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        private void CheckReadOnlyData()
        {
            this.isNotFtpData = false;

            // Any single non-FTP entry is enough, and later FTP entries do not reset the flag.
            // NifData.Data.Nset must be non-null here.
            foreach (ActsBox Acts in this.NifData.Data.Nset.ActsBox)
            {
                if (Acts.Mode != NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP)
                {
                    this.isNotFtpData = true;
                }
            }
        }

        //パス情報の無効化
        public void InvalidatePath()
        {
            // Only Description reads this flag, to mark the file location invalid; path itself is
            // kept.
            isValidPath = false;
        }

        // ファイル保存
        // 戻り値は int
        // 0:成功 -1:失敗
        public int SaveToFile(string inPath)
        {
            int ret = -1;

            try
            {
                //inPathを保存先とし、ファイルを作成し上書きする FileStream型で取得
                using (FileStream fs = new FileStream(inPath, System.IO.FileMode.Create))
                {
                    // Set to 0 once the file opens. An exception during either write sends it back
                    // to -1 in the catch, but FileMode.Create has already truncated the file by
                    // then.
                    ret = 0;

                    int offset = 24;
                    byte[] expectedVersionFormat = new byte[]
                    {
                        0xE3, 0x07, 0, 0, //2019  SETTING_VER_YEAR
                            3,   0, 0, 0,//3     SETTING_VER_MONTH
                            7,   0, 0, 0,//7     SETTING_VER_DAY
                            13,  0, 0, 0,//13    SETTING_VER_HOUR
                            19,  0, 0, 0,//19    SETTING_VER_MIN
                            49,  0, 0, 0 //49    SETTING_VER_SEC        
                    };
                    // Writes the 24-byte header, followed by the bytes from the Binary getter,
                    // which serializes the current NifData.
                    fs.Write(expectedVersionFormat, 0, offset);

                    fs.Write(this.Binary, 0, this.Binary.Length);

                    // Path and location change only after both writes succeed, so a failed save
                    // keeps the previous path.
                    path = inPath;
                    isValidPath = true;
                    location = DataLocation.File;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                // 例外時
                ret = -1;
            }

            return ret;
        }

        // 再保存
        public void ResaveFile()
        {
            // Writes to the last path from the file constructor or SaveToFile; the int result is
            // dropped, so a failure shows only in the console.
            SaveToFile(path);
        }

        public string Path
        {
            //パス情報をGetするためのプロパティ
            get { return path; }
        }


        public NifData NifData
        {
            get { return data; }
            set { data = value; }
        }

        public string Name
        {
            get
            {
                return data.Name;
            }
            set
            {
                // Null is ignored, so the NIF name is never set to null through this property.
                if (value == null) { return; }
                data.Name = value;
            }
        }

        //UIに適切なデータを表示するためにデータ取得を行う
        public string Name_ForDisp
        {
            get 
            {
                if (data == null)
                {
                    return "";
                }
                return data.Name_forDisp; 
            }
        }

        private string GetActsModeStr()
        {
            string mode = "";
            if (this.NifData != null)
            {
                if (this.NifData.Data != null)
                {
                    if (this.NifData.Data.Nset != null)
                    {
                        if (this.NifData.Data.Nset.ActsBox != null && !(this.NifData.Data.Nset.ActsBox.Count < 1))
                        {
                            mode = NetworkCommunication.ModeString(this.NifData.Data.Nset.ActsBox.FirstOrDefault().Mode);
                        }
                    }
                }
            }
            return mode;
        }

        private string GetNwstIFStr()
        {
            string mode = "";
            if (this.NifData != null)
            {
                if (this.NifData.Data != null)
                {
                    if (this.NifData.Data.Nset != null)
                    {
                        mode = NetworkInterface.NetworkIFString(this.NifData.Data.Nset.Smtd);
                    }

                }
            }
            return mode;
        }

        //NIFのバイナリデータを取得する
        public byte[] Binary
        {
            // Reading serializes the current NifData. The setter reparses the bytes in place and
            // sets isValidData from the result without changing location or path.
            get { return this.data.SerializedData; }
            // カメラから読み込んだNIFのバイナリを設定する
            set { this.isValidData = this.data.Deserialize(value) == ErrorCode.EDS_ERR_OK; }
        }

        // 共通設定
        public CommonSetting CommonSetting { get; set; }

        //ファイルの位置の情報（File,Camera,Memory）
        public DataLocation Location
        {
            get { return location; }
        }


        public string Description
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // File shows its path on a second line, and marks the location invalid after
                // InvalidatePath. Memory shows its own label. Any other location, Camera or
                // Unknown, shows the camera label.
                if (location == DataLocation.File)
                {
                    if (isValidPath)
                    {
                        sb.Append(Resources.SettingData_Label_DataLocation + "：" + Resources.SettingData_Label_DataLocation_File);
                    }
                    else
                    {
                        sb.Append(Resources.SettingData_Label_DataLocation + "：" + Resources.SettingData_Label_DataLocation_File
                            + "(" + Resources.COMMON_Picker_Choise_Invalid + ")");
                    }
                    sb.Append("\n");
                    sb.Append(Resources.SettingData_Label_DataLocation_File + "：" + path);
                }
                else if (location == DataLocation.Memory)
                {
                    sb.Append(Resources.SettingData_Label_DataLocation + "：" + Resources.SettingData_Label_DataLocation_Memory);
                }
                else
                {
                    sb.Append(Resources.SettingData_Label_DataLocation + "：" + Resources.SettingData_Label_DataLocation_Camera);
                }
                sb.Append("\n");
                sb.Append(data.Description);

                return sb.ToString();
            }
        }

        public string DescriptionTag
        {
            get
            {
                // Returns empty whenever the global setting store has no data, regardless of this
                // record's contents.
                if (DataManager.Instance.SettingDataStore.IsDataEmpty)
                { return ""; }

                StringBuilder sb = new StringBuilder();

                List<string> sdstr = new List<string>();

                sb.Append(data.DescriptionTag);


                return sb.ToString();
            }
        }

        public string DescriptionData
        {
            get
            {
                // Same global-store check as DescriptionTag.
                if (DataManager.Instance.SettingDataStore.IsDataEmpty)
                { return ""; }

                StringBuilder sb = new StringBuilder();


                List<string> sdstr = new List<string>();

                sb.Append(data.DescriptionData);

                return sb.ToString();
            }
        }

        public void Select()
        {
            // Delegates to NifData.PrepareDataBox when this record is chosen.
            data.PrepareDataBox();
        }




    }
}
