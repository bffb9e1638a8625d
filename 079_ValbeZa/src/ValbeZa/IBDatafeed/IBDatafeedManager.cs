using System;
using IBConnectParamsUI;
using InteractiveBrokersDatafeed;
using ValbeZa.Plugins;

namespace ValbeZa.IBDatafeed
{
    /// <summary>
    /// The Interactive Brokers plug-in: a broker and datafeed that talks to a running TWS or IB
    /// Gateway through its API port.
    /// </summary>
    public class IBDatafeedManager : DatafeedManagerBase
    {
        private static readonly Guid ManagerId = new Guid("3F4D212C-D7CA-4D8B-8411-B6E1F16F6623");

        private static readonly InstrumentsFilter DefaultFilter = new InstrumentsFilter(InstrumentTypes.Currency | InstrumentTypes.Future | InstrumentTypes.Stock | InstrumentTypes.Option | InstrumentTypes.Index | InstrumentTypes.Commodity);

        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            return new TwsDatafeed(this, accountConnection);
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return new IBConnectParamsControl();
        }

        public override bool IsBroker => true;

        public override bool IsDatafeedProvider => true;

        /// <summary>Whether the account may be made the master broker of an aggregated connection.</summary>
        public virtual bool AllowSetMasterBroker => true;

        public override Guid Id => ManagerId;

        public override string Name => "Interactive Brokers";

        public override string Description => "Quotes, history and orders through a running TWS or IB Gateway";

        public override IInstrumentsFilter DefaultInstrumentFilter => DefaultFilter;
    }
}
