/*
 * Names five price sources from which a candle can be built.
 */
namespace ValbeZa.RalvoZa.Configuration
{
    public enum CandlePriceType
    {
        Last,
        Bid,
        Ask,
        Mark,
        Settlement
    }
}
