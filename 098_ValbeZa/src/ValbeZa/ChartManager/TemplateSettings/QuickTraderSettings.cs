using System;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The chart's quick trader settings as a chart template carries them. The full class (QuickTraderSettings.cs)
    /// stays out of the build with the quick trader (its buy and sell widgets, UltraColors and LogUtil stand out
    /// too); no chart in the build has a quick trader, so a template holds none and this keeps the template's element.
    /// </summary>
    [Serializable]
    public class QuickTraderSettings
    {
    }
}
