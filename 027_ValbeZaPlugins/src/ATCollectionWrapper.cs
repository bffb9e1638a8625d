/*
 * Presents an IATCollection of one item type as an IATCollection of another, converting each item
 * as it is read rather than copying. Lookups convert the query back to the origin type and let the
 * inner collection decide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Plugins
{
	/// <summary> A class to wrap a IATCollection, converting its items </summary>
	public class ATCollectionWrapper<TOrigin, TOutput> : IATCollection<TOutput>
	{
		private readonly IATCollection<TOrigin> _innerList;
		private readonly Func<TOrigin, TOutput> _converter;
		private readonly Func<TOutput, TOrigin> _converterBack;

		public ATCollectionWrapper(IATCollection<TOrigin> innerList, Func<TOrigin, TOutput> converter, Func<TOutput, TOrigin> converterBack)
		{
			_innerList = innerList;
			_converter = converter;
			_converterBack = converterBack;
		}

		public int Count { get { return _innerList.Count; } }

		public TOutput this[int index] { get { return _converter(_innerList[index]); } }

		public IEnumerator<TOutput> GetEnumerator()
		{
			// Count is read once at the start, and the inner indexer is then called for each index
			// below it.
			var count = _innerList.Count;
			for (int i = 0; i < count; i++)
				yield return _converter(_innerList[i]);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{ return GetEnumerator(); }

		/// <summary>
		/// Contains and IndexOf can find an item only if converterBack maps it to an origin item
		/// that the inner collection treats as equal.
		/// </summary>
		public bool Contains(TOutput item)
		{ return _innerList.Contains(_converterBack(item)); }

		public int IndexOf(TOutput item)
		{ return _innerList.IndexOf(_converterBack(item)); }
	}
}
