namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The chart's controller of its indicator alerts: each IndicatorAlert keeps the one that made it (its Manager).
    /// Its members stand in the bodies of the first-generation chart (CtlChart.cs), which stays out of the build;
    /// nothing in the build calls one.
    /// </summary>
    internal sealed class ChartAlertController
    {
    }
}
