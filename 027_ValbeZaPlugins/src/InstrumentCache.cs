/*
 * Lets a set of instruments, each with its cached properties, be written to and read from XML.
 * InstrumentsCache keeps a dictionary keyed by InstrumentState, and because XmlSerializer cannot
 * handle a dictionary, it goes through a list of InstrumentCache pairs. Reading XmlList builds
 * that list from the dictionary. Setting or filling the list leaves records in m_XmlList, and the
 * next read of CachePerInstrument folds them into the dictionary and drops the list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    [System.Serializable]
    public class InstrumentCache
    {
        InstrumentState m_State;
        CachedProperties m_CachedProperties;

        [XmlElement]
        public InstrumentState State
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_State; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_State = value; }
        }

        [XmlElement]
        public CachedProperties CachedProperties
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CachedProperties; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CachedProperties = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstrumentCache() {}
    }

    [System.Serializable]
    public class InstrumentsCache
    {
        [XmlIgnore]
        Dictionary<InstrumentState, CachedProperties> m_CachePerInstrument;

        List<InstrumentCache> m_XmlList;

        [XmlElement]
        public List<InstrumentCache> XmlList
        {
            // XmlSerializer writes the records this returns, and on reading adds the records it reads to the
            // same list; CachePerInstrument takes them over on its next read.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var cache = CachePerInstrument;
                m_XmlList = new List<InstrumentCache>();
                foreach (var pair in cache)
                    m_XmlList.Add(new InstrumentCache { State = pair.Key, CachedProperties = pair.Value });
                return m_XmlList;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_XmlList = value; }
        }

        [XmlIgnore]
        public Dictionary<InstrumentState, CachedProperties> CachePerInstrument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (m_CachePerInstrument == null)
                    m_CachePerInstrument = new Dictionary<InstrumentState, CachedProperties>();
                if (m_XmlList != null)
                {
                    // Null states are dropped and keys already present win, so if the XML holds
                    // the same state twice, only the first is kept. Example: with dictionary
                    // {A:p1}, a read of XmlList returns [A:p1] and the reader appends B:p2; the
                    // next read skips A and adds B, giving {A:p1, B:p2}.
                    foreach (var item in m_XmlList)
                        if (item.State != null && !m_CachePerInstrument.ContainsKey(item.State))
                            m_CachePerInstrument.Add(item.State, item.CachedProperties);
                    // Clearing the list makes the merge run once for each batch of records.
                    m_XmlList = null;
                }
                return m_CachePerInstrument;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CachePerInstrument = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstrumentsCache() {}

        /// <summary>
        /// A cache that holds the given instruments, each with empty cached properties.
        /// </summary>
        public InstrumentsCache(IEnumerable<IInstrument> instruments)
        {
            // The indexer overwrites, so when two instruments give equal states, the later
            // instrument's entry replaces the earlier one. A null instruments sequence throws in
            // the foreach.
            foreach (var instrument in instruments)
                CachePerInstrument[InstrumentState.GetState(null, instrument)] = new CachedProperties();
        }
    }
}
