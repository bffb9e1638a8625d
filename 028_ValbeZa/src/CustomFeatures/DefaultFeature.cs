/*
 * Defines a feature whose name is null and which always reports itself as available.
 */
using ValbeZa.Plugins.Features;

namespace CustomFeatures
{
    internal sealed class DefaultFeature : FeatureBase
    {
        /// <summary>
        /// The name is null, not an empty string.
        /// </summary>
        public override string Name => null;

        public override bool IsAvailable
        {
            get
            {
                return true;
            }
        }
    }
}
