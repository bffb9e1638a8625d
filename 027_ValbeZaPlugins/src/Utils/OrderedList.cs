using System.Collections;
using System.Collections.Generic;

namespace ValbeZa.Plugins.Utils
{
    /// <summary>
    /// A list that keeps its items in the order of its comparer.
    /// </summary>
    public class OrderedList<T> : IEnumerable<T>
    {
        private readonly List<T> _items = new List<T>();
        private readonly IComparer<T> _comparer;

        public OrderedList(IComparer<T> comparer = null)
        {
            _comparer = comparer ?? Comparer<T>.Default;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public void Add(T item)
        {
            var index = _items.BinarySearch(item, _comparer);
            _items.Insert(index < 0 ? ~index : index, item);
        }

        public bool Remove(T item)
        {
            var index = _items.BinarySearch(item, _comparer);
            if (index < 0)
                return false;

            _items.RemoveAt(index);
            return true;
        }

        public bool Contains(T item)
        {
            return _items.BinarySearch(item, _comparer) >= 0;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
