/*
 * Four sealed features, each deriving from FeatureBase, that supply a display name from the Labels
 * resource class and report themselves as available. None of them holds state or needs any order
 * of calls.
 */
using ValbeZa.Plugins.Features;
using System.Runtime.Versioning;

namespace ValbeZa.API
{
    internal sealed class AnalyzerSessionFeature : FeatureBase
    {
        /// <summary>
        /// The name is read from Labels on each get, not cached here.
        /// </summary>
        public override string Name { get { return Labels.AnalyzerSessionFeatureName; } }
        /// <summary>
        /// Returns true unconditionally, so this feature is available in every case; the three
        /// classes below do the same.
        /// </summary>
        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }

    internal sealed class StandardAnalyzerSessionFeature : FeatureBase
    {
        public override string Name { get { return Labels.StandardAnalyzerSessionFeatureName; } }
        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }

    internal sealed class ScanAnalyzerSessionFeature : FeatureBase
    {
        public override string Name { get { return Labels.ScanAnalyzerSessionFeatureName; } }
        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }

    internal sealed class StrategyManagerFeature: FeatureBase
    {
        public override string Name { get { return Labels.StrategyManagerFeatureName; } }
        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }
}
