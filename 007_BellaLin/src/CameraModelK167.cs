using System;
using EDSDKLib;

namespace BellaLin
{
	/// <summary>
	/// TM-10でDLされるJpegサイズについて
	/// </summary>
	internal class CameraModelK167 : CameraModelRAPI
	{
		/// <summary>
		/// ダウンロードされるファイルの最大サイズ
		/// </summary>
		private UInt32 getExpectedImageDataSize()
		{
			// Always 0, and nothing in this class calls it.
			return 0;
		}
	}
}
