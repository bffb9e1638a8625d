/*
 * Names the web tab feature with a fixed string and always reports it as available.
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
