/*
 * Declares a sealed FeatureBase subclass that overrides two properties with constant values and
 * holds no state.
 */
namespace Features
{
    internal sealed class UnnamedFeature : global::ValbeZa.Plugins.Features.FeatureBase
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
                // Depends on no state, so availability never changes.
                return true;
            }
        }
    }
}
