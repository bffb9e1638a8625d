using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Represents an argument of event AccountChanged
    /// </summary>
    public class AccountChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The changed account
        /// </summary>
        public readonly IAccount Account;

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountChangedEventArgs" /> class.
        /// </summary>
        /// <param name="account">The changed account.</param>
        public AccountChangedEventArgs(IAccount account)
        {
            // Carries the whole account rather than a list of changed items, so handlers must
            // re-read what they need.
            Account = account;
        }
    }
}
