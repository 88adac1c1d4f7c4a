/*
 * Tracks the USB cameras the camera library reports, keeps a filtered list of supported ones with
 * a bindable selection, and connects to the selected camera. The constructor subscribes
 * HandleEvent to the core's events and builds the list once, but only if the core is already
 * initialized. Later detect events rebuild the list through updateDetectCameraList on the main
 * thread. The list getter numbers cameras whose display names clash by writing SubName. A change
 * of selection raises PropertyChanged and UpdateCameraBtnStateEvent, so the page re-reads
 * IsSelectCameraItem and IsWritableCameraItem. GetWftDataList and GetCurrentSelectSetNumber read
 * the connected camera's network-setting properties.
 */
using System.ComponentModel;

using com.selnevel.eos;
using static EDSDKLib.EDSDK;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace ENST.Top
{
    // 旧ENST.Detect.ViewModels.DetectViewModel クラス
    internal class TopCameraViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for SelectedCameraItem; null means no selection.
        /// </summary>
        private DetectCamera _SelectedCamera;
        /// <summary>
        /// Written by the IsSelectCameraItem getter, which recomputes it on every read.
        /// </summary>
        private bool _isSelectCameraItem = false;

        public event PropertyChangedEventHandler PropertyChanged;

        // オブザーバパターン
        public delegate void UpdateCameraButtonHandler();

        /// <summary>
        /// Invoked whenever the selection changes; null while nobody has subscribed.
        /// </summary>
        public UpdateCameraButtonHandler UpdateCameraBtnStateEvent;

        // データバインド 更新通知
        protected void NotifyPropertyChanged(string inName)
        {
            PropertyChangedEventArgs eventArgs = new PropertyChangedEventArgs(inName);
            if (PropertyChanged != null)
            {
                PropertyChanged(this, eventArgs);
            }
        }
        /// <summary>
        /// The working list; the DetectedCameraList setter replaces it as a whole.
        /// </summary>
        private List<DetectCamera> _DetectedCameraList = new List<DetectCamera>();

        // ビジュアル化に伴い追加
        private EOSCamera targetConnectedCamera = null;

        public TopCameraViewModel()
        {
            Initialize();
        }

        /// <summary>
        /// UILockを含んだカメラへの接続メソッド
        /// </summary>
        /// <returns>成功/失敗</returns>
        public bool ConnectCameraWithUILock()
        {
            // Connects the selected camera. Only on success is the core's connected camera asked
            // to lock its UI, and the connect result is returned unchanged.
            bool result =  ConnectCamera(_SelectedCamera);
            if (result == true)
            {
                EOSCamera connectCamera = EOSCore.getInstance().getConnectedCamera();
                if (connectCamera != null)
                {
                    connectCamera.UILock(true);
                } 
            }

            return result;
        }

        /// <summary>
        /// カメラへの接続メソッド
        /// </summary>
        /// <param name="detectCamera">　カメラの情報</param>
        /// <returns>成功/失敗</returns>
        public bool ConnectCamera(DetectCamera detectCamera)
        {
            bool isConnected_loc = false;

            if (detectCamera != null)
            {
                // The connection string is "USBID:" plus PortName, so an empty port name gives
                // "USBID:". The callback sets the local flag only when ErrorID is 0, and the
                // method returns the flag as it stands after connectCamera returns. A null camera
                // gives false.
                EOSCore.getInstance().connectCamera("USBID:" + detectCamera.PortName, true,

                    // 接続イベント
                    (err, connectedCamera) =>
                        {
                            if (err.ErrorID == 0)
                            {
                                this.targetConnectedCamera = connectedCamera;
                                isConnected_loc = true;
                            }

                        });
            }
            return isConnected_loc;
        }


        public DetectCamera SelectedCameraItem
        {
            get { return _SelectedCamera; }
            set
            {
                // The field is stored first, then bindings are told, then the button callback
                // runs, so handlers read the new selection.
                _SelectedCamera = value;
                NotifyPropertyChanged("SelectedCameraItem");
                // ボタン更新の更新
                updateCameraButtonState();
            }
        }

        public bool IsSelectCameraItem
        {
            get
            {
                // A camera with an empty Name counts as unselected. Because Name falls back to the
                // USB id, this happens only when both name keys are missing.
                _isSelectCameraItem =
                    (_SelectedCamera != null) && (_SelectedCamera.Name != "");
                return _isSelectCameraItem;
            }
        }

        public bool IsWritableCameraItem
        {
            get
            {
                // Writing needs a non-empty store and a named selection. The checks run in order,
                // so SelectedData is read only when the store has data.
                if (DataManager.Instance.SettingDataStore.IsDataEmpty)
                {
                    return false;
                }
                else if (IsSelectCameraItem == false)
                {
                    return false;
                }
                else
                {
                    // WI-FI対応カメラでない場合Smtdが2(dump)の場合
                    // カメラへの書き出しOFFにする
                    if (_SelectedCamera != null
                        && CameraManager.Instance.isNotSupportBuiltInWiFiCamera(_SelectedCamera.ModelID)
                        && DataManager.Instance.SettingDataStore.SelectedData.NifData.Data.Nset.Smtd == DotnetEdsNIFParse.NIFParseWrap.NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS)
                    {
                        return false;
                    }
                    // 上記以外の場合は書込みボタンをON
                    return true; 
                }
            }
        }

        public void updateCameraButtonState()
        {
            if (UpdateCameraBtnStateEvent != null)
            {
                UpdateCameraBtnStateEvent();
            }
        }

        public List<WftCameraData> GetWftDataList()
        {
            // Stays null when no camera is connected, so callers must tell null (no camera) apart
            // from an empty list.
            List<WftCameraData> wftDataList = null;

            EOSCamera connectCamera = EOSCore.getInstance().getConnectedCamera();
            if (connectCamera != null)
            {
                EOSProperty networkSettingInfo = connectCamera.getWftNetworkSetInfo();
                // Each cast assumes the property's Data holds that array type; any other type
                // throws InvalidCastException. Act info and net info both arrive as
                // EdsNetActInfoArray.
                EdsNetworkSetInfoArray networkSettingArray = (EdsNetworkSetInfoArray)networkSettingInfo.Data;

                EOSProperty networkActInfo = connectCamera.getWftActInfo();
                EdsNetActInfoArray networkActInfoArray = (EdsNetActInfoArray)networkActInfo.Data;

                EOSProperty networkNetInfo = connectCamera.getWftNetInfo();
                EdsNetActInfoArray networkNetInfoArray = (EdsNetActInfoArray)networkNetInfo.Data;

                wftDataList = new List<WftCameraData>();

                // Produces one row per network-setting entry, in the camera's order, whether the
                // entry is valid or not.
                foreach (EdsNetworkSetInfo set in networkSettingArray.arrayNetworkSetInfo)
                {
                    WftCameraData wftCameraData = new WftCameraData();
                    wftCameraData.isValid = set.isValid != 0;
                    if (wftCameraData.isValid)
                    {
                        wftCameraData.Name = set.setName;

                        wftCameraData.ActMode1 = getActInfoStr(set.actInfoNum1, networkActInfoArray);
                        wftCameraData.NetMode1 = getNetInfoStr(set.netInfoNum1, networkNetInfoArray);

                        wftCameraData.ActMode2 = getActInfoStr(set.actInfoNum2, networkActInfoArray);
                        wftCameraData.NetMode2 = getNetInfoStr(set.netInfoNum2, networkNetInfoArray);
                    }
                    else
                    {
                        // An invalid entry shows the localized "none" label with empty first-mode
                        // strings, and its second-mode fields are left unset.
                        wftCameraData.Name = Resources.CameraWftDatas_Label_SettingNone;
                        wftCameraData.ActMode1 = "";
                        wftCameraData.NetMode1 = "";
                    }

                    // && binds tighter than ||, so HasSecondary is true when both net numbers are
                    // nonzero or both act numbers are nonzero, whether or not the entry is valid.
                    // For example, net 1 and 2 with act 1 and 0 gives true.
                    if (set.netInfoNum1 != 0 && set.netInfoNum2 != 0 || set.actInfoNum1 != 0 && set.actInfoNum2 != 0)
                    {
                        wftCameraData.HasSecondary = true;
                    }

                    wftDataList.Add(wftCameraData);
                }
            }

            return wftDataList;
        }

        private string getActInfoStr(uint actInfoNum, EdsNetActInfoArray networkActInfoArray)
        {
            string actStr = "";
            // Slot numbers are 1-based. 0 means unused and gives "", and so does any number above
            // dataSetMaxNum. Number 1 reads arrayNetActInfo[0].
            if (actInfoNum > 0 && actInfoNum <= networkActInfoArray.dataSetMaxNum)
            {
                // The raw mode is cast to the parser's communication-mode enum and turned into a
                // display string.
                DotnetEdsNIFParse.NIFParseWrap.NETWORK_COMMUNICATION_MODE_N actMode = (DotnetEdsNIFParse.NIFParseWrap.NETWORK_COMMUNICATION_MODE_N) networkActInfoArray.arrayNetActInfo[actInfoNum-1].mode;
                actStr = NetworkCommunication.ModeString(actMode);
            }

            return actStr;
        }
        
        private string getNetInfoStr(uint netInfoNum, EdsNetActInfoArray networkNetInfoArray)
        {
            string netStr = "";
            // Follows the same 1-based rule as getActInfoStr, but the mode is read as a transfer
            // method.
            if (netInfoNum > 0 && netInfoNum <= networkNetInfoArray.dataSetMaxNum)
            {
                DotnetEdsNIFParse.NIFParseWrap.NETWORK_AVAILABLE_TRANS_METHOD_N mode = (DotnetEdsNIFParse.NIFParseWrap.NETWORK_AVAILABLE_TRANS_METHOD_N) networkNetInfoArray.arrayNetActInfo[netInfoNum - 1].mode;
                netStr = NetworkInterface.NetworkIFString(mode);
            }
            return netStr;
        }

        public int GetCurrentSelectSetNumber()
        {
            // -1 means no camera is connected; otherwise the camera's currentNum is returned as an
            // int.
            int setNumber = -1;
            EOSCamera connectCamera = EOSCore.getInstance().getConnectedCamera();
            if (connectCamera != null)
            {
                EOSProperty currentNumInfo = connectCamera.getWftNetworkSetInfo();
                EdsNetworkSetInfoArray currentNum_info = (EdsNetworkSetInfoArray)currentNumInfo.Data;
                setNumber = (int) currentNum_info.currentNum;
            }

            return setNumber;
        }

        // 各機能の初期化
        private void Initialize()
        {
            EOSCore eosCore = EOSCore.getInstance();
            // When the core is not initialized, no listener is added and the list stays empty, so
            // this view model receives no camera events.
            if (eosCore.isInitialized())
            {
                EOSCore.setOption(268470569, null);

                EOSEventListener handlers = new EOSEventListener( HandleEvent );
                // A single listener takes all core events; HandleEvent then picks them out by
                // event ID.
                EOSCore.getInstance().addEventListener(EOSEvent.EventType.EOS_CORE_EVENT, handlers);

                // Builds the first list from the core's current detect list.
                updateDetectCamera();
            }

    }

        // コールバック処理
        void HandleEvent(EOSEvent.EventType inEventType, object inObject, EOSEvent inEvent)
        {
            // The camera library calls on its own threads; the handling updates the list and the
            // buttons, so it runs on the main thread.
            if (!MainThread.IsMainThread)
            {
                // Calls itself again on the main thread with the same arguments and returns, so
                // the switch below runs only on the main thread.
                MainThread.BeginInvokeOnMainThread(() => HandleEvent(inEventType, inObject, inEvent));
                return;
            }
            // EventType 毎に判断したいので switch を使う
            switch (inEvent.getEventID())
            {
                case EOSEvent.EventID.EOS_EVENT_CAMERA_DETECTED:  // スイッチがONに切り替わった時はDetectEvent
                    System.Console.WriteLine("DetectViewModel.HandleEvent :: EventType = {0} / EventID = {1}",
                        inEventType, inEvent.getEventID());
                    // The argument is cast here, but HandleCameraDetected ignores it and asks the
                    // core for the list again.
                    HandleCameraDetected((List<Dictionary<string, object>>)inEvent.EventArg);
                    break;
                case (EOSEvent.EventID.EOS_EVENT_CAMERA_CONNECTED):  // スイッチが逆状態の時に接続された時はConnectEvent
                    System.Console.WriteLine("DetectViewModel.HandleEvent :: EventType = {0} / EventID = {1}",
                        inEventType, inEvent.getEventID());
                    HandleCameraConnected((EOSCamera)inEvent.EventArg);
                    break;
                case EOSEvent.EventID.EOS_EVENT_CAMERA_DISCONNECTED:
                    System.Console.WriteLine("DetectViewModel.HandleEvent :: EventType = {0} / EventID = {1}",
                        inEventType, inEvent.getEventID());
                    // HandleCameraDisconnected acts only while the core still reports a connected
                    // camera and the event's camera is the one this view model connected.
                    HandleCameraDisconnected((EOSCamera)inEvent.EventArg);
                    break;
                default:
                    break;
            }
        }

        public List<DetectCamera> DetectedCameraList
        {
            get
            {
                // 同名のカメラを検出した場合、名前に" ~(n)~"のサブネームを付与する
                // nは1から始まる連番
                // 同名のカメラすべてにつける
                // 途中にサブネームが付与されているカメラがいた場合は番号を飛ばさない。
                if (_DetectedCameraList.Count >= 2) // 2台以上の場合のみ
                {
                    // For each camera i, taken from the end, every earlier camera j with an equal
                    // display name is renamed. A j without "~" gets "~(1)~", "~(2)~" and so on in
                    // the order met going backwards, with the count restarting for each i.
                    for (int i = _DetectedCameraList.Count - 1; i >= 0; --i) // 後ろから順にみていく
                    {
                        int sameNameCnt = 1;
                        for (int j = i - 1; j >= 0; --j) // それよりも前を探していく
                        {
                            if (_DetectedCameraList[i].Name_forDisp.Equals(_DetectedCameraList[j].Name_forDisp))
                            {
                                // サブネームに1~9009が含まれているかどうか
                                int firstSign = _DetectedCameraList[j].Name_forDisp.IndexOf('~');
                                int lastSign = _DetectedCameraList[j].Name_forDisp.LastIndexOf('~');
                                if (firstSign != -1 && lastSign != -1) // ~が含まれている場合
                                {
                                    // Worked example: for "Cam~(1)~", firstSign is 3 and lastSign
                                    // is 7, so begin is 5, end is 5 and length is 1. chkStr is
                                    // "1", and the SubName becomes "Cam~(2)~".
                                    int begin = firstSign + 2;
                                    int end = lastSign - 2;
                                    int length = end - begin + 1;
                                    string chkStr = _DetectedCameraList[j].Name_forDisp.Substring(begin, length);

                                    // サブネームに1~9009が含まれている場合、+1にして上書きする
                                    int chkInt = Int32.Parse(chkStr);

                                    string replaceStr = _DetectedCameraList[j].Name_forDisp.Substring(0, firstSign);
                                    replaceStr += "~(" + (chkInt + 1).ToString() + ")~";
                                    _DetectedCameraList[j].SubName = replaceStr;
                                }
                                else // リストのサブネームに1 ~ 9999が含まれているかどうか
                                {
                                    // Example: with two cameras both shown as "Cam", pass i=1
                                    // matches j=0 and camera 0 becomes "Cam~(1)~". Pass i=0 has no
                                    // earlier cameras, so camera 1 stays "Cam".
                                    _DetectedCameraList[j].SubName = _DetectedCameraList[j].Name_forDisp + "~(" + sameNameCnt.ToString() + ")~";
                                    sameNameCnt++;
                                }
                            }
                        }
                    }
                }
                return _DetectedCameraList;
            }
            set
            {
                // Replaces the reference and notifies bindings. The numbering is not run here; it
                // runs on the next read.
                _DetectedCameraList = value;
                NotifyPropertyChanged("DetectedCameraList");
            }
        }

        // SINGLE 環境のみ有効 接続完了時の処理
        // Detectリスト更新
        private void HandleCameraDetected(List<Dictionary<string, object>> inDetectList)
        {
            // The incoming list is ignored; updateDetectCameraList reads the core's list itself.
            updateDetectCameraList();
        }

        // カメラ取得主処理
        private async void updateDetectCameraList()
        {
            // リストからの削除を行ったかどうか
            bool isChange = true;
            // newList is the list that gets published. The add and delete lists below work on
            // _DetectedCameraList separately.
            List<DetectCamera> newList = new List<DetectCamera>();
            DetectCamera newSelectedCamera = null;

            // DetectedCameraListから各カメラの追加を行う
            List<DetectCamera> addedCameraList = new List<DetectCamera>();
            // データ取得
            List<Dictionary<string, object>> cameraList = (List<Dictionary<string, object>>)EOSCore.getInstance().getDetectCameraList();
            // Each reported camera is wrapped and added to newList if it is supported and
            // USB-connected, with still-only models needing the probe below. It is then matched by
            // Name against the known list.
            foreach (Dictionary<string, object> detectCamera in cameraList)
            {
                bool isExist = false;
                
                // 追加するカメラの取得
                DetectCamera addedCamera = new DetectCamera(detectCamera);

                // 非対応リストにあるかどうかの判定 なければ追加する
                if (CameraManager.Instance.isSupportCamera(addedCamera.ModelID) 
                    && addedCamera.IsUsbConnected) // 検出したカメラがUSB接続かどうか
                {
                    // 静止画専用機の場合はEVFモード切替機能の存在を確認
                    if (CameraManager.Instance.isSupportOnlyStillModeCamera(addedCamera.ModelID))
                    {
                        // カメラ接続
                        if (ConnectCamera(addedCamera))
                        {
                            EOSCamera connectedCamera = EOSCore.getInstance().getConnectedCamera();
                            if (connectedCamera != null)
                            {
                                // カメラ状態がEVFになっているかどうかで接続できないカメラ か 接続できるカメラ か判定する
                                EOSProperty evfMode = connectedCamera.getEvfMode();
                                if ((int)evfMode.Data == EOSProperty.EOS_EVFMODE_MOVIE_ENABLE)
                                {
                                    // EVFが有効になっている場合はリストに追加せず警告ダイアログ表示する
                                    // UIが生成されていた場合
                                    if (Application.Current.MainPage != null)
                                    {
                                        
                                        // When a page is shown, a localized alert is awaited.
                                        // Before any page exists, the error goes into
                                        // DataManager's initialization error instead, unless that
                                        // already holds ENST_ERROR_APP_REQUIRE_UPDATE, which keeps
                                        // priority.
                                        await CommonMessageUtil.DisplayAlertDialog(Resources.COMMON_Msg_Error_NotSupportedVideoMode, "", Resources.COMMON_Button_OK);
                                    }
                                    else
                                    {
                                        // ENSTError.ERROR_CODE.ENST_ERROR_APP_REQUIRE_CHANGE_MOVIEMODE(120)のエラーがあったらそれが出力される
                                        if (DataManager.Instance.initializeDataError.ErrorCode !=
                                            ENSTError.ERROR_CODE.ENST_ERROR_APP_REQUIRE_UPDATE)
                                            DataManager.Instance.initializeDataError.ErrorCode =
                                            ENSTError.ERROR_CODE.ENST_ERROR_APP_REQUIRE_CHANGE_MOVIEMODE;
                                    }
                                }
                                else
                                {
                                    // EVF状態でないカメラならリストに追加
                                    newList.Add(addedCamera);
                                }
                                // 切断
                                EOSCore.getInstance().disconnectCamera(connectedCamera, 0);
                            }
                        }
                    }
                    else
                    {
                        //静止画専用機以外は常に新規に追加する
                        newList.Add(addedCamera);
                    }
                }

                // This matching runs whether or not the camera passed the support filter. If the
                // known match is the current selection, the new wrapper becomes the candidate
                // selection.
                foreach (DetectCamera camera in _DetectedCameraList)
                {
                    if (camera.Name == addedCamera.Name)
                    {
                        isExist = true;
                        if (camera != _SelectedCamera)
                        {
                            break;
                        }
                        else
                        {
                            newSelectedCamera = addedCamera;
                            break;
                        }
                    }

                }

                if (isExist == false)
                {
                    // Only cameras with no known name match go into addedCameraList.
                    addedCameraList.Add(addedCamera);
                }
            }

            // DetectedCameraListから削除されているカメラを削除する
            List<DetectCamera> deleteCameraList = new List<DetectCamera>();
            foreach (DetectCamera detectedCamera in _DetectedCameraList)
            {
                bool isExist = false;
                // Known cameras are compared against addedCameraList, which holds only names new
                // in this pass.
                foreach (DetectCamera addedCamera in addedCameraList)
                {
                    if (addedCamera.Name == detectedCamera.Name)
                    {
                        isExist = true;
                        break;
                    }
                }
                if (isExist == false)
                {
                    deleteCameraList.Add(detectedCamera);
                }
            }

            foreach (DetectCamera addedCamera in addedCameraList)
            {
                _DetectedCameraList.Add(addedCamera);

                isChange = true;
            }

            foreach (DetectCamera deleteCamera in deleteCameraList)
            {
                _DetectedCameraList.Remove(deleteCamera);

                isChange = true;
            }

            if (isChange)
            {
                // The published list is newList, which takes the place of _DetectedCameraList
                // including the changes made just above.
                DetectedCameraList = newList;
                // The first camera is auto-selected when nothing is selected or the selection is
                // gone. A surviving selection is re-pointed to its new wrapper.
                if (newSelectedCamera == null || !newList.Contains(newSelectedCamera))
                {
                    // Example: if the previous selection is missing and newList holds two cameras,
                    // the first is selected; an empty newList gives null.
                    newSelectedCamera = newList.Count > 0 ? newList[0] : null;
                }
                if (newSelectedCamera != _SelectedCamera)
                {
                    // The setter runs only on a real change, so notifications and the button
                    // callback are not raised needlessly.
                    SelectedCameraItem = newSelectedCamera;
                }
            }
        }

        private void HandleCameraConnected(EOSCamera camera)
        {
        }

        private void HandleCameraDisconnected(EOSCamera camera)
        {
            // Appのビジュアル化に伴い、カメラ接続が確立した時の処理を変更
            EOSCamera nowTargetCamera = EOSCore.getInstance().getConnectedCamera();
            if (nowTargetCamera != null)
            {
                // This is a reference comparison with the camera kept by ConnectCamera's callback.
                if (this.targetConnectedCamera == camera)
                {
                    updateDetectCameraList();

                    // Sets the top page as the next page and pops the current one; PopAsync is not
                    // awaited.
                    PageManager.Instance.NextPage = PageManager.PAGE_TYPE.PAGE_TOP;
                    Application.Current.MainPage.Navigation.PopAsync();
                }
            }

        }

        private void updateConnectedCamera(EOSCamera camera)
        {
            // Does the same as updateDetectCamera; the camera parameter is not used.
            HandleCameraDetected((List<Dictionary<string, object>>)EOSCore.getInstance().getDetectCameraList());
        }


        // 起動時の取得処理
        private void updateDetectCamera()
        {
            HandleCameraDetected((List<Dictionary<string, object>>)EOSCore.getInstance().getDetectCameraList());
        }

    }
}
