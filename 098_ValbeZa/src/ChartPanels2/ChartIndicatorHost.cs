namespace ChartPanels2
{
    /// <summary>
    /// An indicator as a chart panel holds it: the source whose plot an indicator alert watches (its AlertSource).
    /// Its members stand in the bodies of the first-generation chart (CtlChart.cs), which stays out of the build;
    /// nothing in the build calls one.
    /// </summary>
    internal sealed class ChartIndicatorHost
    {
    }
}
