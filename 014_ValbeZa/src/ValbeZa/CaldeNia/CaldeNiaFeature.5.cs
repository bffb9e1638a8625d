using ValbeZa.Plugins.Features;

namespace ValbeZa.CaldeNia
{
    /// <summary>
    /// Feature-Plugin
    /// </summary>
    public class CaldeNiaFeature : FeatureBase
    {
        public override string Name => "CaldeNia";
        public override bool IsAvailable => true;
    }
}
