/*
 * A filter choice pairing the text shown to the user with the value sent in the query. Equality
 * and hash use Value only, so two instances with the same Value but different Display are equal.
 * Converting to string gives Value, and null for a null instance.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal sealed class FilterParameterValue : IEquatable<FilterParameterValue>
    {
        /// <summary>
        /// A single shared instance; because equality goes by Value, any other instance with the
        /// same Value equals it.
        /// </summary>
        public static readonly FilterParameterValue AnyValue
            = new FilterParameterValue(Resources.FilterParameterValue_Any, string.Empty);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public FilterParameterValue(string displayValue, string value)
        {
            #region Exceptions

            if (displayValue == null)
                throw new ArgumentNullException(nameof(displayValue));

            if (value == null)
                throw new ArgumentNullException(nameof(value));

            #endregion

            Display = displayValue;
            Value = value;
        }

        public string Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public string Display
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Throws on null instead of returning false; the typed Equals passes other.Value, which
        /// the constructor guarantees is not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(string valueStr)
        {
            if (valueStr == null)
                throw new ArgumentNullException(nameof(valueStr));

            return Value == valueStr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(FilterParameterValue other)
            => !ReferenceEquals(other, null) && (ReferenceEquals(this, other) || Equals(other.Value));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj) => Equals(obj as FilterParameterValue);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode() => Value.GetHashCode();

        /// <summary>
        /// Anything that formats the object with ToString shows Display, not the query value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() => Display;

        /// <summary>
        /// A parameter holds the query value of its current choice (FilterParameter.Value).
        /// </summary>
        public static implicit operator string(FilterParameterValue value) => value?.Value;
    }
}
