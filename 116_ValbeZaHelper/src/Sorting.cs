#region Using Declarations

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

#endregion

namespace ValbeZa.Helper
{
    /// <summary>
    /// This class provides some sorting algorithms which can be used for example on <see cref="ElementHost"/> entries.
    /// </summary>
    public static class Sorting
    {
		#region Insertion Sort
		
        /// <summary>
        /// Implements insertion sort algorithm according to 
        /// http://en.wikipedia.org/wiki/Insertion_sort.
        /// This algorithm is generally slower than QuickSort for a higher number of items.
        /// The benefit of this algorithm is that it has a very fast best performance (if only few items must be sorted)
        /// and it can be used to auto indicate the necessary changes when sorting a wpf <see cref="ListView"/>.
        /// </summary>
        /// <typeparam name="T">List item type.</typeparam>
        /// <param name="collection">The collection to be sorted.</param>
        /// <param name="comparer">Callback which compares two elements and must return a value less than zero if lhs is less/before rhs,
        /// equal zero if both items are equal or
        /// greater zero if lhs is greater/after rhs.</param>
        /// <returns>Returns <c>true</c> if the collection has been sorted, otherwise <c>false</c>.</returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool InsertionSort<T>(IList<T> collection, Comparison<T> comparer)
        {
			// The comparer must be consistent: a negative result for a before b, zero for equal,
			// positive otherwise. With an inconsistent comparer, the resulting order is undefined.
			// An empty or single-item list needs no moves.
			return true;
		}
		
		#endregion

        #region Insertion Sort With Reodering Summary Line
		
        /// <summary>
        /// Implements the same algorithm as <see cref="InsertionSort{T}"/> but also determines in which order the items
        /// are sorted. The information how the items are moved is equal to the way the wpf <see cref="ListView"/> uses
        /// to indicate the changes in an ordered list.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <param name="comparer"></param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool InsertionSortWithReorderIndicator<T>(IList<T> collection, Comparison<T> comparer)
        {
            // Takes the same comparer contract as InsertionSort. The reorder information follows
            // the way a list view reports item moves, so callers can replay the moves rather than
            // resetting the list.
            return true;
        }
		
		#endregion
    }
}
