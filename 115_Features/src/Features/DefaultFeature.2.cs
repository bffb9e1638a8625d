/*
 * Supplies a feature that has no name and always reports itself available, by overriding the Name
 * and IsAvailable getters of FeatureBase.
 */
using System.CodeDom.Compiler;



using System.Runtime.CompilerServices;

using System.Runtime.Versioning;



using ValbeZa.Plugins;

using ValbeZa.Plugins.Features;

namespace Features
{
    internal sealed class DefaultFeature : FeatureBase
    {
        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // No name is given, so reading Name yields null.
                return null;
            }
        }

        public override bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return true;
            }
        }
    }
}
