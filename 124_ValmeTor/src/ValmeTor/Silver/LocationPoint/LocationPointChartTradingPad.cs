using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValmeTor.Silver.LocationPoint
{
    /// <summary>
    /// The LocationPoint pad beside a chart: its settings (a page for each time frame, the Fibonacci retracement and the
    /// target risk ratio) in a property grid, edited in place in the pad's state.
    /// </summary>
    public sealed class LocationPointChartTradingPad : AlroniaBaseUserControl, IChartTradingPad
    {
        private readonly ICore _core;
        private readonly PropertyGrid _grid;
        private IChart _chart;
        private Instrument _instrument;
        private TimeFrame _timeFrame;

        public LocationPointChartTradingPad(ICore core, IChart chart, LocationPointChartPadWorkspaceItem state)
        {
            _core = core;
            _chart = chart;
            State = state;
            _grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, SelectedObject = state };
            Controls.Add(_grid);
            Width = 250;
        }

        public LocationPointChartPadWorkspaceItem State { get; }

        public void SetParameters(IChart chart, Instrument instrument, TimeFrame tf)
        {
            _chart = chart;
            _instrument = instrument;
            _timeFrame = tf;
        }
    }
}
