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

        public string RawResult => Content;

        /// <summary>The reply's body, as the requests of the order-status generation read it.</summary>
        public string Data => Content;

        /// <summary>The reply's status as an HTTP response (its success flag, code and standard reason phrase).</summary>
        public System.Net.Http.HttpResponseMessage HttpResponse => new System.Net.Http.HttpResponseMessage(StatusCode);

        /// <summary>The reply's JSON, read member by member (null for an empty reply).</summary>
        public dynamic Response => string.IsNullOrEmpty(Content) ? null : Newtonsoft.Json.Linq.JObject.Parse(Content);

        /// <summary>The reply's JSON read as <typeparamref name="T"/>.</summary>
        public T ReadAs<T>() => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(Content);

        /// <summary>The API's error message, null for a reply that is no fault.</summary>
        public string Message => StatusCode == HttpStatusCode.OK ? null : Content;
    }
}
