/*
 * A sealed FeatureBase subclass that reports the fixed name "Scripting API" and whose availability
 * is always true.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.API
{
    /// <summary>
    /// Allows execution of scripts in Alronia
    /// </summary>
    internal sealed class ScriptingFeature : FeatureBase
    {
        #region Methods
        #region Getters / Setters

        /// <summary>
        /// Returns the same constant on every call.
        /// </summary>
        public override string Name
        {
            get { return "Scripting API"; }
        }

        public override bool IsAvailable
        {
            get { return true; }
        }
        #endregion

        #endregion
    }
}
