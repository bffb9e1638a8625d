/*
 * Describes one choice of a filter parameter: a display name, an id, and optionally a ready filter
 * entry or a sort index. Two values are equal when their ids match by ordinal comparison and their
 * sort indexes also match. The hash uses the id alone, which still gives equal values the same
 * hash.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace ValbeZa.Internal.Eod.Parameters
{
	public sealed class FilterParamValue : IEquatable<FilterParamValue>
	{
		/// <summary>
		/// Shared instance with an empty id and no filter entry. Its display text is read from
		/// resources once, when the class is first initialized.
		/// </summary>
		public static readonly FilterParamValue EmptyValue = new FilterParamValue(Properties.Resources.FilterParameterValue_Any, string.Empty, null);
		string _displayName;
		readonly string _id;
		readonly JObject _filterEntry;

		public FilterParamValue()
		{
		}

		public FilterParamValue(string displayName, string id) : this(displayName, id, null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FilterParamValue(string displayName, string id, JObject filterEntry)
		{
			_filterEntry = filterEntry;
			_id = id;
			_displayName = displayName;
		}

		public string Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _id; }
		}

		public string DisplayName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _displayName; }
			set { _displayName = value; }
		}

		/// <summary>
		/// The value's place among its parameter's values, for values that have no id.
		/// </summary>
		public int? SortIndex { get; set; }

		public JObject FilterEntry
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _filterEntry; }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(string id)
		{
			return string.Equals(_id, id, StringComparison.Ordinal);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(FilterParamValue other)
		{
			// A null id equals only another null id, so values without ids differ by sort index
			// alone. For example, two null-id values with indexes 1 and 2 are unequal.
			return !ReferenceEquals(other, null) && Equals(other._id) && SortIndex == other.SortIndex;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			return Equals(obj as FilterParamValue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return _id?.GetHashCode() ?? 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return _displayName;
		}
	}
}
