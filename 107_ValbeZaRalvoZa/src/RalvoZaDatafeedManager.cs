/*
 * Registers the RalvoZa feed as a data provider that is not a broker, and creates a
 * RalvoZaDatafeed for each account connection it receives. TraderChallengeDatafeedManager names
 * this feed's FeedId as its ActiveDataFeedId.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.RalvoZa
{
    public sealed class RalvoZaDatafeedManager : DatafeedManagerBase, IDatafeedManagerAccountsRequestor
    {
        internal const string FeedName = "RalvoZa";
        /// <summary>
        /// Static rather than const because a Guid has no compile-time constant form; other
        /// managers read it directly.
        /// </summary>
        internal static Guid FeedId = Guid.Parse("B1479032-8931-4228-8F0B-892A89337EC9");

        public override Guid Id => FeedId;

        public override string Name => FeedName;

        public override bool IsBroker => false;

        public override bool IsDatafeedProvider => true;

        public bool IsSupportDemoAccountRequest => false;

        public bool IsMappingsMarginEditable { get => true; protected set { } }

        /// <summary>
        /// Each call builds a new datafeed bound to this manager and the given connection.
        /// </summary>
        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            return new RalvoZaDatafeed(this, accountConnection);
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return null;
        }

        public override IInstrumentsFilter DefaultInstrumentFilter => null;
        
        public override bool NeedShowDisclaimer => true;

        /// <summary>
        /// Returns no control, matching IsSupportDemoAccountRequest being false.
        /// </summary>
        public IDatafeedAccountRequestControl CreateRequestControlForDemo()
        {
            return null;
        }
    }
}
