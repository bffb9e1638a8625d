namespace ValbeZa.Plugins
{
    /// <summary>
    /// Provider that can request a demo account through its own control.
    /// </summary>
    public interface IDatafeedManagerAccountsRequestor : IDatafeedManager
    {
        /// <summary>
        /// Gets a value indicating whether this instance is support demo account request.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is support demo account request; otherwise, <c>false</c>.
        /// </value>
        bool IsSupportDemoAccountRequest { get; }

        /// <summary>
        /// Creates the request for demo control.
        /// </summary>
        /// <returns></returns>
        IDatafeedAccountRequestControl CreateRequestControlForDemo();
    }
}
