using EDSDKLib;
using System.Drawing;

using Size = System.Drawing.Size;
using Color = System.Drawing.Color;

namespace BellaLin
{
	/// <summary>
	/// K401に特化したCameraModelです
	/// </summary>
	internal class CameraModelK401 : CameraModelK382
	{
	}
}
