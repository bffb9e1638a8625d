using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Plugins.Utils
{
    /// <summary>
    ///     A priority queue based on a heap that should use IComparer or Comparison if any provided
    /// </summary>
    /// <typeparam name="T">type of the queue items</typeparam>
    public class Heap<T> : ICollection<T>
    {
        /// <summary>
        /// Backing list for the heap; the Parent, LeftChild and RightChild helpers are meant to be
        /// the only way positions in it are computed.
        /// </summary>
        private readonly List<T> _heap;

        /// <summary>
        /// Decides priority for every comparison in the heap; the Comparison-based constructors
        /// feed it through CustomComparer.
        /// </summary>
        private readonly IComparer<T> _comparer;

        /// <summary>
        ///     Creates an empty heap which will use the ComparableComparer in order to prioritize its elements
        /// </summary>
        public Heap()
        {
        }

        /// <summary>
        ///     Creates an empty heap which will use the specified IComparer in order to prioritize its elements
        /// </summary>
        /// <param name="comparer">An IComparer which compares the elements in the heap and determines their priority</param>
        public Heap(IComparer<T> comparer)
        {
        }

        /// <summary>
        ///     Creates an empty heap which will use the specified Comparison in order to prioritize its elements
        /// </summary>
        /// <param name="comparison">A Comparison which compares the elements in the heap and determines their priority</param>
        public Heap(Comparison<T> comparison)
        {
        }

        /// <summary>
        ///     Creates an empty heap with a specified capacity which will use the ComparableComparer in order to
        ///     prioritize its elements
        /// </summary>
        /// <param name="capacity">The initial capacity to allocate</param>
        public Heap(int capacity)
        {
        }

        /// <summary>
        ///     Creates an empty heap with a specified capacity and Comparison
        /// </summary>
        /// <param name="capacity">The initial capacity to allocate</param>
        /// <param name="comparison">A Comparison which compares the elements in the heap and determines their priority</param>
        public Heap(int capacity, Comparison<T> comparison)
        {
        }

        /// <summary>
        ///     Creates an empty heap with a specified capacity and IComparer
        /// </summary>
        /// <param name="capacity">The initial capacity to allocate</param>
        /// <param name="comparer">
        ///     An IComparer which compares the elements in the heap and determines their priority. Pass null here
        ///     to use the ComparableComparer
        /// </param>
        public Heap(int capacity, IComparer<T> comparer)
        {
        }

        /// <summary>
        ///     Creates a heap which will use the ComparableComparer in order to prioritize its elements
        /// </summary>
        /// <param name="collection">The initial collection of elements in the heap</param>
        public Heap(IEnumerable<T> collection)
        {
        }

        /// <summary>
        ///     Creates a heap which will use the specified Comparison in order to prioritize its elements
        /// </summary>
        /// <param name="collection">The initial collection of elements in the heap</param>
        /// <param name="comparison">A Comparison which compares the elements in the heap and determines their priority</param>
        public Heap(IEnumerable<T> collection, Comparison<T> comparison)
        {
        }

        /// <summary>
        ///     Creates a heap which will use the specified IComparer in order to prioritize its elements
        /// </summary>
        /// <param name="collection">The initial collection of elements in the heap</param>
        /// <param name="comparer">
        ///     An IComparer which compares the elements in the heap and determines their priority. Pass null here
        ///     to use the ComparableComparer
        /// </param>
        public Heap(IEnumerable<T> collection, IComparer<T> comparer)
        {
        }

        #region IEnumerable<T> implementation

        /// <summary>
        ///     Gets the IEnumerator on the heap that
        ///     iterates through the items in priority order
        /// </summary>
        /// <returns>
        ///     An IEnumerator that iterates
        ///     through the sorted collection
        /// </returns>
        public IEnumerator<T> GetEnumerator()
        {
            return default(IEnumerator<T>);
        }

        #endregion IEnumerable<T> implementation

        #region IEnumerable implementation

        /// <summary>
        /// The non-generic enumerator exists for IEnumerable and is kept apart from the typed
        /// GetEnumerator above.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return default(System.Collections.IEnumerator);
        }

        #endregion IEnumerable implementation

        #region ICollection<T> implementation

        /// <summary>
        ///     Adds items to the heap
        /// </summary>
        /// <param name="item">the item to add to the heap</param>
        public void Add(T item)
        {
        }

        /// <summary>
        ///     Clears the heap
        /// </summary>
        public void Clear()
        {
        }

        /// <summary>
        ///     Checks for the existence of the specified item in the heap
        /// </summary>
        /// <param name="item">the item for existence test</param>
        /// <returns>bool telling whether a heap contains the specified item</returns>
        /// <remarks>Complexity - O(n)</remarks>
        public bool Contains(T item)
        {
            return default(bool);
        }

        /// <summary>
        ///     Copies all the items in the heap to the array starting at the specified index
        /// </summary>
        /// <param name="array">The destination array</param>
        /// <param name="arrayIndex">The initial array index for copying to start</param>
        public void CopyTo(T[] array, int arrayIndex)
        {
        }

        /// <summary>
        /// Implemented explicitly, so callers holding a Heap reference do not see a general Remove
        /// next to ExtractMax.
        /// </summary>
        bool ICollection<T>.Remove(T item)
        {
            return default(bool);
        }

        /// <inheritdoc />
        public int Count
        {
            get { return default(int); }
        }

        /// <summary>
        /// Implemented explicitly, so it is reachable only through an ICollection&lt;T&gt;
        /// reference and not through the Heap type.
        /// </summary>
        bool ICollection<T>.IsReadOnly
        {
            get { return default(bool); }
        }

        #endregion ICollection<T> implementation

        /// <summary>
        ///     Gets the IComparer which is used in the heap to compare items
        /// </summary>
        public IComparer<T> Comparer
        {
            get { return default(IComparer<T>); }
        }

        /// <summary>
        ///     Gets (without extraction) maximum in the heap
        /// </summary>
        public T Maximum
        {
            get { return default(T); }
        }

        /// <summary>
        ///     Extracts the maximum from the heap
        /// </summary>
        /// <returns>The element with maximum priority</returns>
        public T ExtractMax()
        {
            return default(T);
        }

        /// <summary>
        ///     Moves up the element with the specified index to the appropriate place in the
        ///     heap so that the order constraints are satisfied
        /// </summary>
        /// <param name="index">The index of the element which is to be moved up the heap</param>
        private void MoveUp(int index)
        {
        }

        /// <summary>
        ///     Heapifies the entire collection
        /// </summary>
        private void Heapify()
        {
        }

        /// <summary>
        ///     Swaps two elements in the internal heap
        /// </summary>
        /// <param name="firstIndex">The first element index</param>
        /// <param name="secondIndex">The second element index</param>
        private void Swap(int firstIndex, int secondIndex)
        {
        }

        /// <summary>
        ///     Tests if the first element in the internal heap is less than the second one
        /// </summary>
        /// <param name="firstIndex">The first element index</param>
        /// <param name="secondIndex">The second element index</param>
        /// <returns>True if the element at the first index is less than the element at the second index</returns>
        private bool LessThan(int firstIndex, int secondIndex)
        {
            return default(bool);
        }

        /// <summary>
        ///     Tests if the element in the building queue with the specified first index has
        ///     a lower priority than the one with the second index
        /// </summary>
        /// <param name="firstIndex">The first element</param>
        /// <param name="secondIndex">The second element</param>
        /// <returns>Whether the first element has lower priority than the second one</returns>
        private bool IsLowerBuild(int firstIndex, int secondIndex)
        {
            return default(bool);
        }

        // set of index functions 
        // please do not directly use the heap indices, and replace those functions whenever possible
        private static int Parent(int index)
        {
            return default(int);
        }

        /// <summary>
        /// Like Parent and RightChild, this maps a position in the backing list to a related
        /// position, so the layout of the list is defined in one place.
        /// </summary>
        private static int LeftChild(int index)
        {
            return default(int);
        }

        private static int RightChild(int index)
        {
            return default(int);
        }

        /// <summary>
        ///     A descendant of the IComparer interface for internal usage which wraps the System.Comparison encapsulated
        ///     in the heap
        /// </summary>
        private class CustomComparer : IComparer<T>
        {
            /// <summary>
            /// Wrapped so that the rest of the heap only ever calls IComparer&lt;T&gt;, whichever
            /// kind of ordering the caller supplied.
            /// </summary>
            private readonly Comparison<T> _comparison;

            /// <summary>
            ///     Constructor - wraps the Comparison object
            /// </summary>
            /// <param name="comparison">The comparison Comparison to wrap</param>
            public CustomComparer(Comparison<T> comparison)
            {
            }

            /// <summary>
            /// Adapts the wrapped Comparison to IComparer&lt;T&gt;, so a Comparison and an
            /// IComparer can be handled in the same way.
            /// </summary>
            public int Compare(T x, T y)
            {
                return default(int);
            }
        }
    }
}
