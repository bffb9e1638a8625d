/*
 * Registers the simulation account as a broker-only plugin that reports itself as always available
 * and not a datafeed provider. For each account connection it creates one
 * SimulationAccountDatafeed with itself passed in. It supplies CtlSimulationDatafeedParameters as
 * the editor for that connection's parameters. As an account values validator it hides nothing.
 */
using System;
using System.Collections.Generic;

using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager.SimulateDatafeed
{
    /// <summary>
    /// SimulationAccountDatafeedManager
    /// </summary>
    public class SimulationAccountDatafeedManager : DatafeedManagerBase, ISimulationDatafeedManager, IAccountValuesValidator
    {
        #region Constants

        /// <summary>
        /// A fixed identifier returned by Id, so the plugin's identity stays the same across runs.
        /// </summary>
        internal static readonly Guid PluginId = new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810");

        #endregion

        #region IPlugin Members

        public override Guid Id
        {
            get { return PluginId; }
        }
        public override string Name
        {
            get
            {
                return "Simulation Account";
            }
        }
        public override string Description
        {
            get
            {
                return "Paper trading account: orders fill locally at the prices of the connected datafeeds";
            }
        }
        /// <summary>
        /// A new simulation account datafeed for the connection.
        /// </summary>
        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            // Each call builds a fresh datafeed bound to this manager and the given connection.
            return new SimulationAccountDatafeed(this, accountConnection);
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return new CtlSimulationDatafeedParameters();
        }

        public override bool IsBroker
        {
            get { return true; }
        }
        public override bool IsDatafeedProvider
        {
            get { return false; }
        }
        public override bool IsAvailable
        {
            get { return true; }
        }

        public override IInstrumentsFilter DefaultInstrumentFilter
        {
            get
            {
                // A new filter on every read, so callers never share one instance.
                return new InstrumentsFilter();
            }
        }

        #endregion

        #region IAccountValuesValidator Members

        /// <summary>
        /// The simulation account shows all its account values.
        /// </summary>
        public HashSet<AccountItem> GetHiddenAccountValues()
        {
            // A fresh empty set on each call, so a caller that adds to it changes nothing for
            // later calls.
            return new HashSet<AccountItem>();
        }

        #endregion
    }
}
