using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Allows to specify which instruments to return, depending on a custom set of conditions. See remarks for 
    /// details. This class is not thread safe, but it is cloneable.
    /// </summary>
    /// <remarks>
    /// <para>Currently class supports filtering by market or non-market instrument and instrument types (<see cref="InstrumentTypes"/>).</para>
    /// <para>Constructed instance contains all zeroes (false) in it's properties. Zero value implies auto-determination.
    /// Internally, class only calculates results (via <see cref="IsMatch"/>) when it's needed (ie. "lazily"). So, except
    /// from checking for <c>null</c> (internally null is being replaced with zero), there is no input checks for individual
    /// properties.</para>
    /// </remarks>
    public sealed class InstrumentsFilter : IInstrumentsFilter, ICloneable<IInstrumentsFilter>, ICloneable
    {
        /// <summary>
        /// Readonly, so the set object is never replaced for the life of the filter.
        /// </summary>
        private readonly HashSet<Exchanges> exchanges = new HashSet<Exchanges>();
        /// <summary>
        /// Zero means every type matches, as the InstrumentTypes summary states.
        /// </summary>
        private InstrumentTypes instrumentTypes;
        private bool hasLayer;
        private bool? isMarketsOnly;

        /// <summary>
        /// The matching instrument types. If <see cref="InstrumentTypes.All"/> or <c>0</c> all would be matched; you
        /// could also combine types during setting if needed.
        /// </summary>
        public InstrumentTypes InstrumentTypes
        {
            get { return this.instrumentTypes; }
            set { this.instrumentTypes = value; }
        }

        /// <summary>
        /// Use the flag to filter by market instruments only. If <c>true</c>, returns market
        /// instruments with additional checks down the road; if <c>false</c>, returns all
        /// instruments, if <c>null</c> (default), behaviour depends on <see cref="InstrumentTypes"/>:
        /// if the value is <see cref="InstrumentTypes.Future"/> or <see cref="InstrumentTypes.ForexNormalLot"/>
        /// then returned are non-market instruments, otherwise - markets. But that's not an exact rule,
        /// because the flag can be overriden via plugin.
        /// </summary>
        public bool IsMarketsOnly
        {
            get { return this.isMarketsOnly ?? this.instrumentTypes != InstrumentTypes.Future; }
            set { this.isMarketsOnly = value; this.hasLayer = true; }
        }

        /// <summary>
        /// If <c>null</c> then the rule is calculated dynamically: if <see cref="InstrumentTypes"/>
        /// contains Forex then the rule would be ValbeZa, otherwise - ASR.
        /// The <see cref="Exchanges"/> can be filtered irrespective from market/non-market filter.
        /// But for ASR market is virtual exchnage - it not exists (alone), instruments exist on this
        /// virtual exchange, but has their original exchanges. Instruments are changed to ASR exchange
        /// via <code>GetListMarkets</code>.
        /// </summary>
        public IEnumerable<Exchanges> Exchanges
        {
            get
            {
                return this.exchanges;
            }
            set
            {
                this.exchanges.Clear();
                if (value != null)
                    this.exchanges.UnionWith(value);
                this.hasLayer = true;
            }
        }

        public bool IsAllExchanges
        {
            get { return this.exchanges.Count == 0; }
        }

        /// <summary>
        /// Initializes an instance.
        /// </summary>
        public InstrumentsFilter()
        { }

        /// <summary>
        /// Initializes an instance.
        /// </summary>
        public InstrumentsFilter(InstrumentTypes types)
            : this()
        {
            this.instrumentTypes = types;
        }

        /// <summary>
        /// Zero and <see cref="InstrumentTypes.Unknown"/> both mean all types; the form kept is zero.
        /// </summary>
        public void Normalize()
        {
            if (this.instrumentTypes == InstrumentTypes.Unknown)
                this.instrumentTypes = InstrumentTypes.None;
        }

        private static bool IsAllTypes(InstrumentTypes types)
        {
            return types == InstrumentTypes.None || types == InstrumentTypes.Unknown;
        }

        /// <summary>
        /// Calculates intersection between this and other filter.
        /// </summary>
        public IInstrumentsFilter IntersectWith(IInstrumentsFilter other)
        {
            if (other == null)
                return Clone();

            var result = new InstrumentsFilter(IsAllTypes(this.instrumentTypes) ? other.InstrumentTypes
                : IsAllTypes(other.InstrumentTypes) ? this.instrumentTypes : this.instrumentTypes.Intersect(other.InstrumentTypes));
            if (!IsAllExchanges || !other.IsAllExchanges)
                result.Exchanges = IsAllExchanges ? other.Exchanges
                    : other.IsAllExchanges ? this.exchanges : this.exchanges.Intersect(other.Exchanges);
            return result;
        }

        /// <summary>
        /// Determines whether this instance intersects with the specified.
        /// </summary>
        public bool Intersects(IInstrumentsFilter other)
        {
            return other != null
                   && (IsAllTypes(this.instrumentTypes) || IsAllTypes(other.InstrumentTypes) || this.instrumentTypes.Intersect(other.InstrumentTypes) != 0)
                   && (IsAllExchanges || other.IsAllExchanges || other.Exchanges.Any(this.exchanges.Contains));
        }

        /// <summary>
        /// Determines whether this instance contains the other filter; that is
        /// returns <c>true</c> if this instance contains all instrument types
        /// and matches all specific exchanges of the other partner.
        /// </summary>
        /// <param name="other">The instance to check for regarding the containment.</param>
        public bool Contains(IInstrumentsFilter other)
        {
            return other != null
                   && (IsAllTypes(this.instrumentTypes) || !IsAllTypes(other.InstrumentTypes) && this.instrumentTypes.Contains(other.InstrumentTypes))
                   && (IsAllExchanges || !other.IsAllExchanges && other.Exchanges.All(this.exchanges.Contains));
        }

        /// <summary>
        /// Simply checks if exchange of the instrument is a match. 
        /// </summary>
        public bool IsExchangeMatch(IInstrument instrument)
        {
            return instrument != null && (IsAllExchanges || this.exchanges.Contains(instrument.Exchange));
        }

        /// <summary>
        /// Exact matching instrument property by property.
        /// </summary>
        public bool IsExactMatch(IInstrument instrument)
        {
            return instrument != null && this.instrumentTypes.Contains(instrument.InstrumentType) && IsExchangeMatch(instrument);
        }

        /// <summary>
        /// Determines whether the specified instrument matches the conditions.
        /// </summary>
        public bool IsMatch(IInstrument instrument)
        {
            return instrument != null
                   && (IsAllTypes(this.instrumentTypes) || this.instrumentTypes.Contains(instrument.InstrumentType))
                   && IsExchangeMatch(instrument);
        }

        public string ToInstrumentTypesString(bool unknownAsAll = false)
        {
            return this.instrumentTypes.ToStringEx(unknownAsAll);
        }

        /// <summary>
        /// Makes a copy of this instance, which is detached from this newly created one.
        /// </summary>
        public IInstrumentsFilter Clone()
        {
            var clone = new InstrumentsFilter(this.instrumentTypes) { isMarketsOnly = this.isMarketsOnly, hasLayer = this.hasLayer };
            clone.exchanges.UnionWith(this.exchanges);
            return clone;
        }

        /// <summary>
        /// Explicit implementation, so non-generic ICloneable callers reach it only through the
        /// interface.
        /// </summary>
        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
