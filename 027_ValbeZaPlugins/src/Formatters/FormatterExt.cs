using System;

namespace ValbeZa.Plugins.Formatters
{
    public static class FormatterExt
    {
        /// <summary>
        /// The value kept within min..max.
        /// </summary>
        public static int Clamp(this int value, int min, int max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
    }
}
