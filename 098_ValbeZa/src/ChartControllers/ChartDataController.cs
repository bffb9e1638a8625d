namespace ChartControllers
{
    /// <summary>
    /// The controller that routes the chart's data and commands (its field in CtlChart.cs).
    /// Only a field of the chart window's first-commit part CtlChart.cs names it, and no body calls a member of it,
    /// so it has none; nothing creates one.
    /// </summary>
    internal sealed class ChartDataController
    {
    }
}
