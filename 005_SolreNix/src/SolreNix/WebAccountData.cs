/*
 * Holds a web service account's alias ID and name. Dispose clears both strings once and suppresses
 * finalization, and the finalizer calls Dispose when an instance was never disposed.
 */
using System;

namespace SolreNix
{
    /// <summary>
    /// カメラワールドウェブサービス用アカウント登録データ
    /// </summary>
    public class WebAccountData : IDisposable
    {
        /// <summary>
        /// Makes Dispose idempotent: a second call returns before touching the fields.
        /// </summary>
        private bool m_isDispose = false;

        public WebAccountData()
        {
        }

        ~WebAccountData()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (m_isDispose)
            {
                return;
            }

            m_isDispose = true;

            m_accountAliasID = null;
            m_accountName = null;

            // GCがDispose()メソッドを実行しないようにする。
            GC.SuppressFinalize(this);
        }

        private string m_accountAliasID = null;
        public string AccountAliasID
        {
            get
            {
                _CheckDisposeException();
                return m_accountAliasID;
            }
            set
            {
                _CheckDisposeException();
                m_accountAliasID = value;
            }
        }

        private string m_accountName = null;
        public string AccountName
        {
            get
            {
                _CheckDisposeException();
                return m_accountName;
            }
            set
            {
                _CheckDisposeException();
                m_accountName = value;
            }
        }

        /// <summary>
        /// The body is empty, so the accessors keep working after Dispose and return null for the
        /// cleared fields.
        /// </summary>
        private void _CheckDisposeException()
        {
        }
    }
}
