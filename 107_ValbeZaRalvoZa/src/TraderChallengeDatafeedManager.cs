/*
 * Registers the challenge feed as both broker and datafeed provider, and creates a
 * TraderChallengeDatafeed for each account connection. It builds on AggregatedDatafeedManagerBase,
 * and ActiveDataFeedId points to the RalvoZa manager's FeedId. PaperTradingDatafeedManager derives
 * from this class and replaces only its identifier and name.
 */
using ValbeZa.Plugins;
using ValbeZa.ZendaRia;
using ValbeZa.RalvoZa.Models;
using System;

namespace ValbeZa.RalvoZa
{
    public class TraderChallengeDatafeedManager : AggregatedDatafeedManagerBase, IDailyProfitLossProvider, ITraderChallengeDatafeedManager, IDatafeedManagerAlwaysBrokerAndDatafeed, IDatafeedManagerAccountsRequestor
    {
        internal const string FeedName = "ZendaRia Challenge";
        /// <summary>
        /// PaperTradingDatafeedManager.ConfigurationId reads this value even though that subclass
        /// hides the field with its own PluginId.
        /// </summary>
        internal static Guid PluginId = Guid.Parse("E7108450-CE16-4D1B-BF0C-FE4704E93945");

        public override Guid Id => PluginId;

        public override string Name => FeedName;

        public override bool IsBroker => true;

        public override bool IsDatafeedProvider => true;

        public bool IsSupportDemoAccountRequest => false;

        /// <summary>
        /// The paper-trading subclass inherits this method, so in that case the new datafeed
        /// receives the subclass instance as its manager.
        /// </summary>
        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            return new TraderChallengeDatafeed(this, accountConnection);
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return null;
        }

        public override IInstrumentsFilter DefaultInstrumentFilter => null;

        /// <summary>
        /// Returns no control, matching IsSupportDemoAccountRequest being false.
        /// </summary>
        public IDatafeedAccountRequestControl CreateRequestControlForDemo()
        {
            return null;
        }

        /// <summary>
        /// Current active feed, like Zendaria Challenge, Paper Trading or RalvoZa
        /// </summary>
        public override Guid ActiveDataFeedId => RalvoZaDatafeedManager.FeedId;

        public event EventHandler<ChallengeEventArgs> ChallengeEvent { add { } remove { } }
        public void FireTraderChallengeEvent(string message) { }
    }
}
