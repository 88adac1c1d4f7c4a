/*
 * Holds the five HEAD fields Fver, Ofcn, Ofcy, Mdid and Chsm, each stored and read through the
 * AbsBox typed accessors under its own data ID. The constructor writes a default for all five, so
 * a new head is filled in before any caller sets a field. The Ofcy and Mdid setters enforce length
 * limits by dropping a rejected value, which leaves the earlier value in place. Description,
 * DescriptionTag and DescriptionData render the same five fields in the same order, and IsMatchBox
 * compares them one by one.
 */
using DotnetEdsNIFParse;
using System;
using System.Collections.Generic;
using System.Text;

namespace ENST
{
    [Serializable]
    public class HeadBox : AbsBox
    {
        private static int FVER_MAX_LENGTH = 4;

        /// <summary>
        /// Exact element count the Ofcy setter requires.
        /// </summary>
        private static int OFCY_LENGTH = 8;

        /// <summary>
        /// Upper bound on Mdid's length that the setter enforces.
        /// </summary>
        private static int MDID_MAX_LENGTH = 32;

        protected override string boxType
        {
            get { return "HEAD"; }
        }

        public HeadBox()
        {
            containerId = NIFParseWrap.ContainerID.kEdsContainerID_Root_Head;
            Fver = "01/00";
            Ofcn = 1;
            // The default array has exactly OFCY_LENGTH elements, so the Ofcy setter accepts it
            // instead of rejecting it.
            byte[] b = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            Ofcy = b;
            Mdid = "EOS Network Setting Tool";
            Chsm = 1;
        }

        public string Fver
        {
            get
            {
                return GetStringData(NIFParseWrap.ContainerID.kEdsDataID_Head_fver);
            }
            set
            {
                SetNewData(NIFParseWrap.ContainerID.kEdsDataID_Head_fver, value);
            }
        }

        public uint Ofcn
        {
            get
            {
                return GetUInt32Data(NIFParseWrap.ContainerID.kEdsDataID_Head_ofcn);
            }
            set
            {
                SetNewData(NIFParseWrap.ContainerID.kEdsDataID_Head_ofcn, value);
            }
        }

        public byte[] Ofcy
        {
            get
            {
                return GetBytesData(NIFParseWrap.ContainerID.kEdsDataID_Head_ofcy);
            }
            set
            {
                byte[] b = value;
                // A wrong length, for example a 4-element array, is not stored: a message goes to
                // the console, no exception is thrown and the previous Ofcy stays.
                if (b.Length == OFCY_LENGTH)
                {
                    SetNewData(NIFParseWrap.ContainerID.kEdsDataID_Head_ofcy, value);
                }
                else
                {
                    Console.WriteLine("Error(@ Ofcy set): inputData is not 8 elements");
                }
            }
        }

        public string Mdid
        {
            get
            {
                return GetStringData(NIFParseWrap.ContainerID.kEdsDataID_Head_mdid);
            }
            set
            {
                // A string longer than MDID_MAX_LENGTH, for example 33 characters, is dropped
                // silently, unlike Ofcy, which at least prints a message.
                if ((value.Length >= 0) && (value.Length <= MDID_MAX_LENGTH))
                {
                    SetNewData(NIFParseWrap.ContainerID.kEdsDataID_Head_mdid, value);
                }
            }

        }

        public ulong Chsm
        {
            get
            {
                return GetUInt64Data(NIFParseWrap.ContainerID.kEdsDataID_Head_chsm);
            }
            set
            {
                SetNewData(NIFParseWrap.ContainerID.kEdsDataID_Head_chsm, value);
            }
        }

        public override string Description
        {
            get
            {
                // 汎用リスト[TagのDescriptionFormat, Dataの文字列]
                List<(string, string)> list = new List<(string, string)>();

                // ファイルバージョン
                list.Add(("ファイルバージョン", Fver));
                // 難読化有無
                list.Add(("難読化有無", Ofcn.ToString()));
                // 難読化キー
                if (Ofcy != null)
                {
                    list.Add(("難読化キー", Ofcy.ToString()));
                }
                else
                {
                    list.Add(("難読化キー", null));
                }
                // 作成機種情報
                list.Add(("作成機種情報", Mdid));
                // チェックサム
                list.Add(("チェックサム", Chsm.ToString()));

                return ToString(list);
            }
        }

        /// <summary>
        /// Lists the same five labels in the same order as the values in DescriptionData.
        /// </summary>
        public string DescriptionTag
        {
            get
            {
                // リスト[Tag文字列]
                List<string> list = new List<string>();

                // ファイルバージョン
                list.Add("ファイルバージョン");
                // 難読化有無
                list.Add("難読化有無");
                // 難読化キー
                list.Add("難読化キー");
                // 作成機種情報
                list.Add("作成機種情報");
                // チェックサム
                list.Add("チェックサム");

                // 個別の文字サイズで、リストを引数で渡してDescriptionを作成
                // 文字サイズを縮める
                return CommonDescriptionUtil.ConvertTagString(list, 1);
            }
        }

        public string DescriptionData
        {
            get
            {
                // リスト[Dataの文字列]
                List<string> list = new List<string>();

                // ファイルバージョン
                list.Add(Fver);
                // 難読化有無
                list.Add(Ofcn.ToString());
                // 難読化キー
                if (Ofcy != null)
                {
                    // ASCII decoding turns each byte into one character; .NET replaces bytes above
                    // 127 with '?'.
                    string str = System.Text.Encoding.ASCII.GetString(Ofcy);
                    list.Add(str);
                }
                else
                {
                    list.Add("null");
                }
                // 作成機種情報
                list.Add(Mdid);
                // チェックサム
                list.Add(Chsm.ToString());

                // 個別の文字サイズで、リストを引数で渡してDescriptionを作成
                return CommonDescriptionUtil.ConvertDataString(list);
            }
        }


        /// <summary>
        /// Stops at the first differing field; strings compare by value and the Ofcy arrays go
        /// through NetworkCommonUtil.IsMatchByte.
        /// </summary>
        public static bool IsMatchBox(HeadBox box1, HeadBox box2)
        {
            if (box1.Fver != box2.Fver) return false;

            if (box1.Ofcn != box2.Ofcn) return false;

            if (!NetworkCommonUtil.IsMatchByte(box1.Ofcy, box2.Ofcy)) return false;

            if (box1.Mdid != box2.Mdid) return false;

            if (box1.Chsm != box2.Chsm) return false;

            return true;
        }

    }
}
