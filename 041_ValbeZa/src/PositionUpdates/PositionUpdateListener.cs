/*
 * Base class for managed workers that take position lists; each subclass decides what
 * OnPositionsReceived does with the list.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;
using Core.Lifecycle;

namespace PositionUpdates
{
    internal abstract class PositionUpdateListener : ManagedWorker
    {
        protected PositionUpdateListener() { }

        public abstract void OnPositionsReceived(List<DatafeedPosition> positions);
    }
}
