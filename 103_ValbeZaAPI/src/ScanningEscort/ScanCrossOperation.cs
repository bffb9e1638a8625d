/*
 * The two directions of a cross: above and below.
 */
namespace ValbeZa.API.ScanningEscort
{
    public enum ScanCrossOperation
    {
        CrossAbove,
        CrossBelow
    }
}
