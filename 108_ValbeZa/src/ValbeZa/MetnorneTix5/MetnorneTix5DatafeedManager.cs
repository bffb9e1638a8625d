using System;
using System.Linq;
using AccountModels;
using BrokerAccounts;
using ValbeZa.Plugins;

namespace ValbeZa.MetnorneTix5
{
    /// <summary>
    /// The MetnorneTix 5 plug-in: a broker and datafeed linked to a terminal through its connector service and
    /// API expert.
    /// </summary>
    public class MetnorneTix5DatafeedManager : DatafeedManagerBase
    {
        private static readonly InstrumentsFilter DefaultFilter = new InstrumentsFilter(InstrumentTypes.Currency | InstrumentTypes.Future | InstrumentTypes.Stock | InstrumentTypes.Index | InstrumentTypes.Commodity);

        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            return new MetnorneTix5DataFeed(accountConnection, this);
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return new MT5ConnectParamsControl(null, MT5TerminalWorker.DefaultMT5ConnectorPort, MT5TerminalWorker.DefaultMTAlroniaConnectorPort,
                MT5TerminalWorker.GetMt5TerminalLocations(), BrokerCatalog.BrokerServers().Select(a => a.ToString()).ToArray());
        }

        public override bool IsBroker => true;

        public override bool IsDatafeedProvider => true;

        public override Guid Id => MT5Constants.PluginId;

        public override string Name => MT5Constants.FeedName;

        public override string Description => "Quotes, history and orders through a MetnorneTix 5 terminal";

        public override IInstrumentsFilter DefaultInstrumentFilter => DefaultFilter;
    }
}
