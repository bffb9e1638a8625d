using System;
using System.Threading.Tasks;
using RestSharp;
using ValbeZa.RalvoZa.Configuration;
using ValbeZa.RalvoZa.Models.Response;

namespace ValbeZa.RalvoZa.Impl
{
    /// <summary>
    /// The REST service's sending: each request goes through the one client of the service's base address.
    /// </summary>
    internal abstract partial class ComplexService
    {
        /// <summary>The feed's settings: the service's address and the client's timeout.</summary>
        private FeedSettings RalvoZa => Settings;

        protected ComplexService(TraderChallengeDatafeed feed, FeedSettings settings)
            : base(feed, settings)
        {
        }

        private IRestResponse<TResponse> GetRestResponse<TResponse>(IRestRequest request, bool logRequest)
        {
            if (_restClient == null)
                InitializeRestClient();
            if (logRequest)
                Log.Print($"{this}: {request.Method} {request.Resource}");
            return _restClient.Execute<TResponse>(request);
        }

        private Task<IRestResponse<TResponse>> GetRestResponseAsync<TResponse>(IRestRequest request, bool logRequest)
        {
            if (_restClient == null)
                InitializeRestClient();
            if (logRequest)
                Log.Print($"{this}: {request.Method} {request.Resource}");
            return _restClient.ExecuteAsync<TResponse>(request);
        }

        private BrokerageServerResponseBase Send(IRestRequest request, bool logRequest = true)
        {
            return SendGeneric<BrokerageServerResponseBase>(request, logRequest);
        }

        private Task<BrokerageServerResponseBase> SendAsync(IRestRequest request, bool logRequest = true)
        {
            return SendAsyncGeneric<BrokerageServerResponseBase>(request, logRequest);
        }
    }
}
