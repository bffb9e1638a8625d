using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;

namespace ValbeZa.Core.GlobalFeatures
{
    /// <summary>
    /// Feature switch for action bar drawing tools, sealed and unconditionally available.
    /// </summary>
    sealed class BasicActionBarDrawingsFeature : FeatureBase
    {
        public override string Name { [MethodImpl(MethodImplOptions.NoInlining)] get => null; }
        
        /// <summary>
        /// Returns true on every call; nothing here can turn the feature off.
        /// </summary>
        public override bool IsAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get => true; }
    }
}
