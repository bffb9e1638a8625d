/*
 * Maps platform instruments to the symbols of one datafeed manager, and maps server names and
 * display names to manager ids. The instance methods ask the core's instrument manager using the
 * manager id given at construction. When a lookup fails they log it and return null or an empty
 * string. The static helpers search the shared AvailableDfManagers list, take its first match and
 * otherwise fall back to the plugin id, to null or to the input itself.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.MetnorneTix5
{
    internal class InstrumentResolver
    {
        public InstrumentResolver(ICore core, Guid datafeedManagerId)
        {
            _core = core;
            _datafeedManagerId = datafeedManagerId;
        }

        public Instrument GetInstrument(string symbol)
        {
            var instrument = _core.InstrumentManager.GetInstrument(symbol, _datafeedManagerId);

            // An instrument counts only if it exists, is valid and has a mapping set explicitly
            // for this manager; any other case is logged and reported as null.
            if (instrument == null ||
                !instrument.IsValid ||
                !instrument.IsMappingExplicitlySet(_datafeedManagerId))
            {
                _core.Log.Info(ValbeZa.Plugins.InfoLogLevel.Info, "InstrumentResolver",
                    "Instrument mapping for symbol: {0}. Not found", symbol);
                return null;
            }

            return instrument;
        }

        public string GetSymbol(IInstrument instrument)
        {
            var symbol = instrument.GetMapItem(_datafeedManagerId)?.Symbol;

            // A missing map item and a blank symbol both give an empty string rather than null.
            if (string.IsNullOrWhiteSpace(symbol))
            {
                _core.Log.Info(ValbeZa.Plugins.InfoLogLevel.Info, "InstrumentResolver",
                    "Mappings for instrument: {0}. Not found", instrument);
                return string.Empty;
            }

            return symbol;
        }

        internal static Guid GetManagerIdByMT5Server(string server)
        {
            if (string.IsNullOrWhiteSpace(server))
            {
                return MT5Constants.PluginId;
            }

            // Find returns the earliest matching entry, so a server name listed under two ids
            // resolves to the id listed first.
            var id = AvailableDfManagers.Find(m => m.MT5ServerName == server)?.ManagerId;

            // A missing or empty-Guid id falls back to MT5Constants.PluginId, as a blank server
            // does.
            return !id.HasValue || id == Guid.Empty ? MT5Constants.PluginId : id.Value;
        }

        internal static Guid? GetManagerIdByDisplayName(string displayName)
        {
            if (string.IsNullOrWhiteSpace(displayName))
            {
                return null;
            }

            var id = AvailableDfManagers.Find(m => m.DisplayName == displayName)?.ManagerId;

            // Unlike the server lookup, this one has no default and returns null for an unknown
            // name.
            return !id.HasValue || id == Guid.Empty ? null : id;
        }

        internal static string GetServerByDisplayName(string displayName)
        {
            if (string.IsNullOrWhiteSpace(displayName))
            {
                return displayName;
            }

            var displayNameByMT5ServerName = AvailableDfManagers.Find(m => m.DisplayName == displayName)?.MT5ServerName;

            // With no match or a blank server name, the display name itself is returned, so
            // "Unknown" gives "Unknown".
            return string.IsNullOrWhiteSpace(displayNameByMT5ServerName) ? displayName : displayNameByMT5ServerName;
        }
        
        private readonly ICore _core;
        private readonly Guid _datafeedManagerId;
        
        /// <summary>
        /// One id can appear under several display names, and one server name under two ids.
        /// </summary>
        internal static List<DfManagerDesc> AvailableDfManagers { get; } = new List<DfManagerDesc>
        {
            new DfManagerDesc(MT5Constants.PluginId, "MetaQuotes-Demo", "MetaQuotes-Demo"),

            new DfManagerDesc(new Guid("4e5200d1-3654-4d94-9ce8-c413db76f710"), "FxFlat-Demo", "FXFlatMT5-DemoServer"),
            new DfManagerDesc(new Guid("4e5200d1-3654-4d94-9ce8-c413db76f710"), "FxFlat-Live", "FXFlatMT5-LiveServer"),

            new DfManagerDesc(new Guid("2263FF34-8F1F-41DB-8B07-CE9272555109"), "FxFlatPro-Demo", "FXFlatMT5-DemoServer"),
            new DfManagerDesc(new Guid("2263FF34-8F1F-41DB-8B07-CE9272555109"), "FxFlatPro-Live", "FXFlatMT5-LiveServer"),
        };
    }
}
