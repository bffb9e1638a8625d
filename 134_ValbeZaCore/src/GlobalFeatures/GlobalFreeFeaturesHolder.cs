using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValbeZa.Core.GlobalFeatures
{
    /// <summary>
    /// Holds the free features registered for every core at start-up.
    /// </summary>
    internal static class GlobalFreeFeaturesHolder
    {
        #region static methodes

        /// <summary>
        /// An iterator, so nothing runs until the result is enumerated; enumerating it more than
        /// once runs the body again.
        /// </summary>
        internal static IEnumerable<IFeature> Register(ICore core)
        {
            // A feature whose name the build doesn't hold can't be asked for by name, so it isn't registered.
            foreach (var feature in new FeatureBase[] { new BasicActionBarDrawingsFeature(), new BasicActionBarIndicatorsFeature(), new BasicCumulativeIndicesFeature(), new BasicVisualStudioIntegrationFeature() })
            {
                if (feature.Name == null)
                    continue;
                core.FeatureManager?.RegisterFeature(feature);
                yield return feature;
            }
        }
        #endregion
    }
}
