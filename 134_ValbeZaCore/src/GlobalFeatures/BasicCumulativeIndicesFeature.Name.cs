/*
 * This part of the partial class returns a constant literal from its override of FeatureBase's
 * Name property.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.Core.GlobalFeatures
{

    internal sealed partial class BasicCumulativeIndicesFeature : FeatureBase
    {
        public override string Name
        {
            get { return "Basic Cumulative Indices"; }
        }
    }

}
