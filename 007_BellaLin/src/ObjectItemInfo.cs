/*
 * Holds one camera directory item as an SDK object reference, together with its directory info,
 * file attribute and slash-separated source path. It also carries state set from outside: a
 * download path, incidental data, a child list, print and send marks, and a rating. Three public
 * constructors build the path in different ways: from a parent path plus the file name, from the
 * fixed "MEM:/DCIM/000SELNEVEL/" prefix plus the file name, or from a path given as is.
 * ImageNumber works out a number from the folder and file names and caches it. Dispose releases
 * the SDK reference, and VolumeItemInfo overrides IsVolume and VolumeInfo.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// ディレクトリアイテム情報
    /// </summary>
    public class ObjectItemInfo : IDisposable
    {
        #region Variables

        /// <summary>
        /// プロトコルイベントコード
        /// </summary>
        protected ObjectItemEvent eventCode;

        /// <summary>
        /// ディレクトリアイテムのオブジェクト情報
        /// </summary>
        protected IntPtr objectRef;

        /// <summary>
        /// ディレクトリアイテムの存在情報
        /// </summary>
        protected EDSDK.EdsDirectoryItemInfo directoryInfo;

        /// <summary>
        /// ディレクトリアイテムのファイル情報
        /// </summary>
        protected EDSDK.EdsFileAttribute attribute;

        /// <summary>
        /// ディレクトリアイテムのパス
        /// </summary>
        protected string sourcePath;

        /// <summary>
        /// ディレクトリアイテムの格納先パス
        /// </summary>
        protected string downloadPath;

        /// <summary>
        /// ディレクトリアイテムに付加情報が存在した場合の情報
        /// </summary>
        protected object incidental;

        /// <summary>
        /// ディレクトリアイテム情報
        /// </summary>
        protected List<ObjectItemInfo> items;

        /// <summary>
        /// 印刷マークが指定済み情報
        /// </summary>
        protected bool isPrintMark;

        /// <summary>
        /// 送信マークが指定済み情報
        /// </summary>
        protected bool isSendMark;

        /// <summary>
        /// 自動保存時のレーティング情報
        /// </summary>
        protected int ratingInfoForAutoDownloader;
        #endregion

        #region 公開プロパティ
        /// <summary>
        /// プロトコルイベントコード情報
        /// </summary>
        public ObjectItemEvent Event
        {
            get { return eventCode; }
            set { eventCode = value; }
        }

        /// <summary>
        /// ディレクトリ情報
        /// </summary>
        public EDSDK.EdsDirectoryItemInfo DirectoryInfo
        {
            get { return directoryInfo; }
            set { directoryInfo = value; }
        }

        /// <summary>
        /// ディレクトリのファイル情報
        /// </summary>
        public EDSDK.EdsFileAttribute Attribute
        {
            get { return attribute; }
            set { attribute = value; }
        }

        /// <summary>
        /// ボリューム情報
        /// </summary>
        public virtual EDSDK.EdsVolumeInfo VolumeInfo
        {
            // The base class returns a fresh default struct on every read; only VolumeItemInfo
            // returns real volume data.
            get { return new EDSDK.EdsVolumeInfo(); }
        }

        /// <summary>
        /// ボリュームであることを参照する。
        /// </summary>
        public virtual bool IsVolume
        {
            // DirectoryTreeCommand and DirectoryObjectEventCommand create VolumeItemInfo for
            // volumes, so this property separates volumes from files and folders in the same list.
            get { return false; }
        }

        /// <summary>
        /// ディレクトリアイテムのパス情報
        /// </summary>
        public string SourcePath
        {
            get
            {
                return sourcePath;
            }
        }
        
        /// <summary>
        /// 指定されたパスが存在するかを調べる。
        /// </summary>
        /// <param name="path">SourcePath</param>
        /// <returns>SourcedPathの親ディレクトリであった場合はtrue、そうでない場合はfalse</returns>
        public bool IsIncluded(string path)
        {
            // Matching is exact string equality through CompareTo, not a prefix test. With items
            // holding "CF:/DCIM/100", IsIncluded("CF:/DCIM/100") is true, but a file inside that
            // folder is true only if it is also in items. A null path throws
            // NullReferenceException.
            if(path.CompareTo(sourcePath) == 0)
            {
                return true;
            }
            // Only direct children are checked; grandchildren in nested Items lists are not
            // searched.
            if ( items != null )
            {
                foreach(ObjectItemInfo item in items)
                {
                    if(path.CompareTo(item.sourcePath) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

		/// <summary>
		/// ディレクトリアイテムの格納先パス
		/// </summary>
		public string DownloadPath
		{
			get { return downloadPath; }
			set { downloadPath = value; }
		}

        /// <summary>
        /// ディレクトリアイテムの付加情報
        /// </summary>
        public object Incidental
        {
            get { return incidental; }
            set { incidental = value; }
        }

        /// <summary>
        /// ディレクトリアイテム情報リスト
        /// </summary>
        public List<ObjectItemInfo> Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// ディレクトリアイテムのオブジェクト情報
        /// </summary>
        public IntPtr ObjectRef
        {
            // There is no setter, so the reference changes only when Dispose sets it to
            // IntPtr.Zero.
            get { return objectRef; }
        }

        /// <summary>
        /// 印刷マークが指定済み情報
        /// </summary>
        public bool IsPrintMark
        {
            get { return isPrintMark; }
            set { isPrintMark = value; }
        }

        /// <summary>
        /// 送信マークが指定済み情報
        /// </summary>
        public bool IsSendMark
        {
            get { return isSendMark; }
            set { isSendMark = value; }
        }

        /// <summary>
        /// レーティング情報
        /// </summary>
        public int RatingForAutoDownloader
        {
            get { return ratingInfoForAutoDownloader;}
            set { ratingInfoForAutoDownloader = value;}
        }

        #endregion

        /// <summary>
        /// ディレクトリアイテムの保存先ファイル名から取得した画像番号
        /// </summary>
        protected int imageNumber = -1;
        
        #region コンストラクタ

        /// <summary>
        /// 標準のコンストラクタ
        /// </summary>
        /// <param name="eventCode">プロトコルイベントコード</param>
        /// <param name="objRef">ディレクトリアイテムのオブジェクト情報</param>
        /// <param name="info">ディレクトリアイテムの存在情報</param>
        /// <param name="attr">ディレクトリアイテムのファイル情報</param>
        /// <param name="parent">ディレクトリアイテムのパス情報</param>
        public ObjectItemInfo(ObjectItemEvent eventCode, IntPtr objRef, EDSDK.EdsDirectoryItemInfo info, EDSDK.EdsFileAttribute attr, string parent)
        {
            this.eventCode = eventCode;
            this.objectRef = objRef;
            this.directoryInfo = info;
            this.attribute = attr;
            this.sourcePath = String.Empty;
            // An empty parent leaves sourcePath empty. A parent that already ends in '/' gets no
            // second slash, so "CF:/" and "CF:" both give "CF:/" followed by the file name.
            if (parent.Length > 0)
            {
                string filePath = parent;
                if (filePath[filePath.Length - 1] != '/')
                {
                    filePath += "/";
                }
                sourcePath = filePath + info.szFileName;
            }
        }

        /// <summary>
        /// 標準のコンストラクタ
        /// </summary>
        protected ObjectItemInfo()
        {
        }

        /// <summary>
        /// 標準のコンストラクタ
        /// </summary>
        /// <param name="objRef">ディレクトリアイテムのオブジェクト情報</param>
        /// <param name="info">ディレクトリアイテムの存在情報</param>
        public ObjectItemInfo(IntPtr objRef, EDSDK.EdsDirectoryItemInfo info)
        {
            // ディレクトリアイテムのオブジェクト情報
            this.objectRef = objRef;
            // ディレクトリアイテムの存在情報
            this.directoryInfo = info;
            // ディレクトリアイテムのパス情報
            this.sourcePath = "MEM:/DCIM/000SELNEVEL/" + info.szFileName;
        }

        /// <summary>
        /// 標準のコンストラクタ
        /// </summary>
        /// <param name="path">ディレクトリアイテムのパス情報</param>
        public ObjectItemInfo(string path)
        {
            // ディレクトリアイテムのオブジェクト情報
            this.objectRef = IntPtr.Zero;
            // ディレクトリアイテムのパス情報
            this.sourcePath = path;
            // Items built from a path start with a download path equal to their source path.
            this.downloadPath = path;
       }
        #endregion

        public int ImageNumber
        {
            get
            {
                // -1 means "not computed yet". A successful parse is cached, while a failed one
                // stays -1 and is tried again on every read.
                if (imageNumber == -1)
                {
                    try
                    {
                        // dir is the name of the parent folder and file is the file name. For a
                        // path ending in 100ABCDE/IMG_0042.JPG, dir is "100ABCDE" and file is
                        // "IMG_0042.JPG".
                        string dir = System.IO.Path.GetFileName(System.IO.Path.GetDirectoryName(sourcePath));
                        string file = System.IO.Path.GetFileName(sourcePath);
                        if (dir.StartsWith("REEL_"))
                        {
                            // For a reel folder, characters 5–8 of the folder name form the high
                            // part and characters 7–9 of the file name the low part. For example,
                            // REEL_0003 with CLIP000005.MP4 gives (3 << 16) + 5 = 196613.
                            imageNumber = ((int.Parse(dir.Substring(5, 4)) << 16) + int.Parse(file.Substring(7, 3)));
                        }
                        else
                        {
                            // Otherwise the first three digits of the folder name are shifted up
                            // 16 bits and characters 4–7 of the file name are added. For example,
                            // 100ABCDE with IMG_0042.JPG gives (100 << 16) + 42 = 6553642.
                            imageNumber = ((int.Parse(dir.Substring(0, 3)) << 16) + int.Parse(file.Substring(4, 4)));
                        }
                    }catch { }
                }
                return imageNumber;
            }
        }

        public void Dispose()
        {
            // Releases the SDK reference held by this item and then clears it, so ObjectRef reads
            // IntPtr.Zero afterwards.
            EDSDK.EdsRelease(objectRef);
			objectRef = IntPtr.Zero;
        }
    }
}
