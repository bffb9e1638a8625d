using System;
using ValbeZa.Plugins.Features;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// A required feature of a plug-in became available or unavailable.
    /// </summary>
    public class PluginFeatureAvailabilityEventArgs : EventArgs
    {
        public PluginFeatureAvailabilityEventArgs(IFeature feature, bool isAvailable)
        {
            Feature = feature;
            IsAvailable = isAvailable;
        }

        public IFeature Feature { get; }

        public bool IsAvailable { get; }
    }
}
