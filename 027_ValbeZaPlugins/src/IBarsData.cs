namespace ValbeZa.Plugins
{
    /// <summary>
    /// The bars of the chart in front: its instrument, time frame and bar type, and its data series
    /// by index (0 is the main series).
    /// </summary>
    public interface IBarsData
    {
        IInstrument Instrument { get; }

        ITimeFrame TimeFrame { get; }

        string BarType { get; }

        IBarsSeries this[int dataSeries] { get; }
    }

    /// <summary>
    /// One data series of a chart.
    /// </summary>
    public interface IBarsSeries
    {
        /// <summary>
        /// The loaded bars within the request's range; all of them for a null request.
        /// </summary>
        BarsList LoadData(DatafeedHistoryRequest request);
    }
}
