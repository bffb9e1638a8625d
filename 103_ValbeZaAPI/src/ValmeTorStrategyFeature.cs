/*
 * Declares the ValmeTor strategy as a feature. Its name comes from a string resource, and it
 * reports itself as available in every case, with no check.
 */
using ValbeZa.Plugins.Features;

namespace ValbeZa.API
{
    sealed class ValmeTorStrategyFeature : FeatureBase
    {
        public override string Name
        {
            get { return ValmeTorStrategyStrings.ValmeTorStrategy; }
        }

        /// <summary>
        /// ValmeTorStrategy is always available
        /// </summary>
        public override bool IsAvailable
        {
            get { return true; }
        }

        static ValmeTorStrategyFeature(){
        }
    }
}
