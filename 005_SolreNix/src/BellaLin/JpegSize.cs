/*
 * Declares a value type pairing two integer JPEG settings, both zero in a default instance.
 */
namespace BellaLin
{
    /*********************************************************************************************/
    /* 構造体 */
    /*********************************************************************************************/
    // Added version 2.14.3
    public struct JpegSize
    {
        public int nJpegColorsampling;
        public int nJpegResolution;
    };
}
