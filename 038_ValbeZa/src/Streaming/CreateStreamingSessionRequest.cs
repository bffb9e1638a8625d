/*
 * Declares a market-data request for a streaming session whose HTTP method, route and parsed
 * result are all null, so only its request kind carries a value.
 */
using ValbeZa.Tradier.Commands;
using System.Net.Http;

namespace Streaming
{
    internal class CreateStreamingSessionRequest : kL03lEB24HQ6KE8hlYI.RequestBase<CreateStreamingSessionResponse>
    {
        public override HttpMethod Method { get { return null; } }
        public override RequestKind Kind { get { return RequestKind.MarketData; } }

        public override string Route { get { return null; } }

        protected override CreateStreamingSessionResponse ParseResponse(RawResponse response)
        {
            // Returns null whatever the raw response holds.
            return null;
        }
    }
}
