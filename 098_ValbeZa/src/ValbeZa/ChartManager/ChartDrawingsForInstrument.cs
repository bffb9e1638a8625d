using System.Collections.Generic;
using ValbeZa.Plugins;
using System.Xml.Serialization;
using ValbeZa.ChartManager.DrawingWorkspace;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// Drawings for one instrument, built from either workspace item format and saved back in the
    /// newer one.
    /// </summary>
    public class ChartDrawingsForInstrument
    {
        public Instrument Instrument;

        private List<BaseDrawingWorkspaceItem> drawings;

        public ChartDrawingsForInstrument(Instrument instrument)
        {

        }

        public ChartDrawingsForInstrument(Instrument instrument, IEnumerable<DRASALIA.Taggable> objects, PanelDescriptor panel)
        {

        }

        public ChartDrawingsForInstrument(ChartDrawingsForInstrumentWorkspaceItem workspaceItem, ICore core)
        {

        }

        public ChartDrawingsForInstrument(NewChartDrawingsForInstrumentWorkspaceItem workspaceItem, ICore core)
        {

        }

        /// <summary>
        /// The colour visibility flag is optional and defaults to false.
        /// </summary>
        public void DrawToChart(CtlChart chart, bool checkIfColorsVisible = false)
        {

        }

        public NewChartDrawingsForInstrumentWorkspaceItem GetChartDrawingsForInstrumentWorkspaceItem()
        {
            return null;
        }

        public void AddChartDrawings(IEnumerable<BaseDrawingWorkspaceItem> objects)
        {
        }

        public BaseDrawingWorkspaceItem AddDrawing(object drawing, PanelDescriptor panel, string preset, bool userModeOnly)
        {
            return null;
        }

        /// <summary>
        /// Returns the internal list itself, not a copy, so callers that change it change this
        /// object's drawings.
        /// </summary>
        public List<BaseDrawingWorkspaceItem> ChartDrawings
        {
            get
            {
                return drawings;
            }
        }
    }
}
