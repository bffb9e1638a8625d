/*
 * Extension methods over lists and sequences: key-to-index lookup, binary search driven by a
 * comparer delegate, sorting that may copy or sort in place, lazy slicing into ranges and chunks,
 * and small add, swap, remove and iterate helpers. Range and Chunk are iterator methods, so their
 * argument checks run when enumeration starts, not at the call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValbeZa.Helper
{
	public static class ListExtensions
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDictionary<TKey, Int32> ToKeyIndexDict<TSource, TKey>(this IList<TSource> source, Func<TSource, TKey> keySelector)
		{
			// Duplicate keys keep the last index: for ["a","b","a"] with an identity selector the
			// result is a→2, b→1. A null key makes the Dictionary indexer throw.
			var dictionary = new Dictionary<TKey, Int32>(source.Count);
			var count = source.Count;
			for (var i = 0; i < count; i++)
			{
				var t = source[i];
				var key = keySelector(t);
				dictionary[key] = i;
			}
			return dictionary;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IList<T> AsList<T>(this IEnumerable<T> source)
		{
			// Always builds a new List, even when source already is one.
			return source.ToList();
		}

		/// <summary>
		/// The comparer returns the sign of element minus target, so a negative result moves right.
		/// For [1,3,5] with x =&gt; x - 4: middle 1 gives -1 (lower 2), middle 2 gives 1 (upper 1),
		/// and the method returns ~2 = -3, the complement of the insertion point.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static int BinarySearch<T>(this IList<T> collection, Func<T, int> comparer)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
			if (comparer == null)
				throw new ArgumentNullException("comparer");

			var lower = 0;
			var upper = collection.Count - 1;

			while (lower <= upper)
			{
				// Written this way so that lower + upper cannot overflow int.
				var middle = lower + (upper - lower) / 2;
				var comparisonResult = comparer(collection[middle]);
				if (comparisonResult == 0)
					return middle;
				if (comparisonResult < 0)
					lower = middle + 1;
				else
					upper = middle - 1;
			}

			return ~lower;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static int BinarySearch<T>(this IList<T> collection, int index, int count, Func<T, int> comparer)
		{
			if (collection == null)
				throw new ArgumentNullException("collection");
			if (comparer == null)
				throw new ArgumentNullException("comparer");

			// Searches only index..index+count-1, with no bounds check against the list; a miss
			// returns the complement of the insertion point within that window.
			var lower = index;
			var upper = index + count - 1;

			while (lower <= upper)
			{
				var middle = lower + (upper - lower) / 2;
				var comparisonResult = comparer(collection[middle]);
				if (comparisonResult == 0)
					return middle;
				if (comparisonResult < 0)
					lower = middle + 1;
				else
					upper = middle - 1;
			}

			return ~lower;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static int IndexOf<T, TFindT>(this List<T> source)
		{
			// Needs an exact runtime type match: an element of a type derived from TFindT is
			// skipped, and a null element throws on GetType.
			var findType = typeof(TFindT);
			for (var i = 0; i < source.Count; i++)
				if (source[i].GetType() == findType)
					return i;
			return -1;
		}

		#region Sort

		/// <summary>
		/// Use the returned list: it may be source itself, a new two-item array or a new list from
		/// OrderBy. Null keys go first and equal keys keep their order on every path.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IList<T> SortEx<T, TKey>(this IList<T> source, Func<T, TKey> keySelector)
			where TKey : IComparable<TKey>
		{
			if (source == null)
				throw new ArgumentNullException("source");

			if (source.Count < 2)
				return source;

			if (source.Count == 2)
			{
				var x = source[0];
				var y = source[1];

				var xKey = keySelector(x);
				var yKey = keySelector(y);

				if (xKey == null && yKey == null)
					return source;

				if (xKey == null)
					return source;
				if (yKey == null)
					return new T[2] { y, x };

				return xKey.CompareTo(yKey) <= 0
					? source
					: new T[2] { y, x };
			}

			return source.OrderBy(keySelector).AsList();
		}

		/// <summary>
		/// TKey appears in no parameter, so it cannot be inferred, and calls must give both type
		/// arguments explicitly.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void SortEx<T, TKey>(this IList<T> source, Comparison<T> comparison)
			where TKey : IComparable<TKey>
		{
			if (source == null)
				throw new ArgumentNullException("source");

			if (source.Count < 2)
				return;

			if (source.Count == 2)
			{
				var x = source[0];
				var y = source[1];

				var res = comparison(x, y);
				if (res > 0)
				{
					source[0] = y;
					source[1] = x;
				}
			}

			if (source is List<T> asList)
				asList.Sort(comparison);
			else
			{
				// Other IList types are sorted through a copy that is written back index by index,
				// so source ends up reordered in place. List.Sort is not stable, so equal items
				// may change order.
				var list = source.ToList();
				list.Sort(comparison);
				for (var i = 0; i < source.Count; i++)
					source[i] = list[i];
			}
		}

		#endregion Sort

		/// <summary>
		/// Walks pairs inward from both ends and stops at the first pair where condition is false,
		/// then reverses the span between them inclusive. With five items failing at the second
		/// pair, indexes 1 to 3 are reversed; if all outer pairs pass, nothing changes.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void ReverseIfNeed<T>(this List<T> source, Func<T, T, bool> condition)
		{
			var downIndex = 0;
			var upIndex = source.Count - 1;

			var middle = source.Count / 2;
			for (var i = 0; i < middle; i++, downIndex++, upIndex--)
				if (!condition(source[downIndex], source[upIndex]))
					break;

			source.Reverse(downIndex, upIndex - downIndex + 1);
		}

		#region Iteration

		/// <summary>
		/// Elements are read lazily as they are enumerated, so later changes to the collection show
		/// through.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IEnumerable<T> Range<T>(this IList<T> collection, int startIndex, int length)
		{
			if (collection == null)
				throw new ArgumentNullException(nameof(collection));

			if (startIndex < 0)
				throw new ArgumentOutOfRangeException(nameof(startIndex));

			if (length + startIndex > collection.Count)
				throw new ArgumentOutOfRangeException(nameof(length));

			while (length-- != 0)
				yield return collection[startIndex++];
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IEnumerable<IEnumerable<T>> Chunk<T>(this IList<T> collection, Int32 chunkSize)
		{
			if (collection == null)
				throw new ArgumentNullException(nameof(collection));

			if (chunkSize < 1)
				throw new ArgumentOutOfRangeException(nameof(chunkSize));

			for (var i = 0; i < collection.Count; i += chunkSize)
			{
				// The last chunk takes whatever remains: 5 items with chunkSize 2 give lengths 2,
				// 2 and 1. Each chunk is a lazy Range over the same collection, not a copy.
				var length = i + chunkSize > collection.Count
					? collection.Count - i
					: chunkSize;

				yield return collection.Range(i, length);
			}
		}

		#endregion Iteration

		#region Collection manipulation

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void Swap<T>(this List<T> source, int index1, int index2)
		{
			var value = source[index1];
			source[index1] = source[index2];
			source[index2] = value;
		}

		/// <summary>
		/// For a List&lt;T&gt; variable, the instance AddRange method is chosen over this
		/// extension.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void AddRange<T>(this ICollection<T> target, IEnumerable<T> source)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			if (target == null)
				throw new ArgumentNullException("target");

			foreach (var element in source)
				target.Add(element);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void RemoveLast<T>(this IList<T> source)
		{
			// An empty list gives RemoveAt(-1), which List<T> rejects with
			// ArgumentOutOfRangeException.
			source.RemoveAt(source.Count - 1);
		}

		#endregion Collection manipulation

		#region Set-based manipulation

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			if (action == null)
				throw new ArgumentNullException("action");

			foreach (var element in source)
				action(element);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void ForEach<T>(this IEnumerable<T> source, Action<T, Int32> action)
		{
			if (source == null)
				throw new ArgumentNullException("source");
			if (action == null)
				throw new ArgumentNullException("action");

			// Zero-based position passed along with each element.
			var count = 0;
			foreach (var element in source)
				action(element, count++);
		}

		#endregion Set-based manipulation
	}
}
