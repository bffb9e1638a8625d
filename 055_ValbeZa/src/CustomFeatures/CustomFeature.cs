/*
 * Defines a plugin feature that always reports itself as available but supplies no name, since
 * both the static display-name method and the overridden Name property return null.
 */
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace CustomFeatures
{
    internal sealed class CustomFeature : ValbeZa.Plugins.Features.FeatureBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static string GetDisplayName()
        {
            return null;
        }

        /// <summary>
        /// Overrides the base name with null, matching what GetDisplayName returns.
        /// </summary>
        public override string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true without checking any state, so the feature is always available.
        /// </summary>
        public override bool IsAvailable
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }
    }
}
