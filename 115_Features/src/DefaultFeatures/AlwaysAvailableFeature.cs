/*
 * Defines an internal feature that overrides two FeatureBase property getters so that it reports
 * no name and is always available.
 */
#pragma warning disable 1591
#pragma warning disable 1519
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
namespace DefaultFeatures
{
    #region Usings

    using global::System;
    using ValbeZa.Plugins;

    #endregion

    internal sealed class AlwaysAvailableFeature : FeatureBase
    {
        #region Properties

        public override string Name
        {
                        [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                return null;
            }
        }
        public override bool IsAvailable
        {
                        [MethodImpl(MethodImplOptions.NoInlining)]

            get
            {
                // The constant true means availability never depends on any state or input, so
                // callers always see this feature as available.
                return true;
            }
        }

        #endregion
    }
}
