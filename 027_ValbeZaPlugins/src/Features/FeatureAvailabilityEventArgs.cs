using System;

namespace ValbeZa.Plugins.Features
{
    /// <summary>
    /// Tells which feature changed and whether it is now available.
    /// </summary>
    public class FeatureAvailabilityEventArgs : EventArgs
    {
        public FeatureAvailabilityEventArgs(string featureId, bool isAvailable)
        {
            FeatureId = featureId;
            IsAvailable = isAvailable;
        }

        public string FeatureId { get; }

        public bool IsAvailable { get; }

        /// <summary>
        /// Raises the feature's error: the handler's action that shows it runs.
        /// </summary>
        public void RaiseError(Action showError)
        {
            showError();
        }
    }

    public delegate void FeatureAvailabilityEventHandler(FeatureAvailabilityEventArgs e);
}
