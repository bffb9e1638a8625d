/*
 * Cancellable service that asynchronously fetches the current trader's profile.
 */
using System.Threading.Tasks;
using TraderProfiles;
using Cancellation;

namespace Users;

internal interface IUsersService : ICancellableService
{
	Task<TraderProfile> GetMeAsync();
}
