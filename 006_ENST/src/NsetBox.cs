/*
 * An NSET box holds a set's name Snme, Smtd, the stored counts Nwnm and Acnm, and two child lists
 * of NWST and ACTS boxes, all kept in AbsBox storage under container and data IDs. The lists are
 * never edited through the properties: SetNwst, SetActs and the RemoveSecondary methods read a
 * list, change it, store it with SetNewData and then set Nwnm or Acnm to its new length.
 * PrepareNwstAndActsBox passes copies of the children into DataManager stores. The description
 * properties render the set followed by each child's own description, and IsMatchBox compares two
 * sets down to their children.
 */
using DotnetEdsNIFParse;
using System;
using System.Collections.Generic;
using System.Text;

namespace ENST
{
    [Serializable]
    public class NsetBox : AbsBox
    {
        protected override string boxType
        {
            get { return "NSET"; }
        }

        /// <summary>
        /// Display name cache used by Snme_ForDisp; the Snme setter fills it, and Snme_ForDisp
        /// fills it on first use when it is still empty.
        /// </summary>
        public string SnmeSubName = "";

        public NsetBox()
        {
            containerId = NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so it sets containerId itself. The four
        /// scalar fields go through their setters, which means the Snme setter also fills
        /// SnmeSubName, while the two child lists are passed straight to SetNewData rather than
        /// through the NwstBox and ActsBox properties.
        /// </summary>
        public NsetBox(NsetBox source)
        {
            containerId = NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset;

            Snme = source.Snme;
            Smtd = source.Smtd;
            Nwnm = source.Nwnm;
            Acnm = source.Acnm;

            SetNewData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst, source.NwstBox);
            SetNewData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts, source.ActsBox);
        }

        public string Snme
        {
            get
            {
                return GetStringData(NIFParseWrap.ContainerID.kEdsDataID_Nset_snme);
            }
            set
            {
                // Example: Snme = "" stores an empty name but sets the display cache to "(" plus
                // the no-name resource plus ")"; Snme = "Home" sets both to "Home".
                if (value.Equals(""))
                {
                    SnmeSubName = "(" + Resources.COMMON_Picker_Setting_NoName + ")";

                }
                else
                {
                    SnmeSubName = value;
                }
                SetNewData(NIFParseWrap.ContainerID.kEdsDataID_Nset_snme, value);
            }
        }

        public string Snme_ForDisp
        {
            get
            {
                // Only fills the cache while it is empty, for example on a box built with the
                // parameterless constructor whose Snme was never assigned through the setter.
                if (SnmeSubName.Equals(""))
                {
                    if (Snme.Equals(""))
                    {
                        SnmeSubName = "(" + Resources.COMMON_Picker_Setting_NoName + ")";
                    }
                    else
                    {
                        SnmeSubName = Snme;
                    }
                }

                string actsMode = GetActsModeStr();
                string nwstIf = GetNwstIFStr();

                return SnmeSubName + " [" + actsMode + "] [" + nwstIf +"]";
            }
        }

        private string GetActsModeStr()
        {
            string masg = "";

            // Only the first ACTS entry's Mode decides the text; a missing or empty list gives "".
            if (ActsBox != null && ActsBox.Count > 0)
            {
                masg = NetworkCommunication.ModeString(ActsBox[0].Mode);
            }

            return masg;
        }

        private string GetNwstIFStr()
        {
            string masg = "";

            masg = NetworkInterface.NetworkIFString(Smtd);

            return masg;
        }


        /// <summary>
        /// Stored as a uint and cast back, so the enum value is kept by its number.
        /// </summary>
        public NIFParseWrap.NETWORK_AVAILABLE_TRANS_METHOD_N Smtd
        {
            get
            {
                return (NIFParseWrap.NETWORK_AVAILABLE_TRANS_METHOD_N)GetUInt32Data(NIFParseWrap.ContainerID.kEdsDataID_Nset_smtd);
            }
            set
            {
                SetNewData(NIFParseWrap.ContainerID.kEdsDataID_Nset_smtd, (uint)value);
            }
        }

