using ValbeZa.Plugins.Features;

namespace rK56yZc08gkLhY8HcH5
{
    internal sealed class FeatureFive : FeatureBase
    {
        /// <summary>
        /// Name is null; availability alone is reported as always true.
        /// </summary>
        public override string Name => null;
        public override bool IsAvailable => true;
    }
}
