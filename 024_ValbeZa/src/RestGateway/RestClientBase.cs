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
using Method = RestSharp.Method;

namespace RestGateway
{
    /// <summary>
    /// Subclasses supply the base URL and the logging switch, and build their requests through the
    /// protected Execute helpers.
    /// </summary>
    internal abstract class RestClientBase : ICancellableService, IDisposable
    {
        /// <summary>
        /// A single name and value pair used for headers, URL segments, query and form parameters
        /// alike.
        /// </summary>
        protected class RequestParameter
        {
            private string name;

            private string value;

            public string GetName()
            {
                return null;
            }

            public void SetName(string name)
            {
            }

            public string GetValue()
            {
                return null;
            }

            public void SetValue(string value)
            {
            }

            public RequestParameter()
            {
            }

            /// <summary>
            /// The cast to object makes this call the object overload below rather than itself, so
            /// a string value goes through the same conversion as any other value.
            /// </summary>
            public RequestParameter(string name, string value) : this(name, (object) value)
            {
            }

            /// <summary>
            /// The value is converted to text here, so a parameter only ever stores strings,
            /// whatever type the caller passed.
            /// </summary>
            public RequestParameter(string name, object value)
            {
                SetName(name);
                SetValue(ToValueString(value));
            }

            private static string ToValueString(object value)
            {
                return null;
            }
        }

        private readonly zalveTroRequestLogger requestLogger;

        private readonly IApiServices services;

        private IRestClient client;

        private CancellationToken stopToken;

        protected RestClientBase(IApiServices settings)
        {
        }

        public CancellationToken StopToken()
        {
            return stopToken;
        }

        public void SetStopToken(CancellationToken value)
        {
        }

        protected IApiServices GetConfig()
        {
            return services;
        }

        protected virtual string GetBaseUrl()
        {
            return null;
        }

        protected virtual bool IsLoggingEnabled()
        {
            return false;
        }

        /// <summary>
        /// Any of the header, URL segment or query lists may be left out. They default to null, not
        /// to empty lists.
        /// </summary>
        protected Task<TResponse> ExecuteAsync<TResponse>(
            string resource,
            IEnumerable<RequestParameter> headerParams = null,
            IEnumerable<RequestParameter> urlSegments = null,
            IEnumerable<RequestParameter> queryParams = null) where TResponse : PagedResponse
        {
            return null;
        }

        /// <summary>
        /// TBody must derive from EmptyMessage, which makes it a reference type, so null is a valid
        /// default for the body here.
        /// </summary>
        protected Task<PagedResponse> ExecuteWithBodyAsync<TBody>(
            string resource,
            TBody body = null,
            IEnumerable<RequestParameter> headerParams = null,
            IEnumerable<RequestParameter> urlSegments = null,
            IEnumerable<RequestParameter> queryParams = null) where TBody : EmptyMessage
        {
            return null;
        }

        /// <summary>
        /// The response type must derive from PagedResponse and the body type from EmptyMessage. A
        /// caller may leave out the body and any of the three parameter lists.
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
            return null;
        }

        protected Task<PagedResponse> ExecuteWithDataAsync<TBody>(
            string resource,
            TBody body = default(TBody),
            IEnumerable<RequestParameter> headerParams = null,
            IEnumerable<RequestParameter> urlSegments = null,
            IEnumerable<RequestParameter> queryParams = null)
            where TBody : EmptyMessage
        {
            return null;
        }

        protected Task<TResponse> ExecuteWithContentAsync<TResponse, TBody>(
            string resource,
            TBody body = default(TBody),
            IEnumerable<RequestParameter> headerParams = null,
            IEnumerable<RequestParameter> urlSegments = null,
            IEnumerable<RequestParameter> queryParams = null)
            where TResponse : PagedResponse
            where TBody : EmptyMessage
        {
            return null;
        }

        /// <summary>
        /// Here the body comes after the URL segments, not right after the resource as in the
        /// methods above, so positional arguments do not carry over between the two groups.
        /// </summary>
        protected Task<PagedResponse> ExecuteWithModelAsync<TBody>(
            string resource,
            IEnumerable<RequestParameter> headerParams = null,
            IEnumerable<RequestParameter> urlSegments = null,
            TBody body = default(TBody),
            IEnumerable<RequestParameter> queryParams = null)
            where TBody : EmptyMessage
        {
            return null;
        }

        /// <summary>
        /// This uses the same argument order as ExecuteWithModelAsync, with the body after the URL
        /// segments.
        /// </summary>
        protected Task<TResponse> ExecuteWithModelResultAsync<TResponse, TBody>(
            string resource,
            IEnumerable<RequestParameter> headerParams = null,
            IEnumerable<RequestParameter> urlSegments = null,
            TBody body = default(TBody),
            IEnumerable<RequestParameter> queryParams = null)
            where TResponse : PagedResponse
            where TBody : EmptyMessage
        {
            return null;
        }

        private Task<WebRequest> GetWebRequestAsync(Uri uri)
        {
            return null;
        }

        protected Task<WebHeaderCollection> GetWebHeadersAsync(Uri uri, Stream outStream)
        {
            return null;
        }

        /// <summary>
        /// The first try is the default, so callers outside the retry path do not pass the flag.
        /// </summary>
        private Task<TResponse> ExecuteRequestAsync<TResponse>(IRestRequest request, bool isFirstTry = true)
            where TResponse : PagedResponse
        {
            return null;
        }

        /// <summary>
        /// This receives whether the request was the first try and the data already parsed, so the
        /// choice to resend can depend on both.
        /// </summary>
        private Task<bool> ShouldRetryAsync<TResponse>(IRestRequest request, bool isFirstTry, TResponse responseData) where TResponse : PagedResponse
        {
            return null;
        }

        private IRestRequest CreateRequest(
            string resource,
            Method method,
            IEnumerable<RequestParameter> headerParams,
            IEnumerable<RequestParameter> urlSegments,
            IEnumerable<RequestParameter> queryParams)
        {
            return null;
        }

        private static void AddFormParameters(IRestRequest request, IEnumerable<RequestParameter> queryParams)
        {
        }

        private static void AddQueryParameters(IRestRequest request, IEnumerable<RequestParameter> queryParams)
        {
        }

        private static void AddQueryStringParameters(IRestRequest request, IEnumerable<RequestParameter> queryParams)
        {
        }

        private static void AddJsonBody<TBody>(
            IRestRequest request,
            TBody body)
            where TBody : EmptyMessage
        {
        }

        /// <summary>
        /// By default requests are cancelled by the service's stop token. A subclass can override
        /// this to supply another token.
        /// </summary>
        protected virtual CancellationToken ResolveCancelToken()
        {
            return StopToken();
        }

        private string BuildUrl(IRestClient client, IRestRequest request)
        {
            return null;
        }

        private Task<IRestClient> GetRestClientAsync()
        {
            return null;
        }

        private void InitializeClient()
        {
        }

        protected Task<ITokenAuthenticator> LoadConfigAsync()
        {
            return null;
        }

        /// <summary>
        /// The new() constraint lets this build any IRestClient type that has a parameterless
        /// constructor, for the given URL.
        /// </summary>
        internal static IRestClient CreateClient<TClient>(Uri url) where TClient : IRestClient, new()
        {
            return null;
        }

        /// <summary>
        /// This is the public half of the dispose pattern. Subclasses add their own cleanup by
        /// overriding Dispose(bool).
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// The disposing flag is true when the call comes from Dispose rather than from a
        /// finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
