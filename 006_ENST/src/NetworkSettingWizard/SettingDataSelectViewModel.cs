/*
 * Backs the first wizard page, which selects setting data. On construction it copies DataManager's
 * SavedNset into a new NsetBox stored as EditingNset. The getters here read the first ActsBox or
 * NwstBox entry of that copy. Other methods check whether DataManager's stores hold selectable
 * entries and create new entries named with the current time. The typed name is bound through
 * InputNSETName. CheckData validates it and raises a change notification for NSETNameErrMsg, so
 * the shown error text follows the last check rather than each keystroke.
 */
using System;
using System.ComponentModel;
using System.Resources;
using Microsoft.Maui.Dispatching;

using DotnetEdsNIFParse;
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST.NetworkSettingWizard
{
    internal class SettingDataSelectViewModel : INotifyPropertyChanged
    {
        // PropertyChanged イベント
        public event PropertyChangedEventHandler? PropertyChanged;
        // 指定したパラメータでイベントを起動する
        protected void NotifyPropertyChanged(string inName)
        {
            // Handlers run synchronously on the calling thread. The null check skips raising the
            // event when nothing is bound.
            PropertyChangedEventArgs eve = new PropertyChangedEventArgs(inName);
            if (PropertyChanged != null) {
                PropertyChanged(this, eve);
            }
        }


        // ウィザードのステップ
        public const int IDX_STEP_ACTS_SETTING = 1;
        public const int IDX_STEP_NWST_SETTING = 2;
        public const int IDX_STEP_COMPLETE = 3;

        /// <summary>
        /// The StepNum setter does no range check, so values outside 1 to 3 are stored as given.
        /// </summary>
        private int stepNum = IDX_STEP_ACTS_SETTING;


        // Wizard Page1 "SettingDataSelect": Name

        string _inputNSETName = DataManager.Instance.SettingDataStore.SelectedData.Name;

        /// <summary>
        /// Starts true so NSETNameErrMsg is empty until the first validation.
        /// </summary>
        bool isValidNSETName = true;

        public SettingDataSelectViewModel()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Every Get method and IsExistSelectableNwstData read EditingNset, so they see this
            // copy as it stands when they are called.
            DataManager.Instance.EditingNset = new NsetBox(DataManager.Instance.SavedNset);   // 現在の設定ファイル情報のコピー
        }

        public int StepNum
        {
            get
            {
                return stepNum;
            }
            set
            {
                stepNum = value;
            }
        }

        public void CreateNewActsSetting()
        {
            ActsBox? new_data = new ActsBox();

            DateTime dt = DateTime.Now;
            // HH is a 24-hour clock, so at 14:05:09 the name becomes "Act_14:05:09". Two entries
            // created in the same second get the same name.
            string time_str = dt.ToString("HH:mm:ss");
            new_data.Anme = "Act_" + time_str;
            DataManager.Instance.ActsBoxDataStore.SelectNewData(new_data);
        }

        public void CreateNewNwstSetting()
        {
            NwstBox new_data = new NwstBox();

            DateTime dt = DateTime.Now;
            string time_str = dt.ToString("HH:mm:ss");
            // Uses the same time-based naming as CreateNewActsSetting, with the "Net_" prefix.
            new_data.Nmme = "Net_" + time_str;
            DataManager.Instance.NwstBoxDataStore.SelectNewData(new_data);
        }

        public void CancelALL()
        {
        }


        public string GetActsBoxDescriptionTag()
        {
            string result = "";
            var nset = DataManager.Instance.EditingNset;
            // If EditingNset or its ActsBox list is null or empty, the result is an empty string.
            // Only the first entry is consulted, and the other getters follow the same rule.
            if ((nset is not null) && (nset.ActsBox is not null) && (nset.ActsBox.Count > 0))
            {
                result = nset.ActsBox[0].DescriptionTag;
            }
            return result;
        }
        public string GetActsBoxDescriptionData()
        {
            string result = "";
            var nset = DataManager.Instance.EditingNset;
            if ((nset is not null) && (nset.ActsBox is not null) && (nset.ActsBox.Count > 0))
            {
                result = nset.ActsBox[0].DescriptionData;
            }
            return result;
        }
        public string GetNwstBoxDescriptionTag()
        {
            string result = "";
            var nset = DataManager.Instance.EditingNset;
            if ((nset is not null) && (nset.NwstBox is not null) && (nset.NwstBox.Count > 0))
            {
                result = nset.NwstBox[0].DescriptionTag;
            }
            return result;
        }
        public string GetNwstBoxDescriptionData()
        {
            string result = "";
            var nset = DataManager.Instance.EditingNset;
            if ((nset is not null) && (nset.NwstBox is not null) && (nset.NwstBox.Count > 0))
            {
                result = nset.NwstBox[0].DescriptionData;
            }
            return result;
        }
        public bool IsExistSelectableActsData()
        {
            bool result = false;
            // Counts every entry in ActsBoxDataStore with no filtering, unlike the NwstBox check.
            if ( DataManager.Instance.ActsBoxDataStore.DataList.Count > 0 )
            {
                result = true;
            }
            return result;
        }
        public bool IsExistSelectableNwstData()
        {
            bool result = false;
            bool isFilter = false;

            var nset = DataManager.Instance.EditingNset;
            // The filter applies only when the first ActsBox's mode container has FTPS mode. A
            // null container makes the comparison false, so no filter applies.
            if ((nset is not null) && (nset.ActsBox is not null) && (nset.ActsBox.Count > 0) && (nset.ActsBox[0].CurrentActsModeContainer?.Ftpm == NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS))
            {
                isFilter = true;
            }

            // Returns true at the first entry that passes. Under the filter, built-in wireless
            // entries are skipped. For example, [wireless, wired] gives true, while [wireless]
            // alone gives false.
            foreach (var data in DataManager.Instance.NwstBoxDataStore.DataList)
            {
                if( isFilter )
                {
                    if( data.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS)
                    {
                        continue;
                    }
                }
                result = true;
                break;
            }
            return result;
        }

        public string InputNSETName
        {
            get
            {
                return _inputNSETName;
            }
            set
            {
                // A null assignment is ignored with no notification. Other values are stored
                // unvalidated until CheckData runs.
                if (value != null)
                {
                    _inputNSETName = value;
                    NotifyPropertyChanged(nameof(InputNSETName));
                }
            }
        }

        public bool CheckData()
        {
            // Updates isValidNSETName and refreshes the bound error message. The return value
            // simply mirrors that flag.
            CheckAndSetNSETName();

            if( isValidNSETName )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public void CheckAndSetNSETName()
        {
            // Validity depends entirely on NetworkCommonUtil.CheckAsciiNormalStrNoSpace.
            if (NetworkCommonUtil.CheckAsciiNormalStrNoSpace(_inputNSETName))
            {
                isValidNSETName = true;
            }
            else
            {
                isValidNSETName = false;
            }
            NotifyPropertyChanged(nameof(NSETNameErrMsg));   // バインディング対象を更新
        }

        public string NSETNameErrMsg
        {
            get
            {
                if(isValidNSETName)
                {
                    return "";
                }
                else
                {
                    // The message text comes from the project's resources, so it follows their
                    // culture lookup.
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }






    }
}
