using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using RestSharp;
using RestSharp.Authenticators;

namespace ValbeZa.Helper.RestClient
{
    /// <summary>
    ///  Custom REST client
    /// </summary>
    public partial class RestClient : IDisposable
    {
        /// <summary>
        /// Rest client
        /// </summary>
        private IRestClient _restClient;

        /// <summary>
        /// Authentication provider
        /// </summary>
        private readonly IAuthenticationProvider _authenticationProvider;

        /// <summary>
        /// Base URL
        /// </summary>
        private readonly Uri _baseUrl;

        /// <summary>
        /// User agent
        /// </summary>
        private string _userAgent;

        /// <summary>
        /// Cancellation token
        /// </summary>
        private CancellationToken _cancellationToken;

        /// <summary>
        ///  Creates new instance of REST client
        /// </summary>
        /// <param name="baseUrl">Base URL</param>
        /// <param name="authenticationProvider">Authentication provider</param>
        public RestClient(Uri baseUrl, IAuthenticationProvider authenticationProvider)
        {
            _baseUrl = baseUrl;
            _authenticationProvider = authenticationProvider;
            InitRestClient();
        }

        /// <summary>
        ///  Base URL
        /// </summary>
        public Uri BaseUrl => _baseUrl;

        /// <summary>
        ///  User agent
        /// </summary>
        public string UserAgent
        {
            get => _userAgent;
            set
            {
                _userAgent = value;
                // The value is copied onto the existing inner client at once, since it is created
                // only in the constructor.
                _restClient.UserAgent = value;
            }
        }

        /// <summary>
        ///  Cancellation Token
        /// </summary>
        public CancellationToken CancellationToken
        {
            get => _cancellationToken;
            set
            {
                // The token is read at each request, so changing it affects only requests started
                // afterwards.
                _cancellationToken = value;
            }
        }

        /// <summary>
        /// Executes get request
        /// </summary>
        /// <typeparam name="TResponse"></typeparam>
        /// <param name="resource">Resource</param>
        /// <param name="queryParams">Query parameters</param>
        /// <param name="querySegmentsParams">Query segments</param>
        /// <param name="headers">Headers</param>
        /// <returns>Response </returns>
        public Task<TResponse> GetAsync<TResponse>(string resource, IEnumerable<Parameter> queryParams = null,
            IEnumerable<Parameter> querySegmentsParams = null, IEnumerable<Parameter> headers = null)
            where TResponse : class, IRestResponse
        {
            var request = CreateRequest(resource, Method.GET, queryParams, querySegmentsParams, headers);
            return ExecuteRequestAsync<TResponse>(request);
        }


        /// <summary>
        /// Executes post request
        /// </summary>
        /// <typeparam name="TRequest"></typeparam>
        /// <param name="resource">Resource</param>
        /// <param name="request">Request</param>
        /// <param name="queryParams">Query parameters</param>
        /// <param name="querySegmentsParams">Query segments</param>
        /// <param name="headers">Headers</param>
        /// <returns>Response </returns>
        public Task<RestResponse> PostAsync<TRequest>(string resource, TRequest request = null,
            IEnumerable<Parameter> queryParams = null, IEnumerable<Parameter> querySegmentsParams = null,
            IEnumerable<Parameter> headers = null) where TRequest : class, IRestRequest
        {
            var rr = CreateBodyRequest<TRequest, RestResponse>(resource, Method.POST, request, queryParams,
                querySegmentsParams, headers);

            return ExecuteRequestAsync<RestResponse>(rr);
        }

        /// <summary>
        /// Executes post request
        /// </summary>
        /// <typeparam name="TResponse"></typeparam>
        /// <typeparam name="TRequest"></typeparam>
        /// <param name="resource">Resource</param>
        /// <param name="request">Request</param>
        /// <param name="queryParams">Query parameters</param>
        /// <param name="querySegmentsParams">Query segments</param>
        /// <param name="headers">Headers</param>
        /// <returns>Response </returns>
        public Task<TResponse> PostAsync<TResponse, TRequest>(string resource, TRequest request = null,
            IEnumerable<Parameter> queryParams = null, IEnumerable<Parameter> querySegmentsParams = null,
            IEnumerable<Parameter> headers = null)
            where TResponse : class, IRestResponse where TRequest : class, IRestRequest
        {
            var rr = CreateBodyRequest<TRequest, TResponse>(resource, Method.POST, request, queryParams,
                querySegmentsParams, headers);

            return ExecuteRequestAsync<TResponse>(rr);
        }


