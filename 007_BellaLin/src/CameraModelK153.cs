/*
 * Camera model subclass whose private helper returns a fixed expected image data size.
 */
using EDSDKLib;

namespace BellaLin
{
    internal class CameraModelK153 : CameraModelRAPI
    {
        private uint getExpectedImageDataSize()
        {
            return 9206497;
        }
    }
}
