/*
 * Overrides the temporary lock and unlock to call UILock(0) and UIUnLock(false) directly, and
 * turns the capacity update into a step that does nothing.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
	internal class CameraModelRAPI : CameraModel
    {
        /// <summary>
        /// 一般状態
        /// </summary>
        public override UInt32 TemporaryLock()
		{
			return UILock(0);
        }
        /// <summary>
        /// オンライン通常状態
        /// </summary>
        public override UInt32 TemporaryUnLock()
		{
			return UIUnLock(false);
        }
        public override UInt32 UpdateCapacity(UInt64 downloadSize, Boolean forceReset)
        {
            // Both arguments are ignored, so callers always get 0 back.
            return 0;
        }
    }
}
