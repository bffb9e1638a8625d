/*
 * Byte-backed order side with values 1 and 3, so zero matches neither.
 */
namespace ValbeZa.Plugins
{
    public enum OrderDirection : byte
    {
        Buy = 1,
        Sell = 3
    }
}
