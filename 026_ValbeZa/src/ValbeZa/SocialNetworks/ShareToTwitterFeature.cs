/*
 * Declares the Twitter sharing feature to the plugin feature system by overriding the Name and
 * IsAvailable members of FeatureBase.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;
using ValbeZa.Helper;

namespace ValbeZa.SocialNetworks
{
    /// <summary>
    /// Feature section for to publish messages to twitter.
    /// </summary>
    public class ShareToTwitterFeature : FeatureBase
    {
        /// <summary>
        /// Yields default, which is null for string.
        /// </summary>
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => default;
        }

        /// <summary>
        /// Always true, because no condition is checked.
        /// </summary>
        public override bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => true;
        }
    }
}
