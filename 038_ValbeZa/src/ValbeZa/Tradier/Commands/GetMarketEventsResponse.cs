/*
 * Holds one parsed batch of market stream events as a level 1 quote, option update, time-and-sales
 * info and day OHLCV. Of these, MarketEventsRequest fills only Quote. The constructors forward the
 * request and error message to ApiResponse.
 */
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.Tradier.Commands
{
    public class GetMarketEventsResponse : ApiResponse
    {
        public PersistentLevel1Quote Quote { get; set; }
        public OptionUpdate OptionUpdate { get; set; }
        public DatafeedTimeSalesInfo TimeAndSales { get; set; }
        public DayOHLCV DayOHLCV { get; set; }

        public GetMarketEventsResponse() : base()
        {
        }

        public GetMarketEventsResponse(IApiRequest request) : base(request)
        {
        }

        public GetMarketEventsResponse(IApiRequest request, string errorMessage) : base(request, errorMessage)
        {
        }
    }
}
