/*
 * Keeps a copy of the most recent position list delivered to it, replacing the previous contents
 * on each update.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;
using PositionUpdates;

namespace PositionSnapshot
{
    internal sealed class PositionSnapshotHandler : PositionUpdateListener
    {
        private readonly List<DatafeedPosition> positions;

        public List<DatafeedPosition> Positions { get { return positions; } }

        public override void OnPositionsReceived(List<DatafeedPosition> positions)
        {
            // Clear followed by AddRange replaces the contents and keeps the same list instance,
            // so anyone holding Positions sees the new contents; a null argument throws only after
            // the old contents are gone.
            this.positions.Clear();
            this.positions.AddRange(positions);
        }

        public PositionSnapshotHandler()
        {
            positions = new List<DatafeedPosition>();
        }
    }
}
