using System;
using System.Collections.Generic;
using System.Linq;


namespace ValbeZa.Plugins.Utils
{
    /// <summary>
    /// OrderedDictionary<TKey, TValue> is a dictionary with the additional capability of keeping track of the insertion order 
    /// </summary>
    /// <typeparam name="TKey">The type of the keys</typeparam>
    /// <typeparam name="TValue">The type of the values</typeparam>
    public class OrderedDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        //Entry objects are the nodes into the double ended list
        private class Entry
        {
            /// <summary>
            /// Prev and Next link the entries in insertion order. Head and Tail are the two ends,
            /// and Dict gives direct access to an entry by key.
            /// </summary>
            public Entry Prev;
            public Entry Next;
            /// <summary>
            /// Readonly because Dict is keyed by this value; an entry keeps its key for as long as
            /// it exists.
            /// </summary>
            public readonly TKey Key;
            /// <summary>
            /// Mutable, so a value can be overwritten in place without changing the entry's
            /// position in the order.
            /// </summary>
            public TValue Value;

            public Entry (TKey key, TValue value)
            {
                Key = key;
                Value = value;
            }

            public KeyValuePair<TKey, TValue> ToKeyValuePair ()
            {
                return new KeyValuePair<TKey, TValue>(Key, Value);
            }

        }

        /// <summary>
        /// Head is where iteration starts; when it is null the dictionary is empty and Keys, Values
        /// and GetEnumerator yield nothing.
        /// </summary>
        private Entry Head;
        private Entry Tail;

        /// <summary>
        /// maps keys to dictionary entry (nodes) objects which hold the key and next and previous entry
        /// </summary>
        private readonly Dictionary<TKey, Entry> Dict;

        public OrderedDictionary()
        {
            //_Head and _Tail are left referencing null
            //they are managed by Add,Remove and Clear

            //Map for the keys
            Dict = new Dictionary<TKey, Entry>();
        }

        public OrderedDictionary(int capacity)
        {
            Dict = new Dictionary<TKey, Entry>(capacity);
        }

        public OrderedDictionary(IDictionary<TKey, TValue> collection)
        {
            Dict = new Dictionary<TKey, Entry>();
            foreach (var pair in collection)
                Add(pair.Key, pair.Value);
        }

        #region IDictionary implementation

        /// <summary>Adds key value pair at the end of the order.</summary>
        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        /// <summary>Adds key value pair at the end of the order.</summary>
        public void Add(TKey key, TValue value)
        {
            var entry = new Entry(key, value);
            Dict.Add(key, entry);
            entry.Prev = Tail;
            if (Tail != null)
                Tail.Next = entry;
            else
                Head = entry;
            Tail = entry;
        }

        /// <summary>Returns the value matching this key, or null</summary>
        public TValue Get(TKey key)
        {
            Entry entry;
            return Dict.TryGetValue(key, out entry) ? entry.Value : default(TValue);
        }

        /// <summary>returns false if no matching key object exists</summary>
        /// <returns>The value.</returns>
        /// <remarks>
        /// outputs value
        /// http://msdn.microsoft.com/en-us/library/bb549394.aspx
        /// </remarks>
        public bool TryGetValue(TKey key, out TValue value)
        {
            Entry entry;
            var found = Dict.TryGetValue(key, out entry);
            value = found ? entry.Value : default(TValue);
            return found;
        }

        /// <summary> Returns or sets the matching value for this key </summary>
        /// <remarks>Does not change order if overwriting, appends to end of order if previous value didn't exist.</remarks>
        public TValue this[TKey key]
        {
            get { return Dict[key].Value; }
            set
            {
                Entry entry;
                if (Dict.TryGetValue(key, out entry))
                    entry.Value = value;
                else
                    Add(key, value);
            }
        }

        /// <returns>True if the collection contains a matching key.</returns>
        public bool ContainsKey(TKey key)
        {
            return Dict.ContainsKey(key);
        }

