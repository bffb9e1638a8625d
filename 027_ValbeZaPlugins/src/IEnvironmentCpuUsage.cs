namespace ValbeZa.Plugins {
    /// <summary>
    /// A worked number: two cores give 200 percent total power, so a thread using 0.5 s of CPU over
    /// 1 s scores 0.5 / 1 * (100 / 2) = 25.
    /// </summary>
    public interface IEnvironmentCpuUsage {
        /// <summary>
        /// Calculate CPU usage of main thread (usage by application main thread - thread in which UI renedring, aggregation etc occurres),
        /// percent of power available on CPU at current calculation moment.
        ///
        /// Algorithm takes all CPU cores & calculates it total power. Power of one CPU core is 100 percents. Power of two CPU cores is 200 percents etc.
        /// On each calculation moment app thread takes some percent of CPU power. This value is calculated by (processTime_now - processTime_before) / (time_now - time_before) * (100 / processorCount).
        /// Value processTime_now and time_now - taken at calculation moment.
        /// Value processTime_before and time_before - taken on previous tick.
        /// For optimization, processTimes are taken only once per second (so on tick processTime_before and processTime_before are cached)
        /// </summary>
        /// <returns>Relative thread CPU usage [0, 100]</returns>
        double MainThreadCpuUsage {
            // Divides by processor count, so one fully busy thread on four cores reads 25, never
            // 100.
            get;
        }
        /// <summary>
        /// Calculate TOTAL CPU usage of all processes, percent of power available on CPU at current calculation moment.
        ///
        /// Algorithm takes all CPU cores & calculates it total power. Power of one CPU core is 100 percents. Power of two CPU cores is 200 percents etc.
        /// On each calculation moment app thread takes some percent of CPU power. This value is calculated by (processTime_now - processTime_before) / (time_now - time_before) * (100 / processorCount).
        /// Value processTime_now and time_now - taken at calculation moment.
        /// Value processTime_before and time_before - taken on previous tick.
        /// For optimization, processTimes are taken only once per second (so on tick processTime_before and processTime_before are cached).
        /// </summary>
        /// <returns>Relative CPU usage [0, 100]</returns>
        double TotalCpuUsage {
            // Callers polling faster than once per second see a cached process time, so
            // consecutive reads can repeat.
            get;
        }
        /// <summary>
        /// Same as TotalCpuUsage, but value updates only once per second.
        /// </summary>
        double TotalCpuUsageLong {
            // Use this where a steadier reading matters more than freshness, since it changes at
            // most once per second.
            get;
        }
    }
}
