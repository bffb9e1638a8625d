/*
 * Wraps RestSharp calls to a remote HTTP service for derived classes. Each Get, Post, Put or
 * Delete helper builds a RestRequest through CreateRequest, which adds query-string values,
 * URL-segment values and headers from Parameter lists, then hands it to a send step. Post and Put
 * also attach a JSON body when a request object is given. The generic send paths retry once when
 * the first try times out, throw unless the final status is Completed, and return the deserialized
 * Data. InitializeRestClient builds the client with its base URL (the configured Url plus
 * ApiVersion), timeout and no-cache policy, and stores it in _restClient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ValbeZa.RalvoZa.Models.Request;
using ValbeZa.RalvoZa.Models.Response;
using RestSharp;
using Method = RestSharp.Method;
using ValbeZa.RalvoZa.DependencyInjection;
using ValbeZa.RalvoZa.Interfaces;
using System.Security.Cryptography;
using static ValbeZa.RalvoZa.Impl.ComplexService;
using Newtonsoft.Json;
using System.Reflection;

namespace ValbeZa.RalvoZa.Impl
{
    internal abstract partial class ComplexService : BroadcastService
    {
        /// <summary>
        /// Null or whitespace leaves the version segment out of the base URL built by CreateUrl;
        /// derived classes override it to insert one.
        /// </summary>
        protected virtual string ApiVersion => null;
        /// <summary>
        /// Assigned by InitializeRestClient, which replaces any earlier client with a fresh one
        /// from GetRestClient.
        /// </summary>
        private IRestClient _restClient;
        private readonly string _internal;

        #region Parameter

        /// <summary>
        /// Name/value pair used for query-string, URL-segment and header lists alike; the list it
        /// is passed in decides where the value ends up in the request.
        /// </summary>
        protected class Parameter
        {
            public string Name { get; set; }
            public string Value { get; set; }

            public Parameter() { }

            public Parameter(string name, string value)
            {
                this.Name = name;
                this.Value = value;
            }
            /// <summary>
            /// Lets callers pass numbers or other objects; the value is turned into text through
            /// ToStringOrDefault before it is stored.
            /// </summary>
            public Parameter(string name, object value)
            {
                this.Name = name;
                this.Value = value.ToStringOrDefault();
            }
        }
        #endregion

        #region Http methods
        protected TResponse Get<TResponse>(string resource, IEnumerable<Parameter> queryParams = null, IEnumerable<Parameter> querySegmentsParams = null, IEnumerable<Parameter> headers = null, TimeSpan? timeout = null) where TResponse : BrokerageServerResponseBase, new()
        {
            var request = CreateRequest(resource, Method.GET, queryParams, querySegmentsParams, headers);
            // Converts to whole milliseconds, dropping any fraction: a 2.5 s timeout becomes 2500,
            // and 1.9 ms becomes 1.
            if (timeout != null)
                request.Timeout = (int)timeout.Value.TotalMilliseconds;

            // logRequest keeps its default of true here, whereas the Post, Put and Delete helpers
            // pass false.
            var response = SendGeneric<TResponse>(request);
            return response;
        }


        /// <summary>
        /// Unlike Get, no per-request timeout can be set here, so only the client-level timeout
        /// from GetRestClient applies.
        /// </summary>
        protected Task<TResponse> GetAsync<TResponse>(string resource, IEnumerable<Parameter> queryParams = null, IEnumerable<Parameter> querySegmentsParams = null, IEnumerable<Parameter> headers = null) where TResponse : BrokerageServerResponseBase
        {
            var request = CreateRequest(resource, Method.GET, queryParams, querySegmentsParams, headers);
            return SendAsyncGeneric<TResponse>(request);
        }

        protected BrokerageServerResponseBase Post<TRequest>(string resource, TRequest request = null, IEnumerable<Parameter> queryParams = null, IEnumerable<Parameter> querySegmentsParams = null, IEnumerable<Parameter> headers = null)
           where TRequest : BrokerageServerRequestBase
        {
            var restRequest = CreateRequest(resource, Method.POST, queryParams, querySegmentsParams, headers);
            // The body is added after CreateRequest has placed the query, segment and header
            // values; a null request object sends no body at all.
            AddBodyToPostPutRequest(restRequest, request);
            return Send(restRequest, false);
        }

        protected Task<BrokerageServerResponseBase> PostAsync<TRequest>(string resource, TRequest request = null, IEnumerable<Parameter> queryParams = null, IEnumerable<Parameter> querySegmentsParams = null, IEnumerable<Parameter> headers = null)
           where TRequest : BrokerageServerRequestBase
        {
            var restRequest = CreateRequest(resource, Method.POST, queryParams, querySegmentsParams, headers);
            AddBodyToPostPutRequest(restRequest, request);
            return SendAsync(restRequest, false);
        }

        protected Task<TResponse> PostAsync<TResponse, TRequest>(string resource, TRequest request = null, IEnumerable<Parameter> queryParams = null, IEnumerable<Parameter> querySegmentsParams = null, IEnumerable<Parameter> headers = null)
        where TResponse : BrokerageServerResponseBase
        where TRequest : BrokerageServerRequestBase
        {
            var restRequest = CreateRequest(resource, Method.POST, queryParams, querySegmentsParams, headers);
            AddBodyToPostPutRequest(restRequest, request);
            return SendAsyncGeneric<TResponse>(restRequest, false);
        }

        protected Task<BrokerageServerResponseBase> PutAsync<TRequest>(string resource, TRequest request = null, IEnumerable<Parameter> queryParams = null, IEnumerable<Parameter> querySegmentsParams = null, IEnumerable<Parameter> headers = null)
          where TRequest : BrokerageServerRequestBase
        {
            var restRequest = CreateRequest(resource, Method.PUT, queryParams, querySegmentsParams, headers);
            AddBodyToPostPutRequest(restRequest, request);
            return SendAsync(restRequest, false);
        }

        protected Task<TResponse> PutAsync<TResponse, TRequest>(string resource, TRequest request = null, IEnumerable<Parameter> queryParams = null, IEnumerable<Parameter> querySegmentsParams = null, IEnumerable<Parameter> headers = null)
           where TResponse : BrokerageServerResponseBase
           where TRequest : BrokerageServerRequestBase
        {
            var restRequest = CreateRequest(resource, Method.PUT, queryParams, querySegmentsParams, headers);
            AddBodyToPostPutRequest(restRequest, request);
            return SendAsyncGeneric<TResponse>(restRequest, false);
        }

        protected Task<BrokerageServerResponseBase> DeleteAsync<TRequest>(string resource, IEnumerable<Parameter> queryParams = null, IEnumerable<Parameter> querySegmentsParams = null, TRequest request = null, IEnumerable<Parameter> headers = null)
        where TRequest : BrokerageServerRequestBase
        {
            var restRequest = CreateRequest(resource, Method.DELETE, queryParams, querySegmentsParams, headers);
            return SendAsync(restRequest, false);
        }

        protected Task<TResponse> DeleteAsync<TResponse, TRequest>(string resource, IEnumerable<Parameter> queryParams = null, IEnumerable<Parameter> querySegmentsParams = null, TRequest request = null, IEnumerable<Parameter> headers = null)
           where TResponse : BrokerageServerResponseBase
           where TRequest : BrokerageServerRequestBase
        {
            var restRequest = CreateRequest(resource, Method.DELETE, queryParams, querySegmentsParams, headers);
            return SendAsyncGeneric<TResponse>(restRequest, false);
        }

        /// <summary>
        /// Sends the request and retries exactly once if the first try timed out, so a second
        /// timeout throws. Any final status other than Completed becomes an exception whose message
        /// starts with the numeric ResponseStatus. ResponseStatus reflects transport only, so HTTP
        /// error codes still count as Completed and return Data.
        /// </summary>
        private TResponse SendGeneric<TResponse>(IRestRequest request, bool logRequest = true) where TResponse : BrokerageServerResponseBase, new()
        {
            var response = GetRestResponse<TResponse>(request, logRequest);
            if (response.ResponseStatus == ResponseStatus.TimedOut)
            {
                //Wait a second and retry once if we run into a timeout
                Task.Delay(1000).Wait();

                response = GetRestResponse<TResponse>(request, logRequest);
            }

            if (response.ResponseStatus != ResponseStatus.Completed)
                throw new Exception($"{(int)response.ResponseStatus}: {response.ErrorMessage ?? $"Response Status != Completed"} ");

            return response.Data;
        }


        /// <summary>
        /// Same status rules as SendGeneric, but the retry follows at once, with no delay.
        /// </summary>
        private async Task<TResponse> SendAsyncGeneric<TResponse>(IRestRequest request, bool logRequest = true) where TResponse : BrokerageServerResponseBase
        {
            var response = await GetRestResponseAsync<TResponse>(request, logRequest);
            if (response.ResponseStatus == ResponseStatus.TimedOut)
            {
                //Retry once if we run into a timeout
                response = await GetRestResponseAsync<TResponse>(request, logRequest);
            }

            if (response.ResponseStatus != ResponseStatus.Completed)
                throw new Exception($"{(int)response.ResponseStatus}: {response.ErrorMessage ?? $"Response Status != Completed"} ");

            return response.Data;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// When Data reports a success status, the exception carries only the method name.
        /// Otherwise Message is appended, or ExceptionMessage when Message is null; for example, a
        /// method "GetOrders" with Message "Not found" gives "GetOrders [Not found. ]".
        /// </summary>
        private ApplicationException CreateBlResponseException<TResponse>(IRestResponse<TResponse> response, string serviceMethod)
           where TResponse : BrokerageServerResponseBase
        {
            if (response.Data?.IsSuccessStatusCode == true)
                return Exceptions.AsApp(response.ErrorException, this.GetType(), $"{serviceMethod}");

            // If Data itself is null, both lookups yield null, so details becomes just ". ".
            var details = $"{(response.Data?.Message != null ? $"{response.Data.Message}. " : $"{response.Data?.ExceptionMessage}. ")}";

            return Exceptions.AsApp(response.ErrorException, this.GetType(), $"{serviceMethod} [{details}]");

        }


        #endregion

        #region Private methods

        #region Rest

        /// <summary>
        /// resource is relative to the client's base URL, and its {name} placeholders are filled
        /// from the segment values added here.
        /// </summary>
        private IRestRequest CreateRequest(string resource, Method method, IEnumerable<Parameter> queryParams, IEnumerable<Parameter> querySegmentsParams, IEnumerable<Parameter> headers)
        {
            var request = new RestRequest(resource, method);
            AddQueryParameters(request, queryParams);
            AddQuerySegmentParameters(request, querySegmentsParams);
            AddHttpHeaders(request, headers);
            return request;
        }
        #endregion Rest

        private static void AddBodyToPostPutRequest<TRequest>(IRestRequest request, TRequest postPutRequest) where TRequest : BrokerageServerRequestBase
        {
            if (postPutRequest != null)
                request.AddJsonBody(postPutRequest);
        }

        private static void AddHttpHeaders(IRestRequest request, IEnumerable<Parameter> headers)
        {
            if (headers != null)
            {
                foreach (var parameter in headers)
                {
                    // AddOrUpdateHeader replaces an entry with the same name, so when names repeat
                    // in the list the last value wins.
                    request.AddOrUpdateHeader(parameter.Name, parameter.Value);
                }
            }
        }

        private static void AddQueryParameters(IRestRequest request, IEnumerable<Parameter> queryParams)
        {
            if (queryParams != null)
            {
                foreach (var parameter in queryParams)
                {
                    // As with headers, a repeated name keeps only the last value rather than
                    // sending the key twice.
                    request.AddOrUpdateParameter(parameter.Name, parameter.Value, ParameterType.QueryString);
                }
            }
        }

        private static void AddQuerySegmentParameters(IRestRequest request, IEnumerable<Parameter> querySegmentsParams)
        {
            if (querySegmentsParams != null)
            {
                foreach (var parameter in querySegmentsParams)
                {
                    // Each Name must match a {Name} placeholder in the resource for its value to
                    // appear in the URL.
                    request.AddOrUpdateParameter(parameter.Name, parameter.Value, ParameterType.UrlSegment);
                }
            }
        }

        protected string ConvertEnumToString(Enum value)
        {
            // Looks up the enum member by its name and returns the Name of its DisplayAttribute.
            // Precondition: the value must be a single named member that carries that attribute,
            // since the lookups are dereferenced without checks.
            return value.GetType().GetMember(value.ToString()).FirstOrDefault().GetCustomAttribute<System.ComponentModel.DataAnnotations.DisplayAttribute>().Name;
        }

        private string CreateUrl()
        {
            // Always ends in a slash: with ApiVersion "v2" the result is "{Url}/v2/", and with no
            // version it is "{Url}/".
            return $"{RalvoZa.Url}/{(string.IsNullOrWhiteSpace(ApiVersion) ? "" : $"{ApiVersion}/")}";
        }

        private IRestClient GetRestClient()
        {
            var baseUrl = CreateUrl();
            // The setting is in seconds and RestSharp expects milliseconds, so 30 becomes 30000.
            var clientTimeout = RalvoZa.HttpClienTimeOutInSeconds * 1000;

            var baseUri = new Uri(baseUrl);

            return CreateRestClient<RestClient>(baseUri, clientTimeout);
        }

        internal static IRestClient CreateRestClient<TRestClient>(Uri baseUri, int clientTimeout) where TRestClient : IRestClient, new()
        {
            // The new() constraint lets Activator build any IRestClient type. Because the method
            // is internal and static, other code in the assembly can build clients with the same
            // settings.
            var service = Activator.CreateInstance<TRestClient>();
            service.BaseUrl = baseUri;
            // NoCacheNoStore keeps responses out of any cache, so each call reaches the server.
            service.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
            service.Timeout = clientTimeout;
            return service;
        }

        private void InitializeRestClient()
        {
            // The base URL and timeout are read at this moment, so later changes to the RalvoZa
            // settings take effect only after another call.
            _restClient = GetRestClient();
        }

        #endregion Private methods
    }
}
