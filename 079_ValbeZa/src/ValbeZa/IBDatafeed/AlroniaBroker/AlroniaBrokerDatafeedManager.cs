/*
 * Presents the IB feed manager it extends under its own fixed Id and name, reusing that base for
 * datafeed creation and the default instrument filter. It swaps in the broker's connection panel
 * from BrokerConnectSupport, reports empty Guids for mappings and the active datafeed, and turns
 * off master-broker selection.
 */
using System;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ValbeZa.IBDatafeed.AlroniaBroker
{
    /// <summary>
    /// Registers an aggregated feed manager that trades through the TWS / Gateway connection of its
    /// base, with the broker's connection panel, while requiring the user to accept a disclaimer.
    /// </summary>
    public class AlroniaBrokerDatafeedManager : IBDatafeedManager, IAggregatedDatafeedManager
    {
        /// <summary>
        /// Guid.Empty is returned here in place of any mappings id the IB base would supply.
        /// </summary>
        public override Guid MappingsId
        {
#pragma warning disable CS0618 // Type or member is obsolete
            get { return Guid.Empty; }
#pragma warning restore CS0618 // Type or member is obsolete
        }

        /// <summary>
        /// Also Guid.Empty, so no active datafeed is ever reported.
        /// </summary>
        public Guid ActiveDataFeedId {
#pragma warning disable CS0618 // Type or member is obsolete
            get { return Guid.Empty; }
#pragma warning restore CS0618 // Type or member is obsolete
        }

        public override Guid Id
        {
            // Parsed from a constant string on each read, so every instance reports the same Id.
            get { return new Guid("D8EE5C86-57C5-4AE6-A299-88BE67FEB79D"); }
        }

        public override string Name
        {
            get { return "Alronia Broker"; }
        }

        /// <summary>
        /// True unconditionally; no check of the base connection happens here.
        /// </summary>
        public override bool IsAvailable
        {
#pragma warning disable CS0618 // Type or member is obsolete
            get { return true; }
#pragma warning restore CS0618 // Type or member is obsolete
        }

        public override bool AllowSetMasterBroker
        {
            get { return false; }
        }

        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            return base.CreateDatafeed(accountConnection);
        }

        /// <summary>
        /// A new panel instance is built on every call rather than cached.
        /// </summary>
        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return new BrokerConnectSupport.BrokerConnectParamsProvider();
        }

        public override IInstrumentsFilter DefaultInstrumentFilter
        {
            get { return base.DefaultInstrumentFilter; }
        }

        public override bool NeedShowDisclaimer
        {
            get { return true; }
        }
    }
}
