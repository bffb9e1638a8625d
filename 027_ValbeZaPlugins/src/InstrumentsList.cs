using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Plugins
{
   
    /// <summary>
    /// Keeps insertion order in a list and uniqueness in a hash set. Every mutator has to update
    /// both, or Contains and Count stop agreeing.
    /// </summary>
    public class InstrumentsList : IInstrumentsList, IList<Instrument>
    {
        /// <summary>
        /// Holds the order used by the indexer, IndexOf and CopyTo. Enumeration does not use this
        /// order.
        /// </summary>
        readonly List<Instrument> instruments = new List<Instrument>();
        /// <summary>
        /// Gives constant-time membership checks and backs Equals and GetHashCode.
        /// </summary>
        readonly HashSet<Instrument> instrumentSet = new HashSet<Instrument>();

        /// <summary>
        /// This member is currently not used.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The name of the list.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// True if this list is static.
        /// This member is currently not used.
        /// </summary>
        public bool IsStatic { get; set; }

        /// <summary>
        /// True if this list is marked as a favorite.
        /// This member is currently not used.
        /// </summary>
        public bool IsFavorite { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public EnumInstrumentsListType InstrumentsListType => IsFavorite ? EnumInstrumentsListType.Favorite : IsStatic ? EnumInstrumentsListType.Static : EnumInstrumentsListType.Dynamic;

        /// <summary>
        /// The name of this list's category set by the user. The category name
        /// is used to organize lists within the Lists user interface. It has no
        /// further meaning other than that.
        /// This member is currently not used.
        /// </summary>
        public string CategoryName { get; set; }

        public InstrumentsList()
        {
        }

        public InstrumentsList(IEnumerable<IInstrument> instruments)
        {
            // The cast throws InvalidCastException if any element is not an Instrument. Duplicates
            // in the input keep only their first occurrence, so Count matches the set size.
            this.instruments.AddRange(instruments.Cast<Instrument>().Distinct());
            this.instrumentSet.UnionWith(this.instruments);
        }

        public InstrumentsList(String name)
        {
            Name = name;
        }

        public InstrumentsList(String name, IEnumerable<IInstrument> instruments)
        {
            Name = name;
            this.instruments.AddRange(instruments.Cast<Instrument>().Distinct());
            this.instrumentSet.UnionWith(this.instruments);
        }

        /// <summary>
        /// Compares for equality. Two lists are equal if they contain the same instruments.
        /// </summary>
        public override bool Equals(Object obj)
        {
            var other = obj as InstrumentsList;
            // Equality ignores order and Name, so lists with the same instruments in any order are
            // equal.
            return other != null && instrumentSet.SetEquals(other);
        }

        /// <summary>
        /// Computes the hash code from the instruments in this list, independent of their order.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            // XOR over the set is independent of order, which matches Equals. An empty list hashes
            // to 0.
            foreach (var instrument in instrumentSet)
                hashCode ^= instrument.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            return String.Format("{0} ({1})", Name, Count);
        }

        // (IEnumerable<Instrument> members)

        #region IInstrumentsList Members

        /// <summary>
        /// Returns an enumerator for the instruments in this list. The enumerator
        /// is sorted using the root symbol, expiration, and strike.
        ///
        /// This allows for deterministic results when iterating over the enumerator, especially
        /// important when building link lists from an instrument list.
        /// </summary>
        public IEnumerator<Instrument> GetEnumerator()
        {
            // Sorts a snapshot, so the list can be modified while enumerating without invalidating
            // the enumerator. Each call costs a copy and a sort.
            var instrumentsCopy = instruments.ToArray();

            Array.Sort(instrumentsCopy, (first, second) => string.Compare(first.Symbol, second.Symbol, StringComparison.Ordinal));
            return ((IEnumerable<Instrument>)instrumentsCopy).GetEnumerator();

        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        // (non-IEnumerable<Instrument> members)

        #region IInstrumentsList Members

        /// <summary>
        /// Adds an instrument to this list. If the instrument is already in the
        /// list, it is moved to the end of the list.
        /// </summary>
        public void Add(Instrument instrument)
        {
                // A duplicate is removed from its old position and appended, so Count stays
                // unchanged.
                if (instrumentSet.Contains(instrument))
                    instruments.Remove(instrument);

                instrumentSet.Add(instrument);
                instruments.Add(instrument);
            
        }

        /// <summary>
        /// Removes all instruments from this list.
        /// </summary>
        public void Clear()
        {
                instruments.Clear();
                instrumentSet.Clear();
            
        }

        /// <summary>
        /// Returns a value indicating whether this list contains an instrument.
        /// </summary>
        public bool Contains(Instrument instrument)
        {
            return instrumentSet.Contains(instrument);
        }

        /// <summary>
        /// Copies the instruments in this list to an array.
        /// </summary>
        public void CopyTo(Instrument[] array, Int32 arrayIndex)
        {
                instruments.CopyTo(array, arrayIndex);
            
        }

        /// <summary>
        /// Removes the specified instrument from this list.
        /// </summary>
        /// <returns>
        /// True if the instrument was successfully removed; otherwise false.
        /// </returns>
        public bool Remove(Instrument instrument)
        {
                // The list removal decides the result, and the set is only touched on success so
                // the two stay in step.
                var retVal = instruments.Remove(instrument);

                if (retVal)
                {
                    instrumentSet.Remove(instrument);
                }

                return retVal;
            
        }

        /// <summary>
        /// Gets the number of instruments in this list.
        /// </summary>
        public int Count
        {
            get { return instruments.Count; }
        }

        /// <summary>
        /// Returns false indicating the list is not read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        #endregion

        #region IList<Instrument> Members

        /// <summary>
        /// Returns the 0-based index of an instrument.
        /// </summary>
        public int IndexOf(Instrument instrument)
        {
            return instruments.IndexOf(instrument);
        }

        /// <summary>
        /// Inserts an instrument at a specified index.
        /// </summary>
        public void Insert(Int32 index, Instrument instrument)
        {
            // A duplicate insert is silently ignored and does not move the existing instrument,
            // unlike Add.
            if (Contains(instrument))
                return;

            instrumentSet.Add(instrument);
            instruments.Insert(index, instrument);
            
        }

        /// <summary>
        /// Removes an instrument at the specified index.
        /// </summary>
        public void RemoveAt(Int32 index)
        {
            // The instrument is read before removal, because after RemoveAt the index refers to a
            // different item.
            var instrument = this[index];
            instruments.RemoveAt(index);
            instrumentSet.Remove(instrument);
        }

        /// <summary>
        /// Gets or sets an instrument at a specified index.
        /// </summary>
        public Instrument this[int index]
        {
            get { return instruments[index]; }
            set
            {
                // If the new value already exists at another index, the assignment is ignored,
                // like a duplicate Insert.
                var existing = instruments.IndexOf(value);
                if (existing >= 0 && existing != index)
                    return;
                instrumentSet.Remove(instruments[index]);
                instruments[index] = value;
                instrumentSet.Add(value);
            }
        }

        #endregion

        /// <summary>
        /// Removes unused capacity from this list.
        /// </summary>
        public void TrimExcess()
        {
            instruments.TrimExcess();
        }
    }
}
