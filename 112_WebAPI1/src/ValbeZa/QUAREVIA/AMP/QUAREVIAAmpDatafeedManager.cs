using System;
using ValbeZa.QUAREVIA.Properties;
using ValbeZa.Plugins;

namespace ValbeZa.QUAREVIA.AMP
{
    /// <summary>
    /// Connection manager for the AMP broker. Id is overridden with a fixed value, but
    /// ActiveDataFeedId reads base.Id, so the two can differ.
    /// </summary>
    public class QUAREVIAAmpDatafeedManager : QUAREVIADatafeedManager
    {
        /// <summary>
        /// Fixed identifier for this broker. It must stay distinct from the other broker's Id and
        /// unchanged so stored selections still resolve.
        /// </summary>
        internal static readonly Guid AmpDataFeedId = new Guid("710284D7-E32A-42E7-A92F-9E852809908A");

        /// <summary>
        /// Creates Transaction Datafeed with respected AccountConnection object.
        /// </summary>
        /// <param name="accountConnection">AccountConnection object.</param>
        public override IDatafeed CreateDatafeed(AccountConnection  accountConnection)
        {
            // A new datafeed is built per call, tied to this manager and connection.
            return new QUAREVIAAmpDatafeed(this, accountConnection);
        }

        /// <summary>
        /// Manager Broker ID.
        /// </summary>
        public override Guid Id => AmpDataFeedId;

        /// <summary>
        /// Manager Broker Name.
        /// </summary>
        public override string Name => "QUAREVIA (Futures ONLY) (AMP)";

        /// <summary>
        /// Manager Broker Long Description.
        /// </summary>
        public override string Description => "QUAREVIA is a leading futures and CFD broker (Please note that Dallefen no longer offers access to QUAREVIA Datafeed in ValbeZa for ALL NEW ACCOUNTS, if you have questions please contact our support team at <support@broker.example>)" ;

        /// <summary>
        /// Identifier of an Active DataFeed.
        /// </summary>
        public override Guid ActiveDataFeedId =>  base.Id;
    }
}
