/*
 * Declares a callback taking one AUProgressData value and a caller-supplied object.
 */
namespace CA301UI
{
    public delegate void AUProgressCB(AUProgressData data, object refer);
}
