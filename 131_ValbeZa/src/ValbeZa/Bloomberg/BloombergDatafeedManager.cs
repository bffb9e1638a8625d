/*
 * A plugin manager that describes a datafeed provider: it is not a broker and always reports
 * itself available. It builds the connection-settings control and a BloombergDatafeed for each
 * account connection, passing itself to both so they can reach it. A single
 * InstrumentListFileWatcher is held in a static field, created by the static constructor and
 * stopped by Unload.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValbeZa.Bloomberg.Properties;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Datafeeds;
using Sessions;

namespace ValbeZa.Bloomberg
{
    public class BloombergDatafeedManager : DatafeedManagerBase, IContractOptionsProvider, IDynamicInstrumentListProvider, IDatafeedManagerHistoryValidator, IDatafeedManagerEncryptedStorage
    {
        /// <summary>
        /// Static, so one watcher is shared by every manager instance, and Unload on any instance
        /// stops it for all of them.
        /// </summary>
        private static readonly InstrumentListFileWatcher ListWatcher;

        /// <summary>
        /// Returned by Id. Because the field is static, every instance reports the same Guid.
        /// </summary>
        internal static Guid PluginId = Guid.Parse("6706108C-62AB-4940-899A-C9CAF462BCC4");

        public override Guid Id => PluginId;

        public override string Name => "Bloomberg";

        public override string Description => "Quotes and history through the Bloomberg desktop or server API";

        public override bool IsBroker => false;

        public override bool IsDatafeedProvider => true;

        public override bool IsAvailable => true;

        private bool IsDatafeedConnected()
        {
            return true;
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return new BloombergConnectParamsUi.BloombergConnectParamsControl(this);
        }

        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            return new BloombergDatafeed(this, accountConnection);
        }

        /// <summary>
        /// Builds a new filter on each read. The flags are combined with bitwise OR to cover
        /// stocks, indices, currencies, futures and options.
        /// </summary>
        public override IInstrumentsFilter DefaultInstrumentFilter => new InstrumentsFilter(InstrumentTypes.Stock | InstrumentTypes.Index | InstrumentTypes.Currency | InstrumentTypes.Future | InstrumentTypes.Option);

        internal string GetServerHost()
        {
            return null;
        }

        internal int ServerPort => GetIntValue("BbgPort");

        private int GetIntValue(string param)
        {
            return 0;
        }

        private string ToParameterString(int value)
        {
            return null;
        }

        public IEnumerable<ContractOption> GetContractOptions(IInstrument instrument)
        {
            yield break;
        }

        #region InstrumentLists

        public bool InstrumentsListsFound => true;

        public IEnumerable<IInstrumentsList> Lists => null;

        public event EventHandler<IEnumerable<IInstrumentsList>> InstrumentListChanged
        {
            add { }
            remove { }
        }

        #endregion

        public override void Unload()
        {
            // The static constructor creates the watcher before any instance exists, so it is
            // normally set when this runs.
            ListWatcher?.Stop();
        }

        public string GetPasswordForDatabase()
        {
            return null;
        }

        static BloombergDatafeedManager()
        {
            // The static constructor runs once, before the first instance is created or any static
            // member is accessed, so the watcher exists before Unload can be reached.
            if (ListWatcher == null)
            {
                ListWatcher = new InstrumentListFileWatcher();
            }
        }

        private bool IsValidParameter(string value)
        {
            return true;
        }
    }
}
