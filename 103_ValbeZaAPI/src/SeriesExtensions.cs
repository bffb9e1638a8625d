using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Reading a series value the way scripts write it: series.GetValue(barsAgo).
    /// </summary>
    public static class SeriesExtensions
    {
        /// <summary>
        /// The value barsAgo bars back from the bar being processed (0, the default, is that bar).
        /// </summary>
        public static T GetValue<T>(this ISeries<T> series, int barsAgo = 0)
        {
            return series[barsAgo];
        }
    }
}
