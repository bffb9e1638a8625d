using System;
using ValbeZa.Plugins.Features;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Helpers for plug-ins built on PluginBaseImpl.
    /// </summary>
    public static class PluginBaseHelper
    {
        /// <summary>
        /// Calls the handler each time one of the plug-in's required features becomes available or
        /// unavailable.
        /// </summary>
        public static void SubscribeFeatureAvailabilityChanged(PluginBaseImpl plugin, Action<PluginFeatureAvailabilityEventArgs> handler)
        {
            foreach (var feature in plugin.GetRequiredFeatures() ?? new IFeature[0])
                feature.AvailabilityChanged += (sender, e) => handler(new PluginFeatureAvailabilityEventArgs(feature, e.IsAvailable));
        }
    }
}
