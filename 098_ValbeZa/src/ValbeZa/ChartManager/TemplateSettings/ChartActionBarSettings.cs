using System;

namespace ValbeZa.Controls
{
    /// <summary>
    /// The chart's action bar settings as a chart template carries them. The full class (056
    /// src/ChartActionBarSettings.cs) stays out of the build with the action bar, written against 027 members that
    /// stand nowhere; no chart in the build has an action bar, so a template holds none and this keeps the template's
    /// element.
    /// </summary>
    [Serializable]
    public class ChartActionBarSettings
    {
    }
}
