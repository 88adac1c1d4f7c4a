/*
 * Wraps a command's error code as an IAsyncResult. AsyncState returns the code boxed as uint.
 * IsCompleted is true unless the two-argument constructor passes false. AsyncWaitHandle is always
 * null, and CompletedSynchronously is always false.
 */
using System;

namespace BellaLin
{
	internal class CommandResult : IAsyncResult
	{
		#region Variables

		private uint lastErr;

		private bool complete = true;
		#endregion

		#region コンストラクタ
		public CommandResult(uint lastErr)
		{
			this.lastErr = lastErr;
		}

		/// <summary>
		/// 情報更新実行後の結果情報
		/// </summary>
		/// <param name="lastErr">情報更新の実行結果</param>
		/// <param name="complete">API呼び出しの成否</param>
		public CommandResult(uint lastErr, bool complete)
		{
			this.lastErr = lastErr;
			this.complete = complete;
		}
		#endregion

		#region Property
		public object AsyncState
		{
			get { return lastErr; }
		}

		public System.Threading.WaitHandle AsyncWaitHandle
		{
			// No handle exists, so completion can only be observed by reading IsCompleted.
			get { return null; }
		}

		public bool CompletedSynchronously
		{
			get { return false; }
		}

		/// <summary>
		/// false:情報取得する、true:情報取得する完了
		/// </summary>
		public bool IsCompleted
		{
			get { return complete; }
		}
		#endregion
	}
}
