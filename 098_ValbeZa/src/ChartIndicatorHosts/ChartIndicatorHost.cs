namespace ChartIndicatorHosts
{
    /// <summary>
    /// An indicator as a chart panel holds it: the source whose plot an indicator alert watches (its AlertSource).
    /// The chart window keeps one in a field (CtlChart.cs) and its emptied IsIndicatorShown and CreateIndicatorActions
    /// (CtlChart.DisposeAndQuickTraderAdapter.cs) take one; no body calls a member of it, so it has none.
    /// </summary>
    internal sealed class ChartIndicatorHost
    {
    }
}
