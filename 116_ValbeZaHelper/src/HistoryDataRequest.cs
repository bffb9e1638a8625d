using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
    /// <summary>A history request queued in a datafeed's request dispatcher: the bars gather in its store.</summary>
    public class HistoryDataRequest : IRequest
    {
        public HistoryDataRequest(DatafeedHistoryRequest request)
        {
            DatafeedRequest = request;
            Bars = new BarStore(request.Instrument, request.TimeFrame);
        }

        /// <summary>A request for the bars of an instrument, the newest <paramref name="index"/> bars back.</summary>
        public HistoryDataRequest(IInstrument instrument, int index, int barsCount, DatafeedHistoryBarsCallback callback)
            : this(new DatafeedHistoryRequest { Instrument = instrument })
        {
            Index = index;
            BarsCount = barsCount;
            Callback = callback;
        }

        public int Index { get; }
        public int BarsCount { get; }
        public int Id { get; set; }
        public bool IsCancelled { get; set; }
        public DatafeedHistoryRequest DatafeedRequest { get; }
        public IBarStore Bars { get; }
        public DatafeedHistoryBarsCallback Callback { get; set; }
    }
}
