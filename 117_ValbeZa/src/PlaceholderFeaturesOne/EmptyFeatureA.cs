/*
 * Defines a sealed FeatureBase subclass that returns null for its Name and true for IsAvailable.
 */
using ValbeZa.Plugins.Features;

namespace PlaceholderFeaturesOne
{
    sealed class EmptyFeatureA : FeatureBase
    {
        public override string Name
        {
            get { return null; }
        }

        public override bool IsAvailable
        {
            get { return true; }
        }
    }
}
