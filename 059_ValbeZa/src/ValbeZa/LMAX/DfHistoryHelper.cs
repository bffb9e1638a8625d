using ValbeZa.Plugins;

namespace ValbeZa.LMAX
{
    internal static class DfHistoryHelper
    {
        /// <summary>The feed sets no limits of its own: the defaults.</summary>
        public static DatafeedLimits GetDatafeedLimits(LmaxDataFeed feed) => new DatafeedLimits();
    }
}
