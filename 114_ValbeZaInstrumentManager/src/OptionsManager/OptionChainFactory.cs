using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.InstrumentManager.OptionsManager
{
    static class OptionChainFactory
    {
        internal static OptionChain Create(IInstrument masterInstrument, IEnumerable<IInstrument> options = null)
        {
            var createTime = DateTime.Now;
            // A null sequence means fetch from a feed. An empty sequence builds a chain with no
            // expiries.
            return options == null ? Create(masterInstrument, createTime) : Create(masterInstrument, createTime, options);
        }

        static OptionChain Create(IInstrument masterInstrument, DateTime createTime)
        {
#if UNRESOLVED_API
            AbstractBasicMarketDataSource datasource = null;
            if (!string.IsNullOrEmpty(masterInstrument.DataFeedMapping.FirstOrDefault(x => x.DataFeedID == (int)enumDataFeed.IB)?.Mapping))
                datasource = Core.Instance.DatasourceRegistry.GetInstance<IBMarketDataSource>();
            // Runs after the IB check, so an instrument mapped to both feeds uses the eSignal
            // source. With neither mapping set, the core default source is used.
            if (!string.IsNullOrEmpty(masterInstrument.DataFeedMapping.FirstOrDefault(x => x.DataFeedID == (int)enumDataFeed.ESignal)?.Mapping))
                datasource = Core.Instance.DatasourceRegistry.GetInstance<EsignalMarketDataSource>();
            if (datasource == null)
                datasource = Core.Instance.Datasource;

            // Blocks on the async lookup, so failures surface wrapped in AggregateException. The
            // cast throws if the source returns a chain that is not an OptionChain.
            var chain = (OptionChain)datasource.ContractLookupOptionsAsync(masterInstrument, new CancellationTokenSource().Token).Result;
            // A null lookup yields a chain whose IsValid is false, so callers must check IsValid
            // rather than null.
            return chain ?? new OptionChainMock();
#else
            // The master instrument's connected option datafeed is asked for its options; without one, or
            // without an answer, the chain is the placeholder whose IsValid is false.
            var datasource = Core.Instance.RealtimeManager.GetDatafeed4Instrument<IDatafeedOptionInstruments>(masterInstrument);
            var parameters = datasource?.GetAvailableOptionsParametersAsync(masterInstrument, new CancellationTokenSource().Token)?.Result;
            if (parameters == null)
                return new OptionChainMock(masterInstrument, createTime);
            var optionsManager = Core.Instance.InstrumentManager.OptionsManager;
            return Create(masterInstrument, createTime, parameters.Parameters.Select(p => optionsManager.GetOrCreateInstrument(
                new OptionUnderlying(masterInstrument.Symbol, p.Expiry, p.Strike, p.OptionType), Guid.Empty)));
#endif
        }

        static OptionChain Create(IInstrument masterInstrument, DateTime createTime, IEnumerable<IInstrument> options)
        {
            var chain = new OptionChain(masterInstrument, createTime);

            /// -> 1: Grouping alle Optionen nach Ablaufdatum
            /// 2: Teilen der Options-Gruppe nach Strike Preis
            /// 3: Gruppieren nach dem selben Strike Preis & 2 Teilgruppen => Call-Put Pair
            /// 4: Alle Call-Put Pairs zur Liste hinzufügen
            /// 5: Alle Call-Put Pair Listen als Collection zurückgeben
            var dic = options
                .GroupBy(x => x.OptionInfo.Expiry)                                                                                               //1
                .Select(x => new {x.Key, Value = x.ToList()})                                                                                 //2
                .Select(x => new {x.Key, Value = x.Value.GroupBy(z => z.OptionInfo.Strike).Where(y => y.Any()).Select(y => (ICallPutOptionPair) new CallPutOptionPair(y)).OrderBy(zz => zz.Strike).ToList()})  //3, 4
                .ToDictionary(x => x.Key, x => (IList<ICallPutOptionPair>) x.Value);     //5

            // Each pair is built from every contract sharing one strike within an expiry, and
            // pairs are ordered by ascending strike.
            chain.FillOptions(dic);    //5

            return chain;
        }
    }
}
