using System.Collections.Generic;
using ValbeZa.Plugins;
using System.Xml.Serialization;
using ValbeZa.ChartManager.DrawingWorkspace;
using DrawingItemConverters;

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
            Instrument = instrument;
            drawings = new List<BaseDrawingWorkspaceItem>();
        }

        public ChartDrawingsForInstrument(Instrument instrument, IEnumerable<DRASALIA.Taggable> objects, PanelDescriptor panel) : this(instrument)
        {
            foreach (var drawing in objects)
                AddDrawing(drawing, panel, null, false);
        }

#if UNRESOLVED_API
        // The older workspace format: ChartDrawingsForInstrumentWorkspaceItem stands nowhere, and its drawings'
        // ChartDrawingObjectsWorkspaceItem is written against enums (DrawingEnums) that stand nowhere.
        public ChartDrawingsForInstrument(ChartDrawingsForInstrumentWorkspaceItem workspaceItem, ICore core)
        {

        }
#endif

        public ChartDrawingsForInstrument(NewChartDrawingsForInstrumentWorkspaceItem workspaceItem, ICore core)
        {
            Instrument = core?.InstrumentManager?.GetInstrument(workspaceItem.Symbol) as Instrument;
            drawings = workspaceItem.List ?? new List<BaseDrawingWorkspaceItem>();
        }

        /// <summary>
        /// The colour visibility flag is optional and defaults to false.
        /// </summary>
        public void DrawToChart(CtlChart chart, bool checkIfColorsVisible = false)
        {
            foreach (var drawing in drawings)
                drawing.DrawObject(chart, checkIfColorsVisible);
        }

        public NewChartDrawingsForInstrumentWorkspaceItem GetChartDrawingsForInstrumentWorkspaceItem()
        {
            return new NewChartDrawingsForInstrumentWorkspaceItem { Symbol = Instrument?.Symbol, List = drawings };
        }

        public void AddChartDrawings(IEnumerable<BaseDrawingWorkspaceItem> objects)
        {
            drawings.AddRange(objects);
        }

        /// <summary>
        /// Keeps a drawing as its workspace item; a drawing of a kind that has none is not kept (null).
        /// </summary>
        public BaseDrawingWorkspaceItem AddDrawing(object drawing, PanelDescriptor panel, string preset, bool userModeOnly)
        {
            var item = drawing is DRASALIA.IChartDrawing chartDrawing ? DrawingConverter.CreateWorkspaceItem(chartDrawing, panel) : null;
            if (item == null)
                return null;
            item.Preset = preset;
            drawings.Add(item);
            return item;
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
