/*
 * Exposes any IList as a read-only IATCollection. Every member forwards straight to the wrapped
 * list, so later changes to that list show through.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.Plugins
{
	/// <summary> A class to wrap a IList </summary>
	public class ATListWrapper<T> : IATCollection<T>
	{
		private readonly IList<T> _innerList;

		public ATListWrapper(IList<T> innerList)
		{ _innerList = innerList; }

		public int Count { get { return _innerList.Count; } }

		/// <summary>
		/// There is only a getter, and any index is passed unchecked to the inner list's indexer.
		/// </summary>
		public T this[int index] { get { return _innerList[index]; } }

		public IEnumerator<T> GetEnumerator()
		{ return _innerList.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator()
		{ return ((IEnumerable)_innerList).GetEnumerator(); }

		public bool Contains(T item)
		{ return _innerList.Contains(item); }

		public int IndexOf(T item)
		{ return _innerList.IndexOf(item); }
	}
}
