using ChallengeModels;
namespace ServiceClients{
using TraderChallenges;
using System.Threading.Tasks;
using Cancellation;
using RestGateway;
using System;
using Services;
/// <summary>
/// Shares its request plumbing with RestClientBase; only the base URL and the fetch are defined
/// here.
/// </summary>
internal class ChallengeService : RestClientBase, ITraderChallengeService, ICancellableService, IDisposable
    {
        public ChallengeService(IApiServices services) : base(services)
        {
        }

        protected override string GetBaseUrl()
        {
            return GetConfig().BuildServiceUrl("api/").ToString();
        }

        /// <summary>
        /// The signed-in user's challenges; not signed in, the service's refusal is thrown as ZendaRiaAuthServiceException.
        /// </summary>
        public Task<ChallengeList> GetChallengeAsync()
        {
            return ExecuteAsync<ChallengeList>("challenges");
        }
    }
}
