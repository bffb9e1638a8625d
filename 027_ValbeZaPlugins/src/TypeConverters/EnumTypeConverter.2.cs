/*
 * Converts enum values to and from text. Under a non-invariant culture it uses each member's
 * DisplayName attribute, and under the invariant culture the base converter's plain member names.
 * ConvertTo looks up the attribute on the field named by the value. ConvertFrom scans the fields
 * for a matching display name before falling back to parsing the member name.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace ValbeZa.Plugins.TypeConverters
{
    public class EnumTypeConverter : EnumConverter
    {
        private readonly Type _enumType;
        public EnumTypeConverter(Type type) : base(type)
        {
            if (!type.IsEnum)
                throw new ArgumentException("Type must be an enum");

            _enumType = type;
        }
        /// <summary>
        /// Only string is offered as a target, and likewise only string as a source.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return (destType == typeof(string));
        }
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (culture == null)
            {
                culture = CultureInfo.CurrentCulture;
            }

            // Under the invariant culture the base produces member names, not display names, so
            // text round-trips without attributes.
            if (culture.Equals(CultureInfo.InvariantCulture))
            {
                return base.ConvertTo(context, culture, value, destType);
            }

            var attr = (DisplayNameAttribute)Attribute.GetCustomAttribute(_enumType.GetField(Enum.GetName(_enumType, value)), typeof(DisplayNameAttribute), true);

            // Members without the attribute fall back to ToString, so a member Foo stays "Foo".
            if (attr == null)
                return value.ToString();

            return attr.DisplayName;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return (srcType == typeof(string));
        }
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (culture == null)
            {
                culture = CultureInfo.CurrentCulture;
            }

            if (culture.Equals(CultureInfo.InvariantCulture))
            {
                return base.ConvertFrom(context, culture, value);
            }

            // Null text yields the first element of Enum.GetValues, which is ordered by underlying
            // value.
            if (value == null)
                return Enum.GetValues(_enumType).GetValue(0);

            // GetFields also returns the special value__ instance field, but it has no
            // DisplayName, so only members can match.
            var fields = _enumType.GetFields();
            foreach (var field in fields)
            {
                var attr = (DisplayNameAttribute)Attribute.GetCustomAttribute(field, typeof(DisplayNameAttribute), true);
                // The display-name match is exact and case-sensitive, and the first member with
                // that name wins.
                if (attr != null && (string)value == attr.DisplayName)
                    return Enum.Parse(_enumType, field.Name);
            }
            
            // Without a display-name match, the text is parsed as a member name, so "Foo" works
            // even when Foo displays as something else. Here Enum.Parse is case-sensitive and
            // throws on unknown text.
            return Enum.Parse(_enumType, (string)value);
        }
    }
}
