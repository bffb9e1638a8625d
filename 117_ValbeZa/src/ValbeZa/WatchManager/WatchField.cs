namespace ValbeZa.WatchManager
{
    /// <summary>
    /// The market values a watch list row shows, one grid column each.
    /// </summary>
    public enum WatchField
    {
        Symbol,
        Last,
        Change,
        ChangePercent,
        Bid,
        Ask,
        BidSize,
        AskSize,
        Volume
    }
}
