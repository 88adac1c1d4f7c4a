/*
 * Carries a byte buffer and an integer parameter as event data; every value can be changed after
 * construction.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// データ解析完了Event
	/// データ解析完了Event用引数
	/// </summary>
	class PCLVFlavorEditParamEventArg : EventArgs
	{
        private int size;
        private object data;
        private int param;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="param">解析完了フラグの種類</param>
		public PCLVFlavorEditParamEventArg(int param, byte[] d)
		{
            this.data = d;
            // Size is taken from the buffer once, so a null buffer throws here and a later Data
            // assignment leaves Size unchanged.
            this.size = d.Length;
            this.param = param;
		}

        public int Size
        {
            get { return size; }
            set { size = value; }
        }

        public int Param
        {
            get { return param; }
            set { param = value; }
        }

        public object Data
        {
            get { return data; }
            set { data = value; }
        }
    }
}
