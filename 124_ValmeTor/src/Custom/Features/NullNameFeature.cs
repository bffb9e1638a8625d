/*
 * Defines a feature that always reports itself available, while its Name is never assigned and so
 * reads as null.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace Custom.Features
{
    internal sealed class NullNameFeature : FeatureBase
    {
        /// <summary>
        /// Nothing in this class sets this get-only auto-property, so its backing field keeps the
        /// default null.
        /// </summary>
        public override string Name
        {
            // NoInlining keeps this getter a real method call instead of letting the JIT fold it
            // into callers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public override bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }
    }
}
