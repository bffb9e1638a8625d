using ValbeZa.Plugins.Features;
namespace ValbeZa.CaldeNia
{
    public class CaldeNiaFeature : FeatureBase
    {
        public override string Name => null;
        public override bool IsAvailable => true;
    }
}
