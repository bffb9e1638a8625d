namespace ValbeZa.Tradier.Commands
{
    /// <summary>
    /// Defines security types for use in the API.
    /// </summary>
    public enum TypeEnum
    {
        /// <summary>
        /// The ETF security type.
        /// </summary>
        Etf = 0,

        /// <summary>
        /// The option security type.
        /// </summary>
        Option,

        /// <summary>
        /// The stock security type.
        /// </summary>
        Stock,
    }
}
