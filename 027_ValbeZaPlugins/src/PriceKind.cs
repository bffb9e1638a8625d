/*
 * Price field selector: ask, bid or last, numbered 0 to 2.
 */
namespace ValbeZa.Plugins
{
    public enum PriceKind
    {
        Ask,
        Bid,
        Last
    }
}
