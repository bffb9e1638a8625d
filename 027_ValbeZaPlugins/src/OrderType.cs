/*
 * StopMarket is an alias of Stop at 1, and Unknown is 5, after Market.
 */
namespace ValbeZa.Plugins
{
    public enum OrderType : byte
    {
        Stop = 1,
        Limit = 2,
        StopLimit = 3,
        Market = 4,
        StopMarket = Stop,
        Unknown = 5
    }
}
