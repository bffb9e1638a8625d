/*
 * Declares a struct nested in the chart control that pairs a double with a boolean in a fixed
 * field order.
 */
using System.Runtime.InteropServices;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
	/// <summary>
	/// UserControl encapsulating a market chart
	/// </summary>
	public sealed partial class CtlChart : AlroniaBaseUserControl, IChart, DRASALIA.IMarketChartInstrumentPropertiesProvider
	{
        /// <summary>
        /// Sequential layout keeps Value before IsValid in declaration order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct BarSeriesKey
        {
            public double Value;
            public bool IsValid;
        }
    }
}
