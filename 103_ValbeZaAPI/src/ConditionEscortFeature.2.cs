/*
 * A sealed FeatureBase subclass that reports the fixed name "ConditionEscort API" and is always
 * available.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.API
{
    /// <summary>
    /// Allows usage of the ConditionEscort class
    /// </summary>
    internal sealed class ConditionEscortFeature : FeatureBase
    {
        #region Methods

        #region Getters / Setters

        public override string Name
        {
            get { return "ConditionEscort API"; }
        }

        public override bool IsAvailable
        {
            // No condition is checked, so the value never changes at runtime.
            get { return true; }
        }
        #endregion

        #endregion
    }
}
