/*
 * Carries a user name, a password and a CCLManager.SaveStatus flag for saving them, with CopyTo
 * producing an independent duplicate. Dispose resets the strings to empty and the flag to NONE
 * once. The properties read and write the fields directly, with no disposed check.
 */
using System;

namespace CA301UI
{
    public  class PelneZaUserInfo : IDisposable
    {
        #region private Field

        /// <summary>
        /// 破棄状態
        /// </summary>
        private bool m_isDispose;

        /// <summary>
        /// ユーザー名
        /// </summary>
        private string m_userName = string.Empty;

        /// <summary>
        /// パスワード
        /// </summary>
        private string m_password = string.Empty;

        /// <summary>
        /// ユーザー情報保存対象フラグ。
        /// </summary>
        private CCLManager.SaveStatus m_saveFlag;
        #endregion

        #region コンストラクタ・デストラクタ
        /// <summary>
        /// Constructor
        /// </summary>
        public PelneZaUserInfo()
        {

        }

        /// <summary>
        /// Destractor
        /// </summary>
        ~PelneZaUserInfo()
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

            // Reset to empty rather than null, matching the field initializers.
            m_userName = string.Empty;
            m_password = string.Empty;
            m_saveFlag = CCLManager.SaveStatus.NONE;
            
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Property

        /// <summary>
        /// ユーザー名
        /// </summary>
        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        /// <summary>
        /// ユーザー情報保存対象フラグ
        /// </summary>
        public CCLManager.SaveStatus SaveFlag
        {
            get { return m_saveFlag; }
            set { m_saveFlag = value; }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 値をコピーした同じ内容の値を返します
        /// </summary>
        /// <returns>値をコピーした本クラスのインスタンス</returns>
        public PelneZaUserInfo CopyTo()
        {
            // Strings are immutable and SaveStatus is an enum. Copying the three values therefore
            // gives an instance unaffected by later setter calls or Dispose on the original, and
            // the other way round.
            PelneZaUserInfo userInfo = new PelneZaUserInfo();
            userInfo.UserName = UserName;
            userInfo.Password = Password;
            userInfo.SaveFlag = SaveFlag;

            return userInfo;
        }
        #endregion
    }
}
