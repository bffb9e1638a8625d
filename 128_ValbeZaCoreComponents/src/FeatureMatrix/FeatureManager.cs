using System;
using System.Collections.Generic;
using System.Linq;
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

        private readonly Dictionary<string, IFeature> _registeredFeatures = new Dictionary<string, IFeature>();
        private readonly Dictionary<Control, IEnumerable<string>> _activeFeatureBindings = new Dictionary<Control, IEnumerable<string>>();

        // Plugin identity
        public override Guid Id => PluginGuid;
        public override string Name => "FeatureManager";
        public override string Description => null;

        public override void Unload() { }

        public event EventHandler<FeatureAvailabilityEventArgs> FeatureAvailabilityChanged;


        public void RegisterFeature(IFeature feature)
        {
            _registeredFeatures[feature.Name] = feature;
            feature.AvailabilityChanged += OnFeatureAvailabilityChanged;
        }

        public IFeature GetFeature(string featureName)
        {
            IFeature feature;
            return featureName != null && _registeredFeatures.TryGetValue(featureName, out feature) ? feature : null;
        }

        /// <summary>
        /// A feature is available only when it is registered and reports itself available. With
        /// isSafe a failing availability check counts as unavailable instead of throwing.
        /// </summary>
        public bool IsFeatureAvailable(string featureName, bool isSafe = false)
        {
            var feature = GetFeature(featureName);
            if (feature == null)
                return false;

            try
            {
                return feature.IsAvailable;
            }
            catch (Exception) when (isSafe)
            {
                return false;
            }
        }

        /// <summary>
        /// True when every named feature is available.
        /// </summary>
        public bool IsFeaturesAvailable(params string[] featureNames)
        {
            return featureNames.All(name => IsFeatureAvailable(name, true));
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
        /// Throws when the feature is not available, so the caller stops before using it.
        /// </summary>
        public void EnsureFeatureAvailable(string featureName)
        {
            if (!IsFeatureAvailable(featureName, true))
                throw new InvalidOperationException($"The feature '{featureName}' is not available.");
        }

        /// <summary>
        /// A control bound to features is enabled only while all of them are available.
        /// </summary>
        public void RegisterFeatureUsage(IEnumerable<string> featureNames, Control control = null)
        {
            if (control == null)
                return;

            _activeFeatureBindings[control] = featureNames.ToList();
            control.Disposed += UnregisterBinding;
            BindControl(control);
        }

        private void UnregisterBinding(object sender, EventArgs e)
        {
            var control = (Control)sender;
            control.Disposed -= UnregisterBinding;
            _activeFeatureBindings.Remove(control);
        }

        private void BindControl(Control control)
        {
            control.Enabled = IsFeaturesAvailable(_activeFeatureBindings[control].ToArray());
        }

        /// <summary>
        /// Runs the action only when the feature is available.
        /// </summary>
        public Task ExecuteIfAvailableAsync(string featureName, Action action)
        {
            if (IsFeatureAvailable(featureName, true))
                action();

            return Task.CompletedTask;
        }

        public Task ExecuteIfAvailableAsync(string featureName, Func<Task> action)
        {
            return IsFeatureAvailable(featureName, true) ? action() : Task.CompletedTask;
        }

        private void OnFeatureAvailabilityChanged(object sender, FeatureAvailabilityEventArgs e)
        {
            foreach (var control in _activeFeatureBindings.Keys.ToList())
                BindControl(control);

            FeatureAvailabilityChanged?.Invoke(this, e);
        }
    }
}
