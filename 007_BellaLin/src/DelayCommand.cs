using System;
using System.Threading;

namespace BellaLin
{
	/// <summary>
	/// DelayCommand を実行するクラスです。
	/// </summary>
	internal class DelayCommand : CameraCommand
	{
		/// <summary>
		/// 遅延時間
		/// </summary>
		private int m_delayTime;

		/// <summary>
		/// Copies the delay from the event arguments once, so later changes to the arguments object
		/// do not affect this command.
		/// </summary>
		public DelayCommand( CameraModel model, DelayEventArgs e ) : base( model )
		{
			this.m_delayTime = e.DelayTime;
		}

		public override bool execute()
		{
			// Blocks the command's calling thread for the delay in milliseconds; zero returns at
			// once and a negative value other than -1 throws.
			System.Threading.Thread.Sleep( m_delayTime );
			return true;
		}
	}

	/// <summary>
	/// DelayCommandが持つイベント引数
	/// </summary>
	public class DelayEventArgs : EventArgs
	{
		private int m_delayTime;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="time">遅延時間</param>
		public DelayEventArgs( int time )
			: base()
		{
			this.m_delayTime = time;
		}

		/// <summary>
		/// 遅延時間のプロパティ。
		/// </summary>
		public int DelayTime
		{
			get
			{
				return this.m_delayTime;
			}
		}
	}
}
