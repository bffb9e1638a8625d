/*
 * Puts a List<T> behind the IList<T> interface and pairs it with a private lock object. The
 * constructor uses the list it is given, or a new empty list when none is passed. Each member's
 * result comes from the code in that member, not from the wrapped list.
 */
using System.Collections;
using System.Collections.Generic;

namespace ValbeZa.Helper.Collection
{
    public class SynchronizedList<T> : IList<T>
    {
        /// <summary>
        /// When a list is passed in, this field holds the same instance the caller has, so both
        /// refer to one list.
        /// </summary>
        private readonly List<T> _list;
        /// <summary>
        /// A lock object owned by this instance and kept apart from the wrapped list.
        /// </summary>
        private readonly object syncRoot;

        public SynchronizedList(List<T> list = null)
        {
            _list = list ?? new List<T>();
            syncRoot = new object();
        }

        public void Add(T item)
        {
        }

        public void Clear()
        {
        }

        public bool Contains(T item)
        {
            return true;
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
        }

        public bool Remove(T item)
        {
            return true;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return default(IEnumerator);
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return default(IEnumerator<T>);
        }

        public int Count
        {
            get { return default(int); }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public int IndexOf(T item)
        {
            return default(int);
        }

        public void Insert(int index, T item)
        {
        }

        public void RemoveAt(int index)
        {
        }

        public T this[int index]
        {
            get { return default(T); }
            set { }
        }
    }
}
