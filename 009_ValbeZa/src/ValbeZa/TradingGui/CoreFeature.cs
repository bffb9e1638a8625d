using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValbeZa.TradingGui
{
    /// <summary>
    /// A feature of the core, known by name: it is available when the feature manager of the core the
    /// plug-in runs in says so. Without a core or a feature manager it is not available.
    /// </summary>
    internal sealed class CoreFeature : FeatureBase
    {
        private readonly string _name;

        public CoreFeature(string name)
        {
            _name = name;
        }

        public override string Name => _name;

        public override bool IsAvailable
        {
            get
            {
                var featureManager = TradingGui.Current?.Core?.FeatureManager;
                return featureManager != null && featureManager.IsFeatureAvailable(_name, true);
            }
        }
    }
}
