#region Using Declarations

using System;
using System.Data.SqlTypes;

#endregion

namespace ValbeZa.Helper
{
    /// <summary>
    /// Class DateTimeExtensions.
    /// </summary>
    public static class DateTimeExtensions
    {
        #region Conversion Methods

        /// <summary>
        /// Converts to unixtime.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <param name="isSeconds">if set to <c>true</c> [is seconds].</param>
        /// <returns>System.Int64.</returns>
        public static long ToUnixTime(this DateTime dt, bool isSeconds = false)
        {
            // With no argument, this call binds to the one-parameter overload, because C# prefers
            // a candidate that needs no default arguments.
            var ts = (dt.ToUniversalUnixTime());

            // Integer division truncates toward zero: 1999 ms gives 1 s, and -1500 ms gives -1 s.
            if (isSeconds)
                ts /= 1000;

            return ts;
        }

        /// <summary>
        /// Converts to universal unixtime.
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <returns>System.Int64.</returns>
        public static long ToUniversalUnixTime(this DateTime dt)
        {
            var dtTarget = dt;

            // ToUniversalTime treats an Unspecified kind as local time; a Utc kind is left
            // unchanged.
            TimeSpan tsUnixTicks = dtTarget.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            // Math.Round on decimal rounds halves to even: 15000 ticks (1.5 ms) gives 2, and 25000
            // ticks (2.5 ms) also gives 2.
            var ms = Math.Round((decimal)tsUnixTicks.Ticks / TimeSpan.TicksPerMillisecond);
            return  (long)ms;
        }

        public static int Convert1Digit2Year(int oneDigitYear)
        {
            // The base is one year before now, so in a year ending in 0 the previous decade is
            // used.
            return Convert1Digit2Year(oneDigitYear, DateTime.Now.AddYears(-1));
        }

        public static int Convert1Digit2Year(int oneDigitYear, DateTime baseTs)
        {
            // Integer division drops the units digit of the year. A base year of 2019 gives 2010,
            // and digit 5 then gives 2015.
            var startDecade = (baseTs.Year / 10) * 10;
            return startDecade + oneDigitYear;
        }


        public static int Convert2Digit2Year(int twoDigitYear)
        {
            return Convert2Digit2Year(twoDigitYear, DateTime.Now.AddYears(-1));
        }

        public static int Convert2Digit2Year(int twoDigitYear, DateTime baseTs)
        {
            // The integer division and multiplication round Century() down to a multiple of 100
            // before twoDigitYear is added.
            var startDecade = (baseTs.Century() / 100) * 100;
            return startDecade + twoDigitYear;
        }

        /// <summary>
        /// Converts to universal unixtime with millisecond precision, rounding received value toward closest millisecond
        /// </summary>
        /// <param name="dt">The dt.</param>
        /// <param name="isSeconds">if set to <c>true</c> [is seconds].</param>
        /// <returns>System.Int64.</returns>
        public static long ToUniversalUnixTime(this DateTime dt, bool isSeconds = false)
        {
            // The no-argument call binds to the one-parameter overload, not to this one, so there
            // is no recursion.
            var ts = (dt.ToUniversalUnixTime());

            if (isSeconds)
                ts /= 1000;

            return ts;
        }

        /// <summary>
        /// Converts to SqlDateTime safely
        /// </summary>
        /// <param name="dt">The dt.</param>
        public static SqlDateTime ToSqlDateTime(this DateTime dt)
        {
            // Values are clamped to the DateTimeEx bounds because converting an out-of-range
            // DateTime to SqlDateTime throws SqlTypeException.
            if (dt.CompareTo(DateTimeEx.SqlDateTimeMax) > 0)
                return SqlDateTime.MaxValue;
            if (dt.CompareTo(DateTimeEx.SqlDateTimeMin) < 0)
                return SqlDateTime.MinValue;
            return dt;
        }

        /// <summary>
        /// Converts to SqlDateTime safely
        /// </summary>
        /// <param name="dt">The dt.</param>
        public static DateTime FromSqlDateTime(this SqlDateTime dt)
        {
            // A null dt makes this comparison SqlBoolean.Null, which counts as false, so null is
            // mapped to SqlDateTimeMax below.
            if (dt <= DateTimeEx.SqlDateTimeMin)
                return DateTimeEx.SqlDateTimeMin;
            if (dt.IsNull || dt >= DateTimeEx.SqlDateTimeMax)
                return DateTimeEx.SqlDateTimeMax;
            return dt.Value;
        }

        #endregion

        /// <summary>
        /// Makes sure the date time value is in the required range.
        /// </summary>
        /// <param name="dt">The date time value</param>
        /// <param name="min">Allowed minimum date and time</param>
        /// <param name="max">Allowed maximum date and time</param>
        /// <returns>The date and time that is within allowed range</returns>
        public static DateTime AdjustInRange(this DateTime dt, DateTime min, DateTime max)
        {
            // Both bounds are inclusive. min is tested first, so if min is greater than max, the
            // result is min.
            if (dt <= min)
                return min;
            return dt >= max ? max : dt;
        }

        #region Einfache Formatierer

        /// <summary>
        /// Minuten Genau
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="minusSecond"></param>
        /// <returns></returns>
        public static DateTime Truncate2Sec(this DateTime dt, int minusSecond)
        {
            // minusSecond is used as the seconds value and is not subtracted; it must be 0 to 59.
            // Kind becomes Unspecified.
            return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, minusSecond);
        }

        /// <summary>
        /// On Millisecond precision
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static DateTime Truncate2Ms(this DateTime dt)
        {
            // Drops ticks below one millisecond, and Kind becomes Unspecified.
            return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
        }

        public static DateTime Kind(this DateTime dt, DateTimeKind kind)
        {
            // Only relabels the kind; the ticks stay the same and no time-zone conversion happens.
            return new DateTime(dt.Ticks, kind);
        }

        public static DateTime Max(DateTime dt1, DateTime dt2)
        {
            // Kind is ignored in the comparison, and on a tie dt2 is returned.
            return dt1 > dt2 ? dt1 : dt2;
        }

        public static DateTime Min(DateTime dt1, DateTime dt2)
        {
            return dt1 < dt2 ? dt1 : dt2;
        }

        #endregion
    }
}
