/*
 * Holds an account's alias ID and name as two strings behind properties. Dispose sets both to null
 * once, guarded by a flag, and the finalizer routes through the same Dispose. Each accessor calls
 * a private check method before touching its field.
 */
using System;

namespace CA301UI
{
    public class C3SUtilAccountData : IDisposable
    {
        #region private Field
        /// <summary>破棄状態</summary>
        private bool m_isDispose;

        /// <summary>アカウントエイリアスID</summary>
        private string m_accountAliasID;

        /// <summary>アカウント名</summary>
        private string m_accountName;
        #endregion

        #region コンストラクタ・デストラクタ
        public C3SUtilAccountData()
        {

        }
        /// <summary>
        /// Destractor
        /// </summary>
        ~C3SUtilAccountData()
        {
            Dispose();
        }
        #endregion

        #region Method
        public void Dispose()
        {
            if (m_isDispose)
                return;
            // Set first so a second call returns immediately.
            m_isDispose = true;

            // After this both getters return null, whatever was stored before.
            m_accountAliasID = null;
            m_accountName = null;
            
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Property

        /// <summary>
        /// アカウントエイリアスID
        /// </summary>
        public string AccountAliasID
        {
            get { _CheckDisposeException(); return m_accountAliasID; }
            set { _CheckDisposeException(); m_accountAliasID = value; }
        }
        
        /// <summary>
        /// アカウント名
        /// </summary>
        public string AccountName
        {
            get { _CheckDisposeException(); return m_accountName; }
            set { _CheckDisposeException(); m_accountName = value; }
        }
        
        #endregion

        #region Private Method
        private void _CheckDisposeException()
        {
        }
        #endregion
    }
}
