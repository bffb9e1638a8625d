using System.Collections.Generic;
using ValbeZa.Plugins;

namespace RithmicConnectUi
{
    /// <summary>
    /// The instruments a Rithmic connection serves: futures and future options (the broker's instrument types in
    /// RithmicConsts), on the platform's instruments filter.
    /// </summary>
    internal sealed class RithmicInstrumentFilter : IInstrumentsFilter
    {
        private readonly IInstrumentsFilter filter = new InstrumentsFilter(InstrumentTypes.Future | InstrumentTypes.Option)
        {
            InstrumentTypes = InstrumentTypes.Future | InstrumentTypes.Option
        };

        public InstrumentTypes InstrumentTypes => filter.InstrumentTypes;
        public IEnumerable<Exchanges> Exchanges => filter.Exchanges;
        public bool IsMarketsOnly => filter.IsMarketsOnly;
        public bool IsAllExchanges => filter.IsAllExchanges;
        public void Normalize() => filter.Normalize();
        public bool Intersects(IInstrumentsFilter other) => filter.Intersects(other);
        public IInstrumentsFilter IntersectWith(IInstrumentsFilter other) => filter.IntersectWith(other);
        public bool Contains(IInstrumentsFilter other) => filter.Contains(other);
        public bool IsExchangeMatch(IInstrument instrument) => filter.IsExchangeMatch(instrument);
        public bool IsExactMatch(IInstrument instrument) => filter.IsExactMatch(instrument);
        public bool IsMatch(IInstrument instrument) => filter.IsMatch(instrument);
        public string ToInstrumentTypesString(bool unknownAsAll = false) => filter.ToInstrumentTypesString(unknownAsAll);
        public IInstrumentsFilter Clone() => new RithmicInstrumentFilter();
        object System.ICloneable.Clone() => Clone();
    }
}
