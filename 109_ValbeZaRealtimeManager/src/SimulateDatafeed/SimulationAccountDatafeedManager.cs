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
        /// Id returns this fixed Guid, so anything keyed by the plugin's Id sees a different plugin
        /// if this value changes.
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
                return null;
            }
        }
        public override string Description
        {
            get
            {
                return null;
            }
        }
        /// <summary>
        /// Returns null for every connection, including a null one, without reading the argument.
        /// </summary>
        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            return null;
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return null;
        }

        /// <summary>
        /// Reports itself as a broker but, per IsDatafeedProvider, not as a source of market data;
        /// the two flags are read together.
        /// </summary>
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
                return null;
            }
        }

        #endregion

        #region IAccountValuesValidator Members

        /// <summary>
        /// Returns null rather than an empty set, so callers get no set object to read.
        /// </summary>
        public HashSet<AccountItem> GetHiddenAccountValues()
        {
            return null;
        }

        #endregion
    }
}
