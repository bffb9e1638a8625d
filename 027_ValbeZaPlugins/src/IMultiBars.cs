/*
 * Bar data for several instrument and timeframe pairs, looked up by timeframe alone or with an
 * instrument or symbol, plus parallel series collections of prices, volumes, times, instruments,
 * timeframes and processing indexes.
 */
using System;

namespace ValbeZa.Plugins
{

	public interface IMultiBars : ISeriesCollection<IMultiBarsItem>
	{
		IBars GetBars(ITimeFrame tf);

		IBars GetBars(IInstrument instrument, ITimeFrame tf);

		int GetProcessingBarIndex(ITimeFrame tf);

		int GetProcessingBarIndex(IInstrument instrument, ITimeFrame tf);

		IMultiBarsItem GetBarsItem(ITimeFrame tf);

		/// <summary>
		/// Only GetBarsItem accepts a symbol string; GetBars, GetProcessingBarIndex and
		/// IsBarsExists take an IInstrument.
		/// </summary>
		IMultiBarsItem GetBarsItem(String symbol, ITimeFrame tf);

		IMultiBarsItem GetBarsItem(IInstrument instrument, ITimeFrame tf);

		/// <summary>
		/// Lets a caller test for bars of a timeframe before fetching them.
		/// </summary>
		bool IsBarsExists(ITimeFrame tf);
		
		bool IsBarsExists(IInstrument instrument, ITimeFrame tf);

		IMultiBarsItem MainBarsItem { get; }
		/// <summary>
		/// Both combine properties are settable, unlike every other member here.
		/// </summary>
		IApiDataCombine DataCombine { get; set; }
		IApiDataCombine ParentDataCombine { get; set; }
		ISeriesCollection<IBars> BarsArray { get; }
		ISeriesCollection<IDataSeries> Opens { get; }
		ISeriesCollection<IDataSeries> Highs { get; }
		ISeriesCollection<IDataSeries> Lows { get; }
		ISeriesCollection<IDataSeries> Closes { get; }
		ISeriesCollection<IDataSeries> Medians { get; }
		ISeriesCollection<IDataSeries> Typicals { get; }
		ISeriesCollection<IDataSeries> Weighteds { get; }
		ISeriesCollection<IDataSeries> Volumes { get; }
		ISeriesCollection<ITimeSeries> Times { get; }
		ISeriesCollection<IInstrument> Instruments { get; }
		ISeriesCollection<ITimeFrame> TimeFrames { get; }
		/// <summary>
		/// An int collection alongside the per-item ProcessingBarIndex of IMultiBarsItem.
		/// </summary>
		ISeriesCollection<int> ProcessingBarIndexes { get; }
	}
}
