/*
 * Defines a sealed FeatureBase subclass whose Name is null and whose IsAvailable is true.
 */
using ValbeZa.Plugins.Features;

namespace PlaceholderFeaturesFour
{
    sealed class EmptyFeatureD : FeatureBase
    {
        public override string Name
        {
            get { return null; }
        }

        public override bool IsAvailable { get { return true; } }
    }
}
