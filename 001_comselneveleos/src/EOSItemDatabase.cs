/*
 * Keeps an in-memory list of camera storage items and serves views of it grouped by folder, rating
 * or shooting date. mItemList holds every item given through setItems, addItem or
 * updateDirectoryItemRef. updateDatabaseItems and appendStorageItemList derive from it the folders
 * and visible files of the current target volume, merging consecutive RAW+JPEG partners and
 * applying the optional show-limit filter. getDatabaseInfo builds grouped views from those derived
 * lists and caches the last one, the getItemList queries reuse that cache when its grouping
 * matches, and the mutating methods clear it whenever they change the derived lists. Changing
 * storage and loading catalog info run as posted commands whose completions update the state and
 * broadcast events.
 */
using System;
using System.Collections.Generic;

namespace com.selnevel.eos {
    public class EOSItemDatabase {
        /// <summary>
        /// Key under which updateCatalogInfo puts this database into the dictionary carried by its
        /// info-changed event.
        /// </summary>
        public const string EOS_ITEM_DATABASE = "EOS_ITEM_DATABASE";
        /// <summary>
        /// Key for the change flag, value 16, in that same event dictionary.
        /// </summary>
        public const string EOS_CHANGE_INFO = "EOS_CHANGE_INFO";

        /// <summary>
        /// Builds a placeholder bound to a storage with a zero volume reference and marked not
        /// initialized. While that flag is false, updateDirectoryItemRef treats every held item as
        /// old and adds no new ones.
        /// </summary>
        public static EOSItemDatabase NewInstanceWithEmpty(){
            return new EOSItemDatabase(new EOSStorageInfo(IntPtr.Zero, 0), null, false);
        }

        /// <summary>
        /// Every item received, across all volumes. The derived lists below are rebuilt from it,
        /// and it is also the object locked around changes to the list.
        /// </summary>
        private List<EOSItem> mItemList;
        /// <summary>
        /// Non-folder, non-music items on the target volume, in object-ID order after a rebuild.
        /// Absorbed RAW+JPEG partners and show-limit rejects are left out.
        /// </summary>
        private List<EOSItem> mTargetStorageItemList;
        /// <summary>
        /// Folder items on the target volume, used as the buckets of the directory view.
        /// </summary>
        private List<EOSItem> mTargetStorageFolderList;
        private EOSStorageInfo mTargetStorage;

        /// <summary>
        /// Bit mask checked by updateCatalogInfo; its event fires only when bit value 16 is set.
        /// </summary>
        private int mFilterNotifyChangeInfo;
        /// <summary>
        /// Last view built by getDatabaseInfo, or null after clearCache; the list queries read it
        /// only when its info type matches theirs.
        /// </summary>
        private EOSItemDatabaseInfo mCachedItemDatabaseInfo;
        /// <summary>
        /// Set in the constructor from the storage's catalog flag, and set to complete when
        /// updateCatalogInfo succeeds.
        /// </summary>
        private RatingState mRatingState;
        /// <summary>
        /// Stays null unless the constructor receives limit settings, in which case
        /// isShowLimitedInfo applies them.
        /// </summary>
        private EOSShowLimitedInfo mShowLimitedInfo;
        /// <summary>
        /// Decides in updateDirectoryItemRef whether old items come from one directory or from the
        /// whole list, and whether new items are added.
        /// </summary>
        private bool mIsInitialized;

        /// <summary>
        /// Sets defaults only; both internal constructors chain here before storing their
        /// arguments.
        /// </summary>
        private EOSItemDatabase(){
            mItemList = new List<EOSItem>();
            mTargetStorageItemList = new List<EOSItem>();
            mTargetStorageFolderList = new List<EOSItem>();
            mTargetStorage = null;
            mFilterNotifyChangeInfo = 0;
            mCachedItemDatabaseInfo = null;
            mRatingState = RatingState.EOS_RATING_STATE_NOT_COMPLETE;
            mShowLimitedInfo = null;
            mIsInitialized = false;
        }

        public virtual int getFilterNotifyChangeInfo() {
            return mFilterNotifyChangeInfo;
        }
        public virtual void setFilterNotifyChangeInfo(int inFilterNotifyChangeInfo){
            mFilterNotifyChangeInfo = inFilterNotifyChangeInfo;
        }
        internal virtual bool getIsInitialized(){
            return mIsInitialized;
        }

        /// <summary>
        /// Builds a database that counts as initialized, so updateDirectoryItemRef will merge newly
        /// found items into it.
        /// </summary>
        internal EOSItemDatabase(EOSStorageInfo inTargetStorage, object inShowLimitedValue) : this(inTargetStorage, inShowLimitedValue, true){
        }

        /// <summary>
        /// Ratings start complete only when the storage reports a catalog; otherwise they become
        /// complete once updateCatalogInfo succeeds. inShowLimitedValue must be null or an
        /// EOSShowLimitedInfo, because it is cast directly.
        /// </summary>
        internal EOSItemDatabase(EOSStorageInfo inTargetStorage, object inShowLimitedValue, bool inIsInitialized) : this(){
            mTargetStorage = inTargetStorage;
            mRatingState = mTargetStorage.hasCatalog() ? RatingState.EOS_RATING_STATE_COMPLETE : RatingState.EOS_RATING_STATE_NOT_COMPLETE;
            if (inShowLimitedValue != null){
                mShowLimitedInfo = (EOSShowLimitedInfo)inShowLimitedValue;
            }
            mIsInitialized = inIsInitialized;
        }

        public EOSStorageInfo getTargetStorage(){
            return mTargetStorage;
        }

        /// <summary>
        /// Drops the cached view, so the next getDatabaseInfo rebuilds from the current lists and
        /// the list queries fall back to scanning.
        /// </summary>
        public virtual void clearCache(){
            mCachedItemDatabaseInfo = null;
        }

        public virtual RatingState getRatingState(){
            return mRatingState;
        }

