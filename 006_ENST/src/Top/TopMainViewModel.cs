/*
 * Exposes the shared setting store to the top page: the item list, the selection, a count label
 * and a version string, plus commands to delete, reload and start a new setting. Items reads
 * DataManager's store directly and, on every read, numbers settings with equal display names by
 * rewriting their Nset sub-names. SelectedItem forwards to the store's selection. The commands
 * change the store, then raise PropertyChanged for the names the page binds.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

using System;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace ENST.Top
{
    // 旧ENST.MainPage.ViewModels.MainPageViewModel
    class TopMainViewModel : INotifyPropertyChanged
    {
        // DataStoreはデータのCRUD操作を実装し、いくつかのDataStore化されたオブジェクトの共通操作を提供する
        protected IDataStore<SettingData> settingDataDataStore;

        private Picker _networkSettingViewPicker;

        public event PropertyChangedEventHandler PropertyChanged;

        // データバインド 更新通知
        protected void NotifyPropertyChanged(string inName)
        {
            PropertyChangedEventArgs eventArgs = new PropertyChangedEventArgs(inName);
            if (PropertyChanged != null)
            {
                PropertyChanged(this, eventArgs);
            }
        }

        public TopMainViewModel()
        {
            Initialize();
        }

        protected void Initialize()
        {
            settingDataDataStore = DataManager.Instance.SettingDataStore;
        }

        public Picker NetworkSettingViewPicker
        {
            get
            {
                return _networkSettingViewPicker;
            }
            set
            {
                _networkSettingViewPicker = value;
                NotifyPropertyChanged("NetworkSettingViewPicker");
            }
        }

        // MRUコレクションへの添え字をIndexで指定したMRU(Most Recently Used)を取得する
        // ページ遷移が発生するまでは下記コードの開始時点の値が保持されている
        // 各メソッド側でNotifyPropertyChangedしていないので注意
        public ObservableCollection<SettingData> Items
        {
            get 
            {
                // The store's own collection is returned, so the renaming below changes the stored
                // settings themselves.
                ObservableCollection<SettingData> nameSort_items = DataManager.Instance.SettingDataStore.DataList;
                if (nameSort_items.Count >= 2) // 2つ以上の場合のみ
                {
                    for (int i = nameSort_items.Count - 1; i >= 0; --i) // 後ろから順にみていく
                    {
                        int sameNameCnt = 1;
                        for (int j = i - 1; j >= 0; --j) // それよりも前を探していく
                        {
                            // Only the earlier item j has its sub-name rewritten, and the count
                            // restarts for each i, as in the camera list.
                            if (nameSort_items[i].Name_ForDisp.Equals(nameSort_items[j].Name_ForDisp))
                            {
                                string snmeSubName = "";
                                if (nameSort_items[j].NifData != null && 
                                    nameSort_items[j].NifData.Data != null && 
                                    nameSort_items[j].NifData.Data.Nset != null) // たまに空になるのでチェック
                                {
                                    // When the Nset chain is missing, the sub-name is treated as
                                    // "" and nothing is written back to the item.
                                    snmeSubName = nameSort_items[j].NifData.Data.Nset.SnmeSubName;
                                }
                                // サブネームに1~9009が含まれているかどうか
                                int firstSign = snmeSubName.IndexOf('~');
                                int lastSign = snmeSubName.LastIndexOf('~');
                                // The TryParse guard keeps Int32.Parse below from failing. A lone
                                // "~" or non-numeric text between the tildes falls to the else
                                // branch.
                                if (firstSign != -1 && lastSign - firstSign >= 3 &&
                                    Int32.TryParse(snmeSubName.Substring(firstSign + 2, lastSign - firstSign - 3), out _)) // ~が含まれている場合
                                {
                                    // For "~(3)~", firstSign is 0 and lastSign is 4, so the
                                    // substring from 2 to 2 is "3", which is written back as
                                    // "~(4)~". A non-numeric value takes the else branch.
                                    int begin = firstSign + 2;
                                    int end = lastSign - 2;
                                    int length = end - begin + 1;
                                    string chkStr = snmeSubName.Substring(begin, length);

                                    // サブネームに1~9009が含まれている場合、+1にして上書きする
                                    int chkInt = Int32.Parse(chkStr);

                                    string replaceStr = snmeSubName.Substring(0, firstSign);
                                    replaceStr += "~(" + (chkInt + 1).ToString() + ")~";
                                    nameSort_items[j].NifData.Data.Nset.SnmeSubName = replaceStr;
                                }
                                else if (nameSort_items[j].NifData != null &&
                                    nameSort_items[j].NifData.Data != null &&
                                    nameSort_items[j].NifData.Data.Nset != null) // リストのサブネームに1 ~ 9999が含まれているかどうか
                                {
                                    // A sub-name without a number gets "~(n)~" appended, with n
                                    // starting at 1 for each i.
                                    nameSort_items[j].NifData.Data.Nset.SnmeSubName = snmeSubName + "~(" + sameNameCnt.ToString() + ")~";
                                    sameNameCnt++;
                                }
                            }
                        }
                    }
                }
                return nameSort_items;
            }
        }

        // ListViewのSelectedItem連携プロパティ
        public SettingData SelectedItem
        {
            get 
            {
                // Reads straight from the store; nothing is cached here.
                return settingDataDataStore.SelectedData;
            }
            set
            {
                // The picker hands in null while its items change; the store keeps no null
                // selection, so nothing is selected or announced (announcing the kept one would
                // make the picker and the store hand the value back and forth without end).
                if (value == null) return;
                settingDataDataStore.Select(value);
                NotifyPropertyChanged("SelectedItem");
            }
        }

        // 件数表示
        public string ItemsCountLabel
        {
            get
            {
                // Reading Items runs the renaming pass again on every call.
                return "(" + Items.Count.ToString() + ")";
            }
        }

        // installer属性ファイルリソース追記 Ver + Build version表示するようにする
        public string EnstVersion
        {
            get
            {
                // BuildVersion(ver.get/set)のBuild Versionを使う
                string buildVersion = AppInfo.Current.BuildString;

                // Assemblyを使った場合は下記のように実装する
                System.Reflection.Assembly assembly = typeof(TopMainViewModel).Assembly;
                System.Reflection.AssemblyName assemblyName = assembly.GetName();
                Version ver = assemblyName.Version;

                return string.Format("Ver.{0} (Build:{1})", ver, buildVersion);
            }
        }


        public void Delete()
        {
            // Remove takes no argument, so the store decides what is removed. Only the count label
            // is announced here.
            settingDataDataStore.Remove();
            NotifyPropertyChanged("ItemsCountLabel");
        }

        public void EditData()
        {

        }

        public void ReroadItemList()
        {
            // The snapshot is taken through Items, so the renaming pass runs once before copying.
            ObservableCollection<SettingData> tmp_Items = new ObservableCollection<SettingData>();
            int selectedIndex = 0;
            // Itemsから直接Itemsを生成しようとすると無限ループする
            foreach (SettingData data in Items)
            {
                tmp_Items.Add(data);
            }

            // 一時保存した時にリストに残っていたアイテムのIndexを保存
            selectedIndex = tmp_Items.IndexOf(SelectedItem);

            // Clearing and refilling the store's own collection raises change events for each
            // item.
            Items.Clear();

            // 一時保存したItemを格納しなおす
            foreach (SettingData data in tmp_Items)
            {
                Items.Add(data);
            }

            // 現在選択しているアイテムがファイルから開かれたものでしかも二重で作られていた場合は
            // SelectedItemに二重になっているアイテムのIndexが-1になるため、条件分岐が必要
            if (selectedIndex != -1)
            {
                // データバインディングからはItems[n]を取得しようとすると固まるため、SelectedIndexを利用する。
                SelectedItem = settingDataDataStore.DataList[selectedIndex];
            }
            else
            {
                // 二重になっているファイルが選択されている時は、restartしてリストの先頭を選択するようにする
                // ただし、選択肢が0の時はリスタートすると終了処理になるので選択しないようにする
                if (settingDataDataStore.DataList.Count > 0)
                {
                    SelectedItem = settingDataDataStore.DataList[0];
                }
            }

            // データバインディング用のイベントを発火させる
            NotifyPropertyChanged("Items");
            NotifyPropertyChanged("SelectedItem");
            NotifyPropertyChanged("ItemsCountLabel");
        }

        public void EditNewData()
        {
            // 新規追記用のSettingDataを作成しSelectedItemにする
            SettingData newNifData = new SettingData();
            // 新規名をSET_{時分秒}に必ず変更する
            string timeStr = DateTime.Now.ToString("HH:mm:ss");
            newNifData.Name = "SET_" + timeStr;

            // The store takes and selects the new data; only SelectedItem is announced, not Items
            // or the count.
            settingDataDataStore.SelectNewData(newNifData);
            NotifyPropertyChanged("SelectedItem"); 
        }

    }
}
