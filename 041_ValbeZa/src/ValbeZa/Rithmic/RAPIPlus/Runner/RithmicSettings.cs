using ValbeZa.Plugins;

namespace ValbeZa.Rithmic.RAPIPlus.Runner
{
    /// <summary>
    /// Connection settings built from the datafeed connect parameters.
    /// </summary>
    public class RithmicSettings
    {
        public RithmicSettings(DatafeedConnectParameters connectParameters)
        {
        }

        /// <summary>
        /// Public mutable field, so any holder can switch the market-data source after
        /// construction.
        /// </summary>
        public bool UseRithmicTraderMarketData;

        private readonly int marketDataPort;

        private readonly int historyDataPort;

        private readonly DatafeedConnectParameters connectParameters;

        /// <summary>
        /// Always returns 0, whatever the stored port field holds.
        /// </summary>
        public int MarketDataPort
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Always returns 0, whatever the stored port field holds.
        /// </summary>
        public int HistoryDataPort
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Both login getters and both password getters return null, so callers must handle null
        /// credentials.
        /// </summary>
        public string OrdersPassword
        {
            get
            {
                return null;
            }
        }

        public string OrdersLogin
        {
            get
            {
                return null;
            }
        }

        public string MarketDataPassword
        {
            get
            {
                return null;
            }
        }

        public string MarketDataLogin
        {
            get
            {
                return null;
            }
        }

        public string RithmicTraderOrdersSystem
        {
            get
            {
                return null;
            }
        }

        public string RithmicTraderMarketDataSystem
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null, so a caller that builds a path from this value needs its own null check.
        /// </summary>
        public string RithmicTraderInstallationPath
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Always true, so any shutdown step that checks this flag on disconnect always runs.
        /// </summary>
        public bool CloseRithmicOnDisconnect
        {
            get
            {
                return true;
            }
        }
    }
}
