/*
 * Defines three DPI kinds with fixed integer values 0, 1 and 2.
 */
namespace ValbeZa.Helper
{
    public enum DpiType
    {
        Effective = 0,
        Angular = 1,
        Raw = 2,
    }
}
