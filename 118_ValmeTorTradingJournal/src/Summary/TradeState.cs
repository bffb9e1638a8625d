namespace ValmeTor.TradingJournal.Summary
{
    /// <summary>
    /// The state of a trade the statistics load from the journal: its closed state.
    /// </summary>
    internal enum TradeState
    {
        Closed,
    }
}
