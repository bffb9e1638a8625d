/*
 * Overrides FeatureBase so that Name returns null and IsAvailable returns true on every call.
 */
#region Using directives

using ValbeZa.Plugins.Features;

#endregion

namespace NullFeatureModule
{
    internal sealed class NullFeature : FeatureBase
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
