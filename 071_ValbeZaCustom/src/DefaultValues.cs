using System.Drawing;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Default values shared by the indicators.
    /// </summary>
    public static class DefaultValues
    {
        /// <summary>
        /// The colour an indicator's plot takes until the user picks one.
        /// </summary>
        public static readonly Color PlotColor = Color.Orange;
    }
}
