using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Saved layout of one column of the time zones grid.
    /// </summary>
    [Serializable]
    public class AlroniaTimeZonesColumnsSettings
    {
    }
}
