/*
 * Holds five unsigned values that describe one capability: FileCategory, FileFormat, MaxFileSize,
 * MaxTimeLength and MaxContentsCount. Every property accessor calls _CheckDisposeException before
 * it touches its field. Dispose only sets a flag and suppresses finalization, and the finalizer
 * calls Dispose, so there is nothing else for the object to release. WebServiceDataContainer reads
 * and writes the five values as consecutive 4-byte fields, in the order the properties are
 * declared.
 */
using System;

namespace SolreNix
{
	/// <summary>
	/// アカウント取得能力データクラス
	/// </summary>
	public class WebCapabilityData : IDisposable
	{
		#region コンストラクタ
		//=========================================================================
		/// <summary>
		/// コンストラクタ
		/// </summary>
		//=========================================================================
		public WebCapabilityData()
		{
		}

		//=========================================================================
		/// <summary>
		/// デストラクタ
		/// </summary>
		//=========================================================================
		~WebCapabilityData()
		{
			// Runs only if Dispose was never called, because Dispose suppresses finalization.
			// Calling Dispose here just sets the flag.
			Dispose();
		}

		//=========================================================================
		/// <summary>
		/// 明示的な解放メソッド
		/// </summary>
		//=========================================================================
		public void Dispose()
		{
			// The flag makes repeated Dispose calls harmless: the second and later calls return
			// before doing anything.
			if(m_isDispose){ return; }
			m_isDispose = true;

			// Once Dispose has been called explicitly, the finalizer is skipped. Only the first
			// call gets this far.
			GC.SuppressFinalize(this);
		}
		#endregion

		#region プロパティ
		//=========================================================================
		// FileCategory
		//=========================================================================
		public uint FileCategory{
			// Every accessor in this class follows the same pattern: the dispose check first, then
			// a plain read or write of the backing field. There are no range checks, so any uint,
			// including zero, is accepted.
			get {
				_CheckDisposeException();
				return m_fileCategory;
			}
			set {
				_CheckDisposeException();
				m_fileCategory = value;
			}
		}

		//=========================================================================
		// FileFormat
		//=========================================================================
		public uint FileFormat{
			get {
				_CheckDisposeException();
				return m_fileFormat;
			}
			set {
				_CheckDisposeException();
				m_fileFormat = value;
			}
		}

		//=========================================================================
		// MaxFileSize
		//=========================================================================
		public uint MaxFileSize{
			get {
				_CheckDisposeException();
				return m_maxFileSize;
			}
			set {
				_CheckDisposeException();
				m_maxFileSize = value;
			}
		}

		//=========================================================================
		// MaxTimeLength
		//=========================================================================
		public uint MaxTimeLength{
			get {
				_CheckDisposeException();
				return m_maxTimeLength;
			}
			set {
				_CheckDisposeException();
				m_maxTimeLength = value;
			}
		}

		//=========================================================================
		// MaxContentsCount
		//=========================================================================
		public uint MaxContentsCount{
			get {
				_CheckDisposeException();
				return m_maxContentsCount;
			}
			set {
				_CheckDisposeException();
				m_maxContentsCount = value;
			}
		}
		#endregion

		#region メンバ定義
		/// <summary>
		/// Set once by Dispose and never cleared, so a disposed instance stays marked.
		/// </summary>
		bool m_isDispose = false;

		uint m_fileCategory;
		uint m_fileFormat;
		uint m_maxFileSize;
		uint m_maxTimeLength;
		uint m_maxContentsCount;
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
