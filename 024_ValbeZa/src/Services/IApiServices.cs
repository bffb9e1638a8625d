/*
 * Disposable entry point to the API that exposes the manager and the authentication service,
 * creates the users, photos and challenge services, and answers registration and current-profile
 * queries itself.
 */
using System;
using System.Threading.Tasks;
using ValbeZa.Plugins.ZendaRia;
using TraderChallenges;
using Authentication;
using Photos;
using Users;
using TraderProfiles;

namespace Services;

internal interface IApiServices : IDisposable
{
	IZendaRiaManager Manager { get; }

	IAuthService Authentificator { get; }

	IUsersService CreateUsersService();

	IPhotosService CreatePhotosService();

	ITraderChallengeService CreateTraderChallengeService();

	Task<bool> IsRegisteredAsync();

	Task<TraderProfile> GetMeAsync(bool force = false);

	Uri BuildServiceUrl(string relativePath);
}