        /// <summary>
        /// Executes put request
        /// </summary>
        /// <typeparam name="TRequest"></typeparam>
        /// <param name="resource">Resource</param>
        /// <param name="request">Request</param>
        /// <param name="queryParams">Query parameters</param>
        /// <param name="querySegmentsParams">Query segments</param>
        /// <param name="headers">Headers</param>
        /// <returns>Response </returns>
        public Task<RestResponse> PutAsync<TRequest>(string resource, TRequest request = null,
            IEnumerable<Parameter> queryParams = null, IEnumerable<Parameter> querySegmentsParams = null,
            IEnumerable<Parameter> headers = null) where TRequest : class, IRestRequest
        {
            var rr = CreateBodyRequest<TRequest, RestResponse>(resource, Method.PUT, request, queryParams,
                querySegmentsParams, headers);

            return ExecuteRequestAsync<RestResponse>(rr);
        }


        /// <summary>
        /// Executes put request
        /// </summary>
        /// <typeparam name="TResponse"></typeparam>
        /// <typeparam name="TRequest"></typeparam>
        /// <param name="resource">Resource</param>
        /// <param name="request">Request</param>
        /// <param name="queryParams">Query parameters</param>
        /// <param name="querySegmentsParams">Query segments</param>
        /// <param name="headers">Headers</param>
        /// <returns>Response </returns>
        public Task<TResponse> PutAsync<TResponse, TRequest>(string resource,
            TRequest request = null, IEnumerable<Parameter> queryParams = null,
            IEnumerable<Parameter> querySegmentsParams = null, IEnumerable<Parameter> headers = null)
            where TResponse : class, IRestResponse where TRequest : class, IRestRequest
        {
            var rr = CreateBodyRequest<TRequest, TResponse>(resource, Method.PUT, request, queryParams,
                querySegmentsParams, headers);

            return ExecuteRequestAsync<TResponse>(rr);
        }

        /// <summary>
        /// Executes delete request
        /// </summary>
        /// <typeparam name="TRequest"></typeparam>
        /// <param name="resource">Resource</param>
        /// <param name="queryParams">Query parameters</param>
        /// <param name="querySegmentsParams">Query segments parameters</param>
        /// <param name="request">Request</param>
        /// <param name="headers">Headers</param>
        /// <returns></returns>
        public Task<RestResponse> DeleteAsync<TRequest>(string resource, IEnumerable<Parameter> queryParams = null,
            IEnumerable<Parameter> querySegmentsParams = null, TRequest request = null,
            IEnumerable<Parameter> headers = null) where TRequest : class, IRestRequest
        {
            var rr = CreateBodyRequest<TRequest, RestResponse>(resource, Method.DELETE, request, queryParams,
                querySegmentsParams, headers);

            return ExecuteRequestAsync<RestResponse>(rr);
        }

        /// <summary>
        /// Executes delete request
        /// </summary>
        /// <typeparam name="TResponse"></typeparam>
        /// <typeparam name="TRequest"></typeparam>
        /// <param name="resource">Resource</param>
        /// <param name="queryParams">Query parameters</param>
        /// <param name="querySegmentsParams">Query segments parameters</param>
        /// <param name="request">Request</param>
        /// <param name="headers">Headers</param>
        /// <returns></returns>
        public Task<TResponse> DeleteAsync<TResponse, TRequest>(string resource,
            IEnumerable<Parameter> queryParams = null,
            IEnumerable<Parameter> querySegmentsParams = null, TRequest request = null,
            IEnumerable<Parameter> headers = null)
            where TResponse : class, IRestResponse where TRequest : class, IRestRequest
        {
            var rr = CreateBodyRequest<TRequest, TResponse>(resource, Method.DELETE, request, queryParams,
                querySegmentsParams, headers);

            return ExecuteRequestAsync<TResponse>(rr);
        }

