/*
 * Presents the camera's numbered WFT setting slots as a selectable list and runs one operation on
 * the chosen slot: writing the selected stored setting to it, reading it into the data store,
 * making it the active slot, or deleting it. The constructor turns each WftCameraData into a
 * WftDispData numbered from 1, and Action dispatches on the action type fixed there, converting
 * the 1-based Index to the 0-based slot the camera calls use. Each camera call reports through a
 * callback that may overwrite a captured error, and the method returns whatever that error holds
 * once the call comes back.
 */
using com.selnevel.eos;
using System.ComponentModel;

namespace ENST
{
    public class CameraWftDatasViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set only by the three-argument constructor; the parameterless one leaves it at Write,
        /// the enum's first value.
        /// </summary>
        private WftDataActionType _dataAction;
        private WftDispData _SelectedItem;

        public event PropertyChangedEventHandler PropertyChanged;

        public WftDataActionType WftDataAction { get => _dataAction; }

        List<WftDispData> list = new List<WftDispData>();

        /// <summary>
        /// 1-based number of the slot the camera currently uses, or -1 when the parameterless
        /// constructor is used.
        /// </summary>
        int CurrentSelectWftDataNum = -1;

        /// <summary>
        /// Fixed per instance by the constructor; it picks both the button caption and what Action
        /// does.
        /// </summary>
        public enum WftDataActionType
        {
            Write,
            Read,
            Change,
            Delete,
        }

        /// <summary>
        /// Result codes returned by Action and its helpers; Success is also what Change returns
        /// when it has nothing to do.
        /// </summary>
        public enum ErrorWftDataAction
        {
            Success,
            CamNotConnect,
            NotSelect,
            CommandFail,
            Index,
            InValid,
            InValidData,
            AlreadyExistData,
            IsSelect,
            WriteCancel,
            Unknown,
        }

        public CameraWftDatasViewModel()
        {
            Initialize();
        }

        /// <summary>
        /// currentSelectDataNum is compared with the 1-based entry numbers, so it must be 1-based
        /// as well.
        /// </summary>
        public CameraWftDatasViewModel(int currentSelectDataNum, List<WftCameraData> inList, WftDataActionType type)
        {
            Initialize();
            CurrentSelectWftDataNum = currentSelectDataNum;
            _dataAction = type;

            int number = 1;
            // WFT設定リストの作成
            foreach (WftCameraData wftData in inList)
            {
                // Entries are numbered from 1 in list order; with currentSelectDataNum 3, only the
                // third entry is marked selected.
                bool isSelected = number == currentSelectDataNum ? true : false;
                string act = "";
                string net = "";
                // The first mode string wins when it is non-empty; the second is used only if it
                // is not null, and otherwise the text stays empty. The network mode below follows
                // the same rule.
                if (!wftData.ActMode1.Equals(""))
                {
                    act = wftData.ActMode1;
                }else if(wftData.ActMode2 != null)
                {
                    act = wftData.ActMode2;
                }

                if (!wftData.NetMode1.Equals(""))
                {
                    net = wftData.NetMode1;
                }
                else if (wftData.NetMode2 != null)
                {
                    net = wftData.NetMode2;
                }

                WftDispData dispData = new WftDispData(wftData.Name, act, net, wftData.HasSecondary, number, isSelected, wftData.isValid);
                list.Add(dispData);
                number++;
            }
            // The first entry is the default selection, so an empty inList makes this indexer
            // throw ArgumentOutOfRangeException.
            _SelectedItem = list[0]; 
        }

        protected void Initialize()
        {

        }

        /// <summary>
        /// Returns the live list, not a copy; entries keep the order of inList.
        /// </summary>
        public System.Collections.Generic.List<WftDispData> Items { get => list; }

        /// <summary>
        /// Write-only so the view can push its selection; Action, DeleteSet and Write read the
        /// backing field.
        /// </summary>
        public WftDispData SelectedItem { set => _SelectedItem = value; }

