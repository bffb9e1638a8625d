using System.Collections.Generic;
using ValbeZa.Plugins;
using PositionUpdates;

namespace PositionSnapshot
{
    /// <summary>
    /// Keeps the latest list of received positions for later reading.
    /// </summary>
    internal sealed class PositionSnapshotHandler : PositionUpdateListener
    {
        private readonly List<DatafeedPosition> positions;

        public List<DatafeedPosition> Positions { get { return null; } }

        /// <summary>
        /// Each update is delivered as a whole list of positions.
        /// </summary>
        public override void OnPositionsReceived(List<DatafeedPosition> positions) { }

        public PositionSnapshotHandler() { }
    }
}
