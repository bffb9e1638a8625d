using System;
using System.ComponentModel;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Short forms for formatting text and naming enum values.
    /// </summary>
    public static class TextFormatExtensions
    {
        /// <summary>
        /// string.Format with the text as its format.
        /// </summary>
        public static string F(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        /// <summary>
        /// The Description attribute of an enum value, or the value's name when it has none.
        /// </summary>
        public static string GetEnumDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
