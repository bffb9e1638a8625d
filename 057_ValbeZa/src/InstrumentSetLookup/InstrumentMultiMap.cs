using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace InstrumentSetLookup
{
    /// <summary>The instruments of each key (a feed's symbol); one symbol can stand for several instruments.</summary>
    internal sealed class InstrumentMultiMap<TKey>
    {
        private readonly Dictionary<TKey, HashSet<IInstrument>> items = new Dictionary<TKey, HashSet<IInstrument>>();

        /// <summary>True when the key is new.</summary>
        public bool Add(TKey key, IInstrument instrument)
        {
            lock (items)
            {
                HashSet<IInstrument> set;
                var added = !items.TryGetValue(key, out set);
                if (added)
                    items[key] = set = new HashSet<IInstrument>();
                set.Add(instrument);
                return added;
            }
        }

        /// <summary>True when the key has no instruments left.</summary>
        public bool Remove(TKey key, IInstrument instrument)
        {
            lock (items)
            {
                HashSet<IInstrument> set;
                if (!items.TryGetValue(key, out set))
                    return false;
                set.Remove(instrument);
                return set.Count == 0 && items.Remove(key);
            }
        }

        public TKey[] Keys
        {
            get
            {
                lock (items)
                    return items.Keys.ToArray();
            }
        }

        public IInstrument[] Get(TKey key)
        {
            lock (items)
            {
                HashSet<IInstrument> set;
                return items.TryGetValue(key, out set) ? set.ToArray() : new IInstrument[0];
            }
        }
    }
}