        /// <summary>
        /// Creates request
        /// </summary>
        /// <param name="resource">resource</param>
        /// <param name="method">method</param>
        /// <param name="queryParams">query parameters</param>
        /// <param name="querySegmentParams">query segmens</param>
        /// <param name="headers">query headers</param>
        /// <returns></returns>
        private static IRestRequest CreateRequest(string resource, Method method,
            IEnumerable<Parameter> queryParams, IEnumerable<Parameter> querySegmentParams,
            IEnumerable<Parameter> headers)
        {
            var request = new RestRequest(resource, method);

            // Headers, query values and URL segments each use AddOrUpdateParameter, so a duplicate
            // name in one list keeps only the last value.
            AddHeaders(request, headers);
            AddQueryParameters(request, queryParams);
            AddUrlSegments(request, querySegmentParams);

            return request;
        }

        /// <summary>
        /// Creates request with JSON body
        /// </summary>
        private static IRestRequest CreateBodyRequest<TRequest, TResponse>(string resource, Method method,
            TRequest body, IEnumerable<Parameter> queryParams, IEnumerable<Parameter> querySegmentParams,
            IEnumerable<Parameter> headers) where TRequest : class, IRestRequest
        {
            var request = CreateRequest(resource, method, queryParams, querySegmentParams, headers);
            request.RequestFormat = DataFormat.Json;
            AddBody(request, body);

            return request;
        }

        /// <summary>
        ///  Adds headers to request
        /// </summary>
        /// <param name="request">Request</param>
        /// <param name="headers">Headers</param>
        private static void AddHeaders(IRestRequest request, IEnumerable<Parameter> headers)
        {
            if (headers != null)
                foreach (var parameter in headers)
                    request.AddOrUpdateParameter(parameter.Name, parameter.Value, ParameterType.HttpHeader);
        }

        /// <summary>
        ///  Adds query parameters to request
        /// </summary>
        /// <param name="request">Request</param>
        /// <param name="queryParams">Query parameters</param>
        private static void AddQueryParameters(IRestRequest request, IEnumerable<Parameter> queryParams)
        {
            if (queryParams != null)
                foreach (var parameter in queryParams)
                    request.AddOrUpdateParameter(parameter.Name, parameter.Value, ParameterType.QueryString);
        }

        /// <summary>
        ///  Adds URL segments to request
        /// </summary>
        /// <param name="request">Request</param>
        /// <param name="querySegmentParams">Query segments</param>
        private static void AddUrlSegments(IRestRequest request, IEnumerable<Parameter> querySegmentParams)
        {
            if (querySegmentParams != null)
                foreach (var parameter in querySegmentParams)
                    request.AddOrUpdateParameter(parameter.Name, parameter.Value, ParameterType.UrlSegment);
        }

        /// <summary>
        ///  Adds body to request
        /// </summary>
        /// <typeparam name="TRequest"></typeparam>
        /// <param name="request">Request</param>
        /// <param name="body">Body</param>
        private static void AddBody<TRequest>(IRestRequest request, TRequest body) where TRequest : class, IRestRequest
        {
            if (body != null)
                request.AddJsonBody(body);
        }

        /// <summary>
        ///  Executes simple REST request
        /// </summary>
        /// <typeparam name="TResponse"></typeparam>
        /// <param name="request">Request</param>
        /// <param name="useAuth">Use authentication</param>
        /// <returns>Received response</returns>
        public async Task<IRestResponse<TResponse>> RawRequest<TResponse>(IRestRequest request, bool useAuth = true)
            where TResponse : class, IRestResponse
        {
            var restClient = await GetRestClientAsync(useAuth);

            // Cancellation uses whatever token the CancellationToken property holds at this
            // moment.
            var task = restClient.ExecuteAsync<TResponse>(request, CancellationToken);

            return await task;
        }

