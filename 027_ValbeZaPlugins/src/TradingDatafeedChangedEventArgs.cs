/*
 * Reports that a datafeed connected or disconnected, along with its accounts, and also presents
 * this as a collection change. Connected picks Added or Removed, and NewItems holds the feed only
 * on connect.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public class TradingDatafeedChangedEventArgs : System.EventArgs
    {
        public readonly IDatafeedOrders Datafeed;
        public readonly IEnumerable<IAccount> Accounts;
        public readonly bool Connected;

        public TradingDatafeedChangedEventArgs(IDatafeedOrders datafeed, IEnumerable<IAccount> accounts, bool bConnected)
        {
            Datafeed = datafeed;
            Accounts = accounts;
            Connected = bConnected;
        }

        /// <summary>
        /// The feed joined (connected) or left the trading feeds.
        /// </summary>
        public CollectionChanged Changed
        {
            get { return Connected ? CollectionChanged.Added : CollectionChanged.Removed; }
        }

        public IEnumerable<IDatafeedOrders> NewItems
        {
            // On disconnect a new empty array is returned instead of null, so callers can
            // enumerate it without a null check.
            get { return Connected ? new[] { Datafeed } : new IDatafeedOrders[0]; }
        }
    }

    public enum CollectionChanged
    {
        Added,
        Removed
    }
}
