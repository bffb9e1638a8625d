/*
 * Carries the instrument connector being dragged as the payload of a drag-and-drop operation; the
 * constructor stores the given connector, and the public setter lets a handler read or replace it.
 */
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Holds information about a drag state
    /// </summary>
    public class InstrumentConnectorDragDropState
    {
        /// <summary>
        /// Gets the connector that is dragged
        /// </summary>
        public IInstrumentConnector Connector { get; set; }

        /// <summary>
        /// Constructs a new drag/drop state object
        /// </summary>
        /// <param name="connector">The connector that is dragged</param>
        public InstrumentConnectorDragDropState(IInstrumentConnector connector)
        {
            Connector = connector;
        }
    }
}
