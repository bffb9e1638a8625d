// The members the imposition objects (the adjuster, its groups) use that stood nowhere.
global using ColorScheme = ValbeZa.Plugins.ChartColorScheme;

namespace DRASALIA.PanelObjects
{
    /// <summary>
    /// The imposition objects' layout settings: the toggle button's height, one object's widest frame and whether
    /// the button may turn dark on a dark chart.
    /// </summary>
    internal static class Config
    {
        internal static bool DarkColorsAllowed = true;
        internal const int ImpositionRectHeight = 17;
        internal const int MaxImpositionRectWidth = 17;
    }
}

namespace DRASALIA
{
    /// <summary>
    /// A label on a bar at an option's strike: the adjuster groups registered objects by it.
    /// </summary>
    public class SimpleLabelOnBar
    {
        public double Strike { get; set; }
    }
}
