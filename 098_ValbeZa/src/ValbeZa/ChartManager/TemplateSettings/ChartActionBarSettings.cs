using System;

namespace ValbeZa.Controls
{
    /// <summary>
    /// The chart's action bar settings as a chart template carries them. The full class (056
    /// src/ChartActionBarSettings.cs) stays out of the build, written against 027 and core members that stand nowhere
    /// (an indicator manager of the core, quick-indicator type references, entry-signal serialization); the chart's
    /// action bar takes its items from the preferences, so a template holds none and this keeps the template's element.
    /// </summary>
    [Serializable]
    public class ChartActionBarSettings
    {
        public ChartActionBarSettings()
        {
        }

        /// <summary>The show/hide settings of the action panel's bar (ChartActionBarControl).</summary>
        public bool Visible { get; set; }

        public bool AlwaysOpened { get; set; }

        public bool StorePersonalSettings { get; set; }

        public ChartActionBarSettings(bool visible, bool alwaysOpened, bool storePersonalSettings)
        {
            Visible = visible;
            AlwaysOpened = alwaysOpened;
            StorePersonalSettings = storePersonalSettings;
        }
    }
}
