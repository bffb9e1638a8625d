/*
 * Registers the Trading Technologies datafeed with the plugin host. It provides a fixed id, a
 * display name and a description, and it builds the datafeed and its settings control on request.
 * It marks itself as both a broker and a data provider.
 */
using System;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.TradingTechnologies
{
    public class TTDataFeedManager : DatafeedManagerBase
    {
        /// <summary>
        /// Id returns this same value on every call.
        /// </summary>
        internal static readonly Guid DatafeedId = new Guid("571a7530-83bd-474e-854e-440d89a3a029");


        public override Guid Id
        {
            get { return DatafeedId; }
        }

        public override string Name
        {
            get { return string.Format("Trading Technologies"); }
        }

        public override string Description
        {
            get { return string.Format("Trading Technologies"); }
        }

        /// <summary>
        /// Each call builds a new TTDatafeed linked to this manager and to the given account
        /// connection.
        /// </summary>
        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            return new TTDatafeed(this, accountConnection);
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return new CtlTTParams();
        }

        public override bool IsBroker
        {
            get { return true; }
        }

        public override bool IsDatafeedProvider
        {
            get { return true; }
        }

        /// <summary>
        /// Passes on CtlTTParams' filter, which is null.
        /// </summary>
        public override IInstrumentsFilter DefaultInstrumentFilter
        {
            get { return CtlTTParams.DefaultInstrumentsFilter; }
        }
    }

}
