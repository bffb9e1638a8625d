using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.Internal.Eod.Properties;


namespace ValbeZa.Internal.Eod.Parameters
{
	public abstract class FilterParameter : IEquatable<FilterParameter>
	{
		/// <summary>
		/// Static, so this one dictionary keyed by Type is shared by every instance of every
		/// subclass.
		/// </summary>
		private static readonly Dictionary<Type, FilterParamValue[]> _values = new Dictionary<Type, FilterParamValue[]>();
		FilterParamValue _currentValue;
		readonly FilterParamValue[] _values2;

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
			get { return GetType().Name; }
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
			CurrentValue = Values.FirstOrDefault(v => v.Equals(id)) ?? DefaultValue;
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
