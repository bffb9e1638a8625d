using System.Collections.Generic;
using System.Net.Http;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using ApiRequests;

namespace ValbeZa.Tradier.Commands.Requests
{
    /// <summary>
    /// Opens a streaming market events session on the stream endpoint. SessionId and Symbols
    /// describe the session.
    /// </summary>
    internal class MarketEventsRequest : ApiRequestBase<GetMarketEventsResponse>
    {
        public override HttpMethod Method => HttpMethod.Get;
        public override EndpointType EndpointType => EndpointType.Stream;
        public override RequestKind Kind => RequestKind.MarketData;
        public override string Route => "markets/events/session";

        public string SessionId { get; set; }
        public List<string> Symbols { get; } = new List<string>();

        public override void Init()
        {
            base.Init();
        }

        protected override GetMarketEventsResponse ParseResponse(RawResponse res)
        {
            var response = new GetMarketEventsResponse(this);
            // The reply is only checked for errors here. No quote, option, trade or OHLCV field is
            // filled.
            if (res?.RawResult == null || ParseResponseForError(response, res.RawResult))
                return response;

            return response;
        }
    }
}
