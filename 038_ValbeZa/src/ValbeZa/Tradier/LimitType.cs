namespace ValbeZa.Tradier
{
    /// <summary>
    /// Rate-limit class of a request; Standard is 0, so an unset or default value counts as a
    /// standard request.
    /// </summary>
    public enum LimitType
    {
        /// <summary>
        /// Limit for standard requests.
        /// </summary>
        Standard = 0,

        /// <summary>
        /// Limit for requests made to the Market Data classification of endpoints.
        /// </summary>
        MarketData,

        /// <summary>
        /// Limit for requests made to the Trading classification of endpoints.
        /// </summary>
        Trading,

        // The names the dispatcher gives the classes: quotes are market data, orders trading, accounts
        // standard requests; positions and account history have limits of their own.
        Quote = MarketData,
        Order = Trading,
        Account = Standard,
        Positions,
        History,
    }
}
