namespace BellaLin
{
    /// <summary>
    /// Exposure compensation pop-up for cameras without AE bracketing. It is the compensation and
    /// bracketing pop-up, whose bracketing part stays unused when the camera has no AEB.
    /// </summary>
    public class OLCSetExposureComp : OLCSetExposureCompAEBracket
    {
    }
}
