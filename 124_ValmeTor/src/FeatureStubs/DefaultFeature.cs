/*
 * A feature that reports a null name and is always available, by overriding two FeatureBase
 * properties.
 */
using ValbeZa.Plugins.Features;

namespace FeatureStubs
{
    sealed internal class DefaultFeature : FeatureBase
    {
        /// <summary>
        /// default(string) is null, so callers reading Name get null, not an empty string.
        /// </summary>
        public override string Name
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return default(string); }
        }

        /// <summary>
        /// Fixed at true with no condition checked.
        /// </summary>
        public override bool IsAvailable
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return true; }
        }
    }
}