        /// <summary>
        /// Caption for the action button, chosen from resources by action type; an unlisted value
        /// gives an empty string.
        /// </summary>
        public String ActionName
        {
            get 
            {
                string ret = "";
                switch (WftDataAction)
                {
                    case WftDataActionType.Write:
                        ret = Resources.CameraWftDatas_Msg_Write;
                        break;
                    case WftDataActionType.Read:
                        ret = Resources.CameraWftDatas_Msg_Read;
                        break;
                    case WftDataActionType.Change:
                        ret = Resources.COMMON_Button_ChangeSetting;
                        break;
                    case WftDataActionType.Delete:
                        ret = Resources.COMMON_Button_Delete;
                        break;
                    default:
                        break;
                }
                return ret;
            }

        }

        protected void NotifyPropertyChanged(String inName)
        {
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(inName);

            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }


        /// <summary>
        /// Returns NotSelect when nothing is selected. Index is 1-based, so the row shown as SET3
        /// targets camera slot 2.
        /// </summary>
        public async Task<ErrorWftDataAction> Action()
        {
            ErrorWftDataAction error = ErrorWftDataAction.Success;
            if (_SelectedItem != null)
            {
                int index = _SelectedItem.Index;

                switch (WftDataAction)
                {
                    // Writing goes ahead on empty slots too; Write itself asks for confirmation
                    // before overwriting a valid one.
                    case WftDataActionType.Write:
                            error = await Write(index - 1);
                    break;

                    case WftDataActionType.Read:
                        if (_SelectedItem.IsValid)
                        {
                            error = Read(index - 1);
                        }
                        else
                        {
                            error = ErrorWftDataAction.InValid;
                        }
                        break;

                    // An empty slot or the slot already in use is skipped without any camera call,
                    // so the result stays Success.
                    case WftDataActionType.Change:
                        if (_SelectedItem.IsValid && !_SelectedItem.IsSelect)
                        {
                            error = ChangeSettingNumber(_SelectedItem.Index - 1);
                        }
                        break;

                    // Delete goes through DeleteSet, which runs its own validity and selection
                    // checks.
                    case WftDataActionType.Delete:
                        error = DeleteSet();
                        break;

                    default:
                        break;
                }
            }
            else
            {
                error = ErrorWftDataAction.NotSelect;
            }

            return error;
        }

        /// <summary>
        /// Checks the selection before deleting: an empty slot gives InValid and the active slot
        /// gives IsSelect, so the active slot is never deleted through this method.
        /// </summary>
        public ErrorWftDataAction DeleteSet()
        {
            ErrorWftDataAction error = ErrorWftDataAction.Unknown;
            if(_SelectedItem != null)
            {
                int index = _SelectedItem.Index;

                if (!_SelectedItem.IsValid)
                {
                    error = ErrorWftDataAction.InValid;
                }
                else if (_SelectedItem.IsSelect)
                {
                    error = ErrorWftDataAction.IsSelect;
                }
                else
                {
                    error = DeleteSettingNumber(0, _SelectedItem.Index - 1);
                }
            }
            else
            {
                error = ErrorWftDataAction.NotSelect;
            }

            return error;

        }


        /// <summary>
        /// 接続解除
        /// </summary>
        public void Disconnect()
        {
            // The UI lock is released before disconnecting, while the camera handle is still
            // connected.
            EOSCamera cam = EOSCore.getInstance().getConnectedCamera();
            if (cam != null)
            {
                cam.UIUnlock(EOSCamera.EOSLockType.EOS_LOCK_TYPE_NOMAL);
                EOSCore.getInstance().disconnectCamera(cam, 0);
            }
        }