        public uint Nwnm
        {
            get
            {
                return GetUInt32Data(NIFParseWrap.ContainerID.kEdsDataID_Nset_nwnm);
            }
            set
            {
                SetNewData(NIFParseWrap.ContainerID.kEdsDataID_Nset_nwnm, value);
            }
        }

        public uint Acnm
        {
            get
            {
                return GetUInt32Data(NIFParseWrap.ContainerID.kEdsDataID_Nset_acnm);
            }
            set
            {
                SetNewData(NIFParseWrap.ContainerID.kEdsDataID_Nset_acnm, value);
            }
        }

        /// <summary>
        /// Matches by content through NwstBox.IsMatchBox, not by reference, and the first match
        /// wins; returns -1 when the list is missing or nothing matches.
        /// </summary>
        public int GetNwstIndex(NwstBox box)
        {
            int index = -1;

            List<NwstBox> nwstList = (List<NwstBox>)this.GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst, typeof(List<NwstBox>));
            if (nwstList != null)
            {
                foreach (var nwstItem in nwstList)
                {
                    // Qualified with ENST because inside this class the simple name NwstBox binds
                    // to the list property, not to the type.
                    if (ENST.NwstBox.IsMatchBox(nwstItem, box) == true)
                    {
                        index = nwstList.IndexOf(nwstItem);
                        break;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Same search as GetNwstIndex, over the ACTS list.
        /// </summary>
        public int GetActsIndex(ActsBox box)
        {
            int index = -1;

            List<ActsBox> actsList = (List<ActsBox>)this.GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts, typeof(List<ActsBox>));
            if (actsList != null)
            {
                foreach (var actsItem in actsList)
                {
                    if (ENST.ActsBox.IsMatchBox(actsItem, box) == true)
                    {
                        index = actsList.IndexOf(actsItem);
                        break;
                    }
                }
            }

            return index;
        }

        /// <summary>
        /// Counts the stored list itself, separately from the stored Nwnm field; a missing list
        /// counts as 0.
        /// </summary>
        public int GetNwstNum()
        {
            int num = 0;
            List<NwstBox> nwstList = (List<NwstBox>)this.GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst, typeof(List<NwstBox>));
            if (nwstList != null)
            {
                num = nwstList.Count;
            }
            return num;
        }

        /// <summary>
        /// Counts the stored ACTS list itself, separately from Acnm; a missing list counts as 0.
        /// </summary>
        public int GetAcnmNum()
        {
            int num = 0;
            List<ActsBox> acntList = (List<ActsBox>)this.GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts, typeof(List<ActsBox>));
            if (acntList != null)
            {
                num = acntList.Count;
            }
            return num;
        }

