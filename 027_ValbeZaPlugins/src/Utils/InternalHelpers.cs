using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Comparison of prices and amounts.
    /// </summary>
    internal static class ValueHelper
    {
        private const double Epsilon = 1e-10;

        public static bool CompareDoubles(double first, double second)
        {
            return Math.Abs(first - second) < Epsilon;
        }
    }

    /// <summary>
    /// Deep copy of a serializable settings object through its XML form.
    /// </summary>
    internal static class CloneHelper
    {
        public static T CloneObject<T>(T source)
        {
            var serializer = new XmlSerializer(source.GetType());
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, source);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }
    }

    internal static class CloningHelper
    {
        /// <summary>
        /// A new list with the same items; items that can clone themselves are cloned.
        /// </summary>
        public static List<T> ClonedList<T>(IEnumerable<T> source)
        {
            if (source == null)
                return null;
            return source.Select(item => item is ICloneable cloneable ? (T)cloneable.Clone() : item).ToList();
        }
    }

    internal static class XmlTools
    {
        public static string ReadAttributeString(XmlNode node, string name)
        {
            return node.Attributes?[name]?.Value;
        }

        public static string ReadChildNodeString(XmlNode node, string name)
        {
            return node[name]?.InnerText;
        }
    }

    internal static class InternalExtensions
    {
        /// <summary>
        /// A time span as the XML duration text (e.g. PT5M), and back.
        /// </summary>
        public static string GetXmlValueFromTimeSpan(this TimeSpan value)
        {
            return XmlConvert.ToString(value);
        }

        public static TimeSpan GetTimeSpanFromXmlValue(this string value)
        {
            return string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value);
        }

        public static TResult IfNotNull<T, TResult>(this T value, Func<T, TResult> func) where T : class
        {
            return value == null ? default(TResult) : func(value);
        }

        public static string ConvertToXml(this Version version)
        {
            return version.ToString();
        }

        public static Version ConvertFromXml(this string value)
        {
            return Version.Parse(value);
        }

        public static string ToWebString(this Color color)
        {
            return ColorTranslator.ToHtml(color);
        }

        public static bool TryParseColor(this string value, out Color color)
        {
            color = Color.Empty;
            if (string.IsNullOrEmpty(value))
                return false;
            try
            {
                color = ColorTranslator.FromHtml(value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static int ToInt(this string value)
        {
            return int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static double ToDouble(this string value)
        {
            return double.Parse(value, CultureInfo.InvariantCulture);
        }

        public static bool None<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
                action(item);
        }
    }
}

namespace ValbeZa.Plugins
{
    internal static class HashCodeExtensions
    {
        /// <summary>
        /// Combines the hash codes of the fields the selector returns.
        /// </summary>
        public static int EvaluateHashCode<T>(this T value, System.Func<T, object[]> fields)
        {
            unchecked
            {
                int hash = 17;
                foreach (object field in fields(value))
                    hash = hash * 31 + (field == null ? 0 : field.GetHashCode());
                return hash;
            }
        }

        public static int EvaluateHashCode<T>(this T value, System.Func<T, int> hash)
        {
            return hash(value);
        }
    }
}
