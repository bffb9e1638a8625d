/*
 * A FeatureBase subclass that reports a null name and is always available, whatever the state.
 */
namespace FeatureStubs
{
    internal sealed class AlwaysAvailableFeature : ValbeZa.Plugins.Features.FeatureBase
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
                // The value is a constant, so it never changes between reads.
                return true;
            }
        }
    }
}
