using ValbeZa.Plugins;
using System;
using System.Collections.Generic;

namespace ValbeZa.QUAREVIA.Converters {
    /// <summary>
    /// Keeps the latest state of each open position, with long and short sides in separate maps so
    /// one side never overwrites the other.
    /// </summary>
    internal sealed class SnapshotConverter {
        private readonly Dictionary<Int32, WebAPI_1.OpenPosition> longPositions;
        private readonly DatafeedPosition position;
        private readonly Dictionary<Int32, WebAPI_1.OpenPosition> shortPositions;

        public DatafeedPosition GetPosition() {
            return this.position;
        }

        public SnapshotConverter(Instrument instrument, String accountName) {
            position = null;
            this.longPositions = new Dictionary<Int32, WebAPI_1.OpenPosition>();
            this.shortPositions = new Dictionary<Int32, WebAPI_1.OpenPosition>();
            this.position = new DatafeedPosition { Instrument = instrument, Account = accountName };
        }

        /// <summary>
        /// A later entry with the same position id replaces an earlier one on the chosen side. An
        /// empty sequence changes nothing, and the same position object is always returned.
        /// </summary>
        public DatafeedPosition Process(IEnumerable<WebAPI_1.OpenPosition> openPositions, Boolean isShortPositions) {
            foreach (var openPosition in openPositions) {
                if (!isShortPositions) {
                    this.longPositions[openPosition.id] = openPosition;
                    continue;
                }
                this.shortPositions[openPosition.id] = openPosition;
            }
            return this.position;
        }
    }
}
