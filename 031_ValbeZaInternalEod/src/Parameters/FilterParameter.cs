using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Globalization;
using ValbeZa.Internal.Eod.Properties;
using ValbeZa.Internal.Eod.ScreenerApi;
using Newtonsoft.Json.Linq;


namespace ValbeZa.Internal.Eod.Parameters
{
	public abstract partial class FilterParameter : IEquatable<FilterParameter>
	{
		/// <summary>
		/// Static, so this one dictionary keyed by Type is shared by every instance of every
		/// subclass.
		/// </summary>
		private static readonly Dictionary<Type, FilterParamValue[]> _values = new Dictionary<Type, FilterParamValue[]>();
		FilterParamValue _currentValue;
		readonly FilterParamValue[] _values2;
		string _id;

		/// <summary>
		/// Called from the base constructor, before a subclass constructor body has run, so it must
		/// not depend on subclass instance state.
		/// </summary>
		protected abstract IEnumerable<FilterParamValue> CreateValues();

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected FilterParameter(params FilterParamValue[] paramValue)
		{
			_values2 = paramValue;
		}

		/// <summary>
		/// The chained call first sets _values2 to null; the body then replaces it, so after this
		/// constructor it is never null, only empty when CreateValues yields null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected FilterParameter() : this(null)
		{
			_values2 = CreateValues()?.ToArray() ?? Array.Empty<FilterParamValue>();
		}

		public FilterParamValue[] Values
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _values2 ?? Array.Empty<FilterParamValue>(); }
		}

		public FilterParamValue DefaultValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Values.FirstOrDefault() ?? FilterParamValue.EmptyValue; }
		}

		public virtual string Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _id ?? GetType().Name; }
			set { _id = value; }
		}

		/// <summary>
		/// The column the filter tests, in brackets (e.g. "[Sma20Percent]"), or a formula over such columns; without
		/// one, the column named by Id.
		/// </summary>
		public string FilterExpression { get; set; }

		/// <summary>
		/// Whether the filtered value can lie on either side of zero.
		/// </summary>
		public bool PlusMinus { get; set; }

		public string BarometerColor { get; set; }

		/// <summary>
		/// The current value's filter entry: its own, or one made from its id on the filter's column:
		/// "a,b" is between a and b, "&gt;=a", "&lt;=a", "&gt;a", "&lt;a" compare, any other id equals it;
		/// a value with a sort index only keeps the rows below 0 (index 0) or over the index.
		/// The default value, "dontcare" and an empty id filter nothing.
		/// </summary>
		public JObject FilterEntry
		{
			get
			{
				var value = CurrentValue;
				if (IsDefault || value.FilterEntry != null)
					return IsDefault ? null : value.FilterEntry;
				// One column goes by its name; a formula (its first ']' not its last character) goes as it is written.
				var column = new Column(string.IsNullOrEmpty(FilterExpression) ? Id
					: FilterExpression.IndexOf(']') < FilterExpression.Length - 1 ? FilterExpression : FilterExpression.Trim('[', ']'));
				var id = value.Id;
				if (id == null && value.SortIndex.HasValue)
					return value.SortIndex == 0 ? ApiHelper.Less(column, 0) : ApiHelper.Greater(column, value.SortIndex.Value);
				if (string.IsNullOrEmpty(id) || id == "dontcare")
					return null;
				var range = id.Split(',');
				if (range.Length == 2 && TryParse(range[0], out var from) && TryParse(range[1], out var to))
					return ApiHelper.Between(column, from, to);
				foreach (var operation in new[] { ">=", "<=", ">", "<" })
					if (id.StartsWith(operation, StringComparison.Ordinal) && TryParse(id.Substring(operation.Length), out var limit))
						return ApiHelper.CreateSimpleOperation(column, operation, limit);
				return TryParse(id, out var number) ? ApiHelper.Equals(column, number) : ApiHelper.Equals(column, id);
			}
		}

		static bool TryParse(string text, out double value)
		{
			return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}

		/// <summary>
		/// "Any", then "Over x" for x from <paramref name="from"/> to <paramref name="to"/> by <paramref name="step"/>.
		/// </summary>
		protected static IEnumerable<FilterParamValue> ePreDefinedNumVals<T>(T from, T to, T step, Func<T, string> format = null) where T : IConvertible
		{
			yield return FilterParamValue.EmptyValue;
			decimal first = from.ToDecimal(CultureInfo.InvariantCulture), last = to.ToDecimal(CultureInfo.InvariantCulture), by = step.ToDecimal(CultureInfo.InvariantCulture);
			for (var x = first; x <= last; x += by)
			{
				var text = x.ToString(CultureInfo.InvariantCulture);
				yield return new FilterParamValue("Over " + (format != null ? format((T)Convert.ChangeType(x, typeof(T), CultureInfo.InvariantCulture)) : text), ">" + text);
			}
		}
		public FilterParamValue CurrentValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _currentValue ?? DefaultValue; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { _currentValue = value; }
		}

		public bool IsDefault
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return CurrentValue.Equals(DefaultValue); }
		}
		public abstract string DisplayName { get; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void SetValueById(string id)
		{
			// A value without an id is known by its sort index; a parameter without values (a range)
			// takes the id as its value.
			CurrentValue = Values.FirstOrDefault(v => v.Id != null ? v.Equals(id) : v.SortIndex?.ToString(CultureInfo.InvariantCulture) == id)
				?? (Values.Length == 0 && !string.IsNullOrEmpty(id) ? new FilterParamValue(id, id) : DefaultValue);
		}

		/// <summary>
		/// The current value's id, or its sort index for a value without one, as SetValueById takes it.
		/// </summary>
		public string GetValueId()
		{
			return CurrentValue.Id ?? CurrentValue.SortIndex?.ToString(CultureInfo.InvariantCulture);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetValueByDisplayName(string value)
		{
			CurrentValue = Values.FirstOrDefault(v => v.DisplayName == value) ?? DefaultValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Reset()
		{
			_currentValue = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(string name)
		{
			return string.Equals(Id, name, StringComparison.Ordinal);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Equals(FilterParameter other)
		{
			return !ReferenceEquals(other, null) && Equals(other.Id);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			return Equals(obj as FilterParameter);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return Id?.GetHashCode() ?? 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return $"{Id}={CurrentValue.Id}";
		}
	}
}
