namespace ValbeZa.Tradier.Commands
{
    /// <summary>
    /// Describes the type of request made.
    /// </summary>
    public enum RequestKind
    {
        /// <summary>
        /// Request retrieving market data.
        /// </summary>
        MarketData,

        /// <summary>
        /// Request regarding user data.
        /// </summary>
        UserData,

        /// <summary>
        /// Request regarding account data.
        /// </summary>
        AccountData,

        /// <summary>
        /// Request performing trade data.
        /// </summary>
        Trade,
    }
}
