/*
 * A plugin feature whose name is null and which is always available.
 */
using ValbeZa.Plugins.Features;

namespace Plugin;

internal sealed class DefaultFeature : FeatureBase
{
    public override string Name
    {
        get
        {
            // Callers reading Name get null.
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
