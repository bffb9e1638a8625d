/*
 * A named feature that reports whether it and its subscription are available, raises an event when
 * availability changes, and exposes a requestor.
 */
using System;

namespace ValbeZa.Plugins.Features
{
    public interface IFeature : IInitable, IDisposable
    {
        string Name { get; }

        bool IsAvailable { get; }

        bool IsSubscriptionAvailable { get; }

        IFeatureRequestor Requestor { get; }

        event EventHandler<FeatureAvailabilityEventArgs> AvailabilityChanged;
    }
}
