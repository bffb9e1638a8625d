using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using com.omnesys.rapi;
using ValbeZa.Rithmic.RAPIPlus.Runner;

namespace ValbeZa.Rithmic.RAPIPlus
{
    /// <summary>
    /// The datafeed's side of its instrument mappings (MappedInstrument): the engine the reference requests go
    /// to, the futures' month codes, the pool of mapped contracts and the core's log and instrument updates.
    /// </summary>
    public sealed partial class RithmicDatafeed
    {
        internal MappingCore _core => new MappingCore(this);
        internal readonly ContiguousPool _contiguousPool = new ContiguousPool();

        /// <summary>Called with each mapping that a check resolved.</summary>
        public Action<MappedInstrument> PendingResolvedMapping;

        internal REngine RAPIPlus => _api;

        internal RithmicSettings _settings => Settings;

        internal ExpirationRule ExpirationRule { get; } = new ExpirationRule();

        internal bool HasMappedInstruments(string symbol, string exchange) => _contiguousPool.Exists(m => m.Symbol == symbol && m.Exchange == exchange);

        /// <summary>
        /// The expiration of the contract a month code names: the code's month in the first year from now that ends
        /// in the code's year digit; a code that names no month has none (MaxValue).
        /// </summary>
        internal DateTime GetInstrumentExpirationDate(string group, string baseSymbol, string monthCode)
        {
            var month = ExpirationRule.MonthCodes.IndexOf(monthCode[0]) + 1;
            if (month == 0)
                return DateTime.MaxValue;
            var year = DateTime.Today.Year;
            while ((char.IsDigit(monthCode[1]) && year % 10 != monthCode[1] - '0') || new DateTime(year, month, 1) < new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1))
                year++;
            return new DateTime(year, month, 1);
        }

        /// <summary>The core as the mapping code calls it: its log, and the updates of the datafeed's instruments.</summary>
        internal sealed class MappingCore
        {
            private readonly RithmicDatafeed _datafeed;

            public MappingCore(RithmicDatafeed datafeed) => _datafeed = datafeed;

            public void Log(string message, InfoLogLevel level, LogType type = LogType.Datafeed) => _datafeed.Core?.Log?.Info(level, DatafeedName, "{0}", message);

            /// <summary>Drops the instrument's kept mapping, so that its next use maps it anew.</summary>
            public void updateInstrumentCache(string symbol, string exchange)
            {
                lock (_datafeed._mapping)
                    _datafeed._mapping.Remove(exchange + symbol);
            }

            public void TriggerInstrumentUpdate(IInstrument instrument) => RithmicDatafeedCallbacks.RithmicCallbackHandler.Instance.AvailableInstruments.Raise(new InstrumentChangedEventArgs(instrument));
        }
    }

    /// <summary>Where a log message comes from.</summary>
    public enum LogType
    {
        Datafeed,
    }

    /// <summary>The futures' month codes: the month letter of a contract and its year's last digit.</summary>
    public sealed class ExpirationRule
    {
        public const string MonthCodes = "FGHJKMNQUVXZ";

        /// <summary>The code of the contract the instrument trades next: its expiry's month letter and year digit.</summary>
        public string GetNextMonthCode(IInstrument instrument) => $"{instrument.ExpiryMonthCode}{instrument.Expiry.Year % 10}";
    }

    /// <summary>The mapped contracts of the datafeed's instruments.</summary>
    public sealed class ContiguousPool : List<MappedInstrument>
    {
        public List<MappedInstrument> Find(string symbol) => FindAll(m => m.Symbol == symbol);
    }

    /// <summary>The mappings a datafeed keeps, by "symbol|exchange".</summary>
    public sealed class InstrumentMappings
    {
        public Dictionary<string, MappedInstrument> Mappings { get; } = new Dictionary<string, MappedInstrument>();
    }

    /// <summary>An instrument's underlying: its root symbol.</summary>
    public interface IBasicInstrument
    {
        string Name { get; }
    }

    /// <summary>
    /// A future as its underlying: the platform's instrument under its root symbol (the root its month codes follow),
    /// with its exchange and its contract's expiration.
    /// </summary>
    public sealed class Future : Instrument, IBasicInstrument
    {
        public Future(IInstrument instrument)
            : base(instrument.Core)
        {
            Name = Symbol = instrument.Symbol;
            Exchange = instrument.Exchange;
            InstrumentType = instrument.InstrumentType;
            ExpiryMode = instrument.ExpiryMode;
            Expiry = instrument.Expiry;
        }

        public string ContractMonth => Symbol;
        public string Group => Exchange.ToString();
        public DateTime Expiration => Expiry;
    }

    /// <summary>The names the mapping code gives the platform's instruments, exchanges, core and datafeed managers.</summary>
    public static class MappingExtensions
    {
        private static readonly ConditionalWeakTable<IDatafeedManager, Dictionary<string, DatafeedBase>> Feeds = new ConditionalWeakTable<IDatafeedManager, Dictionary<string, DatafeedBase>>();

        private sealed class BasicInstrument : IBasicInstrument
        {
            public string Name { get; set; }
        }

        extension(IInstrument instrument)
        {
            public IBasicInstrument GetBasicInstrument() => instrument.InstrumentType == InstrumentType.Future ? new Future(instrument) : new BasicInstrument { Name = instrument.Symbol };

            /// <summary>The contract's date: its expiry.</summary>
            public DateTime Date => instrument.Expiry;

            public string BaseSymbol => instrument.Symbol;

            public bool IsContinuousContract => instrument.IsMappingExplicitlySet(RithmicConsts.PluginId) && Instrument.IsMappedSymbolSuffixIsContinuousContract(instrument.GetMappedSymbolSuffix(RithmicConsts.PluginId));
        }

        extension(Exchanges exchange)
        {
            public string Name => exchange.ToString();
        }

        extension(ICore core)
        {
            public IEnumerable<IInstrument> Instruments => core.InstrumentManager.Instruments;
        }

        extension(IDatafeedManager manager)
        {
            /// <summary>The datafeeds the manager created, by name (the last of each).</summary>
            public Dictionary<string, DatafeedBase> Datafeeds => Feeds.GetValue(manager, m => new Dictionary<string, DatafeedBase>());
        }
    }
}
