/*
 * Byte-backed value kinds, numbered in declaration order with Amount as 0.
 */
namespace ValbeZa.Plugins.Values
{
    public enum ValueTypes : byte
    {
        Amount,
        Currency,
        Percent,
        Ticks,
        Atr20,
        Integer,
    }
}
