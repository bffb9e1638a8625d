/*
 * Declares a web tab feature with a fixed display name that is always reported as available.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.CoreComponents.WebBrowser
{
    internal sealed class WebTabFeature : FeatureBase
    {
        public override string Name => "Web Tab Feature";
        public override bool IsAvailable => true;
    }
}
