namespace ValbeZa.MarketplaceManager
{
    /// <summary>
    /// The kind of a trading-hours session; None when a session has none.
    /// </summary>
    public enum TradingHourSessionType
    {
        None
    }
}
