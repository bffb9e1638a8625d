/*
 * Plugs a feature into the feature base with a fixed name and no availability condition.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace Plugins.Startup
{
    internal sealed class StartupFeature : ValbeZa.Plugins.Features.FeatureBase
    {
        public override string Name => "Renko Manager";

        /// <summary>
        /// Returns a constant, so nothing here can disable it.
        /// </summary>
        public override bool IsAvailable => true;
    }
}
