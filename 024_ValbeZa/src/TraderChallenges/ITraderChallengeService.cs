/*
 * Cancellable service that asynchronously fetches a list of challenges.
 */
using System.Threading.Tasks;
using ChallengeModels;
using Cancellation;

namespace TraderChallenges;

internal interface ITraderChallengeService : ICancellableService
{
	Task<ChallengeList> GetChallengeAsync();
}
