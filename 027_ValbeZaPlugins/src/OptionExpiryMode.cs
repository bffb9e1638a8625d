/*
 * Byte-backed option expiry cycle where Week is 0, unlike InstrumentExpiryMode, where Month is 0.
 */
namespace ValbeZa.Plugins
{
    public enum OptionExpiryMode : byte
    {
        Week,
        Month,
        Quarter
    }
}
