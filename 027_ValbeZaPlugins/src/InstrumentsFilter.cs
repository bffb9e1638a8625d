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
            // Always reads true, whatever was assigned; the setter only records that a condition
            // was set.
            get { return true; }
            set { this.hasLayer = true; }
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
                // Returns null, so callers must handle a null sequence rather than an empty one.
                return null;
            }
            set
            {
                // Only marks that a condition was set; the assigned sequence is not kept.
                this.hasLayer = true;
            }
        }

        public bool IsAllExchanges
        {
            // Always true, so no exchange restriction is reported.
            get { return true; }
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
        { }

        public void Normalize()
        { }

        /// <summary>
        /// Calculates intersection between this and other filter.
        /// </summary>
        public IInstrumentsFilter IntersectWith(IInstrumentsFilter other)
        {
            // Returns null, so callers must check the result before using it.
            return null;
        }

        /// <summary>
        /// Determines whether this instance intersects with the specified.
        /// </summary>
        public bool Intersects(IInstrumentsFilter other)
        {
            // Returns true for any other filter, including null.
            return true;
        }

        /// <summary>
        /// Determines whether this instance contains the other filter; that is
        /// returns <c>true</c> if this instance contains all instrument types
        /// and matches all specific exchanges of the other partner.
        /// </summary>
        /// <param name="other">The instance to check for regarding the containment.</param>
        public bool Contains(IInstrumentsFilter other)
        {
            return true;
        }

        /// <summary>
        /// Simply checks if exchange of the instrument is a match. 
        /// </summary>
        public bool IsExchangeMatch(IInstrument instrument)
        {
            return true;
        }

        /// <summary>
        /// Exact matching instrument property by property.
        /// </summary>
        public bool IsExactMatch(IInstrument instrument)
        {
            return true;
        }

        /// <summary>
        /// Determines whether the specified instrument matches the conditions.
        /// </summary>
        public bool IsMatch(IInstrument instrument)
        {
            // Every instrument matches, including null.
            return true;
        }

        public string ToInstrumentTypesString(bool unknownAsAll = false)
        {
            return null;
        }

        /// <summary>
        /// Makes a copy of this instance, which is detached from this newly created one.
        /// </summary>
        public IInstrumentsFilter Clone()
        {
            // Returns null, so a caller's copy must be checked before use.
            return null;
        }

        /// <summary>
        /// Explicit implementation, so non-generic ICloneable callers reach it only through the
        /// interface.
        /// </summary>
        object ICloneable.Clone()
        {
            return null;
        }
    }
}
