/*
 * Defines a feature whose name is null and which always reports itself available.
 */
using ValbeZa.Plugins.Features;

namespace Features;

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
