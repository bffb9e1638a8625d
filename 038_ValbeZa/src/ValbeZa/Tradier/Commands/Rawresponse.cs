using System.Net;

namespace ValbeZa.Tradier.Commands
{
    /// <summary>
    /// Immutable status, body and originating request handed to each response parser.
    /// </summary>
    public class RawResponse
    {
        public RawResponse(HttpStatusCode statusCode, string content, IApiRequest request)
        {
            StatusCode = statusCode;
            Content = content;
            Request = request;
        }
        public HttpStatusCode StatusCode { get; private set; }
        public string Content { get; private set; }
        public IApiRequest Request { get; private set; }
    }
}
