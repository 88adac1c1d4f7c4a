/*
 * Lets the user pick a primary NwstBox entry and an optional secondary one for the shared
 * editingNset, and writes them into slots 0 and 1 only when Save is called. UpdatePrimaryItems
 * builds the offered list from the NwstBox store. In the isNotFtpData mode it keeps only
 * transmission methods that fit the ActsBox entries in editingNset; otherwise it takes every store
 * entry. Setting PrimarySelectedItem rebuilds the secondary list, whose candidates depend on the
 * primary's Nmtd and Wset.Ctyp and on the mode of the first ActsBox in editingNset. Both lists
 * hold the store's own objects and renumber duplicate display names whenever they are read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST.NetworkSetting
{
    internal class NetworkSettingNwstSettingViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Primary list; null until UpdatePrimaryItems runs. PrimaryItems reads its Count, so
        /// UpdatePrimaryItems must run before anything reads PrimaryItems.
        /// </summary>
        ObservableCollection<NwstBox> nwstSelectableList;

        NwstBox _PrimarySelectedItem = null;
        NwstBox _SecondarySelectedItem = null;
        /// <summary>
        /// Non-null after the first UpdateSecondaryItems call, because a null list always counts as
        /// changed there.
        /// </summary>
        List<NwstBox> _SecondaryItems = null;
        /// <summary>
        /// Shared editing target. Unlike NetworkSettingActsSettingViewModel, this class writes the
        /// selections into it only from Save.
        /// </summary>
        NsetBox editingNset = null;
        IDataStore<NwstBox> nwstBoxDataStore = DataManager.Instance.NwstBoxDataStore;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(string inName)
        {
            PropertyChangedEventArgs e = new PropertyChangedEventArgs( inName );
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// -1 until a selection is recorded. UpdatePrimaryItems and ReloadItemList reselect the
        /// entry at this position when it is in range.
        /// </summary>
        public int EditingPrimaryIndex
        {
            get; private set;
        } = -1;                             //編集を開始した時点でのインデックス

        /// <summary>
        /// Position in SecondaryItems; UpdateSecondaryItems reselects the entry there whenever it
        /// is in range.
        /// </summary>
        public int EditingSecondaryIndex
        {
            get; private set;
        } = -1;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public NetworkSettingNwstSettingViewModel()
        {            
            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            editingNset = DataManager.Instance.EditingNset;     // 参照

            // Must precede InitializeSelected, which iterates PrimaryItems and so needs
            // nwstSelectableList. It also picks the first entry as a provisional primary.
            UpdatePrimaryItems();
            InitializeSelected();
        }

        /// <summary>
        /// 初期選択アイテムの選択
        /// </summary>
        private void InitializeSelected()
        {
                InitializeSelectedNwst();
        }

        /// <summary>
        /// 選択機器名を通信名設定対応版で初期化
        /// </summary>
        private void InitializeSelectedNwst()
        {
            var primarySelected = (NwstBox)null;
            var secondarySelected = (NwstBox)null;

            var oldData = DataManager.Instance.SavedNset;   // 開始時点の予備機以外設定取得
            // Saved entries are found with GetNwstIndex: 0 for the primary slot and 1 for the
            // secondary. A later match overwrites an earlier one until both are known.
            if( oldData != null )
            {
                // 開始前の予備機以外と一致する名前データを選択する
                foreach( NwstBox nwst in PrimaryItems )
                {
                    if( oldData.GetNwstIndex(nwst) == 0 )
                    {
                        // 予備機以外と一致
                        primarySelected = nwst;
                    }
                    else if( oldData.GetNwstIndex(nwst) == 1 )
                    {
                        // 予備機と一致
                        secondarySelected = nwst;
                    }

                    if( primarySelected != null && secondarySelected != null )
                    {
                        break;
                    }
                }
            }
            // Assigned even when nothing matched, which replaces the provisional primary from
            // UpdatePrimaryItems with null.
            PrimarySelectedItem = primarySelected;
            SecondarySelectedItem = secondarySelected;

            // Records both indices and selects the primary in the store, so later rebuilds can
            // reselect by position.
            SelectPrimaryIndex();
        }

        public void UpdatePrimaryItems()
        {
            ObservableCollection<NwstBox> tmpNwstList = new ObservableCollection<NwstBox>();

            if( DataManager.Instance.SettingDataStore.SelectedData.isNotFtpData )
            {
                var actBox = new ActsBox();
                var hasSecond = false;
                // The last non-BROWSERREMOTE entry of editingNset decides the pattern, unless any
                // BROWSERREMOTE entry exists, which forces pattern 1. When no non-BROWSERREMOTE
                // entry exists, actBox stays the new ActsBox() and its Mode drives the switch.
                foreach( ActsBox acts in DataManager.Instance.EditingNset.ActsBox )
                {
                    if( acts.Mode != NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_BROWSERREMOTE )
                    {
                        actBox = acts;
                    }
                    else
                    {
                        hasSecond = true;
                    }
                }

                var tmpSelectableNwstList = new List<NwstBox>();
                if( hasSecond )
                {
                    tmpSelectableNwstList = FilterSelectableNwst(1);
                }
                else
                {
                    // Example: a single PTP_MOBILE entry gives pattern 2, so only ETHER and
                    // EXTERNAL_IF store entries are offered; a mode not listed here leaves the
                    // list empty.
                    switch( actBox.Mode )
                    {
                    case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_PC:
                        tmpSelectableNwstList = FilterSelectableNwst(3); // RS232 setting
                        break;

                    case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_MOBILE:
                        tmpSelectableNwstList = FilterSelectableNwst(2); // IP setting
                        break;

                    case NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP:
                        tmpSelectableNwstList = FilterSelectableNwst(1); // Ethernet setting
                        break;
                    }
                }

                foreach( NwstBox nwst in tmpSelectableNwstList )
                {
                    tmpNwstList.Add( nwst );
                }
            }
            else
            {
                bool isFtpEnable = false;
                if ((DataManager.Instance.EditingNset.ActsBox != null) &&
                    (0 < DataManager.Instance.EditingNset.ActsBox.Count) &&
                    (DataManager.Instance.EditingNset.ActsBox[ 0 ] is ActsBox) &&
                    (DataManager.Instance.EditingNset.ActsBox[0].Mode == NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_BROWSERREMOTE) &&
                    (DataManager.Instance.EditingNset.ActsBox[ 0 ].CurrentActsModeContainer.Ftpm == NETWORK_FTPS_MODE_N.NETWORK_FTPS_MODE_FTPS)) {
                    isFtpEnable = true;
                }
                // Outside the isNotFtpData mode every store entry is offered, in store order.
                var tmpNwstBoxDataStore = DataManager.Instance.NwstBoxDataStore;
                foreach( NwstBox nwst in tmpNwstBoxDataStore.DataList ) {
                        tmpNwstList.Add( nwst );
                }
            }

            // The collection is replaced, not edited, so bindings learn of the change only through
            // these notifications.
            nwstSelectableList = tmpNwstList;
            NotifyPropertyChanged("PrimaryItems");
            NotifyPropertyChanged("PrimaryItemsCountLabel");

            // Reselects the saved position if it is still valid, otherwise the first entry; an
            // empty list leaves the current selection untouched. Either assignment runs the setter
            // and so rebuilds the secondary list.
            if( EditingPrimaryIndex >= 0 && EditingPrimaryIndex < PrimaryItems.Count )
            {
                PrimarySelectedItem = PrimaryItems[EditingPrimaryIndex];
            }
            else if( nwstSelectableList.Count > 0 )
            {
                PrimarySelectedItem = nwstSelectableList[ 0 ];
            }
        }

        /// <summary>
        /// 選択可能な名前群を取得
        /// </summary>
        /// <param name="pattern">ネットワーク転送方式</param>
        /// <returns></returns>
        private List<NwstBox> FilterSelectableNwst( int pattern )
        {
            // Keeps store entries by Nmtd: pattern 1 keeps ETHER, BUILT_IN_WIRELESS and
            // EXTERNAL_IF; pattern 2 keeps ETHER and EXTERNAL_IF; pattern 3 keeps
            // BUILT_IN_WIRELESS only. Any other pattern gives an empty list, and the kept entries
            // are the store's own objects.
            List<NwstBox> nwstList = new List<NwstBox>();

            foreach( NwstBox nwst in DataManager.Instance.NwstBoxDataStore.DataList )
            {
                switch( pattern )   // ネットワーク転送方式でフィルタ
                {
                    case 1: // イーサネット
                        if( nwst.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_ETHER
                            || nwst.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS
                            || nwst.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_EXTERNAL_IF )
                        {
                        
                            nwstList.Add( nwst );
                        }
                        break;

                    case 2:
                        if( nwst.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_ETHER
                            || nwst.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_EXTERNAL_IF )
                        {
                            nwstList.Add( nwst );
                        }
                        break;

                    case 3:
                        if( nwst.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS )
                        {
                            nwstList.Add( nwst );
                        }
                        break;
                }
            }

            return nwstList;
        }

        /// <summary>
        /// 第2通信設定アイテムの更新
        /// </summary>
        private void UpdateSecondaryItems()
        {
            var isUpdated = false;
            var secondaryItemList = new List<NwstBox>();

            // The first ActsBox of editingNset restricts the candidates below. With no ActsBox, or
            // with no primary, the new list stays empty.
            var tmpActsBoxDataStore = DataManager.Instance.EditingNset.ActsBox;
            ActsBox acts = null;
            if( tmpActsBoxDataStore != null )
            {
                if( tmpActsBoxDataStore.Count > 0 )
                {
                    acts = tmpActsBoxDataStore[0];
                }
            }
           
            // 予備あり判定
            if (this._PrimarySelectedItem != null && acts != null )
            {
                // Candidates are store entries other than the primary (compared with !=). An ETHER
                // primary offers BUILT_IN_WIRELESS entries with INFRASTRUCTURE Ctyp, unless the
                // ActsBox mode is PTP_PC or PTP_MOBILE.
                switch( PrimarySelectedItem.Nmtd )
                {
                    case NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_ETHER:
                        foreach( NwstBox nwst in nwstBoxDataStore.DataList )
                        {
                            if( nwst != _PrimarySelectedItem )
                            {
                                if( ( nwst.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS ) && ( nwst.Wset.Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE ) )
                                {
                                    if ((acts.Mode != NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_PC) && (acts.Mode != NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_MOBILE))
                                    {
                                        secondaryItemList.Add(nwst);
                                    }
                                }
                            }
                        }
                        break;

                    case NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS:
                        if( PrimarySelectedItem.Wset.Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE ) // FTP+TIME出力でclientのみWifiは予備機を選択可能
                        {
                            // A BUILT_IN_WIRELESS primary with INFRASTRUCTURE Ctyp offers ETHER
                            // entries unless the ActsBox mode is PTP_PC or PTP_MOBILE, and
                            // INFRASTRUCTURE wireless entries unless it is PTP_MOBILE. Example:
                            // with mode PTP_PC, a store of [primary, E1 ETHER, W2 wireless
                            // INFRASTRUCTURE] gives [W2].
                            foreach( NwstBox nwst in nwstBoxDataStore.DataList )
                            {
                                if( nwst != _PrimarySelectedItem )
                                {
                                    if( nwst.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_ETHER)
                                    {
                                        //2017/01/24　非FTP通信も含め、イーサネットの予備にWIFIの第2が選択できないように修正。
                                        if((acts.Mode != NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_PC) && (acts.Mode != NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_MOBILE))
                                        {
                                            secondaryItemList.Add( nwst );
                                        }
                                    }

                                    if( ( nwst.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS ) && ( nwst.Wset.Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE ) )
                                    {
                                            if (acts.Mode != NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_MOBILE)
                                            {
                                                secondaryItemList.Add(nwst);
                                            }
                                    }
                                }
                            }
                        }
                        break;

                    // An EXTERNAL_IF primary with INFRASTRUCTURE Ctyp offers only other
                    // INFRASTRUCTURE EXTERNAL_IF entries, and none when the ActsBox mode is
                    // PTP_PC. Any other Nmtd leaves the list empty.
                    case NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_EXTERNAL_IF:
                        if( PrimarySelectedItem.Wset.Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE )
                        {
                            foreach( NwstBox nwst in nwstBoxDataStore.DataList )
                            {
                                if( nwst != _PrimarySelectedItem )
                                {
                                    if( ( nwst.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_EXTERNAL_IF) && ( nwst.Wset.Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE ) )
                                    {
                                        if(acts.Mode != NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_PC)
                                        {
                                            secondaryItemList.Add( nwst );
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
            }

            // The list counts as unchanged when the count is the same and every new entry is
            // already contained; then the old list and its bindings are kept. This also runs with
            // no primary, so clearing the primary replaces a non-empty list with an empty one.
            if(_SecondaryItems != null && _SecondaryItems.Count == secondaryItemList.Count )
            {
                foreach( var item in secondaryItemList )
                {
                    if( _SecondaryItems.Contains( item ) == false )
                    {
                        isUpdated = true;
                        break;
                    }
                }
            }
            else
            {
                isUpdated = true;
            }

            if(isUpdated == true)
            {
                _SecondaryItems = secondaryItemList;
                NotifyPropertyChanged("SecondaryItems");
            }

            // SecondaryItems is non-null here because a null list is always replaced above. During
            // construction the index is still -1, so nothing is reselected.
            if( EditingSecondaryIndex >= 0 && EditingSecondaryIndex < SecondaryItems.Count )
            {
                SecondarySelectedItem = SecondaryItems[EditingSecondaryIndex];
            }
        }

        #endregion // コンストラクタ

        #region プロパティ

        /// <summary>
        /// 予備機以外の名前設定
        /// </summary>
        public NwstBox PrimarySelectedItem
        {
            set
            {
                // Only the field and the bindings change here; editingNset is updated by Save.
                // UpdateSecondaryItems may also set SecondarySelectedItem from
                // EditingSecondaryIndex.
                _PrimarySelectedItem = value;
                NotifyPropertyChanged( "PrimarySelectedItem" );

                UpdateSecondaryItems();
            }

            get
            {
                return _PrimarySelectedItem;
            }
        }

        /// <summary>
        /// 予備機用名前設定
        /// </summary>
        public NwstBox SecondarySelectedItem
        {
            set
            {
                // Neither EditingSecondaryIndex nor editingNset is touched here.
                _SecondarySelectedItem = value;
                NotifyPropertyChanged( "SecondarySelectedItem" );
            }

            get { return _SecondarySelectedItem; }
        }

        /// <summary>
        /// 名前設定個数ラベル
        /// </summary>
        public string PrimaryItemsCountLabel
        {
            get
            {
                // Example: three entries give "(3)"; the read also runs PrimaryItems' renaming.
                return "(" + PrimaryItems.Count.ToString() + ")";
            }
        }
        
        /// <summary>
        /// 予備機以外の名前設定
        /// </summary>
        public ObservableCollection<NwstBox> PrimaryItems
        {
            get
            {                
                // Entries that share a display name get "~(n)~" on NmmeSubName; earlier duplicates
                // are numbered and the last keeps its name. Example: "Y~(1)~" becomes "Y~(2)~".
                // This runs on every read and changes the items in place. If the tildes do not
                // enclose "(number)", "~(n)~" is appended instead.
                if( nwstSelectableList.Count >= 2 )
                {
                    for( int i = nwstSelectableList.Count - 1; i >= 0; i-- )
                    {
                        int _Addnum = 1;
                        // _Addnum restarts for each i. Example: three equal display names whose
                        // sub names have no tildes; while i is the last index, the middle entry
                        // gets "~(1)~" appended and the first gets "~(2)~".
                        for( int j = i - 1; j >= 0; j-- )
                        {
                            if( nwstSelectableList[ i ].Nmme_ForDisp.Equals( nwstSelectableList[ j ].Nmme_ForDisp ) )
                            {
                                int       _Start = nwstSelectableList[ j ].NmmeSubName.IndexOf('~');
                                int         _End = nwstSelectableList[ j ].NmmeSubName.LastIndexOf('~');
                                // The renumbering path needs an int between two characters after
                                // the first tilde and one before the last. Example: "A~(7)~" has
                                // _Start 1 and _End 5, reads "7" from index 3 with length 1, and
                                // becomes "A~(8)~".
                                if( _Start != -1 && _End - _Start >= 3 && int.TryParse( nwstSelectableList[ j ].NmmeSubName.Substring( _Start + 2, _End - _Start - 3 ), out _ ) )
                                {
                                    int      _Index = _Start + 2;
                                    int     _Length = _End - 2 - _Index + 1;
                                    string _StrNum = nwstSelectableList[ j ].NmmeSubName.Substring( _Index, _Length );
                                    int        _Num = int.Parse( _StrNum ) ;

                                    string _StrSubName = nwstSelectableList[ j ].NmmeSubName.Substring( 0, _Start );
                                    _StrSubName = _StrSubName + "~(" + ( _Num + 1 ).ToString() + ")~";

                                    nwstSelectableList[ j ].NmmeSubName = _StrSubName;
                                }
                                else
                                {
                                    nwstSelectableList[ j ].NmmeSubName = nwstSelectableList[ j ].NmmeSubName + "~(" + _Addnum.ToString() + ")~";
                                    _Addnum++;
                                }
                            }
                        }
                    }
                }
                return nwstSelectableList;
            }
        }

        /// <summary>
        /// 予備機用名前群
        /// </summary>
        public List<NwstBox> SecondaryItems
        {
            get
            {
                // Same renaming on the secondary list. Its entries are store objects, so the
                // store's sub names change too. Returns null only before the first
                // UpdateSecondaryItems call.
                if( _SecondaryItems != null )
                {
                    if( _SecondaryItems.Count >= 2 )
                    {
                        for( int i = _SecondaryItems.Count - 1; i >= 0; i-- )
                        {
                            int _Addnum = 1;
                            for( int j = i - 1; j >= 0; j-- )
                            {
                                if( _SecondaryItems[ i ].Nmme_ForDisp.Equals( _SecondaryItems[ j ].Nmme_ForDisp ) )
                                {
                                    int       _Start = _SecondaryItems[ j ].NmmeSubName.IndexOf('~');
                                    int         _End = _SecondaryItems[ j ].NmmeSubName.LastIndexOf('~');
                                    if( _Start != -1 && _End - _Start >= 3 && int.TryParse( _SecondaryItems[ j ].NmmeSubName.Substring( _Start + 2, _End - _Start - 3 ), out _ ) )
                                    {
                                        int      _Index = _Start + 2;
                                        int     _Length = _End - 2 - _Index + 1;
                                        string _StrNum = _SecondaryItems[ j ].NmmeSubName.Substring( _Index, _Length );
                                        int        _Num = int.Parse( _StrNum ) ;

                                        string _StrSubName = _SecondaryItems[ j ].NmmeSubName.Substring( 0, _Start );
                                        _StrSubName = _StrSubName + "~(" + ( _Num + 1 ).ToString() + ")~";

                                        _SecondaryItems[ j ].NmmeSubName = _StrSubName;
                                    }
                                    else
                                    {
                                        _SecondaryItems[ j ].NmmeSubName = _SecondaryItems[ j ].NmmeSubName + "~(" + _Addnum.ToString() + ")~";
                                        _Addnum++;
                                    }
                                }
                            }
                        }
                    }
                }
                return _SecondaryItems;
            }
        }

        #endregion // プロパティ
        #region メソッド

        /// <summary>
        /// 通信設定アイテムを削除
        /// </summary>
        /// <param name="item">対象</param>
        /// <returns>削除できったどうか</returns>
        public bool DeleteItem(NwstBox item)
        {
            bool isRemoved = false;

            // nwstSelectableList is a separate collection, so the entry is removed both from it
            // and from the store. The store removal runs even when the list did not contain the
            // entry, and its result is not returned.
            isRemoved = PrimaryItems.Remove(item);
            nwstBoxDataStore.Select( item );
            nwstBoxDataStore.Remove();
            // Selection moves to the first remaining entry; an empty list clears it if it was the removed entry.
            if( isRemoved && PrimaryItems.Count > 0 )
            {
                PrimarySelectedItem = PrimaryItems[0];
            }
            else if( isRemoved && _PrimarySelectedItem == item )
            {
                PrimarySelectedItem = null;
            }

            // Runs even when the selection did not change, so the candidates are rebuilt from the
            // store after the removal.
            UpdateSecondaryItems();
            NotifyPropertyChanged("PrimaryItemsCountLabel");

            return isRemoved;
        }

        public void EditNewNwstData()
        {
            NwstBox newData = new NwstBox();
            // The default name comes from the current time; an entry created at 14:05:09 is named
            // "Net_14:05:09".
            string dt = DateTime.Now.ToString("HH:mm:ss");
            newData.Nmme = "Net_" + dt;
            // nwstSelectableList is not rebuilt here, so the new entry is not in PrimaryItems
            // until UpdatePrimaryItems or ReloadItemList runs.
            nwstBoxDataStore.SelectNewData( newData );          // 新規登録
            // Position 0 makes a later rebuild reselect the first entry of the list.
            EditingPrimaryIndex = 0;
            PrimarySelectedItem = newData;
        }

        /// <summary>
        /// 通信設定の選択されたindexを記憶する
        /// </summary>
        /// <returns>記憶できたかどうか</returns>
        public bool SelectPrimaryIndex()
        {
            bool isDone = false;

            if( _PrimarySelectedItem != null )
            {
                // The store is selected by object, while the recorded index is the item's position
                // in PrimaryItems. Nothing is recorded when the primary is not in that list.
                int index = PrimaryItems.IndexOf( _PrimarySelectedItem );
                if( index >= 0 )
                {
                    isDone = true;
                    nwstBoxDataStore.Select(_PrimarySelectedItem);
                    EditingPrimaryIndex = index;
                }
            }
            if( _SecondarySelectedItem != null )
            {
                // -1 when the secondary is not in the current list.
                EditingSecondaryIndex = _SecondaryItems.IndexOf( _SecondarySelectedItem );
            }

            return isDone;
        }
        /// <summary>
        /// Records both indices only when both items are set and the store accepts the secondary as
        /// its selection. A null item leaves EditingSecondaryIndex as it was and returns false.
        /// </summary>
        public bool SelectSecondaryIndex()
        {
            bool isDone = false;

            if( _PrimarySelectedItem != null && _SecondarySelectedItem != null )
            {
                    isDone = nwstBoxDataStore.Select(_SecondarySelectedItem);
                    if( isDone )
                    {
                        EditingPrimaryIndex = PrimaryItems.IndexOf( _PrimarySelectedItem );
                        EditingSecondaryIndex = _SecondaryItems.IndexOf( _SecondarySelectedItem );
                    }
            }
            return isDone;
        }

        /// <summary>
        /// 選択されている名前設定をクリア
        /// </summary>
        public void ReleaseSecondary()
        {
            // Only clears the field and notifies; slot 1 of editingNset changes at the next Save,
            // which then calls RemoveSecondaryNwst.
            SecondarySelectedItem = null;
        }

        public void Save()  //  2017/07/26　Save処理内をNoFTPの設定ファイルを考慮した内容へ修正し、現在実行しているアプリの設定ファイル(data.json)に正常に値を返却できるように対応。
        {
            if( _PrimarySelectedItem != null )
            {
                // The selected objects themselves go into editingNset, not new instances, and Smtd
                // takes the primary's Nmtd.
                editingNset.SetNwst(_PrimarySelectedItem, 0);
                //処理モードの変更検知用
                editingNset.Smtd = _PrimarySelectedItem.Nmtd;
            }
            if( _SecondarySelectedItem != null )
            {
                editingNset.SetNwst( _SecondarySelectedItem, 1 );
            }
            else
            {
                editingNset.RemoveSecondaryNwst();  // null → RemoveSecondaryNwstに変更
            }
        }

        /// <summary>
        /// 入力保存許可判定
        /// </summary>
        /// <returns></returns>
        public bool CheckData()
        {
            // Only the primary is required; the secondary is optional.
            if(_PrimarySelectedItem == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// データストアの中身が0かどうか返す
        /// </summary>
        /// <returns></returns>
        public bool IsDataEmptyCheck()
        {
            return nwstBoxDataStore.IsDataEmpty;
        }

        /// <summary>
        /// 予備機用設定を選択ボタンの表示有無
        /// </summary>
        /// <returns></returns>
        public bool IsShowValidateSecondaryButton()
        {
            // Requires a primary whose Nmtd is ETHER, BUILT_IN_WIRELESS or EXTERNAL_IF and whose
            // Wset.Ctyp is INFRASTRUCTURE; every other case returns false.
            if( PrimarySelectedItem != null )
            {
                if ((PrimarySelectedItem.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_BUILT_IN_WIRELESS ||
                 PrimarySelectedItem.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_EXTERNAL_IF ||
                PrimarySelectedItem.Nmtd == NETWORK_AVAILABLE_TRANS_METHOD_N.NETWORK_AVAILABLE_TRANS_METHOD_ETHER) &&
                PrimarySelectedItem.Wset.Ctyp == NETWORK_WIRELESS_CONNECTION_N.NETWORK_WIRELESS_CONNECTION_INFRASTRUCTURE)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// リスト内容更新(再取得)
        /// </summary>
        public void ReloadItemList()
        {
            // Rebuilds the primary list from the store and editingNset, so entries added or
            // removed since the last build show up.
            UpdatePrimaryItems();
            NotifyPropertyChanged("PrimaryItems");

            if(EditingPrimaryIndex >= 0 && EditingPrimaryIndex < PrimaryItems.Count)
            {
                PrimarySelectedItem = PrimaryItems[EditingPrimaryIndex];
            }

            // Rebuilds the candidates for the current primary. After this call SecondaryItems is
            // non-null, and the saved secondary position is reselected if it is still in range.
            UpdateSecondaryItems();
            if( EditingSecondaryIndex >= 0 && EditingSecondaryIndex < SecondaryItems.Count )
            {
                SecondarySelectedItem = SecondaryItems[EditingSecondaryIndex];
            }

            NotifyPropertyChanged("PrimaryItemsCountLabel");
        }
        #endregion
    }
}
