using System;
using System.Linq;

namespace ValbeZa.Plugins.Features
{
    /// <summary>
    /// Follows the features a plugin requires: available when all of them are, and passes on
    /// their availability changes.
    /// </summary>
    public sealed class FeaturesAvailabilityHandler
    {
        private readonly IFeature[] _features;

        private FeaturesAvailabilityHandler(IFeature[] features)
        {
            _features = features ?? new IFeature[0];
            foreach (IFeature feature in _features)
                feature.AvailabilityChanged += OnFeatureAvailabilityChanged;
        }

        public event FeatureAvailabilityEventHandler FeaturAvailabilityUpdated;

        public bool IsAvailable
        {
            get { return _features.All(feature => feature.IsAvailable); }
        }

        public static FeaturesAvailabilityHandler GetForPlugin(IPlugin plugin, ICore core)
        {
            return new FeaturesAvailabilityHandler(plugin.GetRequiredFeatures());
        }

        private void OnFeatureAvailabilityChanged(object sender, FeatureAvailabilityEventArgs e)
        {
            FeaturAvailabilityUpdated?.Invoke(e);
        }
    }
}
