/*
 * Gives the feature a fixed name and reports it as always available.
 */
namespace FeatureSetEta
{
    internal sealed class EtaFeature : ValbeZa.Plugins.Features.FeatureBase
    {
        public override string Name => "Fix for activating the current tab";
        public override bool IsAvailable => true;
    }
}
