using System;
using System.Diagnostics;

namespace ValbeZa.HistoryManager
{
    /// <summary>
    /// High-resolution timestamps for the timings the history manager logs.
    /// </summary>
    internal static class CounterTimestampExtensions
    {
        /// <summary>
        /// The performance counter's value now; the date only says when it is read.
        /// </summary>
        public static long GetCounterTimestamp(this DateTime now)
        {
            return Stopwatch.GetTimestamp();
        }

        /// <summary>
        /// Counter ticks passed since <paramref name="start"/>.
        /// </summary>
        public static long SubtractCounterTimestamp(this DateTime now, long start)
        {
            return now.GetCounterTimestamp() - start;
        }

        /// <summary>
        /// Counter ticks as milliseconds, e.g. "12.5 ms".
        /// </summary>
        public static string ToFormattedTimeString(this long counterTicks)
        {
            return (counterTicks * 1000.0 / Stopwatch.Frequency).ToString("0.0") + " ms";
        }
    }
}
