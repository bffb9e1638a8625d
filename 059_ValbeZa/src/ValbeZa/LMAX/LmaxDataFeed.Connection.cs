using System.Collections.Generic;
using ValbeZa.LMAX.ClientApp;
using ValbeZa.Plugins;

namespace ValbeZa.LMAX
{
    /// <summary>
    /// The feed's connection state: the account and API the connection's parameters choose, the connection
    /// manager that logs in through the client library, and the market-data clients.
    /// </summary>
    public partial class LmaxDataFeed
    {
        private readonly object _SyncRoot = new object();
        private readonly MarketClient _NetMarketDF1;
        private readonly MarketClient _FixMarketDF1;

        public LmaxDataFeed(IDatafeedManager manager, AccountConnection accountConnection)
            : base(manager, accountConnection)
        {
            _connectionStatus = DatafeedConnectionStatus.Disconnected;
            ConnectionManager = new ConnectionManager(this);
            _NetMarketDF1 = new MarketClient(ConnectionManager);
            _FixMarketDF1 = new MarketClient(ConnectionManager);
        }

        /// <summary>The LMAX account (the login's user name).</summary>
        public string AccountId { get; private set; }

        /// <summary>Whether the REST API is used instead of the client library.</summary>
        public bool UseWebApi { get; private set; }

        public SessionTransport Transport { get; private set; }

        /// <summary>Whether the FIX client also subscribes time and sales and Level 2.</summary>
        public bool OriginalClient { get; private set; }

        internal ConnectionManager ConnectionManager { get; }

        /// <summary>The logged-in connection's accounts and positions (no trading manager before a login).</summary>
        private ConnectionManager First => ConnectionManager;

        internal void SetConnectionStatus(DatafeedConnectionStatus status)
        {
            ConnectionStatus = status;
        }

        private void SubscribeLevel1(Instrument instrument)
        {
            if (!UseWebApi) _NetMarketDF1.SubscribeLevel1(instrument);
        }
    }
}
