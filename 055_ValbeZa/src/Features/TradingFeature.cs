using ValbeZa.Plugins.Features;

namespace Features
{
    internal sealed class TradingFeature : FeatureBase
    {
        public static string GetFeatureName()
        {
            // Both the feature name and Name always return null.
            return null;
        }

        public override string Name
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Always reported as available.
        /// </summary>
        public override bool IsAvailable => true;
    }
}
