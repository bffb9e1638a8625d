/*
 * This part of the partial class gives the feature a constant name by overriding FeatureBase's
 * Name property.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.Core.GlobalFeatures
{

    internal sealed partial class BasicActionBarDrawingsFeature : FeatureBase
    {
        public override string Name
        {
            get { return "Basic ActionBar Drawings"; }
        }
    }

}
