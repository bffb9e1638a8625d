using System;
using System.Globalization;

namespace ValbeZa.Plugins.Orders
{
    /// <summary>
    /// The text form of a quantity: an absolute quantity as its number ("5"), a related one as
    /// its factor in percent of the balance ("3%").
    /// </summary>
    internal static class XmlQuantityConverter
    {
        private const string PercentSign = "%";

        public static string ConvertToString(Quantity quantity, CultureInfo culture)
        {
            var related = quantity as RelatedQuantity;
            if (related != null)
                return (related.Factor * 100).ToString(culture) + PercentSign;
            return ((AbsoluteQuantity)quantity).Value.ToString(culture);
        }

        public static Quantity ConvertFromString(string value, CultureInfo culture)
        {
            value = value.Trim();
            if (value.EndsWith(PercentSign))
                return new RelatedQuantity(double.Parse(value.Substring(0, value.Length - 1), culture) / 100);
            return new AbsoluteQuantity(int.Parse(value, culture));
        }
    }
}
