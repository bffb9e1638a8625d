namespace ValbeZa.Plugins
{
    /// <summary>
    /// Limits of the platform's windows that the plug-ins share.
    /// </summary>
    public static partial class ValbeZaHelper
    {
        /// <summary>
        /// How many charts one chart window holds: 16 unless the program hosting the chart windows
        /// sets another limit.
        /// </summary>
        public static int ChartWindowMaxChartsPerInstance = 16;

        public static int GetChartWindowMaxChartsPerInstance()
        {
            return ChartWindowMaxChartsPerInstance;
        }
    }
}
