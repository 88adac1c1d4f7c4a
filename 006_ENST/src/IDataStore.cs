/*
 * Keeps an ordered, observable list of one kind of stored item together with a selected index, and
 * carries out the select, save, cancel and remove steps of an edit session on it. New items come
 * in through Select(T) or SelectNewData, which insert at the front after a duplicate check and
 * then select index 0. Save swaps the selected entry for the edited copy, and Cancel removes an
 * entry that was just created. Duplicate checks dispatch on the runtime type to SettingData,
 * ActsBox or NwstBox. They compare by Id or by content against the matching store on
 * DataManager.Instance.
 */
using System.Collections.ObjectModel;

namespace ENST
{
    [Serializable]
    public class IDataStore<T> where T : IStoreData
    {
        private ObservableCollection<T> dataList = new ObservableCollection<T>();
        /// <summary>
        /// Set to -1 by Remove. SelectedData then returns default until a Select call sets a valid
        /// index.
        /// </summary>
        private int selectedIndex = 0;

        // 新規に登録したデータ削除用
        private bool isNewCreated = false;

        public int SelectedIndex { get { return selectedIndex; } }
        public bool IsDataEmpty
        {
            get
            {
                if (DataList.Count == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public T? SelectedData
        {
            get
            {
                // Checks both ends, so an index of -1, or one that is past the end after removals,
                // gives default instead of throwing.
                if (selectedIndex >= 0 && DataList.Count > selectedIndex)
                {
                    return DataList[selectedIndex];
                }
                return default(T);
            }
        }
        public ObservableCollection<T> DataList
        {
            get { return dataList; }
        }
        private bool Add(T inData)
        {
            bool ret = false;
            if (inData != null && (IsDataExist(inData) == false))
            {
                // New items go to the front, which shifts every existing index up by one.
                // selectedIndex is not adjusted here, so Select(T) follows Add with Select(0).
                dataList.Insert(0, inData);
                ret = true;
            }
            return ret;
        }

        public bool Remove()
        {
            bool ret = false;
            if (SelectedData != null)
            {
                if (IsDataExist(SelectedData) == true)
                {
                    ret = true;
                    // Removes the first element equal to the selected item, then sets the index to
                    // -1 so that nothing stays selected.
                    dataList.Remove(SelectedData);
                }
            }
            if (ret == true)
            {
                selectedIndex = -1;
            }
            return ret;
        }

        public bool Save(T replaceData)
        {
            bool ret = false;
            this.isNewCreated = false;
            if (SelectedData != null)
            {
                // Inserting at the selected index pushes the old entry one place down, and that
                // entry is then removed. For example, with [A,B,C] and index 1, Save(X) gives
                // [A,X,B,C] and then [A,X,C], so X is the selection.
                dataList.Insert(selectedIndex, replaceData);
                dataList.RemoveAt(selectedIndex + 1);
                ret = true;

            }
            else
            {
                ret = false;
            }
            return ret;
        }

        public void Cancel()
        {
            // Only an entry added through SelectNewData and not yet saved is removed; Remove also
            // clears the selection. An entry that was already in the list before editing stays.
            if (SelectedData != null)
            {
                if (isNewCreated)
                {
                    Remove();
                }
                isNewCreated = false;
            }
        }

        public bool Select(Guid id)
        {
            bool ret = false;
            int selectIndex = -1;
            bool isFound = false;
            // Finds the first entry whose Id equals id. An item of any other type keeps
            // Guid.Empty, so a search for Guid.Empty matches it.
            foreach (var data in dataList)
            {
                Guid dataId = Guid.Empty;
                if (data.GetType() == typeof(SettingData))
                {
                    var setdata = data as SettingData;
                    if (setdata != null)
                    {
                        dataId = setdata.Id;
                    }
                }
                else if (data.GetType() == typeof(ActsBox))
                {
                    var setdata = data as ActsBox;
                    if (setdata != null)
                    {
                        dataId = setdata.Id;
                    }
                }
                else if (data.GetType() == typeof(NwstBox))
                {
                    var setdata = data as NwstBox;
                    if (setdata != null)
                    {
                        dataId = setdata.Id;
                    }
                }
                if (dataId.Equals(id))
                {
                    selectIndex = DataList.IndexOf(data);
                    break;
                }
            }
            // When nothing matches, the previous selection is kept, and the result only reports
            // whether that selection is still valid.
            if (selectIndex != -1)
            {
                selectedIndex = selectIndex;
            }

            if (SelectedData != null)
            {
                ret = true;
                // Selecting a SettingData entry also calls that entry's Select method; the other
                // item types have no such step.
                SettingData setdata = SelectedData as SettingData;
                if(setdata != null)
                {
                    setdata.Select();
                }
            }
            return ret;
        }
        public bool Select(int inIndex)
        {
            bool ret = false;
            // An out-of-range index leaves the selection unchanged. The method still returns true
            // when the earlier selection is valid.
            if (inIndex >= 0 && DataList.Count > inIndex)
            {
                this.selectedIndex = inIndex;

                if (SelectedData != null)
                {
                    if (SelectedData as SettingData != null)
                    {
                        System.Console.Write("[SettingData] ");
                    }
                    if (SelectedData as ActsBox != null)
                    {
                        System.Console.Write("[ActsBox] ");
                    }
                    if (SelectedData as NwstBox != null)
                    {
                        System.Console.Write("[NwstBox] ");
                    }
                    System.Console.WriteLine("SelectIndexChanged(index) : " + this.selectedIndex);
                }
            }

            if (SelectedData != null)
            {
                ret = true;
                SettingData setdata = SelectedData as SettingData;
                if (setdata != null)
                {
                    setdata.Select();
                }
            }

            return ret;
        }
        public bool Select(T inObject)
        {
            bool ret = false;
            // A known item, as IsDataExist decides by Id or content, is selected at its list
            // position. IndexOf uses the object's own equality, so a content duplicate that is a
            // different object gives -1. It then falls to the else branch, where Add rejects it
            // and the result is false.
            if (IsDataExist(inObject) && dataList.IndexOf(inObject) >= 0)
            {
                this.selectedIndex = dataList.IndexOf(inObject);
                ret = true;

                if (SelectedData != null)
                {
                    if (SelectedData as SettingData != null)
                    {
                        System.Console.Write("[SettingData] ");
                    }
                    if (SelectedData as ActsBox != null)
                    {
                        System.Console.Write("[ActsBox] ");
                    }
                    if (SelectedData as NwstBox != null)
                    {
                        System.Console.Write("[NwstBox] ");
                    }
                    System.Console.WriteLine("SelectIndexChanged(object) : " + this.selectedIndex);
                }

                if(inObject.GetType() == typeof(SettingData))
                {
                    SettingData setdata = inObject as SettingData;
                    if (setdata != null) 
                    {
                        setdata.Select();
                    }
                }
            }
            else
            {
                ret = Add(inObject);
                if (ret)
                {
                    ret = Select(0);
                }
            }
            return ret;
        }
        public bool SelectNewData(T inObject)
        {
            // The flag is set before Select. Even if the object was already stored, a later Cancel
            // will remove whatever entry is selected at that point.
            this.isNewCreated = true;
            return Select(inObject);
        }
        public bool IsDataExist(T inObject)
        {
            bool ret = false;
            if (inObject == null)
            {
                return false;
            }
            // The checks use exact types, so a subclass of these types, or any other T, falls
            // through to false.
            if (inObject.GetType() == typeof(SettingData))
            {
                SettingData? source = inObject as SettingData;
                if (source != null)
                {
                    return IsDataExist(source);
                }
            }
            else if (inObject.GetType() == typeof(ActsBox))
            {
                ActsBox? source = inObject as ActsBox;
                if (source != null)
                {
                    return IsDataExist(source);
                }
            }   
            else if (inObject.GetType() == typeof(NwstBox))
            {
                NwstBox? source = inObject as NwstBox;
                if (source != null)
                {
                    return IsDataExist(source);
                }
            }
            return ret;
        }
        private bool IsDataExist(SettingData inObject)
        {
            bool ret = false;
            if (inObject == null)
            {
                return false;
            }

            // The comparison runs against the matching store on DataManager.Instance, copied into
            // an array sized by this list's count.
            SettingData?[] array = new SettingData[dataList.Count];
            DataManager.Instance.SettingDataStore.dataList.CopyTo(array, 0);
            foreach (SettingData? compareData in array)
            {
                if (compareData != null)
                {
                    // Ids are compared through their string forms, and an Id match ends the search
                    // as a duplicate.
                    if (compareData.Id.ToString().Equals(inObject.Id.ToString()))
                    {
                        return true;
                    }
                }
                // Without an Id match, DataBox.IsMatchBox compares the NIF data of the two items.
                // An item with a new Id but the same content therefore also counts as existing.
                ret = DataBox.IsMatchBox(inObject.NifData.Data, compareData!.NifData.Data);
                if (ret == true)
                {
                    return ret;
                }
            }
            return false;
        }
        private bool IsDataExist(ActsBox inObject)
        {
            bool ret = false;
            if (inObject == null)
            {
                return false;
            }

            ActsBox?[] array = new ActsBox[dataList.Count];
            DataManager.Instance.ActsBoxDataStore.dataList.CopyTo(array, 0);
            foreach (ActsBox? compareData in array)
            {
                if(compareData != null)
                {
                    if(compareData.Id.ToString().Equals(inObject.Id.ToString()))
                    {
                        return true;
                    }
                }
                ret = ActsBox.IsMatchBox(inObject, compareData!);
                if (ret == true)
                {
                    return ret;
                }
            }
            return false;
        }

        private bool IsDataExist(NwstBox inObject)
        {
            bool ret = false;
            if (inObject == null)
            {
                return false;
            }

            NwstBox?[] array = new NwstBox[dataList.Count];
            DataManager.Instance.NwstBoxDataStore.dataList.CopyTo(array, 0);
            foreach (NwstBox? compareData in array)
            {
                if(compareData != null)
                {
                    if(compareData.Id.ToString().Equals(inObject.Id.ToString()))
                    {
                        return true;
                    }
                }
                // NwstBox uses the same two-step check, with NwstBox.IsMatchBox comparing the
                // content.
                ret = NwstBox.IsMatchBox(inObject, compareData!);
                if (ret == true)
                {
                    return ret;
                }
            }
            return false;
        }
    }
}
