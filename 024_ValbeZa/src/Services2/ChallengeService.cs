using ChallengeModels;
namespace Services2{
using TraderChallenges;
using System.Threading.Tasks;
using Cancellation;
using RestGateway;
using System;
/// <summary>
/// Shares its request plumbing with RestClientBase; only the base URL and the fetch are defined
/// here.
/// </summary>
internal class ChallengeService : RestClientBase, ITraderChallengeService, ICancellableService, IDisposable
    {
        protected override string GetBaseUrl()
        {
            return null;
        }

        /// <summary>
        /// Callers receive a null task here, so awaiting it directly throws.
        /// </summary>
        public Task<ChallengeList> GetChallengeAsync()
        {
            return null;
        }
    }
}
