using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using XgYsponvUiMxlVREtdD;

namespace FeatureStubs;

internal sealed class NullNamedFeature : FeatureBase
{
    public static string DefaultLabel()
    {
        // Returns null, not an empty string, so callers must handle a null label.
        return null;
    }

    public override string Name { get; } = Bootstrapper.Decrypt("Byl6x/s/0gmRgRcvGHRHbQ==");

    /// <summary>
    /// Fixed at construction, so the feature always reports available.
    /// </summary>
    public override bool IsAvailable { get; } = true;
}