        /// <summary>
        /// The explicit interface members are kept apart from the lazy public Keys and Values,
        /// which are plain IEnumerable and not collections.
        /// </summary>
        ICollection<TKey> IDictionary<TKey, TValue>.Keys
        {
            get { return Keys.ToList(); }
        }

        /// <summary>Iterating through the KeyCollection provides keys in order.</summary>
        public IEnumerable<TKey> Keys
        {
            get
            {
                // This runs lazily because of yield: nothing is read until enumeration starts, and
                // each step follows the live Next link, so changes made during enumeration affect
                // what follows.
                var p = Head;
                while (p != null)
                {
                    yield return p.Key;
                    p = p.Next;
                }
            }
        }

        ICollection<TValue> IDictionary<TKey, TValue>.Values
        {
            get { return Values.ToList(); }
        }

        /// <summary>Iterate through the ValueCollection to get values in order.</summary>
        public IEnumerable<TValue> Values
        {
            get
            {
                // Walks from Head like Keys, so values come back in the same insertion order as
                // their keys.
                var p = Head;
                while (p != null)
                {
                    yield return p.Value;
                    p = p.Next;
                }
            }
        }

        /// <summary>Returns a non-removed copy of the first key value pair.</summary>
        /// <exception cref="System.InvalidOperationException">If the collection is empty.</exception>
        public KeyValuePair<TKey, TValue> Peek()
        {
            if (Head == null)
                throw new InvalidOperationException("The collection is empty.");
            return Head.ToKeyValuePair();
        }
        
        /// <summary>Returns a non-removed copy of the last key value pair.</summary>
        /// <exception cref="System.InvalidOperationException">If the collection is empty.</exception>
        public KeyValuePair<TKey, TValue> PeekLast()
        {
            if (Tail == null)
                throw new InvalidOperationException("The collection is empty.");
            return Tail.ToKeyValuePair();
        }

        /// <summary>Removes the first item in the list. Use this method like Queue's Dequeue method.</summary>
        /// <exception cref="System.InvalidOperationException">If the collection is empty.</exception>
        public void Remove()
        {
            if (Head == null)
                throw new InvalidOperationException("The collection is empty.");
            Remove(Head.Key);
        }

        /// <summary>Remove the entry with the specified key. Return false if not found.</summary>
        public bool Remove(TKey key)
        {
            Entry entry;
            if (!Dict.TryGetValue(key, out entry))
                return false;
            Dict.Remove(key);
            if (entry.Prev != null) entry.Prev.Next = entry.Next; else Head = entry.Next;
            if (entry.Next != null) entry.Next.Prev = entry.Prev; else Tail = entry.Prev;
            return true;
        }

        /// <summary>Removes all keys and values</summary>
        public void Clear()
        {
            Dict.Clear();
            Head = Tail = null;
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
        {
            Entry entry;
            return Dict.TryGetValue(item.Key, out entry) && EqualityComparer<TValue>.Default.Equals(entry.Value, item.Value);
        }

        void ICollection<KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            foreach (var pair in this)
                array[arrayIndex++] = pair;
        }

        /// <summary>
        /// Explicit implementation, so callers holding an OrderedDictionary reference see
        /// Remove(TKey) and Remove() rather than removal by pair.
        /// </summary>
        bool ICollection<KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item) { return ((ICollection<KeyValuePair<TKey, TValue>>)this).Contains(item) && Remove(item.Key); }

        /// <summary>Returns the number of entries added to this collection.</summary>
        public int Count
        {
            get { return Dict.Count; }
        }

        bool ICollection<KeyValuePair<TKey, TValue>>.IsReadOnly
        {
            get { return default(bool); }
        }

        #endregion IDictionary implementation

        #region IEnumerator implementation

        /// <summary>Fulfills System.Collections.Generic.IEnumerable&lt;out T&gt; providing a new copy of an enumerator.</summary>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            // Each pair is built from the entry at the moment it is yielded, so a value
            // overwritten before the walk reaches it is seen with its new value.
            var p = Head;
            while (p != null)
            {
                yield return p.ToKeyValuePair();
                p = p.Next;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion IEnumerator implementation
    }
}
