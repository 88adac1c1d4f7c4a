/*
 * Backs a view that edits a network setting entry by working on an NsetBox built from the saved
 * one and shared through DataManager. The view edits the name through InputNSETName, and CheckData
 * validates it, copying it into the working entry only when valid. Save recomputes counts,
 * replaces the saved entry and the selected setting data, then persists through the store; Cancel
 * delegates to the store.
 */
using Renci.SshNet;
using System.ComponentModel;

namespace ENST.NetworkSetting
{
    internal class NetworkSettingViewModel: INotifyPropertyChanged
    {

        public NsetBox EditingItem { get; private set;} = null!;

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void NotifyPropertyChanged(string inName)
        {
            var ev = new PropertyChangedEventArgs(inName);
            PropertyChanged?.Invoke(this, ev);
        }

        public NetworkSettingViewModel()
        {
            Initialize();
        }

        protected void Initialize()
        {

            // The same new instance becomes both EditingNset and EditingItem, so edits through
            // either are seen by the other.
            DataManager.Instance.EditingNset = new NsetBox(DataManager.Instance.SavedNset);
            EditingItem = DataManager.Instance.EditingNset;
            InitializeEntry();
            InitializeErrMsg();
        }

        private void InitializeEntry()
        {

            InputNSETName = EditingItem.Snme;
        }

        private void InitializeErrMsg()
        {
            // Starting valid means no error message shows before the first check.
            this.isValidNSETName = true;
        }

        public void Save()
        {

            // Counts are recomputed here so Nwnm and Acnm follow the entry's current contents.
            EditingItem.Nwnm = (uint)EditingItem.GetNwstNum();
            EditingItem.Acnm = (uint)EditingItem.GetAcnmNum();

            DataManager.Instance.SavedNset = new NsetBox(EditingItem);
            NsetBox savedNset = DataManager.Instance.SavedNset;

            SettingData settingData = DataManager.Instance.SettingDataStore.SelectedData;
            settingData.NifData.Data.Nset = new(savedNset);

            DataManager.Instance.SettingDataStore.Save(DataManager.Instance.SettingDataStore.SelectedData);
        }

        public void Cancel()
        {
            DataManager.Instance.SettingDataStore.Cancel();
        }

        public bool CheckData()
        {

            this.CheckAndSetNSETName();
            if (isValidNSETName)
            {
                return true;
            }
            else return false;
        }


        private string _inputNSETName;

        public string InputNSETName
        {
            get => _inputNSETName;
            set {
                // A null assignment is ignored, keeping the previous name and raising no change.
                if (value != null)
                {
                    _inputNSETName = value;
                    NotifyPropertyChanged("InputNSETName");
                }

            }
        }
        private bool isValidNSETName;


        public void CheckAndSetNSETName()
        {

            // Snme changes only on a passing check, so an invalid input leaves the previous name
            // in EditingItem.
            if (NetworkCommonUtil.CheckAsciiNormalStrNoSpace(this._inputNSETName))
            {
                isValidNSETName = true;
                EditingItem.Snme = _inputNSETName;
            }
            else
            {
                isValidNSETName = false;
            }
            // Raised on both outcomes so the view rereads the error text.
            NotifyPropertyChanged("NSETNameErrMsg"); 
        }


        public string NSETNameErrMsg
        {
            get
            {
                if (isValidNSETName)
                {
                    return "";
                }
                else
                {
                    return Resources.COMMON_Msg_Invalid_Input;
                }
            }
        }
    }
}
