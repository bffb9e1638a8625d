/*
 * A feature whose Name is null and whose IsAvailable is always true; it overrides nothing else.
 */
#region Using directives

using ValbeZa.Plugins.Features;

#endregion

namespace FallbackFeatureModule
{
    internal sealed class FallbackFeature : FeatureBase
    {
        public override string Name
        {
            get
            {
                return null;
            }
        }

        public override bool IsAvailable => true;
    }

}
