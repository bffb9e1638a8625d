namespace ValbeZa.EODScreener.FV.Settings
{
    /// <summary>
    /// The FinViz screener's defaults.
    /// </summary>
    internal static class Defaults
    {
        /// <summary>
        /// The default columns are those whose FinViz id is below this count: No. to Market Cap.
        /// </summary>
        public const int DefaultReportColumnCount = 7;
    }
}
