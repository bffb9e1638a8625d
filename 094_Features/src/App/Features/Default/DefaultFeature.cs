/*
 * Supplies a sealed FeatureBase subclass with no explicit constructor, whose Name is null and
 * whose IsAvailable is always true.
 */
using ValbeZa.Plugins.Features;

namespace App.Features.Default
{
    internal sealed class DefaultFeature : FeatureBase
    {
        public override string Name
        {
            get
            {
                return null;
            }
        }

        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }
}