        /// <summary>
        /// Adds one item to the target-storage list and pairs it with the current tail when both
        /// share a RAW+JPEG group ID. Music items are ignored. Only the tail is checked, so
        /// partners merge only when they arrive one after the other.
        /// </summary>
        private void appendStorageItemList(EOSItem inItem){
            if (inItem.getItemType() != EOSItem.ItemType.EOS_ITEM_TYPE_MUSIC){
                bool isAppend = true;
                if (mTargetStorageItemList.Count > 0){
                    int count = mTargetStorageItemList.Count - 1;
                    EOSItem item = mTargetStorageItemList[count];
                    // A different item with the same group ID as the tail is a candidate partner;
                    // the same instance passed twice is never paired with itself.
                    if (!ReferenceEquals(inItem, item) && inItem.getGroupID() == item.getGroupID()){
                        // When the tail is music, the entry before it is checked instead, and
                        // pairing is dropped if that entry is in another group or does not exist.
                        if (item.getItemType() == EOSItem.ItemType.EOS_ITEM_TYPE_MUSIC){
                            if (count - 1 >= 0){
                                count--;
                                item = mTargetStorageItemList[count];
                                if (!(inItem.getGroupID() == item.getGroupID())) {
                                    item = null;
                                }
                            }
                            else {
                                item = null;
                            }
                        }
                        if (item != null && item.getGroupType() == EOSItem.EOSGroupType.EOS_GROUP_TYPE_RAW_AND_JPEG && inItem.getGroupType() == EOSItem.EOSGroupType.EOS_GROUP_TYPE_RAW_AND_JPEG){
                            // Characters 8 to 11 of the earlier item's name, compared without
                            // regard to case, decide which one stays listed; for a name like
                            // IMG_0001.JPG they are .JPG. If they are not .JPG, the new item takes
                            // the earlier one as partner and the list's last entry is dropped for
                            // it. If they are, the earlier entry stays, absorbs the new item and
                            // the new item is not appended.
                            if (!item.getItemName().Substring(8, 4).ToUpper().Equals(".jpg".ToUpper())) 
                            {
                                inItem.setGroupItem(item);
                                mTargetStorageItemList.RemoveAt(mTargetStorageItemList.Count - 1);
                            }
                            else {
                                isAppend = false;
                                item.setGroupItem(inItem);
                            }
                        }
                    }
                }
                // An item that survives pairing must still pass the show-limit filter; a rejected
                // item is simply not listed.
                if (isAppend){
                    isAppend = isShowLimitedInfo(inItem);
                }
                if (isAppend){
                    mTargetStorageItemList.Add(inItem);
                }
            }
        }

        /// <summary>
        /// Rebuilds both derived lists for the current target volume. The sort by ascending object
        /// ID happens in place on mItemList, so it also reorders what getItemList and the find
        /// methods see later. setItems calls this while holding the list lock.
        /// </summary>
        private void updateDatabaseItems(){
            mTargetStorageItemList.Clear();
            mTargetStorageFolderList.Clear();
            mItemList.Sort (new EOSItemObjectIDComparator (DatabaseOrder.EOS_ORDER_LOW_TO_HIGH));

            // Items on other volumes stay in mItemList but are never listed.
            foreach (EOSItem current in mItemList) {
                if (current.getVolumeRef() != mTargetStorage.VolumeRef)
                    continue;

                // Items of type NONE are folders; the four names checked here are kept out of the
                // folder buckets.
                if (current.getItemType() == EOSItem.ItemType.EOS_ITEM_TYPE_NONE){
                    if (!(current.getItemName() == "DCIM") && !(current.getItemName() == "MISC") && 
                    !(current.getItemName() == "EOSMISC") && !(current.getItemName() == "MUSIC")){
                        mTargetStorageFolderList.Add (current);
                    }
                }
                else{
                    // Files with suffix MRK or FI2, compared without regard to case, are skipped;
                    // every other file goes through pairing and the show-limit filter.
                    string suffix = EOSItem.getSuffix(current.getItemName());
                    if (!suffix.ToUpper().Equals ("MRK".ToUpper()) && !suffix.ToUpper().Equals ("FI2".ToUpper())){
                        appendStorageItemList (current);
                    }
                }
            }
        }