        public List<ActsBox> ActsBox
        {
            get
            {
                return (List<ActsBox>)GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts, typeof(List<ActsBox>));
            }
            set
            {
                SetNewData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts, value);
            }
        }

        public List<NwstBox> NwstBox
        {
            get
            {
                return (List<NwstBox>)GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst, typeof(List<NwstBox>));
            }
            set
            {
                SetNewData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst, value);
            }
        }

        /// <summary>
        /// Every stored NWST box is copied with its copy constructor and passed to
        /// NwstBoxDataStore.Select; ACTS boxes are filtered below.
        /// </summary>
        public void PrepareNwstAndActsBox()
        {
            // NSET * NWST
            List<NwstBox> nwstBoxList = (List<NwstBox>)GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst, typeof(List<NwstBox>));
            if (nwstBoxList != null && nwstBoxList.Count > 0)
            {
                foreach (var nwstbox in nwstBoxList)
                {
                    DataManager.Instance.NwstBoxDataStore.Select(new NwstBox(nwstbox));
                }
            }

            // NSET * ACTS (ACTS[1])
            List<ActsBox> actsBoxList = (List<ActsBox>)GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts, typeof(List<ActsBox>));
            if (actsBoxList != null)
            {
                List<ActsBox> tempActsBoxList = new List<ActsBox>(actsBoxList);
                if (tempActsBoxList != null && tempActsBoxList.Count > 0)
                {
                    foreach (var acntbox in tempActsBoxList)
                    {
                        // Only FTP-mode entries reach ActsBoxDataStore. Example: a list [FTP,
                        // other] gives one Select call.
                        if (acntbox.Mode == NIFParseWrap.NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP)
                        {
                            DataManager.Instance.ActsBoxDataStore.Select(new ActsBox(acntbox));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts inBox at inIndex, or deletes that entry when inBox is null. Example with list (A,
        /// B): SetNwst(C, 1) gives (A, C); SetNwst(C, 2) appends to give (A, B, C); SetNwst(C, 3)
        /// changes nothing; SetNwst(null, 0) gives (B).
        /// </summary>
        public void SetNwst(NwstBox inBox, int inIndex)
        {
            bool isSet = false;

            NIFParseWrap.ContainerID nwstId = NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst;

            List<NwstBox> nwstList = (List<NwstBox>)this.GetDeserializedData(nwstId, typeof(List<NwstBox>));
            if (nwstList == null)
            {
                nwstList = new List<NwstBox>();
            }

            if (inBox != null)
            {
                // An existing slot is emptied first so the insert below replaces it rather than
                // shifting it.
                if (nwstList.Count > inIndex)
                {
                    nwstList.RemoveAt(inIndex);
                    isSet = true;
                }

                // After a removal the count has dropped by one, so this holds and the new box
                // lands at the same position; when inIndex equals the count it appends.
                if (nwstList.Count >= inIndex)
                {
                    nwstList.Insert(inIndex, inBox);
                    isSet = true;
                }
            }
            else
            {
                // 空を入れてきた場合は削除するだけ
                if (nwstList.Count > inIndex)   // （※呼び出し側からは常に消す指示であるため）
                {
                    nwstList.RemoveAt(inIndex);
                    isSet = true;
                }
            }

            // When nothing changed, neither the list nor Smtd or Nwnm is written.
            if (isSet == true)
            {
                SetNewData(nwstId, nwstList);
                // 通信IFは一旦最後に設定されたもの
                if (inBox != null)
                {
                    // Smtd takes the Nmtd of the box just set; a deletion leaves Smtd as it was.
                    Smtd = inBox.Nmtd;
                }
                // カウントは増減があるかもなので、個数は毎度設定
                Nwnm = (uint)nwstList.Count;
            }

        }

        /// <summary>
        /// Trims only a two-entry list to its first entry. The change is made on the list returned
        /// by GetDeserializedData and is written back with SetNewData.
        /// </summary>
        public void RemoveSecondaryNwst()
        {
            NIFParseWrap.ContainerID nwstId = NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst;
            List<NwstBox> nwstList = (List<NwstBox>)GetDeserializedData(nwstId, typeof(List<NwstBox>));
            if (nwstList == null)
            {
                return; //nullのため何もしない
            }
            // Only a list of exactly two is trimmed; one or three entries stay untouched.
            if (nwstList.Count != 2)
            {
                return; // 2でないため何もしない
            }
            // Keeps the first entry and drops the second.
            nwstList.RemoveAt(1);
            SetNewData(nwstId, nwstList);
            Nwnm = (uint)nwstList.Count;
        }

        /// <summary>
        /// Same placement rules as SetNwst, but it edits and stores a copy of the list and never
        /// changes Smtd.
        /// </summary>
        public void SetActs(ActsBox inBox, int inIndex)
        {
            var settingList = DataManager.Instance.SettingDataStore.DataList;

            bool isSet = false;

            NIFParseWrap.ContainerID actsId = NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts;

            List<ActsBox> actsList = (List<ActsBox>)GetDeserializedData(actsId, typeof(List<ActsBox>));
            if (actsList == null)
            {
                actsList = new List<ActsBox>();
            }

            // The copy is what is edited and stored; the list read above is left unchanged.
            List<ActsBox> tempActsList = new List<ActsBox>(actsList);

            if (inBox != null)
            {
                if (tempActsList.Count > inIndex)
                {
                    tempActsList.RemoveAt(inIndex);
                    isSet = true;
                }

                if (tempActsList.Count >= inIndex)
                {
                    tempActsList.Insert(inIndex, inBox);
                    isSet = true;

                }
            }
            else
            {
                // 空を入れてきた場合は削除するだけ
                if (tempActsList.Count > inIndex)   // （※呼び出し側からは常に消す指示であるため）
                {
                    tempActsList.RemoveAt(inIndex);
                    isSet = true;
                }
            }

            if (isSet == true)
            {
                SetNewData(actsId, tempActsList);

                // カウントは増減があるかもなので、個数は毎度設定
                Acnm = (uint)tempActsList.Count;
            }

        }

        /// <summary>
        /// Same rule and same behaviour as RemoveSecondaryNwst: the list is changed and written
        /// back.
        /// </summary>
        public void RemoveSecondaryActs()
        {
            NIFParseWrap.ContainerID acntsId = NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts;
            List<ActsBox> actsList = (List<ActsBox>)GetDeserializedData(acntsId, typeof(List<ActsBox>));
            if (actsList == null)
            {
                return; //nullのため何もしない
            }
            if (actsList.Count != 2)
            {
                return; // 2でないため何もしない
            }
            actsList.RemoveAt(1);
            SetNewData(acntsId, actsList);
            Acnm = (uint)actsList.Count;
        }

        /// <summary>
        /// Builds tag and value pairs for the scalar fields, then wraps each non-null child between
        /// separator rows with a fixed label; null entries in either list are skipped.
        /// </summary>
        public override string Description
        {
            get
            {
                // 汎用リスト[TagのDescriptionFormat, Dataの文字列]
                List<(string, string)> list = new List<(string, string)>();

                // 設定名
                list.Add(("SET名", Snme));
                // 通信I/F
                list.Add(("SETで使用する通信IF", Smtd.ToString()));

                // 通信設定数
                list.Add(("通信設定Box数", Nwnm.ToString()));
                // 通信設定
                List<NwstBox> nwstList = (List<NwstBox>)this.GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst, typeof(List<NwstBox>));
                // Nwnm above is the stored count, so it can differ from how many child blocks
                // appear here.
                if (nwstList != null)
                {
                    foreach (var item in nwstList)
                    {
                        if (item != null)
                        {
                            // ----- 区切り
                            list.Add(("----------", null));

                            // ユニークな項目を入れておく（検索で使うかもしれないので）
                            list.Add(("通信設定", null));

                            // 下位のDescription情報を格納
                            list.Add((item.Description, null));

                            // ----- 区切り
                            list.Add(("----------", null));
                        }
                    }
                }

                // 機能設定数
                list.Add(("機能設定Box数", Acnm.ToString()));
                // 機能設定
                List<ActsBox> acntList = (List<ActsBox>)this.GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts, typeof(List<ActsBox>));
                if (acntList != null)
                {
                    foreach (var item in acntList)
                    {
                        if (item != null)
                        {
                            // ----- 区切り
                            list.Add(("----------", null));

                            // ユニークな項目を入れておく（検索で使うかもしれないので）
                            list.Add(("機能設定", null));

                            // 下位のDescription情報を格納
                            list.Add((item.Description, null));

                            // ----- 区切り
                            list.Add(("----------", null));
                        }
                    }
                }

                return ToString(list);
            }
        }

        /// <summary>
        /// The first two entries of each list get their own resource titles and any later entry
        /// gets an empty title.
        /// </summary>
        public string DescriptionTag
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // 設定名
                List<string> tempList = new List<string>();
                tempList.Add(Resources.Box_Label_Snme);
                sb.Append(CommonDescriptionUtil.ConvertTagString(tempList, 1));
                // 改行
                sb.AppendLine("");


                // 通信設定
                List<NwstBox> nwstList = (List<NwstBox>)this.GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst, typeof(List<NwstBox>));
                if (nwstList != null)
                {
                    // i counts list positions, null entries included, so after a null first entry
                    // the next box is still titled as the second.
                    int i = 1;

                    foreach (var item in nwstList)
                    {
                        if (item != null)
                        {
                            string title = "";
                            if (i == 1)
                            {
                                title = Resources.NetworkSettingNwst_Label_Nwst1;
                            }
                            else if (i == 2)
                            {
                                title = Resources.NetworkSettingNwst_Label_Nwst2;
                            }

                            // 設定名
                            sb.AppendLine(CommonDescriptionUtil.ConvertSectionString(title, true));
                            sb.Append(item.DescriptionTag);
                        }
                        // Incremented outside the null check so titles follow list positions.
                        i++;
                    }
                }

                // 改行
                sb.AppendLine("");

                // 機能設定
                List<ActsBox> acntList = (List<ActsBox>)this.GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts, typeof(List<ActsBox>));
                if (acntList != null)
                {
                    int i = 1;

                    foreach (var item in acntList)
                    {
                        if (item != null)
                        {
                            string title = "";
                            if (i == 1)
                            {
                                title = Resources.NetworkSettingActs_Label_Act1;
                            }
                            else if (i == 2)
                            {
                                title = Resources.NetworkSettingActs_Label_Act2;
                            }

                            // 設定名
                            sb.AppendLine(CommonDescriptionUtil.ConvertSectionString(title, true));
                            sb.Append(item.DescriptionTag);
                        }
                        i++;
                    }
                }

                return sb.ToString();
            }
        }


        /// <summary>
        /// Same layout as DescriptionTag, with the set name and each child's data in place of
        /// labels and a common section line in place of the numbered titles.
        /// </summary>
        public string DescriptionData
        {
            get
            {
                StringBuilder sb = new StringBuilder();

                // 設定名
                List<string> tempList = new List<string>();
                tempList.Add(Snme);
                sb.Append(CommonDescriptionUtil.ConvertDataString(tempList));
                // 改行
                sb.AppendLine("");

                // 通信設定
                List<NwstBox> nwstList = (List<NwstBox>)this.GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Nwst, typeof(List<NwstBox>));
                if (nwstList != null)
                {
                    foreach (var item in nwstList)
                    {
                        if (item != null)
                        {
                            sb.AppendLine(Resources.COMMON_Other_SectionLine);
                            sb.Append(item.DescriptionData);
                        }
                    }
                }

                sb.AppendLine("");

                // 機能設定
                List<ActsBox> acntList = (List<ActsBox>)this.GetDeserializedData(NIFParseWrap.ContainerID.kEdsContainerID_Root_Data_Nset_Acts, typeof(List<ActsBox>));
                if (acntList != null)
                {
                    foreach (var item in acntList)
                    {
                        if (item != null)
                        {
                            sb.AppendLine(Resources.COMMON_Other_SectionLine);
                            sb.Append(item.DescriptionData);
                        }
                    }
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// The counts are compared before the lists; a missing NWST or ACTS list counts as an
        /// empty list.
        /// </summary>
        public static bool IsMatchBox(NsetBox box1, NsetBox box2)
        {
            // Compares the stored counts and then the actual list lengths, so both must agree.
            // Children are compared position by position, so the same boxes in a different order
            // do not match.
            if (box1.Snme != box2.Snme) return false;

            if (box1.Smtd != box2.Smtd) return false;

            if (box1.Nwnm != box2.Nwnm) return false;

            if (box1.Acnm != box2.Acnm) return false;

            if (box1.GetNwstNum() != box2.GetNwstNum()) return false;
            for (int i = 0; i < box1.GetNwstNum(); i++)
            {
                // Qualified type names are needed because NwstBox and ActsBox are property names
                // inside this class.
                bool ret = ENST.NwstBox.IsMatchBox(box1.NwstBox[i], box2.NwstBox[i]);
                if (ret == false) return false;
            }

            if (box1.GetAcnmNum() != box2.GetAcnmNum()) return false;
            for (int i = 0; i < box1.GetAcnmNum(); i++)
            {
                bool ret = ENST.ActsBox.IsMatchBox(box1.ActsBox[i], box2.ActsBox[i]);
                if (ret == false) return false;
            }


            return true;
        }
    }
}
