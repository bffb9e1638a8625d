/*
 * Plugin registry of IFeature objects looked up by name. Callers test availability for one name or
 * several, or for drawing and API types, or demand it with EnsureFeatureAvailable.
 * ExecuteIfAvailableAsync runs a synchronous or asynchronous action depending on a feature.
 * Feature usage can be registered by name, optionally with a WinForms Control.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ValbeZa.Plugins.Features
{
    public interface IFeatureManager : IPlugin
    {
        event EventHandler<FeatureAvailabilityEventArgs> FeatureAvailabilityChanged;

        void RegisterFeature(IFeature feature);

        IFeature GetFeature(string featureName);

        bool IsFeatureAvailable(string featureName, bool isSafe = false);

        bool IsDrawingEnabled(Type drawingType);

        bool IsApiItemEnabled(Type drawing);

        void EnsureFeatureAvailable(string featureName);

        void RegisterFeatureUsage(IEnumerable<string> featureName, Control control = null);

        Task ExecuteIfAvailableAsync(string featureName, Action action);

        Task ExecuteIfAvailableAsync(string featureName, Func<Task> action);

        bool IsFeaturesAvailable(params string[] featureNames);
    }
}
