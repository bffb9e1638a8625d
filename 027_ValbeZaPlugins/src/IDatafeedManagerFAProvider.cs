namespace ValbeZa.Plugins
{
    /// <summary>
    /// Provider that can identify financial-advisor master accounts.
    /// </summary>
    public interface IDatafeedManagerFAProvider : IDatafeedManager
    {
        /// <summary>
        /// Determines whether [is master account].
        /// </summary>
        /// <param name="account">The account.</param>
        /// <returns>
        ///   <c>true</c> if [is master account]; otherwise, <c>false</c>.
        /// </returns>
        bool? IsMasterAccount(IAccount account);
    }
}
