/*
 * Partial interface that supplies the instrument's point value, digit count and chart font colour.
 */
using System.Drawing;


namespace DRASALIA
{	
	public partial interface IMarketChartInstrumentPropertiesProvider
	{
        double PointValue { get; }
        int Digits { get; }
        Color ChartFontColor { get; }
	}
}
