/*
 * Describes one web service: icon bytes in a MemoryStream, a numeric service ID, list and
 * agreement modes, and lists of account and capability entries. The instance owns these child
 * objects. Dispose closes the icon stream and disposes every non-null entry of both lists before
 * dropping the lists. A stream or list handed in through a setter is therefore unusable after this
 * object is disposed. The finalizer calls the same Dispose.
 */
using System;
using System.Collections.Generic;

namespace CA301UI
{
    public class C3SUtilWebServiceData : IDisposable
    {
        #region private Field
        /// <summary>破棄状態</summary>
        private bool m_isDispose;

        /// <summary>アイコンデータ</summary>
        private System.IO.MemoryStream m_iconData;

        /// <summary>サービスID</summary>
        private uint m_serviceID;
         
        /// <summary>リストモード</summary>
        private uint m_listMode;
         
        /// <summary>アカウントデータ</summary>
        private List<C3SUtilAccountData> m_accountDataList;

        /// <summary>同意モード</summary>
        private uint m_agreementMode;

        /// <summary>対応力データ</summary>
        private List<C3SUtilCapabilityData> m_capabilityDataList;
        #endregion

        #region コンストラクタ・デストラクタ
        public C3SUtilWebServiceData()
        {            
        }

        /// <summary>
        /// Destractor
        /// </summary>
        ~C3SUtilWebServiceData()
        {
            Dispose();
        }
        #endregion

        #region Method
        public void Dispose()
        {
            if (m_isDispose)
                return;
            m_isDispose = true;

            // The stream is closed and released here, and the field is nulled so IconData returns
            // null afterwards.
            if (m_iconData != null)
            {
                m_iconData.Close();
                m_iconData.Dispose();
                m_iconData = null;
            }

            if (m_accountDataList != null)
            {
                // Entries are disposed in place and their slots nulled before Clear. Null entries
                // already in the list are skipped.
                for (int i = 0; i < m_accountDataList.Count; i++)
                {
                    if (m_accountDataList[i] != null)
                    {
                        m_accountDataList[i].Dispose();
                        m_accountDataList[i] = null;
                    }
                } 
                // The list object itself is emptied, so any other holder of the same list also
                // sees it empty. The getter returns null afterwards.
                m_accountDataList.Clear();
                m_accountDataList = null;
            }
            if (m_capabilityDataList != null)  
            {
                for (int i = 0; i < m_capabilityDataList.Count; i++)
                {
                    if (m_capabilityDataList[i] != null)
                    {
                        m_capabilityDataList[i].Dispose();
                        m_capabilityDataList[i] = null;
                    }
                }
                m_capabilityDataList.Clear();
                m_capabilityDataList = null;
            }

            GC.SuppressFinalize(this);
        }
        #endregion

        #region Property        

        /// <summary>
        /// アイコンデータ
        /// </summary>
        public System.IO.MemoryStream IconData
        {
            get { _CheckDisposeException(); return m_iconData; }
            // Assigning replaces the reference without disposing the previous stream; only the
            // stream held at Dispose time is closed.
            set { _CheckDisposeException(); m_iconData = value; }
        }

        /// <summary>
        /// サービスID
        /// </summary>
        public uint ServiceID
        {
            get { _CheckDisposeException(); return m_serviceID; }
            set { _CheckDisposeException(); m_serviceID = value; }
        }

        /// <summary>
        /// リストモード
        /// </summary>
        public uint ListMode
        {
            get { _CheckDisposeException(); return m_listMode; }
            set { _CheckDisposeException(); m_listMode = value; }
        }

        /// <summary>
        /// アカウントデータ
        /// </summary>
        public List<C3SUtilAccountData> AccountDataList
        {
            get { _CheckDisposeException(); return m_accountDataList; }
            // Assigning a new list does not dispose the entries of the old one; only entries in
            // the list held at Dispose time are disposed.
            set { _CheckDisposeException(); m_accountDataList = value; }
        }

        /// <summary>
        /// 同意モード
        /// </summary>
        public uint AgreementMode
        {
            get { _CheckDisposeException(); return m_agreementMode; }
            set { _CheckDisposeException(); m_agreementMode = value; }
        }

        /// <summary>
        /// 対応力データ
        /// </summary>
        public List<C3SUtilCapabilityData> CapabilityDataList
        {
            get { _CheckDisposeException(); return m_capabilityDataList; }
            set { _CheckDisposeException(); m_capabilityDataList = value; }
        }
        #endregion

        #region Private Method
        private void _CheckDisposeException()
        {
        }
        #endregion
    }
}
