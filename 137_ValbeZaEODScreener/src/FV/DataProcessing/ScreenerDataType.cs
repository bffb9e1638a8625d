#pragma warning disable 1591

namespace ValbeZa.EODScreener.FV.DataProcessing
{
    internal enum ScreenerDataType
    {
        Overview,
        Valuation,
        Financial,
        Ownership,
        Performance,
        Technical,
        Charts,
        Tickers,
        Quotes,
        Basic,
        TA,
        News,
        Snapshot,
        Custom,
    }
}
#pragma warning restore 1591
