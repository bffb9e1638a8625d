/*
 * Extension predicates and string conversions for DatafeedHistoryPeriodicity. As written, each
 * predicate returns false and each conversion returns null, whatever periodicity is passed in.
 */
namespace ValbeZa.Plugins
{
    public static class DatafeedHistoryPeriodicityExtensions
    {
        public static bool IsEod(this DatafeedHistoryPeriodicity periodicity)
        {
            return default;
        }


        public static bool IsIntraday(this DatafeedHistoryPeriodicity periodicity)
        {
            return default;
        }


        public static bool IsNtb(this DatafeedHistoryPeriodicity periodicity)
        {
            return default;
        }

        public static bool IsRegular(this DatafeedHistoryPeriodicity periodicity)
        {
            return default;
        }

        /// <summary>
        /// Callers receive null from both string conversions, so any use of the result must allow
        /// for null.
        /// </summary>
        public static string ToFeature(this DatafeedHistoryPeriodicity periodicity) =>
            default;

        public static string ToBarType(this DatafeedHistoryPeriodicity periodicity) =>
            default;
    }
}
