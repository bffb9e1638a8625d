namespace ApiRequests
{
    using System.Collections.Generic;
    using System.Linq;
    using ValbeZa.Tradier;
    using ValbeZa.Tradier.Commands;
    using Kind = ValbeZa.Tradier.Commands.RequestKind;

    /// <summary>
    /// Base for typed API requests: subclasses supply the route, kind and reply parsing, and this
    /// class collects query parameters and builds the query string from them.
    /// </summary>
    internal abstract class ApiRequestBase<TResponse>
        : IApiRequest<TResponse>, IApiRequest
        where TResponse : ApiResponse, new()
    {
        #region parameters

        /// <summary>
        /// One name/value pair, with the value turned into text when the pair is made, so a value
        /// changed later does not change the pair.
        /// </summary>
        private class RequestKey
        {
            private readonly string name;
            private readonly string value;

            public string GetName() => this.name;

            public string GetValue() => this.value;

            public RequestKey(string name, object value)
            {
                this.name = name;
                this.value = value.ToString();
            }

            public override string ToString()
            {
                return string.Format(
                    Util.CurrentLocale,
                    "{0}={1}",
                    this.name,
                    this.value);
            }

            /// <summary>
            /// Two pairs are equal only when both name and value match, so the set keeps the same
            /// name with different values as separate entries.
            /// </summary>
            public override bool Equals(object obj)
            {
                var other = obj as RequestKey;
                return other != null && this.name == other.name && this.value == other.value;
            }

            public override int GetHashCode()
            {
                return this.name.GetHashCode() ^ this.value.GetHashCode();
            }
        }

        /// <summary>
        /// A hash set drops exact duplicate pairs, but it keeps no order, so the query string order
        /// is not defined.
        /// </summary>
        private HashSet<RequestKey> parameters
            = new HashSet<RequestKey>();

        #endregion

        #region extended

        public abstract string Route { get; }

        public abstract Kind Kind { get; }

        protected abstract TResponse ParseResponse(RawResponse response);

        #endregion

        #region IAPIRequest

        private InstrumentCaching.InstrumentRegistry callbackHandler;

        public InstrumentCaching.InstrumentRegistry GetCallbackHandler()
            => this.callbackHandler;

        public void SetCallbackHandler(
            InstrumentCaching.InstrumentRegistry handler)
        {
            this.callbackHandler = handler;
        }

        /// <summary>
        /// Defaults to GET, and subclasses override it.
        /// </summary>
        public virtual System.Net.Http.HttpMethod Method => System.Net.Http.HttpMethod.Get;

        /// <summary>
        /// With no parameters this still yields a lone "?".
        /// </summary>
        public string Query
            => $"?{string.Join("&", this.parameters.Select(x => x.ToString()))}";

        /// <summary>
        /// Throws if one name was added with two different values, since the set holds both pairs
        /// but a dictionary needs unique keys.
        /// </summary>
        public IDictionary<string, string> QueryParameters
            => this.parameters.Concat(this.ExtraParamsKeys()).ToDictionary(x => x.GetName(), x => x.GetValue());

        /// <summary>
        /// Further query text ("name=value&amp;name=value"), sent with the parameters added one by one.
        /// </summary>
        protected string ExtraParams { get; set; }

        /// <summary>
        /// The reply's member that holds the data ParseResponse&lt;T&gt; reads; empty or null for the whole reply.
        /// </summary>
        protected string RootElement { get; set; }

        private IEnumerable<RequestKey> ExtraParamsKeys()
            => (this.ExtraParams ?? string.Empty).Split(new[] { '&' }, System.StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Split(new[] { '=' }, 2))
                .Select(x => new RequestKey(x[0], x.Length > 1 ? x[1] : string.Empty));

        public virtual EndpointType EndpointType => EndpointType.Inherit;

        public virtual bool IsPublic => false;

        /// <summary>
        /// The API's fault or error message in a reply ({"fault":{"faultstring":…}} or
        /// {"errors":{"error":…}}), else the reply itself when its status is not OK, else null.
        /// </summary>
        protected static string ExtractFaultMessage(RawResponse response)
        {
            try
            {
                var body = Newtonsoft.Json.Linq.JObject.Parse(response.Content);
                var fault = body.SelectToken("fault.faultstring") ?? body.SelectToken("errors.error");
                if (fault != null)
                    return fault.ToString();
            }
            catch (Newtonsoft.Json.JsonException)
            {
            }
            return response.StatusCode == System.Net.HttpStatusCode.OK ? null : response.Content;
        }

        /// <summary>The API's time format (UTC, with milliseconds).</summary>
        protected const string DateFormatStandard = "yyyy-MM-dd'T'HH:mm:ss.fff'Z'";

        /// <summary>
        /// True, with the reply's error set on the result, when the raw reply is a fault.
        /// </summary>
        protected bool ParseResponseForError(ApiResponse result, string rawResult)
        {
            if (!rawResult.TrimStart().StartsWith("{"))
                return false;
            var message = ExtractFaultMessage(new RawResponse(System.Net.HttpStatusCode.OK, rawResult, this));
            result.HasError = message != null;
            result.ErrorMessage = message;
            return result.HasError;
        }

        public TResponse GetResponse(RawResponse response) => this.ParseResponse(response);

        /// <summary>
        /// The reply read as <typeparamref name="T"/> (from its <see cref="RootElement"/> when one is set); a fault or
        /// a failed status gives an empty <typeparamref name="T"/> carrying the error.
        /// </summary>
        protected T ParseResponse<T>(RawResponse response) where T : ApiResponse, new()
        {
            var error = new T();
            if (string.IsNullOrEmpty(response?.Content) || this.ParseResponseForError(error, response.Content))
                return error;
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                error.HasError = true;
                error.ErrorMessage = ExtractFaultMessage(response);
                return error;
            }
            return string.IsNullOrEmpty(this.RootElement)
                ? response.ReadAs<T>()
                : Newtonsoft.Json.Linq.JObject.Parse(response.Content).SelectToken(this.RootElement)?.ToObject<T>() ?? error;
        }

        IApiResponse IApiRequest.ParseResponse(RawResponse response) => this.ParseResponse(response);

        #endregion

        public virtual void Init() { }

        /// <param name="name"> parameter name </param>
        /// <param name="value"> parameter value </param>
        public void AddQueryParameter(string name, object value)
        {
            // Null values are skipped, so a null parameter is left out of the query instead of
            // being sent empty.
            if (value != default(object))
            {
                this.parameters.Add(new RequestKey(name, value));
            }
        }
    }
}
