using System;
using ValbeZa.Plugins;

namespace DRASALIA
{
	/// <summary>
	/// The chart's view and series settings, kept by the chart window that shows the chart and
	/// saved with it.
	/// </summary>
	public partial interface IMarketChartInstrumentPropertiesProvider
	{
		/// <summary>
		/// Number of columns in view, and columns scrolled back from the last bar.
		/// </summary>
		double ShowCols { get; set; }
		double ShiftCols { get; set; }
		double StartCol { get; set; }
		double MinShowCols { get; }
		int TicksForVisibleColumns { get; set; }
		DateTime EndDateInUtc { get; set; }
		void ScrollChartToDate(DateTime date);

		bool AntiAliasing { get; set; }
		bool SelectionMode { get; set; }
		bool ShowSessionBreak { get; }
		bool ShouldShowEmptySessions { get; }
		bool AutoscalePricePanel { get; }

		string Symbol { get; set; }
		DatafeedHistoryPeriodicity IntervalType { get; set; }
		int IntervalWidth { get; set; }
		ChartDataSerie BaseDataSerie { get; }
		ChartDataSerie DefaultDataSerie { get; }
		IChartDataSeriesProvider DataSeriesProvider { get; }

		double ReversalTick { get; set; }
		double KagiBarTickStep { get; set; }
		double KagiBarReferencePrice { get; set; }
		int KagiBarReversalAmountType { get; set; }
		double KagiBarReversalAmount { get; set; }
		int LineBreakRange { get; set; }

		event EventHandler InstrumentPropertiesSaving;
		void FireChartSettingsChangedByUserEvent();
	}
}
