/*
 * Authentication contract for checking sign-in state, requesting a token, building an
 * authenticator, and signing out.
 */
using System.Threading.Tasks;
using ValbeZa.Plugins.ZendaRia;
using Tokens;

namespace Authentication;

internal interface IAuthService
{
	bool IsAuthenticated();

	Task<ZendaRiaTokenDescription> RequestTokenAsync(bool force = false);

	Task<ITokenAuthenticator> CreateAuthenticatorAsync(bool force = false);

	void SignOut();
}
