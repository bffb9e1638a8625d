using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DRASALIA;
using ValbeZa.ChartManager.DrawingWorkspace;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The drawings the user put on a chart (from the chart's menu, or restored with the workspace), each with the
    /// panel it stands on. They stay over a reload of the bars: PutOnPanels puts them on the new panels.
    /// </summary>
    internal sealed class ChartDrawingObjects : IEnumerable<IChartDrawing>
    {
        private readonly MarketChart _chart;
        private readonly List<KeyValuePair<IChartDrawing, int>> _drawings = new List<KeyValuePair<IChartDrawing, int>>();

        public ChartDrawingObjects(MarketChart chart)
        {
            _chart = chart;
        }

        /// <summary>
        /// Puts a drawing on its panel (the price panel when none is given); one in drawing mode takes its points
        /// from the mouse.
        /// </summary>
        public IChartDrawing AddFinishedDrawing(IChartDrawing drawing, PanelDescriptor panel = null)
        {
            _drawings.Add(new KeyValuePair<IChartDrawing, int>(drawing, panel?.PanelIndex ?? 0));
            // Before the bars come the chart has no panel: PutOnPanels puts the drawings on them then.
            GetPanel(panel?.PanelIndex ?? 0)?.Objects.Add(drawing);
            _chart.Mark2Invalidate(true);
            return drawing;
        }

        public void Clear()
        {
            foreach (var drawing in _drawings)
                GetPanel(drawing.Value)?.Objects.Remove(drawing.Key);
            _drawings.Clear();
            _chart.Mark2Invalidate(true);
        }

        public void PutOnPanels()
        {
            foreach (var drawing in _drawings)
                GetPanel(drawing.Value)?.Objects.Add(drawing.Key);
        }

        /// <summary>
        /// The finished drawings as the workspace keeps them, the drawings of the chart's instrument.
        /// </summary>
        public ChartDrawingsForInstrument GetDrawingsForInstrument(Instrument instrument)
        {
            var drawings = new ChartDrawingsForInstrument(instrument);
            foreach (var drawing in _drawings.Where(d => !d.Key.IsDrawingMode))
                drawings.AddDrawing(drawing.Key, new PanelDescriptor(drawing.Value), null, true);
            return drawings;
        }

        private ChartPanel GetPanel(int index)
        {
            return index < _chart.Panels.Count ? _chart.Panels[index] : null;
        }

        public IEnumerator<IChartDrawing> GetEnumerator()
        {
            return _drawings.Select(d => d.Key).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
