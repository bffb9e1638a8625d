/*
 * A FeatureBase subclass with a null Name and an IsAvailable that is always true, adding nothing
 * more.
 */
#region Using directives

using ValbeZa.Plugins.Features;

#endregion

namespace PlaceholderFeatureModule
{
    internal sealed class PlaceholderFeature : FeatureBase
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
