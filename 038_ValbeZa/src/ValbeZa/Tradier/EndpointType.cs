namespace ValbeZa.Tradier
{
    /// <summary>
    /// Describes what type of endpoint a request belongs to.
    /// </summary>
    public enum EndpointType
    {
        /// <summary>
        /// Inherit the <see cref="EndpointType"/> defined by the API client for all requests.
        /// </summary>
        Inherit,

        /// <summary>
        /// Sandbox endpoint that does not execute real trades.
        /// </summary>
        Sandbox,

        /// <summary>
        /// Endpoint that executes 'real' trades on the brokerage backed by real money.
        /// </summary>
        Brokerage,

        /// <summary>
        /// Streaming endpoint for receiving live data updates.
        /// </summary>
        Stream,
    }
}
