namespace ValbeZa.Tradier.Helpers
{
    /// <summary>
    /// Defines the types of accounts supported by the API.
    /// </summary>
    public enum TradierAccountType
    {
        /// <summary>
        /// Sandbox account. Does not execute real trades or contain real money.
        /// </summary>
        Sandbox = 0,

        /// <summary>
        /// Brokerage account. Executes real trades backed by real money.
        /// </summary>
        Brokerage,
    }
}
