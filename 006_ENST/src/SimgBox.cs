/*
 * Holds five display settings: Swim and Rtng are enums cast to and from uint, and Days, Hsim and
 * Heim are exposed as strings but stored as unsigned numbers. Each numeric setter parses its text
 * and stores 0 for any text it cannot parse, writing a message to the console. The copy
 * constructor re-runs every setter on the source's values. IsMatchBox compares all five settings.
 */
using static DotnetEdsNIFParse.NIFParseWrap;
using System.Text;

namespace ENST
{

    /// <summary>
    /// 画像表示を設定ボックス
    /// </summary>
    [System.Serializable]
    public class SimgBox : AbsBox
    {
        /// <summary>
        /// boxType
        /// </summary>
        protected override string boxType
        {
            get { return "SIMG"; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SimgBox()
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Simg;
            Swim = NETWORK_SHOWIMAGE_N.NETWORK_SHOWIMAGE_ALL;
            // The numeric defaults are given as text and go through the parsing setters, so each
            // is stored as the number 0.
            Days = "0";
            Rtng = NETWORK_SHOWIMAGE_RATING_N.NETWORK_SHOWIMAGE_RATING_ALL;
            Hsim = "0";
            Heim = "0";
        }

        /// <summary>
        /// ディープコピー
        /// </summary>
        /// <param name="source">コピー元</param>
        public SimgBox(SimgBox source)
        {
            containerId = ContainerID.kEdsContainerID_Root_Data_Nset_Acts_Spst_Simg;

            // The numeric settings are copied as their formatted text and parsed again by the
            // setters, so the copy stores the same numbers.
            Swim = source.Swim;
            Days = source.Days;
            Rtng = source.Rtng;
            Hsim = source.Hsim;
            Heim = source.Heim;
        }

        /// <summary>
        /// 表示の有無
        /// </summary>
        public NETWORK_SHOWIMAGE_N Swim
        {
            get { return (NETWORK_SHOWIMAGE_N)GetUInt32Data(ContainerID.kEdsDataID_Simg_swim); }
            set { SetNewData(ContainerID.kEdsDataID_Simg_swim, (uint)value); }
        }

        /// <summary>
        /// 日付フィルター
        /// </summary>
        public string Days
        {
            // Reading formats the stored number, so the value read back is the decimal form of
            // what was parsed; for example, setting "007" reads back as "7".
            get { return GetUInt32Data(ContainerID.kEdsDataID_Simg_days).ToString(); }
            set
            {
                try
                {
                    // uint.Parse throws for null, empty, non-numeric, negative or too-large text.
                    // For example, "-1", "abc" and "4294967296" all reach the catch, which logs
                    // the message and stores 0 instead of keeping the old value.
                    SetNewData(ContainerID.kEdsDataID_Simg_days, uint.Parse(value));
                }
                catch (System.Exception e)
                {
                    System.Console.WriteLine("Error: exception \n" + e.Message);
                    SetNewData(ContainerID.kEdsDataID_Simg_days, 0u);
                }
            }
        }

        /// <summary>
        /// レイティング
        /// </summary>
        public NETWORK_SHOWIMAGE_RATING_N Rtng
        {
            get { return (NETWORK_SHOWIMAGE_RATING_N)GetUInt32Data(ContainerID.kEdsDataID_Simg_rtng); }
            set { SetNewData(ContainerID.kEdsDataID_Simg_rtng, (uint)value); }
        }

        /// <summary>
        /// サムネイルの水平ピクセル数
        /// </summary>
        public string Hsim
        {
            get { return GetUInt32Data(ContainerID.kEdsDataID_Simg_hsim).ToString(); }
            set
            {
                try
                {
                    // The rule is the same as for Days: any text that uint.Parse rejects is
                    // logged, and the value is reset to 0.
                    SetNewData(ContainerID.kEdsDataID_Simg_hsim, uint.Parse(value));
                }
                catch (System.Exception e)
                {
                    System.Console.WriteLine("Error: exception \n" + e.Message);
                    SetNewData(ContainerID.kEdsDataID_Simg_hsim, 0u);
                }
            }
        }
        /// <summary>
        /// サムネイルの垂直ピクセル数
        /// </summary>
        public string Heim
        {
            get { return GetUInt32Data(ContainerID.kEdsDataID_Simg_heim).ToString(); }
            set
            {
                try
                {
                    // Here too, a failed parse stores 0, so bad input cannot be told apart from an
                    // explicit "0" afterwards.
                    SetNewData(ContainerID.kEdsDataID_Simg_heim, uint.Parse(value));
                }
                catch (System.Exception e)
                {
                    System.Console.WriteLine("Error: exception \n" + e.Message);
                    SetNewData(ContainerID.kEdsDataID_Simg_heim, 0u);
                }
            }
        }

        public string DescriptionTag
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                List<string> tagList = new List<string>();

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

                sb.Append(CommonDescriptionUtil.ConvertDataString(dataList));

                return sb.ToString();
            }
        }

        public static bool IsMatchBox(SimgBox box1, SimgBox box2)
        {
            // Returns false at the first difference. The numeric settings are compared as the
            // strings produced by their getters, which format the stored numbers, so "07" on one
            // box and "7" on another compare equal.
            if (box1.Swim != box2.Swim)
            {
                return false;
            }
            else if (box1.Days != box2.Days)
            {
                return false;
            }
            else if (box1.Rtng != box2.Rtng)
            {
                return false;
            }
            else if (box1.Hsim != box2.Hsim)
            {
                return false;
            }
            else if (box1.Heim != box2.Heim)
            {
                return false;
            }

            return true;
        }

    }
}
