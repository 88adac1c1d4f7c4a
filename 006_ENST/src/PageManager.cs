/*
 * Singleton holding navigation state: the current, next and parent page as PAGE_TYPE values, plus
 * flags for the wireless LAN connection sequence. It only stores these values, and the code that
 * reads and writes them decides how pages change.
 */
using System.Timers;

namespace ENST
{
    public class PageManager
    {
        public enum PAGE_TYPE
        {
            /// <summary>
            /// PAGE_NONE is zero and is the starting value of all three page fields.
            /// </summary>
            PAGE_NONE = 0,
            PAGE_TOP,
            PAGE_NETWORK,
            PAGE_WIZARD,
            PAGE_NWST,
            PAGE_ACTS,
            PAGE_TCPIP,
            PAGE_WIRELESS,
            PAGE_CAMWFT,
            PAGE_CAMMAC,
            PAGE_SELECT_ACTS,
            PAGE_SELECT_NWST
        }

        private static PageManager instance = new PageManager();
        public static PageManager Instance { get => instance; set => instance = value; }

        PageManager() { }

        // 現在表示しているページ
        private PAGE_TYPE currentPage = PAGE_TYPE.PAGE_NONE;
        /// <summary>
        /// Plain storage: assigning a page here does not change the next or parent page.
        /// </summary>
        public PAGE_TYPE CurrentPage { get { return currentPage; } set { currentPage = value; } }
        // 次に表示するページ
        private PAGE_TYPE nextPage = PAGE_TYPE.PAGE_NONE;
        public PAGE_TYPE NextPage { get { return nextPage; } set { nextPage = value; } }
        // 親のページ
        private PAGE_TYPE parentPage = PAGE_TYPE.PAGE_NONE;
        public PAGE_TYPE ParentPage { get { return parentPage; } set { parentPage = value; } }

        //無線LAN接続シーケンス
        public bool IsNwstSettingNew { get; set; }
        public bool IsActsSettingCancel { get; set; }
        public bool IsNwstSettingCancel { get; set; }
    }
}
