namespace ValbeZa.EODScreener
{
    /// <summary>
    /// The level of the user's licence that the screener's features go by.
    /// </summary>
    internal enum AtSubscriptionLevel
    {
        None,
        Maximum,
    }
}
