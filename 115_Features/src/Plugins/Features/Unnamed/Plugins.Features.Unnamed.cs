namespace Plugins.Features.Unnamed
{
    using global::ValbeZa.Plugins.Features;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The unnamed feature.
    /// </summary>
    internal sealed class UnnamedFeature : FeatureBase
    {
        
        /// <summary>
        /// Gets the name of this feature
        /// </summary>
        /// <value>
        /// The name of this feature
        /// </value>
        public override string Name
        {
            // NoInlining keeps this getter a real call that the JIT never folds into its callers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Null is the only value returned, so any code reading Name must handle a null
                // name rather than assume text.
                return null;
            }
        }
        
        /// <summary>
        /// This property indicates if this feature is available.
        /// </summary>
        /// <value>
        /// <c>true</c> if this feature is available; otherwise, <c>false</c>.
        /// </value>
        public override bool IsAvailable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Availability is unconditional here; the feature never reports itself
                // unavailable.
                return true;
            }
        }
    }
}
