/*
 * Defines a plugin feature that reports a null name and is always available, since both property
 * getters return constants.
 */
namespace Features
{
    using ValbeZa.Plugins;
    using ValbeZa.Helper;

    internal sealed class UnnamedFeature : ValbeZa.Plugins.Features.FeatureBase
    {
        public override string Name
        {
            get
            {
                // Callers reading Name get null, not an empty string, so they must handle a
                // missing value.
                return null;
            }
        }

        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }
}
