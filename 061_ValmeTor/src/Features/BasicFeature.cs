/*
 * A feature with a null name that always reports itself available.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace Features
{
    internal sealed class BasicFeature : FeatureBase
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining these getters into callers.
        /// </summary>
        public override string Name { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }
        public override bool IsAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get { return true; } }
    }
}
