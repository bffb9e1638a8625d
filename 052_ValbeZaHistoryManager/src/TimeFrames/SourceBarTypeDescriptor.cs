using System;
using ValbeZa.Plugins;

namespace ValbeZa.HistoryManager.TimeFrames
{
    /// <summary>
    /// What the descriptors of the bar types built from the bars of a source time frame that their
    /// parameters name (Renko, Kagi, Line Break, Point &amp; Figure, Heikin-Ashi) share: the datafeed
    /// is asked for the source bars, and the bar type's builder makes its bars of them.
    /// </summary>
    internal static class SourceBarTypeDescriptor
    {
        /// <summary>
        /// Reads the bar type's name.
        /// </summary>
        public static bool TryParsePeriodicity(string text, DatafeedHistoryPeriodicity barType, out DatafeedHistoryPeriodicity periodicity)
        {
            periodicity = barType;
            return string.Equals(text?.Trim(), barType.ToString(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The request for the source bars the bars are built of.
        /// </summary>
        public static DatafeedHistoryRequest ToRegular(DatafeedHistoryRequest request)
        {
            var regular = request.Clone();
            regular.TimeFrame = TimeFrame.ToRegular(request.TimeFrame) ?? TimeFrame.Minute1;
            return regular;
        }
    }
}