        /// <summary>
        /// Executes rest  request with handling restore session
        /// </summary>
        /// <typeparam name="TResponse"></typeparam>
        /// <param name="request">Request</param>
        /// <param name="isFirstTry">Is first time try?</param>
        /// <returns></returns>
        private async Task<TResponse> ExecuteRequestAsync<TResponse>(IRestRequest request, bool isFirstTry = true)
            where TResponse : class, IRestResponse
        {
            var response = await RawRequest<TResponse>(request);
            // The handler's result is ignored and isFirstTry is always true here, so no retry
            // happens on this path; Data is returned even for failed responses and may be null.
            await _authenticationProvider.HandleResposeErrorAsync(response, isFirstTry);
            return response.Data;
        }

        /// <summary>
        ///  Logs out and repeats the request without authentication
        /// </summary>
        /// <typeparam name="TResponse"></typeparam>
        /// <param name="request"></param>
        /// <returns></returns>
        private async Task LogoutAndRetryAsync<TResponse>(IRestRequest request) where TResponse : class, IRestResponse
        {
            var restClient = await GetRestClientAsync();
            var auth = restClient.Authenticator;
            // The authenticator is removed only for the logout call, so logout is sent without the
            // token header; the client is this call's own, so later requests are not affected.
            restClient.Authenticator = null;
            restClient.Execute(new RestRequest("api/auth/logout", Method.POST) {RequestFormat = DataFormat.Json});
            restClient.Authenticator = auth;

            // The repeated request runs with useAuth false on its own client instance.
            await RawRequest<TResponse>(request, false);
        }

        /// <summary>
        ///  Gets inner REST client with actual authenticator
        /// </summary>
        /// <param name="useAuth">Use authentication</param>
        /// <returns>REST client</returns>
        private async Task<IRestClient> GetRestClientAsync(bool useAuth = true)
        {
            var restClient = CreateRestClient<RestSharp.RestClient>(_baseUrl, _userAgent);
            restClient.Authenticator = useAuth
                ? await _authenticationProvider.GenerateRestAuthenticatorAsync() as RestSharp.Authenticators.IAuthenticator
                : null;
            return restClient;
        }

        /// <summary>
        ///  Creates inner REST client
        /// </summary>
        private void InitRestClient()
        {
            // The inner client is built before any UserAgent is set, so _userAgent is null here;
            // the UserAgent setter later pushes the value to the inner client.
            _restClient = CreateRestClient<RestSharp.RestClient>(_baseUrl, _userAgent);
        }

        /// <summary>
        ///  crates  new REST client
        /// </summary>
        /// <typeparam name="TRestClient"></typeparam>
        /// <param name="baseUri">Base URL</param>
        /// <param name="userAgent">User-Agent</param>
        /// <returns></returns>
        internal IRestClient CreateRestClient<TRestClient>(Uri baseUri, string userAgent)
            where TRestClient : IRestClient, new()
        {
            var restClient = new TRestClient
            {
                UserAgent = userAgent,
                BaseUrl = new Uri(baseUri.ToString().TrimEnd('/') + '/')
            };

            return restClient;
        }

        #region Disposing

        private bool IsDisposed { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed) return;
            // Nothing is released here; the flag only makes repeated Dispose calls a no-op.
            IsDisposed = true;
        }

        #endregion Disposing

        /// <summary>
        ///  Request parameter
        /// </summary>
        public class Parameter
        {
            /// <summary>
            ///  Creates empty parameter
            /// </summary>
            public Parameter()
            {
            }

            /// <summary>
            ///  Creates parameter
            /// </summary>
            /// <param name="name">Name</param>
            /// <param name="value">Value</param>
            public Parameter(string name, string value)
            {
                Name = name;
                Value = value;
            }

            /// <summary>
            ///  Creates parameter
            /// </summary>
            /// <param name="name">Name</param>
            /// <param name="value">Value</param>
            public Parameter(string name, object value)
            {
                Name = name;
                Value = ConvertValue(value);
            }

            /// <summary>
            ///  Name
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            ///  Value
            /// </summary>
            public string Value { get; set; }

            /// <summary>
            ///  Converts value to string
            /// </summary>
            /// <param name="value">Value</param>
            /// <returns>String value</returns>
            private static string ConvertValue(object value)
            {
                // Invariant culture keeps numbers and dates independent of the machine locale,
                // e.g. 1.5 stays "1.5" rather than "1,5"; a null value becomes an empty string.
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
