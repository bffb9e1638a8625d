/*
 * Four public trade rating types, and three internal rating classes from good to bad.
 */
namespace ValmeTor.TradingJournal
{
    public enum TradeRatingType
    {
        TradingManagement,

        Entry,

        Exit,

        Other
    }

    internal enum TradeRatingClass
    {
        Good,

        Medium,

        Bad
    }

}
