#region Using
using ValbeZa.Plugins.Features;
#endregion

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// Indicates whether the PortfolioMixer (Graphical Representative) is available in ValbeZa or is obsolete.
    /// </summary>
    internal sealed class PortfolioMixerFeature : FeatureBase
    {
        #region Public Overridden Properties

        /// <summary>
        /// Sets a <see cref="string"/> value which represents the name by which this feature is named in ValbeZa.
        /// </summary>
        public override string Name
        {
            // The returned text is the feature's display name; it is a literal here, while sibling
            // features read theirs from shared constants.
            get { return "Portfolio Mixer"; }
        }

        /// <summary>
        /// Always returns true, which means the PortfolioMixer (Graphical Representative) will always be available in ValbeZa.
        /// </summary>
        public override bool IsAvailable
        {
            // A constant true keeps this feature available in every configuration; there is no
            // condition to switch it off.
            get { return true; }
        }

        #endregion Public Overridden Properties
    }
}
