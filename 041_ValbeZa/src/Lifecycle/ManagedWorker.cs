using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace Core.Lifecycle
{
    /// <summary>A worker of the datafeed that releases what it holds when it is disposed.</summary>
    internal abstract class ManagedWorker : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
}

namespace RecoveryStates
{
    /// <summary>The base of the order-recovery state: what a recovery found.</summary>
    internal abstract class RecoveryStateBase
    {
    }
}

namespace PositionListeners
{
    /// <summary>Gets the datafeed's positions each time they change.</summary>
    internal abstract class DatafeedPositionListener
    {
        public abstract void OnPositionsChanged(List<DatafeedPosition> positions);
    }
}
