/*
 * A feature with no name that always reports itself available, through two fixed property
 * overrides.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace PluginFeatures
{
    internal sealed class DefaultFeature : FeatureBase
    {
        /// <summary>
        /// Returns null, so anything reading Name must cope with a missing value.
        /// </summary>
        public override string Name {[MethodImpl(MethodImplOptions.NoInlining)]get{return null;}}
		public override bool IsAvailable {[MethodImpl(MethodImplOptions.NoInlining)]get{return true;}}
    }
}
