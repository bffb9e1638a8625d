/*
 * Reads market events for a set of symbols from the streaming session endpoint and builds a level
 * 1 quote from them. Init copies SessionId and the symbol list into the query, so both must be
 * filled first. Symbols starts empty and can only be added to.
 */
using System.Collections.Generic;
using System.Net.Http;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using ApiRequests;

namespace ValbeZa.Tradier.Commands.Requests
{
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
            AddQueryParameter("sessionid", SessionId);
            // Symbols are joined with commas, so X and Y become "X,Y", and an empty list sends an
            // empty value.
            AddQueryParameter("symbols", string.Join(",", Symbols));
        }

        protected override GetMarketEventsResponse ParseResponse(RawResponse res)
        {
            var response = new GetMarketEventsResponse(this);
            // The reply is checked for errors, then read as the stream's events, one JSON object a
            // line: the last "quote" event gives the quote (bid, ask, sizes, time in ms since 1970),
            // a "trade" event its last price and cumulative volume.
            if (res?.RawResult == null || ParseResponseForError(response, res.RawResult))
                return response;

            double last = 0;
            long volume = 0;
            // CR and LF both split lines and blank lines are dropped. Each remaining line must
            // parse as a complete JSON object.
            foreach (var line in res.RawResult.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                var evt = Newtonsoft.Json.Linq.JObject.Parse(line);
                // Event time prefers date and falls back to biddate: a value of 90000 lands 90
                // seconds after the Unix epoch before conversion to local time.
                var time = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddMilliseconds(Util.ParseDouble((string)evt["date"] ?? (string)evt["biddate"])).ToLocalTime();
                switch ((string)evt["type"])
                {
                    case "trade":
                        last = Util.ParseDouble((string)evt["price"]);
                        volume = Util.ParseLong((string)evt["cvol"]);
                        break;
                    case "quote":
                        // A quote sees only trades earlier in the text, so one arriving before any
                        // trade gets last 0 and volume 0. Sizes are read as long and cast to int.
                        response.Quote = new PersistentLevel1Quote(null, Util.ParseDouble((string)evt["ask"]), Util.ParseDouble((string)evt["bid"]), last,
                            (int)Util.ParseLong((string)evt["asksz"]), (int)Util.ParseLong((string)evt["bidsz"]), volume, time);
                        break;
                }
            }
            return response;
        }
    }
}
