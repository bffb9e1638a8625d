namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The chart's controller of its indicator alerts: each IndicatorAlert keeps the one that made it (its Manager).
    /// The chart window keeps one in a field (CtlChart.cs, its emptied bodies using it nowhere); no body calls a
    /// member of it, so it has none.
    /// </summary>
    internal sealed class ChartAlertController
    {
    }
}
