/*
 * Requests a market-data streaming session by POST to markets/events/session. The reply becomes a
 * session id and stream URL, or an error reply when the raw response carries a message.
 */
namespace StreamingRequests
{
    using ApiRequests;
    using ValbeZa.Tradier.Commands;

    internal class StreamingSessionRequest
        : ApiRequestBase<CreateStreamingSessionResponse>
    {
        #region Properties

        public override System.Net.Http.HttpMethod Method => System.Net.Http.HttpMethod.Post;

        public override RequestKind Kind => RequestKind.MarketData;

        public override string Route => "markets/events/session";

        #endregion

        #region Constructor

        public StreamingSessionRequest()
        {
        }
        #endregion

        #region ParseResponse

        /// <summary>
        /// If the message marks an error, that reply is returned with the message. Otherwise the
        /// session's id and stream address from {"stream":{"url":…,"sessionid":…}}.
        /// </summary>
        protected override CreateStreamingSessionResponse ParseResponse(RawResponse response)
        {
            var msg = response.Message;
            var d0 = new CreateStreamingSessionResponse(this, msg);
            // The two-argument constructor sets HasError only for a non-null message, so a null
            // message falls through to parsing.
            if (d0.HasError) return d0;
            var stream = Newtonsoft.Json.Linq.JObject.Parse(response.Content)["stream"];
            // A missing "stream" object or key leaves SessionId or Url null instead of throwing.
            return new CreateStreamingSessionResponse(this) { SessionId = (string)stream?["sessionid"], Url = (string)stream?["url"] };
        }
        #endregion
    }
}
