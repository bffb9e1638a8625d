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

        public int Id { get; set; }
        public bool IsCancelled { get; set; }
        public DatafeedHistoryRequest DatafeedRequest { get; }
        public IBarStore Bars { get; }
        public DatafeedHistoryBarsCallback Callback { get; set; }
    }
}
