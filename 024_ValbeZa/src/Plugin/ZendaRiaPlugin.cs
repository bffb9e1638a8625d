/*
 * Hands out REST service clients that take this plugin as their source of configuration, and
 * caches the signed-in trader's profile. GetMeAsync fetches the profile through a users client and
 * stores it. Later calls and IsRegisteredAsync read the stored value. Service addresses are built
 * from the API authenticator that belongs to the manager.
 */
using Authentication;
using System;
using System.Threading.Tasks;
namespace Plugin
{
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.ZendaRia;
    using Users;
    using TraderProfiles;
    using Tokens;
    using Services;
    internal class ZendaRiaPlugin : IApiServices, IDisposable, IInitable
    {
        private readonly IZendaRiaManager _manager;
        private readonly IAuthService _authenticator;
        private TraderProfile _me;
        private bool? _isRegistered;

        public ZendaRiaPlugin(IZendaRiaManager manager, IAuthService authenticator)
        {
            _manager = manager;
            _authenticator = authenticator;
        }

        public void Init()
        {
        }

        private void OnLoginStatusChanged(object sender, EventArgs e)
        {
        }

        public IZendaRiaManager Manager => _manager;

        public IAuthService Authentificator => _authenticator;



        public IUsersService CreateUsersService()
        {
            return new ServiceClients.UsersService(this);
        }



        public Photos.IPhotosService CreatePhotosService()
        {
            return null;
        }

        public TraderChallenges.ITraderChallengeService CreateTraderChallengeService()
        {
            return new ServiceClients.ChallengeService(this);
        }

        public async Task<bool> IsRegisteredAsync()
        {
            // Passing fromCacheOnly as true means no request is made, so this reports true only
            // after an earlier GetMeAsync call has stored a profile.
            var user = await GetMeAsync(true);
            return user != null;
        }

        public async Task<TraderProfile> GetMeAsync(bool fromCacheOnly = false)
        {
            // Fetches only while nothing is cached. A null result leaves _me null, so the next
            // call that is not cache-only asks the service again.
            if (_me == null && !fromCacheOnly)
            {
                using (var users = CreateUsersService())
                    _me = await users.GetMeAsync();
            }
            return _me;
        }

        /// <summary>
        /// The address of the service's part, under the community service the authenticator signs in at.
        /// </summary>
        public Uri BuildServiceUrl(string urlSuffix)
        {
            // Casts the manager's authenticator to the concrete class to reach ServiceUri. Any
            // other implementation makes this cast throw InvalidCastException.
            return new Uri(((ValbeZa.ZendaRia.ZendaRiaServices.Impl.ZendaRiaApiAuthenticator)_manager.ApiAuthenticator).ServiceUri, urlSuffix);
        }


        public void Dispose()
        {
        }
    }
}
