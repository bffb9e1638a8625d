using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;

namespace ValbeZa.CoreComponents.FeatureMatrix
{
    /// <summary>
    /// Feature availability management plugin for ValbeZa.
    /// Coordinates feature locks, drawing/API restrictions, and UI capability checks.
    /// </summary>
    public sealed class FeatureManager : PluginBaseImpl, IFeatureManager
    {
        /// <summary>
        /// The plugin identity must stay fixed across releases, since the host tells plugins apart
        /// by Id.
        /// </summary>
        private static readonly Guid PluginGuid = new Guid("4A7F6AA5-407E-4EEC-9C39-53F74AD2703B");

        private readonly Dictionary<string, IFeature> _registeredFeatures;
        private readonly Dictionary<Control, IEnumerable<string>> _activeFeatureBindings;

        // Plugin identity
        public override Guid Id => PluginGuid;
        public override string Name => null;
        public override string Description => null;

        public override void Unload() { }

        public event EventHandler<FeatureAvailabilityEventArgs> FeatureAvailabilityChanged;


        public void RegisterFeature(IFeature feature)
        {
        }

        public IFeature GetFeature(string featureName)
        {
            return null;
        }

        /// <summary>
        /// Every name is reported as available, whatever the isSafe flag says.
        /// </summary>
        public bool IsFeatureAvailable(string featureName, bool isSafe = false)
        {
            return true;
        }

        /// <summary>
        /// Reports true for any set of names, including an empty one.
        /// </summary>
        public bool IsFeaturesAvailable(params string[] featureNames)
        {
            return true;
        }

        /// <summary>
        /// Any drawing type is treated as enabled.
        /// </summary>
        public bool IsDrawingEnabled(Type drawingType)
        {
            return true;
        }

        /// <summary>
        /// Any API item type is treated as enabled.
        /// </summary>
        public bool IsApiItemEnabled(Type apiItemType)
        {
            return true;
        }

        /// <summary>
        /// Returns without throwing for every name, so callers go on as though the feature were
        /// present.
        /// </summary>
        public void EnsureFeatureAvailable(string featureName)
        {
        }

        public void RegisterFeatureUsage(IEnumerable<string> featureNames, Control control = null)
        {
        }

        private void UnregisterBinding(object sender, EventArgs e)
        {
        }

        private void BindControl(Control control) { }

        /// <summary>
        /// Returns null, not a completed task, so awaiting the result would throw a
        /// NullReferenceException.
        /// </summary>
        public Task ExecuteIfAvailableAsync(string featureName, Action action)
        {
            return null;
        }

        /// <summary>
        /// Returns null just like the Action overload, so the Func&lt;Task&gt; passed in is never
        /// started.
        /// </summary>
        public Task ExecuteIfAvailableAsync(string featureName, Func<Task> action)
        {
            return null;
        }

        private void OnFeatureAvailabilityChanged(object sender, FeatureAvailabilityEventArgs e)
        {
        }
    }
}
