/*
 * Defines a plugin feature whose availability check always returns true and whose name getter
 * returns null.
 */
namespace App.Features
{
    internal sealed class AlwaysAvailableFeature : global::ValbeZa.Plugins.Features.FeatureBase
    {
        /// <summary>
        /// Name is null here, so anything reading it must cope with a missing name.
        /// </summary>
        public override string Name {[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return null;} }
        public override bool IsAvailable {[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get {return true;} }
    }    
}
