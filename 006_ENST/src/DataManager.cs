/*
 * Holds the application's shared data in one process-wide instance: three IDataStore lists for
 * setting data, NWST boxes and ACTS boxes, the saved and in-edit NSET boxes, the in-edit NWST box,
 * and the error left by data initialization. Callers reach all of it through Instance. The stores
 * are exposed without setters, so their contents change only through the store's own methods,
 * while the box properties take a copy when assigned.
 */
namespace ENST
{
    [Serializable]
    public class DataManager
    {
        private IDataStore<SettingData> settingDataStore = new IDataStore<SettingData>();
        private NsetBox? savedNsetBoxData = null;
        private NsetBox? editingNset = null;
        private IDataStore<NwstBox> nwstBoxDataStore = new IDataStore<NwstBox>();
        private NwstBox? editingNwst = null;
        private IDataStore<ActsBox> actsBoxDataStore = new IDataStore<ActsBox>();
        private ENSTError error = new ENSTError(ENSTError.ERROR_CODE.ENST_ERROR_OK);

        /// <summary>
        /// Created when the class is first used. The public setter on Instance can swap it out, and
        /// every later read of Instance, including the duplicate checks inside IDataStore, then
        /// sees the new object.
        /// </summary>
        private static DataManager instance = new DataManager();
        private DataManager()
        {
        }

        public static DataManager Instance
        {
            get
            {
                return instance;
            }
            set
            {
                instance = value;
            }
        }


        public IDataStore<SettingData> SettingDataStore
        {
            get { return settingDataStore; }
        }

        /// <summary>保存したNSETBOXデータ</summary>
        public NsetBox? SavedNset
        {
            get
            {
                return savedNsetBoxData;
            }
            set
            {
                // Keeps a copy made by the NsetBox copy constructor, so later edits to the
                // caller's object do not change the saved data; assigning null clears it.
                if (value != null)
                {
                    savedNsetBoxData = new NsetBox(value);
                }
                else
                {
                    savedNsetBoxData = null;
                }
            }
        }

        /// <summary>編集中のNSETBOXデータ</summary>
        public NsetBox? EditingNset
        {
            get
            {
                return editingNset;
            }
            set
            {
                if (value != null)
                {
                    // The editing box is copied the same way, so the saved and editing boxes can
                    // hold separate objects even when built from the same source.
                    editingNset = new NsetBox(value);
                }
                else
                {
                    editingNset = null;
                }
            }
        }

        public IDataStore<NwstBox> NwstBoxDataStore
        {
            get { return nwstBoxDataStore; }
        }

        /// <summary>編集中のNWSTBOXデータ</summary>
        public NwstBox? EditingNwst
        {
            get
            {
                return editingNwst;
            }
            set
            {
                // Copies the assigned box through the NwstBox copy constructor, so the stored
                // object is separate from the one the caller passed in.
                editingNwst = new NwstBox(value);
            }
        }

        public IDataStore<ActsBox> ActsBoxDataStore
        {
            get { return actsBoxDataStore; }
        }

        /// <summary>データ初期化でのエラー</summary>
        public ENSTError initializeDataError
        {
            get
            {
                return this.error;
            }
            set
            {
                this.error = value;
            }
        }
    }
}
