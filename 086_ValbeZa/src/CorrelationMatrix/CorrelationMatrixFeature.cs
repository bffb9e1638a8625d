namespace CorrelationMatrix {
    /// <summary>
    /// Represents the correlation matrix feature.
    /// </summary>
    internal sealed class CorrelationMatrixFeature : global::ValbeZa.Plugins.Features.FeatureBase
    {
        /// <summary>
        /// Gets the name of the feature.
        /// </summary>
        /// <value>Returns always null.</value>
        public override string Name
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                // The feature deliberately reports no display name.
                return null;
            }
        }
        /// <summary>
        /// Gets if the feature is available.
        /// </summary>
        /// <value>Returns always true.</value>
        public override bool IsAvailable
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            {
                return true;
            }
        }
        /// <summary>
        /// The static constructor runs once, before the first instance is created or any static
        /// member is used, so the add-in's runtime setup completes before the plugin system can
        /// read Name or IsAvailable.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]static CorrelationMatrixFeature() {
            // Initialize is called before Activate; keep this order.
            global::RuntimeSupport.ModuleInitializer.Initialize();
            global::RuntimeSupport.ModuleInitializer.Activate();
        }
    }
}
