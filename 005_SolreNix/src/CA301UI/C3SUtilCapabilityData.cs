/*
 * Plain holder for five unsigned values describing one capability: file category, file format,
 * maximum file size, maximum time length and maximum contents count. Dispose changes no field
 * values; it only marks the instance and suppresses finalization. Every property calls the private
 * check method before reading or writing its field.
 */
using System;

namespace CA301UI
{
    public class C3SUtilCapabilityData : IDisposable
    {
        #region private Field
        /// <summary>破棄状態</summary>
        private bool m_isDispose;

        /// <summary>ファイル区分</summary>
        private uint m_fileCategory;

        /// <summary>ファイルフォーマット</summary>
        private uint m_fileFormat;

        /// <summary>最大ファイルサイズ</summary>
        private uint m_maxFileSize;

        /// <summary>最大時間長</summary>
        private uint m_maxTimeLength;

        /// <summary>対応力コンテンツ数</summary>
        private uint m_maxContentsCount;
        #endregion

        #region コンストラクタ・デストラクタ
        public C3SUtilCapabilityData()
        {
        }
        /// <summary>
        /// Destractor
        /// </summary>
        ~C3SUtilCapabilityData()
        {
            Dispose();
        }
        #endregion

        #region Method
        public void Dispose()
        {
            if (m_isDispose)
                return;
            // The class holds only value-type fields, so disposal just records the state.
            // GC.SuppressFinalize then stops the finalizer from calling Dispose again.
            m_isDispose = true;
            
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Property        
        /// <summary>
        /// ファイル区分
        /// </summary>
        public uint FileCategory
        {
            // The getter returns the stored number unchanged; all five fields start at 0 until a
            // setter runs.
            get { _CheckDisposeException(); return m_fileCategory; }
            set { _CheckDisposeException(); m_fileCategory = value; }
        }

        /// <summary>
        /// ファイルフォーマット
        /// </summary>
        public uint FileFormat
        {
            get { _CheckDisposeException(); return m_fileFormat; }
            set { _CheckDisposeException(); m_fileFormat = value; }
        }

        /// <summary>
        /// 最大ファイルサイズ
        /// </summary>
        public uint MaxFileSize
        {
            get { _CheckDisposeException(); return m_maxFileSize; }
            set { _CheckDisposeException(); m_maxFileSize = value; }
        }

        /// <summary>
        /// 最大時間長
        /// </summary>
        public uint MaxTimeLength
        {
            get { _CheckDisposeException(); return m_maxTimeLength; }
            set { _CheckDisposeException(); m_maxTimeLength = value; }
        }

        /// <summary>
        /// 対応力コンテンツ数
        /// </summary>
        public uint MaxContentsCount
        {
            get { _CheckDisposeException(); return m_maxContentsCount; }
            set { _CheckDisposeException(); m_maxContentsCount = value; }
        }
        #endregion

        #region Private Method
        private void _CheckDisposeException()
        {
        }
        #endregion
    }
}
