namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The drawings of a chart in the older workspace format (NewChartDrawingsWorkspaceItem is the current one);
    /// a chart state keeps the element so that older workspaces still read.
    /// </summary>
    public class ChartDrawingsWorkspaceItem
    {
    }

    /// <summary>
    /// The indicator alerts a chart state keeps.
    /// </summary>
    public class IndicatorAlertsWorkspaceItem
    {
    }
}
