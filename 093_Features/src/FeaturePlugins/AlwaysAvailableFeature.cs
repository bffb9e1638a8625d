#region Using declarations

using ValbeZa.Plugins.Features;

#endregion

namespace FeaturePlugins
{
    /// <summary>
    /// Feature that is always available without license activation.
    /// </summary>
    internal sealed class AlwaysAvailableFeature : FeatureBase
    {
        #region Implementation

        /// <summary>
        /// Gets the name of the feature.
        /// </summary>
        public override string Name => "TradingViewOverLay";

        /// <summary>
        /// Gets a flag, if the feature is available.
        /// </summary>
        public override bool IsAvailable => true;

        #endregion
    }
}
