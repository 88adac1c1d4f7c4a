/*
 * Camera model identical to the K347 model except that it reports rolling/pitching level display
 * as unsupported.
 */
using EDSDKLib;
using System.Drawing;

using Size = System.Drawing.Size;
using Color = System.Drawing.Color;

namespace BellaLin
{
	/// <summary>
	/// K393に特化したCameraModelです
	/// </summary>
	internal class CameraModelK393 : CameraModelK347
	{
		#region K393プロパティ
		public override bool IsSupportRollingPitchingLevel
			{get{return false;}}//ローリングピッチングレベルを表示するか
		#endregion
	}
}