        /// <summary>
        /// Switches to another storage by reading its directory tree asynchronously. The returned
        /// error covers only the checks and the posting: NOERR means the command was queued, and
        /// target, items and event change later in the completion, only when the command reports
        /// error ID 0. Passing the current storage instance returns NOERR without doing anything.
        /// </summary>
        public virtual EOSError changeTargetStorage(EOSStorageInfo inTargetStorage){
            EOSError result = EOSError.NOERR;
            if (mTargetStorage != inTargetStorage){
                EOSCamera camera = EOSCore.getInstance().getConnectedCamera();
                try {
                    // These checks throw EOSException, whose error becomes the return value; any
                    // other exception maps to UNKNOWNERROR.
                    EOSException.throwIfNull_(camera, EOSError.NOTCONNECTEDERROR);
                    EOSException.throwIf_(!camera.isConnected(), EOSError.NOTCONNECTEDERROR);
                    EOSException.throwIfNull_(inTargetStorage, new EOSError(EOSError.ErrorType.EOS_ERR_TYPE_SDK, EOSError.EOS_ERR_OPERATED_NOT_EXIST_TARGET));
                    EOSDirectoryTreeCommand command = new EOSDirectoryTreeCommand(camera, inTargetStorage.VolumeRef, EDSDK.OBJ_NULL);
                    // Captured for the completion, so mTargetStorage keeps pointing at the old
                    // storage until the new tree has arrived.
                    EOSStorageInfo pInfo = inTargetStorage;
                    command.setCompletion(delegate(EOSCommand inCommand)
                    {
                        EOSDirectoryTreeCommand treeCommand = (EOSDirectoryTreeCommand)inCommand;
                        if (treeCommand.getError().ErrorID == 0){
                            mTargetStorage = pInfo;
                            // setItems rebuilds the derived lists against mTargetStorage, which is
                            // why the storage is assigned first.
                            setItems(treeCommand.getItemList());
                            EOSEvent pEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DATABASE_TARGET_CHANGED, this);
                            EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, ((EOSCameraCommand)inCommand).Camera, pEvent);
                        }
                        return;

                    });
                    EOSCommandProcessor.getInstance().postCommand(command);
                }
                catch (EOSException ex){
                    result = ex.Error;
                }
                catch (Exception){
                    result = EOSError.UNKNOWNERROR;
                }
            }
            return result;
        }

        /// <summary>
        /// Groups the target-storage items into folder, rating or date buckets, sorts the buckets
        /// and caches the result. A cached view of the same info type is returned as is, after
        /// being re-sorted in place if the order differs. Any exception during the build clears the
        /// cache and makes the method return null.
        /// </summary>
        public virtual EOSItemDatabaseInfo getDatabaseInfo(DatabaseInfoType inInfoType, DatabaseOrder inOrder){
            IntPtr lastParentRef = EDSDK.OBJ_NULL;
            object lastInfo = null;
            List<object> list = null;

            EOSItemDatabaseInfo result;
            try {
                // The cached object is shared, so re-sorting it here also reorders the bucket list
                // held by callers of earlier results.
                if (mCachedItemDatabaseInfo != null && mCachedItemDatabaseInfo.getInfoType() == inInfoType){
                    if (mCachedItemDatabaseInfo.getOrder() != inOrder){
                        mCachedItemDatabaseInfo.getInfoList().Sort (new EOSItemDatabaseInfoComparator(inOrder, inInfoType));
                        mCachedItemDatabaseInfo.setOrder (inOrder);
                    }
                    result = mCachedItemDatabaseInfo;
                    return result;
                }
                // Folder view: one EOSFolderInfo per listed folder, then each item goes to the
                // folder whose reference equals its parent reference. An item whose parent matches
                // no folder is not placed in any bucket.
                if (inInfoType == DatabaseInfoType.EOS_DATABASE_INFO_DIRECTORY){
                    list = new List<object>();

                    foreach (EOSItem folderItem in mTargetStorageFolderList)
                    {
                        EOSFolderInfo folderInfo = new EOSFolderInfo(folderItem.getItemName(), folderItem.getDirectoryItemRef());
                        list.Add(folderInfo);
                    }

                    foreach (EOSItem item in mTargetStorageItemList)
                    {
                        IntPtr parentDirectoryItemRef = item.getParentDirectoryItemRef();
                        // lastParentRef remembers the last matched parent, so a run of items from
                        // one folder skips the search. It changes only on a match, so an item with
                        // an unmatched parent leaves the previous bucket in place.
                        if (lastParentRef != parentDirectoryItemRef)
                        {
                            foreach (EOSFolderInfo folder in list)
                            {
                                if (parentDirectoryItemRef == folder.getDirectoryItemRef()){
                                    lastParentRef = parentDirectoryItemRef;
                                    lastInfo = folder;
                                    folder.getItems().Add(item);
                                    break;
                                }
                            }
                        }
                        else {
                            ((EOSFolderInfo)lastInfo).getItems().Add(item);
                        }
                    }
                }
                else if (inInfoType == DatabaseInfoType.EOS_DATABASE_INFO_RATING ){
                    // Rating view: one bucket per rating value except NOT_RADY, and items still
                    // NOT_RADY are left out. Buckets are stored by their position in
                    // Enum.GetValues, while items are placed by their rating's integer value, so
                    // the two only line up while each enum value equals its position.
                    list = new List<object>();
                    Array values = Enum.GetValues(typeof(EOSItem.RatingValue));
                    EOSRatingInfo[] ratingInfos = new EOSRatingInfo[values.Length];
                    for (int i = 0; i < values.Length; i++){
                        EOSItem.RatingValue inRating = (EOSItem.RatingValue)values.GetValue(i);
                        if (inRating != EOSItem.RatingValue.EOS_RATING_VALUE_NOT_RADY){
                            ratingInfos[i] = new EOSRatingInfo(inRating);
                            list.Add(ratingInfos[i]);
                        }
                    }
                    foreach (EOSItem item in mTargetStorageItemList){
                        if (item.getRating() != EOSItem.RatingValue.EOS_RATING_VALUE_NOT_RADY){
                            ratingInfos[(int)item.getRating()].getItems().Add(item);
                        }
                    }

                } else {
                    // The three date views share one loop; a filter set to -1 makes that date part
                    // play no part in matching buckets.
                    int monthFilter = 0;
                    int dayFilter = 0;
                    int lastYear = 0;
                    int lastMonth = 0;
                    int lastDay = 0;
                    list = new List<object>();
                    if (inInfoType == DatabaseInfoType.EOS_DATABASE_INFO_DATE_YEAR_MONTH){
                        dayFilter = -1;
                    }
                    else if (inInfoType == DatabaseInfoType.EOS_DATABASE_INFO_DATE_YEAR){
                        monthFilter = -1;
                        dayFilter = -1;
                    }
                    foreach (EOSItem item in mTargetStorageItemList){

                        DateTime shootingDate = item.getShootingDate();
                        int year = shootingDate.Year;
                        int month = shootingDate.Month;
                        int day = shootingDate.Day;

                        bool found = false;
                        // A bucket search runs only when a date part that counts differs from the
                        // last bucket used. In the year-month view, items shot on the 1st and the
                        // 20th of one month match on year and month, so the second goes straight
                        // into lastInfo.
                        if (year != lastYear || (monthFilter != -1 && month != lastMonth) || (dayFilter != -1 && day != lastDay)){
                            foreach (EOSDateInfo dateInfo in list){
                                if (dateInfo.getYear() == year && (monthFilter < 0 || dateInfo.getMonth() == month) && (dayFilter < 0 || dateInfo.getDay() == day)){
                                    lastYear = dateInfo.getYear();
                                    lastMonth = dateInfo.getMonth();
                                    lastDay = dateInfo.getDay();
                                    lastInfo = dateInfo;
                                    dateInfo.getItems().Add(item);
                                    found = true;
                                    break;
                                }
                            }
                            if (!found){
                                // Offset of the shooting time from the Unix epoch in
                                // 100-nanosecond ticks; the DateTime's Kind does not enter the
                                // subtraction. Month and day are stored as -1 when filtered out,
                                // which also fixes the bucket's info type.
                                long date = shootingDate.Ticks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
                                EOSDateInfo newDateInfo = new EOSDateInfo(date, year, (monthFilter == -1) ? -1 : month, (dayFilter == -1) ? -1 : day);
                                lastYear = newDateInfo.getYear();
                                lastMonth = newDateInfo.getMonth();
                                lastDay = newDateInfo.getDay();
                                lastInfo = newDateInfo;
                                newDateInfo.getItems().Add(item);
                                list.Add(newDateInfo);
                            }
                        }
                        else {
                            ((EOSDateInfo)lastInfo).getItems().Add(item);
                        }
                    }
                }

                // Only the buckets are sorted; items inside each bucket keep the order of
                // mTargetStorageItemList.
                list.Sort (new EOSItemDatabaseInfoComparator(inOrder, inInfoType));

                // The new view replaces whatever was cached before, whatever its type.
                mCachedItemDatabaseInfo = new EOSItemDatabaseInfo (inOrder, inInfoType, list);
            }
            catch (Exception){
                mCachedItemDatabaseInfo = null;
            }
            return mCachedItemDatabaseInfo;
        }

        /// <summary>
        /// Returns the items of the folder whose name equals inFolderName exactly. With a cached
        /// folder view it copies that bucket; otherwise it finds the folder in
        /// mTargetStorageFolderList and collects listed items with a matching parent reference. An
        /// unknown name yields an empty list and an exception yields null.
        /// </summary>
        public List<EOSItem> getItemListFolder(string inFolderName){
            EOSItem folderItem = null;
            List<EOSItem> list = null;
            try {
                list = new List<EOSItem>();
                if (mCachedItemDatabaseInfo != null && mCachedItemDatabaseInfo.getInfoType() == DatabaseInfoType.EOS_DATABASE_INFO_DIRECTORY){
                    // Only the first bucket with a matching name is used.
                    foreach (object current in mCachedItemDatabaseInfo.getInfoList()){
                        if (((EOSFolderInfo)current).getName().Equals (inFolderName)){
                            list.AddRange(((EOSFolderInfo)current).getItems());
                            break;
                        }
                    }
                }
                else {
                    foreach (EOSItem current in mTargetStorageFolderList){
                        if (inFolderName.Equals (current.getItemName())){
                            folderItem = current;
                            break;
                        }
                    }
                    if (folderItem != null){
                        IntPtr directoryItemRef = folderItem.getDirectoryItemRef();
                        foreach (EOSItem current in mTargetStorageItemList){
                            if (current.getParentDirectoryItemRef() == directoryItemRef){
                                list.Add(current);
                            }
                        }
                    }
                }
            }
            catch (Exception){
                list = null;
            }
            return list;
        }
        /// <summary>
        /// Returns listed items with the given rating, from a cached rating view if present or by
        /// scanning. Asking for NOT_RADY finds nothing in the cached view, which has no such
        /// bucket, but a scan does return such items.
        /// </summary>
        public List<EOSItem> getItemListRating(EOSItem.RatingValue inRating){
            List<EOSItem> list = null;
            try {
                list = new List<EOSItem>();
                if (mCachedItemDatabaseInfo != null && mCachedItemDatabaseInfo.getInfoType() == DatabaseInfoType.EOS_DATABASE_INFO_RATING){
                    foreach (object current in mCachedItemDatabaseInfo.getInfoList()){
                        if (((EOSRatingInfo)current).getRating() == inRating){
                            list.AddRange(((EOSRatingInfo)current).getItems());
                            break;
                        }
                    }
                }
                else {
                    foreach (EOSItem current in mTargetStorageItemList){
                        if (current.getRating() == inRating){
                            list.Add(current);
                        }
                    }
                }
            }
            catch (Exception){
                list = null;
            }
            return list;
        }
        /// <summary>
        /// Returns items shot in a given year, month or day, where -1 for month or day means any.
        /// The view type follows from which parts are -1, and a month of -1 picks the year view
        /// even if a day is given. The cache is used only when its type is exactly that one,
        /// otherwise the list is scanned; for example (year, 5, -1) picks the year-month view and
        /// returns everything shot in month 5 of that year.
        /// </summary>
        public List<EOSItem> getItemListDate(int inYear, int inMonth, int inDay){

            List<EOSItem> list = null;
            DatabaseInfoType type = DatabaseInfoType.EOS_DATABASE_INFO_DATE_YEAR_MONTH_DAY;
            try {
                list = new List<EOSItem>();
                if (inDay == -1){
                    type = DatabaseInfoType.EOS_DATABASE_INFO_DATE_YEAR_MONTH;
                }
                if (inMonth == -1){
                    type = DatabaseInfoType.EOS_DATABASE_INFO_DATE_YEAR;
                }
                if (mCachedItemDatabaseInfo != null && mCachedItemDatabaseInfo.getInfoType() == type){
                    foreach (object current in mCachedItemDatabaseInfo.getInfoList()){
                        if (inYear == ((EOSDateInfo)current).getYear() && (inMonth == -1 || inMonth == ((EOSDateInfo)current).getMonth()) && (inDay == -1 || inDay == ((EOSDateInfo)current).getDay())){
                            list.AddRange(((EOSDateInfo)current).getItems());
                            break;
                        }
                    }
                }
                else {
                    foreach (EOSItem current in mTargetStorageItemList){
                        DateTime shootingDate = current.getShootingDate();
                        if (inYear == shootingDate.Year && (inMonth == -1 || inMonth == shootingDate.Month) && (inDay == -1 || inDay == shootingDate.Day)){
                            list.Add(current);
                        }
                    }
                }
            }
            catch (Exception){
                list = null;
            }
            return list;
        }
        public List<EOSItem> getItemListDate(int inYear, int inMonth){
            return getItemListDate(inYear, inMonth, -1);
        }
        public List<EOSItem> getItemListDate(int inYear){
            return getItemListDate(inYear, -1, -1);
        }
        /// <summary>
        /// Each filtered overload runs the matching unfiltered query and passes its result through
        /// groupFilter.
        /// </summary>
        public List<EOSItem> getItemListFolder(string inFolderName, GroupFilter inFilter){
            return groupFilter(inFilter, getItemListFolder(inFolderName));
        }
        public List<EOSItem> getItemListRating(EOSItem.RatingValue inRating, GroupFilter inFilter){
            return groupFilter(inFilter, getItemListRating(inRating));
        }
        public List<EOSItem> getItemListDate(int inYear, int inMonth, int inDay, GroupFilter inFilter){
            return groupFilter(inFilter, getItemListDate(inYear, inMonth, inDay));
        }
        public List<EOSItem> getItemListDate(int inYear, int inMonth, GroupFilter inFilter){
            return groupFilter(inFilter, getItemListDate(inYear, inMonth));
        }
        public List<EOSItem> getItemListDate(int inYear, GroupFilter inFilter){
            return groupFilter(inFilter, getItemListDate(inYear));
        }
        /// <summary>
        /// Collects listed items with the given group ID and returns null, not an empty list, when
        /// there are none. Partners absorbed during RAW+JPEG pairing are not listed, so only their
        /// listed counterpart is found.
        /// </summary>
        public List<EOSItem> getItemListGroup(int inGroupID){
            List<EOSItem> list = new List<EOSItem>();
            foreach (EOSItem current in mTargetStorageItemList){
                if (current.getGroupID() == inGroupID){
                    list.Add(current);
                }
            }
            if (0 >= list.Count){
                return null;
            }
            return list;
        }

        /// <summary>
        /// Thins a list by group. Each item is compared with the last item kept, and a further
        /// member of the same group is kept only when the filter names that group's kind. With the
        /// RAW_AND_JPEG filter a continuous-shot run collapses to its first item, while a RAW+JPEG
        /// group keeps all its members. Group types not in the switch are always kept, and NONE
        /// returns the input list itself.
        /// </summary>
        private List<EOSItem> groupFilter(GroupFilter inFilter, List<EOSItem> inList){
            List<EOSItem> result;
            if (inFilter == GroupFilter.EOS_GROUP_FILTER_NONE){
                result = inList;
            }
            else {
                List<EOSItem> list = new List<EOSItem>();
                foreach (EOSItem current in inList){
                    bool isAdd = true;

                    if (list.Count != 0){
                        EOSItem lastItem = list[list.Count - 1];
                        if (!current.Equals (lastItem) && current.getGroupID() == lastItem.getGroupID()){
                            switch (current.getGroupType()) {
                            case EOSItem.EOSGroupType.EOS_GROUP_TYPE_RAW_AND_JPEG:
                                isAdd = (inFilter == GroupFilter.EOS_GROUP_FILTER_RAW_AND_JPEG);
                                break;
                            case EOSItem.EOSGroupType.EOS_GROUP_TYPE_CONTI_SHOT:
                            case EOSItem.EOSGroupType.EOS_GROUP_TYPE_HI_CONTI_SHOT:
                                isAdd = (inFilter == GroupFilter.EOS_GROUP_FILTER_CONTI_SHOT);
                                break;
                            case EOSItem.EOSGroupType.EOS_GROUP_TYPE_CREATIVE_SHOT:
                                isAdd = (inFilter == GroupFilter.EOS_GROUP_FILTER_CREATIVE_SHOT);
                                break;
                            case EOSItem.EOSGroupType.EOS_GROUP_TYPE_TIME_LAPSE:
                                isAdd = (inFilter == GroupFilter.EOS_GROUP_FILTER_TIME_LAPSE);
                                break;
                            }
                        }
                    }

                    if (isAdd){
                        list.Add(current);
                    }
                }
                result = list;
            }
            return result;
        }

        /// <summary>
        /// Sorts the given list in place and returns the same instance; the rating and date
        /// variants work the same way.
        /// </summary>
        public List<EOSItem> sortItemListFileNumber(DatabaseOrder inOrder, List<EOSItem> inItems){
            inItems.Sort (new EOSItemFileNumberComparator(inOrder));
            return inItems;
        }
        public List<EOSItem> sortItemListRating(DatabaseOrder inOrder, List<EOSItem> inItems){
            inItems.Sort (new EOSItemRatingComparator(inOrder));
            return inItems;
        }
        public List<EOSItem> sortItemListDate(DatabaseOrder inOrder, List<EOSItem> inItems){
            inItems.Sort (new EOSItemDateComparator(inOrder));
            return inItems;
        }

        /// <summary>
        /// Loads catalog info for every held item through a posted command. On success the
        /// completion clears the cache, marks ratings complete and, if bit value 16 is set in the
        /// notify filter, fires an info-changed event whose dictionary holds this database and the
        /// flag. Any exception before posting is swallowed and leaves the state unchanged.
        /// </summary>
        internal virtual void updateCatalogInfo(){
            EOSCamera camera = EOSCore.getInstance().getConnectedCamera();

            try {
                EOSException.throwIfNull_(camera, EOSError.NOTCONNECTEDERROR);
                EOSException.throwIf_(!camera.isConnected(), EOSError.NOTCONNECTEDERROR);

                EOSDownloadCtgInfoCommand command = new EOSDownloadCtgInfoCommand(camera, mItemList);
                command.PasstheVolume = true;
                command.setCompletion(delegate(EOSCommand inCommand)
                {
                    if (((EOSDownloadCtgInfoCommand)inCommand).getError().ErrorID == 0){
                        clearCache();
                        mRatingState = RatingState.EOS_RATING_STATE_COMPLETE;
                        if ((getFilterNotifyChangeInfo() & 16) != 0){
                            Dictionary<string, object> dictionary = new Dictionary<string, object>();
                            dictionary[EOS_ITEM_DATABASE] = this;
                            dictionary[EOS_CHANGE_INFO] = 16;
                            EOSEvent pEvent = new EOSEvent(EOSEvent.EventID.EOS_EVENT_DATABASE_INFO_CHANGED, dictionary);
                            EOSEventBroadcaster.getInstance().fireEvent(EOSEvent.EventType.EOS_CAMERA_EVENT, ((EOSCameraCommand)inCommand).Camera, pEvent);
                        }
                    }
                    return;
                }
                );
                EOSCommandProcessor.getInstance().postCommand(command);
            }
            catch (Exception){
            }
        }
        /// <summary>
        /// Replaces the whole item set and rebuilds the derived lists under the lock; a null list
        /// leaves the database empty.
        /// </summary>
        public void setItems(List<EOSItem> inItemList){
            clearCache();
            lock (mItemList) {
                mItemList.Clear ();
                if (inItemList != null){
                    mItemList.AddRange (inItemList);
                }
                updateDatabaseItems();
            }
        }
        /// <summary>
        /// Adds one item and, if it is on the target volume, files it straight into the derived
        /// lists without a rebuild or re-sort. A duplicate by Contains, or an item from another
        /// volume, returns early without clearing the cache. Only DCIM and MISC are kept out of the
        /// folder list here, and only MRK files are skipped, a smaller set than updateDatabaseItems
        /// excludes.
        /// </summary>
        internal virtual void addItem(EOSItem inItem){
            lock (mItemList) {
                if (mItemList.Contains (inItem)) {
                    return;
                }
                mItemList.Add (inItem);
            }
            if (inItem.getVolumeRef() != mTargetStorage.VolumeRef) {
                return;
            }
            if (inItem.getItemType() == EOSItem.ItemType.EOS_ITEM_TYPE_NONE){
                if (!inItem.getItemName().Equals ("DCIM") && !inItem.getItemName ().Equals("MISC")){
                    mTargetStorageFolderList.Add (inItem);
                }
            }
            else {
                string suffix = EOSItem.getSuffix(inItem.getItemName());
                if (suffix != null && !suffix.ToUpper().Equals ("MRK".ToUpper())){
                    appendStorageItemList (inItem);
                }
            }
            clearCache();
        }

        /// <summary>
        /// Applies the optional show-limit settings; with none set, every item passes. Type 1 keeps
        /// items shot on or after the camera's local day, type 2 keeps items of one rating, type 3
        /// keeps items whose masked object ID falls within the image range, and any other type
        /// passes everything.
        /// </summary>
        internal virtual bool isShowLimitedInfo(EOSItem inItem){
            bool result = true;

            if (mShowLimitedInfo == null) {
                return result;
            }

            if (mShowLimitedInfo.mShowImageType == 1){
                // Both sides are cut down to the calendar day, so an item shot at any hour of the
                // limit day passes and one from the day before does not.
                DateTime limitDate = new DateTime(mShowLimitedInfo.mCameraLocalTime.Year, mShowLimitedInfo.mCameraLocalTime.Month, mShowLimitedInfo.mCameraLocalTime.Day);
                DateTime shootingDate = new DateTime(inItem.getShootingDate().Year, inItem.getShootingDate().Month, inItem.getShootingDate().Day);
                if (shootingDate.CompareTo (limitDate) < 0){
                    return false;
                }
            }
            else if (mShowLimitedInfo.mShowImageType == 2){
                // A rating setting of 6 accepts every rating except NOT_RADY; any other value must
                // equal the item's rating as an integer.
                if (mShowLimitedInfo.mRating == 6){
                    if (inItem.getRating() == EOSItem.RatingValue.EOS_RATING_VALUE_NOT_RADY){
                        result = false;
                    }
                }
                else {
                    if (mShowLimitedInfo.mRating != (int)inItem.getRating()){
                        result = false;
                    }
                }
            }
            else if (mShowLimitedInfo.mShowImageType == 3){
                // Masking with -16 clears the low four bits of the object ID, so 4663 becomes
                // 4656; the range check is inclusive at both ends.
                int imageNumber = inItem.getObjectID() & -16;

                if (imageNumber < mShowLimitedInfo.mStartImage || mShowLimitedInfo.mEndImage < imageNumber)
                {
                    result = false;
                }
            }

            return result;
        }
        /// <summary>
        /// Linear search over every held item, on all volumes, returning the first match or null;
        /// unlike getItemList it takes no lock.
        /// </summary>
        internal virtual EOSItem findItemWithObjectID(int inObjectID){
            EOSItem result = null;
            foreach (EOSItem current in mItemList){
                if (current.getObjectID () == inObjectID){
                    result = current;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Same search, keyed on the item's own directory reference.
        /// </summary>
        internal virtual EOSItem findItemWithItemRef(IntPtr inItemRef){
            EOSItem result = null;
            foreach (EOSItem current in mItemList){
                if (current.getDirectoryItemRef() == inItemRef){
                    result = current;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Removes an item from the full list and, if it is listed for the target volume, from the
        /// derived list. If its RAW+JPEG partner is still held, the partner takes over the slot; if
        /// the partner is gone, the link is cleared and the slot removed. The cache is cleared in
        /// every case, null input included.
        /// </summary>
        internal virtual void removeItem(EOSItem inItem){
            if (inItem != null){
                lock (mItemList) {
                    mItemList.Remove (inItem);
                }
                if (inItem.getVolumeRef() == mTargetStorage.VolumeRef){
                    EOSItem.ItemType itemType = inItem.getItemType();
                    int index = mTargetStorageItemList.IndexOf(inItem);
                    if (index != -1){
                        EOSItem groupItem = inItem.getGroupItem();
                        if (groupItem != null){
                            // inItem has already left mItemList at this point, so this checks only
                            // whether the partner remains.
                            if (!mItemList.Contains(groupItem)){
                                inItem.setGroupItem (null);
                                mTargetStorageItemList.RemoveAt (index);
                            }
                            else {
                                int quality = groupItem.getImageQuality();
                                // Keeps the upper 16 bits of the partner's image quality and sets
                                // the lower 16 bits to 65295 before the partner is listed on its
                                // own.
                                groupItem.setImageQuality ((quality & -65536) | 65295);
                                mTargetStorageItemList[index] = groupItem;
                            }
                        }
                        else {
                            mTargetStorageItemList.RemoveAt (index);
                        }
                    }
                }
            }
            clearCache();
        }
        /// <summary>
        /// Walks the held items below inItemRef depth first: files under it are added, folders of
        /// type NONE or UNKNOWN are descended into, and each folder reached, the starting one
        /// included, is added when the scan meets the item whose own reference equals it.
        /// </summary>
        private void collectItems(List<EOSItem> inItems, IntPtr inItemRef){
            foreach (EOSItem current in mItemList){
                if (inItemRef == current.getParentDirectoryItemRef()){
                    if (current.getItemType() == EOSItem.ItemType.EOS_ITEM_TYPE_NONE || current.getItemType() == EOSItem.ItemType.EOS_ITEM_TYPE_UNKNOWN){
                        collectItems(inItems, current.getDirectoryItemRef());
                    }
                    else {
                        inItems.Add(current);
                    }
                }
                if (inItemRef == current.getDirectoryItemRef()){
                    inItems.Add(current);
                }
            }
        }

        /// <summary>
        /// Reconciles held items with a fresh listing. Old items matched by item ID keep their
        /// objects and take the new directory, parent and volume references; unmatched new items go
        /// through addItem; unmatched old items are removed from mItemList and the target item list
        /// and returned. Before initialization every held item counts as old and nothing new is
        /// added, so the call only refreshes references and prunes.
        /// </summary>
        public List<EOSItem> updateDirectoryItemRef(IntPtr inItemRef, List<EOSItem> inItems){
            List<EOSItem> oldItems = new List<EOSItem>();
            List<EOSItem> reuseItems = new List<EOSItem>();
            List<EOSItem> newItems = new List<EOSItem>();
            if (!getIsInitialized ()) {
                oldItems.AddRange (mItemList);
            }
            else {
                collectItems (oldItems, inItemRef);
            }
            foreach (EOSItem newItem in inItems) {
                bool found = false;
                foreach (EOSItem oldItem in oldItems) {
                    if (newItem.getItemID() == oldItem.getItemID()) {
                        oldItem.setDirectoryItemRef (newItem.getDirectoryItemRef ());
                        oldItem.setParentDirectoryItemRef (newItem.getParentDirectoryItemRef ());
                        oldItem.setVolumeRef (newItem.getVolumeRef ());
                        reuseItems.Add (oldItem);
                        found = true;
                        break;
                    }
                }

                if (getIsInitialized () && !found) {
                    newItems.Add (newItem);
                }
            }

            // What remains after removing the reused items is the set that disappeared from the
            // listing.
            oldItems.RemoveAll ((EOSItem item) => { return reuseItems.Contains (item); });

            lock (mItemList) {
                foreach (EOSItem item in oldItems) {
                    mItemList.Remove (item);
                    EOSItem.ItemType itemType = item.getItemType ();
                    mTargetStorageItemList.Remove (item);
                }
            }

            foreach (EOSItem item in newItems) {
                addItem (item);
            }
            clearCache();

            return oldItems;

        }
        /// <summary>
        /// Returns a copy taken under the lock, so later changes to the database do not alter the
        /// returned list.
        /// </summary>
        public List<EOSItem> getItemList(){

            List<EOSItem> list = new List<EOSItem>();
            lock (mItemList) {
                list.AddRange (mItemList);
            }
            return list;
        }

        /// <summary>
        /// Base item comparator: in ascending order nulls sort after every item, subclasses supply
        /// compareItems, and any order other than LOW_TO_HIGH negates the result, null cases
        /// included.
        /// </summary>
        private class EOSItemComparator : IComparer<EOSItem>{
            protected internal DatabaseOrder mOrder;
            internal EOSItemComparator(DatabaseOrder inOrder){
                mOrder = inOrder;
            }
            public virtual int compareItems(EOSItem item0, EOSItem item1){
                return 0;
            }
            public int Compare(EOSItem arg0, EOSItem arg1){
                int result = 0;
                if (arg0 == null && arg1 == null){
                    result = 0;
                }
                else if (arg0 == null && arg1 != null){
                    result = 1;
                }
                else if (arg0 != null && arg1 == null){
                    result = -1;
                }
                else {
                    result = compareItems(arg0, arg1);
                }
                if (mOrder != DatabaseOrder.EOS_ORDER_LOW_TO_HIGH){
                    return -result;
                }
                return result;
            }
            public int Compare(object x, object y){
                return Compare ((EOSItem)x, (EOSItem)y);
            }
        }
        /// <summary>
        /// Orders by object ID through the sign of their difference; updateDatabaseItems uses it
        /// ascending before rebuilding.
        /// </summary>
        private class EOSItemObjectIDComparator : EOSItemComparator{
            internal EOSItemObjectIDComparator(DatabaseOrder inOrder) : base(inOrder){
            }
            public override int compareItems(EOSItem item0, EOSItem item1){
                return item0.getObjectID() - item1.getObjectID();
            }
        }
        /// <summary>
        /// Orders by file number through the sign of their difference.
        /// </summary>
        private class EOSItemFileNumberComparator : EOSItemComparator{
            internal EOSItemFileNumberComparator(DatabaseOrder inOrder) : base(inOrder){
            }
            public override int compareItems(EOSItem item0, EOSItem item1){
                return item0.getFileNumber() - item1.getFileNumber();
            }
        }
        /// <summary>
        /// Orders by the rating enum's value.
        /// </summary>
        private class EOSItemRatingComparator : EOSItemComparator{
            internal EOSItemRatingComparator(DatabaseOrder inOrder) : base(inOrder){
            }
            public override int compareItems(EOSItem item0, EOSItem item1){
                return item0.getRating().CompareTo (item1.getRating ());
            }
        }
        /// <summary>
        /// Orders by full shooting date and time.
        /// </summary>
        private class EOSItemDateComparator : EOSItemComparator{
            internal EOSItemDateComparator(DatabaseOrder inOrder) : base(inOrder){
            }
            public override int compareItems(EOSItem item0, EOSItem item1){
                return item0.getShootingDate().CompareTo(item1.getShootingDate());
            }
        }
        /// <summary>
        /// Orders buckets by the field that fits the info type: folder names by ordinal string
        /// comparison, ratings by enum value, dates by year, then month and day as far as the type
        /// includes them. Null handling and reversal match EOSItemComparator.
        /// </summary>
        private class EOSItemDatabaseInfoComparator : IComparer<object>{
            protected internal DatabaseOrder mOrder;
            protected internal DatabaseInfoType mInfoType;
            public EOSItemDatabaseInfoComparator(DatabaseOrder inOrder, DatabaseInfoType inInfoType){
                mOrder = inOrder;
                mInfoType = inInfoType;
            }
            protected internal virtual int compareItems(object item0, object item1){
                int result = 0;
                switch (mInfoType){
                case DatabaseInfoType.EOS_DATABASE_INFO_DIRECTORY:
                    result = string.CompareOrdinal (((EOSFolderInfo)item0).getName(), ((EOSFolderInfo)item1).getName());
                    break;
                case DatabaseInfoType.EOS_DATABASE_INFO_RATING:
                    result = ((EOSRatingInfo)item0).getRating().CompareTo(((EOSRatingInfo)item1).getRating());
                    break;
                case DatabaseInfoType.EOS_DATABASE_INFO_DATE_YEAR_MONTH_DAY:
                    result = ((EOSDateInfo)item0).getYear() - ((EOSDateInfo)item1).getYear();
                    if (result == 0){
                        result = ((EOSDateInfo)item0).getMonth() - ((EOSDateInfo)item1).getMonth();
                        if (result == 0){
                            result = ((EOSDateInfo)item0).getDay() - ((EOSDateInfo)item1).getDay();
                        }
                    }
                    break;
                case DatabaseInfoType.EOS_DATABASE_INFO_DATE_YEAR_MONTH:
                    result = ((EOSDateInfo)item0).getYear() - ((EOSDateInfo)item1).getYear();
                    if (result == 0){
                        result = ((EOSDateInfo)item0).getMonth() - ((EOSDateInfo)item1).getMonth();
                    }
                    break;
                case DatabaseInfoType.EOS_DATABASE_INFO_DATE_YEAR:
                    result = ((EOSDateInfo)item0).getYear() - ((EOSDateInfo)item1).getYear();
                    break;
                }
                return result;
            }
            public int Compare(object arg0, object arg1){
                int result = 0;
                if (arg0 == null && arg1 == null){
                    result = 0;
                }
                else if (arg0 == null && arg1 != null){
                    result = 1;
                }
                else if (arg0 != null && arg1 == null){
                    result = -1;
                }
                else {
                    result = compareItems(arg0, arg1);
                }
                if (mOrder != DatabaseOrder.EOS_ORDER_LOW_TO_HIGH){
                    return -result;
                }
                return result;
            }
        }
        /// <summary>
        /// A built view: the bucket list with the order and info type it was built for; setOrder is
        /// internal so that only the database re-sorts it.
        /// </summary>
        public class EOSItemDatabaseInfo{
            private DatabaseOrder mOrder;
            private DatabaseInfoType mInfoType;
            private List<object> mInfoList;
            public EOSItemDatabaseInfo(DatabaseOrder inOrder, DatabaseInfoType inInfoType, List<object> inInfoList){
                mOrder = inOrder;
                mInfoType = inInfoType;
                mInfoList = inInfoList;
            }
            public virtual DatabaseOrder getOrder(){
                return mOrder;
            }
            internal virtual void setOrder(DatabaseOrder inOrder){
                mOrder = inOrder;
            }
            public List<object> getInfoList(){
                return mInfoList;
            }
            public DatabaseInfoType getInfoType(){
                return mInfoType;
            }
        }
        /// <summary>
        /// A folder bucket. The constructor retains the native directory reference and the
        /// finalizer releases it once, so each instance holds one reference for its lifetime.
        /// </summary>
        public class EOSFolderInfo{
            private IntPtr mItemRef;
            private string mName;
            private List<EOSItem> mItems;
            internal virtual IntPtr getDirectoryItemRef(){
                return mItemRef;
            }
            public virtual string getName(){
                return mName;
            }
            public virtual int getCount(){
                return mItems.Count;
            }
            internal EOSFolderInfo(string inName, IntPtr inItemRef){
                mItemRef = inItemRef;
                EDSDK.EdsRetain (mItemRef);
                mName = inName;
                mItems = new List<EOSItem>();
            }
            public List<EOSItem> getItems(){
                return mItems;
            }
            ~EOSFolderInfo(){
                if (mItemRef != EDSDK.OBJ_NULL){
                    EDSDK.EdsRelease (mItemRef);
                    mItemRef = EDSDK.OBJ_NULL;
                }
            }
        }
        /// <summary>
        /// A rating bucket, filled while getDatabaseInfo builds the rating view.
        /// </summary>
        public class EOSRatingInfo{
            private EOSItem.RatingValue mRating;
            private List<EOSItem> mItems;
            public virtual EOSItem.RatingValue getRating(){
                return mRating;
            }
            public virtual int getCount(){
                return mItems.Count;
            }
            internal EOSRatingInfo(EOSItem.RatingValue inRating){
                mRating = inRating;
                mItems = new List<EOSItem>();
            }
            public virtual List<EOSItem> getItems(){
                return mItems;
            }
        }
        /// <summary>
        /// A date bucket; month and day are -1 for the parts its view ignores.
        /// </summary>
        public class EOSDateInfo{
            private DatabaseInfoType mDateInfoType;
            private long mDate;
            private int mYear;
            private int mMonth;
            private int mDay;
            private List<EOSItem> mItems;

            public virtual DatabaseInfoType getDateInfoType(){
                return mDateInfoType;
            }
            internal virtual long getDate(){
                return mDate;
            }
            public virtual int getYear(){
                return mYear;
            }
            public virtual int getMonth(){
                return mMonth;
            }
            public virtual int getDay(){
                return mDay;
            }
            public virtual int getCount(){
                return mItems.Count;
            }
            public List<EOSItem> getItems(){
                return mItems;
            }

            /// <summary>
            /// The type is derived from which parts are -1; a month of -1 with a real day still
            /// counts as year-month-day, because only the day is tested on its own.
            /// </summary>
            internal EOSDateInfo(long inDate, int inYear, int inMonth, int inDay){
                mDate = inDate;
                mYear = inYear;
                mMonth = inMonth;
                mDay = inDay;
                if (mDay == -1 && mMonth == -1){
                    mDateInfoType = DatabaseInfoType.EOS_DATABASE_INFO_DATE_YEAR;
                }
                else if (mDay == -1){
                    mDateInfoType = DatabaseInfoType.EOS_DATABASE_INFO_DATE_YEAR_MONTH;
                }
                else {
                    mDateInfoType = DatabaseInfoType.EOS_DATABASE_INFO_DATE_YEAR_MONTH_DAY;
                }
                mItems = new List<EOSItem>();
            }
        }

        /// <summary>
        /// Show-limit settings read from an array of at least five ints in fixed order (type, days,
        /// rating, start image, end image) plus the camera's local time.
        /// </summary>
        internal class EOSShowLimitedInfo{
            public int mShowImageType;
            public int mDays;
            public int mRating;
            public int mStartImage;
            public int mEndImage;
            public DateTime mCameraLocalTime;
            internal EOSShowLimitedInfo(int[] inValue, DateTime inCameraLocalTime){
                mShowImageType = inValue[0];
                mDays = inValue[1];
                mRating = inValue[2];
                mStartImage = inValue[3];
                mEndImage = inValue[4];
                mCameraLocalTime = inCameraLocalTime;
            }
        }

        /// <summary>
        /// Chooses how getDatabaseInfo buckets items; the three date kinds differ only in which
        /// date parts must match.
        /// </summary>
        public enum DatabaseInfoType{
            EOS_DATABASE_INFO_DIRECTORY,
            EOS_DATABASE_INFO_RATING,
            EOS_DATABASE_INFO_DATE_YEAR_MONTH_DAY,
            EOS_DATABASE_INFO_DATE_YEAR_MONTH,
            EOS_DATABASE_INFO_DATE_YEAR
        }

        /// <summary>
        /// Any value other than LOW_TO_HIGH makes every comparator here negate its result.
        /// </summary>
        public enum DatabaseOrder{
            EOS_ORDER_LOW_TO_HIGH,
            EOS_ORDER_HIGH_TO_LOW
        }


        /// <summary>
        /// NONE returns lists unchanged; each other value keeps all members of groups of its own
        /// kind and collapses other groups to their first item.
        /// </summary>
        public enum GroupFilter{
            EOS_GROUP_FILTER_NONE,
            EOS_GROUP_FILTER_RAW_AND_JPEG,
            EOS_GROUP_FILTER_CREATIVE_SHOT,
            EOS_GROUP_FILTER_CONTI_SHOT,
            EOS_GROUP_FILTER_TIME_LAPSE
        }

        /// <summary>
        /// COMPLETE once the storage reports a catalog or catalog info has loaded.
        /// </summary>
        public enum RatingState{
            EOS_RATING_STATE_NOT_COMPLETE,
            EOS_RATING_STATE_COMPLETE
        }
    }
}
