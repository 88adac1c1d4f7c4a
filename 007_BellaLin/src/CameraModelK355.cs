/*
 * Reuses K331 behavior, custom-function cache included, adding one capability flag.
 */
namespace BellaLin
{
    class CameraModelK355 : CameraModelK331
    {
        public CameraModelK355()
        {}

        public override bool IsSupportPelneZaWebServise
        {
            get { return true; }
        }
    }
}
