/*
 * Formats prices as text in several styles and lets a property grid pick a style by name. The
 * abstract base keeps one shared instance each of the default, suffixed and digit-grouped styles.
 * It also has a short overload that passes the price as both min and max. Each subclass formats in
 * its own way, and the divided style divides the price and then delegates to the shared default
 * instance. The converter maps display names to style instances and maps instances back to names
 * by their runtime type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.PriceDisplayStyles
{
    /// <summary>
    /// These attributes register the concrete subclasses so XML and data-contract serializers can
    /// round-trip the abstract type, and they attach the name-based converter below.
    /// </summary>
    [KnownType(typeof(DefaultPriceDisplayStyle))]
    [XmlInclude(typeof(DefaultPriceDisplayStyle))]
    [KnownType(typeof(SuffixedPriceDisplayStyle))]
    [TypeConverter(typeof(PriceDisplayStyleConverter))]
    [XmlInclude(typeof(SuffixedPriceDisplayStyle))]
    [XmlInclude(typeof(DigitsGroppedPriceDisplayStyle))]
    [KnownType(typeof(DigitsGroppedPriceDisplayStyle))]
    [XmlInclude(typeof(DividedPriceDisplayStyle))]
    [KnownType(typeof(DividedPriceDisplayStyle))]
    public abstract class PriceDisplayStyle : IPriceDisplayStyle, ICloneable<IPriceDisplayStyle>, ICloneable
    {
        /// <summary>
        /// These shared instances are also entries in the converter's table, which is why the
        /// converter clones them before returning them.
        /// </summary>
        private static readonly DefaultPriceDisplayStyle _defaultPriceDisplayStyle = new DefaultPriceDisplayStyle();
        private static readonly SuffixedPriceDisplayStyle _suffixedPriceDisplayStyle = new SuffixedPriceDisplayStyle();

        private static readonly DigitsGroppedPriceDisplayStyle _digitsGroppedPriceDisplayStyle =
            new DigitsGroppedPriceDisplayStyle();

        public static PriceDisplayStyle Default
        {
            get { return _defaultPriceDisplayStyle; }
        }


        public static PriceDisplayStyle Suffixed
        {
            get { return _suffixedPriceDisplayStyle; }
        }

        public static PriceDisplayStyle DigitsGrouped
        {
            get { return _digitsGroppedPriceDisplayStyle; }
        }

        public abstract String FormatPrice(double price, double min, double max, double tickSize, int digits);

        /// <summary>
        /// Because min and max are both the price, the range difference is zero, which matters for
        /// the suffixed style's magnitude test.
        /// </summary>
        public string FormatPrice(double price, double tickSize, int digits)
        {
            return FormatPrice(price, price, price, tickSize, digits);
        }

        /// <summary>
        /// This is a shallow copy, so a default-style clone also carries the cached format string
        /// and digit count.
        /// </summary>
        public virtual IPriceDisplayStyle Clone()
        {
            return MemberwiseClone() as IPriceDisplayStyle;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    public class DefaultPriceDisplayStyle : PriceDisplayStyle
    {
        private string _formatString;
        /// <summary>
        /// The starting value -1 differs from any non-negative digit count, so the format string is
        /// built on the first call and rebuilt only when digits changes.
        /// </summary>
        private int _lastDecimals = -1;

        public override string FormatPrice(double price, double min, double max, double tickSize, int digits)
        {
            if (_lastDecimals != digits)
            {
                _lastDecimals = digits;
                // For example, digits 2 gives "0.00", so 3.14159 formats as "3.14" with the
                // current culture's separator.
                _formatString = "0." + new string('0', digits);
            }
            return price.ToString(_formatString);
        }
    }

    public class SuffixedPriceDisplayStyle : PriceDisplayStyle
    {
        public override string FormatPrice(double price, double min, double max, double tickSize, int digits)
        {
            // Three or fewer decimals skip the truncation test entirely.
            if (digits <= 3)
                return new DefaultPriceDisplayStyle().FormatPrice(price, min, max, tickSize, digits);

            var difference = Math.Abs(min - max);
            // This is the count of integer digits minus one, applied only when the absolute price
            // exceeds 10. For example, 12345.6 gives floor(4.09), which is 4.
            var bigNumbers = Math.Abs(price) > 10 ? Math.Floor(Math.Log10(Math.Abs(price))) : 0;

            // Example: digits 5, price 1234.56, min equal to max. The difference is 0 and
            // bigNumbers is 3, which is at least 5-2, so the result is "N0" then "N4":
            // "1,235...1,234.5600". When min and max differ, only digits above 8 or six or more
            // integer-digit magnitude trigger this.
            if (digits > 8 || bigNumbers >= 6 || (difference == 0 && bigNumbers >= digits - 2))
                return String.Format("{0}...{1}",
                    price.ToString("N" + Math.Max(0, digits - 7), CultureInfo.InvariantCulture),
                    price.ToString("N" + 4, CultureInfo.InvariantCulture));
            return new DefaultPriceDisplayStyle().FormatPrice(price, min, max, tickSize, digits);
        }
    }


    public class DividedPriceDisplayStyle : PriceDisplayStyle
    {
        private double _divider;

        [Description("Divide values to this value for better visualization of large number")]
        [XmlAttribute]
        public double Divider
        {
            // An unset field of 0, or any divider between -3 and 3, acts as 1. This avoids
            // division by zero and keeps values unchanged.
            get { return (-3 < _divider && _divider < 3) ? 1 : _divider; }
            set { _divider = value; }
        }

        public override string FormatPrice(double price, double min, double max, double tickSize, int digits)
        {
            // This goes through the shared Default instance, so it updates that instance's cached
            // format string.
            return Default.FormatPrice(price/Divider, min, max, tickSize, digits);
        }

        public override IPriceDisplayStyle Clone()
        {
            // This copies through the getter, so a stored divider between -3 and 3 becomes 1 in
            // the copy.
            return new DividedPriceDisplayStyle {Divider = Divider};
        }
    }


    public class DigitsGroppedPriceDisplayStyle : PriceDisplayStyle
    {
        public override string FormatPrice(double price, double min, double max, double tickSize, int digits)
        {
            // This uses the current culture's group separators. For example, digits 2 turns
            // 1234567.891 into "1,234,567.89" under an English culture.
            return price.ToString("N" + digits);
        }
    }


    public class PriceDisplayStyleConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// The first entry is the fallback for unknown names. The divided entry is its own
        /// instance, whose divider reads as 1.
        /// </summary>
        private static readonly KeyValuePair<String, PriceDisplayStyle>[] PriceDisplayStyles = new[]
        {
            new KeyValuePair<String, PriceDisplayStyle>("Default", PriceDisplayStyle.Default),
            new KeyValuePair<String, PriceDisplayStyle>("Truncate with Suffix", PriceDisplayStyle.Suffixed),
            new KeyValuePair<String, PriceDisplayStyle>("With Digits Grouping", PriceDisplayStyle.DigitsGrouped),
            new KeyValuePair<string, PriceDisplayStyle>("Truncate with Divider", new DividedPriceDisplayStyle())
        };

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return true;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return true;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string s = value as string;

            if (s == null) return base.ConvertFrom(context, culture, value);

            // Cloning keeps edits to the returned object, such as setting Divider, away from the
            // shared table entries. An unmatched name yields the shared Default instance itself.
            var ret = PriceDisplayStyles.FirstOrDefault(ss => ss.Key == s).Value?.Clone();

            return ret ?? PriceDisplayStyles.First().Value;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
            Type destinationType)
        {
            if (destinationType == typeof (String) && value != null &&
                typeof (PriceDisplayStyle).IsAssignableFrom(value.GetType()))
            {
                PriceDisplayStyle styleSeting = (PriceDisplayStyle) value;

                // The extra is-check also maps subclasses of the divided style to its name. Any
                // type not listed yields a null name.
                string foundKey =
                    PriceDisplayStyles.Where(
                        s => s.Value.GetType() == styleSeting.GetType() || (s.Value is DividedPriceDisplayStyle && styleSeting is DividedPriceDisplayStyle)).
                        Select(s => s.Key).FirstOrDefault();

                return foundKey;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // These standard values are the table's instances themselves, shown by name through
            // ConvertTo.
            return new StandardValuesCollection(PriceDisplayStyles.Select(s => s.Value).ToArray());
        }
    }
}
