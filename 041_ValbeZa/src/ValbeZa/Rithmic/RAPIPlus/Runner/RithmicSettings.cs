/*
 * Wraps a DatafeedConnectParameters and exposes the Rithmic connection settings as typed
 * properties. The two ports are read once in the constructor. The other values are looked up again
 * on each access. Market-data login, password and system fall back to their orders counterparts
 * when unset. The server environment comes from a prefix match on the orders system name.
 */
using ValbeZa.Plugins;

namespace ValbeZa.Rithmic.RAPIPlus.Runner
{
    public class RithmicSettings
    {
        public RithmicSettings(DatafeedConnectParameters connectParameters)
        {
            // Because of the substitution, connectParameters is never null, so no getter below
            // needs a null check; the port lookups pass 0 as the default for a missing key.
            this.connectParameters = connectParameters ?? new DatafeedConnectParameters();
            // The port numbers are copied into readonly ints here, so later changes to the
            // parameters do not reach them, unlike the string getters below.
            this.marketDataPort = this.connectParameters.GetAsInt32(RithmicConsts.ParamBrokerPort1, 0);
            this.historyDataPort = this.connectParameters.GetAsInt32(RithmicConsts.ParamBrokerPort2, 0);
        }

        /// <summary>
        /// Public field, false unless a caller sets it; nothing in this class derives it from the
        /// connection parameters.
        /// </summary>
        public bool UseRithmicTraderMarketData;

        /// <summary>The instrument mappings the datafeed keeps.</summary>
        public InstrumentMappings Mappings { get; } = new InstrumentMappings();

        private readonly int marketDataPort;

        private readonly int historyDataPort;

        private readonly DatafeedConnectParameters connectParameters;

        public int MarketDataPort
        {
            get
            {
                return marketDataPort;
            }
        }

        public int HistoryDataPort
        {
            get
            {
                return historyDataPort;
            }
        }

        public string OrdersPassword
        {
            get
            {
                return connectParameters.GetAsString(RithmicConsts.ParamPassword);
            }
        }

        public string OrdersLogin
        {
            get
            {
                return connectParameters.GetAsString(RithmicConsts.ParamUserName);
            }
        }

        public string MarketDataPassword
        {
            get
            {
                // ?? falls back only when the market-data lookup yields null. Example: no
                // market-data password is set and the orders password is "abc", so this returns
                // "abc".
                return connectParameters.GetAsString(RithmicConsts.ParamMarketDataPassword) ?? OrdersPassword;
            }
        }

        public string MarketDataLogin
        {
            get
            {
                // Same fallback rule as the password: with no market-data user name, the orders
                // login is used.
                return connectParameters.GetAsString(RithmicConsts.ParamMarketDataUserName) ?? OrdersLogin;
            }
        }

        public string RithmicTraderOrdersSystem
        {
            get
            {
                return connectParameters.GetAsString(RithmicConsts.ParamApiSystemType);
            }
        }

        public string RithmicTraderMarketDataSystem
        {
            get
            {
                // With no market-data system, market data runs against the orders system.
                return connectParameters.GetAsString(RithmicConsts.ParamMarketDataSystemType) ?? RithmicTraderOrdersSystem;
            }
        }

        /// <summary>
        /// Null when the connection names no install directory, so a caller that builds a path from this value
        /// needs its own null check.
        /// </summary>
        public string RithmicTraderInstallationPath
        {
            get
            {
                return connectParameters.GetAsString(RithmicConsts.ParamRTraderInstallDir);
            }
        }

        public bool CloseRithmicOnDisconnect
        {
            get
            {
                // Passes true as the default, the opposite of TraceLevel below.
                return connectParameters.GetAsBool(RithmicConsts.ParamCloseRTraderAfterDisconnect, true);
            }
        }

        /// <summary>
        /// The broker's environment, by the chosen system: its paper-trading and test systems, else live.
        /// </summary>
        public RithmicServerEnvironment Server
        {
            get
            {
                // A null system becomes an empty string so that StartsWith can run; it then
                // matches neither prefix and the result is Live.
                var system = RithmicTraderOrdersSystem ?? string.Empty;
                // string.StartsWith(string) compares case-sensitively under the current culture.
                // Example: "Rithmic Test 1" gives Test, while "rithmic test" gives Live.
                if (system.StartsWith("Rithmic Paper Trading"))
                    return RithmicServerEnvironment.Paper;
                return system.StartsWith("Rithmic Test") ? RithmicServerEnvironment.Test : RithmicServerEnvironment.Live;
            }
        }

        /// <summary>Whether the library traces its calls (the connection's log option).</summary>
        public bool TraceLevel => connectParameters.GetAsBool(RithmicConsts.ParamTradingLog, false);

        /// <summary>The market data the connection asks for.</summary>
        public string DataType => connectParameters.GetAsString(RithmicConsts.ParamMarketData);
    }

    /// <summary>
    /// Live is what Server returns for any orders system name that matches neither known prefix.
    /// </summary>
    public enum RithmicServerEnvironment
    {
        Live,
        Paper,
        Test
    }
}
