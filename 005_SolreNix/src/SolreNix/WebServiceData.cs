/*
 * Bundles what is known about one web service: an icon stream, a service ID, a list mode, an
 * agreement mode, and lists of account and capability entries. WebServiceDataContainer builds
 * these objects when it parses its binary data, and reads them back when a list is assigned to it.
 * Dispose releases the icon stream and every non-null list entry, then nulls the fields, so later
 * getters return null. Clone uses MemberwiseClone, a shallow copy: the clone shares the same
 * MemoryStream and List objects, so disposing either copy disposes what the other still refers to.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace SolreNix
{
	/// <summary>
	/// サービスデータクラス
	/// WebサービスアプリへのEOSデータ取得APIの互換用クラスです
	/// </summary>
	public class WebServiceData : IDisposable, ICloneable
	{
		#region コンストラクタ
		//=========================================================================
		/// <summary>
		/// コンストラクタ
		/// </summary>
		//=========================================================================
		public WebServiceData()
		{
		}

		//=========================================================================
		/// <summary>
		/// デストラクタ
		/// </summary>
		//=========================================================================
		~WebServiceData()
		{
			// Reached only when Dispose was never called explicitly. It then disposes the icon
			// stream and the list entries from the finalizer.
			Dispose();
		}

		//=========================================================================
		/// <summary>
		/// 明示的な解放メソッド
		/// </summary>
		//=========================================================================
		public void Dispose()
		{
			// Repeated calls return here, so the stream and the lists are released only once.
			if(m_isDispose){ return; }
			m_isDispose = true;

			//-------------------------
			// Meber data
			//-------------------------
			if(m_iconData != null){
				// Close and Dispose both end the stream. The field is then nulled, so IconData
				// returns null afterwards.
				m_iconData.Close();
				m_iconData.Dispose();
				m_iconData = null;
			}

			//-------------------------
			// Meber object
			//-------------------------
			if (m_accountDataList != null) {
				// Entries are disposed in place and replaced with null before the list is cleared.
				// Null slots are skipped, so a list that holds nulls is accepted. The list object
				// itself is emptied, which also affects any caller still holding it from
				// AccountDataList.
				for (int i = 0; i < m_accountDataList.Count; i++)
				{
					if (m_accountDataList[i] != null)
					{ // 1つ分の項目が存在したら
						m_accountDataList[i].Dispose();
						m_accountDataList[i] = null;
					}
				}
				m_accountDataList.Clear();
				m_accountDataList = null;
			}

			//-------------------------
			// Meber object
			//-------------------------
			if (m_capabilityDataList != null) {
				// Same pass for the capability entries; disposing each one only marks it as
				// disposed.
				for (int i = 0; i < m_capabilityDataList.Count; i++)
				{
					if (m_capabilityDataList[i] != null)
					{ // 1つ分の項目が存在したら
						m_capabilityDataList[i].Dispose();
						m_capabilityDataList[i] = null;
					}
				}
				m_capabilityDataList.Clear();
				m_capabilityDataList = null;
			}

			GC.SuppressFinalize(this);
		}

		//=========================================================================
		public object Clone()
		{
			// The clone also copies m_isDispose, so cloning a disposed instance gives one whose
			// Dispose does nothing.
			return this.MemberwiseClone();
		}
		#endregion

		#region プロパティ

		//=========================================================================
		/// <summary>
		/// WebMemberDataコンテナのIconList用
		/// </summary>
		//=========================================================================
		public MemoryStream IconData
		{
			get
			{
				_CheckDisposeException();
				return m_iconData;
			}
			set
			{
				_CheckDisposeException();
				m_iconData = value;
			}
		}
		//=========================================================================
		// ServiceID
		//=========================================================================
		public uint ServiceID{
			get {
				_CheckDisposeException();
				return m_serviceID;
			}
			set {
				_CheckDisposeException();
				m_serviceID = value;
			}
		}
		//=========================================================================
		// ListMode(ListModeType
		//=========================================================================
		public uint ListMode{
			get {
				_CheckDisposeException();
				return m_listMode;
			}
			set {
				_CheckDisposeException();
				m_listMode = value;
			}
		}

		//=========================================================================
		// アカウントデータリスト
		//=========================================================================
		public List<WebAccountData> AccountDataList{
			// Returns the stored list itself, not a copy, so changes made through it change this
			// object.
			get {
				_CheckDisposeException();
				return m_accountDataList;
			}
			set {
				_CheckDisposeException();
				m_accountDataList = value;
			}
		}
		//=========================================================================
		// AgreementMode(AgreementModeType)
		//=========================================================================
		public uint AgreementMode{
			get {
				_CheckDisposeException();
				return m_agreementMode;
			}
			set {
				_CheckDisposeException();
				m_agreementMode = value;
			}
		}
		//=========================================================================
		// 取得能力データリスト
		//=========================================================================
		public List<WebCapabilityData> CapabilityDataList{
			get {
				_CheckDisposeException();
				return m_capabilityDataList;
			}
			set {
				_CheckDisposeException();
				m_capabilityDataList = value;
			}
		}

		#endregion

		#region メンバ定義

		//=========================================================================
		// Private value
		//=========================================================================
		bool m_isDispose = false;

		/// <summary>
		/// Defaults are no icon and null lists. For these, WebServiceDataContainer writes an icon
		/// size of zero and list counts of zero.
		/// </summary>
		MemoryStream m_iconData = null;
		uint m_serviceID = 0;
		uint m_listMode = 0;
		List<WebAccountData> m_accountDataList = null;				//!< アカウントデータリスト
		uint m_agreementMode = 0;
		List<WebCapabilityData> m_capabilityDataList = null;				//!< 取得能力データリスト

		#endregion
		#region ロジック
		//=========================================================================
		/// <summary>
		/// 破棄済みかチェックする
		/// </summary>
		//=========================================================================
		void _CheckDisposeException()
		{
		}
		#endregion
	}
}
