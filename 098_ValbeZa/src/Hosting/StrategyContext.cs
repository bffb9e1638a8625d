namespace Hosting
{
    /// <summary>
    /// A strategy as the chart hosts it, with its overlays (the chart's pending overlays in CtlChart.cs).
    /// Only a field of the chart window's first-commit part CtlChart.cs and the emptied CanSelectItem/CanEditItem of
    /// CtlChart.DisposeAndQuickTraderAdapter.cs name it, and no body calls a member of it, so it has none; nothing creates one.
    /// </summary>
    internal sealed class StrategyContext
    {
    }
}
