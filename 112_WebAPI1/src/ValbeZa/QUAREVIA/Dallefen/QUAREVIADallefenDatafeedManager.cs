using System;
using ValbeZa.QUAREVIA.Properties;
using ValbeZa.Plugins;

namespace ValbeZa.QUAREVIA.Dallefen
{
    /// <summary>
    /// Broker-specific connection manager. The datafeed it creates runs under the fixed Id below,
    /// while ActiveDataFeedId reads base.Id, which skips this override.
    /// </summary>
    public class QUAREVIADallefenDatafeedManager : QUAREVIADatafeedManager
    {
        /// <summary>
        /// Fixed identifier for this broker. Changing it gives the manager a new identity, so
        /// anything stored under the old Id is no longer matched.
        /// </summary>
        internal static readonly Guid DallefenDataFeedId = new Guid("E4481FA3-AB9D-4738-B222-64163853CDE7");

        /// <summary>
        /// Creates Transaction Datafeed with respected AccountConnection object.
        /// </summary>
        /// <param name="accountConnection">AccountConnection object.</param>
        public override IDatafeed CreateDatafeed(AccountConnection  accountConnection)
        {
            // Each call returns a new datafeed bound to this manager and the given connection.
            return new QUAREVIADallefenDatafeed(this, accountConnection);
        }

        /// <summary>
        /// Manager Broker ID.
        /// </summary>
        public override Guid Id => DallefenDataFeedId;

        /// <summary>
        /// Manager Broker Name.
        /// </summary>
        public override string Name => "QUAREVIA (Futures ONLY) (Art_AMP)";

        /// <summary>
        /// Manager Broker Long Description.
        /// </summary>
        public override string Description => "QUAREVIA is a leading futures and CFD broker (Please note that Dallefen no longer offers access to QUAREVIA Datafeed in ValbeZa for ALL NEW ACCOUNTS, if you have questions please contact our support team at <support@broker.example>)";

        /// <summary>
        /// Identifier of an Active DataFeed.
        /// </summary>
        public override Guid ActiveDataFeedId => base.Id;
    }
}
