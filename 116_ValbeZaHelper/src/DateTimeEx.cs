using System;
using System.Data.SqlTypes;

namespace ValbeZa.Helper
{
    public static class DateTimeEx
    {
        /// <summary>
        /// The range a DateTime converts to SqlDateTime in.
        /// </summary>
        public static readonly DateTime SqlDateTimeMin = SqlDateTime.MinValue.Value;
        public static readonly DateTime SqlDateTimeMax = SqlDateTime.MaxValue.Value;

        /// <summary>
        /// The first year of the date's century: 2026 gives 2000.
        /// </summary>
        public static int Century(this DateTime date)
        {
            return date.Year / 100 * 100;
        }
    }
}
