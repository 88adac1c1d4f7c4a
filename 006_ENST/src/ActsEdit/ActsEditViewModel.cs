/*
 * View model for editing one ActsBox preset from DataManager's shared store. On construction it
 * builds a working ActsBox from the store's selected preset, or a blank one if none is selected.
 * It then loads the name into the entry field and picks the network mode that matches the preset,
 * and that choice builds the sub-view shown beside the form. CheckData must run before Save,
 * because only CheckAndSetActsName moves the entered name into SelectedItem. Save and Cancel
 * forward to the FTP panel when FTP is selected, then commit to or cancel the store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST.ActsEdit
{
    internal class ActsEditViewModel : INotifyPropertyChanged
    {
        /// <summary>選択可能ネットワーク種別</summary>
        private List<NetworkCommunication>? networkCommunicationList;

        /// <summary>選択したプリセット</summary>
        public ActsBox? SelectedItem { get; private set; } = null;

        // ローカル変数
        /// <summary>動作設定</summary>
        private NetworkCommunication? _SelectedMode;
        /// <summary>
        /// Set only in the SelectedMode setter and exposed through SubView.
        /// </summary>
        private ContentView? _SubView;

        /// <summary>FTP画面のView</summary>
        private ENST.FTPSetting.FTPSettingMainView ftpSettingView = null;

        /// <summary>ブラウザリモート画面のView</summary>
        private ENST.BrowserRemoteSetting.BrowserRemoteSettingMainView browserRemoteSettingView = null;

        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Property names are passed as strings, so they must match the bound property names
        /// exactly or the view will not refresh.
        /// </summary>
        protected void NotifyPropertyChanged(String inName)
        {
            var changedEvent = new PropertyChangedEventArgs(inName);
            if (PropertyChanged != null)
            {
                PropertyChanged(this, changedEvent);
            }
        }

        /// <summary>
        /// ActsBoxStorageクラスのインスタンス
        /// </summary>
        private IDataStore<ActsBox> actsBoxDataStore = DataManager.Instance.ActsBoxDataStore;

        /// <summary>
        /// Raw entry text, copied into SelectedItem.Anme only when CheckAndSetActsName accepts it.
        /// </summary>
        private string? _inputActsSettingName;
        /// <summary>
        /// Starts true so no error shows before the first check; read by CheckData and
        /// ActsSettingNameErrMsg.
        /// </summary>
        private bool isValidActsSettingName;

        /// <summary>
        /// 初期化
        /// </summary>
        public ActsEditViewModel()
        {
            this.Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // 固有データの初期化
            if (this.actsBoxDataStore.SelectedData != null)
            {
                // Edits go to a separate ActsBox built from the selected preset; Save writes only
                // the name back into the store's selected data.
                this.SelectedItem = new ActsBox(this.actsBoxDataStore.SelectedData);
            }
            else
            {
                // With nothing selected a blank preset is edited, and Save adds it to the store
                // through SelectNewData.
                this.SelectedItem = new ActsBox();
            }

            // ネットワーク種別リスト初期化
            this.networkCommunicationList = new List<NetworkCommunication>();
            // Only the FTP entry is offered, so the mode picker has a single choice and
            // InitializeSelectedMode always ends up selecting FTP.
            this.networkCommunicationList.Add(new NetworkCommunication(NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP));

            this.InitializeEntry();    // 入力項目
            this.InitializeErrMsg();    // エラーメッセージ

            // 選択項目初期化
            this.InitializeSelected();
        }


        /// <summary>
        /// 入力項目の初期化
        /// </summary>
        private void InitializeEntry()
        {
            // If the preset has no name, the setter ignores the null and the entry field stays
            // null.
            this.InputActsSettingName = this.SelectedItem?.Anme;
        }

        /// <summary>
        /// エラーメッセージの初期化
        /// </summary>
        private void InitializeErrMsg()
        {
            // 入力規格
            this.isValidActsSettingName = true;
        }

        /// <summary>
        /// 選択項目の初期化
        /// </summary>
        private void InitializeSelected()
        {
            // 動作設定
            this.InitializeSelectedMode();
        }

        /// <summary>
        /// 動作設定
        /// </summary>
        private void InitializeSelectedMode()
        {
            // Falls back to the first list entry when no entry matches the preset's Mode. For
            // example, a preset whose Mode is browser remote gets FTP here, and the setter then
            // overwrites SelectedItem.Mode with FTP.
            NetworkCommunication? value = null;
            if (this.SelectedItem != null)
            {
                foreach (var dataNet in this.networkCommunicationList)
                {
                    if (value == null)
                    {
                        value = dataNet;
                    }

                    if (dataNet.Value == this.SelectedItem.Mode)
                    {
                        value = dataNet;
                        break;
                    }
                }

                // Assigning through the property rather than the field creates the sub-view and
                // raises the change notifications.
                this.SelectedMode = value;
            }
        }

        /// <summary>EditMainPageの「項目」リストに表示する項目</summary>
        public System.Collections.ObjectModel.ObservableCollection<ActsBox> Items
        {
            // Returns the store's live collection, so list changes made by the store show up
            // without extra notifications.
            get { return this.actsBoxDataStore.DataList; }
        }

        /// <summary>
        /// 入力データの確認
        /// </summary>
        public Boolean CheckData()
        {
            // Validates the name and, if it is valid, also stores it into SelectedItem.
            this.CheckAndSetActsName();

            if (this.isValidActsSettingName == true)
            {
                return true;
            }
            else
            {
                return false; // エラーがあれば処理中断
            }
        }

        /// <summary>
        /// 保存（フッターにある保存ボタン押下）
        /// </summary>
        public void Save()
        {
            // A fresh preset, opened with no stored selection, is added to the store first, so
            // that the panel's settings and the name below are saved into it.
            if (this.actsBoxDataStore.SelectedData == null)
            {
                this.actsBoxDataStore.SelectNewData(this.SelectedItem);
            }

            // Only the FTP panel saves its own settings here; any other mode saves nothing beyond
            // the name.
            if (this._SelectedMode != null)
            {
                if (this._SelectedMode.Value == NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP)
                {
                    this.ftpSettingView!.OnSave();
                }
                else
                {
                    // 未サポート
                }
            }

            // If CheckData has not run, SelectedItem.Anme still holds the name it was loaded with,
            // not the edited text.
            this.actsBoxDataStore.SelectedData!.Anme = this.SelectedItem.Anme;
        }

        /// <summary>
        /// キャンセル（フッターにあるキャンセルボタン押下）
        /// </summary>
        public void Cancel()
        {
            // The FTP panel discards its edits first, then the store cancels its own pending
            // state.
            if (this._SelectedMode != null)
            {
                if (this._SelectedMode.Value == NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP)
                {
                    this.ftpSettingView!.OnCancel();
                }
                else
                {
                    // 未サポート
                }
            }
            this.actsBoxDataStore.Cancel();
        }

        /// <summary>
        /// ACTS編集　→　設定情報全体削除
        /// </summary>
        public void Delete()
        {
            // Removal acts on the store's current selection, not on the working SelectedItem.
            this.actsBoxDataStore.Remove();
        }

        /// <summary>動作設定のリスト用</summary>
        public List<NetworkCommunication> CommunicationMode
            => this.networkCommunicationList;
      
        /// <summary>
        /// 選択した動作設定
        /// </summary>
        public NetworkCommunication SelectedMode
        {
            get
            {
                return this._SelectedMode;
            }

            set
            {
                this._SelectedMode = value;

                // Only browser remote gets its own view; any other mode, including null, shows the
                // FTP view. Each view is created on first use and reused after that.
                if (this._SelectedMode != null && this._SelectedMode.Value == NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_BROWSERREMOTE)
                {
                    if (this.browserRemoteSettingView == null)
                    {
                        this.browserRemoteSettingView = new ENST.BrowserRemoteSetting.BrowserRemoteSettingMainView();
                    }
                    this._SubView = this.browserRemoteSettingView;
                }
                else
                {
                    if (this.ftpSettingView == null)
                    {
                        this.ftpSettingView = new ENST.FTPSetting.FTPSettingMainView();
                    }
                    this._SubView = this.ftpSettingView;
                }

                // Notifications fire before Mode is written back, so handlers see the new
                // SelectedMode while SelectedItem.Mode still holds the old value.
                this.NotifyPropertyChanged("SelectedMode");
                this.NotifyPropertyChanged("SubView");

                if (this._SelectedMode != null)
                {
                    // A null selection leaves SelectedItem.Mode unchanged.
                    this.SelectedItem.Mode = this._SelectedMode.Value;
                }
            }
        }

        /// <summary>
        /// 選択した動作設定に合う設定項目
        /// </summary>
        public ContentView? SubView
            => this._SubView;

        /// <summary>設定情報名称の入力</summary>
        public string? InputActsSettingName
        {
            get
            {
                return this._inputActsSettingName;
            }
            set
            {
                // Null is ignored, so a binding cannot clear the field to null; an empty string is
                // accepted and stored.
                if (value != null)
                {
                    this._inputActsSettingName = value;
                    this.NotifyPropertyChanged("InputActsSettingName");
                }
            }
        }

        /// <summary>
        /// 入力された設定情報名称名を確認して
        /// 設定をします。
        /// </summary>
        public void CheckAndSetActsName()
        {
            // A rejected name leaves SelectedItem.Anme at its previous value; only the validity
            // flag changes.
            if (NetworkCommonUtil.CheckAsciiNormalStrNoSpace(this._inputActsSettingName) == true && this.SelectedItem != null)
            {
                this.isValidActsSettingName = true;
                this.SelectedItem.Anme = this._inputActsSettingName;
            }
            else
            {
                this.isValidActsSettingName = false;
            }

            // Raised on every check, so a later valid entry clears a previously shown error.
            this.NotifyPropertyChanged("ActsSettingNameErrMsg");
        }


        /// <summary>設定情報名称のエラーメッセージを返す</summary>
        public String ActsSettingNameErrMsg
        {
            get
            {
                // Empty while the name is valid; otherwise the shared invalid-input resource text.
                String sentence = "";

                if (this.isValidActsSettingName == true)
                {

                }
                else
                {
                    sentence = Resources.COMMON_Msg_Invalid_Input;
                }

                return sentence;
            }
        }
    }
}
