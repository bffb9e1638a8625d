/*
 * Sends typed REST calls through RestSharp and turns their JSON replies into PagedResponse results
 * or exceptions. Each Execute* helper builds a request with CreateRequest, adds an optional JSON
 * body and hands it to ExecuteRequestAsync. ExecuteRequestAsync takes a cached client from
 * GetRestClientAsync, which fetches an authenticator on every call. When a first reply yields no
 * data, the client is rebuilt with a forced authenticator and the call is sent once more.
 * Subclasses must override GetBaseUrl before the first call, and may also override
 * IsLoggingEnabled, ResolveCancelToken and Dispose(bool).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Helper;
using Cancellation;
using Placeholders;
using Responses;
using RestSharp;
using Services;
using Tokens;
using ValbeZa.zalveTro;
using Method = RestSharp.Method;

namespace RestGateway
{
    internal abstract class RestClientBase : ICancellableService, IDisposable
    {
        /// <summary>
        /// Name and value pair used for headers, URL segments and query parameters; the value is
        /// stored already converted to a string.
        /// </summary>
        protected class RequestParameter
        {
            private string name;

            private string value;

            public string GetName()
            {
                return name;
            }

            public void SetName(string name)
            {
                this.name = name;
            }

            public string GetValue()
            {
                return value;
            }

            public void SetValue(string value)
            {
                this.value = value;
            }

            public RequestParameter()
            {
            }

            /// <summary>
            /// Forwards to the object overload, so strings pass through the same invariant-culture
            /// conversion as any other value.
            /// </summary>
            public RequestParameter(string name, string value) : this(name, (object) value)
            {
            }

            public RequestParameter(string name, object value)
            {
                SetName(name);
                SetValue(ToValueString(value));
            }

            /// <summary>
            /// A DateTime becomes day.month.year with a 24-hour time; any other value is converted
            /// with the invariant culture, so a double 1.5 gives "1.5" whatever the machine's
            /// locale.
            /// </summary>
            private static string ToValueString(object value)
            {
                return value is DateTime date
                    ? date.ToString("dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)
                    : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Taken from the settings chain in the constructor and may be null; every use goes through
        /// ?. so a missing logger only skips logging.
        /// </summary>
        private readonly zalveTroRequestLogger requestLogger;

        private readonly IApiServices services;

        /// <summary>
        /// Built lazily by GetRestClientAsync and set back to null by ShouldRetryAsync so the retry
        /// uses a new client.
        /// </summary>
        private IRestClient client;

        /// <summary>
        /// Holds the default token, which never cancels, until SetStopToken is called.
        /// </summary>
        private CancellationToken stopToken;

        protected RestClientBase(IApiServices settings)
        {
            services = settings;
            requestLogger = settings?.Manager?.Core?.GetxYardsRequestLogger();
        }

        public CancellationToken StopToken()
        {
            return stopToken;
        }

        public void SetStopToken(CancellationToken value)
        {
            stopToken = value;
        }

        protected IApiServices GetConfig()
        {
            return services;
        }

        /// <summary>
        /// The base returns null, and new Uri(null) throws ArgumentNullException in
        /// InitializeClient, so a subclass must supply a URL before any Execute* call.
        /// </summary>
        protected virtual string GetBaseUrl()
        {
            return null;
        }

        protected virtual bool IsLoggingEnabled()
        {
            return false;
        }

        protected Task<TResponse> ExecuteAsync<TResponse>(
            string resource,
            IEnumerable<RequestParameter> headerParams = null,
            IEnumerable<RequestParameter> urlSegments = null,
            IEnumerable<RequestParameter> queryParams = null) where TResponse : PagedResponse
        {
            return ExecuteRequestAsync<TResponse>(CreateRequest(resource, Method.GET, headerParams, urlSegments, queryParams));
        }

        /// <summary>
        /// Sends its body with a GET request, not a POST, and always reads the reply as a plain
        /// PagedResponse.
        /// </summary>
        protected Task<PagedResponse> ExecuteWithBodyAsync<TBody>(
            string resource,
            TBody body = null,
            IEnumerable<RequestParameter> headerParams = null,
            IEnumerable<RequestParameter> urlSegments = null,
            IEnumerable<RequestParameter> queryParams = null) where TBody : EmptyMessage
        {
            var request = CreateRequest(resource, Method.GET, headerParams, urlSegments, queryParams);
            AddJsonBody(request, body);
            return ExecuteRequestAsync<PagedResponse>(request);
        }

        /// <summary>
        /// POST with an optional JSON body; the reply is read as TResponse.
        /// </summary>
        protected Task<TResponse> ExecuteWithBodyResultAsync<TResponse, TBody>(
            string resource,
            TBody body = default(TBody),
            IEnumerable<RequestParameter> headerParams = null,
            IEnumerable<RequestParameter> urlSegments = null,
            IEnumerable<RequestParameter> queryParams = null)
            where TResponse : PagedResponse
            where TBody : EmptyMessage
        {
            var request = CreateRequest(resource, Method.POST, headerParams, urlSegments, queryParams);
            AddJsonBody(request, body);
            return ExecuteRequestAsync<TResponse>(request);
        }

        protected Task<PagedResponse> ExecuteWithDataAsync<TBody>(
            string resource,
            TBody body = default(TBody),
            IEnumerable<RequestParameter> headerParams = null,
            IEnumerable<RequestParameter> urlSegments = null,
            IEnumerable<RequestParameter> queryParams = null)
            where TBody : EmptyMessage
        {
            var request = CreateRequest(resource, Method.PUT, headerParams, urlSegments, queryParams);
            AddJsonBody(request, body);
            return ExecuteRequestAsync<PagedResponse>(request);
        }

        /// <summary>
        /// DELETE with a JSON body; since the method is DELETE, CreateRequest puts the query
        /// parameters into the query string.
        /// </summary>
        protected Task<TResponse> ExecuteWithContentAsync<TResponse, TBody>(
            string resource,
            TBody body = default(TBody),
            IEnumerable<RequestParameter> headerParams = null,
            IEnumerable<RequestParameter> urlSegments = null,
            IEnumerable<RequestParameter> queryParams = null)
            where TResponse : PagedResponse
            where TBody : EmptyMessage
        {
            var request = CreateRequest(resource, Method.DELETE, headerParams, urlSegments, queryParams);
            AddJsonBody(request, body);
            return ExecuteRequestAsync<TResponse>(request);
        }

        /// <summary>
        /// Unlike the other body helpers, the body parameter comes after urlSegments, so callers
        /// that pass arguments by position must follow this order.
        /// </summary>
        protected Task<PagedResponse> ExecuteWithModelAsync<TBody>(
            string resource,
            IEnumerable<RequestParameter> headerParams = null,
            IEnumerable<RequestParameter> urlSegments = null,
            TBody body = default(TBody),
            IEnumerable<RequestParameter> queryParams = null)
            where TBody : EmptyMessage
        {
            var request = CreateRequest(resource, Method.POST, headerParams, urlSegments, queryParams);
            AddJsonBody(request, body);
            return ExecuteRequestAsync<PagedResponse>(request);
        }

        protected Task<TResponse> ExecuteWithModelResultAsync<TResponse, TBody>(
            string resource,
            IEnumerable<RequestParameter> headerParams = null,
            IEnumerable<RequestParameter> urlSegments = null,
            TBody body = default(TBody),
            IEnumerable<RequestParameter> queryParams = null)
            where TResponse : PagedResponse
            where TBody : EmptyMessage
        {
            var request = CreateRequest(resource, Method.PATCH, headerParams, urlSegments, queryParams);
            AddJsonBody(request, body);
            return ExecuteRequestAsync<TResponse>(request);
        }

        /// <summary>
        /// If LoadConfigAsync yields null, the ?. skips Authenticate and the request is sent
        /// without credentials.
        /// </summary>
        private async Task<WebRequest> GetWebRequestAsync(Uri uri)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            (await LoadConfigAsync().ConfigureAwait(false))?.Authenticate(request);
            return request;
        }

        /// <summary>
        /// Bypasses RestSharp; when outStream is given the reply body is copied into it before the
        /// headers are returned, and the response is disposed when the using block ends.
        /// </summary>
        protected async Task<WebHeaderCollection> GetWebHeadersAsync(Uri uri, Stream outStream)
        {
            var webRequest = await GetWebRequestAsync(uri).ConfigureAwait(false);
            using (var response = await webRequest.GetResponseAsync().ConfigureAwait(false))
            {
                if (outStream != null)
                    await response.GetResponseStream().CopyToAsync(outStream).ConfigureAwait(false);
                return response.Headers;
            }
        }

        /// <summary>
        /// isFirstTry limits the retry to one: the recursive call passes false, and
        /// ShouldRetryAsync then always declines.
        /// </summary>
        private async Task<TResponse> ExecuteRequestAsync<TResponse>(IRestRequest request, bool isFirstTry = true)
            where TResponse : PagedResponse
        {
            var restClient = await GetRestClientAsync().ConfigureAwait(false);
            if (IsLoggingEnabled())
                requestLogger?.Debug($"HTTP {request.Method} -> {BuildUrl(restClient, request)}");

            // The token comes from ResolveCancelToken, so a subclass can cancel requests with a
            // token other than StopToken.
            var response = await restClient.ExecuteTaskAsync(request, ResolveCancelToken()).ConfigureAwait(false);
            if (IsLoggingEnabled())
                requestLogger?.Debug($"HTTP {request.Method} (response) -> {(int)response.StatusCode} {response.StatusCode}");

            // The models name their keys with Json.NET's attributes, so the reply is read with it.
            var body = ValbeZa.ZendaRia.ZendaRiaServices.Impl.ZendaRiaApiAuthenticator.ParseBody(response.Content);
            // Stays null when the body could not be parsed, and a null here is what lets
            // ShouldRetryAsync try again.
            var data = body?.ToObject<TResponse>();
            if (await ShouldRetryAsync(request, isFirstTry, data).ConfigureAwait(false))
                return await ExecuteRequestAsync<TResponse>(request, false).ConfigureAwait(false);

            // The error text is the first non-null of the body's "message" field, the parsed
            // Error, the transport error message and the HTTP status description.
            var reason = (string)body?["message"] ?? data?.Error ?? response.ErrorMessage ?? response.StatusDescription;
            // The checks run in a fixed order: 401 and 403 get their own exceptions even when a
            // body parsed, a transport failure comes next, and any status of 400 or more, or a
            // missing body, ends in the general service exception.
            if (response.StatusCode == HttpStatusCode.Unauthorized)
                throw new ValbeZa.ZendaRia.ZendaRiaServices.ZendaRiaAuthServiceException(reason);
            if (response.StatusCode == HttpStatusCode.Forbidden)
                throw new ValbeZa.ZendaRia.ZendaRiaServices.ZendaRiaAccessDeniedException(reason);
            if (response.ResponseStatus != ResponseStatus.Completed)
                throw new ValbeZa.ZendaRia.ZendaRiaServices.ZendaRiaNotConnectedException(reason, response.ErrorException);
            // For example, a 404 whose JSON still parses throws here with the parsed data
            // attached, while a 200 with no parsable body throws with null data.
            if ((int)response.StatusCode >= 400 || data == null)
                throw new ValbeZa.ZendaRia.ZendaRiaServices.ZendaRiaServiceException(reason, data);

            return data;
        }

        private async Task<bool> ShouldRetryAsync<TResponse>(IRestRequest request, bool isFirstTry, TResponse responseData) where TResponse : PagedResponse
        {
            // One more try, with a fresh token, when the first reply gave nothing and a token can be had.
            if (!isFirstTry || responseData != null || !services.Authentificator.IsAuthenticated())
                return false;

            // Dropping the cached client makes GetRestClientAsync build a new one, and force =
            // true asks the authenticator service for a fresh token.
            client = null;
            await GetRestClientAsync(true).ConfigureAwait(false);
            return true;
        }

        private IRestRequest CreateRequest(
            string resource,
            Method method,
            IEnumerable<RequestParameter> headerParams,
            IEnumerable<RequestParameter> urlSegments,
            IEnumerable<RequestParameter> queryParams)
        {
            var request = new RestRequest(resource, method);
            foreach (var header in headerParams ?? new RequestParameter[0])
                request.AddHeader(header.GetName(), header.GetValue());
            foreach (var segment in urlSegments ?? new RequestParameter[0])
                request.AddUrlSegment(segment.GetName(), segment.GetValue());
            // GET and DELETE put their parameters into the query string as QueryString parameters;
            // every other method adds them with AddQueryParameter.
            if (method == Method.GET || method == Method.DELETE)
                AddQueryStringParameters(request, queryParams);
            else
                AddQueryParameters(request, queryParams);
            return request;
        }

        private static void AddFormParameters(IRestRequest request, IEnumerable<RequestParameter> queryParams)
        {
            foreach (var parameter in queryParams ?? new RequestParameter[0])
                request.AddParameter(parameter.GetName(), parameter.GetValue(), ParameterType.GetOrPost);
        }

        private static void AddQueryParameters(IRestRequest request, IEnumerable<RequestParameter> queryParams)
        {
            foreach (var parameter in queryParams ?? new RequestParameter[0])
                request.AddQueryParameter(parameter.GetName(), parameter.GetValue());
        }

        private static void AddQueryStringParameters(IRestRequest request, IEnumerable<RequestParameter> queryParams)
        {
            foreach (var parameter in queryParams ?? new RequestParameter[0])
                request.AddParameter(parameter.GetName(), parameter.GetValue(), ParameterType.QueryString);
        }

        private static void AddJsonBody<TBody>(
            IRestRequest request,
            TBody body)
            where TBody : EmptyMessage
        {
            // A null body adds nothing, so the request goes out with no content; otherwise the
            // body is serialised with Json.NET and sent as application/json.
            if (body != null)
                request.AddParameter("application/json", Newtonsoft.Json.JsonConvert.SerializeObject(body), ParameterType.RequestBody);
        }

        /// <summary>
        /// Virtual so a subclass can combine or replace the stop token for each request.
        /// </summary>
        protected virtual CancellationToken ResolveCancelToken()
        {
            return StopToken();
        }

        private string BuildUrl(IRestClient client, IRestRequest request)
        {
            return client.BuildUri(request).ToString();
        }

        /// <summary>
        /// The authenticator is replaced on every call, not only when the client is created, so
        /// each request uses whatever the authenticator service returns at that moment.
        /// </summary>
        private async Task<IRestClient> GetRestClientAsync(bool force = false)
        {
            if (client == null)
                InitializeClient();
            client.Authenticator = await services.Authentificator.CreateAuthenticatorAsync(force).ConfigureAwait(false);
            return client;
        }

        private void InitializeClient()
        {
            client = CreateClient<RestClient>(new Uri(GetBaseUrl()));
        }

        protected Task<ITokenAuthenticator> LoadConfigAsync()
        {
            return services.Authentificator.CreateAuthenticatorAsync();
        }

        /// <summary>
        /// The new() constraint lets any IRestClient type be built here, with only its base URL
        /// set.
        /// </summary>
        internal static IRestClient CreateClient<TClient>(Uri url) where TClient : IRestClient, new()
        {
            return new TClient { BaseUrl = url };
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The base releases nothing; subclasses that hold resources override this, and Dispose()
        /// also suppresses finalisation.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
