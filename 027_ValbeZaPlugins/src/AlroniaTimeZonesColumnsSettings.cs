using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Saved layout of one column of the time zones grid.
    /// </summary>
    [Serializable]
    public class AlroniaTimeZonesColumnsSettings
    {
        public string Name { get; set; }

        public int Width { get; set; }

        public int DisplayIndex { get; set; }

        public bool Visible { get; set; }
    }
}
