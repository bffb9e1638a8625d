/*
 * Envelope for brokerage server replies: the non-generic base maps the state, error, message and
 * exceptionMessage JSON fields, and the generic subclass adds a typed "data" field whose type each
 * concrete response fixes through its base class.
 */
using Newtonsoft.Json;


namespace ValbeZa.RalvoZa.Models.Response
{
    public class BrokerageServerResponseBase
    {
        [JsonIgnore]
        public bool Success => true;

        [JsonProperty("state")]
        public int State { get; set; }

        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("exceptionMessage")]
        public string ExceptionMessage { get; set; }

        /// <summary>The server answered without an error.</summary>
        [JsonIgnore]
        public bool IsSuccessStatusCode => Error == null && ExceptionMessage == null;

        public BrokerageServerResponseBase()
        {
        }
    }

    /// <summary>
    /// TResult is the payload type that Newtonsoft.Json reads from and writes to the "data" JSON
    /// field.
    /// </summary>
    public class BrokerageServerResponseBase<TResult> : BrokerageServerResponseBase
    {
        [JsonProperty("data")]
        public TResult Data { get; set; }

        public BrokerageServerResponseBase()
        {
        }
    }
}
