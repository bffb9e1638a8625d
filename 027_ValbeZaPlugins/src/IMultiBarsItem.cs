namespace ValbeZa.Plugins
{
	/// <summary>
	/// Holds the data for an instrument and a timeframe
	/// </summary>
	public interface IMultiBarsItem
	{
		/// <summary>
		/// Open, High, Low, Close and the derived prices are per-bar series taken from Bars.
		/// </summary>
		IBars Bars { get; }
		IDataSeries Open { get; }
		IDataSeries High { get; }
		IDataSeries Low { get; }
		IDataSeries Close { get; }
		IDataSeries Median { get; }
		IDataSeries Typical { get; }
		IDataSeries Weighted { get; }
		ITimeSeries Time { get; }
		IDataSeries Volume { get; }
		/// <summary>
		/// The series used as input; it need not be one of the price series above.
		/// </summary>
		IDataSeries InSeries { get; }
		/// <summary>
		/// Index of the bar now being processed within these bars.
		/// </summary>
		int ProcessingBarIndex { get; }
	}

}
