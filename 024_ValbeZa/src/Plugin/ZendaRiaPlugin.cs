using Authentication;
using System;
using System.Threading.Tasks;
namespace Plugin
{
    using ValbeZa.Plugins;
    using ValbeZa.Plugins.ZendaRia;
    using Users;
    using Profiles2;
    using Tokens;
    using Services;
    internal class ZendaRiaPlugin : IApiServices, IDisposable, IInitable
    {
        private readonly IZendaRiaManager _manager;
        private readonly IAuthService _authenticator;
        private TraderProfile _me;
        /// <summary>
        /// Not read or written by any member here.
        /// </summary>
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
            return null;
        }



        public Photos.IPhotosService CreatePhotosService()
        {
            return null;
        }

        public TraderChallenges.ITraderChallengeService CreateTraderChallengeService()
        {
            return null;
        }

        /// <summary>
        /// Only consults the cache, so it stays false until GetMeAsync has fetched a profile
        /// without cache-only mode.
        /// </summary>
        public async Task<bool> IsRegisteredAsync()
        {
            var user = await GetMeAsync(true);
            return user != null;
        }

        public async Task<TraderProfile> GetMeAsync(bool fromCacheOnly = false)
        {
            // Caches the first non-null profile; later calls return it without a request, and a
            // null result is retried next time.
            if (_me == null && !fromCacheOnly)
            {
                // CreateUsersService returns null here, so this call throws a
                // NullReferenceException.
                _me = await CreateUsersService().GetMeAsync();
            }
            return _me;
        }

        public Uri BuildServiceUrl(string urlSuffix)
        {
            return null;
        }


        public void Dispose()
        {
        }
    }
}