        /// <summary>
        /// WFT設定情報の書込み
        /// </summary>
        /// 
        /// <returns>エラー情報</returns>
        async Task<ErrorWftDataAction> Write(int inIndex)
        {
            ErrorWftDataAction error = ErrorWftDataAction.Success;

            // Needs a connected camera and a selected SettingData in the store; that setting's
            // Binary is sent to slot inIndex, which Action derives from the same selected item.
            EOSCamera camera = EOSCore.getInstance().getConnectedCamera();
            if (camera == null)
            {
                // カメラが未接続
                return ErrorWftDataAction.CamNotConnect;
            }

            // 設定情報の取得
            IDataStore<SettingData> ds = DataManager.Instance.SettingDataStore;
            SettingData inSettingData = ds.SelectedData;
            if(inSettingData == null)
            {
                // 不正なデータ
                return ErrorWftDataAction.Unknown;
            }

            // Overwrite confirmation is requested only for an in-range slot that already holds
            // valid data; answering Cancel returns WriteCancel before anything is sent.
            if (list.Count > inIndex)
            {
                if (list[inIndex].IsValid)
                {
                    // 上書きの確認
                    bool ret = await CommonMessageUtil.DisplayAlertDialog(Resources.COMMON_Msg_Overwrite, "", Resources.COMMON_Button_OK, Resources.COMMON_Button_Cancel);
                    if (ret == false)
                    {
                        return ErrorWftDataAction.WriteCancel;
                    }
                }
            }

            // A valid slot that is not the active one is cleared before the new binary is written,
            // while the active slot is written over directly. A failed delete stops the write.
            if (_SelectedItem.IsValid && !_SelectedItem.IsSelect)
            {
                error = DeleteSettingNumber(0, _SelectedItem.Index - 1);
            }

            if(error != ErrorWftDataAction.Success)
            {
                // 設定Noを削除失敗
                return error;
            }

            // 書き込み
            camera.setWftData(inIndex, true, inSettingData.Binary, (EOSError err) =>
            {
                // A non-OK error turns the result into CommandFail, and that also keeps the
                // setting from being saved below.
                if (err.ErrorID != EOSError.EOS_ERR_OK)
                {
                    error = ErrorWftDataAction.CommandFail;
                }
            });

            // Wf設定情報の書き込みが成功した場合は、設定情報として保存
            if (error == ErrorWftDataAction.Success)
            {
                // The written setting is saved back to the store only after a successful write.
                ds.Save(inSettingData);
            }

            return error;
        }

        /// <summary>
        /// WFT設定情報の読込み
        /// </summary>
        /// 
        /// <returns>エラー情報</returns>
        ErrorWftDataAction Read(int inIndex)
        {
            ErrorWftDataAction error = ErrorWftDataAction.Success;

            EOSCamera camera = EOSCore.getInstance().getConnectedCamera();
            if (camera == null)
            {
                // カメラが未接続
                return ErrorWftDataAction.CamNotConnect;
            }

            // On success the received bytes become a new SettingData and are saved to the store.
            // An empty reply or any non-zero error gives CommandFail instead.
            camera.getWftData(inIndex, true, (err, receiveBytes) =>
            {
                if (err.ErrorID == 0)
                {
                    if (receiveBytes.Length == 0)
                    {

                        //先にデータ未登録
                        //これは起こらないはず
                        System.Diagnostics.Debug.WriteLine("WFT取得失敗（未登録）");
                        error = ErrorWftDataAction.CommandFail;
                    }
                    else
                    {
                        //読込み成功
                        System.Diagnostics.Debug.WriteLine("WFT取得成功");

                        // DataManagerの取得
                        DataManager dmg = DataManager.Instance;

                        // SettingDataを初期化
                        SettingData data = dmg.SettingDataStore.SelectedData ?? new SettingData();

                        // A new object is saved rather than an update to the selected one, so the
                        // only thing carried over from the selected one is its CommonSetting, or a
                        // fresh one when it has none.
                        SettingData readSettingData = new SettingData();
                        readSettingData.Binary = receiveBytes;

                        CommonSetting common = data.CommonSetting ?? new CommonSetting();


                        // 接続設定をWFTポートにて結び付けられたファイル情報で置き換える
                        readSettingData.CommonSetting = common;

                        dmg.SettingDataStore.Save(readSettingData);
                    }
                }
                else
                {
                    System.Diagnostics.Debug.WriteLine($"WFT取得失敗[{err.ErrorID}]");

                    // This branch only adds a log line; the result is CommandFail for every
                    // non-zero error.
                    if (err.ErrorID == EOSError.EOS_ERR_OPERATIONFAILED)
                    {
                        //E00E,,先にデータ未登録（カメラ固有）
                        System.Diagnostics.Debug.WriteLine("WFT取得失敗（未登録）");
                    }
                    error = ErrorWftDataAction.CommandFail;
                }
            });

            return error;
        }
    
