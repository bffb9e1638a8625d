namespace ValbeZa.Plugins
{
    /// <summary>
    /// Markers of a default history request: no range of its own, and the datafeed's default count.
    /// </summary>
    internal static class Period
    {
        public const HistoryRequestKind HistoryRequestCountIndefinite = HistoryRequestKind.Indefinite;

        public const int DatafeedMarkerForDefaultCount = 0;
    }
}
