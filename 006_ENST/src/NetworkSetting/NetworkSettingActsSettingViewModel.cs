/*
 * Lets the user pick a primary ActsBox entry and an optional secondary one, and mirrors each pick
 * into slot 0 or 1 of the shared editingNset taken from DataManager. Each pick is written as a new
 * ActsBox built from the selected entry. SelectedData.isNotFtpData decides which entries are
 * offered: when it is set, the primary list is a private collection of copies from the selected
 * setting's Nset; otherwise it is the store's own DataList. Setting PrimarySelectedItem records
 * its index, notifies bindings and rebuilds the secondary list. That list holds BROWSERREMOTE-mode
 * store entries, and only when the primary is in FTP or PTP_MOBILE mode. Reading PrimaryItems or
 * SecondaryItems renumbers the sub names of entries that share a display name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using static DotnetEdsNIFParse.NIFParseWrap;

namespace ENST.NetworkSetting
{
    internal class NetworkSettingActsSettingViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Primary list for the isNotFtpData mode, filled with new ActsBox instances by
        /// InitializeSelectedNotFtpActs; it stays null in the other mode, where PrimaryItems
        /// returns the store's DataList instead.
        /// </summary>
        ObservableCollection<ActsBox> actsBoxForNotFtp = null;

        ActsBox _PrimarySelectedItem = null;
        ActsBox _SecondarySelectedItem = null;
        /// <summary>
        /// Secondary list; null until UpdateSecondaryItems runs with a primary selected, and
        /// afterwards replaced only when its contents differ.
        /// </summary>
        List<ActsBox> _SecondaryItems = null;
        /// <summary>
        /// Shared editing target; both selection setters write into it, so it must be assigned
        /// before any selection is set.
        /// </summary>
        NsetBox editingNset = null;
        /// <summary>
        /// Its DataList is the primary list outside the isNotFtpData mode and the source of
        /// secondary candidates in both modes.
        /// </summary>
        IDataStore<ActsBox> actsBoxDataStore = DataManager.Instance.ActsBoxDataStore;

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
        /// Position of the primary selection in PrimaryItems, -1 until one is recorded;
        /// ReroadItemList uses it to reselect the same position after refilling.
        /// </summary>
        private int editingPrimaryIndex = -1;                             //編集を開始した時点でのインデックス
        /// <summary>
        /// Position of the secondary selection in SecondaryItems; -1 when no secondary is selected
        /// or it is not in that list.
        /// </summary>
        public int EditingSecondaryIndex
        {
            get; private set;
        } = -1;

        #region コンストラクタ

        public NetworkSettingActsSettingViewModel()
        {
            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // Must come before InitializeSelected, because the setters it triggers write through
            // editingNset.
            editingNset = DataManager.Instance.EditingNset;

            InitializeSelected();
        }

        /// <summary>
        /// 初期選択アイテムの選択
        /// </summary>
        private void InitializeSelected()
        {
            if( DataManager.Instance.SettingDataStore.SelectedData.isNotFtpData )
            {
                InitializeSelectedNotFtpActs();
            }
            else
            {
                InitializeSelectedActs();
            }
        }

        /// <summary>
        /// 名前群をFTP対応版で初期化
        /// </summary>
        private void InitializeSelectedActs()
        {
            var primarySelected = (ActsBox)null;
            var secondarySelected = (ActsBox)null;


            // Store entries are matched against the saved Nset with GetActsIndex: 0 marks the
            // primary slot and 1 the secondary. A later match overwrites an earlier one until both
            // are found, and then the loop stops.
            var oldData = DataManager.Instance.SavedNset;   // 開始時点の予備機以外設定取得
            if( oldData != null )
            {
                // 開始前の予備機以外と一致する名前データを選択する
                foreach( ActsBox acts in actsBoxDataStore.DataList )
                {
                    if( oldData.GetActsIndex(acts) == 0 )
                    {
                        // 予備機以外と一致
                        primarySelected = acts;
                    }else if( oldData.GetActsIndex(acts) == 1 )
                    {
                        // 予備機と一致
                        secondarySelected = acts;
                    }

                    if( primarySelected != null && secondarySelected != null )
                    {
                        break;
                    }
                }
            }
            // Both setters run even when nothing matched, so an unmatched slot is cleared in
            // editingNset. The primary goes first so that UpdateSecondaryItems has built
            // _SecondaryItems before the secondary index is looked up in it.
            PrimarySelectedItem = primarySelected;
            SecondarySelectedItem = secondarySelected;
        }

        /// <summary>
        /// 名前群を非FTP対応版の初期化
        /// (宛先設定より)
        /// </summary>
        private void InitializeSelectedNotFtpActs()
        {
            // Repeats the caller's mode check, so a direct call in the other mode does nothing.
            if( DataManager.Instance.SettingDataStore.SelectedData.isNotFtpData )
            {
                // Created before PrimarySelectedItem is set below, because in this mode
                // PrimaryItems returns this collection and the setter looks the item up there.
                actsBoxForNotFtp = new ObservableCollection<ActsBox>();
                var tmpNotFtpActs = new List<ActsBox>();

                // Each entry becomes a new ActsBox, so the entries in this mode are not the source
                // Nset's own objects.
                foreach( ActsBox acts in DataManager.Instance.SettingDataStore.SelectedData.NifData.Data.Nset.ActsBox )
                {
                    tmpNotFtpActs.Add( new ActsBox(acts) );
                }

                ActsBox selectedAct = null;
                ActsBox selectedSecond = null;
                foreach( ActsBox acts in tmpNotFtpActs )
                {
                    // Non-BROWSERREMOTE entries form the primary list, and the last of them
                    // becomes the primary; the last BROWSERREMOTE entry is only remembered for
                    // matching. Example: modes [FTP, BROWSERREMOTE, PTP_PC] give the list [FTP,
                    // PTP_PC] and primary PTP_PC, and because PTP_PC gets no candidates, no
                    // secondary is chosen.
                    if( acts.Mode != NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_BROWSERREMOTE )
                    {
                        // 非FTPのみリスト作成 (予備機追加を除く)
                        actsBoxForNotFtp.Add(acts);
                        selectedAct = acts;
                    }
                    else
                    {
                        selectedSecond = acts;
                    }
                }
                
                if( selectedAct != null )
                {
                    PrimarySelectedItem = selectedAct;
                }

                // The primary setter has just built the secondary list from store entries. The
                // remembered copy is matched to one of them with IsMatchBox, so the selection is
                // that store object, not the copy.
                if( selectedSecond != null && SecondaryItems != null )
                {
                    foreach( var item in SecondaryItems )
                    {
                        if( ActsBox.IsMatchBox(item, selectedSecond) )
                        {
                            SecondarySelectedItem = item;
                            break;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// 第2通信設定アイテムの更新
        /// </summary>
        private void UpdateSecondaryItems()
        {
            // With no primary selected, this method leaves _SecondaryItems and its bindings
            // untouched.
            var isUpdated = false;
            var secondaryItemList = new List<ActsBox>();

            // 予備あり判定
            if( PrimarySelectedItem != null )
            {
                // Only FTP and PTP_MOBILE primaries get candidates; any other mode yields an empty
                // list.
                if( (PrimarySelectedItem.Mode == NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_FTP ) ||
                    (PrimarySelectedItem.Mode == NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_PTP_MOBILE))
                {
                    // 予備機以外通信設定モードで予備あり設定可能な機器が対象
                    foreach( ActsBox acts in actsBoxDataStore.DataList )
                    {
                        if( acts.Mode == NETWORK_COMMUNICATION_MODE_N.NETWORK_COMMUNICATION_MODE_BROWSERREMOTE )
                        {
                            secondaryItemList.Add( acts );
                        }
                    }
                }

                // 予備機のリスト作成
                if( SecondaryItems != null && SecondaryItems.Count == secondaryItemList.Count )
                {
                    // The list counts as unchanged when the count is the same and every new entry
                    // is already present, and then no notification is raised. Example: [A, B]
                    // against a new [B, A] stays, while [A, B] against [A], or a null list, is
                    // replaced.
                    foreach( var item in secondaryItemList )
                    {
                        if( SecondaryItems.Contains(item) == false )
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

                // 更新通知
                if( isUpdated == true )
                {
                    // The list is replaced by a new one rather than edited in place, and bindings
                    // are told only here.
                    _SecondaryItems = secondaryItemList;
                    NotifyPropertyChanged("SecondaryItems");
                }
            }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 予備機以外の通信設定
        /// </summary>
        public ActsBox PrimarySelectedItem
        {
            set
            {
                _PrimarySelectedItem = value;
                /*
                 * 予備無し通信設定は、通信設定以外メニューに引き継ぐプロパティの更新
                 */
                if (value != null) {
                    // editingNset gets a new ActsBox built from value, not value itself; Save
                    // later writes fresh instances again.
                    editingNset.SetActs(new ActsBox(value), 0);
                }
                else {
                    editingNset.SetActs(null, 0);
                }
                // Runs before the notification, so EditingPrimaryIndex and the store's selected
                // entry already match the new item when bindings react. UpdateSecondaryItems comes
                // last because it depends on the new primary's mode.
                RememberPrimaryIndex();
                NotifyPropertyChanged("PrimarySelectedItem");
                UpdateSecondaryItems();
            }

            get
            {
                return _PrimarySelectedItem;
            }
        }

        /// <summary>
        /// 予備機用通信設定
        /// </summary>
        public ActsBox SecondarySelectedItem
        {
            set
            {
                _SecondarySelectedItem = value;
                /*
                 *  予備あり通信設定は、通信設定以外メニューに引き継ぐプロパティの更新
                 */
                if (value != null) {
                    // As for the primary: slot 1 gets a new ActsBox built from value.
                    editingNset.SetActs(new ActsBox(value), 1);
                }
                else {
                    editingNset.SetActs(null, 1); // 新しく登録 2018/01/19 代入後値を消すと第２通信設定がnullとなる。
                }
                // Sets EditingSecondaryIndex to -1 when value or the primary is null.
                RememberSecondaryIndex();
                NotifyPropertyChanged("SecondarySelectedItem");
            }

            get
            {
                return _SecondarySelectedItem;
            }
        }

        /// <summary>
        /// 通信設定個数ラベル
        /// </summary>
        public string PrimaryItemsCountLabel
        {
            get
            {
                // Example: three entries give "(3)". Reading PrimaryItems here also runs its
                // duplicate renaming.
                return "(" + PrimaryItems.Count.ToString() + ")";
            }
        }

        /// <summary>
        /// 予備機以外の通信設定名
        /// </summary>
        public ObservableCollection<ActsBox> PrimaryItems
        {
            get
            {
                if( DataManager.Instance.SettingDataStore.SelectedData.isNotFtpData )
                {
                    return actsBoxForNotFtp;
                }
                else
                {
                    if( actsBoxDataStore.DataList.Count >= 2 )
                    {
                        // Walks from the last entry back. For each entry i, every earlier entry j
                        // with the same Anme_ForDisp gets its AnmeSubName numbered, so the last of
                        // a run of equal names keeps its own. This runs on every read and changes
                        // the listed entries in place.
                        for( int i = actsBoxDataStore.DataList.Count - 1; i >= 0; i-- )
                        {
                            // _Addnum restarts for each i and numbers, nearest first, the matches
                            // without a "(number)" between tildes. Example: three equal display
                            // names whose sub names have no tildes; while i is the last index, the
                            // middle entry gets "~(1)~" appended and the first gets "~(2)~".
                            int _Addnum = 1;
                            for( int j = i - 1; j >= 0; j-- )
                            {
                                if( actsBoxDataStore.DataList[i].Anme_ForDisp.Equals( actsBoxDataStore.DataList[j].Anme_ForDisp ) )
                                {
                                    int _Start = actsBoxDataStore.DataList[j].AnmeSubName.IndexOf('~');
                                    int _End = actsBoxDataStore.DataList[j].AnmeSubName.LastIndexOf('~');
                                    if( _Start != -1 && _End - _Start >= 3 && int.TryParse( actsBoxDataStore.DataList[j].AnmeSubName.Substring( _Start + 2, _End - _Start - 3 ), out _ ) )
                                    {
                                        // Example: "X~(2)~" gives _Start 1 and _End 5, so _Index 3
                                        // and _Length 1 read "2", and the subname becomes
                                        // "X~(3)~". If the tildes do not enclose "(number)",
                                        // "~(n)~" is appended instead.
                                        int _Index = _Start + 2;
                                        int _Length = _End - 2 - _Index + 1;
                                        string _StrRepNum = actsBoxDataStore.DataList[j].AnmeSubName.Substring( _Index, _Length );
                                        int _RepNum = int.Parse( _StrRepNum ) ;

                                        string _StrSubName = actsBoxDataStore.DataList[j].AnmeSubName.Substring( 0, _Start );
                                        _StrSubName = _StrSubName + "~(" + ( _RepNum + 1 ).ToString() + ")~";

                                        actsBoxDataStore.DataList[j].AnmeSubName = _StrSubName;
                                    }
                                    else
                                    {
                                        actsBoxDataStore.DataList[j].AnmeSubName = actsBoxDataStore.DataList[j].AnmeSubName + "~(" + _Addnum.ToString() + ")~";
                                        _Addnum++;
                                    }
                                }
                            }
                        }
                    }
                    return actsBoxDataStore.DataList;
                }
            }
        }

        /// <summary>
        /// 予備機用通信設定が選択可能なリスト
        /// </summary>
        public List<ActsBox> SecondaryItems
        {
            get
            {
                // Same numbering as PrimaryItems, applied to the secondary list, whose entries are
                // the store's own objects; returns null before the list is first built.
                if( _SecondaryItems != null && _SecondaryItems.Count >= 2 )
                {
                    for( int i = _SecondaryItems.Count - 1; i >= 0; i-- )
                    {
                        int _Addnum = 1;
                        for( int j = i - 1; j >= 0; j-- )
                        {
                            if( _SecondaryItems[ i ].Anme_ForDisp.Equals( _SecondaryItems[ j ].Anme_ForDisp ) )
                            {
                                int       _Start = _SecondaryItems[ j ].AnmeSubName.IndexOf('~');
                                int         _End = _SecondaryItems[ j ].AnmeSubName.LastIndexOf('~');
                                if( _Start != -1 && _End - _Start >= 3 && int.TryParse( _SecondaryItems[ j ].AnmeSubName.Substring( _Start + 2, _End - _Start - 3 ), out _ ) )
                                {
                                    int      _Index = _Start + 2;
                                    int     _Length = _End - 2 - _Index + 1;
                                    string _StrNum = _SecondaryItems[ j ].AnmeSubName.Substring( _Index, _Length );
                                    int        _Num = int.Parse( _StrNum ) ;

                                    string _StrSubName = _SecondaryItems[ j ].AnmeSubName.Substring( 0, _Start );
                                    _StrSubName = _StrSubName + "~(" + ( _Num + 1 ).ToString() + ")~";

                                    _SecondaryItems[ j ].AnmeSubName = _StrSubName;
                                }
                                else
                                {
                                    _SecondaryItems[ j ].AnmeSubName = _SecondaryItems[ j ].AnmeSubName + "~(" + _Addnum.ToString() + ")~";
                                    _Addnum++;
                                }
                            }
                        }
                    }
                }
                return _SecondaryItems;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 通信設定アイテムを削除
        /// </summary>
        /// <param name="item">対象</param>
        /// <returns>削除できったどうか</returns>
        public bool DeletePrimaryItem(ActsBox item)
        {
            var isRemoved = false;

            // In the isNotFtpData mode nothing is removed and false is returned.
            if( DataManager.Instance.SettingDataStore.SelectedData.isNotFtpData )
            {
            }
            else
            {
                // Outside that mode PrimaryItems is the store's DataList, so the entry is removed
                // from the store's list itself.
                var primaryItems = PrimaryItems;
                isRemoved = primaryItems.Remove(item);

                // Selection moves to the first remaining entry; when none remain, it is cleared if
                // it was the removed entry.
                if( isRemoved && PrimaryItems.Count > 0 )
                {
                    PrimarySelectedItem = PrimaryItems[0];
                }
                else if( isRemoved && _PrimarySelectedItem == item )
                {
                    PrimarySelectedItem = null;
                }

                // Runs even when nothing was removed, refreshing the candidates for the current
                // primary.
                UpdateSecondaryItems();
                NotifyPropertyChanged("PrimaryItemsCountLabel");
            }

            return isRemoved;
        }

        /// <summary>
        /// 通信設定アイテムを削除
        /// </summary>
        /// <param name="item">対象</param>
        /// <returns>削除できったどうか</returns>
        public bool DeleteSecondaryItem(ActsBox item)
        {
            var isRemoved = false;

            // Works only in the isNotFtpData mode; in the other mode false is returned and nothing
            // changes.
            if( DataManager.Instance.SettingDataStore.SelectedData.isNotFtpData )
            {
                // Remove takes no argument, so the item is passed to Select first.
                actsBoxDataStore.Select(item);
                isRemoved = actsBoxDataStore.Remove();

                // Clearing before the reference is dropped also empties the list for any binding
                // still holding it from SecondaryItems. The null makes UpdateSecondaryItems treat
                // the list as changed and publish a new one.
                _SecondaryItems.Clear();
                _SecondaryItems = null;
                // Through the setter, slot 1 of editingNset is cleared as well.
                SecondarySelectedItem = null;

                RememberSecondaryIndex();
                UpdateSecondaryItems();
            }
            else
            {
            }

            return isRemoved;
        }

        /// <summary>
        /// 通信設定アイテムを削除
        /// </summary>
        /// <param name="item">対象</param>
        /// <returns>削除できったどうか</returns>
        public bool DeleteItem(ActsBox item)
        {
            bool isRemoved = false;

            // No mode check here. In the isNotFtpData mode this removes from the private copy list
            // only; otherwise it removes from the store's DataList. An emptied list leaves the
            // selection as it was.
            isRemoved = PrimaryItems.Remove(item);
            if( isRemoved && PrimaryItems.Count > 0 )
            {
                PrimarySelectedItem = PrimaryItems[0];
            }

            UpdateSecondaryItems();
            NotifyPropertyChanged("PrimaryItemsCountLabel");

            return isRemoved;
        }

        /// <summary>
        /// 新しいデータの作成
        /// </summary>
        public void EditNewActsData()
        {
            ActsBox newData = new ActsBox();
            // The default name comes from the current time; an entry created at 14:05:09 is named
            // "Act_14:05:09".
            string dt = DateTime.Now.ToString("HH:mm:ss");
            newData.Anme = "Act_" + dt;
            actsBoxDataStore.SelectNewData( newData );          // 新規登録

            // The new entry becomes the primary only outside the isNotFtpData mode. The setter
            // then replaces the 0 with the entry's real position if RememberPrimaryIndex finds it
            // in PrimaryItems.
            if (!DataManager.Instance.SettingDataStore.SelectedData.isNotFtpData)
            {
                EditingPrimaryIndex = 0;
                PrimarySelectedItem = newData;
            }
        }

        public int EditingPrimaryIndex
        {
            get { return editingPrimaryIndex; }
            private set
            {
                editingPrimaryIndex = value;
            }
        }

        /// <summary>
        /// 通信設定の選択されたindexを記憶する(1つ目)
        /// </summary>
        /// <returns>記憶できたかどうか</returns>
        public bool RememberPrimaryIndex()
        {
            bool isDone = false;

            // The index and the store selection change only when the primary is found in
            // PrimaryItems; otherwise both stay as they were and false is returned.
            if (_PrimarySelectedItem != null && PrimaryItems != null)
            {
                int index = PrimaryItems.IndexOf(_PrimarySelectedItem);
                if (index >= 0)
                {
                    isDone = true;
                    // The store is selected by the position the item has in PrimaryItems.
                    actsBoxDataStore.Select(index);
                    EditingPrimaryIndex = index;
                }
            }
            if (_SecondarySelectedItem != null)
            {
                EditingSecondaryIndex = _SecondaryItems.IndexOf(_SecondarySelectedItem);   // 無しでもindexOf(-1)の場合があり
            }            

            return isDone;
        }

        /// <summary>
        /// 通信設定の選択されたindexを記憶する(2つ目)
        /// </summary>
        /// <returns>記憶できたかどうか</returns>
        public bool RememberSecondaryIndex()
        {
            bool isDone = false;

            // Returns true only when both items are set and the store accepts the secondary as its
            // selection; if the store refuses, both indices stay unchanged.
            if (_PrimarySelectedItem != null && _SecondarySelectedItem != null)
            {
                    isDone = actsBoxDataStore.Select(_SecondarySelectedItem);
                    if (isDone)
                    {
                        EditingPrimaryIndex = PrimaryItems.IndexOf(_PrimarySelectedItem);
                        EditingSecondaryIndex = _SecondaryItems.IndexOf(_SecondarySelectedItem);
                    }
            }
            else // null ならー１
            {
                EditingSecondaryIndex = -1;
            }

            return isDone;
        }

        /// <summary>
        /// 選択されている通信設定をクリア
        /// </summary>
        public void ReleaseSecondary()
        {
            // Goes through the setter, so slot 1 of editingNset is cleared and
            // EditingSecondaryIndex becomes -1.
            SecondarySelectedItem = null;
        }

        public void Save() //  2017/07/26　Save処理内をNoFTPの設定ファイルを考慮した内容へ修正し、現在実行しているアプリの設定ファイル(data.json)に正常に値を返却できるように対応。
        {
            ObservableCollection<SettingData> settingDatas = DataManager.Instance.SettingDataStore.DataList;   // 使ってない

            // Writes fresh instances of both selections. With no primary, slot 0 keeps whatever
            // the setters last wrote; with no secondary, slot 1 is removed rather than set.
            if (_PrimarySelectedItem != null)
            {
                editingNset.SetActs( new ActsBox(_PrimarySelectedItem), 0 );
            }
            if (_SecondarySelectedItem != null)
            {
                editingNset.SetActs( new ActsBox( _SecondarySelectedItem ), 1 );
            }
            else
            {
                editingNset.RemoveSecondaryActs();  // null → RemoveSecondaryActに変更
            }
        }

        /// <summary>
        /// 入力保存許可判定
        /// </summary>
        /// <returns></returns>
        public bool CheckData()
        {
            // Only a primary is required; the secondary is optional.
            if (_PrimarySelectedItem == null)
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
            return actsBoxDataStore.IsDataEmpty;
        }

        /// <summary>
        /// 予備機用設定を選択ボタンの表示有無
        /// </summary>
        /// <returns></returns>
        public bool IsShowValidateSecondaryButton()
        {
            // 既に第2、3通信追加があったら表示しない
            if( PrimarySelectedItem != null && SecondarySelectedItem == null)
            {
                // True exactly when a primary exists and no secondary has been chosen yet.
                return true;
            }
            return false;
        }

        /// <summary>
        /// リスト内容更新(再取得)
        /// </summary>
        public void ReroadItemList()
        {
            // Rebuilds PrimaryItems in place: the items are copied out, then the collection is
            // cleared and refilled, which raises collection change events. Outside the
            // isNotFtpData mode this clears and refills the store's DataList itself.
            ObservableCollection<ActsBox> collection = new ObservableCollection<ActsBox>();
            foreach (ActsBox item in this.PrimaryItems)
            {
                collection.Add(item);
            }
            this.PrimaryItems.Clear(); // 一覧がうまく更新されていないような不具合に対応
            foreach (ActsBox item in collection)
            {
                // Each PrimaryItems read in this loop runs the getter's duplicate renaming again.
                this.PrimaryItems.Add(item);
            }
            this.NotifyPropertyChanged("PrimaryItems");

            // Reselects by saved position rather than by object, so whatever entry now sits at
            // that index is chosen.
            if (EditingPrimaryIndex >= 0 && EditingPrimaryIndex < PrimaryItems.Count)
            {
                PrimarySelectedItem = PrimaryItems[EditingPrimaryIndex];
            }

            // PrimaryItemsが再取得されると、テーブルリスト・パラメータともにすべてなくなってしまい、
            // 1機目を切り替えた場合、一覧テーブル上に第1機目しかなく、フォーカスも無いため、フォーカスを当てようとするが、２機目はないため、対象がとれず、
            // エラーが発生する。
            // そのため、先に2機目も先に更新しておく。
            int indexPrimarySelectedItems = this.EditingSecondaryIndex;
            if (SecondaryItems != null)
            {
                // Emptying the old list makes UpdateSecondaryItems see a count mismatch and
                // publish a new list. Example: old [A, B] cleared to 0 against a new [A, B] of 2
                // is replaced; if the new list is also empty, 0 equals 0 and no notification is
                // raised.
                SecondaryItems.Clear(); // 一覧がうまく更新されていないような不具合に対応
            }
            UpdateSecondaryItems();
            // Restores the index captured before the rebuild, so the entry at that position in the
            // new list is reselected.
            EditingSecondaryIndex = indexPrimarySelectedItems;

            if ( EditingSecondaryIndex >= 0 && EditingSecondaryIndex < SecondaryItems.Count )
            {
                SecondarySelectedItem = SecondaryItems[EditingSecondaryIndex];
            }

            NotifyPropertyChanged("PrimaryItemsCountLabel");
        }
        #endregion
    }
}
