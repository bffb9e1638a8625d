/*
 * Filters instruments by a set of instrument types and exchanges, and can compare, intersect and
 * clone filters and test single instruments against itself.
 */
using System;
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Instruments filter.
    /// </summary>
    public interface IInstrumentsFilter : ICloneable<IInstrumentsFilter>
    {
        InstrumentTypes InstrumentTypes { get; }

        IEnumerable<Exchanges> Exchanges { get; }

        bool IsMarketsOnly { get; }

        bool IsAllExchanges { get; }

        void Normalize();

        /// <summary>
        /// Intersects only reports whether two filters overlap, while IntersectWith returns the
        /// overlapping filter itself.
        /// </summary>
        bool Intersects(IInstrumentsFilter other);

        IInstrumentsFilter IntersectWith(IInstrumentsFilter other);

        bool Contains(IInstrumentsFilter other);
        
        bool IsExchangeMatch(IInstrument instrument);

        bool IsExactMatch(IInstrument instrument);

        bool IsMatch(IInstrument instrument);

        /// <summary>
        /// unknownAsAll defaults to false, so callers may leave it out.
        /// </summary>
        string ToInstrumentTypesString(bool unknownAsAll = false);
    }
}
