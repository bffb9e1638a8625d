using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.CaldeNia
{
    public class CaldeNiaFeature : ValbeZa.Plugins.Features.FeatureBase
    {
        public override string Name => "caldeNia";

        public override bool IsAvailable => true;
    }
}
