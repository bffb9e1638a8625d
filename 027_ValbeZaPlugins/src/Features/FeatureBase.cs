using System;

namespace ValbeZa.Plugins.Features
{
    /// <summary>
    /// Base of the named features: a subclass gives the name and tells whether it is available.
    /// </summary>
    public abstract class FeatureBase : IFeature
    {
        protected FeatureBase()
        {
        }

        protected FeatureBase(ICore core)
        {
            Core = core;
        }

        protected ICore Core { get; }

        public abstract string Name { get; }

        public abstract bool IsAvailable { get; }

        public virtual bool IsSubscriptionAvailable
        {
            get { return false; }
        }

        public virtual IFeatureRequestor Requestor
        {
            get { return null; }
        }

        public event EventHandler<FeatureAvailabilityEventArgs> AvailabilityChanged;

        public virtual void Init()
        {
        }

        /// <summary>
        /// Raises AvailabilityChanged with the current availability.
        /// </summary>
        protected void OnAvailabilityChanged()
        {
            AvailabilityChanged?.Invoke(this, new FeatureAvailabilityEventArgs(Name, IsAvailable));
        }

        public virtual void Dispose()
        {
        }
    }
}
