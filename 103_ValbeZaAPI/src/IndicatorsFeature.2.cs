/*
 * A sealed FeatureBase subclass that reports the fixed name "Indicator API" and is unconditionally
 * available.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.API
{
    /// <summary>
    /// new ValbeZa indicators API
    /// </summary>
    internal sealed class IndicatorsFeature : FeatureBase
    {
        #region Methods

        #region Getters / Setters
        public override string Name
        {
            get { return "Indicator API"; }
        }

        public override bool IsAvailable
        {
            // A constant true; nothing is checked.
            get { return true; }
        }
        #endregion

        #endregion
    }
}
