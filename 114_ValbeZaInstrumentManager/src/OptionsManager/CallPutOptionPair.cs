using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.InstrumentManager.OptionsManager
{
    /// <summary>
    /// One strike of an option chain: its call and its put, with the last value of each option field that their
    /// updates brought.
    /// </summary>
    internal sealed class CallPutOptionPair : ICallPutOptionPair
    {
        private static readonly Dictionary<OptionUpdateType, Func<OptionUpdate, double>> Fields =
            new Dictionary<OptionUpdateType, Func<OptionUpdate, double>>
            {
                { OptionUpdateType.Ask, u => u.AskPrice }, { OptionUpdateType.AskSize, u => u.AskSize },
                { OptionUpdateType.Bid, u => u.BidPrice }, { OptionUpdateType.BidSize, u => u.BidSize },
                { OptionUpdateType.Last, u => u.LastPrice }, { OptionUpdateType.Volume, u => u.Volume },
                { OptionUpdateType.Delta, u => u.Delta }, { OptionUpdateType.Gamma, u => u.Gamma },
                { OptionUpdateType.Vega, u => u.Vega }, { OptionUpdateType.Theta, u => u.Theta },
                { OptionUpdateType.ImpliedVolatility, u => u.ImpliedVolatility },
                { OptionUpdateType.OpenInterest, u => u.OpenInterest },
            };

        private readonly Dictionary<OptionUpdateType, double> _calls = new Dictionary<OptionUpdateType, double>();
        private readonly Dictionary<OptionUpdateType, double> _puts = new Dictionary<OptionUpdateType, double>();

        /// <summary>
        /// The contracts of one expiry that share a strike: the call and the put among them.
        /// </summary>
        public CallPutOptionPair(IGrouping<double, IInstrument> options)
        {
            Strike = options.Key;
            CallOption = options.FirstOrDefault(o => o.OptionInfo.OptionType == OptionType.Call);
            PutOption = options.FirstOrDefault(o => o.OptionInfo.OptionType == OptionType.Put);
        }

        public IInstrument PutOption { get; }
        public IInstrument CallOption { get; }
        public double Strike { get; }

        public DateTime? CallsTime { get; private set; }
        public double? CallTheta => GetMappedValue(OptionUpdateType.Theta, true);
        public double? CallVega => GetMappedValue(OptionUpdateType.Vega, true);
        public double? CallGamma => GetMappedValue(OptionUpdateType.Gamma, true);
        public double? CallImpliedVolatility => GetMappedValue(OptionUpdateType.ImpliedVolatility, true);
        public double? CallOpenInterest => GetMappedValue(OptionUpdateType.OpenInterest, true);
        public double? CallVolume => GetMappedValue(OptionUpdateType.Volume, true);
        public double? CallAsk => GetMappedValue(OptionUpdateType.Ask, true);
        public double? CallBid => GetMappedValue(OptionUpdateType.Bid, true);
        public double? CallLast => GetMappedValue(OptionUpdateType.Last, true);
        public double? CallsDelta => GetMappedValue(OptionUpdateType.Delta, true);
        public double? CallBidSize => GetMappedValue(OptionUpdateType.BidSize, true);
        public double? CallAskSize => GetMappedValue(OptionUpdateType.AskSize, true);

        public DateTime? PutsTime { get; private set; }
        public double? PutsTheta => GetMappedValue(OptionUpdateType.Theta, false);
        public double? PutsVega => GetMappedValue(OptionUpdateType.Vega, false);
        public double? PutsGamma => GetMappedValue(OptionUpdateType.Gamma, false);
        public double? PutsImpliedVolatility => GetMappedValue(OptionUpdateType.ImpliedVolatility, false);
        public double? PutsOpenInterest => GetMappedValue(OptionUpdateType.OpenInterest, false);
        public double? PutsVolume => GetMappedValue(OptionUpdateType.Volume, false);
        public double? PutsAsk => GetMappedValue(OptionUpdateType.Ask, false);
        public double? PutsBid => GetMappedValue(OptionUpdateType.Bid, false);
        public double? PutsLast => GetMappedValue(OptionUpdateType.Last, false);
        public double? PutsDelta => GetMappedValue(OptionUpdateType.Delta, false);
        public double? PutsBidSize => GetMappedValue(OptionUpdateType.BidSize, false);
        public double? PutsAskSize => GetMappedValue(OptionUpdateType.AskSize, false);

        public double? CallsSpread => CallAsk - CallBid;
        public double? PutsSpread => PutsAsk - PutsBid;
        public double? PutsSpreadPercentage => PutsSpread / PutsMiddle * 100;
        public double? CallsSpreadPercentage => CallsSpread / CallsMiddle * 100;
        public double? PutsMiddle => (PutsAsk + PutsBid) / 2;
        public double? CallsMiddle => (CallAsk + CallBid) / 2;

        /// <summary>
        /// Keeps the fields the update changed, on the side (call or put) of its contract.
        /// </summary>
        public void SetOptionUpdate(OptionUpdate update)
        {
            var isCall = update.Instrument.OptionInfo.OptionType == OptionType.Call;
            var values = isCall ? _calls : _puts;
            lock (values)
                foreach (var field in Fields.Where(f => (update.Update & f.Key) == f.Key))
                    values[field.Key] = field.Value(update);
            if (isCall) CallsTime = update.Timestamp;
            else PutsTime = update.Timestamp;
        }

        /// <summary>
        /// The value of a chain column: the strike, a field of the call ("Calls…") or the put ("Puts…"), or their
        /// middle or spread (in percent of the middle when asked); null for what the pair doesn't hold.
        /// </summary>
        public double? GetMappedValue(OptionChainColumn column, bool inPercent = false)
        {
            if (column == OptionChainColumn.Strike)
                return Strike;
            var name = column.ToString();
            var isCall = name.StartsWith("Calls");
            switch (name.Substring(isCall ? 5 : 4))
            {
                case "Middle":
                    return isCall ? CallsMiddle : PutsMiddle;
                case "Spread":
                    return inPercent ? (isCall ? CallsSpreadPercentage : PutsSpreadPercentage) : (isCall ? CallsSpread : PutsSpread);
                default:
                    OptionUpdateType field;
                    return Enum.TryParse(name.Substring(isCall ? 5 : 4), out field) ? GetMappedValue(field, isCall, inPercent) : null;
            }
        }

        /// <summary>
        /// The last value of a field of the call or the put (times 100 in percent), null until an update brought it.
        /// </summary>
        public double? GetMappedValue(OptionUpdateType fieldKey, bool isCall, bool inPercent = false)
        {
            var values = isCall ? _calls : _puts;
            double value;
            lock (values)
                if (!values.TryGetValue(fieldKey, out value))
                    return null;
            return inPercent ? value * 100 : value;
        }
    }
}