        /// <summary>
        /// 設定番号の変更
        /// </summary>
        /// 
        /// <param name="inIndex">変更先設定番号(0～)</param>
        /// <returns></returns>
        ErrorWftDataAction ChangeSettingNumber(int inIndex)
        {
            ErrorWftDataAction error = ErrorWftDataAction.Success;

            EOSCamera camera = EOSCore.getInstance().getConnectedCamera();
            if (camera == null)
            {
                // カメラが未接続
                return ErrorWftDataAction.CamNotConnect;
            }

            // inIndex is 0-based; a non-zero error in the callback gives CommandFail, and
            // otherwise Success is kept.
            camera.changeWftSettingNumber(inIndex, true, (EOSError err) =>
            {
                if (err.ErrorID == 0) {
                } else {
                    error = ErrorWftDataAction.CommandFail;
                }
            });
            return error;
        }

        /// <summary>
        /// 設定番号の削除
        /// </summary>
        /// 
        /// <param name="inIndex">削除設定番号(0～)</param>
        /// <returns></returns>
        ErrorWftDataAction DeleteSettingNumber(int inType, int inIndex)
        {
            ErrorWftDataAction error = ErrorWftDataAction.Success;

            EOSCamera camera = EOSCore.getInstance().getConnectedCamera();
            if (camera == null)
            {
                // カメラが未接続
                return ErrorWftDataAction.CamNotConnect;
            }

            // inType is passed through unchanged; both callers in this class pass 0.
            camera.deleteWftSettingNumber(inType, inIndex, true, (EOSError err) =>
            {
                if (err.ErrorID == 0) {
                } else {
                    error = ErrorWftDataAction.CommandFail;
                }
            });
            return error;
        }
    }

    /// <summary>
    /// One row of the slot list. It holds the 1-based slot number, its text fields and the valid
    /// and selected flags, and builds the strings the list shows.
    /// </summary>
    public class WftDispData
    {
        int _Index;
        string _Name;
        string _Net;
        string _Act;
        bool _HasSecondarySetting;
        bool _isSelect = false;
        bool _isValid = false;

        /// <summary>
        /// Builds a row for an empty slot: the none label as its name, no modes, and both flags
        /// false.
        /// </summary>
        public WftDispData(int inIndex)
        {
            _Index = inIndex;
            _Name = ENST.Resources.CameraWftDatas_Label_SettingNone;
            _Act = "";
            _Net = "";
            _HasSecondarySetting = false;
            _isSelect = false;
            _isValid = false;
        }

        public WftDispData(string inName, string inActMode, string inNetMode, bool inHasSecondary, int inIndex, bool inIsSelect, bool inIsValid)
        {
            _Index = inIndex;
            _Name = inName;
            _Act = inActMode;
            _Net = inNetMode;
            _HasSecondarySetting = inHasSecondary;
            _isSelect = inIsSelect;
            _isValid = inIsValid;
        }

        public int Index
        {
            get => _Index;
        }

        public string Description
        {
            get
            {
                // The active slot is marked with a diamond; other rows get two spaces so the text
                // lines up.
                string select = _isSelect ? "◆" : "  ";

                string name = "";
                if (_isValid)
                {
                    // A valid slot with an empty name shows the no-name label in parentheses; with
                    // Act "A", Net "N", an empty name, Index 2 and selected, the result is "◆ SET2
                    // : A, (no-name label), N".
                    string _name = _Name == "" ? "(" + ENST.Resources.COMMON_Picker_Setting_NoName + ")" : _Name;
                    name = _Act + ", " + _name + ", " + _Net;
                }
                else
                {
                    name = ENST.Resources.CameraWftDatas_Label_SettingNone;
                }

                return select + " " + "SET" + _Index +" : " + name;
            }
        }

        public string Detail
        {
            get
            {
                // Shows the secondary-setting label only when the name is not the none label and a
                // secondary setting exists; otherwise the detail line is empty.
                return _Name != ENST.Resources.CameraWftDatas_Label_SettingNone && _HasSecondarySetting ? ENST.Resources.CameraWftDatas_Label_HasSecondary : "";
            }
        }

        /// <summary>
        /// The setters for IsSelect and IsValid change only the field and raise no notification, so
        /// a bound list does not refresh its Description by itself.
        /// </summary>
        public bool IsSelect
        {
            get => _isSelect;
            set
            {
                _isSelect = value;
            }
        }

        public bool IsValid
        {
            get => _isValid;
            set
            {
                _isValid = value;
            }
        }
    }
}
