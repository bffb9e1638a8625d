namespace DataSeries
{
    /// <summary>
    /// The provider of the chart's indicator and bar series (its field in CtlChart.cs).
    /// Only a field of the chart window's first-commit part CtlChart.cs names it, and no body calls a member of it,
    /// so it has none; nothing creates one.
    /// </summary>
    internal sealed class ChartIndicatorManager
    {
    }
}
