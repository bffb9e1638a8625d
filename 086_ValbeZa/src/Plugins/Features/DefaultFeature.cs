/*
 * A feature with no name that reports itself as available unconditionally, through overrides of
 * two base-class properties.
 */
#pragma warning disable

using ValbeZa.Plugins.Features;

namespace Plugins.Features
{
    internal sealed class DefaultFeature: FeatureBase
    {
        public override string Name
        {
            get
            {
                // Name is null, not empty, so any reader of Name must handle null.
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

#pragma warning restore
