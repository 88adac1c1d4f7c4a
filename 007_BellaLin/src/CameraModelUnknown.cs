/*
 * Overrides only IsSupportEU1, to false; every other member comes from CameraModel.
 */
using System.Windows.Forms;
using EDSDKLib;

namespace BellaLin
{
	class CameraModelUnknown : CameraModel
	{
		#region ƒvƒƒpƒeƒB

		public override bool IsSupportEU1 { get { return false; } }

		#endregion
	}
}
