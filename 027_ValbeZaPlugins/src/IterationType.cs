/*
 * Time steps from minute to month, numbered 1 to 5.
 */
namespace ValbeZa.Plugins
{
    public enum IterationType
    {
        Minute = 1,
        Hour = 2,
        Day = 3,
        Week = 4,
        Month = 5
    }
}
