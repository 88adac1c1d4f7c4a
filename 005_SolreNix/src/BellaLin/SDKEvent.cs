using System;

namespace BellaLin
{
    /// <summary>
    /// SDK 警告イベントの引数クラス
    /// </summary>
    public class WarningEventArgs : EventArgs
    {
        /// <summary>
        /// 警告コード
        /// </summary>
        public uint ErrorCode { get; set; }

        public WarningEventArgs( uint error )
        {
            ErrorCode = error;
        }
    }
    /// <summary>
    /// SDK 警告イベント デリゲート
    /// </summary>
    /// <param name="sender">センダ</param>
    /// <param name="e">イベント パラメータ</param>
    public delegate void WarningEventHandler( object sender, WarningEventArgs e );

    /// <summary>
    /// SDK エラーイベントの引数クラス
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// エラーコード
        /// </summary>
        public uint ErrorCode { get; set; }

        public ErrorEventArgs( uint error )
        {
            ErrorCode = error;
        }
    }
    /// <summary>
    /// SDK エラーイベント デリゲート
    /// </summary>
    /// <param name="sender">センダ</param>
    /// <param name="e">イベント パラメータ</param>
    public delegate void ErrorEventHandler( object sender, ErrorEventArgs e );

    // Added version 1.3.2
    /// <summary>
    /// WillSoonShutDown イベントの引数クラス
    /// </summary>
    public class WillSoonShutDownEventArgs : EventArgs
    {
        /// <summary>
        /// シャットダウンまでの猶予時間を秒単位で返す
        /// </summary>
        public uint ShutDownTimer { get; set; }

        public WillSoonShutDownEventArgs( uint shutDownTimer )
        {
            ShutDownTimer = shutDownTimer;
        }
    }

    // Added version 1.3.2
    /// <summary>
    /// WillSoonShutDownEvent イベント デリゲート
    /// </summary>
    /// <param name="sender">センダ</param>
    /// <param name="e">イベント パラメータ</param>
    public delegate void WillSoonShutDownEventHandler( object sender, WillSoonShutDownEventArgs e );

    /// <summary>
    /// SDK プロパティイベントの引数クラス
    /// </summary>
    public class PropertyDescChangedEventArgs : EventArgs
    {
        /// <summary>
        /// プロパティ
        /// </summary>
        public PropertyDesc PropDesc { get; set; }

        public PropertyDescChangedEventArgs( PropertyDesc prop )
        {
            PropDesc = prop;
        }
    }

    /// <summary>
    /// SDK プロパティイベント デリゲート
    /// </summary>
    /// <param name="sender">センダ</param>
    /// <param name="e">イベント パラメータ</param>
    public delegate void PropertyDescChangedEventHandler( object sender, PropertyDescChangedEventArgs e );
        
    // Added version 3.0
    /// <summary>
    /// SDK プロパティイベントの引数クラス
    /// </summary>
    public class PropertyChangedEventArgs : EventArgs
    {
        /// <summary>
        /// プロパティのインデックス
        /// </summary>
        public int Index { get; set; }

        public PropertyChangedEventArgs( int index )
        {
            Index = index;
        }
    }

    // Added version 3.0
    /// <summary>
    /// SDK プロパティイベント デリゲート
    /// </summary>
    /// <param name="sender">センダ</param>
    /// <param name="e">イベント パラメータ</param>
    public delegate void PropertyChangedEventHandler( object sender, PropertyChangedEventArgs e );


    /// <summary>
    /// UI ロックオフイベントの引数クラス
    /// </summary>
    public class UILockedEventArgs : EventArgs
    {
        /// <summary>
        /// UILock によるロック要因
        /// </summary>
        public UILockRequest UILock { get; set; }

        public UILockedEventArgs( UILockRequest lockRequest )
        {
            UILock = lockRequest;
        }

        /// <summary>
        /// With this constructor, UILock keeps its default value.
        /// </summary>
        public UILockedEventArgs()
        {
        }
    }

    /// <summary>
    /// UI ロックオフイベント デリゲート
    /// </summary>
    /// <param name="sender">センダ</param>
    /// <param name="e">イベント パラメータ</param>
    public delegate void UILockedEventHandler( object sender, UILockedEventArgs e );


    /// <summary>
    /// 遅延イベントの引数クラス
    /// </summary>
    public class DelayEventArgs : EventArgs
    {
        /// <summary>
        /// 待ち時間 (ms)
        /// </summary>
        public long Delay { get; set; }

        public DelayEventArgs( long delayTime )
        {
            Delay = delayTime;
        }
    }

    /// <summary>
    /// 遅延イベント デリゲート
    /// </summary>
    /// <param name="sender">センダ</param>
    /// <param name="e">イベント パラメータ</param>
    public delegate void DelayEventHandler( object sender, DelayEventArgs e );
}
