#pragma warning disable 1591

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal enum DisplayType
    {
        Text,
        Currency,
        CurrencyPerShare,
        Units,
        Ratio,
        Usd,
        UsdPerShare,
        Percent,
        Date,
    }
}
#pragma warning restore 1591
