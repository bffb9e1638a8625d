/*
 * Forwards each position list it receives to the delegate in PositionsReceived; if no delegate is
 * assigned, the list is dropped.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using PositionUpdates;

namespace PositionRelay
{
    internal sealed class PositionRelay2 : PositionUpdateListener
    {
        public Action<List<DatafeedPosition>> PositionsReceived;

        public override void OnPositionsReceived(List<DatafeedPosition> positions) => PositionsReceived?.Invoke(positions);

        public PositionRelay2() { }
    }
}
