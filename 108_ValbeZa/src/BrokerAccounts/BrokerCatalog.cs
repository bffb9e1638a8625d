/*
 * Holds a fixed, process-wide list of broker account entries, built once by the static constructor
 * and handed out through BrokerServers. Instances are created with a core and a plugin id, and
 * offer lookups of instruments by symbol and of instrument names.
 */
using System;
using System.Collections.Generic;
using AccountModels;
using ValbeZa.MetnorneTix5Api;
using ValbeZa.Plugins;
using MetnorneTixSettings;

namespace BrokerAccounts
{
    class BrokerCatalog
    {
        private ICore core;
        private Guid pluginId;

        /// <summary>
        /// All instances share this list. The static constructor fills it before first use, and
        /// readonly fixes only the reference, so the list contents can still change.
        /// </summary>
        private static readonly List<AccountInfo> brokerServers;

        public BrokerCatalog(ICore core, Guid pluginId)
        {
        }

        public IInstrument FindInstrument(string metnorneTixSymbol)
        {
            return default(IInstrument);
        }

        public string GetInstrumentName(IInstrument instrument)
        {
            return default(string);
        }

        /// <summary>
        /// Returns the shared list itself rather than a copy, so a change made by one caller is
        /// seen by every other caller.
        /// </summary>
        internal static List<AccountInfo> BrokerServers()
        {
            return brokerServers;
        }

        internal static string FormatServerName(string serverName)
        {
            return default(string);
        }

        static BrokerCatalog()
        {
            // The FxFlat and FxFlatPro ids each appear twice, and the demo and live server names
            // each repeat across both, so neither ids nor server names are unique keys.
            brokerServers = new List<AccountInfo>
			{
				new AccountInfo(SettingKeys.PluginGuid, "MetaQuotes-Demo", "MetaQuotes-Demo"),
				new AccountInfo(new Guid("4e5200d1-3654-4d94-9ce8-c413db76f710"), "FxFlat-Demo", "FXFlatMT5-DemoServer"),
				new AccountInfo(new Guid("4e5200d1-3654-4d94-9ce8-c413db76f710"), "FxFlat-Live", "FXFlatMT5-LiveServer"),
				new AccountInfo(new Guid("2263FF34-8F1F-41DB-8B07-CE9272555109"), "FxFlatPro-Demo", "FXFlatMT5-DemoServer"),
				new AccountInfo(new Guid("2263FF34-8F1F-41DB-8B07-CE9272555109"), "FxFlatPro-Live", "FXFlatMT5-LiveServer")
			};
        }

        private sealed class ServerNameFilter
        {
            public string serverName;

            internal bool Matches(AccountInfo account)
            {
                return true;
            }
        }
    }
}
